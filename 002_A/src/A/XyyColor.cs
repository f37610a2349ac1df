using RgbColor = A.TS;

namespace A
{
  /// <summary>
  /// Defines the <see cref="XyyColor" />.
  /// </summary>
  public sealed class WS : AS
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
    /// Defines the chromaX.
    /// </summary>
    private float chromaX;

    /// <summary>
    /// Defines the chromaY.
    /// </summary>
    private float chromaY;

    /// <summary>
    /// Defines the luminance.
    /// </summary>
    private float luminance;

    /// <summary>
    /// Initializes a new instance of the <see cref="XyyColor"/> class.
    /// </summary>
    public WS()
    {
    }

    /// <summary>
    /// Gets or sets the ChromaX.
    /// </summary>
    public float ChromaX
    {
      get
      {
        return this.chromaX;
      }
      set
      {
        this.chromaX = value;
      }
    }

    /// <summary>
    /// Gets or sets the ChromaY.
    /// </summary>
    public float ChromaY
    {
      get
      {
        return this.chromaY;
      }
      set
      {
        this.chromaY = value;
      }
    }

    /// <summary>
    /// Gets or sets the Luminance.
    /// </summary>
    public float Luminance
    {
      get
      {
        return this.luminance;
      }
      set
      {
        this.luminance = value;
      }
    }

    /// <summary>
    /// The ToRgb.
    /// </summary>
    /// <returns>The <see cref="RgbColor"/>.</returns>
    public RgbColor ToRgb()
    {
      // Rebuilds X and Z from xyY. A ChromaY of zero gives infinity, or 0/0 = NaN on a default
      // all-zero colour.
      double num1 = (double)this.luminance / (double)this.chromaY * (double)this.chromaX;
      double num2 = (double)this.luminance / (double)this.chromaY * (double)(1f - this.chromaX - this.chromaY);
      // Inverse sRGB/D65 matrix: x 0.3127, y 0.3290 and luminance 1 give roughly (1, 1, 1).
      double num3 = 3.241 * num1 - 1.5374 * (double)this.luminance - 0.4986 * num2;
      double num4 = -0.9692 * num1 + 1.876 * (double)this.luminance + 0.0416 * num2;
      double num5 = 0.0556 * num1 - 0.204 * (double)this.luminance + 1.057 * num2;
      RgbColor ts = new RgbColor();
      // A negative channel means the colour is out of gamut, so the whole colour becomes black and
      // the inherited values are not copied. NaN fails these tests and reaches the else branch.
      if (num5 < 0.0 || num4 < 0.0 || num3 < 0.0)
      {
        ts.Red = 0.0f;
        ts.Green = 0.0f;
        ts.Blue = 0.0f;
      }
      else
      {
        ts.Red = (float)num3;
        ts.Green = (float)num4;
        ts.Blue = (float)num5;
        // NaN passes the Red setter's clamp, so it is zeroed here.
        if ((double)ts.Red < 0.0 || float.IsInfinity(ts.Red) || float.IsNaN(ts.Red))
        {
          ts.Red = 0.0f;
        }
        if ((double)ts.Green < 0.0 || float.IsInfinity(ts.Green) || float.IsNaN(ts.Green))
        {
          ts.Green = 0.0f;
        }
        if ((double)ts.Blue < 0.0 || float.IsInfinity(ts.Blue) || float.IsNaN(ts.Blue))
        {
          ts.Blue = 0.0f;
        }
        if ((double)ts.Red > 1.0)
        {
          ts.Red = 1f;
        }
        if ((double)ts.Green > 1.0)
        {
          ts.Green = 1f;
        }
        if ((double)ts.Blue > 1.0)
        {
          ts.Blue = 1f;
        }
        ts.XP = this.XP;
        ts.LP = this.LP;
        ts.MP = this.MP;
        ts.DP = this.DP;
      }
      return ts;
    }

    /// <summary>
    /// The ToIntColor.
    /// </summary>
    /// <returns>The <see cref="RS"/>.</returns>
    public RS ToIntColor()
    {
      // The conversion goes through ToRgb, so the shadow and highlight parts take the RgbColor
      // defaults of 0 and 255.
      return this.ToRgb().ToIntColor();
    }
  }
}
