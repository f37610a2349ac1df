/*
 * A slider control for an integer EP between HP and VP, drawn as a colour bar with a marker arrow
 * and caption above it and clickable marks with labels below it. Setting HP, VP or EP turns the
 * value into a pixel offset in RefreshBuffer, which then repaints. Draw paints either straight
 * onto the paint surface or into a back buffer that Resize reallocates. Draw also records label
 * rectangles that the mouse handlers test to jump to a mark or to drag the marker, raising JP. The
 * mapping between value and pixel is linear or logarithmic, depending on IP.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace SelbeZo.Controls
{
	public class TemperatureBar : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Client width and height in pixels (default 260 by 40), updated by Load and Resize. Draw,
		/// RefreshBuffer and ValueFromPosition use these fields, not Width and Height.
		/// </summary>
		public	int	L	=	0x104;
		public	int	D	=	0x28;
		/// <summary>
		/// The border insets the bar on the left, right and top. The label height is the strip kept
		/// free under the bar for mark labels.
		/// </summary>
		private	int	_borderSize	=	7;
		private	int	_labelHeight	=	15;
		private	int	_minimum	=	1700;
		private	int	_maximum	=	8000;
		private	int	_value	=	6500;
		private	Color	_markerColor	=	Color.Red;
		private	string	_firstText	=	"";
		private	string	_secondText	=	"";
		private	bool	_logarithmic;
		private	BufferedGraphicsContext	_context;
		private	BufferedGraphics	_buffer;
		/// <summary>
		/// The marker's x relative to the left border, set only by RefreshBuffer.
		/// </summary>
		private	float	_markerOffset;
		/// <summary>
		/// Cached bar image, built by Draw when it is null. Resize drops it, because its width
		/// follows L.
		/// </summary>
		private	System.Drawing.Bitmap	_gradient;
		private	bool	_dragging;
		private	bool	_draggingMarker;
		private	float	_dragStartX;
		private	float	_dragStartOffset;
		/// <summary>
		/// Null until the first Draw. After that it holds one rectangle per GP entry, and the mouse
		/// handlers use the same index as GP.
		/// </summary>
		private	RectangleF[]	_labelBounds;
		private	System.ComponentModel.IContainer	components;
		[Browsable(true)]
		[Category("Appearance")]
		public	bool	IP
		{
			get	{return	_logarithmic;}
			set	{_logarithmic	= value;}
		}
		[Category("Appearance")]
		[Browsable(true)]
		public	int	AP
		{
			get	{return	_borderSize;}
			set	{_borderSize=	value;Refresh();}
		}
		[Category("Appearance")]
		[Browsable(true)]
		public	int	RP
		{
			get	{return	_labelHeight;}
			set	{_labelHeight=	value;Refresh();}
		}
		[Category("Appearance")]
		[Browsable(true)]
		public	Color	TP
		{
			get	{return	_markerColor;}
			set	{_markerColor=	value;Refresh();}
		}
		[Category("Data")]
		[Browsable(true)]
		public	string	WP
		{
			get	{return	_firstText;}
			set	{_firstText=	value;}
		}
		[Category("Data")]
		[Browsable(true)]
		public	string	QP
		{
			get	{return	_secondText;}
			set	{_secondText=	value;}
		}
		[Browsable(true)]
		[Category("Data")]
		public	int	HP
		{
			get	{return	_minimum;}
			set
			{
				// Keeps minimum at or below maximum: a minimum above the maximum becomes the new
				// maximum, so with maximum 8000, setting 9000 gives the range 8000 to 9000. EP is
				// not clamped again.
				if	(_maximum	<	value)	{_minimum=	_maximum;_maximum=	value;}	else
					_minimum	=	value;
				RefreshBuffer();
			}
		}
		[Browsable(true)]
		[Category("Data")]
		public	int	VP
		{
			get	{return	_maximum;}
			set
			{
				// This mirrors HP: a maximum below the current minimum becomes the new minimum,
				// and the old minimum becomes the maximum.
				if	(_minimum	>	value)	{_maximum=	_minimum;_minimum=	value;}	else
					_maximum	=	value;
				RefreshBuffer();
			}
		}
		[Category("Data")]
		[Browsable(true)]
		public	int	EP
		{
			get	{return	_value;}
			set
			{
				// Clamped to HP..VP, so 9000 with the default range becomes 8000. Setting it
				// raises no event; the mouse handlers call OnValueChanged themselves.
				_value	=	Math.Min(VP,	Math.Max(HP,	value));
				RefreshBuffer();
			}
		}
		private	A.TP[]	_marks	=	new	A.TP[0];
		[Category("Data")]
		[Browsable(true)]
		public	event	EventHandler<EventArgs>	JP;
		private	void	OnValueChanged(object	sender,	EventArgs	e)
		{
			if	(JP	!=	null)
				JP(sender,	e);
		}
		[Browsable(true)]
		[Category("Data")]
		public	A.TP[]	GP
		{
			get	{return	_marks;}
			set	{_marks	=	value;}
		}
		private	void	TemperatureBar_Resize(object	sender,	EventArgs	e)
		{
			// A zero-sized client area is ignored, so L and D keep their last nonzero size and the
			// buffer is not allocated empty.
			if	(ClientRectangle.Width	==	0	||	ClientRectangle.Height	==	0)
				return;
			L	=	ClientRectangle.Width;
			D	=	ClientRectangle.Height;
			if	(_context	!=	null)
			{
				_context.MaximumBuffer	=	new	Size(this.Width	+	1,	this.Height	+	1);
				if	(_buffer	!=	null)
					_buffer.Dispose();
				_buffer	=	_context.Allocate(this.CreateGraphics(),	ClientRectangle);
				if	(_gradient	!=	null)
				{
					_gradient.Dispose();
					_gradient	=	null;
				}
				RefreshBuffer();
			}
		}
		private	void	TemperatureBar_Paint(object	sender,	PaintEventArgs	e)
		{
			// If A.F.L() is true or there is no buffer, Draw paints straight onto the paint
			// surface. Otherwise it fills the back buffer and Render copies it out.
			if	(A.F.L())
			{
				Draw(e.Graphics);
			}	else if (_buffer == null || _buffer.Graphics == null)
			{
				Draw(e.Graphics); // Mono gives no buffer while the bar has no size
			}	else
			{
				Draw(_buffer.Graphics);
				_buffer.Render(e.Graphics);
			}
		}
		private	void	RefreshBuffer()
		{
			// Linear: each of the VP-HP+1 integer values gets width/(VP-HP+1) pixels. With L 260
			// and border 7, width is 246 and 6301 values give about 0.039 px each, so the default
			// 6500 sits about 187 px in. Logarithmic: HP maps to 0 and VP to width-1.
			float	width	=	L	-	2	*	AP;
			if	(IP)
			{
				float	scale	=	(width	-	1)	/	(float)(Math.Log(VP)	-	Math.Log(HP));
				_markerOffset	=	scale	*	(float)(Math.Log(EP)	-	Math.Log(HP));
			}	else
			{
				float	step	=	width	/	(VP	-	HP	+	1);
				_markerOffset	=	step	*	(EP	-	HP);
			}
			Refresh();
		}
		private	void	Draw(System.Drawing.Graphics	g)
		{
			float	border	=	AP,	labelHeight	=	RP;
			// Height is what remains after the top border and the label strip. Ticks run from its
			// bottom up to two thirds of it, and the bar is centred on that line.
			float	width	=	this.L	-	border	*	2,	height	=	this.D	-	border	-	labelHeight;
			float	barHeight	=	5;
			float	arrowHeight	=	5;
			float	arrowHalfWidth	=	5;
			g.Clear(Color.FromArgb(0xD3,	0xD3,	0xD3));
			float	scale	=	0;
			if	(IP)
			{
				scale	=	(width	-	1)	/	(float)(Math.Log(VP)	-	Math.Log(HP));
			}	else
			{
				scale	=	(width	-	1)	/	(VP	-	HP	+	1);
			}
			Font	regularFont	=	new	Font(A.CA.P(7112),	7,	System.Drawing.FontStyle.Regular);
			Font	boldFont	=	new	Font(A.CA.P(7112),	7,	System.Drawing.FontStyle.Bold);
			Font	smallFont	=	new	Font(A.CA.P(7112),	6,	System.Drawing.FontStyle.Regular);
			Pen	tickPen	=	new	Pen(Enabled	?	Brushes.Gray	:	Brushes.Silver);
			Pen	selectedTickPen	=	Enabled	?	new	Pen(TP)	:	new	Pen(Brushes.Silver);
			_labelBounds	=	new	RectangleF[GP.Length];
			for	(int	i	=	0;	i	<	GP.Length;	i++)
			{
				int	temperature	=	GP[i].D;
				string	text	=	GP[i].L;
				// A mark without text shows its number through the format string A.CA.P(7123).
				if	(text	==	null	||	text.Length	==	0)
					text	=	String.Format(A.CA.P(7123),	temperature);
				float	x	=	0;
				if	(IP)
				{
					// Mark positions are capped at the right end of the bar but not at the left,
					// so a mark below HP lands left of the border.
					x	=	Math.Min(border	+	scale	*	(float)(Math.Log(temperature)	-	Math.Log(HP)),	border	+	width);
				}	else
					x	=	Math.Min(scale	*	(temperature	-	HP)	+	border,	border	+	width);
				Font	font	=	GP[i].C	?	boldFont	:	regularFont;
				SizeF	size	=	g.MeasureString(text,	font);
				PointF	location	=	new	PointF(x	-	size.Width	/	2,	border	+	height	+	labelHeight	/	2	-	size.Height	/	2);
				_labelBounds[i].Location	=	location;
				_labelBounds[i].Size	=	size;
				// Marks with C set use the bold font and the marker colour. On a disabled bar,
				// every label is dark gray.
				g.DrawString(text,	font,	Enabled	?	GP[i].C	?	new	SolidBrush(TP)	:	Brushes.Black	:	Brushes.DarkGray,	location);
				g.DrawLine(GP[i].C	?	selectedTickPen	:	tickPen,	(int)x,	border	+	height,	(int)x,	border	+	height	/	1.5f);
			}
			RectangleF	barBounds	=	new	RectangleF(border,	border	+	height	/	1.5f	-	barHeight	/	2,	width,	barHeight);
			// Each column takes its colour from the first three entries that A.VI.J returns for
			// the value under that column, and every row of the column repeats it.
			if	(_gradient	==	null)
			{
				int	bitmapWidth	=	(int)barBounds.Width;
				int	bitmapHeight	=	(int)barBounds.Height;
				_gradient	=	new	Bitmap(bitmapWidth,	bitmapHeight);
				for	(int	column	=	0;	column	<	bitmapWidth;	column++)
				{
					int[]	rgb	=	A.VI.J(ValueFromPosition(border	+	column	+	1));
					Color	color	=	Color.FromArgb(rgb[0],	rgb[1],	rgb[2]);
					for	(int	row	=	0;	row	<	bitmapHeight;	row++)
						_gradient.SetPixel(column,	row,	color);
				}
			}
			// When enabled, the bar gets a downward triangle whose tip touches the bar at the
			// marker, a line through the bar, and a caption above it from EP, WP and QP. When
			// disabled, it shows a gray gradient and no marker.
			if	(Enabled)	{
				g.DrawImage(_gradient,	barBounds);
				Brush	markerBrush	=	new	SolidBrush(TP);
				Pen	markerPen	=	new	Pen(markerBrush);
				g.FillPolygon(markerBrush,	new	Point[]	{
						new	Point((int)(border	+	_markerOffset),	(int)(border	+	height	/	1.5f	-	barHeight	/	2)),
						new	Point((int)(border	+	_markerOffset	-	arrowHalfWidth),	(int)(border	+	height	/	1.5f	-	barHeight	/	2	-	arrowHeight)),
						new	Point((int)(border	+	_markerOffset	+	arrowHalfWidth),	(int)(border	+	height	/	1.5f	-	barHeight	/	2	-	arrowHeight))
					});
				g.DrawLine(markerPen,	new	Point((int)(border	+	_markerOffset),	(int)(border	+	height	/	1.5f	-	barHeight	/	2)),	new	Point((int)(border	+	_markerOffset),	(int)(border	+	height	/	1.5f	+	barHeight	/	2)));
				string	caption	=	String.Format(A.CA.P(7138),	EP,	WP,	QP);
				SizeF	captionSize	=	g.MeasureString(caption,	smallFont);
				g.DrawString(caption,	smallFont,	markerBrush,	new	PointF(border	+	_markerOffset	-	captionSize.Width	/	2,	border	+	height	/	1.5f	-	barHeight	/	2	-	arrowHeight	-	captionSize.Height	-	1));
			}	else
				g.FillRectangle(new	LinearGradientBrush(new	PointF(0,	0),	new	PointF(border	+	width,	0),	Color.DarkGray,	Color.LightGray),	barBounds);
		}
		/// <summary>
		/// Reverses the marker mapping: the position minus the border is clamped to 0..width, then
		/// mapped back. Linear, default range: x = 130 gives 1700 + 6301*123/246 = 4850.5,
		/// truncated to 4850.
		/// </summary>
		private	int	ValueFromPosition(float	position)
		{
			float	width	=	L	-	2	*	AP;
			if	(IP)
				return	(int)Math.Exp((Math.Log(HP)	+	(float)(Math.Log(VP)	-	Math.Log(HP))	*
					Math.Max(0f,	Math.Min(width,	position	-	AP))	/	width));
			return	(int)(HP	+	(VP	-	HP	+	1)	*	Math.Max(0f,	Math.Min(width,	position	-	AP))	/	width);
		}
		private	void	TemperatureBar_MouseMove(object	sender,	MouseEventArgs	e)
		{
			if	(_dragging)
			{
				int	index	=	A.PP.JM.GI();
				A.PP.JM.KM(index);
				if	(_draggingMarker)
				{
					// While dragging the marker, the value follows the pointer's x, and JP is
					// raised on every move, even when the clamped value did not change.
					EP	=	ValueFromPosition(e.X);
					OnValueChanged(this,	new	System.EventArgs());
					Cursor	=	Cursors.VSplit;
					return;
				}
				EP	=	ValueFromPosition(_dragStartOffset	+	AP	+	(e.X	-	_dragStartX));
				OnValueChanged(this,	new	System.EventArgs());
				Cursor	=	Cursors.NoMoveHoriz;
				return;
			}
			bool	overLabel	=	false;
			// With no drag active, the cursor becomes a hand over a label, a split cursor within 3
			// px of the marker, and the default cursor elsewhere.
			for	(int	i	=	0;	i	<	_labelBounds.Length;	i++)
			{
				RectangleF	bounds	=	_labelBounds[i];
				if	(e.X	>	bounds.X	&&	e.X	<	bounds.X	+	bounds.Width	&&	e.Y	>	bounds.Y	&&	e.Y	<	bounds.Y	+	bounds.Height)
				{
					overLabel	=	true;
					Cursor	=	Cursors.Hand;
					break;
				}
			}
			if	(!overLabel)
			{
				if	(Math.Abs(e.X	-	_markerOffset	-	AP)	<	3)
				{
					Cursor	=	Cursors.VSplit;
				}	else
				{
					Cursor	=	Cursors.Default;
				}
			}
		}
		private	void	TemperatureBar_MouseDown(object	sender,	MouseEventArgs	e)
		{
			bool	onLabel	=	false;
			// Labels are tested first, so a click where a label and the marker overlap jumps to
			// the mark and does not start a drag.
			for	(int	i	=	0;	i	<	_labelBounds.Length;	i++)
			{
				RectangleF	bounds	=	_labelBounds[i];
				if	(e.X	>	bounds.X	&&	e.X	<	bounds.X	+	bounds.Width	&&	e.Y	>	bounds.Y	&&	e.Y	<	bounds.Y	+	bounds.Height)
				{
					onLabel	=	true;
					EP	=	GP[i].D;
					OnValueChanged(this,	new	System.EventArgs());
					break;
				}
			}
			if	(!onLabel)
			{
				if	(Math.Abs(e.X	-	_markerOffset	-	AP)	<	3)
				{
					_dragging	=	true;
					_draggingMarker	=	true;
				}
			}
		}
		private	void	TemperatureBar_MouseUp(object	sender,	MouseEventArgs	e)
		{
			// This ends any drag, whichever mouse button is released.
			_dragging	=	false;
		}
		private	void	TemperatureBar_Load(object	sender,	EventArgs	e)
		{
			DoubleBuffered	=	true;
			// Reads the real client size so that the first marker offset uses it.
			L	=	ClientRectangle.Width;
			D	=	ClientRectangle.Height;
			RefreshBuffer();
		}
		public	TemperatureBar()
		{
			this.InitializeComponent();
			this.SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint,	true);
			// A back buffer for the current client area is allocated from the shared
			// BufferedGraphicsManager context, and Resize replaces it.
			_context	=	BufferedGraphicsManager.Current;
			_context.MaximumBuffer	=	new	Size(this.Width	+	1,	this.Height	+	1);
			_buffer	=	_context.Allocate(this.CreateGraphics(),	ClientRectangle);
		}
		protected	override	void	Dispose(bool	disposing)
		{
			if	(disposing)	{
				if	(components	!=	null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}
		private	void	InitializeComponent()
		{
			this.SuspendLayout();
			this.AutoScaleDimensions	=	new	System.Drawing.SizeF(6F,	13F);
			this.AutoScaleMode	=	System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor	=	System.Drawing.Color.Transparent;
			this.Name	=	A.CA.P(7165);
			this.Size	=	new	System.Drawing.Size(260,	40);
			this.Load	+=	new	System.EventHandler(this.TemperatureBar_Load);
			this.Paint	+=	new	System.Windows.Forms.PaintEventHandler(this.TemperatureBar_Paint);
			this.MouseDown	+=	new	System.Windows.Forms.MouseEventHandler(this.TemperatureBar_MouseDown);
			this.MouseMove	+=	new	System.Windows.Forms.MouseEventHandler(this.TemperatureBar_MouseMove);
			this.MouseUp	+=	new	System.Windows.Forms.MouseEventHandler(this.TemperatureBar_MouseUp);
			this.Resize	+=	new	System.EventHandler(this.TemperatureBar_Resize);
			this.ResumeLayout(false);
		}
		// Names the mapping panel uses for the members above.
		public	int	Temperature
		{
			get	{return	EP;}
			set	{EP	=	value;}
		}
		/// <summary>
		/// Subscriptions go to JP, which only the mouse handlers raise.
		/// </summary>
		public	event	EventHandler<EventArgs>	Temperature_Changed
		{
			add	{JP	+=	value;}
			remove	{JP	-=	value;}
		}
		public	int	MinimumTemperature
		{
			get	{return	HP;}
			set	{HP	=	value;}
		}
		public	int	MaximumTemperature
		{
			get	{return	VP;}
			set	{VP	=	value;}
		}
		public	Color	MarkerColor
		{
			get	{return	TP;}
			set	{TP	=	value;}
		}
		public	string	LabelPrefix
		{
			get	{return	WP;}
			set	{WP	=	value;}
		}
		public	string	LabelSuffix
		{
			get	{return	QP;}
			set	{QP	=	value;}
		}
		/// <summary>
		/// These are stored values only; Draw does not read them.
		/// </summary>
		public	int	MarkerWidth	{get;	set;}
		public	int	MarkerHeight	{get;	set;}
		public	bool	ShowMarks	{get;	set;}
		/// <summary>
		/// The marks of GP as TemperatureMark objects.
		/// </summary>
		public	TemperatureMark[]	Marks
		{
			// Each get builds new TemperatureMark objects, so editing them leaves GP unchanged; to
			// apply edits, assign the array back. A null array on set makes Select throw.
			get	{return	GP.Select(m	=>	new	TemperatureMark	{	Kelvin	=	m.D,	Label	=	m.L,	IsDefault	=	m.C	}).ToArray();}
			set	{GP	=	value.Select(m	=>	new	A.TP(m.Kelvin,	m.Label,	m.IsDefault)).ToArray();	Invalidate();}
		}
	}
	/// <summary>
	/// A mark under a TemperatureBar: its temperature, its label (null or empty: the number is
	/// shown) and whether it is drawn highlighted.
	/// </summary>
	public	class	TemperatureMark
	{
		public	int	Kelvin	{get;	set;}
		public	string	Label	{get;	set;}
		public	bool	IsDefault	{get;	set;}
	}
}
