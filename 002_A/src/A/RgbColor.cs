using System;
using RgbColor = A.TS;
using XyyColor = A.WS;

namespace A
{
    /// <summary>
    /// Defines the <see cref="RgbColor" />.
    /// </summary>
    public sealed partial class TS : AS
  {
    /// <summary>
    /// Defines the GammaOffset.
    /// </summary>
    public static double GammaOffset = 0.054999999701976776;

    /// <summary>
    /// Defines the GammaExponent.
    /// </summary>
    public static double GammaExponent = 2.200000047683716;

    /// <summary>
    /// Defines the red.
    /// </summary>
    private float red = 1f;

    /// <summary>
    /// Defines the green.
    /// </summary>
    private float green = 1f;

    /// <summary>
    /// Defines the blue.
    /// </summary>
    private float blue = 1f;

    /// <summary>
    /// Defines the shadowRed.
    /// </summary>
    private float shadowRed;

    /// <summary>
    /// Defines the shadowGreen.
    /// </summary>
    private float shadowGreen;

    /// <summary>
    /// Defines the shadowBlue.
    /// </summary>
    private float shadowBlue;

    /// <summary>
    /// Defines the highlightRed.
    /// </summary>
    private float highlightRed = 1f;

    /// <summary>
    /// Defines the highlightGreen.
    /// </summary>
    private float highlightGreen = 1f;

    /// <summary>
    /// Defines the highlightBlue.
    /// </summary>
    private float highlightBlue = 1f;

    /// <summary>
    /// Initializes a new instance of the <see cref="RgbColor"/> class.
    /// </summary>
    public TS()
    {
    }

    /// <summary>
    /// Gets or sets the Red.
    /// </summary>
    public float Red
    {
      get
      {
        return this.red;
      }
      set
      {
        // Clamps to the range 0 to 1; NaN fails both comparisons and is stored as is.
        if ((double)value < 0.0)
        {
          this.red = 0.0f;
        }
        else if ((double)value > 1.0)
        {
          this.red = 1f;
        }
        else
        {
          this.red = value;
        }
      }
    }

    /// <summary>
    /// Gets or sets the Green.
    /// </summary>
    public float Green
    {
      get
      {
        return this.green;
      }
      set
      {
        if ((double)value < 0.0)
        {
          this.green = 0.0f;
        }
        else if ((double)value > 1.0)
        {
          this.green = 1f;
        }
        else
        {
          this.green = value;
        }
      }
    }

    /// <summary>
    /// Gets or sets the Blue.
    /// </summary>
    public float Blue
    {
      get
      {
        return this.blue;
      }
      set
      {
        if ((double)value < 0.0)
        {
          this.blue = 0.0f;
        }
        else if ((double)value > 1.0)
        {
          this.blue = 1f;
        }
        else
        {
          this.blue = value;
        }
      }
    }

    /// <summary>
    /// Gets or sets the ShadowRed.
    /// </summary>
    public float ShadowRed
    {
      get
      {
        return this.shadowRed;
      }
      set
      {
        // The shadow and highlight setters do not clamp, so ToIntColor can yield values outside 0
        // to 255 for them.
        this.shadowRed = value;
      }
    }

    /// <summary>
    /// Gets or sets the ShadowGreen.
    /// </summary>
    public float ShadowGreen
    {
      get
      {
        return this.shadowGreen;
      }
      set
      {
        this.shadowGreen = value;
      }
    }

    /// <summary>
    /// Gets or sets the ShadowBlue.
    /// </summary>
    public float ShadowBlue
    {
      get
      {
        return this.shadowBlue;
      }
      set
      {
        this.shadowBlue = value;
      }
    }

    /// <summary>
    /// Gets or sets the HighlightRed.
    /// </summary>
    public float HighlightRed
    {
      get
      {
        return this.highlightRed;
      }
      set
      {
        this.highlightRed = value;
      }
    }

    /// <summary>
    /// Gets or sets the HighlightGreen.
    /// </summary>
    public float HighlightGreen
    {
      get
      {
        return this.highlightGreen;
      }
      set
      {
        this.highlightGreen = value;
      }
    }

    /// <summary>
    /// Gets or sets the HighlightBlue.
    /// </summary>
    public float HighlightBlue
    {
      get
      {
        return this.highlightBlue;
      }
      set
      {
        this.highlightBlue = value;
      }
    }

    /// <summary>
    /// The ToIntColor.
    /// </summary>
    /// <returns>The <see cref="RS"/>.</returns>
    public RS ToIntColor()
    {
      // Adds 0.5 and then truncates, so a channel of 0.5 gives 127.5 + 0.5 = 128. The four
      // inherited values are copied unchanged.
      return new RS()
      {
        SP = ((int)(this.red * (float)byte.MaxValue + 0.5f)),
        IP = ((int)(this.green * (float)byte.MaxValue + 0.5f)),
        AP = ((int)(this.blue * (float)byte.MaxValue + 0.5f)),
        RP = ((int)(this.shadowRed * (float)byte.MaxValue + 0.5f)),
        TP = ((int)(this.shadowGreen * (float)byte.MaxValue + 0.5f)),
        WP = ((int)(this.shadowBlue * (float)byte.MaxValue + 0.5f)),
        QP = ((int)(this.highlightRed * (float)byte.MaxValue + 0.5f)),
        HP = ((int)(this.highlightGreen * (float)byte.MaxValue + 0.5f)),
        VP = ((int)(this.highlightBlue * (float)byte.MaxValue + 0.5f)),
        XP = this.XP,
        LP = this.LP,
        MP = this.MP,
        DP = this.DP
      };
    }

    /// <summary>
    /// The ToComponentArray.
    /// </summary>
    /// <returns>The <see cref="float[]"/>.</returns>
    public float[] ToComponentArray()
    {
      // Only the main channels are passed. Math.Round rounds halves to even by default, so an
      // exact .5 product can differ by one from ToIntColor.
      return VI.T((int)Math.Round((double)(this.Red * (float)byte.MaxValue)), (int)Math.Round((double)(this.Green * (float)byte.MaxValue)), (int)Math.Round((double)(this.Blue * (float)byte.MaxValue)));
    }

    /// <summary>
    /// The ToXyy.
    /// </summary>
    /// <returns>The <see cref="XyyColor"/>.</returns>
    public XyyColor ToXyy()
    {
      double num1 = this.Linearize((double)this.Red);
      double num2 = this.Linearize((double)this.Green);
      double num3 = this.Linearize((double)this.Blue);
      XyyColor ws = new XyyColor();
      // The channels are clamped to be non-negative, so a zero sum means black. The result is then
      // all zero and the inherited values are not copied.
      if (num1 + num2 + num3 == 0.0)
      {
        return ws;
      }
      // The rows give X, Y and Z using the sRGB/D65 matrix on the linearized channels. White (1,1,1)
      // gives x = 0.9505 / 3.0395 ≈ 0.3127 and y ≈ 0.3290.
      double num4 = 0.4124000072479248 * num1 + 0.35760000348091125 * num2 + 0.18050000071525574 * num3;
      double num5 = 0.2125999927520752 * num1 + 0.71520000696182251 * num2 + 0.072200000286102295 * num3;
      double num6 = 0.019300000742077827 * num1 + 0.11919999867677689 * num2 + 0.95050001144409180 * num3;
      ws.ChromaX = (float)(num4 / (num4 + num5 + num6));
      ws.ChromaY = (float)(num5 / (num4 + num5 + num6));
      // Luminance keeps Y itself rather than its share of the sum, so white gives 1.
      ws.Luminance = (float)num5;
      // A NaN channel makes all three results NaN, and they are reset to zero together.
      if (float.IsNaN(ws.ChromaX) || float.IsNaN(ws.ChromaY) || float.IsNaN(ws.Luminance))
      {
        ws.ChromaX = 0.0f;
        ws.ChromaY = 0.0f;
        ws.Luminance = 0.0f;
      }
      ws.XP = this.XP;
      ws.LP = this.LP;
      ws.MP = this.MP;
      ws.DP = this.DP;
      return ws;
    }

    /// <summary>
    /// The Linearize.
    /// </summary>
    /// <param name="value">The value<see cref="double"/>.</param>
    /// <returns>The <see cref="double"/>.</returns>
    private double Linearize(double value)
    {
      // Piecewise sRGB-style decoding. The offset and exponent are read from the public static
      // fields on every call, so assigning them changes all later results; XyyColor has its own
      // copies. For example, 0.5 gives (0.555/1.055)^2.2 ≈ 0.243 and 0.04 gives 0.04/12.92 ≈
      // 0.0031.
      if (value > 0.04045)
      {
        return Math.Pow((value + RgbColor.GammaOffset) / (1.0 + RgbColor.GammaOffset), RgbColor.GammaExponent);
      }
      return value / 12.920000076293945;
    }

    /// <summary>
    /// The CP.
    /// </summary>
    /// <param name="source">The source<see cref="RgbColor"/>.</param>
    public void CP(RgbColor source)
    {
      // The inherited state is copied first. The fields are then assigned directly, bypassing the
      // setters, so the values are taken as they stand in source.
      base.CP((AS)source);
      this.red = source.red;
      this.green = source.green;
      this.blue = source.blue;
      this.shadowRed = source.shadowRed;
      this.shadowGreen = source.shadowGreen;
      this.shadowBlue = source.shadowBlue;
      this.highlightRed = source.highlightRed;
      this.highlightGreen = source.highlightGreen;
      this.highlightBlue = source.highlightBlue;
    }
  }
}
