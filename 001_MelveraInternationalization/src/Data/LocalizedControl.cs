using System.Collections.Generic;

namespace Melvera.Internationalization.Data
{
    /// <summary>
    /// Stands for a localized control with properties and child controls
    /// </summary>
    class LocalizedControl
    {
        private string name;
        private IDictionary<string, LocalizedControl> localizedControls;
        private IList<LocalizedProperty> properties;

        public LocalizedControl(string name, IList<LocalizedProperty> properties, IList<LocalizedControl> localizedControls)
        {
           this.name = name;
           this.properties = properties;

        	this.localizedControls = new Dictionary<string, LocalizedControl>();
       	
        	if(localizedControls != null)
        	{
				foreach(LocalizedControl localizedControl in localizedControls)
					this.localizedControls.Add(localizedControl.Name, localizedControl);
			}      
        }

        public string Name
        {
            get { return this.name; }
        }

        public IList<LocalizedProperty> Properties
        {
            get { return this.properties; }
        }

        public IList<LocalizedControl> LocalizedControls
        {
        	// This returns a new list on each call, so changing the list leaves the control
        	// unchanged.
        	get { return new List<LocalizedControl>(this.localizedControls.Values); }
        }

		/// <summary>
		/// Returns if a sepecfied sub control exists in current control
		/// </summary>
		/// <param name="controlName"></param>
		/// <returns></returns>
		public bool ContainsControl(string controlName)
		{
			return this.localizedControls.ContainsKey(controlName);
		}
		
		/// <summary>
		/// Gets a sub control by its name
		/// </summary>
		/// <param name="controlName"></param>
		/// <returns></returns>
		public LocalizedControl GetControlByName(string controlName)
		{
			return this.localizedControls[controlName];
		}
    }
}
