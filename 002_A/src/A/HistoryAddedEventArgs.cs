using System;

namespace A
{
  /// <summary>
  /// Signals that a history entry has been added in the image editor. Carries no further data.
  /// </summary>
  public sealed class HistoryAddedEventArgs : EventArgs
  {
    /// <summary>
    /// Initializes an instance of the HistoryAddedEventArgs class.
    /// </summary>
    public HistoryAddedEventArgs()
    {
    }
  }
}
