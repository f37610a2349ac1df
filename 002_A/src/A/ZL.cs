/*
 * Holds one record's values: a date, two ints, a name, a text that starts as YI.H, a flag, an MJ,
 * a note, three options and several owned objects. Each member is a plain property over its field,
 * with no checks and no change events.
 */
namespace A {
	using System;


	using SelbeZo.Data;

	public sealed class ZL {
		private System.DateTime date;

		private int firstValue;
		private int secondValue;

		private string name;

		private bool flag;

		private MJ fixture;

		private string note;

		/// <summary>
		/// These objects are created with each ZL, and JP, MP, IP and TP have only getters. Callers
		/// can change their contents but cannot swap them; RP is the only one of them that can be
		/// replaced.
		/// </summary>
		private GJ firstGroup = new GJ();
		private GJ secondGroup = new GJ();
		private string text = YI.H;

		private AJ items = new AJ();

		private ZI settings = new ZI();

		private S state = new S();

		/// <summary>
		/// All three options start true, while fixture, name and note start null.
		/// </summary>
		private bool firstOption = true;
		private bool secondOption = true;
		private bool thirdOption = true;
		
		public ZL() {

		}

		public System.DateTime PP {
			get { return this.date; }
			set { this.date = value; }
		}

		public GJ JP {
			get { return this.firstGroup; }
		}

		public GJ MP {
			get { return this.secondGroup; }
		}

		public int XP {
			get { return this.firstValue; }
			set { this.firstValue = value; }
		}

		public int LP {
			get { return this.secondValue; }
			set { this.secondValue = value; }
		}

		public string DP {
			get { return this.name; }
			set { this.name = value; }
		}

		public string CP {
			get { return this.text; }
			set { this.text = value; }
		}

		public bool SP {
			get { return this.flag; }
			set { this.flag = value; }
		}


		public AJ IP {
			get { return this.items; }
		}

		public MJ AP {
			get { return this.fixture; }
			set { this.fixture = value; }
		}

		public ZI RP {
			get { return this.settings; }
			set { this.settings = value; }
		}

		public S TP {
			get { return this.state; }
		}

		public bool WP {
			get { return this.firstOption; }
			set { this.firstOption = value; }
		}

		public bool QP {
			get { return this.secondOption; }
			set { this.secondOption = value; }
		}

		public bool HP {
			get { return this.thirdOption; }
			set { this.thirdOption = value; }
		}

		public string VP {
			get { return this.note; }
			set { this.note = value; }
		}
	}
}
