/*
 * Builds the in-memory resource from one directory in two independent passes. First,
 * translation.xml is deserialized into message and control definitions whose values are only
 * dictionary keys. Second, every *.dic file is parsed into a LocalizedDictionary that maps those
 * keys to text per culture. Each dictionary file is tab-separated key/value lines and takes its
 * culture from its file name; the default file supplies fallbacks that belong to no culture. The
 * load ends with an exception if translation.xml is absent, if there are no dictionary files or no
 * default dictionary, or if a file name yields no culture.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Melvera.Internationalization.Configuration.Xml;
using Melvera.Internationalization.Data;
using Melvera.Internationalization.Configuration;
using System.Text.RegularExpressions;

namespace Melvera.Internationalization.Configuration
{
    /// <summary>
    /// Represents an internatilized resource reader
    /// </summary>
    class DefaultResourceReader : IResourceReader
    {
        private const string CurrentDirectory = ".";
        private const string DefaultFileName = "vivaldi-default";

        private const string DefaultFileNameWithExtension = "vivaldi-default.dic";
        private const string DictionaryFileExtension = "*.dic";
        private const string DictionaryFileNameRegexPattern = @"\w+-(\w+(?:-\w+)*)";
        private const string Separators = "\t";
        private const string Comment = "#";
        private const string DefualtTranslationFile = "translation.xml";

        /// <summary>
        /// The order matters: files for earlier names are read first, and LocalizedDictionary.Add
        /// ignores later values for a key it already holds, so the "output" file's entries win over
        /// the base file.
        /// </summary>
        string[] OverrideHierarchy = { "output", "vivaldi" };


        #region IResourceReader Members

        /// <summary>
        /// Load an resource from specified directory
        /// </summary>
        /// <param name="directory">user customized directory</param>
        /// <returns>an resource</returns>
        public IInternatiolizedResource Load(string directory)
        {
            Helper.CheckNotEmpty(directory, "directory");


            // FileStream throws FileNotFoundException when translation.xml is absent, and in that
            // case the dictionary files are never read.
            Resources resources = DeserializeFile(Path.Combine(directory, DefualtTranslationFile));

            return new InternatiolizedResource(GetLocalizedDictionary(directory), GetMessages(resources),
                                                        GetLocalizedControls(resources));
        }

        #endregion
        private Resources DeserializeFile(string fileName)
        {
            using (Stream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(Resources));

                XmlReaderSettings settings = new XmlReaderSettings();
                // A DOCTYPE in translation.xml makes reading fail instead of being processed, and
                // with no resolver no external resources are fetched.
                settings.DtdProcessing = DtdProcessing.Prohibit;
                settings.XmlResolver = null;

                using (XmlReader reader = XmlReader.Create(stream, settings))
                {
                    // A null result is handled downstream: GetMessages and GetLocalizedControls
                    // then return empty maps.
                    return xmlSerializer.Deserialize(reader) as Resources;
                }
            }
		}


        private LocalizedDictionary GetLocalizedDictionary(string directory)
        {
            LocalizedDictionary localizedDictionary = new LocalizedDictionary();

            #region find dictionary files from directory
            // Without a SearchOption only the top level of the directory is searched; subfolders
            // are ignored.
            string[] dictionaryFiles = Directory.GetFiles(directory, DictionaryFileExtension);
            if (dictionaryFiles.Length == 0)
                throw new ConfigurationLoadException(string.Format("Dictionary file not found in direcotry {0}", Directory.GetCurrentDirectory()));

            bool containsDefaultDictionaryFile = false;
            foreach (string dictionaryFileName in dictionaryFiles)
            {
                // Contains is tested against the full path, so any path that includes
                // DefaultFileNameWithExtension counts as the default dictionary.
                if (dictionaryFileName.Contains(DefaultFileNameWithExtension))
                    containsDefaultDictionaryFile = true;
            }

            if (!containsDefaultDictionaryFile)
                throw new ConfigurationLoadException("Dictionary file with default translation dosen't exist");
            #endregion

            // Every file is passed on; LoadDictionaryFile itself skips any file whose path lacks
            // the marker name.
            foreach (string dictionaryFileName in dictionaryFiles)
                LoadDictionaryFile(dictionaryFileName, localizedDictionary);

            return localizedDictionary;
        }

        private void LoadDictionaryFile(string fileName, LocalizedDictionary localizedDictionary)
        {
            //Important!  Please IGNORE VERY COMMON REFERENCED FILES AND ALIKE
            if (!fileName.Contains("vivaldi")) return;

            // The culture comes from the base file's name and is applied to both the override file
            // and the base file read below; null marks default entries.
            Culture culture = GetCultureFromFileName(fileName);

            foreach (string h in OverrideHierarchy)
            {
                 String file = fileName;
                 // Replace swaps every occurrence of the marker in the whole path. This gives the
                 // override path for "output" and leaves the path unchanged for the last entry.
                 file = file.Replace("vivaldi", h);
                if (File.Exists(file))
                {
                    // A StreamReader given an explicit encoding still honours a byte-order mark,
                    // so UTF-16 little-endian is assumed only for files without one.
                    using (StreamReader sr = new StreamReader(file, Encoding.Unicode))
                    {
                        #region ITERATION
                        string line;
                        string content;
                        while ((line = sr.ReadLine()) != null)
                        {
                            content = line.Trim();
                            // Comment detection uses the trimmed line, so an indented "#" line is
                            // skipped. Splitting uses the raw line, so spaces around the key and
                            // value are kept.
                            if (!content.StartsWith(Comment))
                            {
                                string[] elements = line.Split(Separators.ToCharArray());
                                // Exactly one tab is required: "Save\tSpeichern" gives key Save
                                // and value Speichern. A line with no tab, or with a second tab in
                                // the text, has a different field count and is dropped.
                                if (elements.Length == 2)
                                {
                                    string key = elements[0];
                                    string value = elements[1];
                                    // A blank value is not stored, so lookups fall through to the
                                    // default entry or the placeholder instead of yielding empty
                                    // text.
                                    if (value.Trim().Length > 0)
                                        localizedDictionary.Add(key, culture, UnescapeSepecialCharacters(value));

                                }
                            
                            }


                        }
                        #endregion
                    }
                }
            }
        }


        /// <summary>
        /// Turns the two-character sequences backslash-n, backslash-r and backslash-t in dictionary
        /// values into a real newline, carriage return and tab; all other backslashes are left as
        /// they are.
        /// </summary>
        private static string UnescapeSepecialCharacters(string value)
        {
            StringBuilder stringBuilder = new StringBuilder(value);
            stringBuilder.Replace("\\n", "\n");
            stringBuilder.Replace("\\r", "\r");
            stringBuilder.Replace("\\t", "\t");

            return stringBuilder.ToString();
        }

        private static Culture GetCultureFromFileName(string fileName)
        {
            string name = Path.GetFileNameWithoutExtension(fileName);
            // A name that contains DefaultFileName maps to null, which LocalizedDictionary.Add
            // stores as a fallback that belongs to no culture.
            if (name.Contains(DefaultFileName)) //all files with different region code are the overloading of DEFAULT (en-us), so if given file name CONTAINS "vivaldi-default", NAME = DEFAULT = NULL!
                return null;
            else
            {
                // The first hyphen splits off the culture part, so "abc-pt-br" gives "pt-br", and
                // Culture.Create turns a name that CultureInfo rejects into a PlainCulture. A name
                // with no hyphen does not match and aborts the load.
                Match match = Regex.Match(name, DictionaryFileNameRegexPattern);
                if (match.Success)
                    return Culture.Create(match.Groups[1].Value);
                else
                    throw new ConfigurationLoadException(string.Format("Can not enquire CultureInfo from file name: {0}", fileName));
            }
        }


        private IDictionary<string, string> GetMessages(Melvera.Internationalization.Configuration.Xml.Resources resources)
        {
            IDictionary<string, string> dictionary = new Dictionary<string, string>();
            if (resources != null)
            {
                #region 
                // A repeated message name makes Dictionary.Add throw ArgumentException. The stored
                // value is the value-ref dictionary key, which is resolved per culture only at
                // lookup time.
                foreach (Melvera.Internationalization.Configuration.Xml.Message message in resources.Messages)
                    dictionary.Add(message.Name, message.ValueRef);
                #endregion
            }

            return dictionary;
        }

        private IDictionary<string, LocalizedControl> GetLocalizedControls(Melvera.Internationalization.Configuration.Xml.Resources resources)
        {
            IDictionary<string, LocalizedControl> dictionary = new Dictionary<string, LocalizedControl>();
            if (resources != null)
            {
                #region
                LocalizedControl localizedControl;
                IList<LocalizedProperty> properties;
                IList<LocalizedControl> childControls;
                
                // Control here is the XML definition type from Configuration.Xml, not the Windows
                // Forms control.
                foreach (Control control in resources.Controls)
                {
                    properties = RetrivePropertyList(control.Properties);
                    childControls = new List<LocalizedControl>();
                    foreach (ChildControl childControl in control.ChildControls)
                    {
                        // Child definitions get a null child list, so only two levels are
                        // modelled: a control and its direct named children. Duplicate child names
                        // throw in the LocalizedControl constructor.
                        LocalizedControl childLocalizedControl = new LocalizedControl(childControl.Name,
                                                                                      RetrivePropertyList(childControl.Properties),
                                                                                      null);
                        childControls.Add(childLocalizedControl);

                    }


                    localizedControl = new LocalizedControl(control.Name, properties, childControls);
                    // The map is keyed by the name from the XML, which ComponentResourceManager
                    // matches against a form's runtime type name; a repeated name throws.
                    dictionary.Add(localizedControl.Name, localizedControl);
                }
                #endregion
            }

            return dictionary;
        }


        /// <summary>
        /// Copies each property name with its value-ref key; an empty list yields an empty result.
        /// </summary>
        private static IList<LocalizedProperty> RetrivePropertyList(IList<Melvera.Internationalization.Configuration.Xml.Property> properties)
        {
            IList<LocalizedProperty> localizedProperties = new List<LocalizedProperty>();
            LocalizedProperty localizedProperty;
            foreach (Melvera.Internationalization.Configuration.Xml.Property property in properties)
            {
                localizedProperty = new LocalizedProperty(property.Name, property.ValueRef);
                localizedProperties.Add(localizedProperty);
            }

            return localizedProperties;
        }




    }
}
