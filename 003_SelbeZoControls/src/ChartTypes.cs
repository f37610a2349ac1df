/*
 * Wraps generic lists of chart items and points so that adding an existing item stores a new
 * instance built from it, and point lists can be filled from paired coordinate arrays.
 */
using System.Collections.Generic;

namespace SelbeZo.Controls
{
	public class ChartList : List<ChartItem>
	{
		public void Add(ChartItem chart)
		{
			base.Add(new ChartItem(chart));
		}
	}

	public class ChartPointList : List<ChartPoint>
	{
		public ChartPointList()
			: base()
		{
		}

		public ChartPointList(float[] x, float[] y)
			: base()
		{
			Add(x, y);
		}

		public ChartPointList(ChartPointList rhs)
			: base()
		{
			Add(rhs);
		}

		public void Add(ChartPoint point)
		{
			base.Add(new ChartPoint(point));
		}

		public void Add(ChartPointList pointList)
		{
			foreach (ChartPoint point in pointList)
			{
				Add(point);
			}
		}

		public void Add(float[] x, float[] y)
		{
			// The point count becomes the longer array's length. A null array supplies 1-based
			// indexes, and positions past the end of a shorter array keep 0, so x {5,6} with y
			// null gives (5,1),(6,2).
			int min = 0;
			if (x != null)
			{
				min = x.Length;
			}
			if ((y != null) && (y.Length > min))
			{
				min = y.Length;
			}

			for (int i = 0; i < min; ++i)
			{
				ChartPoint pt = new ChartPoint(0, 0);
				if (x == null)
				{
					pt.X = (float)i + 1;
				}
				else if (i < x.Length)
				{
					pt.X = x[i];
				}
				if (y == null)
				{
					pt.Y = (float)i + 1;
				}
				else if (i < y.Length)
				{
					pt.Y = y[i];
				}
				base.Add(pt);
			}
		}

		public void Add(float x, float y)
		{
			ChartPoint pt = new ChartPoint(x, y);
			base.Add(pt);
			// Id records the point's position in the list at the moment it is appended.
			base[Count - 1].Id = Count - 1;
		}

		public new void Insert(int index, ChartPoint point)
		{
			base.Insert(index, point);
		}

		public void Insert(int index, float x, float y)
		{
			base.Insert(index, new ChartPoint(x, y));
		}
	}
}
