// Stand-in for the Infragistics document/report library (Infragistics.Documents.Reports):
// colours, brushes, pens, fonts and images used by the report and its chart canvases.
using System;
using System.IO;

namespace Infragistics.Documents.Reports.Graphics
{
    [Serializable]
    public struct Color
    {
        public byte R, G, B;
        public Color(byte r, byte g, byte b) { R = r; G = g; B = b; }
    }

    /// <summary>
    /// Only White and Black are defined in this stub, while the library's Colors offers a full set
    /// of named colours.
    /// </summary>
    public static class Colors
    {
        public static Color White { get { return new Color(255, 255, 255); } }
        public static Color Black { get { return new Color(0, 0, 0); } }
    }

    [Serializable] public abstract class Brush { }

    [Serializable]
    public class SolidColorBrush : Brush
    {
        public Color Color;
        public SolidColorBrush(Color color) { Color = color; }
    }

    /// <summary>Runs horizontally from Start to End across the filled shape.</summary>
    [Serializable]
    public class LinearGradientBrush : Brush
    {
        public Color Start, End;
        public LinearGradientBrush(Color start, Color end) { Start = start; End = end; }
    }

    public static class Brushes
    {
        public static Brush Black { get { return new SolidColorBrush(Colors.Black); } }
    }

    public enum DashStyle { Solid, Dash, Dot }

    [Serializable]
    public class Pen
    {
        public Color Color { get; set; }
        public float Width { get; set; }
        public DashStyle Style { get; set; }
        public Pen(Color color) : this(color, 1, DashStyle.Solid) { }
        public Pen(Color color, float width, DashStyle style) { Color = color; Width = width; Style = style; }
    }

    [Serializable]
    public struct Point
    {
        public float X, Y;
        public Point(float x, float y) { X = x; Y = y; }
    }

    [Serializable]
    public class FontPreferences { public bool Embed, Subset; }

    [Serializable]
    public class Font
    {
        public string Name { get; set; }
        public float Size { get; set; }
        public bool Bold { get; set; }
        public FontPreferences Preferences { get; } = new FontPreferences();
        public Font(string name, float size) { Name = name; Size = size; }
    }

    [Serializable] public class ImageCompressor { }

    [Serializable]
    public class JPEGCompressor : ImageCompressor
    {
        public int Quality;
        public JPEGCompressor(int quality) { Quality = quality; }
    }

    public static class ImageCompressors
    {
        public static ImageCompressor Flate { get { return new ImageCompressor(); } }
    }

    [Serializable]
    public class ImagePreferences { public ImageCompressor Compressor { get; set; } }

    /// <summary>An image kept as its file bytes; Width and Height are in pixels.</summary>
    [Serializable]
    public class Image
    {
        internal readonly byte[] Data;
        public int Width { get; private set; }
        public int Height { get; private set; }
        public ImagePreferences Preferences { get; } = new ImagePreferences();

        public Image(string path) : this(File.ReadAllBytes(path)) { }
        public Image(Stream stream) : this(ReadAll(stream)) { }

        private Image(byte[] data)
        {
            Data = data;
            using (var bmp = new System.Drawing.Bitmap(new MemoryStream(data)))
            {
                Width = bmp.Width;
                Height = bmp.Height;
            }
        }

        private static byte[] ReadAll(Stream stream)
        {
            var ms = new MemoryStream();
            stream.CopyTo(ms);
            return ms.ToArray();
        }
    }

    /// <summary>Wraps a System.Drawing surface that a laid-out page is drawn on (printing).</summary>
    public class Graphics
    {
        internal readonly System.Drawing.Graphics Target;
        public Graphics(System.Drawing.Graphics graphics) { Target = graphics; }
    }
}
