namespace Melvera.Internationalization
{
    /// <summary>
	/// A message is usually print out in status bar, display in MessageBox or something.
    /// </summary> 
    public interface IMessageResourceManager
    {

        /// <summary>
		/// Gets a message by its key and a predefined format specified culture info
        /// </summary>
        string GetLocalizedMessage(string key, Culture culture);
    }
}
