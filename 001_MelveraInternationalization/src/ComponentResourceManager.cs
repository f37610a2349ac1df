/*
 * Localizes a Windows Forms control tree by reflection, taking translated property strings from
 * the shared ResourceManager singleton. ApplyResource looks up the control's runtime type name as
 * a top-level entry and sets its properties. It then walks down through the descendants and looks
 * up each named control as a child of that same type-name entry. ApplyResourceForSubControls does
 * only the walk, under a parent name the caller gives. Each lookup yields a property-name-to-text
 * map, and AssignProperty sets only public properties that accept a string, so controls or
 * properties with no entry are passed over without error.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using System;
using System.Reflection;

namespace Melvera.Internationalization
{
    /// <summary>
    /// An "localized" implementation of IComponentResourceManager
    /// </summary>
    public class ComponentResourceManager : IComponentResourceManager
    {
        private readonly ResourceManager resourceManager;

        /// <summary>
        /// On first use GetInstance loads the Translations folder next to the executing assembly,
        /// so the first construction can throw ConfigurationLoadException or file errors from the
        /// reader.
        /// </summary>
        public ComponentResourceManager()
        {
            this.resourceManager = ResourceManager.GetInstance();
        }

        #region IComponentResourceManager Members

        /// <summary>
        /// Top-level properties are keyed by the runtime type name, not by control.Name: a form of
        /// class MainForm is looked up as "MainForm". That type name then also serves as the parent
        /// key for every sub-control lookup.
        /// </summary>
        public void ApplyResource(Control control, Culture culture)
        {
            Helper.CheckNotNull(control, "control");
            Helper.CheckNotNull(culture, "culture");

            AssignPropertiesForControl(control, culture);
            AssignPropertiesForSubControls(control, culture);
        }

        /// <summary>
        /// Unlike ApplyResource, this does not apply the control's own top-level entry; the control
        /// and its descendants are matched by Name under parentControlName.
        /// </summary>
        public void ApplyResourceForSubControls(string parentControlName, Control control, Culture culture)
        {
            Helper.CheckNotEmpty(parentControlName, "parentControlName");
            Helper.CheckNotNull(control, "control");
            Helper.CheckNotNull(culture, "culture");

            AssignPropertiesForSubControls(parentControlName, control, culture);
        }
        #endregion

        /// <summary>
        /// Returns a single translated value, or null when the parent, the child or the property
        /// has no entry; for example, a child that has only a Text entry and is asked for
        /// ToolTipText yields null.
        /// </summary>
        public string GetPropertyValueForSubControl(string parentControlName, string controlName, string propertyName, Culture culture)
        {
            Helper.CheckNotEmpty(parentControlName, "parentControlName");
            Helper.CheckNotEmpty(controlName, "controlName");
            Helper.CheckNotEmpty(propertyName, "propertyName");
            Helper.CheckNotNull(culture, "cultureInfo");

            IDictionary<string, string> localizedProperties = this.resourceManager.GetLocalizedPropertiesForSubControl(parentControlName, controlName
                                                                                                                        , culture);

            if (localizedProperties == null || !localizedProperties.ContainsKey(propertyName))
                return null;

            return localizedProperties[propertyName];
        }

        /// <summary>
        /// assigns values to control properties
        /// </summary>
        private void AssignPropertiesForControl(Control control, Culture culture)
        {
            AssignProperties(control, RetrivePropertiesForControl(control.GetType().Name, culture));
        }

        /// <summary>
        /// assigns values to control properties for a sub contol
        /// </summary>
        private void AssignPropertiesForSubControl(string parentControlName, Control control, Culture culture)
        {
            // Child entries are keyed by name, so a control with an empty Name cannot be matched
            // and is left unchanged.
            if (string.IsNullOrEmpty(parentControlName) || 
                string.IsNullOrEmpty(control.Name)) return;
           
            AssignProperties(control, RetrivePropertiesForSubControl(parentControlName, control.Name, culture));

        }

        private void AssignPropertiesForSubControls(Control control, Culture culture)
        {
            AssignPropertiesForSubControls(control.GetType().Name, control, culture);
        }

        private void AssignPropertiesForSubControls(string parentControlName, Control control, Culture culture)
        {
            if (string.IsNullOrEmpty(parentControlName)) return;

            // The control passed in is itself looked up by its Name as a child of
            // parentControlName, so the root given to ApplyResource is matched too.
            AssignPropertiesForSubControl(parentControlName, control, culture);

            // Direct children are matched here. Deeper levels are reached by recursing into each
            // named grandchild and into each named child of every grandchild, and each recursion
            // restarts this walk under the same parent name.
            foreach (Control childControl in control.Controls)
            {
                if (!string.IsNullOrEmpty(childControl.Name))
                {
                    AssignPropertiesForSubControl(parentControlName, childControl, culture);
                }

                if (childControl.Controls.Count > 0)
                {
                    foreach (Control c in childControl.Controls)
                    {
                        if (!string.IsNullOrEmpty(c.Name))
                        {
                            AssignPropertiesForSubControls(parentControlName, c, culture);
                        }

                        foreach (Control nestedControl in c.Controls)
                        {
                            if (!string.IsNullOrEmpty(nestedControl.Name))
                            {
                                AssignPropertiesForSubControls(parentControlName, nestedControl, culture);
                            }
                        }
                    }
                }
            }
        }

        private IList<Control> RetriveChildControls(Control control)
        {
            IList<Control> stack;
            IList<Control> childControls;

            stack = new List<Control>();
            childControls = new List<Control>();
            stack.Add(control);

            while (stack.Count != 0)
            {
                Control currentControl = stack[0];
                stack.Remove(currentControl);
                childControls.Add(currentControl);

                foreach (Control childControl in currentControl.Controls)
                {
                    stack.Add(childControl);
                }
            }

            return childControls;
        }

        /// <summary>
        /// retrives localized properties from resource for a sepcified control
        /// </summary>
        private IDictionary<string, string> RetrivePropertiesForControl(string controlName, Culture culture)
        {
            return this.resourceManager.GetLocalizedPropertiesForControl(controlName, culture);
        }

        /// <summary>
        /// retrives localized properties from resource for a specified sub control
        /// </summary>
        private IDictionary<string, string> RetrivePropertiesForSubControl(string parentControlName, string subControlName, Culture culture)
        {
            return this.resourceManager.GetLocalizedPropertiesForSubControl(parentControlName, subControlName, culture);

        }


        /// <summary>
        /// assigns the localized properties to the control
        /// </summary>
        /// <param name="control">the control to be worked on</param>
        /// <param name="properties">localized properties with their relevant values whose key is the name of relevant proeprty</param>
        private void AssignProperties(Control control, IDictionary<string, string> properties)
        {
            // A null map means the control or child has no entry, which is not treated as an
            // error.
            if (properties == null) return;

            foreach (KeyValuePair<string, string> property in properties)
            {
                AssignProperty(control, property.Key, property.Value);
            }
        }

        /// <summary>
        /// assigns the localized properties to the control
        /// </summary>
        /// <param name="control">the control to be worked on</param>
        /// <param name="propertyName">name of relevant proeprty</param>
        /// <param name="propertyValue">localized properties with their relevant values whose key is the name of relevant proeprty</param>
        private void AssignProperty(Control control, string propertyName, string propertyValue)
        {
            Type controlType = control.GetType();

            //update the property of current control with the value from property value set
            PropertyInfo propertyInfo = controlType.GetProperty(propertyName);
            // Only public properties whose type can hold a string are set, such as Text (string)
            // or Tag (object). A property like Width (int), or a name the type lacks, is skipped,
            // so a misspelled property name changes nothing and raises no error.
            if (propertyInfo == null || !propertyInfo.PropertyType.IsAssignableFrom(typeof(string))) return;
            propertyInfo.SetValue(control, propertyValue, null);
        }


    }
}
