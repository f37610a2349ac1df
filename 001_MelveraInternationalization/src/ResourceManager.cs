using System;
using System.Collections.Generic;
using System.IO;
using Melvera.Internationalization.Configuration;


namespace Melvera.Internationalization
{
    /// <summary>
    /// Used to manage internatilized resources 
    /// </summary>
    public class ResourceManager
    {
        private const string DefaultResourceLocation = ".";
		private static readonly object syncObject = new object();
		private const string FileUrl = "file:///";

        private static ResourceManager instance;
        private readonly IResourceReader resourceReader;

        private IInternatiolizedResource resource;

        private ResourceManager() : this(new DefaultResourceReader())
        {
        }

        private ResourceManager(IResourceReader resourceReader)
        {
            Helper.CheckNotNull(resourceReader, "resourceReader");

            this.resourceReader = resourceReader;
        }

        /// <summary>
        /// Gets a initinlized ResourceManager instance
        /// </summary>
        public static ResourceManager GetInstance()
        {
            lock (syncObject)
            {
                if (instance == null)
                {
                    // The instance is published before Load finishes. If Load throws, the instance
                    // stays set with no resource, and later calls fail on a null resource.
                    instance = new ResourceManager();

                    string path = GetPathToExecutingAssembly();
                    // Translations are loaded from a "Translations" folder next to this assembly.
                    instance.Load(Path.Combine(path, "Translations"));
                }

                return instance;
            }
        }

		/// <summary>
		/// returns the path the the executing asseembly
		/// </summary>
		private static string GetPathToExecutingAssembly()
		{
			string path = System.Reflection.Assembly.GetExecutingAssembly().CodeBase;
			if (path.StartsWith(FileUrl))
				path = new Uri(path).LocalPath;

			DirectoryInfo dir = new DirectoryInfo(path);
			return dir.Parent.FullName;
		}

        /// <summary>
        /// Loads an internatilized resource from specified file system directory
        /// </summary>
        /// <param name="fileName">the directory where XML resources is located</param>
        public void Load(string fileName)
        {
            Helper.CheckNotEmpty(fileName, "fileName");
            // Load can be called again to replace the resource. It takes no lock, unlike the
            // readers.
            this.resource = this.resourceReader.Load(fileName);
        }

        /// <summary>
        /// Gets a localized message with specified key and culture
        /// </summary>
        /// <param name="key">message key</param>
        /// <param name="culture">the culture that the message will be translated with</param>
		public string GetLocalizedMessage(string key, Culture culture)
		{
			string translation;
			// Validation happens inside the lock, so invalid arguments throw while the lock is
			// held.
			lock (syncObject) 
			{
				Helper.CheckNotEmpty(key, "key");
				Helper.CheckNotNull(culture, "culture");

				translation = this.resource.GetLocalizedMessage(key, culture);
			}

			return translation;
		}

        /// <summary>
        /// Gets localized properties for a control by the conrol's name
        /// </summary>
        /// <param name="controlName">control name</param>
        /// <param name="culture">the culture that the properties will be translated with</param>
        public IDictionary<string, string> GetLocalizedPropertiesForControl(string controlName, Culture culture)
        {
        	IDictionary<string, string> localizedPropertiesForControl;
        	
			lock (syncObject) 
			{
				Helper.CheckNotEmpty(controlName, "controlName");
				Helper.CheckNotNull(culture, "culture");

            	localizedPropertiesForControl = this.resource.GetLocalizedPropertiesForControl(controlName, culture);
        	
			}

			return localizedPropertiesForControl;
        }

		/// <summary>
		/// Gets localized properties for a sub control by the parent control's name and the controls name
		/// </summary>
		/// <param name="parentControlName">name of parent control</param>
		/// <param name="childControlName">name of control</param>
		/// <param name="culture">the culture that the properties will be translated with</param>
		public IDictionary<string, string> GetLocalizedPropertiesForSubControl(string parentControlName, string childControlName, Culture culture)
		{
			IDictionary<string, string> localizedPropertiesForControl;
        	
			lock (syncObject) 
			{
				Helper.CheckNotEmpty(parentControlName, "parentControlName");
				Helper.CheckNotEmpty(childControlName, "childControlName");
				Helper.CheckNotNull(culture, "culture");

            	localizedPropertiesForControl = this.resource.GetLocalizedPropertiesForSubControl(parentControlName, childControlName, culture);
        	
			}

			return localizedPropertiesForControl;
		}
		
        /// <summary>
        /// Lists the culture overrides defined in the internatilized resource.
        /// </summary>
        public IList<Culture> GetSupportedLanguages()
        {
        	IList<Culture> supportedLanguages;
			lock (syncObject) 
			{
				supportedLanguages = this.resource.GetSupportedLanguages();
			}
			return supportedLanguages;
        }



    }
}
