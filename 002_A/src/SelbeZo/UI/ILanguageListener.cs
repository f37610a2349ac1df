namespace SelbeZo.UI
{
  /// <summary>
  /// Marks a panel whose texts follow the language setting (the panels differ in their method names).
  /// </summary>
  public interface ILanguageListener
  {
  }
}
