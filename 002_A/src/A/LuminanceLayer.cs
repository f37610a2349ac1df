/*
 * Layer derived from PJ that keeps display parameters for one luminaire (two limits, colour
 * factors and opacity) and up to three texture handles. Changing a limit, the colour factors or
 * the opacity calls UpdateTextures, which passes luminaireIndex to AC. The texture getters also
 * call it while their handle is still negative. Handles use -1 for none, and DeleteTextures frees
 * each non-negative handle and resets it. Both texture methods do nothing while MainForm.LM.JP is
 * true.
 */
using System;

namespace A
{
	internal sealed partial class AD:PJ
	{
		private TimeSpan duration;
		
		/// <summary>
		/// The setters keep both limits inside [0, 1]; the defaults are 0.2 for the lower limit and
		/// 0.7 for the upper.
		/// </summary>
		private float upperLimit = 0.7f;
		private float lowerLimit = 0.2f;
		
		private float[] colorFactors = new float[]{1.08f, 1.0f, 2.1f};
		private float opacity = 1.0f;
		
		/// <summary>
		/// Stays -1 until a caller assigns a luminaire; UpdateTextures passes the value to AC
		/// unchanged.
		/// </summary>
		private int luminaireIndex = (int) -1;
		
		private int firstTexture = (int) -1;
		private int secondTexture = (int) -1;
		private int thirdTexture = (int) -1;

		public AD()
		{
		}
		
		/// <summary>
		/// The getter always reports true whatever was set; the setter still forwards the value to
		/// the base.
		/// </summary>
		public override bool DP
		{
			get
			{
				return true;
			}
			set
			{
				base.DP = value;
			}
		}
		
		/// <summary>
		/// The getter always reports 1.0; a value set here reaches only the base property.
		/// </summary>
		public override float IP
		{
			get
			{
				return 1.0f;
			}
			set
			{
				base.IP = value;
			}
		}
		
		public TimeSpan Duration
		{
			get
			{
				return duration;
			}
			set
			{
				duration = value;
			}
		}
		
		public float UpperLimit
		{
			get
			{
				return upperLimit;
			}
			set
			{
				// Clamps to [0, 1] before the textures are refreshed, e.g. 1.3 becomes 1.0 and
				// -0.2 becomes 0.0.
				upperLimit = Math.Max(0.0f, Math.Min(1.0f, value));
				UpdateTextures();
			}
		}
		
		public float LowerLimit
		{
			get
			{
				return lowerLimit;
			}
			set
			{
				lowerLimit = Math.Max(0.0f, Math.Min(1.0f, value));
				UpdateTextures();
			}
		}
		
		public float[] ColorFactors
		{
			get
			{
				return colorFactors;
			}
			set
			{
				// Stores the given array itself, so later edits to its elements do not trigger
				// UpdateTextures.
				colorFactors = value;
				UpdateTextures();
			}
		}
		
		public float Opacity
		{
			get
			{
				return opacity;
			}
			set
			{
				opacity = Math.Max(0.0f, Math.Min(1.0f, value));
				UpdateTextures();
			}
		}
		
		public int LuminaireIndex
		{
			get
			{
				return luminaireIndex;
			}
			set
			{
				luminaireIndex = value;
			}
		}
		
		public int FirstTexture
		{
			get
			{
				// A negative handle means none exists yet, so the getter calls UpdateTextures
				// first and then returns the field as it stands after that call.
				if (firstTexture < 0)
				{
					UpdateTextures();
				}
				return firstTexture;
			}
			set
			{
				firstTexture = value;
			}
		}
		
		public int SecondTexture
		{
			get
			{
				if (secondTexture < 0)
				{
					UpdateTextures();
				}
				return secondTexture;
			}
			set
			{
				secondTexture = value;
			}
		}
		
		public int ThirdTexture
		{
			get
			{
				if (thirdTexture < 0)
				{
					UpdateTextures();
				}
				return thirdTexture;
			}
			set
			{
				thirdTexture = value;
			}
		}
		
		public void DeleteTextures()
		{
			if (SelbeZo.UI.MainForm.LM.JP) {
			    return;
			}
			
			// Each handle is freed only if it is set, then reset to -1, so a second call frees
			// nothing.
			if (firstTexture >= 0)
			{
				AC.XL(new int[]{firstTexture}, 1);
				firstTexture = (int) -1;
			}
			
			if (secondTexture >= 0)
			{
				AC.XL(new int[]{secondTexture}, 1);
				secondTexture = (int) -1;
			}
			
			if (thirdTexture >= 0)
			{
				// The third handle is released through AC.DL, not AC.XL like the other two.
				AC.DL(new int[]{thirdTexture}, 1);
				thirdTexture = (int) -1;
			}
			return;
		}
		
		public void UpdateTextures()
		{
			if (SelbeZo.UI.MainForm.LM.JP)
			{
                return;
			}
            
			AC.FX(luminaireIndex);
			AC.BM(luminaireIndex);
		}
		
		public void Release()
		{
			DeleteTextures();
		}
	}
}
