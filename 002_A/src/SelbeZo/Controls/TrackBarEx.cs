/*
 * A WinForms TrackBar that paints itself through the native custom-draw notifications reflected
 * back to it. WndProc handles each draw stage: on pre-paint it paints the background, letting the
 * parent show through a translucent BackColor. On item pre-paint it records the thumb and channel
 * rectangles and the thumb state into fields and suppresses native item drawing. On post-paint it
 * calls DrawTicks, DrawHighlight and DrawThumb in that order, using the recorded values. The
 * appearance properties and highlight range only store values and invalidate, so changes appear on
 * the next paint cycle.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;

namespace SelbeZo.Controls
{
    /// <summary>
    /// Subclasses the native trackbar, so the native control still handles input and layout. This
    /// class only takes over the painting.
    /// </summary>
    public class TrackBarEx : TrackBar
    {
        private const int WM_ERASEBKGND = 0x14;
        /// <summary>
        /// The WM_NOTIFY that WinForms reflects back to the control that sent it, so the trackbar
        /// sees its own custom-draw notifications.
        /// </summary>
        private const int WM_REFLECT_NOTIFY = 0x204E;
        private const int NM_CUSTOMDRAW = -12;

        /// <summary>
        /// Custom-draw return flags. The pre-paint stage ORs three of them together to ask for
        /// per-item and post-paint notifications while skipping native drawing.
        /// </summary>
        private const int CDRF_SKIPDEFAULT = 0x04;
        private const int CDRF_NOTIFYPOSTPAINT = 0x10;
        private const int CDRF_NOTIFYITEMDRAW = 0x20;

        /// <summary>
        /// Values of dwItemSpec in item pre-paint that identify which trackbar piece is about to be
        /// drawn.
        /// </summary>
        private const int TBCD_THUMB = 2;
        private const int TBCD_CHANNEL = 3;

        /// <summary>
        /// Part ids for the trackbar theme class. DrawThumb picks one of the thumb parts from
        /// TickStyle and Orientation, and the paint code also uses the track and tics ids.
        /// </summary>
        private const int TBP_TRACK = 1;
        private const int TBP_THUMB = 3;
        private const int TBP_THUMBBOTTOM = 4;
        private const int TBP_THUMBTOP = 5;
        private const int TBP_THUMBVERT = 6;
        private const int TBP_THUMBLEFT = 7;
        private const int TBP_THUMBRIGHT = 8;
        private const int TBP_TICS = 9;

        private const int TMT_COLOR = 204;

        /// <summary>
        /// Theme state ids. _thumbState holds one of these and passes it straight to the theme
        /// calls as the state.
        /// </summary>
        private const int TUS_NORMAL = 1;
        private const int TUS_HOT = 2;
        private const int TUS_PRESSED = 3;
        private const int TUS_DISABLED = 5;

        /// <summary>
        /// Filled in during item pre-paint and read during post-paint. Until the first item
        /// pre-paint they are empty, and the draw methods then return early.
        /// </summary>
        private Rectangle _channelRect;
        protected Rectangle _thumbRect;
        private int _thumbState;
        /// <summary>
        /// Chooses the gradient channel in DrawHighlight over the themed or sunken channel.
        /// </summary>
        private bool _gradientChannel;
        private Color _gradientColor2;
        /// <summary>
        /// Endpoints of the highlighted range, in the same units as Value, between Minimum and
        /// Maximum. They are not checked here; DrawHighlight clamps the drawn bar to the channel.
        /// </summary>
        private bool _highlightRegion;
        private int _highlightArea1;
        private int _highlightArea2;

        public TrackBarEx()
            : base()
        {
            // Lets BackColor carry an alpha below 255. WndProc then paints the parent behind the
            // control before filling with BackColor.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        /// <summary>
        /// Despite its name, this is the gradient's start colour behind DrawChannelColor1 and
        /// FrameColor. It is used as the left colour for horizontal channels and the bottom colour
        /// for vertical ones.
        /// </summary>
        Color _tickColor1 = Color.Black;

        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.DefaultValue(typeof(bool), "False")]
        public bool DrawTicksWithGradientColors
        {
            get { return _drawTicksWithGradientColors; }
            // Only DrawThumb reads this, to draw the thumb from bitmaps. The setter does not
            // invalidate, so a change shows at the next repaint.
            set { _drawTicksWithGradientColors = value; }
        }
        bool _drawTicksWithGradientColors = false;

        [System.ComponentModel.DefaultValue(typeof(bool), "False")]
        [System.ComponentModel.Category("Appearance")]
        public bool DrawChannelWithGradientColors
        {
            get { return _gradientChannel; }
            set
            {
                // Invalidates only on a real change. This holds for the alias properties below
                // too, because they forward here.
                if (_gradientChannel != value)
                {
                    _gradientChannel = value;
                    Invalidate();
                }
            }
        }

        [System.ComponentModel.Category("Appearance")]
        public Color DrawChannelColor2
        {
            get { return _gradientColor2; }
            set
            {
                if (_gradientColor2 != value)
                {
                    _gradientColor2 = value;
                    Invalidate();
                }
            }
        }

        [System.ComponentModel.Category("Appearance")]
        public Color DrawChannelColor1
        {
            get { return _tickColor1; }
            set
            {
                if (_tickColor1 != value)
                {
                    _tickColor1 = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Turns highlighting on and stores the range. The range can be set before or after Minimum
        /// and Maximum, because the mapping to pixels happens at paint time.
        /// </summary>
        public void HighLightRegion(int start, int end)
        {
            _highlightRegion = true;
            _highlightArea1 = start;
            _highlightArea2 = end;
            Invalidate();
        }

        protected override void WndProc(ref Message m)
        {
            // Reporting the background as erased stops the default erase. The pre-paint stage
            // paints the whole client area itself.
            if (m.Msg == WM_ERASEBKGND)
            {
                m.Result = new IntPtr(1);
                return;
            }
            else if (m.Msg == WM_REFLECT_NOTIFY)
            {
                // The reflected message may be any notification. Only NM_CUSTOMDRAW is handled
                // here, so the header is read first before reading the larger NMCUSTOMDRAW
                // structure from the same pointer.
                if (((UXTheme.NMHDR)Marshal.PtrToStructure(m.LParam, typeof(UXTheme.NMHDR))).code == NM_CUSTOMDRAW)
                {
                    UXTheme.NMCUSTOMDRAW nmcd = (UXTheme.NMCUSTOMDRAW)Marshal.PtrToStructure(m.LParam, typeof(UXTheme.NMCUSTOMDRAW));

                    if (nmcd.dwDrawStage == UXTheme.CustomDrawStage.CDDS_PREERASE)
                    {
                        // Native erasing is skipped at the pre-erase stage, for the same reason
                        // WM_ERASEBKGND is answered above.
                        m.Result = new IntPtr(CDRF_SKIPDEFAULT);
                    }
                    else if (nmcd.dwDrawStage == UXTheme.CustomDrawStage.CDDS_PREPAINT)
                    {
                        Graphics gr = Graphics.FromHdc(nmcd.hdc);
                        // With BackColor alpha below 255, the parent's background and foreground
                        // are painted into this DC. The translate shifts the parent's coordinates
                        // by this control's Left and Top so they line up. For example, a control
                        // at (30, 40) draws the parent's point (30, 40) at its own (0, 0).
                        if (this.BackColor.A < 255)
                        {
                            PaintEventArgs args = new System.Windows.Forms.PaintEventArgs(gr, this.Bounds);
                            gr.TranslateTransform(-this.Left, -this.Top);
                            this.InvokePaintBackground(this.Parent, args);
                            this.InvokePaint(this.Parent, args);
                            gr.ResetTransform();
                            args.Dispose();
                        }
                        // Alpha 0 shows only the parent, 255 covers it completely, and values in
                        // between blend BackColor over it.
                        if (this.BackColor.A > 0)
                        {
                            SolidBrush b = new SolidBrush(this.BackColor);
                            gr.FillRectangle(b, this.ClientRectangle);
                            b.Dispose();
                        }
                        gr.Dispose();
                        // The flags ask for item pre-paint notifications, where the rectangles are
                        // captured, and for a post-paint notification, where everything is drawn.
                        // Native drawing of the control is suppressed.
                        m.Result = new IntPtr(CDRF_NOTIFYITEMDRAW | CDRF_NOTIFYPOSTPAINT | CDRF_SKIPDEFAULT);
                        return;
                    }
                    else if (nmcd.dwDrawStage == UXTheme.CustomDrawStage.CDDS_POSTPAINT)
                    {
                        // Thumb last, so it sits on top of the channel and its highlight. All
                        // three use the rectangles captured earlier in the same cycle.
                        DrawTicks(nmcd.hdc);
                        DrawHighlight(nmcd.hdc);
                        DrawThumb(nmcd.hdc);
                        return;
                    }
                    else if (nmcd.dwDrawStage == UXTheme.CustomDrawStage.CDDS_ITEMPOSTPAINT)
                    {
                        m.Result = new IntPtr(CDRF_SKIPDEFAULT);
                        return;
                    }
                    else if (nmcd.dwDrawStage == UXTheme.CustomDrawStage.CDDS_ITEMPREPAINT)
                    {
                        // dwItemSpec is a pointer-sized field, so it is converted to an int before
                        // comparing with the item ids.
                        if (((IntPtr)nmcd.dwItemSpec).ToInt32() == TBCD_THUMB)
                        {
                            // The state is recomputed on every paint from Enabled and the selected
                            // flag. A disabled control always gets TUS_DISABLED, whatever the
                            // mouse is doing.
                            _thumbRect = nmcd.rc.ToRectangle();
                            if (this.Enabled)
                            {
                                if (nmcd.uItemState == UXTheme.CustomDrawItemState.CDIS_SELECTED)
                                {
                                    _thumbState = TUS_PRESSED;
                                }
                                else
                                {
                                    _thumbState = TUS_NORMAL;
                                }
                            }
                            else
                            {
                                _thumbState = TUS_DISABLED;
                            }
                        }
                        else if (((IntPtr)nmcd.dwItemSpec).ToInt32() == TBCD_CHANNEL)
                        {
                            _channelRect = nmcd.rc.ToRectangle();
                        }
                        // Both the thumb and channel items are skipped natively, because
                        // post-paint draws them.
                        m.Result = new IntPtr(CDRF_SKIPDEFAULT);
                        return;
                    }
                }
                else
                {
                    base.WndProc(ref m);
                    return;
                }
            }
            else
            {
                base.WndProc(ref m);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Only reacts while no mouse button is held. It marks the thumb hot when the pointer
            // is inside the last recorded thumb rectangle, and repaints just that area.
            if (e.Button == 0)
            {
                if (_thumbRect.Contains(e.X, e.Y) && _thumbState != TUS_HOT)
                {
                    _thumbState = TUS_HOT;
                    Invalidate(new Region(_thumbRect));
                }
            }
        }

        protected virtual void DrawTicks(IntPtr hdc)
        {
            Graphics gr = Graphics.FromHdc(hdc);
            // Nothing is drawn when ticks are hidden or before the thumb has been measured. The
            // tick positions are derived from the thumb size.
            if (this.TickStyle == TickStyle.None)
            {
                return;
            }
            if (_thumbRect.Equals(Rectangle.Empty))
            {
                return;
            }
            // Black is kept when theming is off, the theme cannot be opened, or the theme has no
            // tick colour for the current thumb state.
            Color color = Color.Black;
            if (IsThemingSupported)
            {
                IntPtr theme = UXTheme.OpenThemeData(this.Handle, UXTheme.VSCLASS_TRACKBAR);
                if (!theme.Equals(IntPtr.Zero))
                {
                    int col = 0;
                    if (UXTheme.GetThemeColor(theme, TBP_TICS, _thumbState, TMT_COLOR, ref col) == UXTheme.S_OK)
                    {
                        //convert the colorref to win forms color
                        color = ColorTranslator.FromWin32(col);
                    }
                    UXTheme.CloseThemeData(theme);
                }
            }
            if (this.Orientation == Orientation.Horizontal)
                DrawHorizontalTicks(gr, color);
            else
                DrawVerticalTicks(gr, color);
            gr.Dispose();
        }

        protected virtual void DrawHighlight(IntPtr hdc)
        {
            // The channel rectangle is needed for every branch, including the range mapping below.
            if (_channelRect.IsEmpty)
            {
                return;
            }
            if (_gradientChannel)
            {
                Graphics gr = Graphics.FromHdc(hdc);
                Rectangle rect = _channelRect;
                // The brush rectangle is wider than the filled rectangle (inflated 4 versus 2
                // horizontally). So the gradient's end colours fall just outside the visible bar,
                // and its edges show slightly blended colours. Enabled controls use the two
                // configured colours; disabled ones use a fixed ControlDark/ControlLight gradient.
                rect.Inflate(4, 2);
                Brush b;
                if (this.Enabled)
                {
                    if (Orientation == Orientation.Vertical)
                        b = new LinearGradientBrush(rect, _gradientColor2, _tickColor1, LinearGradientMode.Vertical);
                    else
                        b = new LinearGradientBrush(rect, _tickColor1, _gradientColor2, LinearGradientMode.Horizontal);
                }
                else if (Orientation == Orientation.Vertical)
                    b = new LinearGradientBrush(rect, SystemColors.ControlLight, SystemColors.ControlDark, LinearGradientMode.Vertical);
                else
                    b = new LinearGradientBrush(rect, SystemColors.ControlDark, SystemColors.ControlLight, LinearGradientMode.Horizontal);
                rect = _channelRect;
                rect.Inflate(2, 0);
                rect.Offset(0, 0);
                gr.FillRectangle(b, rect);
                b.Dispose();
                gr.Dispose();
            }
            else
            {
                bool ok = false;
                if (IsThemingSupported)
                {
                    IntPtr theme = UXTheme.OpenThemeData(this.Handle, UXTheme.VSCLASS_TRACKBAR);
                    if (!theme.Equals(IntPtr.Zero))
                    {
                        UXTheme.RECT r = new UXTheme.RECT(_channelRect);
                        // Draws the themed track in state 1. The sunken 3D border below is the
                        // fallback when theming is off, the theme cannot be opened, or drawing
                        // fails.
                        ok = UXTheme.DrawThemeBackground(theme, hdc, TBP_TRACK, 1, ref r, ref r) == UXTheme.S_OK;
                        UXTheme.CloseThemeData(theme);
                    }
                }
                if (!ok)
                {
                    Graphics gr = Graphics.FromHdc(hdc);
                    ControlPaint.DrawBorder3D(gr, _channelRect, System.Windows.Forms.Border3DStyle.Sunken);
                    gr.Dispose();
                }
            }

            if (_highlightRegion)
            {
                // The thumb's centre can only move from half a thumb width inside the channel's
                // left end to half a width inside its right end. So the value scale is squeezed
                // into that span.
                Rectangle rc = _channelRect;
                rc.X += _thumbRect.Width / 2;
                rc.Width -= _thumbRect.Width;

                // Multiplies before dividing so that integer division keeps precision. For
                // example, a channel at X 10 that is 200 wide with a 20-wide thumb gives rc.X 20
                // and width 180. With Minimum 0 and Maximum 99, the value 50 maps to 20 + 50 * 180
                // / 100 = 110.
                int x1 = rc.X + (_highlightArea1 - Minimum) * rc.Width / (Maximum - Minimum + 1);
                int x2 = rc.X + (_highlightArea2 - Minimum) * rc.Width / (Maximum - Minimum + 1);
                int y = (rc.Top + rc.Bottom) / 2;

                Rectangle rcRange = new Rectangle();
                rcRange.X = x1;
                // The filled bar is clamped to the channel on both ends. The arrow markers below
                // are drawn only for ends that lie inside the channel.
                if (rcRange.X < _channelRect.X)
                {
                    rcRange.X = _channelRect.X;
                }
                rcRange.Width = x2 - rcRange.X;
                if (rcRange.Right > _channelRect.Right)
                {
                    rcRange.Width = _channelRect.Right - rcRange.Left;
                }
                rcRange.Y = _channelRect.Y + 1;
                rcRange.Height = _channelRect.Height - 2;

                Graphics gr = Graphics.FromHdc(hdc);
                // The fill colour is a warm yellow. The markers are dark grey triangles on the
                // channel's vertical centre line.
                Brush b = new SolidBrush(Color.FromArgb(0xff, 224, 100));
                Brush b2 = new SolidBrush(Color.FromArgb(64, 64, 64));
                gr.FillRectangle(b, rcRange);
                if (x1 >= _channelRect.X)
                {
                    // The start marker's tip is at x1 and its base 5 pixels to the left, so it
                    // points right into the range. The end marker at x2 mirrors it.
                    gr.FillPolygon(b2, new Point[] {new Point(x1 - 5, y-5), 
                        new Point(x1, y), new Point(x1 - 5, y + 5) });
                }
                if (x2 <= _channelRect.Right)
                {
                    gr.FillPolygon(b2, new Point[] {new Point(x2+5,y-5), 
                    new Point(x2,y),new Point(x2+5,y+5)});
                }
                b.Dispose();
                b2.Dispose();
                gr.Dispose();
            }
        }

        protected virtual void DrawThumb(IntPtr hdc)
        {
            // Before the first item pre-paint there is no thumb rectangle, so there is nothing to
            // draw.
            if (_thumbRect.IsEmpty)
            {
                return;
            }
            int part = 0;
            // TickStyle None and BottomRight both use the pointer shape that points down
            // (horizontal) or right (vertical). TopLeft points up or left, and Both uses the plain
            // rectangular thumb.
            switch (TickStyle)
            {
                case TickStyle.None:
                case TickStyle.BottomRight:
                    if (Orientation == System.Windows.Forms.Orientation.Horizontal)
                        part = TBP_THUMBBOTTOM;
                    else
                        part = TBP_THUMBRIGHT;
                    break;
                case TickStyle.TopLeft:
                    if (Orientation == System.Windows.Forms.Orientation.Horizontal)
                        part = TBP_THUMBTOP;
                    else
                        part = TBP_THUMBLEFT;
                    break;
                case TickStyle.Both:
                    if (Orientation == System.Windows.Forms.Orientation.Horizontal)
                        part = TBP_THUMB;
                    else
                        part = TBP_THUMBVERT;
                    break;
            }
            // The themed thumb is drawn first. The GDI+ painting below then always draws over it
            // within _thumbRect, clipped to the shape each helper uses.
            if (IsThemingSupported)
            {
                IntPtr theme = UXTheme.OpenThemeData(this.Handle, UXTheme.VSCLASS_TRACKBAR);
                if (!theme.Equals(IntPtr.Zero))
                {
                    UXTheme.RECT r = new UXTheme.RECT(_thumbRect);
                    int err = UXTheme.DrawThemeBackground(theme, hdc, part, _thumbState, ref r, ref r);
                    err = UXTheme.CloseThemeData(theme);
                }
            }
            Graphics gr = Graphics.FromHdc(hdc);
            gr.Clip = new Region(_thumbRect);
            // This flag selects bitmap thumbs for any part. Otherwise the part chooses the
            // hand-drawn shape.
            if (_drawTicksWithGradientColors)
            {
                DrawGlowSlider(gr);
            }
            else
            {
                switch (part)
                {
                    case TBP_THUMBBOTTOM:
                        BottomSlider(gr);
                        break;
                    case TBP_THUMBLEFT:
                        LeftSlider(gr);
                        break;
                    case TBP_THUMBRIGHT:
                        RightSlider(gr);
                        break;
                    case TBP_THUMBTOP:
                        TopSlider(gr);
                        break;
                    default:
                        // Covers the rectangular parts TBP_THUMB and TBP_THUMBVERT. Pressed or
                        // disabled thumbs get a pushed-button look, other thumbs a flat Control
                        // fill, and both get a raised 3D border.
                        if (_thumbState == TUS_PRESSED || this.Enabled == false)
                        {
                            ControlPaint.DrawButton(gr, _thumbRect, System.Windows.Forms.ButtonState.All);
                        }
                        else
                        {
                            gr.FillRectangle(SystemBrushes.Control, _thumbRect);
                        }
                        ControlPaint.DrawBorder3D(gr, _thumbRect, System.Windows.Forms.Border3DStyle.Raised);
                        break;
                }
            }
            gr.ResetClip();
            gr.Dispose();
        }

        static bool IsThemingSupported
        {
            get
            {
                // Re-queries the OS version and the app's theme state on every call, which happens
                // several times per paint. Major version 6 or higher is needed before IsAppThemed
                // is asked; older systems always get the GDI+ fallbacks.
                UXTheme.OSVERSIONINFOEX osvi = new UXTheme.OSVERSIONINFOEX();
                osvi.dwOSVersionInfoSize = Marshal.SizeOf(osvi);
                UXTheme.GetVersionEx(ref osvi);
                if (osvi.dwMajorVersion >= 6)   // Vista
                {
                    return UXTheme.IsAppThemed();
                }
                else
                {
                    return false;
                }
            }
        }

        private void DrawHorizontalTicks(Graphics gr, Color color)
        {
            // Counts the interior ticks only, because the two end ticks are drawn separately. For
            // example, Minimum 0, Maximum 10 and TickFrequency 2 give 10 / 2 - 1 = 4 interior
            // ticks, spaced evenly into 5 gaps.
            int count = (Maximum - Minimum) / TickFrequency - 1;
            Pen pen = new Pen(color);
            // The end ticks sit at the thumb centre's extreme positions and are 3 pixels tall,
            // starting 5 pixels above the thumb. For example, a channel from 10 to 110 with a
            // thumb 10 wide puts them at x 15 and 104, giving spacing (104 - 15) / 5 = 17.8.
            RectangleF top = new Rectangle(_channelRect.Left + _thumbRect.Width / 2, _thumbRect.Top - 5, 0, 3);
            RectangleF bottom = new RectangleF(_channelRect.Right - _thumbRect.Width / 2 - 1, _thumbRect.Top - 5, 0, 3);
            float spacing = 1.0f * (bottom.Right - top.Left) / (count + 1);
            if (this.TickStyle != System.Windows.Forms.TickStyle.BottomRight)
            {
                gr.DrawLine(pen, top.Left, top.Top, top.Right, top.Bottom);
                gr.DrawLine(pen, bottom.Left, bottom.Top, bottom.Right, bottom.Bottom);
                RectangleF t = top;
                t.Height -= 1;
                // Interior ticks are one pixel shorter and start one pixel lower, so they are
                // flush with the end ticks on the side facing the thumb.
                t.Offset(spacing, 1);// tick interior line
                for (int i = 0; i <= count - 1; i++)
                {
                    gr.DrawLine(pen, t.Left, t.Top, t.Right, t.Bottom);
                    t.Offset(spacing, 0);
                }
            }
            // Moves both end ticks below the thumb. The offset makes them start one pixel under
            // the thumb's bottom edge.
            top.Offset(0, _thumbRect.Height + 6);
            bottom.Offset(0, _thumbRect.Height + 6);
            if (this.TickStyle != System.Windows.Forms.TickStyle.TopLeft)
            {
                gr.DrawLine(pen, top.Left, top.Top, top.Right, top.Bottom);
                gr.DrawLine(pen, bottom.Left, bottom.Top, bottom.Right, bottom.Bottom);
                RectangleF t = top;
                t.Height -= 1;
                // No vertical offset below the thumb, so the shorter interior ticks start at the
                // thumb side, mirroring the top row.
                t.Offset(spacing, 0);// tick interior line
                for (int i = 0; i <= count - 1; i++)
                {
                    gr.DrawLine(pen, t.Left, t.Top, t.Right, t.Bottom);
                    t.Offset(spacing, 0);
                }
            }
            pen.Dispose();
        }

        private void DrawVerticalTicks(Graphics gr, Color color)
        {
            // Same count as DrawHorizontalTicks. Here the first tick is at the channel's bottom
            // and the spacing comes out negative, so each step moves upward.
            int count = (Maximum - Minimum) / TickFrequency - 1;
            Pen pen = new Pen(color);
            RectangleF top = new RectangleF(_thumbRect.Left - 5, this._channelRect.Bottom - _thumbRect.Height / 2 - 1, 3, 0);
            RectangleF bottom = new RectangleF(_thumbRect.Left - 5, this._channelRect.Top + _thumbRect.Height / 2, 3, 0);
            float spacing = 1.0f * (bottom.Bottom - top.Top) / (count + 1);
            if (this.TickStyle != System.Windows.Forms.TickStyle.BottomRight)
            {
                gr.DrawLine(pen, top.Left, top.Top, top.Right, top.Bottom);
                gr.DrawLine(pen, bottom.Left, bottom.Top, bottom.Right, bottom.Bottom);
                RectangleF t = top;
                t.Width -= 1;
                // Interior ticks are one pixel narrower and shifted one pixel right, so they are
                // flush on the thumb side. The right-hand row below is not shifted, for the same
                // reason.
                t.Offset(1, spacing);// tick interior line
                for (int i = 0; i <= count - 1; i++)
                {
                    gr.DrawLine(pen, t.Left, t.Top, t.Right, t.Bottom);
                    t.Offset(0, spacing);
                }
            }
            // Moves the end ticks to the right of the thumb, starting one pixel past its right
            // edge.
            top.Offset(_thumbRect.Width + 6, 0);
            bottom.Offset(_thumbRect.Width + 6, 0);
            if (this.TickStyle != System.Windows.Forms.TickStyle.TopLeft)
            {
                gr.DrawLine(pen, top.Left, top.Top, top.Right, top.Bottom);
                gr.DrawLine(pen, bottom.Left, bottom.Top, bottom.Right, bottom.Bottom);
                RectangleF t = top;
                t.Width -= 1;
                t.Offset(0, spacing);// tick interior line
                for (int i = 0; i <= count - 1; i++)
                {
                    gr.DrawLine(pen, t.Left, t.Top, t.Right, t.Bottom);
                    t.Offset(0, spacing);
                }
            }
            pen.Dispose();
        }

        private void DrawGlowSlider(Graphics gr)
        {
            // Scales one of three bitmaps into the thumb rectangle, chosen by pressed state first
            // and then disabled state.
            Rectangle rect = new Rectangle(_thumbRect.Location, _thumbRect.Size);
            Region region = new Region(rect);
            gr.Clip = region;
            if (_thumbState == TUS_PRESSED)
            {
                gr.DrawImage(Properties.Resources.ContrastRGBDownPressed, _thumbRect);
            }
            else if (this.Enabled == false)
            {
                gr.DrawImage(Properties.Resources.ContrastRGBDownDisabled, _thumbRect);
            }
            else
            {
                gr.DrawImage(Properties.Resources.ContrastRGBDownNormal, _thumbRect);
            }
            gr.ResetClip();
            region.Dispose();
        }

        private void BottomSlider(Graphics gr)
        {
            Point[] edgeline = new Point[6];
            // A five-sided shape pointing down, with its shoulders half a thumb width above the
            // tip. For example, an 11 by 21 thumb at the origin gives the tip (5, 20), shoulders
            // at y 15, and a square top from (0, 0) to (10, 0). The last point repeats the first
            // to close the path.
            edgeline[0] = new Point(_thumbRect.Left + _thumbRect.Width / 2, _thumbRect.Bottom - 1);
            edgeline[1] = new Point(_thumbRect.Left, _thumbRect.Bottom - _thumbRect.Width / 2 - 1);
            edgeline[2] = _thumbRect.Location;
            edgeline[3] = new Point(_thumbRect.Right - 1, _thumbRect.Top);
            edgeline[4] = new Point(_thumbRect.Right - 1, _thumbRect.Bottom - _thumbRect.Width / 2 - 1);
            edgeline[5] = edgeline[0];
            GraphicsPath path = new GraphicsPath();
            path.AddLines(edgeline);
            Region region = new Region(path);
            gr.Clip = region;

            // The red and blue given to the constructor are replaced by InterpolationColors. The
            // result is grey edges with a lighter band between 30% and 55% of the width.
            LinearGradientBrush b = new LinearGradientBrush(_thumbRect, Color.Red, Color.Blue, LinearGradientMode.Horizontal);
            ColorBlend blend = new ColorBlend(5);
            blend.Colors[0] = Color.FromArgb(200, 200, 200);
            blend.Colors[1] = Color.FromArgb(239, 239, 239);
            blend.Colors[2] = Color.FromArgb(239, 239, 239);
            blend.Colors[3] = Color.FromArgb(200, 200, 200);
            blend.Colors[4] = Color.FromArgb(200, 200, 200);
            blend.Positions[0] = 0.0f;
            blend.Positions[1] = 0.3f;
            blend.Positions[2] = 0.55f;
            blend.Positions[3] = 0.75f;
            blend.Positions[4] = 1.0f;
            b.InterpolationColors = blend;
            gr.FillRegion(b, gr.Clip);
            gr.ResetClip();
            region.Dispose();
            path.Dispose();

            // The dark outer line covers the right side and the right edge of the tip. The points
            // are then moved one pixel inward to draw the inner line.
            gr.DrawLines(SystemPens.ControlDarkDark, new Point[] { edgeline[3], edgeline[4], edgeline[5] });
            edgeline[0].Offset(0, -1);
            edgeline[1].Offset(1, 0);
            edgeline[2].Offset(1, 1);
            edgeline[3].Offset(-1, 1);
            edgeline[4].Offset(-1, 0);
            edgeline[5] = edgeline[0];
            if (_thumbState == TUS_PRESSED)
            {
                // The light inner edge on the left is drawn only when pressed. The darker inner
                // line on the right is drawn in every state.
                gr.DrawLines(SystemPens.ControlLight, new Point[] { edgeline[0], edgeline[1], edgeline[2] });
            }
            gr.DrawLines(SystemPens.ControlDark, new Point[] { edgeline[3], edgeline[4], edgeline[5] });
        }

        private void LeftSlider(Graphics gr)
        {
            Point[] edgeline = new Point[6];
            // A shape pointing left, with the shoulders half the thumb height in from the tip. It
            // uses a vertical gradient whose light band sits between 40% and 55%.
            edgeline[0] = new Point(_thumbRect.Left, _thumbRect.Top + _thumbRect.Height / 2);
            edgeline[1] = new Point(_thumbRect.Left + _thumbRect.Height / 2, _thumbRect.Top);
            edgeline[2] = new Point(_thumbRect.Right - 1, _thumbRect.Top);
            edgeline[3] = new Point(_thumbRect.Right - 1, _thumbRect.Bottom - 1);
            edgeline[4] = new Point(_thumbRect.Left + _thumbRect.Height / 2, _thumbRect.Bottom - 1);
            edgeline[5] = edgeline[0];
            GraphicsPath path = new GraphicsPath();
            path.AddLines(edgeline);
            Region region = new Region(path);
            gr.Clip = region;
            LinearGradientBrush b = new LinearGradientBrush(_thumbRect, Color.Red, Color.Blue, LinearGradientMode.Vertical);
            ColorBlend blend = new ColorBlend(5);
            blend.Colors[0] = Color.FromArgb(200, 200, 200);
            blend.Colors[1] = Color.FromArgb(239, 239, 239);
            blend.Colors[2] = Color.FromArgb(239, 239, 239);
            blend.Colors[3] = Color.FromArgb(200, 200, 200);
            blend.Colors[4] = Color.FromArgb(200, 200, 200);
            blend.Positions[0] = 0.0f;
            blend.Positions[1] = 0.4f;
            blend.Positions[2] = 0.55f;
            blend.Positions[3] = 0.75f;
            blend.Positions[4] = 1.0f;
            b.InterpolationColors = blend;
            gr.FillRegion(b, gr.Clip);
            gr.ResetClip();
            region.Dispose();
            path.Dispose();
            // The dark outline runs from the top-right corner down, along the bottom, to the tip.
            // The upper-left edges get the light inner line only when pressed.
            gr.DrawLines(SystemPens.ControlDarkDark, new Point[] { edgeline[2], edgeline[3], edgeline[4], edgeline[5] });
            edgeline[0].Offset(1, 0);
            edgeline[1].Offset(0, 1);
            edgeline[2].Offset(-1, 1);
            edgeline[3].Offset(-1, -1);
            edgeline[4].Offset(0, -1);
            edgeline[5] = edgeline[0];
            if (_thumbState == TUS_PRESSED)
            {
                gr.DrawLines(SystemPens.ControlLight, new Point[] { edgeline[0], edgeline[1], edgeline[2] });
            }
            gr.DrawLines(SystemPens.ControlDark, new Point[] { edgeline[2], edgeline[3], edgeline[4], edgeline[5] });
        }

        private void RightSlider(Graphics gr)
        {
            Point[] edgeline = new Point[6];
            // A shape pointing right, with the shoulders half the thumb height in from the tip.
            edgeline[0] = new Point(_thumbRect.Left, _thumbRect.Bottom - 1);//bottom left
            edgeline[1] = new Point(_thumbRect.Left, _thumbRect.Top);// top left
            edgeline[2] = new Point(_thumbRect.Right - _thumbRect.Height / 2 - 1, _thumbRect.Top);//top right
            edgeline[3] = new Point(_thumbRect.Right - 1, _thumbRect.Top + _thumbRect.Height / 2);// middle tip
            edgeline[4] = new Point(_thumbRect.Right - _thumbRect.Height / 2 - 1, _thumbRect.Bottom - 1);// bottom right
            edgeline[5] = edgeline[0]; //your last drawing line will then be from point #6 (all 1 based) == last point to first   
            GraphicsPath path = new GraphicsPath();
            path.AddLines(edgeline);
            Region region = new Region(path);
            gr.Clip = region;
            // Inside the clip, a pressed or disabled thumb gets the pushed-button look; otherwise
            // it is cleared to the Control colour.
            if (_thumbState == TUS_PRESSED || this.Enabled == false)
            {
                ControlPaint.DrawButton(gr, _thumbRect, System.Windows.Forms.ButtonState.All);
            }
            else
            {
                gr.Clear(SystemColors.Control);
            }
            gr.ResetClip();
            region.Dispose();
            path.Dispose();
            // Light outline on the left and top edges up to the tip, dark from the tip along the
            // bottom. The points are then moved one pixel inward for the softer inner pair.
            gr.DrawLines(SystemPens.ControlLightLight, new Point[] { edgeline[0], edgeline[1], edgeline[2], edgeline[3] });
            gr.DrawLines(SystemPens.ControlDarkDark, new Point[] { edgeline[3], edgeline[4], edgeline[5] });
            edgeline[0].Offset(1, -1);
            edgeline[1].Offset(1, 1);
            edgeline[2].Offset(0, 1);
            edgeline[3].Offset(-1, 0);
            edgeline[4].Offset(0, -1);
            edgeline[5] = edgeline[0]; //your last drawing line will then be from point #6 (all 1 based) == last point to first   
            gr.DrawLines(SystemPens.ControlLight, new Point[] { edgeline[0], edgeline[1], edgeline[2], edgeline[3] });
            gr.DrawLines(SystemPens.ControlDark, new Point[] { edgeline[3], edgeline[4], edgeline[5] });
        }

        private void TopSlider(Graphics gr)
        {
            Point[] edgeline = new Point[6];
            // A shape pointing up, with the shoulders half the thumb width below the tip.
            edgeline[0] = new Point(_thumbRect.Left, _thumbRect.Bottom - 1);//bottom left
            edgeline[1] = new Point(_thumbRect.Left, _thumbRect.Top + _thumbRect.Width / 2);// left shoulder
            edgeline[2] = new Point(_thumbRect.Left + _thumbRect.Width / 2, _thumbRect.Top);// top tip
            edgeline[3] = new Point(_thumbRect.Right - 1, _thumbRect.Top + _thumbRect.Width / 2);// right shoulder
            edgeline[4] = new Point(_thumbRect.Right - 1, _thumbRect.Bottom - 1);// bottom right
            edgeline[5] = edgeline[0];
            GraphicsPath path = new GraphicsPath();
            path.AddLines(edgeline);
            Region region = new Region(path);
            gr.Clip = region;
            if (_thumbState == TUS_PRESSED || this.Enabled == false)
            {
                ControlPaint.DrawButton(gr, _thumbRect, System.Windows.Forms.ButtonState.All);
            }
            else
            {
                gr.Clear(SystemColors.Control);
            }
            gr.ResetClip();
            region.Dispose();
            path.Dispose();
            // Light outline up the left side to the tip, dark from the tip down the right and
            // along the bottom. The inner pair follows after moving each point one pixel inward.
            gr.DrawLines(SystemPens.ControlLightLight, new Point[] { edgeline[0], edgeline[1], edgeline[2] });
            gr.DrawLines(SystemPens.ControlDarkDark, new Point[] { edgeline[2], edgeline[3], edgeline[4], edgeline[5] });
            edgeline[0].Offset(1, -1);
            edgeline[1].Offset(1, 0);
            edgeline[2].Offset(0, 1);
            edgeline[3].Offset(-1, 0);
            edgeline[4].Offset(-1, -1);
            edgeline[5] = edgeline[0];
            gr.DrawLines(SystemPens.ControlLight, new Point[] { edgeline[0], edgeline[1], edgeline[2] });
            gr.DrawLines(SystemPens.ControlDark, new Point[] { edgeline[2], edgeline[3], edgeline[4], edgeline[5] });
        }

        #region Cleanup

        protected override void Dispose(bool disposing)
        {
            int i;
            i = this._channelRect.Left;
            base.Dispose(disposing);
        }

        #endregion

        #region Names the panels use

        /// <summary>
        /// Returns a new instance with default settings. The gradient channel and highlighting are
        /// off.
        /// </summary>
        public static TrackBarEx Create()
        {
            return new TrackBarEx();
        }

        /// <summary>
        /// The channel gradient runs from DrawChannelColor1 (black by default) at the low end to
        /// the track colour at the high end.
        /// </summary>
        [System.ComponentModel.Category("Appearance")]
        public Color TrackColor { get { return DrawChannelColor2; } set { DrawChannelColor2 = value; } }

        /// <summary>
        /// Turns the gradient channel on or off by forwarding to DrawChannelWithGradientColors.
        /// </summary>
        [System.ComponentModel.Category("Appearance")]
        public bool UseTrackColor { get { return DrawChannelWithGradientColors; } set { DrawChannelWithGradientColors = value; } }

        /// <summary>
        /// Shares storage with TrackColor, so setting either one changes both.
        /// </summary>
        [System.ComponentModel.Category("Appearance")]
        public Color FillColor { get { return DrawChannelColor2; } set { DrawChannelColor2 = value; } }

        /// <summary>
        /// Forwards to DrawChannelColor1, the gradient start colour.
        /// </summary>
        [System.ComponentModel.Category("Appearance")]
        public Color FrameColor { get { return DrawChannelColor1; } set { DrawChannelColor1 = value; } }

        [System.ComponentModel.Category("Appearance")]
        public bool IsFrameColorInverted { get; set; }

        [System.ComponentModel.Category("Appearance")]
        public Color SelectionColor { get; set; }

        [System.ComponentModel.Category("Appearance")]
        public Color ThumbFillColor { get; set; }

        [System.ComponentModel.Category("Appearance")]
        public Color ThumbBorderColor { get; set; }

        [System.ComponentModel.Category("Appearance")]
        public bool UseCustomDraw { get; set; }

        /// <summary>
        /// Shows or hides the highlighted range set by SetSelection or HighLightRegion.
        /// </summary>
        public bool ShowSelection
        {
            // Hiding keeps the stored range, so showing it again restores the last SetSelection or
            // HighLightRegion values. The setter invalidates even when the value does not change.
            get { return _highlightRegion; }
            set
            {
                _highlightRegion = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Also turns highlighting on, exactly as HighLightRegion does.
        /// </summary>
        public void SetSelection(int start, int end)
        {
            HighLightRegion(start, end);
        }

        #endregion
    }
}
