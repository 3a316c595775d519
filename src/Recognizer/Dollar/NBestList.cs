namespace Recognizer.Dollar
{
  /// <summary>
  /// The outcome of one recognition.
  /// </summary>
  public class NBestList
  {
    /// <summary>
    /// Name of the best-matching template, or "" when there was none.
    /// </summary>
    private string _result;

    /// <summary>
    /// Initializes an instance of NBestList.
    /// </summary>
    /// <param name="result">
    /// Name of the best-matching template, or "" when there was none.
    /// </param>
    internal NBestList(string result)
    {
      _result = result;
    }

    /// <summary>
    /// Name of the best-matching template, or "" when no template is loaded or the stroke could not
    /// be compared (for example, coordinates that are not finite).
    /// </summary>
    public string Result
    {
      get
      {
        return _result;
      }
    }
  }
}
