namespace Melvera.Internationalization
{
    /// <summary>
    /// A culture that is not a .Net CulutreInfo. Defaults to invariant culture.
    /// </summary>
    public class PlainCulture : Culture
    {
        private string name;

        public PlainCulture(string name)
        {
            this.name = name;
        }

        #region Culture Members

        public override string EnglishName
        {
            get { return this.name; }
        }

        public override string NativeName
        {
            get { return this.name; }
        }

        public override string Name
        {
            get { return this.name; }
        }

        #endregion
    }
}
