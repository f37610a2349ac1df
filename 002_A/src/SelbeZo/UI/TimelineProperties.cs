/*
 * Edits the timed entries of one node in one program: each entry becomes a row with a time picker,
 * a dimmer editor, red, green and blue editors and a checkbox. SetProgramAndNode picks the program
 * and node. UpdateProperties then rebuilds or refreshes the rows from ProgramsManager data, and
 * ColourPreview sets each row's value ranges from the luminaire type. User edits go out through
 * ExhibitorManager calls in the event handlers, and ExhibitorManager and ProgramsManager events
 * come back in and refresh the rows. A single pending row, marked by the add-button caption in its
 * label, keeps a new entry's typed values in the node's EntryDefaults array until UpdateChange can
 * commit it, while the m_testUpdate flag keeps the code's own writes into editors from being sent
 * back as user edits.
 */
using System;
using System.Drawing;

namespace SelbeZo.UI
{
    using Infragistics.Win.Misc;
    using System.Collections.Generic;
    using System.Linq;

    #region TimelineProperties

    /// <summary>
    /// TimelineProperties
    /// </summary>
    public class TimelineProperties : System.Windows.Forms.UserControl, IThemeManageri
    {
        #region Internal Classes

        /// <summary>
        /// Holds one row of the editor: the step label plus a panel that carries the row's editors.
        /// NodeId holds the Id of the EntryTime the row shows, not a node Id. On the pending row it
        /// stays 0 until UpdateChange stores the Id returned by AddEntryTime. buttonRemove_Click
        /// reads a positive value as a stored entry and zero as the pending row.
        /// </summary>
        sealed class PropertyPair
        {
            public int NodeId;
            /// <summary>
            /// The label text also marks the row type: when it equals
            /// Language.Instance.ProgramTimeline.AddButtonText (compared ignoring case),
            /// UpdateProperties, ColourPreview and buttonAdd_Click treat the row as the pending
            /// entry rather than a stored one.
            /// </summary>
            public UltraLabel EntryNumberLabel;
            /// <summary>
            /// Placed in menuPanel at x = 74, beside the label. The time picker, four numeric
            /// editors and the checkbox are its children, at x = 3, 44, 77, 110, 143 and 178, so
            /// they line up under the header labels.
            /// </summary>
            public System.Windows.Forms.Panel EntryPanel;
            public Controls.TimeSpanPicker24h EntryTime;
            public Controls.NumericEditorEx DimmerValue;
            public Controls.NumericEditorEx ColorsValueRed;
            public Controls.NumericEditorEx ColorsValueGreen;
            public Controls.NumericEditorEx ColorsValueBlue;
            /// <summary>
            /// When checked, SetProperties and OnUseOldValuesCheckbox_CheckedChanged disable the
            /// dimmer and colour editors. They also disable the time picker, except that a picker
            /// at 00:00 or 24:00 stays disabled either way.
            /// </summary>
            public Infragistics.Win.UltraWinEditors.UltraCheckEditor UseOldValuesCheckbox;
        }
        #endregion

        #region Designer Variables

        private System.ComponentModel.IContainer components;
        private Infragistics.Win.Misc.UltraLabel label_BlueValue;
        private Infragistics.Win.Misc.UltraLabel label_GreenValue;
        private Infragistics.Win.Misc.UltraLabel label_RedValue;
        /// <summary>
        /// Header strip with the column labels. UpdateProperties copies its Size to every rebuilt
        /// row panel so the columns match, which is why UpdateThemeManager saves this size and puts
        /// it back.
        /// </summary>
        private System.Windows.Forms.Panel panel_KeyframesTimes;
        private Infragistics.Win.Misc.UltraLabel label_DimmerValue;
        private Infragistics.Win.Misc.UltraLabel label_EntryTime;
        private Infragistics.Win.Misc.UltraLabel label_FadeTime;
        private Infragistics.Win.Misc.UltraLabel labelTitle;
        private Infragistics.Win.Misc.UltraButton buttonAdd;
        private Infragistics.Win.Misc.UltraButton buttonRemove;
        /// <summary>
        /// Holds the title, the header, every row's label and panel, and the add and remove
        /// buttons. Rows are added to and removed from this panel, not from the user control
        /// itself.
        /// </summary>
        private System.Windows.Forms.Panel menuPanel;
        /// <summary>
        /// The two scroll bars and labelScroll are handed to ThemeManager together with menuPanel
        /// in the constructor.
        /// </summary>
        private Infragistics.Win.UltraWinScrollBar.UltraScrollBar scrollBarX;
        private Infragistics.Win.UltraWinScrollBar.UltraScrollBar scrollBarY;
        private Infragistics.Win.Misc.UltraLabel labelScroll;

        #endregion // Designer Variables

        #region Private Variables

        /// <summary>
        /// Labels and panels that a rebuild took off the screen. The next rebuild disposes them and
        /// clears the list, so a control removed in one UpdateProperties call lives on until the
        /// following call.
        /// </summary>
        private System.Collections.Generic.List< IDisposable > m_editors = new System.Collections.Generic.List< IDisposable >();
        /// <summary>
        /// Rows in screen order. When no pending row exists, row i shows entry i of the node's
        /// EntryTime list, and OnExhibitorEntryChanged and the in-place refresh rely on that shared
        /// index. The pending row is always appended last, and both add paths refuse to add a
        /// second one.
        /// </summary>
        private System.Collections.Generic.List< PropertyPair > m_rows = new System.Collections.Generic.List< PropertyPair >();
        /// <summary>
        /// Handles scrolling and the final vertical placement of the buttons. UpdateProperties
        /// reads its VisibleScrollbar flag.
        /// </summary>
        private ThemeManager m_themeManager;
        
        /// <summary>
        /// Program being edited. ClearProgram resets it to 0 without touching the rows.
        /// </summary>
        private int m_progId;
        /// <summary>
        /// Id of the edited node inside that program. Every lookup walks programData.Children for
        /// the child with this Id and stops at the first match.
        /// </summary>
        private int m_runningNodeId;
        /// <summary>
        /// Index into m_rows of the row whose editor last got focus, or -1 once focus left it.
        /// buttonRemove_Click removes or deletes this row.
        /// </summary>
        private int m_testIndex;
        /// <summary>
        /// True while the mouse is over the remove button. Clicking that button takes focus out of
        /// the row editor first, and this flag stops OnLastValueComponent_Leave from clearing
        /// m_testIndex and disabling the button before the click arrives.
        /// </summary>
        private bool m_testMouseIn;
        /// <summary>
        /// Raised while the code itself writes into editors. The value-changed, dimmer-leave and
        /// checkbox handlers test it, so those writes are not forwarded to ExhibitorManager as if
        /// the user made them.
        /// </summary>
        private bool m_testUpdate;

        #endregion // Private Variables

        #region Constructor

        /// <summary>
        /// Creates a <see cref="TimelineProperties"/>
        /// </summary>
        public TimelineProperties()
        {
            // The controls must exist before the theme manager is built, because it receives them
            // as arguments.
            InitializeComponent();
            // The theme manager gets the content panel, both scroll bars and the scroll label. It
            // later answers VisibleScrollbar and performs AdjustButtonPosY for this control.
            this.m_themeManager = new ThemeManager( this, menuPanel, scrollBarX, scrollBarY, labelScroll );
            this.m_themeManager.SmallestWidth = 269;
        }

        #endregion // Constructor

        #region Dispose

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.UserControl"/> and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose( bool disposing )
        {
            // Child components are disposed only when called with disposing true. The finalizer
            // path goes straight to the base class.
            if( disposing )
            {
                if( this.components != null )
                    this.components.Dispose();
            }

            base.Dispose( disposing );
        }

        #endregion // Dispose

        #region InitializeComponent

        /// <summary>
        /// Initializes the controls of the properties panel
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( TimelineProperties ) );
            Infragistics.Win.Appearance Appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance Appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance Appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance Appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance Appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance Appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance Appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance Appearance8 = new Infragistics.Win.Appearance();
            label_BlueValue = new Infragistics.Win.Misc.UltraLabel();
            label_GreenValue = new Infragistics.Win.Misc.UltraLabel();
            label_RedValue = new Infragistics.Win.Misc.UltraLabel();
            panel_KeyframesTimes = new System.Windows.Forms.Panel();
            label_DimmerValue = new Infragistics.Win.Misc.UltraLabel();
            label_EntryTime = new Infragistics.Win.Misc.UltraLabel();
            label_FadeTime = new Infragistics.Win.Misc.UltraLabel();
            labelTitle = new Infragistics.Win.Misc.UltraLabel();
            buttonAdd = new Infragistics.Win.Misc.UltraButton();
            buttonRemove = new Infragistics.Win.Misc.UltraButton();
            menuPanel = new System.Windows.Forms.Panel();
            scrollBarX = new Infragistics.Win.UltraWinScrollBar.UltraScrollBar();
            scrollBarY = new Infragistics.Win.UltraWinScrollBar.UltraScrollBar();
            labelScroll = new Infragistics.Win.Misc.UltraLabel();
            panel_KeyframesTimes.SuspendLayout();
            menuPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_BlueValue
            // 
            this.label_BlueValue.AccessibleDescription = null;
            this.label_BlueValue.AccessibleName = null;
            resources.ApplyResources( this.label_BlueValue, "label_BlueValue" );
            this.label_BlueValue.BackgroundImage = null;
            this.label_BlueValue.Font = null;
            this.label_BlueValue.Name = "label_BlueValue";
            // 
            // label_GreenValue
            // 
            this.label_GreenValue.AccessibleDescription = null;
            this.label_GreenValue.AccessibleName = null;
            resources.ApplyResources( this.label_GreenValue, "label_GreenValue" );
            this.label_GreenValue.BackgroundImage = null;
            this.label_GreenValue.Font = null;
            this.label_GreenValue.Name = "label_GreenValue";
            // 
            // label_RedValue
            // 
            this.label_RedValue.AccessibleDescription = null;
            this.label_RedValue.AccessibleName = null;
            resources.ApplyResources( this.label_RedValue, "label_RedValue" );
            this.label_RedValue.BackgroundImage = null;
            this.label_RedValue.Font = null;
            this.label_RedValue.Name = "label_RedValue";
            // 
            // panel_KeyframesTimes
            // 
            this.panel_KeyframesTimes.AccessibleDescription = null;
            this.panel_KeyframesTimes.AccessibleName = null;
            resources.ApplyResources( this.panel_KeyframesTimes, "panel_KeyframesTimes" );
            this.panel_KeyframesTimes.BackColor = System.Drawing.Color.FromArgb( ((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))) );
            this.panel_KeyframesTimes.BackgroundImage = null;
            this.panel_KeyframesTimes.Controls.Add( this.label_DimmerValue );
            this.panel_KeyframesTimes.Controls.Add( this.label_EntryTime );
            this.panel_KeyframesTimes.Controls.Add( this.label_BlueValue );
            this.panel_KeyframesTimes.Controls.Add( this.label_GreenValue );
            this.panel_KeyframesTimes.Controls.Add( this.label_FadeTime );
            this.panel_KeyframesTimes.Controls.Add( this.label_RedValue );
            this.panel_KeyframesTimes.Font = null;
            this.panel_KeyframesTimes.Name = "panel_KeyframesTimes";
            // 
            // label_DimmerValue
            // 
            this.label_DimmerValue.AccessibleDescription = null;
            this.label_DimmerValue.AccessibleName = null;
            resources.ApplyResources( this.label_DimmerValue, "label_DimmerValue" );
            Appearance1.ImageBackground = global::SelbeZo.Properties.Resources.DimmerHeader;
            Appearance1.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            resources.ApplyResources(Appearance1, "Appearance1");
            this.label_DimmerValue.Appearance = Appearance1;
            this.label_DimmerValue.BackgroundImage = null;
            this.label_DimmerValue.Font = null;
            this.label_DimmerValue.Name = "label_DimmerValue";
            // 
            // label_EntryTime
            // 
            this.label_EntryTime.AccessibleDescription = null;
            this.label_EntryTime.AccessibleName = null;
            resources.ApplyResources( this.label_EntryTime, "label_EntryTime" );
            this.label_EntryTime.BackgroundImage = null;
            this.label_EntryTime.Font = null;
            this.label_EntryTime.Name = "label_EntryTime";
            // 
            // label_FadeTime
            // 
            this.label_FadeTime.AccessibleDescription = null;
            this.label_FadeTime.AccessibleName = null;
            resources.ApplyResources( this.label_FadeTime, "label_FadeTime" );
            this.label_FadeTime.BackgroundImage = null;
            this.label_FadeTime.Font = null;
            this.label_FadeTime.Name = "label_FadeTime";
            // 
            // labelTitle
            // 
            this.labelTitle.AccessibleDescription = null;
            this.labelTitle.AccessibleName = null;
            resources.ApplyResources( this.labelTitle, "labelTitle" );
            Appearance2.BackColor = System.Drawing.Color.FromArgb( ((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))) );
            resources.ApplyResources(Appearance2, "Appearance2");
            this.labelTitle.Appearance = Appearance2;
            this.labelTitle.BackgroundImage = null;
            this.labelTitle.Font = null;
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.UseAppStyling = false;
            // 
            // buttonAdd
            // 
            this.buttonAdd.AccessibleDescription = null;
            this.buttonAdd.AccessibleName = null;
            resources.ApplyResources( this.buttonAdd, "buttonAdd" );
            Appearance3.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            Appearance3.ImageBackground = ((System.Drawing.Image)( resources.GetObject("resource.ImageBackground12516") ));
            Appearance3.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            resources.ApplyResources(Appearance3, "Appearance3");
            this.buttonAdd.Appearance = Appearance3;
            this.buttonAdd.BackgroundImage = null;
            this.buttonAdd.Font = null;
            Appearance4.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            Appearance4.ImageBackground = ((System.Drawing.Image)( resources.GetObject("resource.ImageBackground12592") ));
            Appearance4.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            resources.ApplyResources(Appearance4, "Appearance4");
            this.buttonAdd.HotTrackAppearance = Appearance4;
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Padding = new System.Drawing.Size(3, 0);
            Appearance5.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            Appearance5.ImageBackground = ((System.Drawing.Image)( resources.GetObject("resource.ImageBackground24042") ));
            Appearance5.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            resources.ApplyResources(Appearance5, "Appearance5");
            this.buttonAdd.PressedAppearance = Appearance5;
            this.buttonAdd.ShowFocusRect = false;
            this.buttonAdd.ShowOutline = false;
            this.buttonAdd.UseAppStyling = false;
            this.buttonAdd.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.buttonAdd.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // buttonRemove
            // 
            this.buttonRemove.AccessibleDescription = null;
            this.buttonRemove.AccessibleName = null;
            resources.ApplyResources( this.buttonRemove, "buttonRemove" );
            Appearance6.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            Appearance6.ImageBackground = ((System.Drawing.Image)( resources.GetObject("resource.ImageBackground47312") ));
            Appearance6.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            resources.ApplyResources(Appearance6, "Appearance6");
            this.buttonRemove.Appearance = Appearance6;
            this.buttonRemove.BackgroundImage = null;
            this.buttonRemove.Font = null;
            Appearance7.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            Appearance7.ImageBackground = ((System.Drawing.Image)( resources.GetObject("resource.ImageBackground47369") ));
            Appearance7.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            resources.ApplyResources(Appearance7, "Appearance7");
            this.buttonRemove.HotTrackAppearance = Appearance7;
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Padding = new System.Drawing.Size(3, 0);
            Appearance8.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            Appearance8.ImageBackground = ((System.Drawing.Image)( resources.GetObject("resource.ImageBackground23484") ));
            Appearance8.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            resources.ApplyResources(Appearance8, "Appearance8");
            this.buttonRemove.PressedAppearance = Appearance8;
            this.buttonRemove.ShowFocusRect = false;
            this.buttonRemove.ShowOutline = false;
            this.buttonRemove.UseAppStyling = false;
            this.buttonRemove.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.buttonRemove.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.buttonRemove.MouseLeave += new System.EventHandler(this.OnRemoveButtonMouseLeave);
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            this.buttonRemove.MouseEnter += new System.EventHandler(this.OnRemoveButtonMouseEnter);
            // 
            // menuPanel
            // 
            this.menuPanel.AccessibleDescription = null;
            this.menuPanel.AccessibleName = null;
            resources.ApplyResources( this.menuPanel, "menuPanel" );
            this.menuPanel.BackgroundImage = null;
            this.menuPanel.Controls.Add( this.labelTitle );
            this.menuPanel.Controls.Add( this.panel_KeyframesTimes );
            this.menuPanel.Controls.Add( this.buttonAdd );
            this.menuPanel.Controls.Add( this.buttonRemove );
            this.menuPanel.Font = null;
            this.menuPanel.Name = "menuPanel";
            // 
            // scrollBarX
            // 
            this.scrollBarX.AccessibleDescription = null;
            this.scrollBarX.AccessibleName = null;
            resources.ApplyResources( this.scrollBarX, "scrollBarX" );
            this.scrollBarX.BackgroundImage = null;
            this.scrollBarX.Font = null;
            this.scrollBarX.Name = "scrollBarX";
            this.scrollBarX.NonAutoSize = new System.Drawing.Size( 80, 16 );
            // 
            // scrollBarY
            // 
            this.scrollBarY.AccessibleDescription = null;
            this.scrollBarY.AccessibleName = null;
            resources.ApplyResources( this.scrollBarY, "scrollBarY" );
            this.scrollBarY.BackgroundImage = null;
            this.scrollBarY.Font = null;
            this.scrollBarY.Name = "scrollBarY";
            this.scrollBarY.NonAutoSize = new System.Drawing.Size( 80, 16 );
            // 
            // labelScroll
            // 
            this.labelScroll.AccessibleDescription = null;
            this.labelScroll.AccessibleName = null;
            resources.ApplyResources( this.labelScroll, "labelScroll" );
            this.labelScroll.BackgroundImage = null;
            this.labelScroll.Font = null;
            this.labelScroll.Name = "labelScroll";
            // 
            // TimelineProperties
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources( this, "$this" );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add( this.labelScroll );
            this.Controls.Add( this.scrollBarY );
            this.Controls.Add( this.scrollBarX );
            this.Controls.Add( this.menuPanel );
            this.Name = "TimelineProperties";
            this.panel_KeyframesTimes.ResumeLayout( false );
            this.panel_KeyframesTimes.PerformLayout();
            this.menuPanel.ResumeLayout( false );
            this.menuPanel.PerformLayout();
            this.ResumeLayout( false );

        }

        #endregion // InitializeComponent

        #region Overrides

        /// <summary>
        /// OnLoad
        /// </summary>
        protected override void OnLoad( System.EventArgs e )
        {
            // The base call comes first so the Load event reaches its subscribers before the
            // manager events are hooked.
            base.OnLoad( e );

            // The three manager singletons are hooked only outside design mode, so an instance
            // shown at design time never subscribes to them.
            if ( !Codemaker.UI.TextBoxFocusUtility.IsInDesignMode() )
            {
                // A desk selection of the same program and node triggers the same rebuild as
                // SetProgramAndNode.
                SelbeZo.Codemaker.ExhibitorManager.Instance.ExhibitorDeskSelectionChanged += OnExhibitorDeskSelectionChanged;
                // An entry changed elsewhere refreshes one row, or rebuilds all rows when the
                // counts no longer match.
                SelbeZo.Codemaker.ExhibitorManager.Instance.EntryChanged += OnExhibitorEntryChanged;
                // A node change only reruns the range setup, without rewriting stored values.
                SelbeZo.Program.ProgramsManager.Instance.NodeChanged += OnProgramsManager_NodeChanged;
            }
        }

        #endregion // Overrides

        #region Public Methods

        /// <summary>
        /// Determines what the property editor should display.
        /// </summary>
        /// <param name="id">The Program ID.</param>
        /// <param name="nodeId">The Node ID.</param>
        public void SetProgramAndNode( int id, int nodeId )
        {
            // Both ids must be set before the rebuild, because UpdateProperties looks the node up
            // by them.
            m_progId = id;
            m_runningNodeId = nodeId;
            // The rebuild creates the rows first, so the following UpdatePropertiesValue pass has
            // rows on which to rerun ColourPreview.
            this.UpdateProperties();
            this.UpdatePropertiesValue();
        }

        /// <summary>
        /// Clears the TimelineProperties.
        /// </summary>
        public void ClearProgram()
        {
            // Only the program id is cleared. m_runningNodeId, the rows and their controls stay on
            // screen, and later lookups ask ProgramsManager for program 0.
            m_progId = 0;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Updates and changes the properties
        /// </summary>
        private void UpdateProperties()
        {
            // Layout stays suspended through the whole rebuild and is resumed at the end.
            this.SuspendLayout();
            // Raised before any editor is written, so the values written by SetProperties and
            // ColourPreview do not reach ExhibitorManager. It is cleared again near the end.
            m_testUpdate = true;
            // If the program is missing or has no child with m_runningNodeId, the rows and buttons
            // keep their places. Only the flag reset and AdjustButtonPosY still run.
            SelbeZo.Program.ProgramData programData = SelbeZo.Program.ProgramsManager.Instance.GetProgramData( m_progId );
            if( programData != null )
            {
                foreach( SelbeZo.Program.NodeData nodeData in programData.Children )
                {
                    if( nodeData.Id == m_runningNodeId )
                    {
                        // A full rebuild runs when the row count differs from the stored entry
                        // count, or while a pending entry exists (EntryDefaults not null), because
                        // the pending row has to be recreated after the stored ones. For example,
                        // 3 rows with 4 entries rebuilds, and 3 rows with 3 entries and no pending
                        // entry refreshes in place in the else branch.
                        if( m_rows.Count != nodeData.EntryTime.Count || nodeData.EntryDefaults != null )
                        {
                            // Labels and panels detached by the previous rebuild are disposed
                            // here, one rebuild late.
                            foreach( IDisposable disposable in m_editors )
                                disposable.Dispose();
                            m_editors.Clear();

                            // For each old row, focus is moved away, its label and panel leave
                            // menuPanel, its checkbox handler is removed, and both controls are
                            // queued in m_editors for disposal on the next rebuild.
                            foreach( PropertyPair p in m_rows )
                            {
                                // If any editor in the row holds focus, focus goes to buttonAdd
                                // before the row leaves the form, so focus does not stay on a
                                // control that is no longer shown.
                                if( p.DimmerValue.Focused
                                    || p.ColorsValueRed.Focused
                                    || p.ColorsValueGreen.Focused
                                    || p.ColorsValueBlue.Focused
                                    || p.EntryTime.Focused
                                    || p.UseOldValuesCheckbox.Focused )
                                {
                                    this.buttonAdd.Focus();
                                }

                                this.menuPanel.Controls.Remove( p.EntryNumberLabel );
                                this.menuPanel.Controls.Remove( p.EntryPanel );
                                // Only the checkbox handler is detached here.
                                p.UseOldValuesCheckbox.CheckedChanged -= OnUseOldValuesCheckbox_CheckedChanged;
                                m_editors.Add( p.EntryNumberLabel );
                                m_editors.Add( p.EntryPanel );
                            }
                            // Once the list is cleared, m_rows.Count equals the loop index i
                            // inside the loop below. That is why the TabIndex formulas there use
                            // m_rows.Count.
                            m_rows.Clear();

                            // One row per stored entry, in the order of the node's EntryTime list.
                            for( int i = 0; i < nodeData.EntryTime.Count; i++ )
                            {
                                var property = new PropertyPair();
                                property.NodeId = nodeData.EntryTime[ i ].Id;
                                property.EntryNumberLabel = new UltraLabel();
                                // Step numbers start at 1: entry index 0 is labelled step 1, and
                                // index 2 is labelled step 3.
                                property.EntryNumberLabel.Text = String.Format( Language.Instance.ProgramTimeline.StepNumberLabel, i + 1 );
                                property.EntryNumberLabel.UseAppStyling = false;
                                // Even rows get grey 222 and odd rows grey 236, the same shade as
                                // the header panel, so row 0 is the darker one.
                                if( i % 2 == 0 )
                                    property.EntryNumberLabel.Appearance.BackColor = Color.FromArgb( 222, 222, 222 );
                                else
                                    property.EntryNumberLabel.Appearance.BackColor = Color.FromArgb( 236, 236, 236 );
                                property.EntryNumberLabel.Appearance.TextVAlign = Infragistics.Win.VAlign.Middle;
                                // Rows are 22 px apart starting at y = 24. Index 0 sits at 24 and
                                // index 3 at 24 + 66 = 90, and the 20 px label leaves a 2 px gap.
                                property.EntryNumberLabel.Location = new System.Drawing.Point( 2, 24 + i * 22 );
                                property.EntryNumberLabel.Size = new System.Drawing.Size( 70, 20 );
                                this.menuPanel.Controls.Add( property.EntryNumberLabel );
                                // The label gets TabIndex 50 + 2i and the panel 51 + 2i, so row 0
                                // gets 50 and 51 and row 2 gets 54 and 55, keeping the tab order
                                // row by row.
                                property.EntryNumberLabel.TabIndex = 50 + m_rows.Count * 2;

                                property.EntryPanel = new System.Windows.Forms.Panel();
                                if( i % 2 == 0 )
                                    property.EntryPanel.BackColor = Color.FromArgb( 222, 222, 222 );
                                else
                                    property.EntryPanel.BackColor = Color.FromArgb( 236, 236, 236 );
                                property.EntryPanel.Anchor = ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
                                    | System.Windows.Forms.AnchorStyles.Right );
                                property.EntryPanel.Location = new System.Drawing.Point( 74, 24 + i * 22 );
                                // The panel takes its size from the header panel so the editor
                                // columns line up. The right anchor lets it widen with the
                                // control.
                                property.EntryPanel.Size = panel_KeyframesTimes.Size;
                                this.menuPanel.Controls.Add( property.EntryPanel );
                                property.EntryPanel.TabIndex = 51 + m_rows.Count * 2;

                                property.EntryTime = new Controls.TimeSpanPicker24h();
                                property.EntryTime.Location = new System.Drawing.Point( 3, 0 );
                                property.EntryTime.Size = new System.Drawing.Size( 40, 21 );
                                // A space as the prompt character shows empty time sections as
                                // blanks.
                                property.EntryTime.PromptChar = ' ';
                                property.EntryTime.Appearance.BorderColor = Color.Gray;
                                property.EntryTime.Appearance.BackColorDisabled = Color.Transparent;
                                property.EntryTime.UseAppStyling = false;
                                property.EntryTime.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
                                property.EntryTime.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
                                // Tab moves between the picker's sections before it leaves the
                                // picker.
                                property.EntryTime.TabNavigation = Infragistics.Win.UltraWinMaskedEdit.MaskedEditTabNavigation.NextSection;
                                // Stored rows check a new time on LostFocus. The pending row
                                // instead uses Leave with OnEntryTimePickerAddButton_LeaveFocus.
                                property.EntryTime.LostFocus += OnEntryTimePicker_LeaveFocus;
                                property.EntryTime.Click += Codemaker.UI.TextBoxFocusUtility.TextBoxClick;
                                property.EntryTime.Enter += Codemaker.UI.TextBoxFocusUtility.TextBoxClick;
                                property.EntryPanel.Controls.Add( property.EntryTime );

                                property.DimmerValue = new Controls.NumericEditorEx();
                                property.DimmerValue.ValueType = SelbeZo.Controls.NumericEditorEx.ValueTypes.Percentage;
                                property.DimmerValue.Location = new System.Drawing.Point( 44, 0 );
                                property.DimmerValue.Size = new System.Drawing.Size( 32, 21 );
                                property.DimmerValue.Appearance.BorderColor = Color.Gray;
                                property.DimmerValue.Appearance.BackColorDisabled = Color.Transparent;
                                property.DimmerValue.Appearance.ForeColorDisabled = Color.Black;
                                property.DimmerValue.UseAppStyling = false;
                                property.DimmerValue.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
                                property.DimmerValue.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
                                // On a stored row, a dimmer change is sent with the row's current
                                // time through SetEntryTime. On Leave, the value is snapped to 0
                                // or 1 for luminaires that are not generic.
                                property.DimmerValue.ValueChanged += OnDimmerValue_ValueChanged;
                                property.DimmerValue.Leave += OnDimmerValue_Leave;
                                property.DimmerValue.Click += Codemaker.UI.TextBoxFocusUtility.TextBoxClick;
                                property.DimmerValue.Enter += Codemaker.UI.TextBoxFocusUtility.TextBoxClick;
                                property.EntryPanel.Controls.Add( property.DimmerValue );

                                property.ColorsValueRed = new Controls.NumericEditorEx();
                                property.ColorsValueRed.ValueType = SelbeZo.Controls.NumericEditorEx.ValueTypes.DimmerColor;
                                property.ColorsValueRed.Location = new System.Drawing.Point( 77, 0 );
                                property.ColorsValueRed.Size = new System.Drawing.Size( 32, 21 );
                                property.ColorsValueRed.Appearance.BorderColor = Color.Gray;
                                property.ColorsValueRed.Appearance.BackColorDisabled = Color.Transparent;
                                property.ColorsValueRed.Appearance.ForeColorDisabled = Color.Black;
                                property.ColorsValueRed.UseAppStyling = false;
                                property.ColorsValueRed.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
                                property.ColorsValueRed.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
                                // Red writes go to channel 0 of the entry, green to 1 and blue to
                                // 2, through SetEntryTimeValues.
                                property.ColorsValueRed.ValueChanged += OnColorValueRed_ValueChanged;
                                property.ColorsValueRed.Click += Codemaker.UI.TextBoxFocusUtility.TextBoxClick;
                                property.ColorsValueRed.Enter += Codemaker.UI.TextBoxFocusUtility.TextBoxClick;
                                property.EntryPanel.Controls.Add( property.ColorsValueRed );

                                property.ColorsValueGreen = new Controls.NumericEditorEx();
                                property.ColorsValueGreen.ValueType = SelbeZo.Controls.NumericEditorEx.ValueTypes.DimmerColor;
                                property.ColorsValueGreen.Location = new System.Drawing.Point( 110, 0 );
                                property.ColorsValueGreen.Size = new System.Drawing.Size( 32, 21 );
                                property.ColorsValueGreen.Appearance.BorderColor = Color.Gray;
                                property.ColorsValueGreen.Appearance.BackColorDisabled = Color.Transparent;
                                property.ColorsValueGreen.Appearance.ForeColorDisabled = Color.Black;
                                property.ColorsValueGreen.UseAppStyling = false;
                                property.ColorsValueGreen.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
                                property.ColorsValueGreen.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
                                property.ColorsValueGreen.ValueChanged += OnColorValueGreen_ValueChanged;
                                property.ColorsValueGreen.Click += Codemaker.UI.TextBoxFocusUtility.TextBoxClick;
                                property.ColorsValueGreen.Enter += Codemaker.UI.TextBoxFocusUtility.TextBoxClick;
                                property.EntryPanel.Controls.Add( property.ColorsValueGreen );

                                property.ColorsValueBlue = new Controls.NumericEditorEx();
                                property.ColorsValueBlue.ValueType = SelbeZo.Controls.NumericEditorEx.ValueTypes.DimmerColor;
                                property.ColorsValueBlue.Location = new System.Drawing.Point( 143, 0 );
                                property.ColorsValueBlue.Size = new System.Drawing.Size( 32, 21 );
                                property.ColorsValueBlue.Appearance.BorderColor = Color.Gray;
                                property.ColorsValueBlue.Appearance.BackColorDisabled = Color.Transparent;
                                property.ColorsValueBlue.Appearance.ForeColorDisabled = Color.Black;
                                property.ColorsValueBlue.UseAppStyling = false;
                                property.ColorsValueBlue.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
                                property.ColorsValueBlue.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
                                property.ColorsValueBlue.ValueChanged += OnColorValueBlue_ValueChanged;
                                property.ColorsValueBlue.Click += Codemaker.UI.TextBoxFocusUtility.TextBoxClick;
                                property.ColorsValueBlue.Enter += Codemaker.UI.TextBoxFocusUtility.TextBoxClick;
                                property.EntryPanel.Controls.Add( property.ColorsValueBlue );

                                property.UseOldValuesCheckbox = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
                                property.UseOldValuesCheckbox.Location = new System.Drawing.Point( 178, 3 );
                                property.UseOldValuesCheckbox.Size = new System.Drawing.Size( 15, 15 );
                                property.UseOldValuesCheckbox.Style = Infragistics.Win.EditCheckStyle.Button;
                                property.UseOldValuesCheckbox.Appearance.Image = global::SelbeZo.Properties.Resources.CheckBox;
                                property.UseOldValuesCheckbox.CheckedAppearance.Image = global::SelbeZo.Properties.Resources.CheckBoxChecked;
                                property.UseOldValuesCheckbox.Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
                                property.UseOldValuesCheckbox.Appearance.ImageVAlign = Infragistics.Win.VAlign.Middle;
                                // The checkbox handler forwards user clicks and toggles which
                                // editors of the row are enabled.
                                property.UseOldValuesCheckbox.CheckedChanged += OnUseOldValuesCheckbox_CheckedChanged;
                                property.EntryPanel.Controls.Add( property.UseOldValuesCheckbox );

                                // Focus on any editor records this row in m_testIndex and enables
                                // the remove button. Leaving any of them clears both unless the
                                // mouse is over the remove button.
                                property.ColorsValueRed.Enter += OnRedValueComponent_Enter;
                                property.ColorsValueGreen.Enter += OnGreenValueComponent_Enter;
                                property.ColorsValueBlue.Enter += OnBlueValueComponent_Enter;
                                property.DimmerValue.Enter += OnDimmerValueComponent_Enter;
                                property.EntryTime.Enter += OnEntryTimeComponent_Enter;

                                property.ColorsValueRed.Leave += OnLastValueComponent_Leave;
                                property.ColorsValueGreen.Leave += OnLastValueComponent_Leave;
                                property.ColorsValueBlue.Leave += OnLastValueComponent_Leave;
                                property.DimmerValue.Leave += OnLastValueComponent_Leave;
                                property.EntryTime.Leave += OnLastValueComponent_Leave;

                                m_rows.Add( property );

                                // Ranges and read-only flags are applied first, and then
                                // SetProperties writes the stored time, values, checkbox and Id
                                // into the row.
                                this.ColourPreview( property );
                                this.SetProperties( property, nodeData.EntryTime[ i ] );
                            }

                            // While a new entry is pending, its row is recreated after the stored
                            // ones, and ColourPreview refills it from EntryDefaults so the values
                            // already typed survive the rebuild.
                            if( nodeData.EntryDefaults != null )
                            {
                                // No second pending row is added when the last row already carries
                                // the add caption.
                                if( m_rows.Count > 0 )
                                {
                                    if( m_rows[ m_rows.Count - 1 ].EntryNumberLabel.Text.Equals( Language.Instance.ProgramTimeline.AddButtonText, StringComparison.InvariantCultureIgnoreCase ) )
                                        return;
                                }

                                // The row is added to the list before its layout, so m_rows.Count
                                // already counts it. With 3 stored rows, Count is 4 and the row
                                // lands at y = 24 + 3 * 22 = 90.
                                PropertyPair property = new PropertyPair();
                                m_rows.Add( property );

                                property.EntryNumberLabel = new UltraLabel();
                                // This caption is what marks the row as pending for ColourPreview,
                                // buttonAdd_Click and the guard above.
                                property.EntryNumberLabel.Text = Language.Instance.ProgramTimeline.AddButtonText;
                                property.EntryNumberLabel.UseAppStyling = false;
                                // Here the shade comes from the count after adding, not from a
                                // zero-based index.
                                if( m_rows.Count % 2 == 0 )
                                    property.EntryNumberLabel.Appearance.BackColor = Color.FromArgb( 222, 222, 222 );
                                else
                                    property.EntryNumberLabel.Appearance.BackColor = Color.FromArgb( 236, 236, 236 );
                                property.EntryNumberLabel.Appearance.TextVAlign = Infragistics.Win.VAlign.Middle;
                                property.EntryNumberLabel.Location = new System.Drawing.Point( 2, 24 + ( m_rows.Count - 1 ) * 22 );
                                property.EntryNumberLabel.Size = new System.Drawing.Size( 70, 20 );
                                this.menuPanel.Controls.Add( property.EntryNumberLabel );
                                // The TabIndex also uses the count after adding. With 3 stored
                                // rows that gives 58 for the label and 59 for the panel.
                                property.EntryNumberLabel.TabIndex = 50 + m_rows.Count * 2;

                                property.EntryPanel = new System.Windows.Forms.Panel();
                                if( m_rows.Count % 2 == 0 )
                                    property.EntryPanel.BackColor = Color.FromArgb( 222, 222, 222 );
                                else
                                    property.EntryPanel.BackColor = Color.FromArgb( 236, 236, 236 );
                                property.EntryPanel.Anchor = ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
                                    | System.Windows.Forms.AnchorStyles.Right );
                                property.EntryPanel.Location = new System.Drawing.Point( 74, 24 + ( m_rows.Count - 1 ) * 22 );
                                property.EntryPanel.Size = panel_KeyframesTimes.Size;
                                this.menuPanel.Controls.Add( property.EntryPanel );
                                property.EntryPanel.TabIndex = 51 + m_rows.Count * 2;

                                property.EntryTime = new Controls.TimeSpanPicker24h();
                                property.EntryTime.Location = new System.Drawing.Point( 3, 0 );
                                property.EntryTime.Size = new System.Drawing.Size( 40, 21 );
                                property.EntryTime.PromptChar = ' ';
                                property.EntryTime.Appearance.BorderColor = Color.Gray;
                                property.EntryTime.Appearance.BackColorDisabled = Color.Transparent;
                                property.EntryTime.UseAppStyling = false;
                                property.EntryTime.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
                                property.EntryTime.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
                                // The pending row's editors get Leave handlers that store the
                                // value in EntryDefaults and call UpdateChange, instead of the
                                // ValueChanged handlers of stored rows. UpdateChange swaps them
                                // once the entry is committed.
                                property.EntryTime.Leave += OnEntryTimePickerAddButton_LeaveFocus;
                                property.EntryPanel.Controls.Add( property.EntryTime );

                                property.DimmerValue = new Controls.NumericEditorEx();
                                property.DimmerValue.ValueType = SelbeZo.Controls.NumericEditorEx.ValueTypes.Percentage;
                                property.DimmerValue.Location = new System.Drawing.Point( 44, 0 );
                                property.DimmerValue.Size = new System.Drawing.Size( 32, 21 );
                                property.DimmerValue.Appearance.BorderColor = Color.Gray;
                                property.DimmerValue.Appearance.BackColorDisabled = Color.Transparent;
                                property.DimmerValue.UseAppStyling = false;
                                property.DimmerValue.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
                                property.DimmerValue.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
                                // Leaving the dimmer stores it in EntryDefaults slot 1 and tries
                                // to commit.
                                property.DimmerValue.Leave += OnDimmerValue_AddButtonLeaveFocus;
                                property.EntryPanel.Controls.Add( property.DimmerValue );

                                property.ColorsValueRed = new Controls.NumericEditorEx();
                                property.ColorsValueRed.ValueType = SelbeZo.Controls.NumericEditorEx.ValueTypes.DimmerColor;
                                property.ColorsValueRed.Location = new System.Drawing.Point( 77, 0 );
                                property.ColorsValueRed.Size = new System.Drawing.Size( 32, 21 );
                                property.ColorsValueRed.Appearance.BorderColor = Color.Gray;
                                property.ColorsValueRed.Appearance.BackColorDisabled = Color.Transparent;
                                property.ColorsValueRed.UseAppStyling = false;
                                property.ColorsValueRed.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
                                property.ColorsValueRed.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
                                // Red, green and blue go to slots 2, 3 and 4 on Leave, each
                                // followed by a commit attempt.
                                property.ColorsValueRed.Leave += OnRedComponent_AddButtonLeaveFocus;
                                property.EntryPanel.Controls.Add( property.ColorsValueRed );

                                property.ColorsValueGreen = new Controls.NumericEditorEx();
                                property.ColorsValueGreen.ValueType = SelbeZo.Controls.NumericEditorEx.ValueTypes.DimmerColor;
                                property.ColorsValueGreen.Location = new System.Drawing.Point( 110, 0 );
                                property.ColorsValueGreen.Size = new System.Drawing.Size( 32, 21 );
                                property.ColorsValueGreen.Appearance.BorderColor = Color.Gray;
                                property.ColorsValueGreen.Appearance.BackColorDisabled = Color.Transparent;
                                property.ColorsValueGreen.UseAppStyling = false;
                                property.ColorsValueGreen.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
                                property.ColorsValueGreen.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
                                property.ColorsValueGreen.Leave += OnGreenComponent_AddButtonLeaveFocus;

                                property.EntryPanel.Controls.Add( property.ColorsValueGreen );

                                property.ColorsValueBlue = new Controls.NumericEditorEx();
                                property.ColorsValueBlue.ValueType = SelbeZo.Controls.NumericEditorEx.ValueTypes.DimmerColor;
                                property.ColorsValueBlue.Location = new System.Drawing.Point( 143, 0 );
                                property.ColorsValueBlue.Size = new System.Drawing.Size( 32, 21 );
                                property.ColorsValueBlue.Appearance.BorderColor = Color.Gray;
                                property.ColorsValueBlue.Appearance.BackColorDisabled = Color.Transparent;
                                property.ColorsValueBlue.UseAppStyling = false;
                                property.ColorsValueBlue.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
                                property.ColorsValueBlue.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
                                property.ColorsValueBlue.Leave += OnBlueComponent_AddButtonLeaveFocus;

                                property.EntryPanel.Controls.Add( property.ColorsValueBlue );

                                property.UseOldValuesCheckbox = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
                                property.UseOldValuesCheckbox.Location = new System.Drawing.Point( 178, 3 );
                                property.UseOldValuesCheckbox.Size = new System.Drawing.Size( 15, 15 );
                                property.UseOldValuesCheckbox.CheckedChanged += OnUseOldValuesCheckbox_CheckedChanged;
                                property.EntryPanel.Controls.Add( property.UseOldValuesCheckbox );
                                // The checkbox stays disabled until UpdateChange commits the entry
                                // and enables it.
                                property.UseOldValuesCheckbox.Enabled = false;

                                // ColourPreview empties the editors this luminaire type lets the
                                // user fill, then writes back every EntryDefaults slot that is not
                                // -1.
                                this.ColourPreview( property );

                                // The pending row gets the same focus wiring as stored rows, so it
                                // can be selected and removed before it is committed.
                                property.ColorsValueRed.Enter += OnRedValueComponent_Enter;
                                property.ColorsValueGreen.Enter += OnGreenValueComponent_Enter;
                                property.ColorsValueBlue.Enter += OnBlueValueComponent_Enter;
                                property.DimmerValue.Enter += OnDimmerValueComponent_Enter;
                                property.EntryTime.Enter += OnEntryTimeComponent_Enter;

                                property.ColorsValueRed.Leave += OnLastValueComponent_Leave;
                                property.ColorsValueGreen.Leave += OnLastValueComponent_Leave;
                                property.ColorsValueBlue.Leave += OnLastValueComponent_Leave;
                                property.DimmerValue.Leave += OnLastValueComponent_Leave;
                                property.EntryTime.Leave += OnLastValueComponent_Leave;
                            }
                        }
                        else
                        {
                            //Updating times and / or values, but no new entries are created or old ones removed
                            for( int i = 0; i < m_rows.Count; i++ )
                            {
                                // The in-place refresh creates no controls: each row gets its
                                // ranges and then its stored values. This relies on the equal
                                // counts checked above, so index i is valid in both lists.
                                this.ColourPreview( m_rows[ i ] );
                                this.SetProperties( m_rows[ i ], nodeData.EntryTime[ i ] );
                            }
                        }

                        // The buttons go 8 px below the bottom of the last row: 32 + count * 22.
                        // With 3 rows they land at 98, while the last label runs from 68 to 88.
                        // When the theme manager shows a scrollbar, the current scroll offset is
                        // subtracted.
                        if ( m_themeManager.VisibleScrollbar )
                        {
                            this.buttonAdd.Location = new System.Drawing.Point( this.buttonAdd.Location.X, 32 + m_rows.Count * 22 - this.VerticalScroll.Value );
                            // The remove button always shares the add button's Y, keeping its own
                            // X.
                            this.buttonRemove.Location = new System.Drawing.Point( buttonRemove.Location.X, this.buttonAdd.Location.Y );
                        }
                        else
                        {
                            this.buttonAdd.Location = new System.Drawing.Point( this.buttonAdd.Location.X, 32 + m_rows.Count * 22 );
                            this.buttonRemove.Location = new System.Drawing.Point( buttonRemove.Location.X, this.buttonAdd.Location.Y );
                        }
                        // Only the first child with the running node Id is handled.
                        break;
                    }
                }
            }

            // Cleared before the button adjustment and the layout resume, whether or not the node
            // was found.
            m_testUpdate = false;
            // The theme manager gets the bottom padding for its final button placement, which runs
            // even when the program or node was not found.
            m_themeManager.AdjustButtonPosY( this.Padding.Bottom );
            this.ResumeLayout();
        }

        /// <summary>
        /// Refreshes the value ranges of all rows.
        /// </summary>
        private void UpdatePropertiesValue()
        {
            // Raised so the range, read-only and, for the pending row, emptying and refilling
            // writes done by ColourPreview are not forwarded as user edits.
            m_testUpdate = true;
            for( int i = 0; i < m_rows.Count; i++ )
            {
                PropertyPair property = m_rows[ i ];
                // Stored values are not rewritten here. Only ranges, enabled and read-only states,
                // and the pending row's contents change.
                this.ColourPreview( property );
            }
            m_testUpdate = false;
        }

        /// <summary>
        /// Updates the time and values changes and send it to the ProgramData
        /// </summary>
        /// <param name="propertyPair">EditNodeProperty that is changed</param>
        private void UpdateChange( PropertyPair propertyPair )
        {
            // Commits the pending row as a real entry. Every pending-row Leave handler calls it,
            // and it does nothing until all parts of the entry are filled.
            SelbeZo.Program.ProgramData programData = SelbeZo.Program.ProgramsManager.Instance.GetProgramData( m_progId );
            if( programData != null )
            {
                foreach( SelbeZo.Program.NodeData nodeData in programData.Children )
                {
                    if( nodeData.Id == m_runningNodeId )
                    {
                        // A null editor value means that part has not been entered yet. The row
                        // then stays pending with no change.
                        if( propertyPair.DimmerValue.Value != null && propertyPair.ColorsValueRed.Value != null && propertyPair.ColorsValueGreen.Value != null && propertyPair.ColorsValueBlue.Value != null )
                        {
                            // The time picker must also hold a complete time before anything is
                            // sent.
                            if( !propertyPair.EntryTime.HasInvalidEntry )
                            {
                                TimeSpan time = propertyPair.EntryTime.Time;
                                // EntryTimeChanged receives the time by ref together with the
                                // row's NodeId, which is 0 for a pending row, and a true result
                                // accepts the time.
                                if( SelbeZo.Codemaker.ExhibitorManager.Instance.EntryTimeChanged( m_progId, m_runningNodeId, ref time, propertyPair.NodeId ) )
                                {
                                    // From here on the row behaves as stored: the checkbox is
                                    // enabled and the editors can no longer be left empty.
                                    propertyPair.UseOldValuesCheckbox.Enabled = true;
                                    propertyPair.ColorsValueRed.Nullable = false;
                                    propertyPair.ColorsValueGreen.Nullable = false;
                                    propertyPair.ColorsValueBlue.Nullable = false;
                                    propertyPair.DimmerValue.Nullable = false;

                                    propertyPair.EntryTime.InvalidEntryByUser = false;
                                    // The picker is set to the node's DefaultEntryTime, which
                                    // OnEntryTimePickerAddButton_LeaveFocus filled with the
                                    // accepted time.
                                    propertyPair.EntryTime.Time = nodeData.DefaultEntryTime;
                                    // Clearing EntryDefaults ends the pending state for this node:
                                    // UpdateProperties stops recreating a pending row and the
                                    // add-button Leave handlers stop acting.
                                    nodeData.EntryDefaults = null;

                                    // The row is last, so its step number is the row count: with 3
                                    // stored rows it becomes step 4. The new caption no longer
                                    // matches the add caption, so ColourPreview now treats the row
                                    // as stored.
                                    propertyPair.EntryNumberLabel.Text = String.Format( Language.Instance.ProgramTimeline.StepNumberLabel, m_rows.Count );

                                    // Raised before the values are read and stored. It stays true
                                    // through the UpdateProperties call below, which clears it at
                                    // its end.
                                    m_testUpdate = true;

                                    float red = propertyPair.ColorsValueRed.Float;
                                    float green = propertyPair.ColorsValueGreen.Float;
                                    float blue = propertyPair.ColorsValueBlue.Float;
                                    float dimmer = propertyPair.DimmerValue.Float;

                                    // Luminaires that are not generic only take on or off: a
                                    // dimmer of 0.3 becomes 0, while 0.5 and 0.8 become 1.
                                    if( !SelbeZo.Program.ProgramsManager.Instance.TestGenericLuminaire( m_runningNodeId ) )
                                    {
                                        dimmer = ( dimmer < 0.5f ) ? 0 : 1;
                                    }

                                    // AddEntryTime stores the new entry with its time and dimmer
                                    // and returns its Id. The row keeps that Id so later edits and
                                    // removal address this entry.
                                    propertyPair.NodeId = SelbeZo.Codemaker.ExhibitorManager.Instance.AddEntryTime( m_progId, m_runningNodeId, nodeData.DefaultEntryTime, dimmer );
                                    // Channels 0, 1 and 2 carry red, green and blue, the same
                                    // indices the ValueChanged handlers of stored rows use.
                                    SelbeZo.Codemaker.ExhibitorManager.Instance.SetEntryTimeValues( m_progId, m_runningNodeId, propertyPair.NodeId, 0, red );
                                    SelbeZo.Codemaker.ExhibitorManager.Instance.SetEntryTimeValues( m_progId, m_runningNodeId, propertyPair.NodeId, 1, green );
                                    SelbeZo.Codemaker.ExhibitorManager.Instance.SetEntryTimeValues( m_progId, m_runningNodeId, propertyPair.NodeId, 2, blue );

                                    m_testUpdate = true;

                                    // The handlers are swapped: the pending Leave handlers come
                                    // off and the stored-row handlers go on, so later edits go
                                    // straight to the entry. The checkbox handler is already
                                    // attached.
                                    propertyPair.ColorsValueRed.Leave -= OnRedComponent_AddButtonLeaveFocus;
                                    propertyPair.ColorsValueRed.ValueChanged += OnColorValueRed_ValueChanged;
                                    propertyPair.ColorsValueGreen.Leave -= OnGreenComponent_AddButtonLeaveFocus;
                                    propertyPair.ColorsValueGreen.ValueChanged += OnColorValueGreen_ValueChanged;
                                    propertyPair.ColorsValueBlue.Leave -= OnBlueComponent_AddButtonLeaveFocus;
                                    propertyPair.ColorsValueBlue.ValueChanged += OnColorValueBlue_ValueChanged;
                                    propertyPair.DimmerValue.Leave -= OnDimmerValue_AddButtonLeaveFocus;
                                    propertyPair.DimmerValue.Leave += OnDimmerValue_Leave;
                                    propertyPair.DimmerValue.ValueChanged += OnDimmerValue_ValueChanged;
                                    propertyPair.EntryTime.Leave -= OnEntryTimePickerAddButton_LeaveFocus;
                                    propertyPair.EntryTime.LostFocus += OnEntryTimePicker_LeaveFocus;

                                    // EntryDefaults is now null, so only the counts decide. If the
                                    // node's EntryTime list grew by the new entry, it matches the
                                    // rows and they are refreshed in place.
                                    this.UpdateProperties();
                                }
                                else
                                {
                                    // When the time is rejected, the user sees an error, the time
                                    // is cleared, and focus goes back to the picker so another
                                    // time can be entered.
                                    System.Windows.Forms.DialogResult result =
                                        System.Windows.Forms.MessageBox.Show( Language.Instance.Messages.EntryTimeNotAvailable,
                                        Language.Instance.Messages.MessageTitle,
                                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error );
                                    propertyPair.EntryTime.NullableTime = null;
                                    propertyPair.EntryTime.Focus();
                                }
                            }
                        }
                        // Only the first child with the running node Id is handled.
                        break;
                    }
                }
            }
        }

        #endregion

        #region Event Methods

        /// <summary>
        /// Checks the changed entry time and sends it to the ProgramData, or restores the previous time.
        /// </summary>
        private void OnEntryTimePicker_LeaveFocus( object sender, EventArgs e )
        {
            // Finds the stored row whose picker lost focus. Each stored row's picker raises this
            // on LostFocus.
            foreach( PropertyPair p in m_rows )
            {
                if( p.EntryTime == sender )
                {
                    TimeSpan time = p.EntryTime.Time;
                    // The time may be adjusted through the ref argument. That adjusted time is
                    // saved with the row's current dimmer value.
                    if( SelbeZo.Codemaker.ExhibitorManager.Instance.EntryTimeChanged( m_progId, m_runningNodeId, ref time, p.NodeId ) )
                    {
                        SelbeZo.Codemaker.ExhibitorManager.Instance.SetEntryTime( m_progId, m_runningNodeId, p.NodeId, time, p.DimmerValue.Float );

                        break;
                    }

                    // On rejection, the picker gets back the time stored for the entry with this
                    // row's Id. If no entry matches, the picker keeps the rejected text.
                    SelbeZo.Program.ProgramData programData = SelbeZo.Program.ProgramsManager.Instance.GetProgramData( m_progId );
                    if( programData != null )
                    {
                        foreach( SelbeZo.Program.NodeData nodeData in programData.Children )
                        {
                            if( nodeData.Id == m_runningNodeId )
                            {
                                foreach( SelbeZo.Program.EntryTime entryTime in nodeData.EntryTime )
                                {
                                    if( p.NodeId == entryTime.Id )
                                    {
                                        p.EntryTime.Time = entryTime.Time;
                                        break;
                                    }
                                }
                                break;
                            }
                        }
                    }

                    // The error appears after the picker already shows the stored time again.
                    System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show( Language.Instance.Messages.EntryTimeInvalid,
                        Language.Instance.Messages.MessageTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error );
                    break;
                }
            }
        }

        /// <summary>
        /// Sets the dimmer value to 100% or 0% if the luminaire is not dimmable.
        /// </summary>
        private void OnDimmerValue_Leave( object sender, EventArgs e )
        {
            // Writes made by the code itself are not snapped.
            if( m_testUpdate )
                return;

            foreach( PropertyPair p in m_rows )
            {
                if( p.DimmerValue == sender )
                {
                    // A generic luminaire keeps any dimmer value. Any other luminaire is snapped
                    // below 0.5 to 0 and otherwise to 1, so 0.49 becomes 0 and 0.5 becomes 1, the
                    // same rule UpdateChange uses.
                    bool test = SelbeZo.Program.ProgramsManager.Instance.TestGenericLuminaire( m_runningNodeId );
                    if( test )
                        break;

                    if( p.DimmerValue.Float < 0.5 )
                        p.DimmerValue.Float = 0.0f;
                    else
                        p.DimmerValue.Float = 1.0f;
                    break;
                }
            }
        }

        /// <summary>
        /// Selects a new Timeline for editing when it is changed from the ExhibitorDesk.
        /// </summary>
        private void OnExhibitorDeskSelectionChanged( object sender, Codemaker.SelectionChangedEventArgs e )
        {
            // Only a selection of the program and node currently shown is handled. Any other
            // selection is ignored.
            if( e.ProgId != m_progId )
                return;

            if( e.NodeId != m_runningNodeId )
                return;

            // The same two-step refresh as SetProgramAndNode: build the rows, then rerun the
            // ranges.
            this.UpdateProperties();
            this.UpdatePropertiesValue();
        }

        /// <summary>
        /// Updates the row of an entry that was changed from outside this panel.
        /// </summary>
        private void OnExhibitorEntryChanged( object sender, Codemaker.EntryChangedEventArgs e )
        {
            // Raised so the values written by SetProperties do not echo back. A nested
            // UpdateProperties clears it too, and it is cleared again below.
            m_testUpdate = true;
            this.SuspendLayout();

            // Events for another program or node change nothing, although the flag and the layout
            // suspend still toggle.
            if( e.ProgId == m_progId && e.NodeId == m_runningNodeId )
            {
                SelbeZo.Program.ProgramData programData = SelbeZo.Program.ProgramsManager.Instance.GetProgramData( m_progId );
                if( programData != null )
                {
                    foreach( SelbeZo.Program.NodeData nodeData in programData.Children )
                    {
                        if( nodeData.Id == m_runningNodeId )
                        {
                            // With matching counts, only the row whose entry Id equals e.EntryId
                            // is refreshed, found by the shared index. If no entry matches,
                            // nothing is refreshed and no rebuild runs.
                            if( m_rows.Count == nodeData.EntryTime.Count )
                            {
                                for( int i = 0; i < nodeData.EntryTime.Count; i++ )
                                {
                                    if( nodeData.EntryTime[ i ].Id == e.EntryId )
                                    {
                                        this.SetProperties( m_rows[ i ], nodeData.EntryTime[ i ] );
                                        break;
                                    }
                                }
                                break;
                            }

                            // Different counts mean an entry was added or removed elsewhere, or a
                            // pending row exists, so all rows are rebuilt.
                            this.UpdateProperties();
                            break;
                        }
                    }
                }
            }

            m_testUpdate = false;
            this.ResumeLayout();
        }

        /// <summary>
        /// Refreshes the value ranges when the edited node changes.
        /// </summary>
        private void OnProgramsManager_NodeChanged( object sender, SelbeZo.Program.NodeChangedEventArgs e )
        {
            // Only ranges and read-only states are refreshed. The values in the editors stay as
            // they are.
            if( e.NodeId == m_runningNodeId )
                this.UpdatePropertiesValue();
        }

        /// <summary>
        /// Changes the Program's DimmerValue.
        /// </summary>
        private void OnDimmerValue_ValueChanged( object sender, EventArgs e )
        {
            // Values written by the code itself are not forwarded.
            if( m_testUpdate )
                return;

            foreach( PropertyPair p in m_rows )
            {
                if( p.DimmerValue == sender )
                {
                    // The dimmer is stored together with the picker's current time through
                    // SetEntryTime.
                    SelbeZo.Codemaker.ExhibitorManager.Instance.SetEntryTime( m_progId, m_runningNodeId, p.NodeId, p.EntryTime.Time, p.DimmerValue.Float );
                    break;
                }
            }
        }

        /// <summary>
        /// Changes the Program's ColorsValueRed.
        /// </summary>
        private void OnColorValueRed_ValueChanged( object sender, EventArgs e )
        {
            if( m_testUpdate )
                return;

            foreach( PropertyPair p in m_rows )
            {
                if( p.ColorsValueRed == sender )
                {
                    // Red is written to channel 0 of this row's entry.
                    SelbeZo.Codemaker.ExhibitorManager.Instance.SetEntryTimeValues( m_progId, m_runningNodeId, p.NodeId, 0, p.ColorsValueRed.Float );
                    break;
                }
            }
        }

        /// <summary>
        /// Changes the Program's ColorsValueGreen.
        /// </summary>
        private void OnColorValueGreen_ValueChanged( object sender, EventArgs e )
        {
            if( m_testUpdate )
                return;

            foreach( PropertyPair p in m_rows )
            {
                if( p.ColorsValueGreen == sender )
                {
                    // Green is written to channel 1 of this row's entry.
                    SelbeZo.Codemaker.ExhibitorManager.Instance.SetEntryTimeValues( m_progId, m_runningNodeId, p.NodeId, 1, p.ColorsValueGreen.Float );
                    break;
                }
            }
        }

        /// <summary>
        /// Changes the Program's ColorsValueBlue.
        /// </summary>
        private void OnColorValueBlue_ValueChanged( object sender, EventArgs e )
        {
            if( m_testUpdate )
                return;

            foreach( PropertyPair p in m_rows )
            {
                if( p.ColorsValueBlue == sender )
                {
                    // Blue is written to channel 2 of this row's entry.
                    SelbeZo.Codemaker.ExhibitorManager.Instance.SetEntryTimeValues( m_progId, m_runningNodeId, p.NodeId, 2, p.ColorsValueBlue.Float );
                    break;
                }
            }
        }

        /// <summary>
        /// Changes the values for NewEntry or not.
        /// </summary>
        private void OnUseOldValuesCheckbox_CheckedChanged( object sender, EventArgs e )
        {
            foreach( PropertyPair p in m_rows )
            {
                if( p.UseOldValuesCheckbox == sender )
                {
                    // Only user clicks reach ExhibitorManager. The enable logic below also runs
                    // for the Checked values written by SetProperties.
                    if( !m_testUpdate )
                        SelbeZo.Codemaker.ExhibitorManager.Instance.SetUseOldValues( m_progId, m_runningNodeId, p.NodeId, p.UseOldValuesCheckbox.Checked );

                    // An entry at 00:00 or 24:00 (TimeSpan.FromDays(1.0f) is exactly 24 hours)
                    // keeps its picker disabled whatever the checkbox says.
                    if( p.EntryTime.Time == TimeSpan.Zero || p.EntryTime.Time == TimeSpan.FromDays( 1.0f ) )
                        p.EntryTime.Enabled = false;
                    else
                        p.EntryTime.Enabled = !p.UseOldValuesCheckbox.Checked;

                    // While checked, all four value editors are disabled.
                    p.DimmerValue.Enabled = !p.UseOldValuesCheckbox.Checked;
                    p.ColorsValueRed.Enabled = !p.UseOldValuesCheckbox.Checked;
                    p.ColorsValueGreen.Enabled = !p.UseOldValuesCheckbox.Checked;
                    p.ColorsValueBlue.Enabled = !p.UseOldValuesCheckbox.Checked;

                    break;
                }
            }
        }

        /// <summary>
        /// Sets the value ranges of a row from the luminaire type and fills a new entry with its defaults.
        /// </summary>
        /// <param name="pair"></param>
        private void ColourPreview( PropertyPair pair )
        {
            // The node type decides where the luminaire properties come from. Any other type
            // returns with the row unchanged, including a pending row, which is then not refilled
            // from EntryDefaults.
            SelbeZo.Data.NodeType nodeType = SelbeZo.Program.ProgramsManager.Instance.GetNodeData( m_runningNodeId );
            LuminaireDataProperties luminaireProps;
            SelbeZo.Data.LuminaireType luminType;

            // Single luminaires and luminaire groups use their first Properties entry and their
            // PhysicalType.
            if( nodeType == SelbeZo.Data.NodeType.SingleLuminaire || nodeType == SelbeZo.Data.NodeType.LuminaireGroup )
            {
                SelbeZo.Program.ProgramLuminaireData luminaireData = SelbeZo.Program.ProgramsManager.Instance.GetProgramLuminaireFromNodeData( m_runningNodeId );

                // Without luminaire data, the row keeps its current ranges and values.
                if( luminaireData == null )
                    return;

                luminaireProps = luminaireData.Properties[ 0 ];
                luminType = luminaireData.PhysicalType;
            }
            else if( nodeType == SelbeZo.Data.NodeType.ControlGroup )
            {
                SelbeZo.Program.ProgramControlData controlData = SelbeZo.Program.ProgramsManager.Instance.GetProgramControlFromNodeData( m_runningNodeId );
                if( controlData == null )
                    return;

                // Control groups use a new LuminaireDataProperties object, holding whatever its
                // constructor sets, together with the group's luminaire type.
                luminaireProps = new LuminaireDataProperties();
                luminType = controlData.LuminaireType;
            }
            else
            {
                return;
            }

            // Only these three luminaire types set ranges. Any other type goes straight to the
            // pending-row refill at the end.
            switch( luminType )
            {
            case SelbeZo.Data.LuminaireType.White:
            case SelbeZo.Data.LuminaireType.Colored:
            {
                // The dimmer range comes from the luminaire's DimmerMin and DimmerMax.
                pair.DimmerValue.Minimum = luminaireProps.DimmerMin;
                pair.DimmerValue.Maximum = luminaireProps.DimmerMax;

                // Each colour has its minimum equal to its maximum, so it is pinned to the
                // luminaire's fixed value: with Red 0.8 the editor accepts only 0.8. Read-only is
                // set as well.
                pair.ColorsValueRed.Minimum = luminaireProps.Red;
                pair.ColorsValueRed.Maximum = luminaireProps.Red;
                pair.ColorsValueGreen.Minimum = luminaireProps.Green;
                pair.ColorsValueGreen.Maximum = luminaireProps.Green;
                pair.ColorsValueBlue.Minimum = luminaireProps.Blue;
                pair.ColorsValueBlue.Maximum = luminaireProps.Blue;

                pair.ColorsValueRed.ReadOnly = true;
                pair.ColorsValueGreen.ReadOnly = true;
                pair.ColorsValueBlue.ReadOnly = true;

                // For the pending row, the dimmer is emptied and the time is cleared and flagged
                // invalid, while the colours are filled with the fixed values. UpdateChange
                // therefore only waits for the dimmer and the time on this type.
                if( pair.EntryNumberLabel.Text.Equals( Language.Instance.ProgramTimeline.AddButtonText, StringComparison.InvariantCultureIgnoreCase ) )
                {
                    // Dimmer
                    pair.DimmerValue.Nullable = true;
                    pair.DimmerValue.Value = null;

                    pair.EntryTime.InvalidEntryByUser = true;
                    pair.EntryTime.NullableTime = null;
                    pair.ColorsValueRed.Float   = luminaireProps.Red;
                    pair.ColorsValueGreen.Float = luminaireProps.Green;
                    pair.ColorsValueBlue.Float  = luminaireProps.Blue;

                    pair.ColorsValueRed.ReadOnly = true;
                    pair.ColorsValueGreen.ReadOnly = true;
                    pair.ColorsValueBlue.ReadOnly = true;
                }
            }
            break;

            case SelbeZo.Data.LuminaireType.RGBW:
            {
                // The RGBW dimmer runs from 0 to 1 and is editable. The colours are read-only
                // here, and their ranges and values are not changed.
                pair.DimmerValue.Minimum = 0.0f;
                pair.DimmerValue.Maximum = 1.0f;

                pair.DimmerValue.ReadOnly = false;
                pair.ColorsValueRed.ReadOnly = true;
                pair.ColorsValueGreen.ReadOnly = true;
                pair.ColorsValueBlue.ReadOnly = true;

                if( pair.EntryNumberLabel.Text.Equals( Language.Instance.ProgramTimeline.AddButtonText, StringComparison.InvariantCultureIgnoreCase ) )
                {
                    // For the pending row, only the dimmer and the time are emptied.
                    pair.DimmerValue.Nullable = true;
                    pair.DimmerValue.Value = null;

                    pair.EntryTime.InvalidEntryByUser = true;
                    pair.EntryTime.NullableTime = null;
                }
            }
            break;

            case SelbeZo.Data.LuminaireType.VirtualRGB:
            {
                // Virtual RGB takes every range from the luminaire: the dimmer from DimmerMin and
                // DimmerMax, and each colour from its own min and max.
                pair.DimmerValue.Minimum = luminaireProps.DimmerMin;
                pair.DimmerValue.Maximum = luminaireProps.DimmerMax;

                pair.ColorsValueRed.Minimum = luminaireProps.RedMin;
                pair.ColorsValueRed.Maximum = luminaireProps.RedMax;
                pair.ColorsValueGreen.Minimum = luminaireProps.GreenMin;
                pair.ColorsValueGreen.Maximum = luminaireProps.GreenMax;
                pair.ColorsValueBlue.Minimum = luminaireProps.BlueMin;
                pair.ColorsValueBlue.Maximum = luminaireProps.BlueMax;

                // Each colour's enabled state follows its ReadOnly flag. This branch does not set
                // ReadOnly, so the flag keeps whatever an earlier call or the control default gave
                // it.
                if( pair.ColorsValueRed.ReadOnly )
                    pair.ColorsValueRed.Enabled = false;
                else
                    pair.ColorsValueRed.Enabled = true;
                if( pair.ColorsValueGreen.ReadOnly )
                    pair.ColorsValueGreen.Enabled = false;
                else
                    pair.ColorsValueGreen.Enabled = true;
                if( pair.ColorsValueBlue.ReadOnly )
                    pair.ColorsValueBlue.Enabled = false;
                else
                    pair.ColorsValueBlue.Enabled = true;

                // For the pending row, all three colours, the dimmer and the time are emptied, so
                // the user must fill all of them before UpdateChange commits.
                if( pair.EntryNumberLabel.Text.Equals( Language.Instance.ProgramTimeline.AddButtonText, StringComparison.InvariantCultureIgnoreCase ) )
                {
                    // Colors
                    pair.ColorsValueRed.Nullable = true;
                    pair.ColorsValueRed.Value = null;
                    pair.ColorsValueGreen.Nullable = true;
                    pair.ColorsValueGreen.Value = null;
                    pair.ColorsValueBlue.Nullable = true;
                    pair.ColorsValueBlue.Value = null;
                    // Dimmer
                    pair.DimmerValue.Nullable = true;
                    pair.DimmerValue.Value = null;

                    pair.EntryTime.InvalidEntryByUser = true;
                    pair.EntryTime.NullableTime = null;
                }
            }
            break;
            }

            // For the pending row, every EntryDefaults slot that is not -1 is written back, so
            // values already typed survive a rebuild or a rerun. Slot 0 only flags that a time was
            // entered (the time itself is in DefaultEntryTime), slot 1 is the dimmer, and slots 2
            // to 4 are red, green and blue. With only a dimmer of 0.6 typed, the array is {-1,
            // 0.6, -1, -1, -1} and only the dimmer is restored.
            if( pair.EntryNumberLabel.Text.Equals( Language.Instance.ProgramTimeline.AddButtonText, StringComparison.InvariantCultureIgnoreCase ) )
            {
                SelbeZo.Program.ProgramData programData = SelbeZo.Program.ProgramsManager.Instance.GetProgramData( m_progId );
                if( programData != null )
                {
                    foreach( SelbeZo.Program.NodeData nodeData in programData.Children )
                    {
                        if( nodeData.Id == m_runningNodeId )
                        {
                            // Once the entry is committed or removed, EntryDefaults is null and
                            // nothing is restored.
                            if( nodeData.EntryDefaults != null )
                            {
                                if( nodeData.EntryDefaults[ 0 ] != -1 )
                                    pair.EntryTime.Time = nodeData.DefaultEntryTime;
                                if( nodeData.EntryDefaults[ 1 ] != -1 )
                                    pair.DimmerValue.Float = nodeData.EntryDefaults[ 1 ];
                                if( nodeData.EntryDefaults[ 2 ] != -1 )
                                    pair.ColorsValueRed.Float = nodeData.EntryDefaults[ 2 ];
                                if( nodeData.EntryDefaults[ 3 ] != -1 )
                                    pair.ColorsValueGreen.Float = nodeData.EntryDefaults[ 3 ];
                                if( nodeData.EntryDefaults[ 4 ] != -1 )
                                    pair.ColorsValueBlue.Float = nodeData.EntryDefaults[ 4 ];
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills a row with the time and values of an entry.
        /// </summary>
        private void SetProperties( PropertyPair pair, SelbeZo.Program.EntryTime entryTime )
        {
            // The picker is enabled and made writable before the time is written. Its final
            // enabled state is set further down.
            pair.EntryTime.Enabled = true;
            pair.EntryTime.ReadOnly = false;
            pair.EntryTime.Time = entryTime.Time;
            // Update and Refresh force the picker to repaint with the new time at once.
            pair.EntryTime.Update();
            pair.EntryTime.Refresh();
            pair.DimmerValue.Float = entryTime.Dimmer;
            // Colors holds red, green and blue at indices 0, 1 and 2, the same channels
            // SetEntryTimeValues uses.
            pair.ColorsValueRed.Float = entryTime.Colors[ 0 ];
            pair.ColorsValueGreen.Float = entryTime.Colors[ 1 ];
            pair.ColorsValueBlue.Float = entryTime.Colors[ 2 ];
            // If this changes Checked, OnUseOldValuesCheckbox_CheckedChanged runs. Every caller
            // holds m_testUpdate, so that handler only sets enabled states and does not write
            // back.
            pair.UseOldValuesCheckbox.Checked = entryTime.UseOldValues;

            // As in the checkbox handler, an entry at 00:00 or 24:00 keeps its picker disabled.
            // Any other time is editable unless old values are in use.
            if( entryTime.Time == TimeSpan.Zero || entryTime.Time == TimeSpan.FromDays( 1.0f ) )
                pair.EntryTime.Enabled = false;
            else
                pair.EntryTime.Enabled = !entryTime.UseOldValues;

            // One chained assignment sets all four value editors to the same enabled state.
            pair.DimmerValue.Enabled = pair.ColorsValueRed.Enabled = pair.ColorsValueGreen.Enabled =
                pair.ColorsValueBlue.Enabled = !entryTime.UseOldValues;

            // The row's Id is set last, from the entry just shown.
            pair.NodeId = entryTime.Id;
        }

        /// <summary>
        /// Adds a new EntryTime in the PropertiesEditor and send it to the ProgramData.
        /// </summary>
        private void buttonAdd_Click( object sender, EventArgs e )
        {
            // Only one pending row may exist. While the last row still carries the add caption,
            // the click does nothing.
            if( m_rows.Count > 0 )
            {
                if( m_rows[ m_rows.Count - 1 ].EntryNumberLabel.Text.Equals( Language.Instance.ProgramTimeline.AddButtonText, StringComparison.InvariantCultureIgnoreCase ) )
                    return;
            }

            // If the program or node is not found, no row is added.
            SelbeZo.Program.ProgramData programData = SelbeZo.Program.ProgramsManager.Instance.GetProgramData( m_progId );
            if( programData != null )
            {
                foreach( SelbeZo.Program.NodeData nodeData in programData.Children )
                {
                    if( nodeData.Id == m_runningNodeId )
                    {
                        // Five slots set to -1 mean nothing has been entered yet. Slot 0 flags the
                        // time, slot 1 is the dimmer, and slots 2 to 4 are red, green and blue. A
                        // non-null array also marks the node as having a pending entry.
                        nodeData.EntryDefaults = new float[] { -1.0f, -1.0f, -1.0f, -1.0f, -1.0f };
                        PropertyPair property = new PropertyPair();
                        // The row is added to the list before its layout, so m_rows.Count already
                        // includes it.
                        m_rows.Add( property );

                        property.EntryNumberLabel = new UltraLabel();
                        property.EntryNumberLabel.Text = Language.Instance.ProgramTimeline.AddButtonText;
                        property.EntryNumberLabel.UseAppStyling = false;
                        if( m_rows.Count % 2 == 0 )
                            property.EntryNumberLabel.Appearance.BackColor = Color.FromArgb( 222, 222, 222 );
                        else
                            property.EntryNumberLabel.Appearance.BackColor = Color.FromArgb( 236, 236, 236 );
                        property.EntryNumberLabel.Appearance.TextVAlign = Infragistics.Win.VAlign.Middle;

                        // When the control scrolls vertically, the scroll offset is subtracted
                        // from the label's Y. With 3 stored rows and an offset of 40, the label
                        // goes to 90 - 40 = 50.
                        if( this.VerticalScroll.Visible )
                            property.EntryNumberLabel.Location = new System.Drawing.Point( 2, 24 + ( m_rows.Count - 1 ) * 22 - this.VerticalScroll.Value );
                        else
                            property.EntryNumberLabel.Location = new System.Drawing.Point( 2, 24 + ( m_rows.Count - 1 ) * 22 );

                        property.EntryNumberLabel.Size = new System.Drawing.Size( 70, 20 );
                        this.menuPanel.Controls.Add( property.EntryNumberLabel );
                        property.EntryNumberLabel.TabIndex = 50 + m_rows.Count * 2;

                        property.EntryPanel = new System.Windows.Forms.Panel();
                        if( m_rows.Count % 2 == 0 )
                            property.EntryPanel.BackColor = Color.FromArgb( 222, 222, 222 );
                        else
                            property.EntryPanel.BackColor = Color.FromArgb( 236, 236, 236 );
                        property.EntryPanel.Anchor = ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
                            | System.Windows.Forms.AnchorStyles.Right );
                        property.EntryPanel.Location = new System.Drawing.Point( 74, 24 + ( m_rows.Count - 1 ) * 22 );
                        // This panel's width comes from the control width minus 77, not from the
                        // header panel. It is still anchored right so it widens with the control.
                        property.EntryPanel.Size = new System.Drawing.Size( this.Width - 77, 21 );
                        this.menuPanel.Controls.Add( property.EntryPanel );
                        property.EntryPanel.TabIndex = 51 + m_rows.Count * 2;

                        property.EntryTime = new Controls.TimeSpanPicker24h();
                        property.EntryTime.Location = new System.Drawing.Point( 3, 0 );
                        property.EntryTime.Size = new System.Drawing.Size( 40, 21 );
                        property.EntryTime.PromptChar = ' ';
                        property.EntryTime.Appearance.BorderColor = Color.Gray;
                        property.EntryTime.Appearance.BackColorDisabled = Color.Transparent;
                        property.EntryTime.UseAppStyling = false;
                        property.EntryTime.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
                        property.EntryTime.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
                        property.EntryTime.TabNavigation = Infragistics.Win.UltraWinMaskedEdit.MaskedEditTabNavigation.NextSection;
                        property.EntryTime.Enter += Codemaker.UI.TextBoxFocusUtility.TextBoxClick;
                        property.EntryTime.Click += Codemaker.UI.TextBoxFocusUtility.TextBoxClick;
                        // Leaving the picker validates the time and records it for the pending
                        // entry.
                        property.EntryTime.Leave += OnEntryTimePickerAddButton_LeaveFocus;
                        property.EntryPanel.Controls.Add( property.EntryTime );

                        property.DimmerValue = new Controls.NumericEditorEx();
                        property.DimmerValue.ValueType = SelbeZo.Controls.NumericEditorEx.ValueTypes.Percentage;
                        property.DimmerValue.Location = new System.Drawing.Point( 44, 0 );
                        property.DimmerValue.Size = new System.Drawing.Size( 32, 21 );
                        property.DimmerValue.Appearance.BorderColor = Color.Gray;
                        property.DimmerValue.Appearance.BackColorDisabled = Color.Transparent;
                        property.DimmerValue.UseAppStyling = false;
                        property.DimmerValue.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
                        property.DimmerValue.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
                        property.DimmerValue.Enter += Codemaker.UI.TextBoxFocusUtility.TextBoxClick;
                        property.DimmerValue.Click += Codemaker.UI.TextBoxFocusUtility.TextBoxClick;
                        // As in the rebuilt pending row, each editor stores its value in
                        // EntryDefaults on Leave and tries to commit through UpdateChange.
                        property.DimmerValue.Leave += OnDimmerValue_AddButtonLeaveFocus;
                        property.EntryPanel.Controls.Add( property.DimmerValue );

                        property.ColorsValueRed = new Controls.NumericEditorEx();
                        property.ColorsValueRed.ValueType = SelbeZo.Controls.NumericEditorEx.ValueTypes.DimmerColor;
                        property.ColorsValueRed.Location = new System.Drawing.Point( 77, 0 );
                        property.ColorsValueRed.Size = new System.Drawing.Size( 32, 21 );
                        property.ColorsValueRed.Appearance.BorderColor = Color.Gray;
                        property.ColorsValueRed.Appearance.BackColorDisabled = Color.Transparent;
                        property.ColorsValueRed.UseAppStyling = false;
                        property.ColorsValueRed.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
                        property.ColorsValueRed.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
                        property.ColorsValueRed.Enter += Codemaker.UI.TextBoxFocusUtility.TextBoxClick;
                        property.ColorsValueRed.Click += Codemaker.UI.TextBoxFocusUtility.TextBoxClick;
                        property.ColorsValueRed.Leave += OnRedComponent_AddButtonLeaveFocus;

                        property.EntryPanel.Controls.Add( property.ColorsValueRed );

                        property.ColorsValueGreen = new Controls.NumericEditorEx();
                        property.ColorsValueGreen.ValueType = SelbeZo.Controls.NumericEditorEx.ValueTypes.DimmerColor;
                        property.ColorsValueGreen.Location = new System.Drawing.Point( 110, 0 );
                        property.ColorsValueGreen.Size = new System.Drawing.Size( 32, 21 );
                        property.ColorsValueGreen.Appearance.BorderColor = Color.Gray;
                        property.ColorsValueGreen.Appearance.BackColorDisabled = Color.Transparent;
                        property.ColorsValueGreen.UseAppStyling = false;
                        property.ColorsValueGreen.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
                        property.ColorsValueGreen.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
                        property.ColorsValueGreen.Enter += Codemaker.UI.TextBoxFocusUtility.TextBoxClick;
                        property.ColorsValueGreen.Click += Codemaker.UI.TextBoxFocusUtility.TextBoxClick;
                        property.ColorsValueGreen.Leave += OnGreenComponent_AddButtonLeaveFocus;

                        property.EntryPanel.Controls.Add( property.ColorsValueGreen );

                        property.ColorsValueBlue = new Controls.NumericEditorEx();
                        property.ColorsValueBlue.ValueType = SelbeZo.Controls.NumericEditorEx.ValueTypes.DimmerColor;
                        property.ColorsValueBlue.Location = new System.Drawing.Point( 143, 0 );
                        property.ColorsValueBlue.Size = new System.Drawing.Size( 32, 21 );
                        property.ColorsValueBlue.Appearance.BorderColor = Color.Gray;
                        property.ColorsValueBlue.Appearance.BackColorDisabled = Color.Transparent;
                        property.ColorsValueBlue.UseAppStyling = false;
                        property.ColorsValueBlue.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
                        property.ColorsValueBlue.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
                        property.ColorsValueBlue.Enter += Codemaker.UI.TextBoxFocusUtility.TextBoxClick;
                        property.ColorsValueBlue.Click += Codemaker.UI.TextBoxFocusUtility.TextBoxClick;
                        property.ColorsValueBlue.Leave += OnBlueComponent_AddButtonLeaveFocus;

                        property.EntryPanel.Controls.Add( property.ColorsValueBlue );

                        property.UseOldValuesCheckbox = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
                        property.UseOldValuesCheckbox.Location = new System.Drawing.Point( 178, 3 );
                        property.UseOldValuesCheckbox.Size = new System.Drawing.Size( 15, 15 );
                        property.UseOldValuesCheckbox.CheckedChanged += OnUseOldValuesCheckbox_CheckedChanged;
                        property.EntryPanel.Controls.Add( property.UseOldValuesCheckbox );
                        // The checkbox stays disabled until the entry is committed.
                        property.UseOldValuesCheckbox.Enabled = false;
                        // On a fresh row, ColourPreview sets the ranges and empties the editors.
                        // With every EntryDefaults slot still -1, nothing is refilled.
                        this.ColourPreview( property );

                        // The buttons move below the new row: with 4 rows they go to y = 32 + 88 =
                        // 120, with no scroll offset applied.
                        this.buttonAdd.Location = new System.Drawing.Point( this.buttonAdd.Left, 32 + m_rows.Count * 22 );
                        this.buttonRemove.Location = new System.Drawing.Point( this.buttonRemove.Left, this.buttonAdd.Location.Y );
                        m_themeManager.AdjustButtonPosY( this.Padding.Bottom );

                        // The same selection wiring as stored rows, so the pending row can be
                        // picked for removal.
                        property.ColorsValueRed.Enter += OnRedValueComponent_Enter;
                        property.ColorsValueGreen.Enter += OnGreenValueComponent_Enter;
                        property.ColorsValueBlue.Enter += OnBlueValueComponent_Enter;
                        property.DimmerValue.Enter += OnDimmerValueComponent_Enter;
                        property.EntryTime.Enter += OnEntryTimeComponent_Enter;

                        property.ColorsValueRed.Leave += OnLastValueComponent_Leave;
                        property.ColorsValueGreen.Leave += OnLastValueComponent_Leave;
                        property.ColorsValueBlue.Leave += OnLastValueComponent_Leave;
                        property.DimmerValue.Leave += OnLastValueComponent_Leave;
                        property.EntryTime.Leave += OnLastValueComponent_Leave;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Clears the row selection when focus leaves any row editor, unless the mouse is over the
        /// remove button, in which case the selection stays for the click that follows.
        /// </summary>
        private void OnLastValueComponent_Leave( object sender, EventArgs e )
        {
            if( m_testMouseIn )
                return;

            // -1 means no row is selected, and buttonRemove_Click returns at once while it holds.
            m_testIndex = -1;
            this.buttonRemove.Enabled = false;
        }

        /// <summary>
        /// Records the row whose red editor got focus and enables the remove button. The other four
        /// Enter handlers below do the same for their own editor.
        /// </summary>
        private void OnRedValueComponent_Enter( object sender, EventArgs e )
        {
            // Every row is scanned without stopping early. The last matching index wins.
            for( int i = 0; i < m_rows.Count; i++ )
            {
                PropertyPair property = m_rows[ i ];
                if( property.ColorsValueRed == sender )
                    m_testIndex = i;
            }
            this.buttonRemove.Enabled = true;
        }

        private void OnGreenValueComponent_Enter( object sender, EventArgs e )
        {
            for( int i = 0; i < m_rows.Count; i++ )
            {
                PropertyPair property = m_rows[ i ];
                if( property.ColorsValueGreen == sender )
                    m_testIndex = i;
            }
            this.buttonRemove.Enabled = true;
        }

        private void OnBlueValueComponent_Enter( object sender, EventArgs e )
        {
            for( int i = 0; i < m_rows.Count; i++ )
            {
                PropertyPair property = m_rows[ i ];
                if( property.ColorsValueBlue == sender )
                    m_testIndex = i;
            }
            this.buttonRemove.Enabled = true;
        }

        /// <summary>
        /// The dimmer editor's version of the row selection.
        /// </summary>
        private void OnDimmerValueComponent_Enter( object sender, EventArgs e )
        {
            for( int i = 0; i < m_rows.Count; i++ )
            {
                PropertyPair property = m_rows[ i ];
                if( property.DimmerValue == sender )
                    m_testIndex = i;
            }
            this.buttonRemove.Enabled = true;
        }

        /// <summary>
        /// The time picker's version of the row selection.
        /// </summary>
        private void OnEntryTimeComponent_Enter( object sender, EventArgs e )
        {
            for( int i = 0; i < m_rows.Count; i++ )
            {
                PropertyPair property = m_rows[ i ];
                if( property.EntryTime == sender )
                    m_testIndex = i;
            }
            this.buttonRemove.Enabled = true;
        }

        /// <summary>
        /// Stores the red value typed into the pending row in EntryDefaults slot 2 and tries to
        /// commit the entry. The row is always taken as the last in m_rows, not looked up from the
        /// sender.
        /// </summary>
        private void OnRedComponent_AddButtonLeaveFocus( object sender, EventArgs e )
        {
            SelbeZo.Program.ProgramData programData = SelbeZo.Program.ProgramsManager.Instance.GetProgramData( m_progId );
            if( programData != null )
            {
                foreach( SelbeZo.Program.NodeData nodeData in programData.Children )
                {
                    if( nodeData.Id == m_runningNodeId )
                    {
                        // This only acts while a pending entry exists. After a commit or removal,
                        // EntryDefaults is null and the handler does nothing.
                        if( nodeData.EntryDefaults != null )
                        {
                            PropertyPair property = m_rows[ m_rows.Count - 1 ];
                            if( property.ColorsValueRed.Value != null )
                            {
                                nodeData.EntryDefaults[ 2 ] = (float)property.ColorsValueRed.Float;
                                // Once a value is typed, the editor can no longer be emptied
                                // again.
                                property.ColorsValueRed.Nullable = false;
                            }
                            // UpdateChange runs even while this value is still null. It returns
                            // without change until the dimmer, all three colours and the time are
                            // filled.
                            this.UpdateChange( property );
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// The green counterpart of the red handler, using EntryDefaults slot 3.
        /// </summary>
        private void OnGreenComponent_AddButtonLeaveFocus( object sender, EventArgs e )
        {
            SelbeZo.Program.ProgramData programData = SelbeZo.Program.ProgramsManager.Instance.GetProgramData( m_progId );
            if( programData != null )
            {
                foreach( SelbeZo.Program.NodeData nodeData in programData.Children )
                {
                    if( nodeData.Id == m_runningNodeId )
                    {
                        if( nodeData.EntryDefaults != null )
                        {
                            PropertyPair property = m_rows[ m_rows.Count - 1 ];
                            if( property.ColorsValueGreen.Value != null )
                            {
                                nodeData.EntryDefaults[ 3 ] = (float)property.ColorsValueGreen.Float;
                                property.ColorsValueGreen.Nullable = false;
                            }
                            this.UpdateChange( property );
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// The blue counterpart, using EntryDefaults slot 4.
        /// </summary>
        private void OnBlueComponent_AddButtonLeaveFocus( object sender, EventArgs e )
        {
            SelbeZo.Program.ProgramData programData = SelbeZo.Program.ProgramsManager.Instance.GetProgramData( m_progId );
            if( programData != null )
            {
                foreach( SelbeZo.Program.NodeData nodeData in programData.Children )
                {
                    if( nodeData.Id == m_runningNodeId )
                    {
                        if( nodeData.EntryDefaults != null )
                        {
                            PropertyPair property = m_rows[ m_rows.Count - 1 ];
                            if( property.ColorsValueBlue.Value != null )
                            {
                                nodeData.EntryDefaults[ 4 ] = (float)property.ColorsValueBlue.Float;
                                property.ColorsValueBlue.Nullable = false;
                            }
                            this.UpdateChange( property );
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// The dimmer counterpart, using EntryDefaults slot 1.
        /// </summary>
        private void OnDimmerValue_AddButtonLeaveFocus( object sender, EventArgs e )
        {
            SelbeZo.Program.ProgramData programData = SelbeZo.Program.ProgramsManager.Instance.GetProgramData( m_progId );
            if( programData != null )
            {
                foreach( SelbeZo.Program.NodeData nodeData in programData.Children )
                {
                    if( nodeData.Id == m_runningNodeId )
                    {
                        if( nodeData.EntryDefaults != null )
                        {
                            PropertyPair property = m_rows[ m_rows.Count - 1 ];
                            if( property.DimmerValue.Value != null )
                            {
                                nodeData.EntryDefaults[ 1 ] = (float)property.DimmerValue.Float;
                                property.DimmerValue.Nullable = false;
                            }
                            this.UpdateChange( property );
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Validates the time typed into the pending row and, when accepted, records it and tries
        /// to commit the entry.
        /// </summary>
        private void OnEntryTimePickerAddButton_LeaveFocus( object sender, EventArgs e )
        {
            SelbeZo.Program.ProgramData programData = SelbeZo.Program.ProgramsManager.Instance.GetProgramData( m_progId );
            if( programData != null )
            {
                foreach( SelbeZo.Program.NodeData nodeData in programData.Children )
                {
                    if( nodeData.Id == m_runningNodeId )
                    {
                        if( nodeData.EntryDefaults != null )
                        {
                            PropertyPair pair = m_rows[ m_rows.Count - 1 ];
                            TimeSpan time = pair.EntryTime.Time;
                            // The pending row's NodeId is still 0 here, and the accepted time may
                            // be adjusted through the ref argument.
                            if( SelbeZo.Codemaker.ExhibitorManager.Instance.EntryTimeChanged( m_progId, m_runningNodeId, ref time, pair.NodeId ) )
                            {
                                // The adjusted time is shown in the picker and kept in
                                // DefaultEntryTime, where UpdateChange and ColourPreview read it.
                                pair.EntryTime.Time = time;
                                // Slot 0 only needs to differ from -1 to signal that a time was
                                // entered.
                                nodeData.EntryDefaults[ 0 ] = 1.0f;
                                nodeData.DefaultEntryTime = pair.EntryTime.Time;
                                pair.EntryTime.InvalidEntryByUser = false;

                                this.UpdateChange( pair );
                            }
                            else
                            {
                                // On rejection, the picker is emptied and flagged invalid, and
                                // slot 0 goes back to -1 so a rebuild does not restore the time.
                                pair.EntryTime.InvalidEntryByUser = true;
                                pair.EntryTime.NullableTime = null;
                                nodeData.EntryDefaults[ 0 ] = -1.0f;
                                System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show( Language.Instance.Messages.EntryTimeNotAvailable,
                                    Language.Instance.Messages.MessageTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error );
                            }
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Removes an EntryTime in the PropertiesEditor and send it to the ProgramData.
        /// </summary>
        private void buttonRemove_Click( object sender, EventArgs e )
        {
            // A value of -1 means no row is selected.
            if( m_testIndex < 0 || m_testIndex > m_rows.Count )
                return;

            PropertyPair property = m_rows[ m_testIndex ];
            // A stored row is deleted through ExhibitorManager. This method does not change m_rows
            // for it.
            if( property.NodeId > 0 )
            {
                SelbeZo.Codemaker.ExhibitorManager.Instance.DeleteEntry( m_progId, m_runningNodeId, property.NodeId );
            }
            else
            {
                // A pending row exists only on screen, so it is removed from the list and its
                // controls go away directly.
                m_rows.RemoveAt( m_testIndex );

                SelbeZo.Program.ProgramData programData = SelbeZo.Program.ProgramsManager.Instance.GetProgramData( m_progId );
                if( programData != null )
                {
                    foreach( SelbeZo.Program.NodeData nodeData in programData.Children )
                    {
                        if( nodeData.Id == m_runningNodeId )
                        {
                            // Clearing EntryDefaults keeps UpdateProperties from recreating the
                            // pending row and stops the add-button Leave handlers.
                            nodeData.EntryDefaults = null;

                            // The buttons go back under the remaining rows at fixed X positions 2
                            // and 68. With 3 rows left they land at y = 98, minus the scroll
                            // offset when scrolling.
                            if( this.VerticalScroll.Visible )
                            {
                                this.buttonAdd.Location = new System.Drawing.Point( 2, 32 + m_rows.Count * 22 - this.VerticalScroll.Value );
                                this.buttonRemove.Location = new System.Drawing.Point( 68, this.buttonAdd.Location.Y );
                            }
                            else
                            {
                                this.buttonAdd.Location = new System.Drawing.Point( 2, 32 + m_rows.Count * 22 );
                                this.buttonRemove.Location = new System.Drawing.Point( 68, this.buttonAdd.Location.Y );
                            }

                            // The pending row's panel and label are disposed at once, unlike a
                            // rebuild, which defers disposal through m_editors.
                            this.menuPanel.Controls.Remove( property.EntryPanel );
                            property.EntryPanel.Dispose();
                            this.menuPanel.Controls.Remove( property.EntryNumberLabel );
                            property.EntryNumberLabel.Dispose();
                            m_themeManager.AdjustButtonPosY( this.Padding.Bottom );
                        }
                    }
                }
            }
            // Focus goes to the add button, and remove stays disabled until a row editor gets
            // focus again.
            this.buttonAdd.Focus();
            this.buttonRemove.Enabled = false;
        }
        
        #endregion // Event Methods

        #region Mouse events

        /// <summary>
        /// Marks that the mouse is over the remove button. MouseEnter comes before the click moves
        /// focus, so OnLastValueComponent_Leave sees the flag and keeps the selection.
        /// </summary>
        private void OnRemoveButtonMouseEnter( object sender, EventArgs e )
        {
            m_testMouseIn = true;
        }

        /// <summary>
        /// Once the mouse leaves the remove button, leaving a row editor clears the selection
        /// again.
        /// </summary>
        private void OnRemoveButtonMouseLeave( object sender, EventArgs e )
        {
            m_testMouseIn = false;
        }

        #endregion // Mouse events

        #region Update Method

        /// <summary>
        /// Applies the application theme to this control and its scroll panel while keeping the
        /// header size that the row panels copy.
        /// </summary>
        public void UpdateThemeManager()
        {
            this.SuspendLayout();

            //Set up before ThemeManager changes things.
            System.Drawing.Size entrypanelSize = this.panel_KeyframesTimes.Size;

            // The header size is read before the theme update and written back after it.
            // UpdateProperties copies that size into every rebuilt row panel, so a changed header
            // size would change the row panels too.
            SelbeZo.Codemaker.UI.ApplicationThemeManager.UpdateForm( this );
            SelbeZo.Codemaker.UI.ApplicationThemeManager.UpdateScrollPanel( this, this.menuPanel );

            //Make sure the EntryPanels are correct:
            // - Dynamic X-Width
            // - Static Y-Height
            this.panel_KeyframesTimes.Size = entrypanelSize;

            // Layout resumes only after the header size is restored.
            this.ResumeLayout();
        }

        #endregion // Update Method
    }

    #endregion // TimelineProperties
}
