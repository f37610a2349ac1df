using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace SelbeZo.Controls
{
    /// <summary>
    /// Định nghĩa một đường biểu diễn trên chart:
    /// 
    /// Gồm: danh sách các điểm - points
    ///         Tô nền - paintbrush
    /// 		Tô màu - colors*
    /// 		Giá trị trục - minx - maxx
    /// 		Đường biểu diễn - linestyle, linecolor
    /// 		Màu lớp phủ - fillchart
    /// </summary>
	public class ChartItem
	{
		private Chart chart;
		private ChartPointList points;
		private Graphics graph;
		private Color[] colors;
		private Brush paintBrush;

		private float minX;
		private float maxX = 24;
		private Color lineColor = Color.Black;

		private bool fillChart = true;
		private DashStyle lineStyle;

        /// <summary>
        /// Khởi tạo đối tượng đường biểu diễn.
        /// </summary>
        /// <param name="chart">Đối tượng chart được vẽ đường lên trên.</param>
		public ChartItem(Chart chart)
		{
			this.chart = chart;
			points = new ChartPointList();
			colors = new Color[0];
			paintBrush = Brushes.Black;
			graph = null;
		}

        /// <summary>
        /// Khởi tạo đối tượng đường biểu diễn.
        /// </summary>
        /// <param name="chart">Đối tượng chart được vẽ đường lên trên.</param>
        /// <param name="_points">Danh sách các điểm trên đường biểu diễn.</param>
        /// <param name="_paintBrush">Nền của đường biểu diễn.</param>
		public ChartItem(Chart chart, ChartPointList _points, Brush _paintBrush)
		{
			this.chart = chart;
			graph = null;

			// The list is copied here, so adding or removing points on the caller's list later
			// does not change this item.
			points = new ChartPointList(_points);
			paintBrush = _paintBrush;
			colors = new Color[0];
		}

        /// <summary>
        /// Khởi tạo đối tượng đường biểu diễn.
        /// </summary>
        /// <param name="chart">Đối tượng chart được vẽ đường lên trên.</param>
        /// <param name="_points">Danh sách các điểm trên đường biểu diễn.</param>
        /// <param name="_paintBrush">Nền của đường biểu diễn.</param>
        /// <param name="_colors">
        /// Danh sách các màu được tô bên dưới đường biễu diễn. Các màu này
        /// thay đổi theo từng điểm trên đường biểu diễn.
        /// </param>
		public ChartItem(Chart chart, ChartPointList _points, Brush _paintBrush, Color[] _colors)
		{
			this.chart = chart;
			graph = null;

			points = new ChartPointList(_points);
			paintBrush = _paintBrush;
			// The array is stored by reference, so later writes to the caller's array change the
			// fill colours.
			colors = _colors;
		}

        /// <summary>
        /// Clones the specified object.
        /// </summary>
        /// <param name="chartItem">The ChartItem object.</param>
        public ChartItem(ChartItem chartItem)
		{
			chart = chartItem.chart;
			// The copy shares the chart, the graphics, the brush and the colour array. Only the
			// point list is copied.
			graph = chartItem.graph;

			points = new ChartPointList(chartItem.points);
			paintBrush = chartItem.paintBrush;
			colors = chartItem.colors;
			minX = chartItem.minX;
			maxX = chartItem.maxX;
			lineStyle = chartItem.lineStyle;
			fillChart = chartItem.fillChart;
			lineColor = chartItem.lineColor;
		}

        /// <summary>
        /// Gets or sets the points.
        /// </summary>
        public ChartPointList Points
		{
			get { return points; }
			set { points = value; }
		}

        /// <summary>
        /// Gets or sets the graph.
        /// </summary>
        public Graphics Graph
		{
			get { return graph; }
			set { graph = value; }
		}

        /// <summary>
        /// Gets or sets the colors.
        /// </summary>
        public Color[] Colors
		{
			get { return colors; }
			set { colors = value; }
		}

        /// <summary>
        /// Gets or sets the paint brush.
        /// </summary>
        public Brush PaintBrush
		{
			get { return paintBrush; }
			set { paintBrush = value; }
		}

        /// <summary>
        /// Gets or sets the min x.
        /// </summary>
        public float MinX
		{
			get { return minX; }
			set { minX = value; }
		}

        /// <summary>
        /// Gets or sets the max x.
        /// </summary>
        public float MaxX
		{
			get { return maxX; }
			set { maxX = value; }
		}

        /// <summary>
        /// Draws the specified graph.
        /// </summary>
        /// <param name="graph">The graph.</param>
        /// <param name="showPoints">if set to <c>true</c> [show points].</param>
        /// <param name="lineBrush">The line brush.</param>
        /// <param name="maxYValue">The max Y value.</param>
        public void Draw(Graphics graph, bool showPoints, SolidBrush lineBrush, double? maxYValue)
		{
			this.graph = graph;
			// A non-empty colour array takes priority over the brush, so the brush is ignored
			// whenever colors has any entries.
			if (colors.Length > 0)
			{
				FillGradient(graph, points, colors, maxYValue);
			}
			else
			{
				FillSolid(graph, points, paintBrush, maxYValue);
			}
			
			// Lines need at least two points. DrawLines also reads the last element, so it cannot
			// run on an empty list.
			if (points.Count > 1)
			{
				DrawLines(graph, points, lineBrush, maxYValue);
			}

			if (showPoints)
			{
				DrawPoints(graph, points, lineBrush, maxYValue);
			}
		}

        /// <summary>
        /// Lấy hay quy định màu cho đường biểu diễn trên đồ thị.
        /// </summary>
        public Color LineColor
		{
			get { return lineColor; }
			set { lineColor = value; }
		}

        /// <summary>
        /// Lấy hay quy định kiểu của đường từ điểm này sang điểm khác trên đường biểu diễn.
        /// </summary>
		public System.Drawing.Drawing2D.DashStyle LineStyle
		{
			get { return lineStyle; }
			set { lineStyle = value; }
		}

        /// <summary>
        /// Lấy hay quy định xem hình dạng phía dưới đường biểu diễn có được tô màu hay không.
        /// </summary>
		public bool FillChart
		{
			get { return fillChart; }
			set { fillChart = value; }
		}

        /// <summary>
        /// Draws the lines.
        /// </summary>
        /// <param name="graph">The graph.</param>
        /// <param name="points">The points.</param>
        /// <param name="brush">The brush.</param>
        /// <param name="maxYValue">The max Y value.</param>
        private void DrawLines(Graphics graph, ChartPointList points, Brush brush, double? maxYValue)
		{
			Pen pen = new Pen(brush, 1);
			System.Collections.Generic.List<Point> arrPoint = new System.Collections.Generic.List<Point>();
			for (int i = 0; i < points.Count; i++)
			{
				Point p = new Point();
				p.X = (int)Math.Round((points[i].X - this.minX) * chart.stepx + Chart.ChartStart.X, 0);
				
				// Y is scaled to a percentage. With no max given, Y is treated as a 0..1 fraction.
				// For example, Y=0.5 gives 50. With max=200 and Y=100, the result is 10000/200=50.
				// A max of 0 sends every point to the baseline, so there is no division by zero.
				float y = 100 * points[i].Y;
				if (maxYValue != null)
				{
					if (maxYValue.Value == 0)
						y = 0;
					else
						y = y / ((float)maxYValue.Value);
				}
				// A percentage maps to a pixel row with 100% at verticalLineMax and 0% at
				// verticalLineMax+H. For example, with verticalLineMax=10, H=200 and y=25, the row
				// is 10+200*75/100=160.
				p.Y = (int)Math.Round(this.chart.verticalLineMax + this.chart.H * (100 - y) / 100);
				arrPoint.Add(p);
			}

            // When the chart is not dimmable, the series is drawn as steps. Each value holds flat
            // until the next point's X.
            if (!chart.Dimmable)
            {
                System.Collections.Generic.List<Point> a = new System.Collections.Generic.List<Point>();
                for (int j = 0; j < arrPoint.Count - 1; j++)
                {
                    a.Add(arrPoint[j]);
                    // This corner keeps the old Y up to the next point's X, which turns a slope
                    // into a step.
                    a.Add(new Point(arrPoint[j + 1].X, arrPoint[j].Y));
                }

                // Thêm điểm cuối.
                Point end = arrPoint[arrPoint.Count - 1];
                a.Add(end);
                // When the series ends before hour 24 at full level (Y==1), the top line is
                // carried on to the hour-24 edge. At other levels no extension is added.
                if (points[arrPoint.Count - 1].X != 24)
                {
                    Point last = new Point();
                    last.X = (int)Math.Round((24 - this.minX) * chart.stepx + Chart.ChartStart.X, 0);
                    if (points[arrPoint.Count - 1].Y == 1)
                    {
                        last.Y = chart.verticalLineMax;
                        a.Add(last);
                    }
                    else
                        last.Y = (int)Math.Round(this.chart.verticalLineMax + this.chart.H);
                }

                arrPoint = a;
            }

			// The smoothing mode is saved and restored so anti-aliasing does not leak into later
			// drawing on the shared Graphics.
			SmoothingMode before = graph.SmoothingMode;
			graph.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            pen.DashStyle = this.LineStyle;
            pen.Color = this.LineColor;
            graph.DrawLines(pen, arrPoint.ToArray());

			graph.SmoothingMode = before;
			pen.Dispose();
		}

        /// <summary>
        /// Draws the points.
        /// </summary>
        /// <param name="graph">The graph.</param>
        /// <param name="points">The points.</param>
        /// <param name="brush">The brush.</param>
        /// <param name="maxYValue">The max Y value.</param>
        private void DrawPoints(Graphics graph, ChartPointList points, Brush brush, double? maxYValue)
		{
			Pen linePen = new Pen(brush, 1);
			Point[] arrPoint = new Point[points.Count];

			for (int i = 0; i < points.Count; i++)
			{
				arrPoint[i].X = (int)Math.Round((points[i].X - this.minX) * chart.stepx + Chart.ChartStart.X, 0);
				float y = 100 * points[i].Y;
				if (maxYValue.HasValue)
				{
					if (maxYValue.Value == 0)
						y = 0;
					else
						y = y / ((float)maxYValue.Value);
				}

				arrPoint[i].Y = (int)Math.Round(this.chart.verticalLineMax + this.chart.H * (100 - y) / 100);
				// A vertical drop line is drawn from the baseline to the point. In step mode only
				// the first point gets one.
				if (chart.Dimmable || i == 0)
				{
					graph.DrawLine(linePen, arrPoint[i].X, (int)(chart.verticalLineMax - 1 + chart.H), arrPoint[i].X, arrPoint[i].Y);
					graph.DrawLine(linePen, arrPoint[i].X, (float)Math.Round((float)(chart.verticalLineMax - 1 + this.chart.H), 0), arrPoint[i].X, arrPoint[i].Y);
				}

				// The priority is marked, then selected, then locked. Only the first matching
				// style is drawn. Marked and selected look the same, as a red 6x6 square.
				if (points[i].Marked)
				{
					Pen markPen = new Pen(Color.Red, 1);
					Rectangle rect = new Rectangle(arrPoint[i].X - 3, arrPoint[i].Y - 3, 6, 6);
					graph.DrawRectangle(markPen, rect);
					markPen.Dispose();
				}
                else if (points[i].Select)
                {
                    Pen selectPen = new Pen(Color.Red, 1);
                    Rectangle rect = new Rectangle(arrPoint[i].X - 3, arrPoint[i].Y - 3, 6, 6);
                    graph.DrawRectangle(selectPen, rect);
                    selectPen.Dispose();
                }
				else if (points[i].Locked)
				{
					// A locked point is drawn as an X with a 3-pixel arm on each side of the
					// centre.
					Pen lockPen = new Pen(brush, 2);
					Point a = new Point(), b = new Point();
					a.X = arrPoint[i].X - 3; a.Y = arrPoint[i].Y - 3;
					b.X = arrPoint[i].X + 3; b.Y = arrPoint[i].Y + 3;
					graph.DrawLine(lockPen, a, b);

					a.X = arrPoint[i].X - 3; a.Y = arrPoint[i].Y + 3;
					b.X = arrPoint[i].X + 3; b.Y = arrPoint[i].Y - 3;
					graph.DrawLine(lockPen, a, b);
					lockPen.Dispose();
				}
				else
					graph.FillRectangle(brush, arrPoint[i].X - 2, arrPoint[i].Y - 2, 5, 5);
			}
            linePen.Dispose();
		}

        /// <summary>
        /// Draws the marker.
        /// </summary>
        /// <param name="graph">The graph.</param>
        /// <param name="point">The point.</param>
        private void DrawMarker(Graphics graph, Point point)
		{
            Pen marker = new Pen(Color.Red, 1);
			graph.DrawLine(marker, point.X, (float)Math.Round((float)(chart.verticalLineMax - 1 + this.chart.H), 0), point.X, point.Y - 2);
			graph.DrawLine(marker, point.X, (float)Math.Round((float)(chart.verticalLineMax - 1), 0), point.X, point.Y + 2);
            marker.Dispose();
        }

        /// <summary>
        /// Fills the solid.
        /// </summary>
        /// <param name="graph">The graph.</param>
        /// <param name="points">The points.</param>
        /// <param name="brush">The brush.</param>
        /// <param name="maxYValue">The max Y value.</param>
        private void FillSolid(Graphics graph, ChartPointList points, Brush brush, double? maxYValue)
		{
			if (!FillChart)
				return;
			// Each segment is filled as its own quad from the baseline. With fewer than two points
			// nothing is filled.
			Point[] arrPoint = new Point[points.Count];

			for (int i = 0; i < points.Count; i++)
			{
				arrPoint[i].X = (int)Math.Round((points[i].X - this.minX) * chart.stepx + Chart.ChartStart.X, 0);
				float y = 100 * points[i].Y;
				if (maxYValue != null)
				{
					if (maxYValue.Value == 0)
						y = 0;
					else
						y = y / ((float)maxYValue.Value);
				}
				arrPoint[i].Y = (int)Math.Round(this.chart.verticalLineMax + this.chart.H * (100 - y) / 100);
			}

			for (int i = 0; i < arrPoint.Length - 1; i++)
			{
				System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
				// The path goes down from the left point to the baseline, along the segment, and
				// back. This traces the trapezoid under the line between i and i+1.
				path.AddLine(arrPoint[i].X, (float)Math.Round((float)(chart.verticalLineMax + this.chart.H), 0), arrPoint[i].X, arrPoint[i].Y);
				path.AddLine(arrPoint[i].X, arrPoint[i].Y, arrPoint[i + 1].X, arrPoint[i + 1].Y);
				path.AddLine(arrPoint[i + 1].X, arrPoint[i + 1].Y, arrPoint[i + 1].X, (float)Math.Round((float)(chart.verticalLineMax + this.chart.H), 0));
				path.AddLine(arrPoint[i + 1].X, (float)Math.Round((float)(chart.verticalLineMax + this.chart.H), 0), arrPoint[i].X, (float)Math.Round((float)(chart.verticalLineMax + this.chart.H), 0));

				graph.FillPath(brush, path);
				path.Dispose();
			}
		}

        /// <summary>
        /// Fills the gradient.
        /// </summary>
        /// <param name="graph">The graph.</param>
        /// <param name="points">The points.</param>
        /// <param name="colors">The colors.</param>
        /// <param name="maxYValue">The max Y value.</param>
        private void FillGradient(Graphics graph, ChartPointList points, Color[] colors, double? maxYValue)
		{
			if (!FillChart)
				return;
			System.Collections.Generic.List<Point> list = new System.Collections.Generic.List<Point>();
			for (int i = 0; i < points.Count; i++)
			{
				Point p = new Point();
				p.X = (int)Math.Round((points[i].X - this.minX) * chart.stepx + Chart.ChartStart.X, 0);
				float y = 100 * points[i].Y;
				if (maxYValue.HasValue)
				{
					if (maxYValue.Value == 0)
						y = 0;
					else
						y = y / ((float)maxYValue.Value);
				}
				p.Y = (int)Math.Round(this.chart.verticalLineMax + this.chart.H * (100 - y) / 100);
				list.Add(p);
			}
			if (chart.Dimmable)
			{
				for (int i = 0; i < list.Count - 1; i++)
				{
					System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
					path.AddLine(list[i].X, (float)Math.Round((float)(chart.verticalLineMax + this.chart.H), 0), list[i].X, list[i].Y);
					path.AddLine(list[i].X, list[i].Y, list[i + 1].X, list[i + 1].Y);
					path.AddLine(list[i + 1].X, list[i + 1].Y, list[i + 1].X, (float)Math.Round((float)(chart.verticalLineMax + this.chart.H), 0));
					path.AddLine(list[i + 1].X, (float)Math.Round((float)(chart.verticalLineMax + this.chart.H), 0), list[i].X, (float)Math.Round((float)(chart.verticalLineMax + this.chart.H), 0));

					Point p1 = list[i]; p1.Y = (int)Math.Round((float)(chart.verticalLineMax + this.chart.H), 0);
					Point p2 = list[i + 1]; p2.Y = (int)Math.Round((float)(chart.verticalLineMax + this.chart.H), 0);

					// A segment is filled only if there is a colour for its right end. If colors
					// is shorter than the points, the later segments stay unfilled.
					if (i + 1 < colors.Length)
					{
						try
						{
							// Alpha 160 makes the fill partly transparent, so grid lines stay
							// visible.
							Color cl1 = Color.FromArgb(160, colors[i]);
							Color cl2 = Color.FromArgb(160, colors[i + 1]);
							// The gradient runs horizontally along the baseline from one point's X
							// to the next.
							using (LinearGradientBrush grbr = new LinearGradientBrush(p1, p2, cl1, cl2))
							{
								graph.FillPath(grbr, path);
							}
						}
						catch
						{
						}
					}
					path.Dispose();
				}
			}
			else
			{
				// The name says topY, but this is the baseline row (verticalLineMax+H), the bottom
				// of the plot.
				int topY = (int)Math.Round((float)(chart.verticalLineMax + this.chart.H), 0);
				for (int i = 0; i < list.Count - 1; i++)
				{
					// In step mode each interval becomes a rectangle from the point's row down to
					// the baseline, in that point's colour. Here colors must have at least Count-1
					// entries.
					graph.FillRectangle(
						new SolidBrush(Color.FromArgb(160, colors[i])),
						new Rectangle(list[i].X, list[i].Y, list[i + 1].X - list[i].X, Math.Abs(topY - list[i].Y))
						);
				}

				// This matches the step line's extension. A series ending at full level before
				// hour 24 is filled out to the hour-24 edge. The height, topY - topYL, equals H.
				if (points.Count > 0 && points[points.Count - 1].Y == 1 && points[points.Count - 1].X != 24)
				{
					var start = list[list.Count - 1];
					int topYL = chart.verticalLineMax;
					int rightX = (int)Math.Round((24 - this.minX) * chart.stepx + Chart.ChartStart.X, 0);
					// The extension uses the colour of the last point, so colors needs Count
					// entries in this case.
					graph.FillRectangle(new SolidBrush(Color.FromArgb(160, colors[points.Count - 1])),
						new Rectangle(start.X, start.Y, rightX - start.X, topY - topYL)
					);
				}
			}
		}
	}
}
