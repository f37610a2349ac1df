/*
 * Holds project-wide details used by reports: name, description, date, file name, location, energy
 * figures, and footer, logo, cover and branding strings. Every field starts with a default (empty
 * strings, zero rates, the creation date, "EUR"), so a new instance can be used without setup.
 * Name and Filename never return empty text. When unset, they return localized "unnamed" and
 * "unsaved" messages for OutputModule.Instance.CurrentCulture.
 */
using System;

namespace SelbeZo.Output.Data
{
    /// <summary>
    /// Holds data about an entire project. Most of our reports will use this object directly.
    /// </summary>
    public class ProjectData
    {
        string name = "";
        public string Name
        {
            get
            {
                if (name.Length <= 0)
                {
                    return Melvera.Internationalization.ResourceManager.GetInstance().GetLocalizedMessage("OutputModule.Unnamed", OutputModule.Instance.CurrentCulture);
                }
                else return name;
            }
            set { name = value; }
        }
        string description = "";
        public string Description
        {
            get { return description; }
            set { description = value; }
        }
        /// <summary>
        /// DateTime.Today is taken once, when the instance is created, and its time of day is
        /// midnight. The value does not move forward later.
        /// </summary>
        DateTime date = DateTime.Today;
        public DateTime Date
        {
            get { return date; }
            set { date = value; }
        }
        string filename = "";
        public string Filename
        {
            get
            {
                // The getter never returns an empty string, so an emptiness test on Filename
                // cannot tell whether the project was saved.
                if (filename.Length <= 0)
                {
                    return Melvera.Internationalization.ResourceManager.GetInstance().GetLocalizedMessage("OutputModule.Unsaved", OutputModule.Instance.CurrentCulture);
                }
                else return filename;
            }
            set { filename = value; }
        }
        // Energy related data and settings
        string country = "";
        public string Country
        {
            get { return country; }
            set { country = value; }
        }
        string city = "";
        public string City
        {
            get { return city; }
            set { city = value; }
        }
        /// <summary>
        /// EmissionRate and BaseRate start at 0, and their setters store any value without
        /// clamping, negatives included.
        /// </summary>
        decimal emissionRate = 0;
        public decimal EmissionRate
        {
            get { return emissionRate; }
            set { emissionRate = value; }
        }
        /// <summary>
        /// Defaults to the code "EUR" rather than a sign, and the setter stores any text.
        /// </summary>
        string currencySymbol = "EUR";
        public string CurrencySymbol
        {
            get { return currencySymbol; }
            set { currencySymbol = value; }
        }
        decimal baseRate = 0;
        public decimal BaseRate
        {
            get { return baseRate; }
            set { baseRate = value; }
        }
        #region global footer settings
        private string footer1 = "";
        public string Footer1
        {
            get { return footer1; }
            set { footer1 = value; }
        }
        private string footer2 = "";
        public string Footer2
        {
            get { return footer2; }
            set { footer2 = value; }
        }
        private string logo = "";
        public string Logo
        {
            get { return logo; }
            set { logo = value; }
        }
        private string coverText = "";
        public string CoverText
        {
            get { return coverText; }
            set { coverText = value; }
        }
        private string branding = "";
        public string Branding
        {
            get { return branding; }
            set { branding = value; }
        }
        #endregion
    }
}
