/*
 * A Windows Forms control that draws a horizontal decimal-log scale from Min to Max and a coloured
 * segment from Lower to Upper, which the user can edit with the mouse. Property setters keep the
 * values ordered and call UpdateBar, which turns them into the pixel offsets _lowerPos and
 * _upperPos. Paint then draws through DrawBar, usually into an off-screen buffer that is copied to
 * the screen. The mouse handlers read the same offsets to pick a drag mode and map the cursor back
 * to values with PosToVal. They hold the drag state in flags set on MouseDown and cleared on
 * MouseUp, and raise BarChanged on each drag step.
 */
namespace SelbeZo.Controls
{
 using System;
 using System.ComponentModel;
 using System.Drawing;
 using System.Drawing.Drawing2D;
 using System.Drawing.Text;
 using System.Windows.Forms;

 /// <summary>
 ///  Represents a control showing a colormapped range bar with editing capability.
 /// </summary>
 public class RangeBar : UserControl
 {
  private IContainer components = null;

  /// <summary>
  /// Overwritten from ClientRectangle on Load and Resize. UpdateBar, DrawBar and PosToVal all
  /// measure the bar from these two fields.
  /// </summary>
  public int BarWidth = 260;
  public int BarHeight = 40;

  private int padding = 7;

  private int tipHeight = 15;

  /// <summary>
  /// Linear values whose base-10 logs, rounded to integers, set the decade span of the scale. They
  /// must stay positive for Log10 to give finite results.
  /// </summary>
  private float _min = 0.0000001f;

  private float _max = 100000000f;

  private float _lower = 0.0000001f;

  private float _upper = 1.0f;

  /// <summary>
  /// Pixel offsets of the two handles from the left padding. Only UpdateBar recomputes them, and
  /// both drawing and hit-testing read them.
  /// </summary>
  private float _lowerPos, _upperPos;

  private Color barColor = Color.Red;

  /// <summary>
  /// True from a MouseDown on a handle or inside the segment until MouseUp.
  /// </summary>
  private bool _dragBar = false;

  /// <summary>
  /// True when one handle is being dragged, false when the whole segment is moved.
  /// </summary>
  private bool _dragValue = false;

  /// <summary>
  /// True means the upper handle follows the mouse. The Lower and Upper setters flip it when the
  /// two values swap, so the handle under the cursor keeps following it after crossing the other
  /// one.
  /// </summary>
  private bool _dragDirection = false;

  private float _dragStartX;

  /// <summary>
  /// Captured on MouseDown so that a segment move adds the total mouse displacement to the starting
  /// offsets.
  /// </summary>
  private float _dragStartLowerPos, _dragStartUpperPos;

  private static readonly object EventGradientChanged = new object();

  private BufferedGraphicsContext _context;

  private BufferedGraphics _graphics;

  /// <summary>
  ///  Initializes a new instance of the <see cref="RangeBar"/> class.
  /// </summary>
  public RangeBar()
  {
   this.InitializeComponent();
   this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
   this._context = BufferedGraphicsManager.Current;
   // The buffer is sized one pixel larger than the control; UserControl1_Resize resizes and
   // reallocates it.
   this._context.MaximumBuffer = new Size(this.Width + 1, this.Height + 1);
   this._graphics = this._context.Allocate(this.CreateGraphics(), this.ClientRectangle);
  }

  /// <summary>
  ///  Clean up any resources being used.
  /// </summary>
  protected override void Dispose(bool disposing)
  {
   if (disposing)
   {
    if (this.components != null)
    {
     this.components.Dispose();
    }
   }
   base.Dispose(disposing);
  }

  /// <summary>
  ///  Required method for Designer support - do not modify
  ///  the contents of this method with the code editor.
  /// </summary>
  private void InitializeComponent()
  {
   this.SuspendLayout();
   // 
   // RangeBar
   // 
   this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
   this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
   this.BackColor = System.Drawing.Color.Transparent;
   this.Name = "MyReference Range Bar 15-10-2014";
   this.Size = new System.Drawing.Size(260, 40);
   this.Load += new System.EventHandler(this.UserControl1_Load);
   this.Paint += new System.Windows.Forms.PaintEventHandler(this.UserControl1_Paint);
   this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.UserControl1_MouseDown);
   this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.UserControl1_MouseMove);
   this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.UserControl1_MouseUp);
   this.Resize += new System.EventHandler(this.UserControl1_Resize);
   this.ResumeLayout(false);
  }

  [Browsable(true)]
  [Category("Appearance")]
  public int Padding
  {
   get { return this.padding; }
   set { this.padding = value; this.Refresh(); }
  }

  [Browsable(true)]
  [Category("Appearance")]
  public int TipHeight
  {
   get { return this.tipHeight; }
   set { this.tipHeight = value; this.Refresh(); }
  }

  [Browsable(true)]
  [Category("Appearance")]
  public Color BarColor
  {
   get { return this.barColor; }
   set { this.barColor = value; this.Refresh(); }
  }

  /// <summary>
  ///  Minimum value mapped to the left edge of the bar.
  /// </summary>
  [Browsable(true)]
  [Category("Data")]
  public float Min
  {
   get { return this._min; }
   set
   {
    // Keeps Min <= Max by swapping. With Max = 100, setting Min = 1000 leaves Min = 100 and Max =
    // 1000. Lower and Upper are not clamped again here.
    if (this._max < value)
    {
     this._min = this._max;
     this._max = value;
    }
    else
    {
     this._min = value;
    }

    this.UpdateBar();
   }
  }

  /// <summary>
  ///  Maximum value mapped to the right edge of the bar.
  /// </summary>
  [Browsable(true)]
  [Category("Data")]
  public float Max
  {
   get { return this._max; }
   set
   {
    // Mirror of the Min setter: with Min = 10, setting Max = 1 gives Min = 1 and Max = 10.
    if (this._min > value)
    {
     this._max = this._min;
     this._min = value;
    }
    else
    {
     this._max = value;
    }

    this.UpdateBar();
   }
  }

  [Browsable(true)]
  [Category("Data")]
  public float Lower
  {
   get
   {
    return this._lower;
   }
   set
   {
    // Clamps into [Min, Max] before ordering against Upper.
    value = Math.Min(this.Max, Math.Max(this.Min, value));

    // Swap when the new value passes Upper. With Lower = 0.01 and Upper = 1, setting Lower = 10
    // gives Lower = 1 and Upper = 10.
    if (this._upper < value)
    {
     this._lower = this._upper;
     this._upper = value;
     this._dragDirection = !this._dragDirection;
    }
    else
    {
     this._lower = value;
    }

    this.UpdateBar();
   }
  }

  public float LowerLog
  {
   get
   {
    // Decimal log of Lower. The setter goes through Lower, so a log value outside the range is
    // clamped too.
    return (float)Math.Log10(this.Lower);
   }
   set
   {
    this.Lower = (float)Math.Pow(10, value);
   }
  }

  [Browsable(true)]
  [Category("Data")]
  public float Upper
  {
   get
   {
    return this._upper;
   }
   set
   {
    value = Math.Min(this.Max, Math.Max(this.Min, value));

    if (this._lower > value)
    {
     this._upper = this._lower;
     this._lower = value;
     this._dragDirection = !this._dragDirection;
    }
    else
    {
     this._upper = value;
    }

    this.UpdateBar();
   }
  }

  public float UpperLog
  {
   get
   {
    return (float)Math.Log10(this.Upper);
   }
   set
   {
    this.Upper = (float)Math.Pow(10, value);
   }
  }

  [Browsable(true)]
  [Category("Data")]
  public event EventHandler<EventArgs> BarChanged;

  private void OnGradientChanged(object sender, EventArgs e)
  {
   // Only the mouse-drag path calls this; setting Lower or Upper in code raises no BarChanged.
   if (this.BarChanged != null)
   {
    this.BarChanged(sender, e);
   }
  }

  private int MinLog
  {
   get
   {
    // Rounded to the nearest decade: 1e-7 gives -7, and 0.5 gives 0 because log10(0.5) is about
    // -0.3.
    return (int)Math.Round(Math.Log10(this._min));
   }
  }

  private int MaxLog
  {
   get
   {
    return (int)Math.Round(Math.Log10(this._max));
   }
  }

  private void OnResizeTimer(object sender, EventArgs e)
  {
   if (this._graphics != null)
   {
    this._graphics.Dispose();
    BufferedGraphicsManager.Current.Invalidate();
   }

   GC.Collect();
  }

  /// <summary>
  ///  Handles the resize event.
  /// </summary>
  private void UserControl1_Resize(object sender, EventArgs e)
  {
   // A zero-sized client area, such as when the parent is minimised, keeps the old size and
   // buffer.
   if (this.ClientRectangle.Width == 0 || this.ClientRectangle.Height == 0)
   {
    return;
   }

   this.BarWidth = this.ClientRectangle.Width;
   this.BarHeight = this.ClientRectangle.Height;

   if (this._context != null)
   {
    this._context.MaximumBuffer = new Size(this.Width + 1, this.Height + 1);

    if (this._graphics != null)
    {
     this._graphics.Dispose();
    }

    // A fresh buffer for the new client area; UpdateBar then rescales the handle offsets to the
    // new width.
    this._graphics = this._context.Allocate(this.CreateGraphics(), this.ClientRectangle);
    this.UpdateBar();
   }
  }

  private void UserControl1_Paint(object sender, PaintEventArgs e)
  {
   // When A.F.L() returns true the bar is drawn straight onto the paint surface and the buffer is
   // not used.
   if (A.F.L())
   {
    this.DrawBar(e.Graphics);
    return;
   }
   // Render a buffered image to screen.
   // Write out a buffered image after the contents have been updated.
   if (this._graphics == null || this._graphics.Graphics == null) { this.DrawBar(e.Graphics); return; } // Mono gives no buffer while the bar has no size
   this.DrawBar(this._graphics.Graphics);
   // Copies the finished off-screen image to the control in one step.
   this._graphics.Render(e.Graphics);
  }

  /// <summary>
  ///  Updates the bar due to something externally changing the min/max/upper/lower.
  /// </summary>
  private void UpdateBar()
  {
   float w = this.BarWidth - (2 * this.Padding);
   // Pixels per decade of the log scale: with the default range of 1e-7 to 1e8 there are 15
   // decades, so a 260-wide bar with padding 7 gives 246 / 15 = 16.4 px per decade. If Min and Max
   // round to the same decade, one decade is used as the span.
   float pw = w / Math.Max(1, this.MaxLog - this.MinLog);
   // Default range, width 246: Lower = 1e-7 gives offset 0, and Lower = 1 gives 7 * 16.4 = 114.8
   // px.
   this._lowerPos = pw * ((float)Math.Log10(this.Lower) - this.MinLog);
   this._upperPos = pw * ((float)Math.Log10(this.Upper) - this.MinLog);
   this.Refresh();
  }

  private void DrawBar(Graphics g)
  {
   float pad = this.Padding;
   float th = this.TipHeight;
   float w = this.BarWidth - (pad * 2);
   // Height above the label gutter; the bar's vertical centre sits at pad + h / 1.5.
   float h = this.BarHeight - pad - th;
   var barHeight = 4.0f;
   var tipHeight = 5.0f;
   var tipWidth = 5.0f;

   g.Clear(Color.FromArgb(211, 211, 211));

   // Uses one pixel less than UpdateBar, so the last tick falls at pad + w - 1.
   float pw = (w - 1) / Math.Max(1, this.MaxLog - this.MinLog);

   Font gutterFont = new Font(A.CA.P(7112), 7.0f, FontStyle.Regular);
   Font tooltipFont = new Font(A.CA.P(7112), 6.0f, FontStyle.Regular);
   Pen numberGutter = new Pen(this.Enabled ? Brushes.Gray : Brushes.Silver);

   int nIndex = 0;
   // One tick and one label for each integer decade from MinLog to MaxLog inclusive, which is 16
   // labels for the default range. The position is capped at the bar's right edge.
   for (int val = this.MinLog; val <= this.MaxLog; val++)
   {
    float pos = Math.Min(pw * nIndex + pad, pad + w);

    SizeF size = g.MeasureString(val.ToString(), gutterFont);
    g.DrawString(val.ToString(), gutterFont, this.Enabled ? Brushes.Black : Brushes.DarkGray, new PointF(pos - (size.Width / 2), pad + h + (th / 2) - (size.Height / 2)));
    g.DrawLine(numberGutter, pos, pad + h, pos, pad + h / 1.5f);
    nIndex++;
   }

   RectangleF lgRecatngle = new RectangleF(pad, (pad + h / 1.5f) - (barHeight / 2), w, barHeight);
   // Background gradient running from dark at the left to light at the right, greyed when
   // disabled.
   g.FillRectangle(new LinearGradientBrush(new PointF(0, 0), new PointF(pad + w, 0), this.Enabled ? Color.Black : Color.DarkGray, this.Enabled ? Color.White : Color.LightGray), lgRecatngle);

   if (this.Enabled)
   {
    Brush brush = new SolidBrush(this.BarColor);
    // The handles and labels are drawn only while the control is enabled.
    g.FillRectangle(brush, pad + this._lowerPos, (pad + h / 1.5f) - (barHeight / 2), this._upperPos - this._lowerPos, barHeight);

    // Downward-pointing triangle whose apex touches the top of the bar at the lower handle. Its
    // base lies tipHeight above, 2 * tipWidth wide.
    g.FillPolygon(brush, new Point[] { new Point((int)(pad + this._lowerPos), (int)((pad + h / 1.5f) - (barHeight / 2))), new Point((int)(pad + this._lowerPos - tipWidth), (int)((pad + h / 1.5f) - (barHeight / 2) - tipHeight)), new Point((int)(pad + this._lowerPos + tipWidth), (int)((pad + h / 1.5f) - (barHeight / 2) - tipHeight)) });

    // Label with the handle's decimal log, centred over its triangle; the same layout repeats for
    // the upper handle.
    SizeF sizeLower = g.MeasureString(String.Format(A.CA.P(7182), this.LowerLog), tooltipFont);
    g.DrawString(String.Format(A.CA.P(7182), this.LowerLog), tooltipFont, brush, new PointF(pad + this._lowerPos - (sizeLower.Width / 2), pad + h / 1.5f - (barHeight / 2) - tipHeight - sizeLower.Height - 1));

    g.FillPolygon(brush, new PointF[] { (PointF)new Point((int)(pad + this._upperPos), (int)((pad + h / 1.5f) - (barHeight / 2))), (PointF)new Point((int)(pad + this._upperPos - tipWidth), (int)((pad + h / 1.5f) - (barHeight / 2) - tipHeight)), (PointF)new Point((int)(pad + this._upperPos + tipWidth), (int)((pad + h / 1.5f) - (barHeight / 2) - tipHeight)) });

    SizeF sizeUpper = g.MeasureString(String.Format(A.CA.P(7182), this.UpperLog), tooltipFont);
    g.DrawString(String.Format(A.CA.P(7182), this.UpperLog), tooltipFont, brush, new PointF(pad + this._upperPos - (sizeUpper.Width / 2), pad + h / 1.5f - (barHeight / 2) - tipHeight - sizeUpper.Height - 1));
   }
  }

  private float PosToVal(float x)
  {
   float w = this.BarWidth - (2 * this.Padding);
   // Inverse of UpdateBar: subtract the padding, clamp to [0, w], scale by the decade span from
   // MinLog, then raise 10 to it. Default range with x = 130: (130 - 7) / 246 = 0.5, then -7 + 15
   // * 0.5 = 0.5, and 10^0.5 ≈ 3.16.
   return (float)Math.Pow((10.0f), this.MinLog + (this.MaxLog - this.MinLog) * (Math.Max(0f, Math.Min(w, (float)x - this.Padding))) / w);
  }

  private void UserControl1_MouseMove(object sender, MouseEventArgs e)
  {
   if (this._dragBar)
   {
    int mode = A.PP.JM.GI();
    A.PP.JM.KM(mode);

    if (this._dragValue)
    {
     // _dragDirection chooses the handle; after a swap in a setter it already points to the handle
     // now under the cursor.
     if (this._dragDirection)
     {
      this.Upper = this.PosToVal(e.X);
      this.OnGradientChanged(this, new EventArgs());
     }
     else
     {
      this.Lower = this.PosToVal(e.X);
      this.OnGradientChanged(this, new EventArgs());
     }

     this.Cursor = Cursors.VSplit;

     return;
    }

    // Each end is mapped and clamped on its own, so at Min or Max the segment shrinks instead of
    // stopping.
    this.Lower = PosToVal(this._dragStartLowerPos + this.Padding + (e.X - this._dragStartX));
    this.Upper = PosToVal(this._dragStartUpperPos + this.Padding + (e.X - this._dragStartX));

    this.OnGradientChanged(this, new EventArgs());

    this.Cursor = Cursors.NoMoveHoriz;
   }
   else
   {
    // Hover uses the same zones as MouseDown: within 3 px of a handle means resize, strictly
    // inside the segment means move.
    if (Math.Abs(e.X - (this._lowerPos) - (this.Padding)) < 3)
    {
     Cursor = Cursors.VSplit;
     return;
    }

    if (Math.Abs(e.X - (this._upperPos) - (this.Padding)) < 3)
    {
     Cursor = Cursors.VSplit;
     return;
    }

    if (e.X - (this.Padding) > (this._lowerPos))
    {
     if (e.X - (this.Padding) < (this._upperPos))
     {
      Cursor = Cursors.NoMoveHoriz;
      return;
     }
    }

    Cursor = Cursors.Default;
   }
  }

  private void UserControl1_MouseDown(object sender, MouseEventArgs e)
  {
   // The lower handle is tested first, so when both handles lie within 3 px of the click the lower
   // one is taken. A click outside every zone leaves all flags unchanged.
   if (Math.Abs(e.X - (this._lowerPos) - this.Padding) < 3)
   {
    this._dragBar = true;
    this._dragValue = true;
    this._dragDirection = false;
    return;
   }

   if (Math.Abs(e.X - (this._upperPos) - this.Padding) < 3)
   {
    this._dragBar = true;
    this._dragValue = true;
    this._dragDirection = true;
    return;
   }

   if (e.X - (this.Padding) > (this._lowerPos))
   {
    if (e.X - (this.Padding) < (this._upperPos))
    {
     this._dragBar = true;
     this._dragValue = false;
     this._dragStartX = e.X;
     this._dragStartLowerPos = this._lowerPos;
     this._dragStartUpperPos = this._upperPos;
    }
   }
  }

  private void UserControl1_MouseUp(object sender, MouseEventArgs e)
  {
   // Only the master flag is cleared; the next MouseDown sets the others again.
   this._dragBar = false;
  }

  private void UserControl1_Load(object sender, EventArgs e)
  {
   this.DoubleBuffered = true;
   this.BarWidth = this.ClientRectangle.Width;
   this.BarHeight = this.ClientRectangle.Height;
   // The handle offsets are first computed here, from the control's real size.
   this.UpdateBar();
  }

  // Names the mapping panel uses for the members above: luminances Lwa (adaptation, the lower
  // end) and LWhiteUpper (white, the upper end), Lmin and Lmax their decimal logarithms.
  public Color MarkerColor
  {
   get { return this.BarColor; }
   set { this.BarColor = value; }
  }

  public int MarkerHeight
  {
   get { return this.TipHeight; }
   set { this.TipHeight = value; }
  }

  public int MarkerWidth { get; set; }

  public float MinimumLuminance
  {
   get { return this.Min; }
   set { this.Min = value; }
  }

  public float MaximumLuminance
  {
   get { return this.Max; }
   set { this.Max = value; }
  }

  public float Lwa
  {
   get { return this.Lower; }
   set { this.Lower = value; }
  }

  public float LWhiteUpper
  {
   get { return this.Upper; }
   set { this.Upper = value; }
  }

  public float Lmin
  {
   get { return this.LowerLog; }
   set { this.LowerLog = value; }
  }

  public float Lmax
  {
   get { return this.UpperLog; }
   set { this.UpperLog = value; }
  }

  /// <summary>
  /// Forwards to BarChanged, so handlers added through either event get the same notifications.
  /// </summary>
  public event EventHandler<EventArgs> CanvasUpdated
  {
   add { this.BarChanged += value; }
   remove { this.BarChanged -= value; }
  }
 }
}
