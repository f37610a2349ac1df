/*
 * A user control that draws a scale for a numeric range along its width or its height, with light
 * gray minor ticks, black labelled major ticks and an optional red marker for one value. C hands
 * the two ends and the optional value to helper calls, then forces a repaint. Ruler_Paint uses
 * A.TW.P as the start and A.WW.P as the end of the drawn axis, swapping them when reversed, and
 * picks a tick step that keeps minor ticks at least 16 pixels apart. The properties and SetRange
 * at the bottom only forward to V0, V1, V, Direction and C.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SelbeZo.Controls
{
	public class Ruler : System.Windows.Forms.UserControl
	{
		public enum WP
		{
			F,
			P
		}
		private	System.ComponentModel.IContainer	components;
		private	double	_value0;
		private	double	_value1;
		private	Nullable<double>	_value;
		private	Ruler.WP	_direction;
		public	double	V0
		{
			get	{return	_value0;}
			set	{_value0	=	value;}
		}
		public	double	V1
		{
			get	{return	_value1;}
			set	{_value1	=	value;}
		}
		public	Nullable<double>	V
		{
			get	{return	_value;}
			set	{_value	=	value;}
		}
		public	Ruler.WP	Direction
		{
			get	{return	_direction;}
			set	{_direction	=	value;}
		}
		/// <summary>
		/// Invalidate marks the control dirty and Update paints it at once, so the new range shows
		/// without waiting for the next paint message.
		/// </summary>
		public	void	C(double	value0,	double	value1,	Nullable<double>	value	=	default(Nullable<double>))
		{
			A.RR.L(this,	value0);
			A.AR.L(this,	value1);
			A.TR.L(this,	value);
			Invalidate();
			Update();
		}
		private	void	Ruler_Paint(object	sender,	PaintEventArgs	e)
		{
			// Drawing length in pixels is the width when A.AW.P(this) is 0 and the height
			// otherwise; every tick position is a fraction of this length.
			double	length	=	(int)A.AW.P(this)	==	0	?	Width	:	Height;
			double	swap;
			// A reversed pair is swapped through the setters before drawing. Equal ends stop
			// painting, because every position below divides by their difference.
			if	(A.WW.P(this)	<	A.TW.P(this))
			{
				swap	=	A.WW.P(this);
				A.AR.L(this,	A.TW.P(this));
				A.RR.L(this,	swap);
			}	else
				if	(A.WW.P(this)	==	A.TW.P(this))
				return;
			// The major step is always two entries above the minor one, for example minor 0.1 with
			// major 0.5.
			double[]	steps	=	new	double[]	{
				.01,	.025,	.05,	.1,	.25,	.5,	1,	2.5,	5,	10,	25,	50,	100,	250,	500,	1000
			};
			int	minorIndex	=	0;
			int	majorIndex	=	2;
			double	minorStep	=	steps[minorIndex];
			double	majorStep	=	steps[majorIndex];
			// Worked example: length 256 and range 0 to 100 give 12.8 pixels per minor tick at
			// step 5, so the loop goes on to minor step 10 with major step 50 (25.6 pixels). It
			// stops at minor step 250 and major step 1000, however wide the range.
			while	(length	/	((A.WW.P(this)	-	A.TW.P(this))	/	minorStep)	<	16	&&	majorIndex	<	steps.Length	-	1)
			{
				minorStep	=	steps[++minorIndex];
				majorStep	=	steps[++majorIndex];
			}
			System.Drawing.Graphics	g	=	e.Graphics;
			Font	font	=	new	Font(FontFamily.GenericSansSerif,	7);
			double	tick	=	A.TW.P(this);
			// The first tick is the start rounded to the nearest step multiple. With start 3.2 and
			// step 1 this is 3, which falls at a negative position outside the control.
			double	firstMinor	=	Math.Round(A.TW.P(this)	/	minorStep)	*	minorStep;
			// Minor ticks leave 6 pixels free at both edges of the cross axis. Major and value
			// lines span the full depth.
			int	minorStart	=	6,	minorEnd	=	6;
			for	(int	i	=	0;	(tick	=	firstMinor	+	i	*	minorStep)	<=	A.WW.P(this);	i++)
			{
				int	position	=	Convert.ToInt32(((tick	-	A.TW.P(this))	/	(A.WW.P(this)	-	A.TW.P(this))	*	length));
				if	((int)A.AW.P(this)	==	0)
				{
					g.DrawLine(Pens.LightGray,	position,	minorStart,	position,	Height	-	minorEnd);
				}	else
					g.DrawLine(Pens.LightGray,	minorStart,	position,	Width	-	minorEnd,	position);
			}
			double	mark	=	A.TW.P(this);
			double	firstMajor	=	Math.Round(A.TW.P(this)	/	majorStep)	*	majorStep;
			int	majorStart	=	0,	majorEnd	=	0,	padding	=	1,	index	=	0;
			// Major ticks run up to 1.2 times the end value, which is past the drawn length. Ticks
			// beyond the control fall outside its area.
			while	((mark	=	firstMajor	+	index	*	majorStep)	<=	A.WW.P(this)	*	1.2)
			{
				int	position	=	Convert.ToInt32(((mark	-	A.TW.P(this))	/	(A.WW.P(this)	-	A.TW.P(this))	*	length));
				string	text	=	String.Format(A.CA.P(7182),	mark);
				if	((int)A.AW.P(this)	==	0)
				{
					g.DrawLine(Pens.Black,	position,	majorStart,	position,	Height	-	majorEnd);
					SizeF	size	=	g.MeasureString(text,	font);
					// A BackColor rectangle with one pixel of padding is filled behind each label,
					// so the tick line does not run through the text.
					g.FillRectangle(new	SolidBrush(BackColor),	position	-	size.Width	/	2	-	padding,	(Height	-	size.Height)	/	2	-	padding,
						size.Width	+	2	*	padding,	size.Height	+	2	*	padding);
					g.DrawString(text,	font,	Brushes.Black,	position	-	size.Width	/	2,	(Height	-	size.Height)	/	2);
				}	else
				{
					g.DrawLine(Pens.Black,	majorStart,	position,	Width	-	majorEnd,	position);
					// In the other orientation, labels are drawn with vertical text direction,
					// measured with a width limit of 1000 and centred across the control's width.
					StringFormat	verticalFormat	=	new	StringFormat(StringFormatFlags.DirectionVertical);
					SizeF	verticalSize	=	g.MeasureString(text,	font,	1000,	verticalFormat);
					g.FillRectangle(new	SolidBrush(BackColor),	(Width	-	verticalSize.Width)	/	2	-	padding,	position	-	verticalSize.Height	/	2	-	padding,
						verticalSize.Width	+	2	*	padding,	verticalSize.Height	+	2	*	padding);
					g.DrawString(text,	font,	Brushes.Black,	(Width	-	verticalSize.Width)	/	2,	position	-	verticalSize.Height	/	2,	verticalFormat);
				}
				index++;
			}
			int	valueStart,	valueEnd,	valuePadding,	valuePosition;
			string	valueText;
			SizeF	valueSize;
			StringFormat	valueFormat;
			SizeF	verticalValueSize;
			// The value marker uses the same mapping and backing rectangle as the major labels but
			// draws in red. It is not clamped, so a value outside the range lies outside the
			// control.
			if	(A.RW.P(this).HasValue)
			{
				valueStart	=	0;
				valueEnd	=	0;
				valuePadding	=	1;
				valuePosition	=	Convert.ToInt32((A.RW.P(this).Value	-	A.TW.P(this))	/	(A.WW.P(this)	-	A.TW.P(this))	*	length);
				valueText	=	String.Format(A.CA.P(7182),	A.RW.P(this).Value);
				if	((int)A.AW.P(this)	==	0)
				{
					g.DrawLine(Pens.Red,	valuePosition,	valueStart,	valuePosition,	Height	-	valueEnd);
					valueSize	=	g.MeasureString(valueText,	font);
					g.FillRectangle(new	SolidBrush(BackColor),	valuePosition	-	valueSize.Width	/	2	-	valuePadding,	(Height	-	valueSize.Height)	/	2	-	valuePadding,
						valueSize.Width	+	2	*	valuePadding,	valueSize.Height	+	2	*	valuePadding);
					g.DrawString(valueText,	font,	Brushes.Red,	valuePosition	-	valueSize.Width	/	2,	(Height	-	valueSize.Height)	/	2);
					// The horizontal case returns here, so the vertical drawing below runs only
					// when A.AW.P(this) is not 0.
					return;
				}
				g.DrawLine(Pens.Red,	valueStart,	valuePosition,	Width	-	valueEnd,	valuePosition);
				valueFormat	=	new	StringFormat(StringFormatFlags.DirectionVertical);
				verticalValueSize	=	g.MeasureString(valueText,	font,	999,	valueFormat);
				g.FillRectangle(new	SolidBrush(BackColor),	(Width	-	verticalValueSize.Width)	/	2	-	valuePadding,	valuePosition	-	verticalValueSize.Height	/	2	-	valuePadding,
					verticalValueSize.Width	+	2	*	valuePadding,	verticalValueSize.Height	+	2	*	valuePadding);
				g.DrawString(valueText,	font,	Brushes.Red,	(Width	-	verticalValueSize.Width)	/	2,	valuePosition	-	verticalValueSize.Height	/	2,	valueFormat);
			}
		}
		protected	override	void	Dispose(bool	disposing)
		{
			if	(disposing)
			{
				if	(components	!=	null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}
		public	Ruler()
		{
			InitializeComponent();
			// Runs after InitializeComponent has hooked Ruler_Paint and passes WP.F to A.WR.L.
			A.WR.L(this,	Ruler.WP.F);
		}
		private	void	InitializeComponent()
		{
			this.SuspendLayout();
			this.AutoScaleDimensions	=	new	System.Drawing.SizeF(6F,	13F);
			this.AutoScaleMode	=	System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor	=	System.Drawing.Color.White;
			this.DoubleBuffered	=	true;
			this.Margin	=	new	System.Windows.Forms.Padding(0);
			this.Name	=	A.CA.P(4430);
			this.Size	=	new	System.Drawing.Size(256,	16);
			this.Paint	+=	new	System.Windows.Forms.PaintEventHandler(this.Ruler_Paint);
			this.ResumeLayout(false);
		}
		// Names the panels use for the members above.
		/// <summary>
		/// Label spacing as the panels name it: Sparse is the horizontal ruler (WP.F), Fine the
		/// vertical one (WP.P).
		/// </summary>
		public	enum	DegreeSpacings
		{
			Sparse,
			Fine
		}
		public	DegreeSpacings	DegreesPerLabel
		{
			get	{return	(DegreeSpacings)(int)Direction;}
			// The cast goes through int without checks, so any integer value passes straight into
			// Direction.
			set	{Direction	=	(Ruler.WP)(int)value;}
		}
		public	double	RangeMin
		{
			get	{return	V0;}
			set	{V0	=	value;}
		}
		public	double	RangeMax
		{
			get	{return	V1;}
			set	{V1	=	value;}
		}
		public	Nullable<double>	ShowValue
		{
			get	{return	V;}
			set	{V	=	value;}
		}
		/// <summary>
		/// Same as C, including the immediate repaint; value defaults to null.
		/// </summary>
		public	void	SetRange(double	value0,	double	value1,	Nullable<double>	value	=	default(Nullable<double>))
		{
			C(value0,	value1,	value);
		}
	}
}
