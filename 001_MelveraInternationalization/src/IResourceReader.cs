namespace Melvera.Internationalization
{
    /// <summary>
    /// Represents an configuration file reader
    /// </summary>
    public interface IResourceReader
    {
        /// <summary>
        /// Load an internatilized resource from specified directory
        /// </summary>
        /// <param name="fileName">user customized directory</param>
        /// <returns>an internatilized resource</returns>
        IInternatiolizedResource Load(string fileName);
    }
}
