/*
 * Plain data holders. KL keeps ids, a parent id, a node type, a name, a description, an index and
 * a tag behind get/set properties, and BL exposes a list of XJ.
 */
namespace A {
	using SelbeZo.Data;

	public sealed partial class KL {
		public static readonly int F = 1;
		
		private int id;
		private int parentId;

		private NodeType nodeType;

		private string name;
		private string description;

		/// <summary>
		/// index defaults to -1 and tag to an empty string until they are set.
		/// </summary>
		private int index = -1;
		private string tag = "";

		public KL() {
		}

		public int W {
			get { return this.id; }
			set { this.id = value; }
		}

		public int Q {
			get { return this.parentId; }
			set { this.parentId = value; }
		}

		public NodeType H {
			get { return this.nodeType; }
			set { this.nodeType = value; }
		}

		public string O {
			get { return this.name; }
			set { this.name = value; }
		}

		public string K {
			get { return this.description; }
			set { this.description = value; }
		}
		public int N {
			get { return this.index; }
			set { this.index = value; }
		}

		public string U {
			get { return this.tag; }
			set { this.tag = value; }
		}

	};

	public sealed class BL {
		private System.Collections.Generic.List<XJ> items = new System.Collections.Generic.List<XJ>();

		public BL() {
		}

		/// <summary>
		/// Returns the list itself, which is created with BL and never replaced, so callers add and
		/// remove XJ items in place.
		/// </summary>
		public System.Collections.Generic.List<XJ> P {
			get { return this.items; }
		}
	}
}
