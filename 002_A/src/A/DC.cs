/*
 * Stores image width and height, an offset, a segment height and a scale, with -1 marking unset
 * values. Width and height are read lazily from the first image in NJ. Setting the offset, segment
 * height or scale calls HM, which finds item lists referring to this instance and calls FX on
 * their views. GM sets the dimensions without decoding an image.
 */
namespace A {
	public sealed class DC : MJ {
		private int offset;

		private int segmentHeight = -1;

		private double scale = 0.015;

		private int imageWidth = -1;

		private int imageHeight = -1;

		private int extraValue = -1;

		public int IM {
			get {
				return this.offset;
			}
			set {
				this.offset = value;
				this.HM();
			}
		}

		public int AM {
			get {
				// -1 triggers a load; if NJ is empty nothing is loaded, so the getter returns -1
				// and tries again on the next read.
				if (this.segmentHeight == -1) {
					this.LoadImageSize();
				}
				return this.segmentHeight;
			}
			set {
				this.segmentHeight = value;
				this.HM();
			}
		}

		public double RM {
			get {
				return scale;
			}
			set {
				// Clamped to stay positive, so 0 or -2 become 0.0001.
				this.scale = System.Math.Max(0.0001, value);
				this.HM();
			}
		}

		public int TM {
			get {
				if (this.imageWidth < 0) {
					this.LoadImageSize();
				}
				return this.imageWidth;
			}
			set {
				this.imageWidth = value;
			}
		}

		public int WM {
			get {
				if (this.imageHeight < 0) {
					this.LoadImageSize();
				}
				return this.imageHeight;
			}
			set {
				this.imageHeight = value;
			}
		}

		public int QM {
			get {
				return this.extraValue;
			}
			set {
				this.extraValue = value;
			}
		}

		public void HM() {
			System.Collections.Generic.IEnumerable<int> ids = A.PP.JM.UM();
			foreach (int id in ids) {
				System.Collections.Generic.List<PJ> items = A.PP.JM.KM(id).LP;
				bool found = false;
				System.Collections.Generic.List<PJ>.Enumerator enumerator2 = items.GetEnumerator();
				while (enumerator2.MoveNext()) {
					PJ item = enumerator2.Current;
					if (A.PP.JM.QM(item.QP) == this) {
						found = true;
						break;
					}
				}
				// A list is refreshed only if at least one of its items maps back to this
				// instance.
				if (found) {
					System.Collections.Generic.List<PJ>.Enumerator enumerator3 = items.GetEnumerator();
					while (enumerator3.MoveNext()) {
						PJ item = enumerator3.Current;
						// Every item in a matching list is refreshed, including items mapped
						// elsewhere, and items without a view are skipped.
						OS view = A.PP.JM.EM(item.QP);
						if (view != null) {
							view.FX();
						}
					}
				}
			}
		}

		public void VM() {
			System.Collections.Generic.IEnumerable<int> ids = A.PP.JM.UM();
			foreach (int id in ids) {
				System.Collections.Generic.List<PJ> items = A.PP.JM.KM(id).LP;
				foreach (PJ item in items) {
					if (A.PP.JM.QM(item.QP) == this) {
						if (item is AD) {
							(item as AD).LJ();
							// Only the first matching AD in each list gets LJ, and the remaining
							// lists are still scanned.
							break;
						}
					}
				}
			}
		}

		private void LoadImageSize() {
			if (base.NJ.Count == 0) {
				return;
			}
			LI firstImage = base.NJ[0];
			string path = ZM.QM(firstImage);
			using (System.IO.Stream stream = A.DP.Q.N(path)) {
				if (stream != null) {
					using (System.Drawing.Bitmap bitmap = (System.Drawing.Bitmap)System.Drawing.Image.FromStream(stream)) {
						// Masking with -4 rounds down to a multiple of four, so a width of 1023
						// becomes 1020.
						this.imageWidth = (bitmap.Width & -4);
						this.imageHeight = (bitmap.Height & -4);
						if (this.segmentHeight == -1) {
							this.segmentHeight = this.imageHeight;
						}
					}
				}
			}
		}

		public void GM(int F, int P) {
			this.imageWidth = F;
			this.imageHeight = P;
			if (this.offset == -1) {
				this.offset = 0;
			}
			if (this.segmentHeight == -1) {
				this.segmentHeight = this.imageHeight;
			}
		}
	}
}
