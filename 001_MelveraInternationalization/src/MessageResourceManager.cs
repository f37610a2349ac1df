namespace Melvera.Internationalization
{
	/// <summary>
	/// Default implementation of IMessageResourceManager
	/// </summary>
	public class MessageResourceManager : IMessageResourceManager
	{
		private readonly ResourceManager resourceManager;

		public MessageResourceManager()
		{
			this.resourceManager = ResourceManager.GetInstance();
		}

        #region IMessageResourceManager Members

        /// <summary>
        /// Gets a message by its key and a predefined format specified culture info
        /// </summary>
        public string GetLocalizedMessage(string key, Culture culture)
        {
            return this.resourceManager.GetLocalizedMessage(key, culture);
        }

        #endregion
    }
}
