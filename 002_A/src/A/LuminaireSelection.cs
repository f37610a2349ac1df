/*
 * Holds a selection of luminaire indices together with a type, a selected index and a visibility
 * flag. Callers edit the index list in place through Indices. IsSymmetric takes its answer from
 * the luminaire at the first index only.
 */
using System.Collections.Generic;
using SelbeZo.Data;

namespace A
{
	public partial class RD
	{
		// Fields
		private int selectedIndex;
		private List<int> indices = new List<int>();
		private LuminaireType luminaireType = LuminaireType.None;
		private bool visible = true;
		
		
		public RD()
		{
		}
		
		
		// Properties
		public List<int> Indices
		{
			get
			{
				return this.indices;
			}
		}
		
		public bool? IsSymmetric
		{
			get
			{
				// With no indices there is no luminaire to ask, so the answer is unknown (null)
				// rather than false.
				if (Indices.Count == 0)
				{
					return null;
				}
				MJ luminaire = PP.JM.TM(Indices[0]);
				bool flag = luminaire.QJ;
				return flag;
			}
		}

		public LuminaireType LuminaireType
		{
			get
			{
				return this.luminaireType;
			}
			set
			{
				this.luminaireType = value;
			}
		}

        public int SelectedIndex
		{
			get
			{
				return selectedIndex;
			}
			set
			{
				selectedIndex = value;
			}
		}

		public bool Visible
		{
			get
			{
				return this.visible;
			}
			set
			{
				this.visible = value;
			}
		}
	}
}
