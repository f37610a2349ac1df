/*
 * Draws a luminance histogram of the current image and lets the user drag a shaded minimum/maximum
 * range across it. SetBins stores the bin arrays in static fields under a lock and turns the
 * image's settings (GP as lower bound, YP as upper) into pixel offsets for the two range edges.
 * Painting draws into an off-screen buffer and copies it to the screen. The mouse handlers turn
 * pixel x back into a luminance through LuminanceAt, write GP or YP, recompute the edge offsets
 * and repaint. The bins, view size and edge offsets are static, so every instance shares them.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace SelbeZo.Controls
{
	/// <summary>
	/// Displays the histogram of the active image together with its adjustable minimum/maximum range.
	/// </summary>
	public class Histogram : System.Windows.Forms.UserControl
	{
		#region Constructor Destructor

		public Histogram()
		{
			InitializeComponent();
			// Activate double buffering
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			// The back buffer is sized to the client area at construction and is reallocated on
			// every resize.
			p_gBufferedGraphicsContext = BufferedGraphicsManager.Current;
			p_gBufferedGraphicsContext.MaximumBuffer = new Size( this.Width + 1, this.Height + 1 );
			p_gBufferedGraphics = p_gBufferedGraphicsContext.Allocate( this.CreateGraphics(), this.ClientRectangle );
			// Repaints whenever A.ZM.VJ.O is raised.
			A.ZM.VJ.O += new EventHandler<EventArgs>(RefreshHistogram);
		}

		#endregion

		#region Data

		private System.Drawing.BufferedGraphicsContext p_gBufferedGraphicsContext;
		private System.Drawing.BufferedGraphics p_gBufferedGraphics;
		/// <summary>
		/// isDragging lasts from mouse-down until mouse-up. isDraggingEdge picks a single-edge drag
		/// over a whole-range drag, and isDraggingMaximum picks which edge moves.
		/// </summary>
		private bool isDragging, isDraggingEdge, isDraggingMaximum;
		/// <summary>
		/// Mouse x and both edge pixel offsets at press time; a whole-range drag shifts both edges
		/// by the mouse delta from these.
		/// </summary>
		private float dragStartX, dragStartMinimum, dragStartMaximum;
		private System.ComponentModel.IContainer components;

		#endregion

		#region Static data and methods

		/// <summary>
		/// Guards the static bin arrays while SetBins replaces them and DrawHistogram reads them.
		/// </summary>
		static object syncRoot = new object();
		public static int ViewWidth = 260, ViewHeight = 50;
		public static int PAD = 5, top = 15;
		public static float MinimumIntervalEndpoint = 1.0E-7F, MaximumIntervalEndpoint = 1.0E8F;
		/// <summary>
		/// With one-element arrays and BinCount 1, drawing before the first SetBins indexes only
		/// element 0.
		/// </summary>
		static int BinCount = 1;
		static int[] RedBinsImport = new int[1], GreenBinsImport = new int[1], BlueBinsImport = new int[1], LumBinsImport = new int[1];
		static float[] LumLog10BinsImport = new float[1];
		/// <summary>
		/// These are pixel offsets from PAD, not bin indices.
		/// </summary>
		static float MinimumIndex = 0;
		static float MaximumIndex = 0;

		private void Resethistogram( object o, EventArgs e ) 
		{ 
			if (p_gBufferedGraphics != null)
			{
				p_gBufferedGraphics.Dispose();
				BufferedGraphicsManager.Current.Invalidate();
			}
			System.GC.Collect();
		}
		private void RefreshHistogram(object sender, EventArgs e)
		{
			this.Refresh();
		}
		private void OnHistogramResize( object sender, System.EventArgs e )
		{
			// A zero-sized client area is ignored, so the static view size and the buffer keep
			// their last usable size.
			if( this.ClientRectangle.Width == 0 || this.ClientRectangle.Height == 0 ) return;
			ViewWidth = this.ClientRectangle.Width;
			ViewHeight = this.ClientRectangle.Height;
			if( p_gBufferedGraphicsContext != null )
			{
				p_gBufferedGraphicsContext.MaximumBuffer = new Size( this.Width + 1, this.Height + 1 );
				if( p_gBufferedGraphics != null ) 
					p_gBufferedGraphics.Dispose();
				p_gBufferedGraphics = p_gBufferedGraphicsContext.Allocate( this.CreateGraphics(), this.ClientRectangle );
				this.Refresh();
			}
		}
		private void OnHistogramPaint( object sender, System.Windows.Forms.PaintEventArgs e )
		{
			// Nothing is painted while A.F.L() returns true.
			if (A.F.L() ) return;
			DrawHistogram(p_gBufferedGraphics.Graphics);
			p_gBufferedGraphics.Render( e.Graphics );
		}
		public static void SetBins( int[] redBins, int[] greenBins, int[] blueBins, int[] luminanceBins, float[] luminanceLog10Bins )
		{
			lock (syncRoot)
			{
				RedBinsImport = redBins;
				GreenBinsImport = greenBins;
				BlueBinsImport = blueBins;
				LumBinsImport = luminanceBins;
				LumLog10BinsImport = luminanceLog10Bins;
				// BinCount comes from the red array, so every other array must be at least that
				// long.
				BinCount = redBins.Length;
				// Update the histogram slider coordinates
				UpdateMinMaxCoordinates();
			}
		}
		/// <summary>
		/// The edge is placed at the first bin whose log10 value exceeds log10 of the bound. With
		/// ViewWidth 260 and PAD 5, fAdjustment is 250. With 250 bins and GP 100, the first stored
		/// value above 2.0 at bin 125 gives MinimumIndex 125. If no bin exceeds the bound, the
		/// previous offset stays.
		/// </summary>
		private static void UpdateMinMaxCoordinates()
		{
			int iImage = A.PP.JM.GI();
			if( iImage >= 0 )
			{
				A.UC imageExposureSettings = A.PP.JM.KM( iImage );
				float fAdjustment = ViewWidth - 2 * PAD;
				// Reversed bounds are swapped in the settings object itself, not only locally.
				if( imageExposureSettings.GP > imageExposureSettings.YP ) 
				{
					float temp = imageExposureSettings.YP;
					imageExposureSettings.YP = imageExposureSettings.GP;
					imageExposureSettings.GP = temp;
				}
				bool boolMinSet = false, boolMaxSet = false;
				for( int i = 0; i < BinCount; i++ )
				{
					if( !boolMinSet )
					{
						if( LumLog10BinsImport[ i ] > System.Math.Log10( imageExposureSettings.GP ) )
						{
							boolMinSet = true;
							MinimumIndex = ( i ) * ( fAdjustment / BinCount );
						}
					}
					if( !boolMaxSet )
					{
						if( LumLog10BinsImport[ i ] > System.Math.Log10( imageExposureSettings.YP ) )
						{
							boolMaxSet = true;
							MaximumIndex = ( i ) * ( fAdjustment / BinCount );
						}
					}
				}
			}
		}
		private void DrawHistogram( Graphics oGraphics )
		{
			float fX = PAD;
			float fY = top;
			float fWidth = ViewWidth - 2.0f * fX;
			float fHeight = ViewHeight - PAD - top;
			int iImage = A.PP.JM.GI();
			A.PP.JM.KM( iImage );

			// Retrieve the maximumBinValue from the red bins. This will be needed to scale the bins.
			int maximumBinValue = 0;
			int iBin = 0;
			bool lock_taken = false;
			try
			{
				System.Threading.Monitor.Enter(syncRoot, ref lock_taken);
				for (iBin = 0; iBin < BinCount; iBin++)
				{
					maximumBinValue = System.Math.Max(maximumBinValue, RedBinsImport[iBin]);
				}
				Font s = new Font(A.CA.P(7112), 7.0f, FontStyle.Regular);
				Pen gridPen = new Pen(Brushes.LightGray);
				Pen activeRangePen = new Pen(Brushes.Red);
				// Start the paint
				oGraphics.Clear(Color.White);
				// Labels start at decade -6. Each time a bin's log10 value passes the current
				// decade, a label and grid line go at that bin and the decade advances by one, so
				// each bin gets at most one label.
				int iLogBinStatus = -6;
				// The shaded band is filled before the bars, so the bars paint over it.
				oGraphics.FillRectangle(Brushes.LightSalmon, MinimumIndex + fX, fX, MaximumIndex - MinimumIndex, fHeight);
				for (iBin = 0; iBin < BinCount; iBin++)
				{
					// Bars are scaled so that the largest red bin fills the full height.
					float fHeightRed = fHeight * ((float)RedBinsImport[iBin] / (float)maximumBinValue);
					if (LumLog10BinsImport[iBin] > iLogBinStatus)
					{
						// Draw the decade label and grid line
						SizeF gridLabelSupperMeasureSize = oGraphics.MeasureString(iLogBinStatus.ToString(), s);
						oGraphics.DrawString(iLogBinStatus.ToString(), s, Brushes.Black, new PointF(iBin * (fWidth / BinCount) + fX - (float)gridLabelSupperMeasureSize.Width / 2.0f, fX + fHeight + (float)top / 2.0f - (float)gridLabelSupperMeasureSize.Height / 2.0f));
						oGraphics.DrawLine(gridPen, iBin * (fWidth / BinCount) + fX, fX, iBin * (fWidth / BinCount) + fX, fX + fHeight);
						iLogBinStatus++;
					}

					// Fill in the appropriate space with the bin height
					oGraphics.FillRectangle(Brushes.Black, iBin * (fWidth / BinCount) + fX, fX + fHeight - fHeightRed, fWidth / BinCount, fHeightRed);
				}
				// draw the selected range:
				oGraphics.DrawLine(activeRangePen, MinimumIndex + fX, fX, MinimumIndex + fX, fX + fHeight);
				oGraphics.DrawLine(activeRangePen, MaximumIndex + fX, fX, MaximumIndex + fX, fX + fHeight);
				oGraphics.DrawLine(gridPen, fX, fX + fHeight, fX + fWidth, fX + fHeight);
			}
			finally
			{
				if (lock_taken) System.Threading.Monitor.Exit(syncRoot);
			}
		}
		private float LuminanceAt( float fX ) 
		{
			// The pixel x minus PAD is scaled to a bin index and clamped into the array.
			// The result undoes the log10; for example, a stored 2.0 gives 100.
			float fBin = ( fX - PAD ) * BinCount / ( float )( ViewWidth - 2 * PAD );
			return ( float )System.Math.Pow( 10.0f, LumLog10BinsImport[ ( int )System.Math.Max( 0.0f, System.Math.Min( LumLog10BinsImport.Length - 1, fBin ) ) ] );
		}
		private void OnHistogramMouseMove( object sender, System.Windows.Forms.MouseEventArgs e )
		{
			if( isDragging )
			{
				int iimage = A.PP.JM.GI();
				A.UC udata = A.PP.JM.KM(iimage);
				if (isDraggingEdge)
				{
					if (isDraggingMaximum)
					{
						udata.YP = LuminanceAt(e.X);
					}
					else
					{
						udata.GP = LuminanceAt(e.X);
					}
					// If the dragged edge crosses the other one, the bounds swap and
					// isDraggingMaximum flips, so the edge under the mouse keeps following it.
					if( udata.GP > udata.YP ) 
					{
						float t = udata.YP;
						udata.YP = udata.GP;
						udata.GP = t;
						isDraggingMaximum = !isDraggingMaximum;
					}
					this.Cursor = System.Windows.Forms.Cursors.VSplit;
				}
				else
				{
					// PAD is added back because LuminanceAt subtracts it. For example, with start
					// offsets 100 and 150 and the mouse moved 10 pixels right, this reads
					// LuminanceAt(115) and LuminanceAt(165).
					udata.GP = LuminanceAt(dragStartMinimum + PAD + ( e.X - dragStartX ) );
					udata.YP = LuminanceAt(dragStartMaximum + PAD + ( e.X - dragStartX ) );
					this.Cursor = System.Windows.Forms.Cursors.NoMoveHoriz;
				}
				// Recomputing from GP/YP snaps the drawn edges to bin boundaries. The image index
				// is then passed to A.CC.RP.EJ.
				UpdateMinMaxCoordinates(); 
				this.Refresh();
				A.CC.RP.EJ(iimage);
			}
			else
			{
				// These hit tests match OnHistogramMouseDown, so the cursor shows the drag that a
				// press would start.
				if( System.Math.Abs( e.X - MinimumIndex - PAD ) < 3 )
				{
					this.Cursor = System.Windows.Forms.Cursors.VSplit;
				}
				else if( System.Math.Abs( e.X - MaximumIndex - PAD ) < 3 )
				{
					this.Cursor = System.Windows.Forms.Cursors.VSplit;
				}
				else if( ( e.X - PAD > MinimumIndex ) && ( e.X - PAD < MaximumIndex ) )
				{
					this.Cursor = System.Windows.Forms.Cursors.NoMoveHoriz;
				}		
				else this.Cursor = System.Windows.Forms.Cursors.Default;
			}
		}
		private void OnHistogramMouseDown( object sender, System.Windows.Forms.MouseEventArgs e )
		{
			// The minimum edge is tested first, so when both edges lie within 3 pixels of the
			// press, the minimum edge is the one dragged.
			if( System.Math.Abs( e.X - MinimumIndex - PAD ) < 3 )
			{
				isDragging = true;
				isDraggingEdge = true;
				isDraggingMaximum = false;
			}
			else if( System.Math.Abs( e.X - MaximumIndex - PAD ) < 3 )
			{
				isDragging = true;
				isDraggingEdge = true;
				isDraggingMaximum = true;
			}
			else if( ( e.X - PAD > MinimumIndex ) && ( e.X - PAD < MaximumIndex ) )
			{
				isDragging = true;
				isDraggingEdge = false;
				dragStartX = e.X;
				dragStartMinimum = MinimumIndex;
				dragStartMaximum = MaximumIndex;
			}
		}
		private void OnHistogramMouseUp( object sender, System.Windows.Forms.MouseEventArgs e )
		{
			// The cursor keeps its drag shape until the next mouse move.
			isDragging = false;
		}
		private void OnHistogramLoad( object sender, System.EventArgs e )
		{
			this.DoubleBuffered = true;
		}
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if ( components != null ) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// Sets the default 260 by 50 size, which matches the initial static view size, and wires
		/// up the paint, mouse and resize handlers.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// Histogram
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = A.CA.P(57638);
			this.Size = new System.Drawing.Size(260, 50);
			this.Load += new System.EventHandler(this.OnHistogramLoad);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnHistogramPaint);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnHistogramMouseDown);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnHistogramMouseMove);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnHistogramMouseUp);
			this.Resize += new System.EventHandler(this.OnHistogramResize);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
