/*
 * Implements an editable line chart of intensity (0 to 1, shown as percent) over time in hours,
 * painted into a back buffer that OnPaint fills through PaintLineChart and then copies to the
 * screen. Each paint first runs ChangeAxis, which derives W, H, stepx, stepy and verticalLineMax
 * from the control size, minX and maxX. Every hit test, drag and insertion converts between pixels
 * and data with those same fields, so they hold only after a paint at the current size. The mouse
 * handlers, attached in Chart_Load, grab and drag points, mark points with a rubber band and add
 * points on empty space, while CheckPointPos clamps, snaps to snapTimelineGrid and keeps each
 * item's X values strictly ascending. Points at X 0 and 24 are handled as a pair for selection,
 * locking and intensity, and dragging, adding, removing, locking and unlocking raise ChartChanged.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.Collections.Generic;

namespace SelbeZo.Controls
{
	/// <summary>
	/// line chart control
	/// </summary>
    public partial class Chart : UserControl
    {
        private bool insertPointProcessing = true;
        
        /// <summary>
        /// Unit text drawn beside the y-axis title; DrawGrids draws it only when yAxisTitle is not
        /// empty.
        /// </summary>
        private string yAxisUnit = "%";
        /// <summary>
        /// When null the y labels read 0 to 100; when set DrawGrids scales them to 0..MaxYValue,
        /// and the value is also handed to each ChartItem.Draw.
        /// </summary>
        private double? maxYValue = null;

        /// <summary>
        /// Passed to ChartItem.Draw on every paint.
        /// </summary>
        private bool showPoints   = true;
        /// <summary>
        /// When false AddPoint refuses every insertion; dragging, removing and locking do not read
        /// it.
        /// </summary>
        private bool editable     = true;
        /// <summary>
        /// Lets a left click on empty plot space add a point in Chart_MouseDown; InsertCurvePoint
        /// does not read it.
        /// </summary>
        private bool leftClickAddPoint = true;

        /// <summary>
        /// Colour of the brush handed to each ChartItem.Draw.
        /// </summary>
        private Color lineColor = Color.Black;

        /// <summary>
        /// Hours value of the point grabbed in Chart_MouseDown; Chart_MouseMove sets it to 24 or 0
        /// when the dragged point reaches either end, and while it is 0 the item's first point is
        /// pinned to X 0.
        /// </summary>
        private float draggedTime;
        /// <summary>
        /// While true, left clicks do not add points; the TimelineLocked setter also locks or
        /// unlocks every point.
        /// </summary>
        private bool timelineLocked = false;
        /// <summary>
        /// Without it, drags change only the time of a point and never its intensity.
        /// </summary>
        private bool canChangeIntensity = false;
        private bool floatingIntensity = false;
        /// <summary>
        /// When false, intensities picked with the mouse become 0 or 1, with the threshold at 50
        /// percent.
        /// </summary>
        private bool dimmable = true;

        //for the line chart's backbuffer
        private BufferedGraphicsContext GraphicManager;
        /// <summary>
        /// Off-screen surface the chart is painted into; it is reallocated whenever the size
        /// changes so it covers ClientRectangle.
        /// </summary>
        private BufferedGraphics        ManagedBackBuffer;

        /// <summary>
        /// True from grabbing a point in Chart_MouseDown until Chart_MouseUp; while set, mouse
        /// moves drag the selected points.
        /// </summary>
        private bool mouseIsDownMoved = false;
        /// <summary>
        /// True while a rubber band is being drawn from a left press that grabbed no point.
        /// </summary>
        private bool mouseIsDownSelect = false;

        /// <summary>
        /// Set by every accepted press and, during a rubber band, to the moving corner;
        /// SwitchPointLocked, DeleteCurvePoint and InsertCurvePoint act at this position.
        /// </summary>
        private Point mousePosition;
        private Point startMultiSelect = new Point();
        /// <summary>
        /// Fixed corner of the rubber band, set on the press.
        /// </summary>
        private Point mouseSelectPosition = new Point();

        /// <summary>
        /// The Graphics PaintLineChart last drew into; DrawGrids and DrawSelect draw through it, so
        /// it must be assigned before they run, and Copy and SaveAsBitmap treat null as not yet
        /// painted.
        /// </summary>
        private Graphics graphics = null;

        /// <summary>
        /// The curves; each ChartItem holds a ChartPointList whose X values CheckPointPos keeps
        /// strictly ascending.
        /// </summary>
        private ChartList chartList = null;

        /// <summary>
        /// When true Chart_MouseDown returns at once, so nothing is grabbed, added, selected or
        /// recorded by a press.
        /// </summary>
        private bool readonlyMode = false;

        private float maxHorizontalValue = 0.0f;

        /// <summary>
        /// Position of the red play marker; nothing is drawn while it is zero or negative.
        /// </summary>
        private TimeSpan playTime = new TimeSpan();
        
        /// <summary>
        /// Chooses the background: when true the plot is filled with backgroundColor and the
        /// playable frame is shaded over it, otherwise the plot is plain white.
        /// </summary>
        private bool workingTime = false;
        /// <summary>
        /// With workingTimeTo this clamps the marker time in DrawMarker; if it and the playable
        /// frame are all left at zero, every marker lands at time 0.
        /// </summary>
        private TimeSpan workingTimeFrom = new TimeSpan();
        private TimeSpan workingTimeTo = new TimeSpan();

        /// <summary>
        /// Range shaded with playableBackgroundColor when workingTime is on; it also clamps the
        /// marker after the working range, so it wins where the two disagree.
        /// </summary>
        private TimeSpan playableFrameFrom = new TimeSpan();
        private TimeSpan playableFrameTo = new TimeSpan();

        private Color backgroundColor = Color.FromArgb(255, 255, 255);
        private Color workingBackgroundColor = Color.FromArgb(255, 255, 255);
        private Color playableBackgroundColor = Color.FromArgb(255, 255, 255);
        /// <summary>
        /// Colour used to clear the whole control before the plot rectangle is drawn.
        /// </summary>
        private Color chartAreaBackgroundColor = Color.FromArgb(211, 211, 211);

        /// <summary>
        /// Spacing of the time grid and labels; DrawGrids may scale its minutes when grid lines
        /// would be under 4 pixels apart.
        /// </summary>
        private TimeSpan displayTimelineGrid = new TimeSpan(1, 0, 0);
        /// <summary>
        /// Number of intensity rows; DrawGrids lowers it when rows would be under 8 pixels high and
        /// keeps the lowered value.
        /// </summary>
        private int displayIntensityGrid = 10;

        /// <summary>
        /// Snap step for point times; zero disables snapping (CheckPointPos then works on a
        /// one-tick grid) and makes tooltips include seconds.
        /// </summary>
        private TimeSpan snapTimelineGrid = new TimeSpan(0, 0, 0);
        private int snapIntensityGrid = 0;

        /// <summary>
        /// Pixel position of the plot's top-left corner; being static, it is shared by all Chart
        /// instances.
        /// </summary>
        internal static Point ChartStart = new Point(30, 20);
        internal static Brush chartTitleColor = Brushes.Black;
        internal static Brush xAxisTitleColor = Brushes.Black;
        internal static Brush yAxisTitleColor = Brushes.Black;

        /// <summary>
        /// Time in hours at the left edge of the plot; every pixel conversion subtracts it.
        /// </summary>
        private float minX = 0.0f;
        
        /// <summary>
        /// Plot width and height in pixels, recomputed by ChangeAxis on each paint from the control
        /// size.
        /// </summary>
        public float W;
        public float H;

        private bool controlPressed = false;
        private bool shiftPressed = false;

        /// <summary>
        /// Axis length in whole hours used by DrawGrids; static, so shared by all instances and set
        /// by whichever chart painted last.
        /// </summary>
        public static int horizontalMax = 0;

        /// <summary>
        /// Horizontal grid lines and intensity labels; Chart_Load turns them on.
        /// </summary>
        private bool HLines = false;
        /// <summary>
        /// Vertical grid lines; when on, DrawGrids also thins out the time labels.
        /// </summary>
        private bool VLines = false;

        /// <summary>
        /// Offset stored when the resize handle is pressed; ShowTip also writes the mouse position
        /// here on every move.
        /// </summary>
        private Point mouseOffset = new Point();

        /// <summary>
        /// Pixel Y of full intensity; ChangeAxis computes H + ChartStart.Y - displayIntensityGrid *
        /// stepy, and as stepy is H / displayIntensityGrid this comes to ChartStart.Y.
        /// </summary>
        public int verticalLineMax;

        /// <summary>
        /// Pixels per hour and pixels per intensity row.
        /// </summary>
        public float stepx = 1.0f;
        public float stepy = 1.0f;

        /// <summary>
        /// Extents found by ChangeAxis; as they start at 0, min_x and min_val only go below 0 and
        /// max_x and max_val only rise above 0.
        /// </summary>
        public float min_x = 0, max_x = 0, min_val = 0, max_val = 0;

        /// <summary>
        /// Time in hours at the right edge of the plot.
        /// </summary>
        private float maxX = 24;

        private string chartTitle = "";
        private string xAxisTitle = "";
        private string yAxisTitle = "";        

        /// <summary>
        /// Constructor
        /// </summary>
        public Chart()
        {
            // Creates label_Resize and pointToolTip, which later handlers and painting use.
            InitializeComponent();
            // The control ignores the erase-background message, so the picture comes only from
            // OnPaint's back-buffer copy.
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            // The application's shared buffering context; MaximumBuffer is set one pixel larger
            // than the control so a buffer of this size fits in it.
            GraphicManager = BufferedGraphicsManager.Current;
            GraphicManager.MaximumBuffer = new Size(this.Width + 1, this.Height + 1);
            // First back buffer at the designer size; Chart_Resize and the resize handle replace
            // it when the size changes.
            ManagedBackBuffer = GraphicManager.Allocate(this.CreateGraphics(), this.ClientRectangle);
            chartList = new ChartList();
            
        }

        /// <summary>
        /// Disposes the back buffer, tells the shared context to drop its buffer, empties the
        /// curves and forces a garbage collection; its signature fits an EventHandler.
        /// </summary>
        private void MemoryCleanup(Object sender, EventArgs e)
        {
            if (ManagedBackBuffer != null)
            {
                ManagedBackBuffer.Dispose();
                BufferedGraphicsManager.Current.Invalidate();
            }
            if (chartList != null)
            {
                chartList.Clear();
            }
            
            GC.Collect();
        }
		/// <summary>
		/// the user control is loaded
		/// </summary>
		private void Chart_Load(object sender, EventArgs e)
		{
            // Default look: horizontal grid lines and y labels on, vertical lines off.
            HLines = true;
            VLines = false;

            // Mouse handlers are attached here, not in InitializeComponent, so mouse editing
            // starts only once the control has loaded.
            this.label_Resize.MouseDown += new System.Windows.Forms.MouseEventHandler(this.label_Resize_MouseDown);
            this.label_Resize.MouseMove += new System.Windows.Forms.MouseEventHandler(this.label_Resize_MouseMove);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(Chart_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(Chart_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(Chart_MouseUp);

            this.ResumeLayout(false);
            this.DoubleBuffered = true;            
            Refresh();
        }
        /// <summary>
        /// Ends a drag or a rubber band. A drag writes the final pointer position into every
        /// selected, unlocked point with the same rules as Chart_MouseMove; a rubber band replaces
        /// all Marked flags with the points inside the band.
        /// </summary>
        private void Chart_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (mouseIsDownMoved)
            {
                Point mouseLocation;
                
                mouseLocation = new Point(e.X, e.Y);


                foreach (ChartItem ci in chartList)
                    for (int i = 0; i < ci.Points.Count; i++)
                        if (ci.Points[i].Select && !ci.Points[i].Locked)
                        {
                            // Kept so a position rejected by CheckPointPos can be put back.
                            float tempTimeDraggedStart = ci.Points[i].X;

                            // Shift changes intensity only, Control changes time only, neither
                            // changes both.
                            if (shiftPressed)
                            {
                                if (this.CanChangeIntensity)
                                {
                                    // Pixel Y to percent: with H 162 and verticalLineMax 20, a
                                    // pointer at Y 101 gives -(101 - 20) * 100 / 162 + 100 = 50,
                                    // so Y becomes 0.5; values outside 0..1 are clamped later by
                                    // CheckPointPos.
                                    float val = (float)(-((float)mouseLocation.Y - (float)verticalLineMax) * 100.0f / (float)H + 100.0f);
                                    if (this.Dimmable)
                                    {
                                        ci.Points[i].Y = (float)(val / 100.0f);
                                    }
                                    else
                                    {
                                        // Non-dimmable points are on (1) above 50 percent and off
                                        // (0) otherwise.
                                        ci.Points[i].Y = (val > 50) ? 1 : 0;
                                    }
                                }
                            }
                            else if (controlPressed)
                            {
                                // Pixel X to hours: with stepx 11.25 (270 pixels over 24 hours) a
                                // pointer at X 120 gives (120 - 30) / 11.25 = 8, then minX is
                                // added.
                                ci.Points[i].X = (float)((mouseLocation.X - ChartStart.X) / stepx);
                                ci.Points[i].X += minX;
                            }
                            else
                            {
                                ci.Points[i].X = (float)((mouseLocation.X - ChartStart.X) / stepx);
                                ci.Points[i].X += minX;
                                if (this.CanChangeIntensity)
                                {
                                    float val = (float)(-((float)mouseLocation.Y - (float)verticalLineMax) * 100.0f / (float)H + 100.0f);
                                    if (this.Dimmable)
                                    {
                                        ci.Points[i].Y = (val / 100.0f);
                                    }
                                    else
                                    {
                                        ci.Points[i].Y = (val > 50) ? 1 : 0;
                                    }
                                }                                
                            }

                            // False means the snapped point would reach a neighbour or leave the 0
                            // or 24 end; only X is restored, the clamped Y is kept.
                            if (!CheckPointPos(ci.Points, i, tempTimeDraggedStart))
                            {
                                ci.Points[i].X = tempTimeDraggedStart;
                            }
                        }

            }

            mouseIsDownMoved = false;

            // Marks are rebuilt from scratch, so marks from an earlier rubber band are cleared.
            if (mouseIsDownSelect)
            {
                foreach (ChartItem ci in chartList)
                {
                    for (int i = 0; i < ci.Points.Count; i++)
                    {
                        ci.Points[i].Marked = false;
                    }
                }
                foreach (ChartItem ci in chartList)
                {
                    // Screen positions of this item's points, using the same mapping as the hit
                    // tests.
                    Point[] p = new Point[ci.Points.Count];
																	//drawing points on the graph	
					for (int j = 0; j < ci.Points.Count; j++)
					{
						// Hours to pixels is (X - minX) * stepx + ChartStart.X; intensity to
						// pixels is verticalLineMax + H * (1 - Y).
						p[j].X = (int)Math.Round((double)((float)((float)ci.Points[j].X - minX) * stepx + ChartStart.X), 0);
						float val = (float)100.0f * (float)ci.Points[j].Y;
						p[j].Y = (int)Math.Round((double)(verticalLineMax + (float)H * (100.0f - val) / 100.0f));
					}

					for (int index = 0; index < ci.Points.Count; index++)
                    {
                        int bX = 0, bY = 0, dX = 0, dY = 0;

                        // Normalises the band so bX, bY is its top-left corner and dX, dY its
                        // size, whichever way the pointer was dragged.
                        if (mouseSelectPosition.X < mousePosition.X)
                        {
                            bX = mouseSelectPosition.X;
                        }
                        else
                        {
                            bX = mousePosition.X;
                        }
                        if (mouseSelectPosition.Y < mousePosition.Y)
                        {
                            bY = mouseSelectPosition.Y;
                        }
                        else
                        {
                            bY = mousePosition.Y;
                        }
                        dX = Math.Abs(mouseSelectPosition.X - mousePosition.X);
                        dY = Math.Abs(mouseSelectPosition.Y - mousePosition.Y);

                        // One pixel of slack on each side, so a point exactly on the band's edge
                        // counts as inside.
                        if (p[index].X >= bX - 1 && p[index].X <= bX + dX + 1 && p[index].Y >= bY - 1 && p[index].Y <= bY + dY + 1)
                        {
                            ci.Points[index].Marked = true;
                        }
                    }
                }
            }

            mouseIsDownSelect = false;
            // The repaint removes the band, since DrawSelect draws only while mouseIsDownSelect is
            // set.
            Refresh();

        }

        /// <summary>
        /// Drags selected points, moves the rubber band corner and refreshes the tooltip on every
        /// mouse move.
        /// </summary>
        private void Chart_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (mouseIsDownMoved)
            {
                foreach (ChartItem ci in chartList)
                {
                    Point mouseLocation;
                    
                    mouseLocation = new Point(e.X, e.Y);
                    
                    for (int i = 0; i < ci.Points.Count; i++)
                    {
                        // Only the first selected, unlocked point of each item moves, because of
                        // the break below; when the 0 and 24 pair is selected, the one earlier in
                        // the list is dragged.
                        if (ci.Points[i].Select && !ci.Points[i].Locked)
                        {
                            float tempTimeDraggedStart = ci.Points[i].X;
                            if (shiftPressed)
                            {
                                if (this.CanChangeIntensity)
                                {
                                    float val = (float)(-((float)mouseLocation.Y - (float)verticalLineMax) * 100.0f / (float)H + 100.0f);
                                    if (this.Dimmable)
                                    {
                                        ci.Points[i].Y = (float)(val / 100.0f);
                                    }
                                    else
                                    {
                                        ci.Points[i].Y = (val > 50) ? 1 : 0;
                                    }
                                }
                            }
                            else if (controlPressed)
                            {
                                ci.Points[i].X = (float)((mouseLocation.X - ChartStart.X) / stepx);
                                ci.Points[i].X += minX;
                            }
                            else
                            {
                                ci.Points[i].X = (float)((mouseLocation.X - ChartStart.X) / stepx);
                                ci.Points[i].X += minX;

                                // Reaching either end sets draggedTime, and while draggedTime is 0
                                // (also when the grab started at X 0) the item's first point is
                                // pinned at X 0.
                                if (ci.Points[i].X >= 24)
                                {
                                    draggedTime = 24;
                                }
                                if (ci.Points[i].X <= 0)
                                {
                                    draggedTime = 0;
                                }
                                if (draggedTime == 0)
                                {
                                    ci.Points[0].X = 0;
                                }
                                
                                if (this.CanChangeIntensity)
                                {
                                    float val = (float)(-((float)mouseLocation.Y - (float)verticalLineMax) * 100.0f / (float)H + 100.0f);
                                    if (this.Dimmable)
                                    {
                                        // Clamped to 0..1 here so the value stays in range while
                                        // the drag is under way.
                                        ci.Points[i].Y = Math.Max(Math.Min((val / 100.0f), 1.0f), 0.0f);
                                    }
                                    else
                                    {
                                        ci.Points[i].Y = (val > 50) ? 1 : 0;
                                    }
                                }
                            }
                            // Same rollback as in Chart_MouseUp.
                            if (!CheckPointPos(ci.Points, i, tempTimeDraggedStart))
                            {
                                ci.Points[i].X = tempTimeDraggedStart;
                            }
                            
                            CheckPointPos(ref mouseLocation);
                            if (ci.Points[i].X == 0)
                            {
                                draggedTime = 0;
                            }
                            // Keeps the curve's ends equal: any point at X 24 takes the intensity
                            // of the point now at X 0 and is selected with it.
                            if (ci.Points[i].X == 0)
                            {
                                foreach (ChartPoint cpoint in ci.Points)
                                {
                                    if (cpoint.X == 24)
                                    {
                                        cpoint.Y = ci.Points[i].Y;
                                        cpoint.Select = true;
                                    }
                                }
                            }
                            break;
                        }
                    }
                }
                // Raised on every move of a drag, not only when it ends.
                OnChartChanged(this, new EventArgs());
                Refresh();
            }
            // Moving corner of the rubber band; the repaint draws it through DrawSelect.
            if (mouseIsDownSelect)
            {
                mousePosition.X = e.X;
                mousePosition.Y = e.Y;
                Refresh();
            }
            // Runs on every move, dragging or not, so the tooltip follows whatever point is under
            // the pointer.
            ShowTip(chartList, new Point(e.X, e.Y));            
        }


        /// <summary>
        /// A left press inside the plot grabs the point under the pointer, adds a point on empty
        /// space, or starts a rubber band. Any accepted press records mousePosition for the context
        /// actions.
        /// </summary>
        private void Chart_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Presses outside the plot rectangle (W and H rounded) are ignored before anything is
            // recorded.
            if (e.Y < ChartStart.Y || e.Y > ChartStart.Y + (int)(H + 0.5f) ||
                e.X < ChartStart.X || e.X > ChartStart.X + (int)(W + 0.5f))
            {
                return;
            }
            if (readonlyMode)
            {
                return;
            }

            mousePosition.X = e.X;
            mousePosition.Y = e.Y;
            mouseSelectPosition = mousePosition;

            int select_count = 0;

            // A left press drops every earlier selection and mark.
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                foreach (ChartItem ci in chartList)
                {
                    foreach (ChartPoint cpoint in ci.Points)
                    {
                        if (cpoint.Select)
                            select_count++;

                        cpoint.Select = false;
                        cpoint.Marked = false;
                    }
                }
            }

            // Adds a point on empty space; if the snapped point lands in the hit box below, the
            // same press also grabs it for dragging.
            if (!IsPointNear(chartList, new Point(e.X, e.Y)) && leftClickAddPoint && e.Button == System.Windows.Forms.MouseButtons.Left && !this.TimelineLocked)
            {
                AddPoint(chartList, mousePosition);
            }
            
            for (int i = 0; i < chartList.Count; i++)
            {
                ChartItem ci = this.chartList[i];
                // Select is cleared here for every button, so a right press also drops the
                // selection.
                Point[] p = new Point[ci.Points.Count];
                Point mouseLocation;
                mouseLocation = new Point(e.X, e.Y);
                                                                        //initial value
                for (int j = 0; j < ci.Points.Count; j++)
                    ci.Points[j].Select = false;
                                                                        //drawing points on the graph	
                for (int j = 0; j < ci.Points.Count; j++)
                {
					p[j].X = (int)Math.Round((double)((float)((float)ci.Points[j].X - minX) * stepx + ChartStart.X), 0);
                    float val = (float)100.0f * (float)ci.Points[j].Y;
                    p[j].Y = (int)Math.Round((double)(verticalLineMax + (float)H * (100.0f - val) / 100.0f));
                }
																		//pick the select point
                for (int index = 0; index < ci.Points.Count; index++)
                {
                    // Hit box: the pointer must lie strictly between 4 pixels before and 5 pixels
                    // after the point on both axes, that is from -3 to +4 pixels.
                    if (mouseLocation.X > p[index].X - 4 && mouseLocation.X < p[index].X + 5
                        && mouseLocation.Y > p[index].Y - 4 && mouseLocation.Y < p[index].Y + 5)
                                                                                    //the Select button is left key
                        if (e.Button == System.Windows.Forms.MouseButtons.Left)
                        {
                            // From here on, mouse moves drag this point.
                            mouseIsDownMoved = true;
                            ci.Points[index].Select = true;
                            draggedTime = ci.Points[index].X;
                            ci.Points[index].Select = true;
                                
                            startMultiSelect.X = p[index].X;
                            startMultiSelect.Y = p[index].Y;
                            // Grabbing the point at 0 also selects the one at 24, and the other
                            // way round, so the drag handles the pair together.
                            if (ci.Points[index].X == 0)
                            {
                                foreach (ChartPoint cpoint in ci.Points)
                                {
                                    if (cpoint.X == 24)
                                    {
                                        cpoint.Select = true;
                                        break;
                                    }
                                }
                            }
                            else if (ci.Points[index].X == 24)
                            {
                                foreach (ChartPoint cpoint in ci.Points)
                                {
                                    if (cpoint.X == 0)
                                    {
                                        cpoint.Select = true;
                                        break;
                                    }
                                }
                            }
                            // Reports the grabbed point's time as a TimeSpan (8.5 hours becomes
                            // 08:30) and its intensity.
                            OnPointSelected(this, new SelectPointEventArgs(TimeSpan.FromHours(ci.Points[index].X), ci.Points[index].Y));
                            break;
                        }
                }

                // A left press that grabbed nothing starts a rubber band anchored here.
                if (e.Button == System.Windows.Forms.MouseButtons.Left && !mouseIsDownMoved)
                {
                    mouseIsDownSelect = true;
                    mouseSelectPosition = new Point(e.X, e.Y);
                }
            }
            
        }

		/// <summary>
		/// paints the chart area
		/// </summary>
		protected override void OnPaint(PaintEventArgs pe)
		{
			//Don't use the pe.graphics - you must use the ManagedGraphics buffer
			if (ManagedBackBuffer == null) return; // Mono paints while the constructor creates the handle, before the buffer exists
			// PaintLineChart recomputes the layout from the current size before drawing, and the
			// finished buffer is then copied to the screen in one step.
			PaintLineChart(ManagedBackBuffer.Graphics);
			ManagedBackBuffer.Render(pe.Graphics);
		}

        #region resizing

        /// <summary>
        /// modify the size of the chart
        /// </summary>
        private void label_Resize_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Only while the left button is held: the new size comes from the screen cursor
            // position relative to the parent's Location and this control's Left and Top,
            // corrected by the offset stored on press.
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                Point np = Control.MousePosition;
                np.Offset(mouseOffset.X, mouseOffset.Y);

                this.Width = np.X - this.Parent.Location.X - this.Left - mouseOffset.X;
                this.Height = np.Y - this.Parent.Location.Y - this.Top + mouseOffset.Y;
                // The previous buffer is disposed and a new one allocated for the new client area,
                // as in Chart_Resize.
                GraphicManager.MaximumBuffer = new System.Drawing.Size(this.Width + 1, this.Height + 1);

                if (ManagedBackBuffer != null)
                {
                    ManagedBackBuffer.Dispose();
                }
                ManagedBackBuffer = GraphicManager.Allocate(this.CreateGraphics(), this.ClientRectangle);
                Refresh();
            }
        }

        /// <summary>
        /// drag the scale
        /// </summary>
        private void label_Resize_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Y is stored negated; label_Resize_MouseMove adds the offset to the cursor position
            // and then corrects for it.
            mouseOffset = new Point(e.X, -e.Y);
        }
        
        #endregion

        #region mutators
        /// <summary>
        /// Determines if to draw vertical lines
        /// </summary>
        public bool VerticalLines
        {
            // Read on the next paint; setting it does not repaint.
            get { return VLines; }
            set { VLines = value; }
        }
        /// <summary>
        /// Determines if to draw horizontal lines
        /// </summary>
        public bool HorizontalLines
        {
            get { return HLines; }
            set { HLines = value; }
        }
        
		/// <summary>
		/// title for the chart
		/// </summary>
		public string ChartTitle
		{
			get{return chartTitle;}
			set {chartTitle = value;}
		}
		/// <summary>
		/// title for the x axis
		/// </summary>
		public string XAxisTitle
		{
			get{return xAxisTitle;}
			set{xAxisTitle = value;}
		}
		/// <summary>
		/// title for the y axis
		/// </summary>
		public string YAxisTitle
		{
			// Drawn above the y axis together with YAxisUnit, and only when not empty.
			get{return yAxisTitle;}
			set{yAxisTitle = value;}
		}
        #endregion

		/// <summary>
		/// draw function
		/// </summary>
		private void PaintLineChart(Graphics graph)
        {
            // ChangeAxis refreshes W, H, stepx, stepy and verticalLineMax; when no item has a
            // point it returns false and only the empty frame, grid and marker are drawn.
            if (!ChangeAxis(chartList))
            {
                // Stored first because DrawGrids and DrawSelect draw through this field.
                graphics = graph;

                graph.Clear(this.ChartAreaBackgroundColor);

                Pen rectPen;
                rectPen = new Pen(SystemColors.ControlDarkDark, 2.0F);
                Rectangle chartRect = new Rectangle(ChartStart.X, ChartStart.Y, (int)W, (int)H);
                graph.DrawRectangle(rectPen, chartRect);

                // The working style fills the plot with backgroundColor and shades the playable
                // frame over it.
                if (workingTime)
                {
                    using (SolidBrush backgroundBrush = new SolidBrush(this.backgroundColor))
                    {
                        graph.FillRectangle(backgroundBrush, chartRect);
                    }
                    DrawPlayableArea(graph, this.playableBackgroundColor);
                }
                else
                {
                    graph.FillRectangle(Brushes.White, chartRect);
                }

                // Left and bottom axes are drawn over the fill.
                graph.DrawLine(rectPen, new Point(ChartStart.X, ChartStart.Y), new Point(ChartStart.X, (int)(H + ChartStart.Y)));
                graph.DrawLine(rectPen, new Point(ChartStart.X, (int)(H + ChartStart.Y)), new Point((int)(W + ChartStart.X + 1), (int)(H + ChartStart.Y)));

                // Also adjusts displayIntensityGrid, stepy and displayTimelineGrid, and may raise
                // TimelineSettingsChanged.
                DrawGrids(graph, Color.LightGray);

                TimeSpan tsZero = new TimeSpan(0, 0, 0);
                if (playTime > tsZero)
                {
                    DrawMarker(graph, playTime);
                }

                rectPen.Dispose();

                return;
            }
            graphics = graph;			

			graph.Clear(this.ChartAreaBackgroundColor);
			
			Pen pen;			
			pen = new Pen(SystemColors.ControlDarkDark, 2.0F);
														//chart rectangle
			Rectangle rect = new Rectangle(ChartStart.X, ChartStart.Y, (int)W, (int)H);
			graph.DrawRectangle(pen, rect);

			if (workingTime)
			{
				using (SolidBrush backgroundBrush = new SolidBrush(this.backgroundColor))
				{
					graph.FillRectangle(backgroundBrush, rect);
				}
				DrawPlayableArea(graph, this.playableBackgroundColor);
			}
			else
			{
				graph.FillRectangle(Brushes.White, rect);
			}
															//coordinate axis
			graph.DrawLine(pen,new Point(ChartStart.X, ChartStart.Y), new Point(ChartStart.X, (int)(H + ChartStart.Y)));
			graph.DrawLine(pen, new Point(ChartStart.X, (int)(H + ChartStart.Y)), new Point((int)(W + ChartStart.X + 1), (int)(H + ChartStart.Y)));

			bool haveValue = false;
															//draw gridlines
			DrawGrids(graph, Color.LightGray);
			
			// Kept so the clip can be restored after the curves, the band and the marker.
			Region regionBak = graph.Clip;
			// 裁剪区域，不然误差修正后点靠墙过去会干扰,就出边框了
			graph.Clip = new Region(new Rectangle(ChartStart.X, ChartStart.Y - 3, (int)W, (int)H + 6));

			// Each item gets a new brush in lineColor; how the curve looks is left to
			// ChartItem.Draw.
			foreach  (ChartItem ci in chartList)
			{
				SolidBrush sbrush;
				sbrush = new SolidBrush(lineColor);
				using (sbrush)
				{
					// 绘制折线图，会绘制点
					ci.Draw(graph, showPoints, sbrush, this.maxYValue);
				}
				haveValue = true;
			} // foreach

			
			if(!haveValue)
			{
				using (Font font = new Font(FontFamily.GenericSansSerif, 12.0F))
				{
					graph.DrawString("Insufficient Data to Display", font,chartTitleColor,60+ChartStart.Y,ChartStart.Y +40);
				}
				pen.Dispose();
				return;
			}

			// The rubber band is drawn after the curves so it stays on top.
			DrawSelect(graph);

			TimeSpan ts = new TimeSpan(0, 0, 0);
			if (playTime > ts)
			{
				DrawMarker(graph, playTime);
			}

			graph.Clip.Dispose();
			graph.Clip = regionBak;

			// Keeps the resize handle, hidden unless made visible, in the bottom-right corner.
			label_Resize.Left = this.Width - label_Resize.Width;
			label_Resize.Top = this.Height - label_Resize.Height;

			pen.Dispose();
		}

        /// <summary>
        /// Derives the plot layout from the control size and the point data and stores it in fields
        /// shared by drawing and mouse code. Returns whether any item has at least one point.
        /// </summary>
        private bool ChangeAxis(ChartList chartList)
        {
            // With the designer size of 320 by 200: W = 320 - 50 = 270 and H = 200 - 38 = 162.
            W = this.Width - (ChartStart.X + 20);
            H = this.Height - 38;
            stepx = 1.0f;
            stepy = 1.0f;
            verticalLineMax = 0;

            min_x = 0;
            max_x = 0;
            min_val = 0;
            max_val = 0;

            foreach (ChartItem ci in chartList)
            {   // 日期
                for (int i = 0; i < ci.Points.Count; i++)
                {
                    if (min_x > ci.Points[i].X)
                    {
                        min_x = (float)ci.Points[i].X;
                    }
                    if (max_x < ci.Points[i].X)
                    {
                        max_x = (float)ci.Points[i].X;
                    }
                }

                // 亮度
                for (int i = 0; i < ci.Points.Count; i++)
                {
                    if (min_val > ci.Points[i].Y)
                    {
                        min_val = (float)ci.Points[i].Y;
                    }
                    if (max_val < ci.Points[i].Y)
                    {
                        max_val = (float)ci.Points[i].Y;
                    }
                }
            }

            // 计算合理的间距
            stepy = H / displayIntensityGrid;

            // 计算点到屏幕的坐标
            verticalLineMax = (int)Math.Round((double)(H + ChartStart.Y - displayIntensityGrid * stepy), 0);
            

            // Counts items with at least one point; zero makes the method return false.
            int validItem = 0;

            foreach (ChartItem ci in chartList)
            {
                if (ci.Points.Count > 0)
                {
                    if ((float)(max_x - (int)max_x) > 0)
                    {
                        horizontalMax = (int)max_x + 1;
                    }
                    else
                    {
                        horizontalMax = (int)max_x;
                    }

                    if (horizontalMax == 0)
                    {
                        horizontalMax = 1;
                    }

                    stepx = W / horizontalMax;
                    
                    validItem++;
                }
            }
            if ((int)maxHorizontalValue > horizontalMax)
            {
                if ((float)(maxHorizontalValue - (int)maxHorizontalValue) > 0)
                {
                    horizontalMax = (int)maxHorizontalValue + 1;
                }
                else
                {
                    horizontalMax = (int)maxHorizontalValue;
                }
            }
            if (horizontalMax == 0)
            {
                horizontalMax = (int)Math.Round(maxX, 0);
            }
            if (horizontalMax < playTime.TotalHours + 1)
            {
                horizontalMax = (int)playTime.TotalHours + 1;
            }

            // The axis length DrawGrids uses is maxX rounded, 24 by default.
            horizontalMax = (int)Math.Round(maxX, 0);

            // Pixels per hour over the whole span: 270 / (24 - 0) = 11.25; when maxX equals minX
            // the result is infinite, which the Draw*Area helpers replace.
            stepx = W / (float)(maxX - minX);

            if (validItem == 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Fills the working range, clipped to minX..maxX, with the given colour as a band over the
        /// plot height.
        /// </summary>
        private void DrawWorkingArea(Graphics graph, Color color)
        {
            Pen pen = new Pen(color, 1);
            float wStart = (float)workingTimeFrom.TotalHours;
            float wEnd = (float)workingTimeTo.TotalHours;

            // modify the color of range,if out of the maxX or minX, adjust
            if (wStart < minX)
            {
                wStart = minX;
            }
            if (wEnd > maxX)
            {
                wEnd = maxX;
            }

            // An infinite or NaN stepx is replaced by a fixed large value so the rectangle can
            // still be computed; the replacement stays in the field.
            if (float.IsInfinity(this.stepx) || float.IsNaN(this.stepx))
            {
                this.stepx = 640800;
            }

            // Example with stepx 11.25 and a range of 8 to 20 hours: x1 = 90 + 30 = 120 and x2 =
            // 225 + 30 = 255, so the band is 134 pixels wide.
            int x1 = (int)Math.Round((double)(float)((float)(wStart - minX) * stepx + ChartStart.X), 0);
            int x2 = (int)Math.Round((double)(float)((float)(wEnd - minX) * stepx + ChartStart.X), 0);


            // draw rectangle maybe the X axsil is  24 while the max Playable time is exeed the 24, adjust the backgroundColor
            Rectangle rect = new Rectangle(x1, ChartStart.Y, x2 - x1 - 1, (int)H - 1);

            graph.DrawRectangle(pen, rect);
            using (SolidBrush brush = new SolidBrush(color))
            {
                graph.FillRectangle(brush, rect);
            }
            pen.Dispose();

        }

        /// <summary>
        /// Same computation as DrawWorkingArea, for the playable frame; PaintLineChart calls it
        /// when workingTime is on.
        /// </summary>
        private void DrawPlayableArea(Graphics graph, Color color)
        {
            Pen pen = new Pen(color, 1);
            float wStart = (float)playableFrameFrom.TotalHours;
            float wEnd = (float)playableFrameTo.TotalHours;

            // modify the color of range,if out of the maxX or minX, adjust
            if (wStart < minX)
            {
                wStart = minX;
            }
            if (wEnd > maxX)
            {
                wEnd = maxX;
            }

            if (float.IsInfinity(this.stepx) || float.IsNaN(this.stepx))
            {
                this.stepx = 640800;
            }

            int x1 = (int)Math.Round((double)(float)((float)(wStart - minX) * stepx + ChartStart.X), 0);
            int x2 = (int)Math.Round((double)(float)((float)(wEnd - minX) * stepx + ChartStart.X), 0);


            // draw rectangle maybe the X axsil is  24 while the max Playable time is exeed the 24, adjust the backgroundColor
            Rectangle rect = new Rectangle(x1, ChartStart.Y, x2 - x1 - 1, (int)H - 1);

            graph.DrawRectangle(pen, rect);
            using (SolidBrush brush = new SolidBrush(color))
            {
                graph.FillRectangle(brush, rect);
            }
            pen.Dispose();

        }

        /// <summary>
        /// Draws the intensity grid and labels, the y title and unit, the time grid and the time
        /// labels. It first coarsens either grid when too dense, writes the coarser setting back to
        /// displayIntensityGrid or displayTimelineGrid, and raises TimelineSettingsChanged.
        /// </summary>
        private void DrawGrids(Graphics graph, Color color)
        {
            float hs = H;
            float hw = hs / (displayIntensityGrid);
            float scale = 1.0F;
            // Rows under 8 pixels divide the row count by 8 / hw. Example H 40 with 10 rows: hw 4,
            // scale 2, rows become 5 and hw 8; the second check finds 8 enough, raises
            // TimelineSettingsChanged and resets scale to 1.
            if (hw < 8)
            {
                scale = (float)(8.0F / hw);
            }

            displayIntensityGrid = (int)Math.Round((float)displayIntensityGrid / (float)scale);
            hw = hs / displayIntensityGrid;
            // stepy is kept equal to the row height because the label thinning below reads it.
            stepy = H / displayIntensityGrid;
            if (hw < 8)
            {
                scale = (float)(8.0F / hw);
            }
            else
            {
                if (scale != 1.0F)
                {
                    OnTimelineSettingsChanged(this, new EventArgs());

                    scale = 1.0F;
                }
            }
            displayIntensityGrid = (int)Math.Round((float)displayIntensityGrid / (float)scale);
            hw = hs / displayIntensityGrid;
            stepy = H / displayIntensityGrid; // recalculate stepy


            // Lines at the inner row boundaries; the frame already draws the bottom edge.
            for (float xj = hw; xj < hs; xj += hw)
            {
                if (HLines)
                {
                    using (Pen pen = new Pen(Color.LightGray))
                    {
                        graph.DrawLine(pen,
                            new Point(ChartStart.X + 1,
                                      (int)Math.Round((H + ChartStart.Y - xj), 0)),
                            new Point((int)Math.Round((W + ChartStart.X - 1), 0),
                                      (int)Math.Round((H + ChartStart.Y - xj), 0)));
                    }
                }
            }

            // Labels run from 0 at the bottom to the top; rounding i lets the last one through
            // despite float drift.
            for (float i = 0.0F; (float)Math.Round((double)i, 0) <= hs; i += hw)
            {
                if (HLines)
                {
                    // Percent of the height: with H 162 and 10 rows the labels are 0, 10 ... 100,
                    // and a MaxYValue of 5 turns 50 into 2.5.
                    int yi = (int)Math.Round((float)(i * 100.0F / hs), 0);
                    double yi1 = 0.0D;
                    if (!this.maxYValue.HasValue)
                    {// 缺省显示精确
                        yi1 = yi;
                    }
                    else
                    {
                        yi1 = this.maxYValue.Value * yi * 0.01;
                    }

                    string yText = "";

                    // Fewer decimals for larger values: 0.25 prints as 0.25, 2.5 as 2.5 and 50 as
                    // 50.
                    if (yi1 < 1)
                    {
                        yText = yi1.ToString("0.00");
                    }
                    else
                    {
                        if (yi1 < 10)
                        {
                            yText = yi1.ToString("0.0");
                        }
                        else
                        {
                            yText = yi1.ToString("0");
                        }
                    }

                    SizeF yTextSize = graph.MeasureString(yText, this.Font);
                    // Right-aligned 5 pixels left of the axis and centred vertically on its row
                    // line.
                    graph.DrawString(yText, this.Font, Brushes.Black,
                        ChartStart.X - 5 - yTextSize.Width,
                        H + ChartStart.Y - i - yTextSize.Height / 2);

                    // Short rows skip labels: under 10 pixels every second row is labelled, under
                    // 4 every fourth, under 2 every eighth, under 1 every sixteenth.
                    if (stepy < 10) i += hw;
                    if (stepy < 4) i += 2 * hw;
                    if (stepy < 2) i += 4 * hw;
                    if (stepy < 1) i += 8 * hw;
                }
            }

            // H + ChartStart.Y - hs is the top of the plot, so title and unit are drawn 18 pixels
            // above it.
            if (yAxisTitle != "")
            {
                using (Font font = new Font(FontFamily.GenericSansSerif, 8.0F, FontStyle.Bold))                
                {
                    graph.DrawString(yAxisTitle, font, yAxisTitleColor, ChartStart.X - 30, H + ChartStart.Y - hs - 18);
                }
                using (Font font = new Font(FontFamily.GenericSansSerif, 8.0F))
                {
                    graph.DrawString(yAxisUnit, font, yAxisTitleColor, ChartStart.X - 20, H + ChartStart.Y - hs - 18);
                }
            }



            if (scale != 1.0F)
            {
                OnTimelineSettingsChanged(this, new EventArgs());
            }

            float ts = (float)displayTimelineGrid.TotalHours;
            // Pixels between time grid lines; with stepx 11.25 and the default one-hour grid this
            // is 11.25, so no scaling happens.
            float thr = stepx * ts;

            scale = 1.0F;
            // Under 4 pixels the grid's minutes are multiplied by 4 / thr and the TimeSpan
            // rebuilt, carrying the whole hours and seconds over unchanged.
            if (thr < 4)
            {
                scale = (float)(4.0F / thr);
            }
            displayTimelineGrid = new TimeSpan((int)displayTimelineGrid.TotalHours, (int)Math.Round((float)(scale * displayTimelineGrid.Minutes), 0), displayTimelineGrid.Seconds);
            ts = (float)displayTimelineGrid.TotalHours + (float)displayTimelineGrid.Minutes / 60f + (float)displayTimelineGrid.Seconds / 3600f;

            // Vertical lines are skipped at 0 and where they would fall on the right border; each
            // runs from just above the bottom axis up to verticalLineMax.
            for (float i = 0; i < (float)(horizontalMax - minX); i += ts)
            {
                if (VLines && i > 0
                    && (int)Math.Round((float)(i * stepx + ChartStart.X), 0) != (int)Math.Round((float)(ChartStart.X + W), 0))
                {
                    using (Pen pen = new Pen(Color.LightGray, 1))
                    {
                        // Draws through the graphics field, which PaintLineChart set to the same
                        // Graphics as graph.
                        graphics.DrawLine(pen,
                            new Point((int)Math.Round((float)((float)((float)i) * stepx + ChartStart.X), 0),
                            (int)Math.Round((H + ChartStart.Y - 2), 0)),
                            new Point((int)Math.Round((float)((float)((float)i) * stepx + ChartStart.X), 0),
                            verticalLineMax));
                    }
                }
            }

            for (float i = 0.0f; i <= (float)(horizontalMax - minX); i += ts)
            {
                // Labels as hours:minutes: for 1.5 hours yj is 1, mm is 5400 seconds and ss is 30,
                // giving 01:30.
                int yj = (int)(i + minX);

                int mm = (int)Math.Round((float)((i + minX) * 3600f), 0);
                int ss = (int)Math.Round((mm - yj * 3600f) / 60.0f, 0);
                // Rounding can give 60 minutes; 1.9999 hours yields 7200 seconds and ss 60,
                // carried into the next hour as 02:00.
                if (ss == 60)
                {
                    yj += 1;
                    ss = 0;
                }
                string txt = yj.ToString("00") + ":" + ss.ToString("00");
                SizeF txtSize = graph.MeasureString(txt, Font);
                graph.DrawString(txt, this.Font, Brushes.Black, (float)((float)((float)i) * stepx + ChartStart.X - txtSize.Width / 2), (float)(H + ChartStart.Y + 11 - txtSize.Height / 2));

                // With vertical lines on, labels are thinned: at 11.25 pixels per hour the step
                // becomes 4 hours, so labels read 00:00, 04:00 ... 24:00.
                if (VLines)
                {
                    if (stepx * ts < 30) i += 1 * ts;
                    if (stepx * ts < 15) i += 2 * ts;
                    if (stepx * ts < 8) i += 4 * ts;
                    if (stepx * ts < 4) i += 8 * ts;
                }
            }

            if (scale != 1.0F)
            {
                OnTimelineSettingsChanged(this, new EventArgs());
            }
        }

		/// <summary>
		/// Draws a red vertical line at point.X over the plot height as two segments, one from the
		/// bottom to just above point.Y and one from the top to just below it, overlapping around
		/// point.Y.
		/// </summary>
		private void DrawMarker(Graphics graph, Point point)
		{
			Pen pen;
			pen = new Pen(Color.Red, 1F);
			graph.DrawLine(pen, point.X, 
				(int)(verticalLineMax - 1 + H), 
				point.X,
                point.Y - 2);

			graph.DrawLine(pen,
				point.X, verticalLineMax - 1,
				point.X,
                point.Y + 2);
			pen.Dispose();
		}

		
		/// <summary>
		/// Draws the play marker: the time is clamped into the working range and then into the
		/// playable frame, mapped with the hours-to-pixel formula and drawn as a red line over the
		/// full plot height.
		/// </summary>
		private void DrawMarker(Graphics graph, TimeSpan time)
		{
			if (time < workingTimeFrom)
			{
				time = workingTimeFrom;
			}
			if (time > workingTimeTo)
			{
				time = workingTimeTo;
			}
			// Applied last, so the playable frame wins where it disagrees with the working range.
			if (time < playableFrameFrom)
			{
				time = playableFrameFrom;
			}
			if (time > playableFrameTo)
			{
				time = playableFrameTo;
			}

			float xtime = (float)time.TotalHours;
			int x = (int)Math.Round((float)((float)((float)xtime - minX)
				* stepx + ChartStart.X), 0);

			Pen pen;
			pen = new Pen(Color.Red, 1F);
			graph.DrawLine(pen, x,
				(int)(verticalLineMax - 1f + H),
                x,
                (int)(verticalLineMax - 1f));
			pen.Dispose();
		}

		/// <summary>
		/// Draws the rubber band while one is in progress, normalised as in Chart_MouseUp but
		/// without the one-pixel slack.
		/// </summary>
		private void DrawSelect(Graphics graph)
		{
			if (mouseIsDownSelect)
			{
				int bX, bY, dX, dY;
				if (mouseSelectPosition.X < mousePosition.X)
				{
					bX = mouseSelectPosition.X;
				}
				else
				{
					bX = mousePosition.X;
				}
				if (mouseSelectPosition.Y < mousePosition.Y)
				{
					bY = mouseSelectPosition.Y;
				}
				else
				{
					bY = mousePosition.Y;
				}
				dX = Math.Abs(mouseSelectPosition.X - mousePosition.X);
				dY = Math.Abs(mouseSelectPosition.Y - mousePosition.Y);
				
				Rectangle rect = new Rectangle(bX, bY, dX, dY);
				using (Pen p = new Pen(Color.Black))
				{
					graphics.DrawRectangle(p, rect);
				}
			}
		}

		/// <summary>
		/// A 5 by 5 red square centred on the point.
		/// </summary>
		private void MarkPoint(Graphics graph, Point point)
		{
			Rectangle rect = new Rectangle(point.X - 2, point.Y - 2, 5, 5);
			Pen pen;
			pen = new Pen(Color.Red, 1F);
			graph.DrawRectangle(pen, rect);
			pen.Dispose();
		}

        /// <summary>
        /// Inserts a point at pixel position p into the curve it belongs to, keeping points in X
        /// order, then snaps it with CheckPointPos and removes it again if that fails. Returns
        /// whether the point was kept, and raises ChartChanged only then.
        /// </summary>
        private bool AddPoint(ChartList chartList, Point p)
        {
            if(!editable)
                return false;
            
			// Rejects only positions both left of and above the plot, or both right of and below
			// it.
			if (p.X < ChartStart.X && p.Y < ChartStart.Y || 
                p.X > ChartStart.X + (int)W && p.Y > ChartStart.Y + (int)H)
            {
                return false;
            }
            float xTmp, yTmp;

            int indexChart = 0;
			xTmp = (float)((p.X - ChartStart.X) / stepx);
			xTmp += minX;
            // Same pixel-to-data conversion as the drag code; non-dimmable values become 0 or 1 at
            // the halfway mark.
            float valTmp = (float)(-((float)p.Y - (float)verticalLineMax) * 100.0f / (float)H + 100.0f);
            yTmp = (float)(valTmp / 100.0f);
            if (!Dimmable)
            {
                if (yTmp < 0.5)
                {
                    yTmp = 0;
                }
                else
                {
                    yTmp = 1;
                }
            }

            // Picks the last item whose span contains the new X or ends before it; if none does,
            // item 0 is used.
            for (int i = 0; i < chartList.Count; i++)
            {
                if ((float)xTmp > chartList[i].Points[0].X
                    && (float)xTmp < chartList[i].Points[chartList[i].Points.Count - 1].X)
                {
                    indexChart = i;
                }
                else if ((float)xTmp > chartList[i].Points[chartList[i].Points.Count - 1].X)
                {
                    indexChart = i;
                }
            }

            int indexPoint = -1;
            if (chartList.Count > 0)
            {
                // The item is rebuilt as the points before the new X, then the new point, then the
                // rest. With X values 0, 6, 12 and a new X of 8, indexPoint ends at 1, the new
                // point goes to index 2 and 12 follows.
                ChartPointList cp2 = new ChartPointList(chartList[indexChart].Points);
                chartList[indexChart].Points.Clear();
                for (int i = 0; i < cp2.Count; i++)
                {
                    if ((float)cp2[i].X < xTmp)
                    {
                        chartList[indexChart].Points.Add(cp2[i]);
                        indexPoint = i;
                    }
                }
                chartList[indexChart].Points.Add(new ChartPoint(xTmp, yTmp, false, false));
				indexPoint += 1;
                // In an ascending list, indexPoint is now the index of the first former point not
                // before the new X.
                for (int i = indexPoint; i < cp2.Count; i++)
                {
                    chartList[indexChart].Points.Add(cp2[i]);
                }
            }
			else
			{// 如果列表里为空锁需要添加一个初始值
				// An empty chart gets a first item spanning minX to maxX holding only the new
				// point.
				chartList.Add(new ChartItem(this));
                chartList[indexChart].MinX = this.minX;
                chartList[indexChart].MaxX = this.maxX;
				chartList[indexChart].Points.Add(xTmp, yTmp);
                indexPoint = 0;               
			}
            // An oldPointX of -1 keeps the 0 and 24 end rule out of play; the point is removed
            // again if it would reach a neighbour.
            if (CheckPointPos(chartList[indexChart].Points, indexPoint, -1))
            {
                OnChartChanged(this, new EventArgs());
                return true;
            }
            chartList[indexChart].Points.RemoveAt(indexPoint);

            return false;
        }

		/// <summary>
		/// Removes the first point under p in each item, then every Marked point, and raises
		/// ChartChanged even when nothing was removed. The bounds test is the same as in AddPoint.
		/// </summary>
		private bool RemovePoint(ChartList chartList, Point p)
		{
			if (p.X < ChartStart.X && p.Y < ChartStart.Y ||
				p.X > ChartStart.X + (int)W && p.Y > ChartStart.Y + (int)H)
			{
				return false;
			}
			foreach (ChartItem ci in chartList)
			{
				Point[] pTmp = new Point[ci.Points.Count];
				                                //绘制每一个坐标点
				for (int i = 0; i < ci.Points.Count; i++)
				{
					pTmp[i].X = (int)Math.Round((double)((float)((float)(ci.Points[i].X - minX)) * stepx + ChartStart.X), 0);
					float val1 = (float)100.0f * (float)ci.Points[i].Y;
					pTmp[i].Y = (int)Math.Round((double)(verticalLineMax + (float)H * (100.0f - val1) / 100.0f));
				}

				// 寻找删除点
				for (int i = 0; i < ci.Points.Count; i++)
				{
					if (p.X > pTmp[i].X - 4 && p.X < pTmp[i].X + 5
						&& p.Y > pTmp[i].Y - 4 && p.Y < pTmp[i].Y + 5) //the Select button is left key
					{
						ci.Points.RemoveAt(i);
						// Setting i to Count ends the search after the first hit.
						i = ci.Points.Count;

					}
				}
                //find cuted points
                List<ChartPoint> removeList = new List<ChartPoint>();
                // Marked points are collected first and removed afterwards, so the scan is not
                // disturbed by the list shrinking.
                for (int i = 0; i < ci.Points.Count; i++)
                {
                    if (ci.Points[i].Marked)
                    {
                        removeList.Add(ci.Points[i]);
                    }
                }
                foreach (ChartPoint pTmp2 in removeList)
                {
                    ci.Points.Remove(pTmp2);
                }
			}
            OnChartChanged(this, new EventArgs());

			return true;

		}

        /// <summary>
        /// Locks the point under p and every Marked point in each item; locked points are left
        /// alone by drags.
        /// </summary>
        private void LockPoint(ChartList points, Point p)
		{
			foreach (ChartItem ci in chartList)
			{
				Point[] pTmp = new Point[ci.Points.Count];
															//绘制每一个坐标点
				for (int i = 0; i < ci.Points.Count; i++)
				{
					pTmp[i].X = (int)Math.Round((double)((float)((float)(ci.Points[i].X - minX)) * stepx + ChartStart.X), 0);
					float val1 = (float)100.0f * (float)ci.Points[i].Y;
					pTmp[i].Y = (int)Math.Round((double)(verticalLineMax + (float)H * (100.0f - val1) / 100.0f));
				}

				// Set when a point at X 0 or 24 is locked, so both ends are locked together.
				bool isTiming = false;

				// find lock point
				for (int i = 0; i < ci.Points.Count; i++)
				{
					if (p.X > pTmp[i].X - 4 && p.X < pTmp[i].X + 5
						&& p.Y > pTmp[i].Y - 4 && p.Y < pTmp[i].Y + 5) 
					{//the Select button is left key

						ci.Points[i].Locked = true;
						if (ci.Points[i].X == 0 || ci.Points[i].X == 24)
							isTiming = true;

						i = ci.Points.Count;

					}
				}
				
				for (int index = 0; index < ci.Points.Count; index++)
				{
					if (ci.Points[index].Marked)
					{
						ci.Points[index].Locked = true;
						if (ci.Points[index].X == 0 || ci.Points[index].X == 24)
							isTiming = true;
					}
				}

				if (isTiming)
				{
					for (int i = 0; i < ci.Points.Count; i++)
					{
						if (ci.Points[i].X == 0 || ci.Points[i].X == 24)
							ci.Points[i].Locked = true;
					}
				}
			}
            
            OnChartChanged(this, new EventArgs());
		}

        /// <summary>
        /// Locks every point of every item, which stops all drags, and raises ChartChanged.
        /// </summary>
        private void LockTimeline(ChartList chartList)
        {
            foreach (ChartItem ci in chartList)
            {
                for (int i = 0; i < ci.Points.Count; i++)
                {
                    ci.Points[i].Locked = true;
				}
			}

            OnChartChanged(this, new EventArgs());
        }


		/// <summary>
		/// Mirror of LockPoint: unlocks the point under p and the Marked points, and unlocks both
		/// ends together when either is involved.
		/// </summary>
		private void UnlockPoint(ChartList chartList, Point p)
		{
			foreach (ChartItem ci in chartList)
			{
				Point[] pTmp = new Point[ci.Points.Count];


				// 绘制每一个坐标点
				for (int i = 0; i < ci.Points.Count; i++)
				{
					pTmp[i].X = (int)Math.Round((double)((float)((float)(ci.Points[i].X - minX)) * stepx + ChartStart.X), 0);
					float val1 = (float)100.0f * (float)ci.Points[i].Y;
					pTmp[i].Y = (int)Math.Round((double)(verticalLineMax + (float)H * (100.0f - val1) / 100.0f));
				}

				bool isTiming = false;
				for (int i = 0; i < ci.Points.Count; i++)
				{
					if (p.X > pTmp[i].X - 4 && p.X < pTmp[i].X + 5
						&& p.Y > pTmp[i].Y - 4 && p.Y < pTmp[i].Y + 5) //the Select button is left key
					{
						ci.Points[i].Locked = false;
						if (ci.Points[i].X == 0 || ci.Points[i].X == 24)
							isTiming = true;
						i = ci.Points.Count;
					}
				}

				for (int index = 0; index < ci.Points.Count; index++)
				{
					if (ci.Points[index].Marked)
					{
						ci.Points[index].Locked = false;
						if (ci.Points[index].X == 0 || ci.Points[index].X == 24)
							isTiming = true;
					}
				}

				if (isTiming)
				{
					for (int i = 0; i < ci.Points.Count; i++)
					{
						if (ci.Points[i].X == 0 || ci.Points[i].X == 24)
							ci.Points[i].Locked = false;
					}
				}
			}

            OnChartChanged(this, new EventArgs());            
        }

        /// <summary>
        /// Clears Locked on every point and raises ChartChanged.
        /// </summary>
        private void UnlockTimeline(ChartList chartList)
        {
            foreach (ChartItem ci in chartList)
            {
                for (int i = 0; i < ci.Points.Count; i++)
                {
                    ci.Points[i].Locked = false;
                }
            }

            OnChartChanged(this, new EventArgs());
        }

        /// <summary>
        /// True when the first point under p in some item is locked; an unlocked hit only ends the
        /// search within that item.
        /// </summary>
        public bool IsLockedPoint(ChartList chartList, Point p)
        {
            foreach (ChartItem ci in chartList)
            {
                Point[] pTmp = new Point[ci.Points.Count];
                
                
                // 绘制每一个坐标点
                for (int i = 0; i < ci.Points.Count; i++)
                {
                    pTmp[i].X = (int)Math.Round((double)((float)((float)(ci.Points[i].X - minX)) * stepx + ChartStart.X), 0);
                    float val1 = (float)100.0f * (float)ci.Points[i].Y;
                    pTmp[i].Y = (int)Math.Round((double)(verticalLineMax + (float)H * (100.0f - val1) / 100.0f));
                }
                
                //pick the select point
                for (int i = 0; i < ci.Points.Count; i++)
                {
                    if (p.X > pTmp[i].X - 4 && p.X < pTmp[i].X + 5
                        && p.Y > pTmp[i].Y - 4 && p.Y < pTmp[i].Y + 5) //the Select button is left key
                    {
                        if (ci.Points[i].Locked)
                        {
                            return true;
                        }
                        else
                        {
                            i = ci.Points.Count;
                        }
                    }
                }
                
            }
            return false;
        }

        /// <summary>
        /// True when no point is unlocked, which includes a chart with no points at all.
        /// </summary>
        public bool IsLockedTimeline(ChartList chartList)
        {
            foreach (ChartItem ci in chartList)
            {
                for (int i = 0; i < ci.Points.Count; i++)
                {
                    if (!ci.Points[i].Locked)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

		/// <summary>
		/// Hit test used by the mouse code: true when p falls in the hit box of any point. It walks
		/// the ChartList property.
		/// </summary>
		public bool IsPointNear(ChartList chartList,Point p)
		{
			foreach (ChartItem ci in this.ChartList)
			{
				Point[] pTmp = new Point[ci.Points.Count];
				// 绘制每一个坐标点
				for (int i = 0; i < ci.Points.Count; i++)
				{
					pTmp[i].X = (int)Math.Round((double)((float)((float)(ci.Points[i].X - minX)) * stepx + ChartStart.X), 0);
					float val1 = (float)100.0f * (float)ci.Points[i].Y;
					pTmp[i].Y = (int)Math.Round((double)(verticalLineMax + (float)H * (100.0f - val1) / 100.0f));
				}
				//寻找选择点
				for (int i = 0; i < ci.Points.Count; i++)
				{
					if (p.X > pTmp[i].X - 4 && p.X < pTmp[i].X + 5
						&& p.Y > pTmp[i].Y - 4 && p.Y < pTmp[i].Y + 5)
					{
						return true;
					}
				}
			}
			return false;
		}

        /// <summary>
        /// Like IsPointNear, but on a hit replaces p with the screen position of that point.
        /// </summary>
        private bool GetNearPoint(ChartList chartList, ref Point p)
        {
            foreach (ChartItem ci in this.ChartList)
            {
                Point[] pTmp = new Point[ci.Points.Count];
                // 绘制每一个坐标点
                for (int i = 0; i < ci.Points.Count; i++)
                {
                    pTmp[i].X = (int)Math.Round((double)((float)((float)(ci.Points[i].X - minX)) * stepx + ChartStart.X), 0);
                    float val1 = (float)100.0f * (float)ci.Points[i].Y;
                    pTmp[i].Y = (int)Math.Round((double)(verticalLineMax + (float)H * (100.0f - val1) / 100.0f));
                }
                //寻找选择点
                for (int i = 0; i < ci.Points.Count; i++)
                {
                    if (p.X > pTmp[i].X - 4 && p.X < pTmp[i].X + 5
                        && p.Y > pTmp[i].Y - 4 && p.Y < pTmp[i].Y + 5)
                    {
                        p = pTmp[i];
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Hours as a float: 1 h 30 min gives 1.5.
        /// </summary>
        private float GetXFromTimeSpan(TimeSpan span)
        {
            return (float)(span.TotalSeconds / 3600.0);
        }

        /// <summary>
        /// Inverse of GetXFromTimeSpan: an hour is 36,000,000,000 ticks (10,000,000 per second), so
        /// 1.5 gives 54,000,000,000 ticks, that is 01:30:00.
        /// </summary>
        private TimeSpan GetTimeSpanForX(float x)
        {
            return TimeSpan.FromTicks((long)(36000000000.0 * x));
		}

        /// <summary>
        /// Validates the point at index after a move: clamps X into the grid-aligned range inside
        /// minX..maxX and Y into 0..1, rounds X to the nearest grid time, and accepts it only
        /// strictly between its neighbours. oldPointX is the X before the move; a point that was at
        /// 0 or 24 may not leave it. On false nothing is restored, so callers roll back X
        /// themselves.
        /// </summary>
        private bool CheckPointPos(ChartPointList points, int index, float oldPointX)
        {
            // A zero grid means no snapping; with a one-tick grid every time is a multiple, so X
            // is only converted to ticks and back.
            long gridTicks = snapTimelineGrid.Ticks;
            if (gridTicks <= 0)
            {
                gridTicks = 1;
            }
            // Edges in ticks, 3.6e10 per hour; the lower edge is rounded up and the upper edge
            // down to the grid so both are grid times. With a 15-minute grid, minX 0 and maxX 24
            // the range is 00:00 to 24:00.
            long minXTicks = (long)(minX * 3.6 * Math.Pow(10, 10));
            long maxXTicks = (long)(maxX * 3.6 * Math.Pow(10, 10));
            TimeSpan minTimeSpan = TimeSpan.FromTicks(minXTicks);
            if (minTimeSpan.Ticks % gridTicks > 0)
            {
                minTimeSpan = TimeSpan.FromTicks(minXTicks - minXTicks % gridTicks + gridTicks);
            }
            TimeSpan maxTimeSpan = TimeSpan.FromTicks(maxXTicks - (maxXTicks % gridTicks));

            if (points[index].X < GetXFromTimeSpan(minTimeSpan))
            {
                points[index].X = GetXFromTimeSpan(minTimeSpan);
            }
            if (points[index].X > GetXFromTimeSpan(maxTimeSpan))
            {
                points[index].X = GetXFromTimeSpan(maxTimeSpan);
            }

            points[index].Y = Math.Max(Math.Min(points[index].Y, 1.0f), 0.0f);

            TimeSpan pointValueTimeSpan = GetTimeSpanForX(points[index].X);
            TimeSpan finalPointTimeSpan;
            TimeSpan before;
            TimeSpan after;
            // Nearest grid time, halves rounding up: with a 15-minute grid 8.1 hours (08:06) is 6
            // minutes past 08:00, under half a step, so it becomes 08:00, while 08:08 would become
            // 08:15.
            if (pointValueTimeSpan.Ticks % gridTicks == 0)
            {
                finalPointTimeSpan = pointValueTimeSpan;
                before = pointValueTimeSpan;
                after = TimeSpan.FromTicks(pointValueTimeSpan.Ticks + gridTicks);
            }
            else
            {
                before = TimeSpan.FromTicks(pointValueTimeSpan.Ticks - pointValueTimeSpan.Ticks % gridTicks);
                after = before.Add(this.snapTimelineGrid);
                if (pointValueTimeSpan.Ticks - before.Ticks < gridTicks / 2)
                {
                    finalPointTimeSpan = before;
                }
                else
                {
                    finalPointTimeSpan = after;
                }
            }
            // Neighbours must stay strictly earlier and later; equal times are rejected too,
            // keeping X values unique and ascending.
            if (index > 0 && points[index - 1].X >= GetXFromTimeSpan(finalPointTimeSpan))
            {
                return false;
            }
            if (index < points.Count - 1 && points[index + 1].X <= GetXFromTimeSpan(finalPointTimeSpan))
            {
                return false;
            }
            points[index].X = GetXFromTimeSpan(finalPointTimeSpan);
            // The ends of the day are pinned: a point that started at 0 or 24 must end there.
            if (oldPointX == 0 || oldPointX == 24)
            {
                if (points[index].X != oldPointX)
                {
                    return false;
                }
            }
            return true;
        }
        
        /// <summary>
        /// Clamps a pixel position into the plot and onto valid data values, then converts it back
        /// to pixels.
        /// </summary>
        private void CheckPointPos(ref Point point)
        {
            if (point.X < ChartStart.X)
            {
                point.X = ChartStart.X + 1;
            }
            if (point.Y < ChartStart.Y)
            {
                point.Y = ChartStart.Y + 1;
            }
            if (point.X > ChartStart.X + (int)W)
            {
                point.X = ChartStart.X + (int)W;
            }
            if (point.Y > ChartStart.Y + (int)H)
            {
                point.Y = ChartStart.Y + (int)H;
            }

            float xTmp = (float)((point.X - ChartStart.X) / stepx);
            float yTmp;
            float valTmp = (float)(-((float)point.Y - (float)verticalLineMax) * 100.0f / (float)H + 100.0f);
            yTmp = (float)(valTmp / 100.0f);

            TimeSpan ts = new TimeSpan(0, 0, 0);
            // Time is held slightly short of maxX rounded, by a smaller margin without a snap grid
            // than with one.
            if (snapTimelineGrid == ts)
            {
                if (xTmp >= maxX)
                {
                    xTmp = (float)Math.Round(maxX, 0) - 0.00024999998f;
                }
            }
            else
            {
                if (xTmp >= maxX)
                {
                    xTmp = (float)Math.Round(maxX, 0) - 0.016666668f;
                }
            }

            if (xTmp < minX)
            {
                xTmp = minX;
            }

            if (yTmp > 1.0f)
            {
                yTmp = 1.0f;
            }
            if (yTmp < 0.0f)
            {
                yTmp = 0.00f;
            }
            
            point.X = (int)Math.Round((float)((float)xTmp * stepx + ChartStart.X), 0);
            valTmp = (float)100.0f * (float)yTmp;

            point.Y = (int)Math.Round((double)(verticalLineMax + (float)H * (100.0f - valTmp) / 100.0f), 0);
        }

		/// <summary>
		/// Shows the tooltip for the first point under p in each item, as hours:minutes:seconds and
		/// percent, or hours:minutes when a snap grid is set; with no hit the tooltip is left as it
		/// was.
		/// </summary>
		private void ShowTip(ChartList chartList, Point p)
		{
            // Overwrites the offset the resize handle also uses.
            mouseOffset = new Point(p.X, p.Y);
            foreach (ChartItem ci in chartList)
            {
                Point[] pTmp = new Point[ci.Points.Count];
                for (int i = 0; i < ci.Points.Count; i++)
                {
                    pTmp[i].X = (int)Math.Round((double)((float)((float)(ci.Points[i].X - minX)) * stepx + ChartStart.X), 0);
                    float val1 = (float)100.0f * (float)ci.Points[i].Y;
                    pTmp[i].Y = (int)Math.Round((double)(verticalLineMax + (float)H * (100.0f - val1) / 100.0f));
                }

                //pick the select point
                for (int i = 0; i < ci.Points.Count; i++)
                {
                    if (mouseOffset.X > pTmp[i].X - 4 && mouseOffset.X < pTmp[i].X + 5
                        && mouseOffset.Y > pTmp[i].Y - 4 && mouseOffset.Y < pTmp[i].Y + 5) //the Select button is left key
                    {
                       
                        // Example: X 8.2525 and Y 0.5 give hour 8, 29709 total seconds, m 15 and h
                        // 9 remaining seconds, shown as ( 08:15:09 | 50% ).
                        int val = (int)Math.Round((ci.Points[i].Y * 100), 0);
                        int hour = (int)ci.Points[i].X;
                        int h = (int)Math.Round((ci.Points[i].X * 3600), 0);
                        int m = (int)((h - hour * 3600f) / 60f);
                        h = h - hour * 3600 - m * 60;
                        if (snapTimelineGrid == TimeSpan.FromSeconds(0))
                        {
                            pointToolTip.SetToolTip(this, "( " + hour.ToString("00") + ":" + m.ToString("00") + ":" + h.ToString("00") + " | " + val.ToString() + "% )");
                        }
                        else
                        {
                            pointToolTip.SetToolTip(this, "( " + hour.ToString("00") + ":" + m.ToString("00") + " | " + val.ToString() + "% )");
                        }
                        pointToolTip.Active = true;
                        i = ci.Points.Count;
                    }
                }
            }
		}

		/// <summary>
		/// Renders the chart into a new bitmap of the control's size through PaintLineChart; the
		/// caller owns the bitmap. Because PaintLineChart stores its Graphics in the graphics
		/// field, that field refers to this bitmap's Graphics, disposed at the end of the using
		/// block, until the next OnPaint.
		/// </summary>
		private Bitmap GetImage()
		{
			Bitmap bmp = new Bitmap(this.Width, this.Height);
			using (Graphics graph = Graphics.FromImage(bmp))
			{
				graph.TranslateTransform(0, 0);
				this.PaintLineChart(graph);
			}
			return bmp;
		}

		/// <summary>
		/// Runs on a thread of its own because the clipboard needs a single-threaded apartment.
		/// </summary>
		private void ClipboardCopyThread()
		{
			Clipboard.SetImage(GetImage());
		}

		/// <summary>
		/// Does nothing until the chart has painted once; joining the STA thread puts the image on
		/// the clipboard before the call returns.
		/// </summary>
		public void Copy(bool isShowMessage)
		{
			if (graphics != null)
			{
				Thread staThread = new Thread(new ThreadStart(ClipboardCopyThread));
				staThread.SetApartmentState(ApartmentState.STA);
				staThread.Start();
				staThread.Join();
				if (isShowMessage)
				{
					MessageBox.Show("Image Copied to ClipBoard");
				}
			}
		}

		/// <summary>
		/// Saves the current line chart as bitmap.
		/// </summary>
		public void SaveAsBitmap()
		{
			// The format follows the 1-based filter index: 1 PNG, 2 GIF, 3 JPEG, 4 TIFF, 5 BMP.
			if (graphics != null)
			{
				SaveFileDialog fDialog = new SaveFileDialog();
				fDialog.Filter = "PNG Format (*.png)|*.png|Gif Format (*.gif)|*.gif|Jpeg Format (*.jpg)|*.jpg|Tiff Format (*.tif)|*.tif|Bmp Format (*.bmp)|*.bmp";
				if (fDialog.ShowDialog() == DialogResult.OK)
				{
					Stream fstream = fDialog.OpenFile();
					ImageFormat imgfmt = ImageFormat.Png;
					if (fDialog.FilterIndex == 2) imgfmt = ImageFormat.Gif;
					if (fDialog.FilterIndex == 3) imgfmt = ImageFormat.Jpeg;
					if (fDialog.FilterIndex == 4) imgfmt = ImageFormat.Tiff;
					if (fDialog.FilterIndex == 5) imgfmt = ImageFormat.Bmp;
				
					if (fstream != null)
					{
						// The bitmap from GetImage is written straight to the chosen stream, which
						// is then closed.
						GetImage().Save(fstream, imgfmt);
						fstream.Close();
					}
				}
			}
		}

        /// <summary>
        /// Only shrinks: a control larger than 320 by 240 is cut back to that size, a smaller one
        /// is left alone.
        /// </summary>
        private void ResizeToOriginal()
        {
            if (this.Width > 320)
            {
                this.Width = 320;
            }
            if (this.Height > 240)
            {
                this.Height = 240;
            }
        }

        /// <summary>
        /// Toggles the lock of the point at the last press position, then repaints.
        /// </summary>
        public void SwitchPointLocked()
        {
            if (IsLockedPoint(chartList, mousePosition))
            {
                UnlockPoint(chartList, mousePosition);
            }
            else
            {
                LockPoint(chartList, mousePosition);
            }
            Refresh();
        }

        /// <summary>
        /// Toggles Locked on every point, but only when the first item has points; it leaves the
        /// TimelineLocked property unchanged and does not repaint.
        /// </summary>
        public void SwitchTimelineLocked()
        {
            if (IsLockedTimeline(chartList))
            {
                if (chartList.Count > 0 && chartList[0].Points.Count > 0)
                {
                    UnlockTimeline(chartList);
                }
            }
            else
            {
                if (chartList.Count > 0 && chartList[0].Points.Count > 0)
                {
                    LockTimeline(chartList);
                }
            }
        }


        /// <summary>
        /// Removes the point at the last press position and all Marked points, then repaints.
        /// </summary>
        public void DeleteCurvePoint()
        {
            RemovePoint(chartList, mousePosition);
            Refresh();
        }

        /// <summary>
        /// Adds a point at the last press position, subject to Editable but not to
        /// LeftClickAddPoint or TimelineLocked.
        /// </summary>
        public void InsertCurvePoint()
        {
            AddPoint(chartList, mousePosition);
            Refresh();
        }


        /// <summary>
        /// Raised after points are dragged, added, removed, locked or unlocked.
        /// </summary>
        public event EventHandler ChartChanged;

        private void OnChartChanged(object sender, EventArgs e)
        {
            if (this.ChartChanged != null)
            {
                this.ChartChanged(sender, e);
            }
        }


        /// <summary>
        /// Raised when a left press grabs a point.
        /// </summary>
        public event EventHandler<SelectPointEventArgs> PointSelected;

        private void OnPointSelected(object sender, SelectPointEventArgs e)
        {
            if (this.PointSelected != null)
            {
                this.PointSelected(sender, e);
            }
        }
        
        public bool InsertPointProcessing
        {
            get { return this.insertPointProcessing; }
            set { this.insertPointProcessing = value; }
        }
        /// <summary>
        /// Skipped at zero size, as when the form is minimised; otherwise the back buffer is
        /// reallocated for the new client area and the chart repainted.
        /// </summary>
        private void Chart_Resize(object sender, EventArgs e)
        {
            Rectangle rc = this.ClientRectangle;
            if (rc.Width == 0 || this.ClientRectangle.Height == 0)
            {
                return;
            }

            if (GraphicManager != null)
            {
                GraphicManager.MaximumBuffer = new System.Drawing.Size(this.Width + 1, this.Height + 1);
                if (ManagedBackBuffer != null)
                {
                    ManagedBackBuffer.Dispose();
                }
                ManagedBackBuffer = GraphicManager.Allocate(this.CreateGraphics(), this.ClientRectangle);
                Refresh();
            }
        }
        /// <summary>
        /// True while a point drag is in progress.
        /// </summary>
        public bool MouseIsDownMoved
        {
            get { return mouseIsDownMoved; }
        }

        public string YAxisUnit
        {
            get { return this.yAxisUnit; }
            set { this.yAxisUnit = value; }
        }

        public double? MaxYValue
        {
            get { return this.maxYValue; }
            set { this.maxYValue = value; }
        }



        /// <summary>
        /// Raised by DrawGrids during painting when it coarsens a grid.
        /// </summary>
        public event EventHandler TimelineSettingsChanged;

        private void OnTimelineSettingsChanged(object sender, EventArgs e)
        {
            if (this.TimelineSettingsChanged != null)
            {
                this.TimelineSettingsChanged(sender, e);
            }
        }

        /// <summary>
        /// The Graphics most recently painted into; setting it redirects DrawGrids' vertical lines
        /// and DrawSelect until the next paint overwrites it.
        /// </summary>
        public Graphics Graphics
        {
            get { return graphics; }
            set { graphics = value; }
        }

        /// <summary>
        /// A replaced list shows at the next paint; the mouse code reads the field directly.
        /// </summary>
        public ChartList ChartList
        {
            get { return chartList; }
            set { chartList = value; }
        }

        public bool ReadonlyMode
        {
            get { return readonlyMode; }
            set { readonlyMode = value; }
        }
        
        public bool ShowPoints
        {
            get { return showPoints; }
            set { showPoints = value; }
        }
        
        public bool Editable
        {
            get { return editable; }
            set { editable = value; }
        }

        public bool LeftClickAddPoint
        {
            get { return leftClickAddPoint; }
            set { leftClickAddPoint = value; }
        }

        public Color LineColor
        {
            get { return lineColor; }
            set { lineColor = value; }
        }

        public float MaxHorizontalValue
        {
            get { return maxHorizontalValue; }
            set { maxHorizontalValue = value; }
        }

        public TimeSpan PlayTime
        {
            get { return playTime; }
            set { playTime = value; }
        }

        public bool WorkingTime
        {
            get { return workingTime; }
            set { workingTime = value; }
        }

        public TimeSpan WorkingTimeFrom
        {
            get { return workingTimeFrom; }
            set { workingTimeFrom = value; }
        }

        public TimeSpan WorkingTimeTo
        {
            get { return workingTimeTo; }
            set { workingTimeTo = value; }
        }

        public TimeSpan PlayableFrameFrom
        {
            get { return playableFrameFrom; }
            set { playableFrameFrom = value; }
        }

        public TimeSpan PlayableFrameTo
        {
            get { return playableFrameTo; }
            set { playableFrameTo = value; }
        }

        public Color BackgroundColor
        {
            get { return backgroundColor; }
            set { backgroundColor = value; }
        }

        public Color WorkingBackgroundColor
        {
            get { return workingBackgroundColor; }
            set { workingBackgroundColor = value; }
        }

        public Color ChartAreaBackgroundColor
        {
            get { return chartAreaBackgroundColor; }
            set { chartAreaBackgroundColor = value; }
        }

        public Color PlayableBackgroundColor
        {
            get { return playableBackgroundColor; }
            set { playableBackgroundColor = value; }
        }

        public TimeSpan DisplayTimelineGrid
        {
            get { return displayTimelineGrid; }
            set { displayTimelineGrid = value; }
        }

        public int DisplayIntensityGrid
        {
            get { return displayIntensityGrid; }
            set { displayIntensityGrid = value; }
        }

        public TimeSpan SnapTimelineGrid
        {
            get { return snapTimelineGrid; }
            set { snapTimelineGrid = value; }
        }

        public int SnapIntensityGrid
        {
            get { return snapIntensityGrid; }
            set { snapIntensityGrid = value; }
        }

        public float MinX
        {
            get { return minX; }
            set { minX = value; }
        }

        public float MaxX
        {
            get { return maxX; }
            set { maxX = value; }
        }

        public float DraggedTime
        {
            get { return draggedTime; }
            set { draggedTime = value; }
        }

        /// <summary>
        /// Setting it also locks or unlocks every point and raises ChartChanged; while true, left
        /// clicks add no points.
        /// </summary>
        public bool TimelineLocked
        {
            get { return timelineLocked; }
            set
            {
                timelineLocked = value;
                if (value)
                {
                    LockTimeline(this.ChartList);
                }
                else
                {
                    UnlockTimeline(this.ChartList);
                }
            }
        }

        public bool CanChangeIntensity
        {
            get { return canChangeIntensity; }
            set { canChangeIntensity = value; }
        }

        public bool FloatingIntensity
        {
            get { return floatingIntensity; }
            set { floatingIntensity = value; }
        }

        /// <summary>
        /// Designer metadata: shown in the property grid with true as its default.
        /// </summary>
        [System.ComponentModel.DefaultValue(true), System.ComponentModel.Browsable(true)]
        public bool Dimmable
        {
            get { return dimmable; }
            set { dimmable = value; }
        }

        /// <summary>
        /// Normally set by the key handlers; a host can set them to force time-only or
        /// intensity-only drags.
        /// </summary>
        public bool ControlPressed
        {
            get { return controlPressed; }
            set { controlPressed = value; }
        }

        public bool ShiftPressed
        {
            get { return shiftPressed; }
            set { shiftPressed = value; }
        }

        /// <summary>
        /// Records the modifier state on every key press; the drag code reads the flags.
        /// </summary>
        private void Chart_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.Control)
            {
                controlPressed = true;
            }
            else
            {
                controlPressed = false;
            }
            if (e.Shift)
            {
                shiftPressed = true;
            }
            else
            {
                shiftPressed = false;
            }
        }

        /// <summary>
        /// Clears a flag on key release once its modifier is no longer held.
        /// </summary>
        private void Chart_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (!e.Control)
            {
                controlPressed = false;
            }
            if (!e.Shift)
            {
                shiftPressed = false;
            }
        }

    }
}
