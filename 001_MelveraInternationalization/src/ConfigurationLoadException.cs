using System.Runtime.Serialization;
using System;


namespace Melvera.Internationalization
{
    /// <summary>
    /// An exception will be thrown when something wrong while loading configuration
    /// </summary>
    [Serializable]
    public class ConfigurationLoadException : ApplicationException
	{
		public ConfigurationLoadException() { }
		public ConfigurationLoadException(string message): base(message) { }
		public ConfigurationLoadException(string message, System.Exception innerException): base(message, innerException) { }
        protected ConfigurationLoadException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}
}
