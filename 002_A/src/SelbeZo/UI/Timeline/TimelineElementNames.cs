using System.Drawing;

namespace SelbeZo.Utility
{
  /// <summary>
  /// Names of the timeline element's controls and the texts of its show/hide button.
  /// </summary>
  internal static class IL
  {
    public const string CF = "m_Enable";
    public const string OU = "m_Name";
    public const string L = "m_GroupBox";
    public const string Z = "m_ButtonVisibility";
    public const string LFG = "m_ButtonInsertPoints";
    public const string Y = "m_LockMultiTimeline";
    public const string ModK = "m_ButtonSettings";
    public const string K = "m_Chart";
    public const string CFO = "$this";
    public const string Mu = "TimelineElement";
    public const string SM = "Intensity";
    public const string ChartShownText = "-";
    public const string ChartHiddenText = "+";
  }
}

namespace SelbeZo.Internationalization
{
  /// <summary>The timeline element's localiser: the program's translation tables (A.D).</summary>
  internal static class D
  {
    public static string P(string key)
    {
      return A.D.P(key);
    }
  }
}

namespace SelbeZo.UI
{
  // The timeline element's button images; the images are not in the tree, so they are blank.
  internal static class Image_2 { public static Bitmap P() { return new Bitmap(16, 16); } }
  internal static class Image_3 { public static Bitmap P() { return new Bitmap(16, 16); } }
  internal static class Image_7 { public static Bitmap P() { return new Bitmap(16, 16); } }
  internal static class Image_8 { public static Bitmap P() { return new Bitmap(16, 16); } }
  internal static class Image_9 { public static Bitmap P() { return new Bitmap(16, 16); } }
  internal static class Image_CheckOff { public static Bitmap P() { return new Bitmap(16, 16); } }
  internal static class Image_CheckOn { public static Bitmap P() { return new Bitmap(16, 16); } }
}
