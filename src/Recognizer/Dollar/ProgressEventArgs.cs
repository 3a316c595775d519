using System;

namespace Recognizer.Dollar
{
  /// <summary>
  /// Describes the progress of a recognition.
  /// </summary>
  public class ProgressEventArgs : EventArgs
  {
    /// <summary>
    /// Stored exactly as given, with no clamping or range check; read-only after construction.
    /// </summary>
    private double _percent;

    /// <summary>
    /// Initializes an instance of ProgressEventArgs.
    /// </summary>
    /// <param name="percent">
    /// Percentage of the recognition that has been completed.
    /// </param>
    public ProgressEventArgs(double percent)
    {
      _percent = percent;
    }

    /// <summary>
    /// The percentage of the recognition that has been complete.
    /// </summary>
    public double Percent
    {
      get
      {
        return _percent;
      }
    }
  }
}
