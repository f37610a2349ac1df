/*
 * Defines a sealed subtype of ProcessingException whose three constructors pass their message and
 * inner exception straight to the base.
 */
using System;
using System.Windows.Forms;

namespace A
{

    /// <summary>
    /// Defines the <see cref="ProcessingFailedException" />.
    /// </summary>
    internal sealed class ProcessingFailedException : ProcessingException
  {
    #region Constructors
    
    public ProcessingFailedException()
    {
    }
    
    public ProcessingFailedException(string message) : base(message)
    {
    }
    
    /// <summary>
    /// The cause is kept as InnerException, so its stack trace stays available to handlers.
    /// </summary>
    public ProcessingFailedException(string message, Exception innerException) : base(message, innerException)
    {
    }

    #endregion
  }
}
