using System;

namespace A
{
  /// <summary>
  /// Defines the <see cref="ProcessingException" />.
  /// </summary>
  internal class ProcessingException : Exception
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="ProcessingException"/> class.
    /// </summary>
    public ProcessingException()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ProcessingException"/> class.
    /// </summary>
    /// <param name="message">The message<see cref="string"/>.</param>
    public ProcessingException(string message) : base(message)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ProcessingException"/> class.
    /// </summary>
    /// <param name="message">The message<see cref="string"/>.</param>
    /// <param name="innerException">The innerException<see cref="Exception"/>.</param>
    public ProcessingException(string message, Exception innerException) : base(message, innerException)
    {
    }
  }
}
