// Stand-in for the Infragistics control library: the scroll bar (Infragistics.Win.UltraWinScrollBar).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinScrollBar
{
    public class ScrollBarLook
    {
        public Appearance ButtonAppearance { get; set; }
        public Appearance ThumbAppearanceHorizontal { get; set; }
        public Appearance ThumbAppearanceVertical { get; set; }
        public Appearance TrackAppearance { get; set; }
        public Appearance TrackAppearanceHorizontal { get; set; }
        public Appearance TrackAppearanceVertical { get; set; }
    }

    public class ScrollBarInfo
    {
        readonly UltraScrollBar owner;
        internal ScrollBarInfo(UltraScrollBar owner) { this.owner = owner; }
        public bool Enabled { get { return owner.Enabled; } set { owner.Enabled = value; } }
        public Orientation Orientation { get { return owner.Orientation; } set { owner.Orientation = value; } }
        public bool SetFocusOnClick { get; set; }
    }

    // A WinForms scroll bar inside; Value runs from Minimum to Maximum (Maximum itself reachable by dragging).
    public class UltraScrollBar : Control, ISupportInitialize
    {
        ScrollBar bar;
        Orientation orientation = Orientation.Horizontal;
        int minimum, maximum = 100, smallChange = 1, largeChange = 10, value;

        public UltraScrollBar()
        {
            ScrollBarInfo = new ScrollBarInfo(this);
            ButtonAppearance = new Appearance();
            ThumbAppearance = new Appearance();
            TrackAppearance = new Appearance();
            CreateBar();
        }

        public ScrollBarInfo ScrollBarInfo { get; private set; }
        public AppearanceBase ButtonAppearance { get; set; }
        public AppearanceBase ThumbAppearance { get; set; }
        public AppearanceBase TrackAppearance { get; set; }
        public UIElementButtonStyle ButtonStyle { get; set; }
        public bool UseAppStyling { get; set; }
        public DefaultableBoolean UseFlatMode { get; set; }
        public DefaultableBoolean UseOsThemes { get; set; }
        public Size NonAutoSize { get; set; }
        public event EventHandler ValueChanged;
        public event ScrollEventHandler Scroll;

        public Orientation Orientation
        {
            get { return orientation; }
            set { if (orientation != value) { orientation = value; CreateBar(); } }
        }

        public int Minimum { get { return minimum; } set { Initialize(value, Math.Max(value, maximum), smallChange, largeChange); } }
        public int Maximum { get { return maximum; } set { Initialize(Math.Min(minimum, value), value, smallChange, largeChange); } }
        public int SmallChange { get { return smallChange; } set { Initialize(minimum, maximum, value, largeChange); } }
        public int LargeChange { get { return largeChange; } set { Initialize(minimum, maximum, smallChange, value); } }
        public int MaximumDragValue { get { return maximum; } }

        public int Value
        {
            get { return value; }
            set
            {
                value = Math.Max(minimum, Math.Min(maximum, value));
                if (this.value == value) return;
                this.value = value;
                if (bar.Value != value) bar.Value = value;
                ValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public void Initialize(int minimum, int maximum, int smallChange, int largeChange)
        {
            this.minimum = minimum;
            this.maximum = Math.Max(minimum, maximum);
            this.smallChange = Math.Max(1, smallChange);
            this.largeChange = Math.Max(1, largeChange);
            UpdateBar();
            Value = value;
        }

        public void ResetValue() { Value = minimum; }

        public void BeginInit() { }
        public void EndInit() { }

        void CreateBar()
        {
            if (bar != null) { Controls.Remove(bar); bar.Dispose(); }
            bar = orientation == Orientation.Vertical ? (ScrollBar)new VScrollBar() : new HScrollBar();
            bar.Dock = DockStyle.Fill;
            bar.ValueChanged += (s, e) => Value = bar.Value;
            bar.Scroll += (s, e) => Scroll?.Invoke(this, e);
            UpdateBar();
            Controls.Add(bar);
        }

        void UpdateBar()
        {
            bar.Minimum = minimum;
            bar.Maximum = maximum + largeChange - 1;
            bar.SmallChange = smallChange;
            bar.LargeChange = largeChange;
            bar.Value = Math.Max(minimum, Math.Min(maximum, value));
        }

        protected override Size DefaultSize { get { return new Size(17, 17); } }
    }
}
