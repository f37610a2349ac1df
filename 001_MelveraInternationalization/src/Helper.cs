using System;

namespace Melvera.Internationalization
{
	internal static class Helper
	{
		/// <summary>
		/// ensures a parameter isn't null, if so an exception is thrown
		/// </summary>
		public static void CheckNotNull(object param, string paramName)
		{
            // A null argument throws ArgumentNullException, which names the parameter.
            if(param == null)
                throw new ArgumentNullException(paramName,
                    string.Format("Argument '{0}' can not be null reference.", paramName));
		}

		/// <summary>
		/// ensures a string parameter isn't null or empty, if so an exception is thrown
		/// </summary>
		public static void CheckNotEmpty(string param, string paramName)
		{
			CheckNotNull(param, paramName);
			// This check only catches the empty string, because null was already rejected above.
			if(string.IsNullOrEmpty(param))
                throw new ArgumentException(string.Format("Argument '{0}' can not be empty string.", paramName),
                    paramName);
		}

	}
}
