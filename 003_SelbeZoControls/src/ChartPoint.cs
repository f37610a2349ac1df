namespace SelbeZo.Controls
{
    /// <summary>
    /// Định nghĩa một điểm biểu đồ.
    /// </summary>
	public class ChartPoint
	{
		/// <summary>
		/// Trả về chuỗi thông tin về tọa độ của điểm biểu đồ.
		/// </summary>
		/// <returns>The string value of coordinates.</returns>
		public override string ToString()
		{
			// The text shows only the coordinates. Locked, marked, selected and id state are left
			// out.
			return "x: " + X.ToString() + "; y: " + Y.ToString();
		}

		private float x;
		private float y;

        /// <summary>
        /// Khởi tạo một điểm trên biểu đồ.
        /// </summary>
		public ChartPoint()
		{
			x = 0;
			y = 0;
			locked = false;
			marked = false;
			id = 0;
		}

        /// <summary>
        /// Khởi tạo một điểm trên biểu đồ tại tọa độ (x, y).
        /// </summary>
        /// <param name="_x">Tọa độ x của điểm biểu đồ.</param>
        /// <param name="_y">Tọa độ y của điểm biểu đồ.</param>
        public ChartPoint(float _x, float _y)
		{
			x = _x;
			y = _y;
			locked = false;
			marked = false;
			id = 0;
		}

        /// <summary>
        /// Khởi tạo một điểm trên biểu đồ tại tọa độ (x, y) và quy định điểm này có bị
        /// khóa hay không và có bị đánh dấu hay không.
        /// </summary>
        /// <param name="_x">Tọa độ x của điểm biểu đồ.</param>
        /// <param name="_y">Tọa độ y của điểm biểu đồ.</param>
        /// <param name="_locked">Điểm này có bị khóa hay không.</param>
        /// <param name="_marked">Điểm này có bị đánh dấu hay không.</param>
		public ChartPoint(float _x, float _y, bool _locked, bool _marked)
		{
			x = _x;
			y = _y;
			locked = _locked;
			marked = _marked;
			id = 0;
		}

        /// <summary>
        /// Clones the specified object.
        /// </summary>
        /// <param name="point">The ChartPoint object.</param>
		public ChartPoint(ChartPoint point)
		{
			// This copies every field except select, so a copy always starts unselected.
			x = point.x;
			y = point.y;
			locked = point.locked;
			marked = point.marked;
			id = point.id;
		}

        /// <summary>
        /// Lấy hay quy định tọa độ x của một điểm trên biểu đồ.
        /// </summary>
        public float X
		{
			get { return x; }
			set { x = value; }
		}

        /// <summary>
        /// Lấy hay quy định tọa độ y của một điểm trên biểu đồ.
        /// </summary>
        public float Y
		{
			get { return y; }
			set { y = value; }
		}


        private bool locked;

        /// <summary>
        /// Lấy hay quy định xem một điểm trên biểu đồ có bị khóa hay không.
        /// </summary>
        public bool Locked
		{
			get { return locked; }
			set { locked = value; }
		}


        private bool marked;

        /// <summary>
        /// Lấy hay quy định xem một điểm trên biểu đồ có bị đánh dấu hay không.
        /// </summary>
        /// <remarks>Khi một điểm bị đánh dấu một hình vuông 6x6 màu đỏ được vẽ bao quanh điểm này.</remarks>
        public bool Marked
		{
			get { return marked; }
			set { marked = value; }
		}


        /// <summary>
        /// None of the constructors set this. It starts false, and the copy constructor does not
        /// carry it over.
        /// </summary>
        private bool select = false;

        /// <summary>
        /// Lấy hay quy định xem một điểm trên biểu đồ có đang bị chọn hay không.
        /// </summary>
        /// <remarks>Khi một điểm đang được chọn một hình vuông 6x6 màu đỏ được vẽ bao quanh điểm này.</remarks>
        public bool Select
        {
            get { return select; }
            set { select = value; }
        }


        /// <summary>
        /// Every constructor except the copy constructor sets this to 0, so the caller must assign
        /// any other id.
        /// </summary>
        private int id;

        /// <summary>
        /// Lấy hay quy định một ID liên kết đến một điểm biểu đồ.
        /// </summary>
        public int Id
		{
			get { return id; }
			set { id = value; }
		}
    }
}
