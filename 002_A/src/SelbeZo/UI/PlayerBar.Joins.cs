namespace SelbeZo.UI
{
  /// <summary>
  /// The names the main panel uses for the player bar's own members.
  /// </summary>
  public partial class PlayerBar
  {
    /// <summary>Whether the player starts playing by itself when a scene is shown.</summary>
    public bool AutoPlay { get; set; }

    public void ShowScene(int index) {
      Open(index);
    }

    public void Localize() {
      OnChangeLanguage();
    }
  }
}
