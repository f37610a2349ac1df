using System;

namespace SelbeZo.Output
{
    /// <summary>
    /// Raised when the user cancels the generation of a document.
    /// </summary>
    internal class UserCancelledException : Exception
    {
        /// <summary>
        /// Generate catches this exception and marks the document cancelled rather than letting it
        /// propagate.
        /// </summary>
        public UserCancelledException()
        {
        }
    }
}
