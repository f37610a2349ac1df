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
  // The timeline element's button images; the images are not in the tree, so each is a plain drawn sign.
  internal static class ElementSigns
  {
    public static Bitmap Draw(System.Action<Graphics> draw)
    {
      Bitmap image = new Bitmap(16, 16);
      using (Graphics graphics = Graphics.FromImage(image))
        draw(graphics);
      return image;
    }

    // A padlock, its shackle closed or lifted open; a plus, on yellow while inserting; a box, checked or not.
    public static Bitmap Lock(int lift) { return Draw(g => { g.FillRectangle(Brushes.Black, 3, 8, 10, 7); g.DrawArc(Pens.Black, 5, 3 - lift, 6, 10, 180, 180); }); }
    public static Bitmap Plus(Brush back) { return Draw(g => { g.FillRectangle(back, 0, 0, 16, 16); g.FillRectangle(Brushes.Black, 7, 2, 2, 12); g.FillRectangle(Brushes.Black, 2, 7, 12, 2); }); }
    public static Bitmap Box(bool check) { return Draw(g => { g.FillRectangle(Brushes.White, 2, 2, 12, 12); g.DrawRectangle(Pens.Black, 2, 2, 11, 11); if (check) g.DrawLines(Pens.Black, new[] { new Point(4, 8), new Point(7, 11), new Point(12, 4) }); }); }
  }

  internal static class Image_2 { public static Bitmap P() { return ElementSigns.Lock(3); } }
  internal static class Image_3 { public static Bitmap P() { return ElementSigns.Lock(0); } }
  internal static class Image_7 { public static Bitmap P() { return ElementSigns.Plus(Brushes.Transparent); } }
  internal static class Image_8 { public static Bitmap P() { return ElementSigns.Draw(g => { for (int y = 3; y < 14; y += 4) g.FillRectangle(Brushes.Black, 2, y, 12, 2); }); } }
  internal static class Image_9 { public static Bitmap P() { return ElementSigns.Plus(Brushes.Yellow); } }
  internal static class Image_CheckOff { public static Bitmap P() { return ElementSigns.Box(false); } }
  internal static class Image_CheckOn { public static Bitmap P() { return ElementSigns.Box(true); } }
}
