/*
 * Keeps a Panel scrollable inside a container control by using two Infragistics scroll bars and a
 * corner label that fills the square where they meet. When the container or the panel changes
 * size, each axis either stretches the panel to the visible area or keeps the panel's size and
 * shows a scroll bar whose range covers the overflow. When a scroll bar's value changes, the panel
 * moves by setting its Left or Top to the negated value. Focus handlers are hooked recursively on
 * every descendant: they save the scroll position when a child loses focus and restore it when a
 * child gains focus. The isAdjusting flag stops the panel's own resizing from re-entering the
 * size-change pass.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinScrollBar;

namespace A {
    public sealed partial class PM {
        /// <summary>
        /// Layout events go through the same handler as size changes, so the isAdjusting guard
        /// covers both.
        /// </summary>
        private void OnPanelLayout ( object sender, LayoutEventArgs e ) => OnPanelSizeChanged(sender, e);

        /// <summary>
        /// Styles both bars and the corner label, then places them against the container's right
        /// and bottom edges using scrollBarSize. Because of the anchors, they stay at those edges
        /// after later container resizes. Both tracks use the same two colours, with each gradient
        /// running across its bar's thickness.
        /// </summary>
        private void InitializeScrollBars ( ) {
            verticalScrollBar.Orientation = Orientation.Vertical;
            verticalScrollBar.Width = scrollBarSize;
            verticalScrollBar.Location = new Point ( container.Width - scrollBarSize, 0 );
            verticalScrollBar.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            // Bringing the bar to the front keeps it drawn above its sibling controls.
            verticalScrollBar.BringToFront ( );

            AppearanceBase verticalButtons = verticalScrollBar.ButtonAppearance;
            verticalButtons.ImageBackground = NQ.P ( );
            verticalButtons.ImageBackgroundStyle = ImageBackgroundStyle.Stretched;
            verticalButtons.BorderAlpha = Alpha.UseAlphaLevel;

            AppearanceBase verticalThumb = verticalScrollBar.ThumbAppearance;
            verticalThumb.ImageBackground = FH.P ( );
            verticalThumb.ImageBackgroundStyle = ImageBackgroundStyle.Stretched;
            // Margins of 3 keep a 3-pixel border of the thumb's background image from being
            // stretched.
            verticalThumb.ImageBackgroundStretchMargins = new ImageBackgroundStretchMargins ( 3, 3, 3, 3 );
            verticalThumb.Image = UQ.P ( );
            verticalThumb.ImageHAlign = HAlign.Center;
            verticalThumb.ImageVAlign = VAlign.Middle;

            AppearanceBase verticalTrack = verticalScrollBar.TrackAppearance;
            verticalTrack.BackColor = Color.FromArgb ( 216, 216, 216 );
            verticalTrack.BackColor2 = Color.FromArgb ( 211, 211, 211 );
            verticalTrack.BackGradientStyle = GradientStyle.Horizontal;
            verticalTrack.BorderAlpha = Alpha.UseAlphaLevel;
            // With app styling and OS themes off, the appearance settings above are used in place
            // of a theme.
            verticalScrollBar.UseAppStyling = false;
            verticalScrollBar.UseOsThemes = DefaultableBoolean.False;
            verticalScrollBar.UseFlatMode = DefaultableBoolean.True;
            verticalScrollBar.ButtonStyle = UIElementButtonStyle.Office2003ToolbarButton;

            horizontalScrollBar.Orientation = Orientation.Horizontal;
            horizontalScrollBar.Height = scrollBarSize;
            horizontalScrollBar.Location = new Point ( 0, container.Height - scrollBarSize );
            horizontalScrollBar.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            horizontalScrollBar.BringToFront ( );

            AppearanceBase horizontalButtons = horizontalScrollBar.ButtonAppearance;
            horizontalButtons.ImageBackground = NQ.P ( );
            horizontalButtons.ImageBackgroundStyle = ImageBackgroundStyle.Stretched;
            horizontalButtons.BorderAlpha = Alpha.UseAlphaLevel;

            AppearanceBase horizontalThumb = horizontalScrollBar.ThumbAppearance;
            horizontalThumb.ImageBackground = BQ.P ( );
            horizontalThumb.ImageBackgroundStyle = ImageBackgroundStyle.Stretched;
            horizontalThumb.ImageBackgroundStretchMargins = new ImageBackgroundStretchMargins ( 3, 3, 3, 3 );
            horizontalThumb.Image = KQ.P ( );
            horizontalThumb.ImageHAlign = HAlign.Center;
            horizontalThumb.ImageVAlign = VAlign.Middle;

            AppearanceBase horizontalTrack = horizontalScrollBar.TrackAppearance;
            horizontalTrack.BackColor = Color.FromArgb ( 216, 216, 216 );
            horizontalTrack.BackColor2 = Color.FromArgb ( 211, 211, 211 );
            horizontalTrack.BackGradientStyle = GradientStyle.Vertical;
            horizontalTrack.BorderAlpha = Alpha.UseAlphaLevel;
            horizontalScrollBar.UseAppStyling = false;
            horizontalScrollBar.UseOsThemes = DefaultableBoolean.False;
            horizontalScrollBar.UseFlatMode = DefaultableBoolean.True;
            horizontalScrollBar.ButtonStyle = UIElementButtonStyle.Office2003ToolbarButton;

            // The corner label starts sized and placed for the current container;
            // ArrangeScrollBars shows it only while both bars are visible.
            cornerLabel.Text = string.Empty;
            cornerLabel.Appearance.BackColor = Color.FromArgb ( 211, 211, 211 );
            cornerLabel.Size = new Size ( scrollBarSize, scrollBarSize );
            cornerLabel.Location = new Point ( container.Width - scrollBarSize, container.Height - scrollBarSize );
            cornerLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cornerLabel.BringToFront ( );
        }

        /// <summary>
        /// When false, the size handlers stretch the panel to the view width instead of showing the
        /// horizontal bar.
        /// </summary>
        private bool horizontalScrollEnabled;

        private bool verticalScrollEnabled;

        /// <summary>
        /// A zero width or height means that axis has no fixed size. FitsWidth and FitsHeight then
        /// return false, and the resize handler leaves the panel's current size on that axis.
        /// </summary>
        private Size fixedPanelSize;

        /// <summary>
        /// Percent of the view width that OnPanelSizeChanged gives the panel. Values above 100 make
        /// the panel wider than the view and bring up the horizontal bar; with a 400-pixel view,
        /// 150 gives 600.
        /// </summary>
        private int widthPercent = 100;

        /// <summary>
        /// Changing this after construction does not resize the bars, which were sized in
        /// InitializeScrollBars. It does change the offsets used by ArrangeScrollBars, FitsWidth,
        /// FitsHeight and the range setup.
        /// </summary>
        private int scrollBarSize = 16;

        private Control container;

        private UltraScrollBar verticalScrollBar;

        private UltraScrollBar horizontalScrollBar;

        private UltraLabel cornerLabel;

        private Panel panel;

        /// <summary>
        /// Set while OnPanelSizeChanged runs, because that method changes the panel's Width and
        /// Height, which raises SizeChanged and Layout again.
        /// </summary>
        private bool isAdjusting;

        private int savedVerticalValue;

        private int savedHorizontalValue;

        /// <summary>
        /// Takes controls that already exist rather than creating them, and wires the resize,
        /// scroll, wheel and focus handlers before styling the bars. Focus and ControlAdded hooks
        /// go onto the panel and all its current descendants.
        /// </summary>
        public PM (Control container, Panel panel, UltraScrollBar horizontalScrollBar, UltraScrollBar verticalScrollBar, UltraLabel cornerLabel) {
            this.container = container;
            this.container.Resize += OnContainerResize;

            this.verticalScrollBar = verticalScrollBar;
            this.verticalScrollBar.ValueChanged += OnScrollValueChanged;
            // Seeding the saved values from the bars means a focus change before any LostFocus
            // restores the starting position.
            savedVerticalValue = verticalScrollBar.Value;

            this.horizontalScrollBar = horizontalScrollBar;
            this.horizontalScrollBar.ValueChanged += OnScrollValueChanged;
            savedHorizontalValue = horizontalScrollBar.Value;

            this.panel = panel;
            this.panel.Layout += OnPanelLayout;
            this.panel.SizeChanged += OnPanelSizeChanged;

            this.cornerLabel = cornerLabel;

            horizontalScrollEnabled = true;
            verticalScrollEnabled = true;
            this.container.MouseWheel += OnContainerMouseWheel;

            AttachGotFocus ( this.panel );
            AttachLostFocus ( this.panel );
            AttachControlAdded ( this.panel );
            InitializeScrollBars ( );
        }

        /// <summary>
        /// Only stored here; it takes effect on the next OnPanelSizeChanged.
        /// </summary>
        public int WidthPercent {
            get {
                return widthPercent;
            }
            set {
                widthPercent = value;
            }
        }

        /// <summary>
        /// The panel width minus the vertical bar while it is shown; for example, 500 and 16 gives
        /// 484.
        /// </summary>
        public int PanelClientWidth {
            get {
                int width = panel.Width;
                int barWidth = verticalScrollBar.Visible ? verticalScrollBar.Width : 0;

                return width - barWidth;
            }
        }

        public int PanelClientHeight {
            get {
                int height = panel.Height;
                int barHeight = horizontalScrollBar.Visible ? horizontalScrollBar.Height : 0;

                return height - barHeight;
            }
        }

        /// <summary>
        /// Read only by the size handlers; setting it does not trigger a new layout.
        /// </summary>
        public bool HorizontalScrollEnabled {
            get {
                return horizontalScrollEnabled;
            }
            set {
                horizontalScrollEnabled = value;
            }
        }

        public bool VerticalScrollEnabled {
            get {
                return verticalScrollEnabled;
            }
            set {
                verticalScrollEnabled = value;
            }
        }

        public bool HorizontalScrollBarVisible {
            get {
                return horizontalScrollBar.Visible;
            }
        }

        public bool VerticalScrollBarVisible {
            get {
                return verticalScrollBar.Visible;
            }
        }

        public int ScrollBarSize {
            get {
                return scrollBarSize;
            }
            set {
                scrollBarSize = value;
            }
        }

        /// <summary>
        /// Setting this replaces only the width and keeps the height; 0 clears the fixed width.
        /// </summary>
        public int FixedPanelWidth {
            get {
                return fixedPanelSize.Width;
            }
            set {
                fixedPanelSize = new Size ( value, fixedPanelSize.Height );
            }
        }

        public int FixedPanelHeight {
            get {
                return fixedPanelSize.Height;
            }
            set {
                fixedPanelSize = new Size ( fixedPanelSize.Width, value );
            }
        }

        public Control Container {
            get {
                return container;
            }
        }

        public UltraScrollBar VerticalScrollBar {
            get {
                return verticalScrollBar;
            }
        }

        public UltraScrollBar HorizontalScrollBar {
            get {
                return horizontalScrollBar;
            }
        }

        public UltraLabel CornerLabel {
            get {
                return cornerLabel;
            }
        }

        public Panel Panel {
            get {
                return panel;
            }
        }

        /// <summary>
        /// Handles the horizontal axis first, so the vertical decision sees the horizontal bar's
        /// new visibility. With no fixed width and horizontal scrolling on, FitsWidth returns
        /// false, so UpdateHorizontalScrollBar judges the panel's current width. On the vertical
        /// fit path, the panel height is stretched to the container minus the horizontal bar.
        /// </summary>
        private void OnPanelSizeChanged (object sender, EventArgs e) {
            if ( isAdjusting ) return;
            isAdjusting = true;
            panel.SuspendLayout ( );
            if ( !horizontalScrollEnabled || FitsWidth ( ) ) {
                panel.Width = container.Width - ( verticalScrollBar.Visible ? verticalScrollBar.Width : 0 );
                // The multiplication comes before the integer division to keep precision; a 484
                // view at 150 percent gives 484*150/100 = 726.
                panel.Width = panel.Width * widthPercent / 100;
                if ( widthPercent > 100 ) UpdateHorizontalScrollBar ( );
                else horizontalScrollBar.Visible = false;
            }
            else UpdateHorizontalScrollBar ( );
            if ( !verticalScrollEnabled || FitsHeight ( ) ) {
                panel.Height = container.Height - ( horizontalScrollBar.Visible ? horizontalScrollBar.Height : 0 );
                verticalScrollBar.Visible = false;
            }
            else UpdateVerticalScrollBar ( );
            ArrangeScrollBars ( );
            panel.ResumeLayout ( );
            isAdjusting = false;
        }

        /// <summary>
        /// Handles the vertical axis first, the reverse of OnPanelSizeChanged. When a bar appears
        /// it shrinks the other axis's view, so the other bar is checked again.
        /// </summary>
        private void OnContainerResize (object sender, EventArgs e) {
            panel.SuspendLayout ( );

            if ( !verticalScrollEnabled || FitsHeight ( ) ) {
                panel.Height = container.Height - ( horizontalScrollBar.Visible ? horizontalScrollBar.Height : 0 );
                verticalScrollBar.Visible = false;
                verticalScrollBar.ResetValue ( );
            }
            else {
                // Puts back the fixed height before the check, since an earlier fit pass may have
                // stretched the panel.
                if ( fixedPanelSize.Height != 0 ) panel.Height = fixedPanelSize.Height;

                // A newly shown vertical bar narrows the width available, which may now call for
                // the horizontal bar too.
                if ( UpdateVerticalScrollBar ( ) ) UpdateHorizontalScrollBar ( );
            }

            if ( !horizontalScrollEnabled || FitsWidth ( ) ) {
                panel.Width = container.Width - ( verticalScrollBar.Visible ? verticalScrollBar.Width : 0 );
                horizontalScrollBar.Visible = false;
                horizontalScrollBar.ResetValue ( );
            }
            else {
                if ( fixedPanelSize.Width != 0 ) panel.Width = fixedPanelSize.Width;

                // Likewise, a newly shown horizontal bar shortens the view height, so the vertical
                // range is recomputed.
                if ( UpdateHorizontalScrollBar ( ) ) UpdateVerticalScrollBar ( );
            }
            ArrangeScrollBars ( );
            panel.ResumeLayout ( );
        }

        /// <summary>
        /// Returns whether the bar ended up visible; the resize handler uses this to decide whether
        /// to recheck the other axis.
        /// </summary>
        private bool UpdateHorizontalScrollBar () {
            if ( IsPanelWiderThanView ( ) ) {
                horizontalScrollBar.Visible = true;
                InitializeHorizontalRange ( );
                return true;
            }
            horizontalScrollBar.Visible = false;
            horizontalScrollBar.ResetValue ( );
            return false;
        }

        private bool UpdateVerticalScrollBar () {
            if ( IsPanelTallerThanView ( ) ) {
                verticalScrollBar.Visible = true;
                InitializeVerticalRange ( );
                return true;
            }
            verticalScrollBar.Visible = false;
            verticalScrollBar.ResetValue ( );
            return false;
        }

        /// <summary>
        /// When both bars show, each is shortened by scrollBarSize so neither covers the corner,
        /// and the label is moved to the corner for the current container size. Otherwise each bar
        /// spans its full container edge.
        /// </summary>
        private void ArrangeScrollBars () {
            if ( horizontalScrollBar.Visible && verticalScrollBar.Visible ) {
                cornerLabel.Visible = true;
                verticalScrollBar.Height = container.Height - scrollBarSize;
                horizontalScrollBar.Width = container.Width - scrollBarSize;
                cornerLabel.Location = new Point ( container.Width - scrollBarSize, container.Height - scrollBarSize );
            }
            else {
                cornerLabel.Visible = false;
                verticalScrollBar.Height = container.Height;
                horizontalScrollBar.Width = container.Width;
            }
        }

        /// <summary>
        /// Moves the panel opposite to the bar, so a value of 120 sets Left or Top to -120.
        /// Container layout is suspended while it moves.
        /// </summary>
        private void OnScrollValueChanged (object sender, EventArgs e) {
            this.container.SuspendLayout();

            switch ( ( ( UltraScrollBar ) sender ).Orientation ) {
            case Orientation.Horizontal:
                panel.Left = -horizontalScrollBar.Value;
                break;
            case Orientation.Vertical:
                // This check applies when the horizontal bar shows, the panel is narrower than 1.1
                // times that bar, the vertical value is 0, and the panel is already shifted up by
                // less than Maximum % Height / 5. In that case the bar is set to match the panel
                // instead of moving it. For example, Maximum 1000 and Height 300 give 100 / 5 =
                // 20. Setting Value re-enters this handler if the value changes.
                if ( horizontalScrollBar.Visible &&
                     panel.Width < 1.1 * horizontalScrollBar.Width &&
                     !( verticalScrollBar.Value != 0 || -panel.Top < verticalScrollBar.Maximum % verticalScrollBar.Height / 5 )
                   ) verticalScrollBar.Value = -panel.Top;
                else panel.Top = -verticalScrollBar.Value;
                break;
            }

            this.container.ResumeLayout();
        }

        /// <summary>
        /// Ignores senders that are not controls. It restores the saved vertical position only
        /// while the horizontal bar shows and the focused control is narrower than the view width;
        /// the horizontal position is restored under the mirrored condition.
        /// </summary>
        private void OnChildGotFocus ( object sender, EventArgs e ) {
            Control control = sender as Control;
            if ( control == null ) return;

            if ( horizontalScrollBar.Visible && control.Width < container.Width - ( verticalScrollBar.Visible ? verticalScrollBar.Width : 0 ) ) verticalScrollBar.Value = savedVerticalValue;
            if ( verticalScrollBar.Visible && control.Height < container.Height - ( horizontalScrollBar.Visible ? horizontalScrollBar.Height : 0 ) ) horizontalScrollBar.Value = savedHorizontalValue;
        }

        /// <summary>
        /// Any hooked descendant losing focus records both current positions for the next
        /// OnChildGotFocus.
        /// </summary>
        private void OnChildLostFocus ( object sender, EventArgs e ) {
            savedVerticalValue = verticalScrollBar.Value;
            savedHorizontalValue = horizontalScrollBar.Value;
        }

        /// <summary>
        /// Top and Left put the control's near edge at the start of the view. Bottom and Right
        /// subtract the view size from the far edge: a bottom of 900 in a 300-high container with a
        /// 16-pixel horizontal bar gives 900 - 300 + 16 = 616.
        /// </summary>
        private void ScrollIntoView (Control control, ScrollAlignment alignment) {
            switch ( alignment ) {
            case ScrollAlignment.Top:
                verticalScrollBar.Value = GetTopOffset ( control, panel );
                break;
            case ScrollAlignment.Bottom:
                verticalScrollBar.Value = GetBottomOffset ( control, panel ) - container.Height + ( horizontalScrollBar.Visible ? horizontalScrollBar.Height : 0 );
                break;
            case ScrollAlignment.Left:
                horizontalScrollBar.Value = GetLeftOffset ( control, panel );
                break;
            case ScrollAlignment.Right:
                horizontalScrollBar.Value = GetRightOffset ( control, panel ) - container.Width + ( verticalScrollBar.Visible ? verticalScrollBar.Width : 0 );
                break;
            }
        }

        /// <summary>
        /// Deltas smaller than one 120-unit notch are ignored. One notch with 3 wheel lines moves
        /// 120*3/10 = 36 pixels; a positive delta scrolls up. The result is clamped between Minimum
        /// and MaximumDragValue before it is assigned.
        /// </summary>
        private void OnContainerMouseWheel ( object sender, MouseEventArgs e ) {
            if ( verticalScrollBar.Visible && Math.Abs ( e.Delta ) >= 120 ) {
                int value = verticalScrollBar.Value - e.Delta * SystemInformation.MouseWheelScrollLines / 10;
                if ( value > verticalScrollBar.MaximumDragValue ) value = verticalScrollBar.MaximumDragValue;
                if ( value < verticalScrollBar.Minimum ) value = verticalScrollBar.Minimum;
                verticalScrollBar.Value = value;
            }
        }

        /// <summary>
        /// Hooks GotFocus and ControlAdded onto the added control and its subtree, so controls
        /// added deeper later are hooked as well.
        /// </summary>
        private void OnChildControlAdded ( object sender, ControlEventArgs e ) {
            AttachGotFocus ( e.Control );
            AttachControlAdded ( e.Control );
        }

        /// <summary>
        /// Walks the subtree depth-first. Calling it twice on the same control adds the handler
        /// twice.
        /// </summary>
        private void AttachGotFocus ( Control control ) {
            control.GotFocus += OnChildGotFocus;
            foreach ( Control child in control.Controls ) AttachGotFocus ( child );
        }

        private void AttachLostFocus ( Control control ) {
            control.LostFocus += OnChildLostFocus;
            foreach ( Control child in control.Controls ) AttachLostFocus ( child );
        }

        private void AttachControlAdded ( Control control ) {
            control.ControlAdded += OnChildControlAdded;
            foreach ( Control child in control.Controls ) AttachControlAdded ( child );
        }

        /// <summary>
        /// The view width excludes the vertical bar only while that bar is shown.
        /// </summary>
        private bool IsPanelWiderThanView () {
            int panelWidth = panel.Width;
            int containerWidth = container.Width;
            int barWidth = verticalScrollBar.Visible ? verticalScrollBar.Width : 0;

            return panelWidth > containerWidth - barWidth;
        }

        private bool IsPanelTallerThanView () {
            int panelHeight = panel.Height;
            int containerHeight = container.Height;
            int barHeight = horizontalScrollBar.Visible ? horizontalScrollBar.Height : 0;

            return panelHeight > containerHeight - barHeight;
        }

        /// <summary>
        /// Docks the bar at the bottom, then passes 0, the overflow, 1 and the view width to
        /// Initialize. A panel of 800 in a 500 container with the vertical bar shown gives a view
        /// of 484 and a maximum of 316. If either value is negative, the previous range is kept.
        /// </summary>
        private void InitializeHorizontalRange () {
            horizontalScrollBar.Top = container.Height - scrollBarSize;

            int containerWidth = container.Width;
            int barWidth = verticalScrollBar.Visible ? verticalScrollBar.Width : 0;
            int viewWidth = containerWidth - barWidth;
            int maximum = panel.Width - viewWidth;

            if ( viewWidth < 0 || maximum < 0 ) return;
            horizontalScrollBar.Initialize ( 0, maximum, 1, viewWidth );
        }

        /// <summary>
        /// Mirrors InitializeHorizontalRange vertically: the bar goes to the right edge, and the
        /// range is the panel height minus the view height.
        /// </summary>
        private void InitializeVerticalRange () {
            verticalScrollBar.Left = container.Width - scrollBarSize;

            int containerHeight = container.Height;
            int barHeight = horizontalScrollBar.Visible ? horizontalScrollBar.Height : 0;
            int viewHeight = containerHeight - barHeight;
            int maximum = panel.Height - viewHeight;

            if ( viewHeight < 0 || maximum < 0 ) return;
            verticalScrollBar.Initialize ( 0, maximum, 1, viewHeight );
        }

        /// <summary>
        /// With a fixed width, returns true only when the view is strictly wider than it; a 500
        /// container with the vertical bar shown gives 484 &gt; 480 for a fixed width of 480.
        /// Without a fixed width it returns false.
        /// </summary>
        private bool FitsWidth () {
            if ( fixedPanelSize.Width != 0 ) return container.Width - ( VerticalScrollBarVisible ? scrollBarSize : 0 ) > fixedPanelSize.Width;
            return false;
        }

        private bool FitsHeight () {
            if ( fixedPanelSize.Height != 0 ) return container.Height - ( HorizontalScrollBarVisible ? scrollBarSize : 0 ) > fixedPanelSize.Height;
            return false;
        }

        /// <summary>
        /// Adds up Left values up the parent chain and stops at ancestor, so the result is relative
        /// to the panel's content and matches horizontal scroll values. A control must be the
        /// ancestor or one of its descendants. A button at 10 inside a group at 40 gives 50.
        /// </summary>
        private int GetLeftOffset (Control control, Control ancestor) {
            if ( control == ancestor ) return 0;
            return control.Left + GetLeftOffset ( control.Parent, ancestor );
        }

        /// <summary>
        /// The right edge is the left offset plus the control's own width, in the same
        /// ancestor-relative coordinates.
        /// </summary>
        private int GetRightOffset (Control control, Control ancestor) {
            return GetLeftOffset ( control, ancestor ) + control.Width;
        }

        /// <summary>
        /// Same walk as GetLeftOffset using Top, giving offsets that match vertical scroll values.
        /// </summary>
        private int GetTopOffset (Control control, Control ancestor) {
            if ( control == ancestor ) return 0;
            return control.Top + GetTopOffset ( control.Parent, ancestor );
        }

        private int GetBottomOffset (Control control, Control ancestor) {
            return GetTopOffset ( control, ancestor ) + control.Height;
        }

        /// <summary>
        /// Sets the height to the lowest child bottom plus margin; with no children it becomes the
        /// margin. The new height raises SizeChanged, and OnPanelSizeChanged may then restretch it
        /// if vertical scrolling is off or FitsHeight holds.
        /// </summary>
        public void FitHeightToContent (int margin) {
            int bottom = 0;

            foreach ( Control child in panel.Controls ) if ( child.Bottom > bottom ) bottom = child.Bottom;

            panel.Height = bottom + margin;
        }

        /// <summary>
        /// Skips children whose Visible is false. Visible is also false while an ancestor is
        /// hidden, so a hidden panel yields just the margin.
        /// </summary>
        public void FitHeightToContent (int margin, bool visibleOnly) {
            int bottom = 0;

            foreach ( Control child in panel.Controls ) {
                if ( visibleOnly && !child.Visible ) continue;
                if ( child.Bottom > bottom ) bottom = child.Bottom;
            }

            panel.Height = bottom + margin;
        }

        /// <summary>
        /// Horizontal counterpart of FitHeightToContent; every child counts, visible or not.
        /// </summary>
        public void FitWidthToContent (int margin) {
            int right = 0;

            foreach ( Control child in panel.Controls ) if ( child.Right > right ) right = child.Right;

            panel.Width = right + margin;
        }

        /// <summary>
        /// Chooses which edge of a control ScrollIntoView lines up with the matching edge of the
        /// view.
        /// </summary>
        private enum ScrollAlignment {
            Top,

            Bottom,

            Left,

            Right
        }
    }
}
