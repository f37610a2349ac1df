using System.Windows.Forms;


namespace Melvera.Internationalization
{
    /// <summary>
    /// ComponentResourceManager provides a localized resource manager with uresource lookup based on the object being 
    /// localized, that makes it easier to apply resources to components to reflect a culture. The key and culture are 
    /// made implicit based on the object whose resources are represented.
    /// </summary> 
    public interface IComponentResourceManager
    {
        /// <summary>
        /// Applies localized properties for a speicifed control
        /// </summary>
        /// <param name="control">the target from that relevant information assigned to</param>
        /// <param name="culture">the target culture</param>
		void ApplyResource(Control control, Culture culture);

        /// <summary>
        /// Applies localized properties for a speicifed child-control which is contained in another control
        /// </summary>
        /// <param name="parentControlName">parent control's name which the "childControl" is contained in</param>
        /// <param name="childControl">child control where properties are assigned to</param>
        /// <param name="culture">the target culture</param>
        void ApplyResourceForSubControls(string parentControlName, Control childControl, Culture culture);
    }
}
