/*
 * Holds one string and three float values behind plain get/set properties, with no validation,
 * defaults or side effects, so callers read and write each value directly.
 */
namespace A {
	public sealed class LC {
		private string text;

		private float firstValue;

		private float secondValue;

		private float thirdValue;

		public string D {
			get {
				return this.text;
			}
			set {
				this.text = value;
			}
		}

		public float C {
			get {
				return this.firstValue;
			}
			set {
				this.firstValue = value;
			}
		}

		public float S {
			get {
				return this.secondValue;
			}
			set {
				this.secondValue = value;
			}
		}

		public float T {
			get {
				return this.thirdValue;
			}
			set {
				this.thirdValue = value;
			}
		}
	}
}
