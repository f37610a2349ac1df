using System;
using System.Windows.Forms;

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

    /// <summary>
    /// The layout its designer resources held: the buttons in a row at the left, the track bar between
    /// them and the time (ConfigureRange's widths).
    /// </summary>
    protected override void OnLoad(EventArgs e) {
      base.OnLoad(e);
      Height = 26;
      Control[] buttons = { buttonStart, buttonBackward, buttonRecord, buttonPlay, buttonStop, buttonPlayPause, buttonForward, buttonEnd };
      for (int i = 0; i < buttons.Length; i++)
        buttons[i].SetBounds(3 + 22 * i, 3, 21, 20);
      trackBar.SetBounds(185, 0, Width - 231, 26);
      trackBar.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      timePicker.SetBounds(Width - 43, 3, 40, 20);
      timePicker.Anchor = AnchorStyles.Top | AnchorStyles.Right;
    }
  }
}
