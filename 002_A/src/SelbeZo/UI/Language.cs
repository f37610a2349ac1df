namespace SelbeZo.UI
{
  /// <summary>
  /// Language.Instance: the texts of the program step editor, from the program's translation
  /// tables (A.JS; a key without a translation shows the key).
  /// </summary>
  internal sealed class Language
  {
    public static readonly Language Instance = new Language();

    /// <summary>The translation of a text (the output panel's messages), or the text itself where there is none.</summary>
    public static string Translate(string text) { return Localizer.GetString(text) ?? text; }

    public readonly ProgramTimelineTexts ProgramTimeline = new ProgramTimelineTexts();
    public readonly MessageTexts Messages = new MessageTexts();

    internal sealed class ProgramTimelineTexts
    {
      public string StepNumberLabel { get { return Localizer.GetString("Step") + " {0}"; } }
      public string AddButtonText { get { return Localizer.GetString("Add step"); } }
    }

    internal sealed class MessageTexts
    {
      public string EntryTimeInvalid { get { return Localizer.GetString("This time is not valid for a step."); } }
      public string EntryTimeNotAvailable { get { return Localizer.GetString("A step exists at this time already."); } }
      public string MessageTitle { get { return Localizer.GetString("Dynamic scene"); } }
    }
  }
}
