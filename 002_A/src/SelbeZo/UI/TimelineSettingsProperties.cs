/*
 * A WinForms user control that edits one LightState and the TimelineSettings of its room, or the
 * global room or facade defaults. LoadNode or LoadDefaults fetches both objects, pushes their
 * values into the controls through UpdateControls and then applies the facade layout. Edits are
 * written back in one of two ways: while CompactView is on, each ValueChanged or CheckedChanged
 * handler writes its own field at once; StoreSettings copies every control in one pass. Both paths
 * call ProjectManager.Current.NotifyChanged with the loaded node id. Loading must happen before
 * any edit or StoreSettings call, because both dereference the loaded state and timeline. The
 * _blockChanges flag silences all handlers while the code itself is setting control values.
 */
namespace SelbeZo.UI
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.IO;
    using System.Windows.Forms;
    using WeekDay = A.CM;


    public partial class TimelineSettingsProperties : UserControl, IUltraLocalizerShadow
    {
        private System.ComponentModel.IContainer components;
        private Infragistics.Win.UltraWinScrollBar.UltraScrollBar BlindsheightScroll;
        private Infragistics.Win.UltraWinScrollBar.UltraScrollBar PositionScroll;
        private System.Windows.Forms.Panel BackgroundPanel;
        private Infragistics.Win.Misc.UltraLabel ListTitle;
        private Infragistics.Win.Misc.UltraLabel olDescription;
        private Infragistics.Win.Misc.UltraLabel uiLightSnapDescription;
        private Infragistics.Win.Misc.UltraLabel lBlindsDescription;
        private Infragistics.Win.Misc.UltraLabel lIntervalStart;
        private SelbeZo.Controls.TimeSpanPicker24h uiInterpolationDisabledThresholdSelector;
        private Infragistics.Win.Misc.UltraLabel lIntervalEnd;
        private SelbeZo.Controls.TimeSpanPicker24h uiInterpolationDurationSelector;
        private Infragistics.Win.Misc.UltraLabel lTransitionSpeedUnit;
        private SelbeZo.Controls.TimeSpanPicker24h uiMentaliseIntervalSelector;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor uiMaxLevelEditor;
        private Infragistics.Win.Misc.UltraLabel lMinLevelCaption;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor uiBlindsSpeedEditor;
        private Infragistics.Win.Misc.UltraLabel lThresholdUnit;
        private Infragistics.Win.Misc.UltraLabel lBlindsSpeedUnit;
        private Infragistics.Win.Misc.UltraLabel lBlindsSpeedCaption;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor uiMinLevelEditor;
        private SelbeZo.Controls.TimeSpanPicker24h uiCycleDurationSelector;
        private Infragistics.Win.Misc.UltraLabel lCycleDurationCaption;
        private Infragistics.Win.Misc.UltraLabel lThresholdCaption;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor uiTransitionSpeedEditor;
        private Infragistics.Win.Misc.UltraLabel lTransitionSpeedCaption;
        private SelbeZo.Controls.TimeSpanPicker24h uiPhoneTimeOutSelector;
        private Infragistics.Win.Misc.UltraLabel lTimeOutCaption;
        private Infragistics.Win.Misc.UltraLabel lTimeOutUnit;
        private Infragistics.Win.Misc.UltraLabel lBlindsSettingsTitle;
        private Infragistics.Win.Misc.UltraLabel lOscillateGain;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor uiFollowLightTransition;
        private Infragistics.Win.Misc.UltraLabel lFollowLightTransition;
        private System.Windows.Forms.Panel pMentaliseSettings;
        private System.Windows.Forms.Panel pInterpolation;
        private System.Windows.Forms.Panel pBlindsSetting;
        private System.Windows.Forms.Panel pFadeInOut;
        private Infragistics.Win.Misc.UltraLabel lBlindsMoveDirectionText;
        private Infragistics.Win.Misc.UltraLabel lInterpolationTitle;
        private System.Windows.Forms.Panel panel1;
        private Infragistics.Win.Misc.UltraLabel lTimeAndDaysTitle;
        private TimeAndDaysDefinitions uiTimeAndDaysCtrl;
        private System.Windows.Forms.Panel pLightSnap;
        private Infragistics.Win.Misc.UltraLabel lSnapDurationCaption;
        private Infragistics.Win.Misc.UltraLabel lSnapDurationUnit;
        private Infragistics.Win.Misc.UltraLabel lSnapPeriodCaption;
        private Infragistics.Win.Misc.UltraLabel lSnapPeriodUnit;
        private SelbeZo.Controls.TimeSpanPicker24h uiSnapPeriodSelector;
        private SelbeZo.Controls.TimeSpanPicker24h uiSnapDurationSelector;
        private Infragistics.Win.Misc.UltraLabel lLightSnapTitle;
        private System.Windows.Forms.Panel pExtendedSettings;
        private Infragistics.Win.Misc.UltraLabel lExtendedDescription;
        private Infragistics.Win.Misc.UltraLabel lExtendedIntervalCaption;
        private Infragistics.Win.Misc.UltraLabel lExtendedOffsetCaption;
        private SelbeZo.Controls.TimeSpanPicker24h uiExtendedOffsetSelector;
        private SelbeZo.Controls.TimeSpanPicker24h uiExtendedIntervalSelector;
        private Infragistics.Win.Misc.UltraLabel lExtendedIntervalUnit;
        private Infragistics.Win.Misc.UltraLabel lExtendedOffsetUnit;
        private Infragistics.Win.Misc.UltraLabel lExtendedTitle;
        private Infragistics.Win.Misc.UltraLabel lExtendedNote;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor uiOscillateGain;
        /// <summary>
        /// Light state being edited, taken from the node in LoadNode or from the defaults in
        /// LoadDefaults. It is null until one of those runs, which is why most handlers test it
        /// before writing.
        /// </summary>
        private LightState selectedState;
        /// <summary>
        /// Timeline of the node's Room ancestor, or the default room or facade timeline. It holds
        /// the mode, duration, day offsets and start weekday edited through uiTimeAndDaysCtrl.
        /// </summary>
        private TimelineSettings _timeline;
        /// <summary>
        /// Id passed to every NotifyChanged call. Only LoadNode sets it, so after LoadDefaults it
        /// still holds the last loaded node's id, or 0 if no node was loaded.
        /// </summary>
        private int _nodeId;
        private int _roomId;
        /// <summary>
        /// Set by UpdateControls while it pushes the timeline mode and duration into
        /// uiTimeAndDaysCtrl. While it is set, ModeChanged skips rewriting the selected state's
        /// interval and the interval selectors.
        /// </summary>
        private bool _updatingMode;
        /// <summary>
        /// While true, every change handler returns at once. It is set during construction and
        /// during both load methods, so values set by code are neither stored back nor announced
        /// through NotifyChanged.
        /// </summary>
        private bool _blockChanges;
        /// <summary>
        /// Last argument given to ForFacade, kept so the CompactView setter can lay the panels out
        /// again without knowing the mode.
        /// </summary>
        private bool _forFacade;
        /// <summary>
        /// Scroll helper over BackgroundPanel with the two scroll bars and the title label.
        /// ForFacade needs it, so it must exist before the first ForFacade call.
        /// </summary>
        private PanelScroller _scroller;
        /// <summary>
        /// Defaults to true. When false, the controls still show values, but the per-control
        /// handlers write nothing into selectedState or _timeline, which leaves StoreSettings to
        /// copy them.
        /// </summary>
        private bool _compactView = true;

        public TimelineSettingsProperties()
        {
            // Raised before InitializeComponent so the ValueChanged handlers wired there ignore
            // the starting values that the designer code assigns.
            _blockChanges = true;
            InitializeComponent();

            //*************************************************************************************
            // constructor: initialize
            //*************************************************************************************
            _blockChanges = false;

            //*************************************************************************************
            // listen to specialized events
            //*************************************************************************************
            this.uiPhoneTimeOutSelector.Enter += new System.EventHandler(Functions.WallsController_PanelChanged);
            // This Click subscription and the Enter subscription above it route focus entry and
            // clicks to the shared Functions.WallsController_PanelChanged handler. The nine time
            // and number editors are hooked up this way; the snap and extended selectors and the
            // two check editors are not.
            this.uiPhoneTimeOutSelector.Click += new System.EventHandler(Functions.WallsController_PanelChanged);

            this.uiCycleDurationSelector.Enter += new System.EventHandler(Functions.WallsController_PanelChanged);
            this.uiCycleDurationSelector.Click += new System.EventHandler(Functions.WallsController_PanelChanged);

            this.uiTransitionSpeedEditor.Enter += new System.EventHandler(Functions.WallsController_PanelChanged);
            this.uiTransitionSpeedEditor.Click += new System.EventHandler(Functions.WallsController_PanelChanged);

            this.uiMinLevelEditor.Enter += new System.EventHandler(Functions.WallsController_PanelChanged);
            this.uiMinLevelEditor.Click += new System.EventHandler(Functions.WallsController_PanelChanged);

            this.uiBlindsSpeedEditor.Enter += new System.EventHandler(Functions.WallsController_PanelChanged);
            this.uiBlindsSpeedEditor.Click += new System.EventHandler(Functions.WallsController_PanelChanged);

            this.uiMaxLevelEditor.Enter += new System.EventHandler(Functions.WallsController_PanelChanged);
            this.uiMaxLevelEditor.Click += new System.EventHandler(Functions.WallsController_PanelChanged);

            this.uiMentaliseIntervalSelector.Enter += new System.EventHandler(Functions.WallsController_PanelChanged);
            this.uiMentaliseIntervalSelector.Click += new System.EventHandler(Functions.WallsController_PanelChanged);

            this.uiInterpolationDurationSelector.Enter += new System.EventHandler(Functions.WallsController_PanelChanged);
            this.uiInterpolationDurationSelector.Click += new System.EventHandler(Functions.WallsController_PanelChanged);

            this.uiInterpolationDisabledThresholdSelector.Enter += new System.EventHandler(Functions.WallsController_PanelChanged);
            this.uiInterpolationDisabledThresholdSelector.Click += new System.EventHandler(Functions.WallsController_PanelChanged);

            // The scroller can only be built after InitializeComponent has created the panel,
            // scroll bars and title. It has to come before ForFacade, which calls
            // _scroller.UpdateLayout.
            _scroller = new PanelScroller(this, BackgroundPanel, PositionScroll, BlindsheightScroll, ListTitle);

            // Applies the non-facade layout at startup, using the default compact view.
            ForFacade(false);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The null check matters because nothing in this file creates components.
                if (components != null) { components.Dispose(); }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds every control, nests the six section panels, the time-and-days control and panel1
        /// inside BackgroundPanel, applies the localized resources, and wires each value and check
        /// event to the handlers below. Layout stays suspended, and the four numeric editors stay
        /// inside BeginInit/EndInit, until the whole tree is built. Most time pickers start at
        /// 00:10:00 within 00:10:00–09:30:00; UpdateControls later replaces every picker's value
        /// and the bounds of the two interval pickers.
        /// </summary>
        private void InitializeComponent()
        {
            //*********************************************************************************
            // resources
            //*********************************************************************************
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TimelineSettingsProperties));

            //---------------------------------------------------------------------------------
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            //*********************************************************************************

            //*********************************************************************************
            // instantiate
            //*********************************************************************************
            this.BlindsheightScroll = new Infragistics.Win.UltraWinScrollBar.UltraScrollBar();
            this.PositionScroll = new Infragistics.Win.UltraWinScrollBar.UltraScrollBar();
            this.BackgroundPanel = new System.Windows.Forms.Panel();
            this.pFadeInOut = new System.Windows.Forms.Panel();
            this.lBlindsDescription = new Infragistics.Win.Misc.UltraLabel();
            this.uiMentaliseIntervalSelector = TimeSpanPickerFactory.Create();
            this.lIntervalStart = new Infragistics.Win.Misc.UltraLabel();
            this.lThresholdCaption = new Infragistics.Win.Misc.UltraLabel();
            this.uiInterpolationDisabledThresholdSelector = TimeSpanPickerFactory.Create();
            this.lThresholdUnit = new Infragistics.Win.Misc.UltraLabel();
            this.lIntervalEnd = new Infragistics.Win.Misc.UltraLabel();
            this.uiInterpolationDurationSelector = TimeSpanPickerFactory.Create();
            this.pMentaliseSettings = new System.Windows.Forms.Panel();
            this.lBlindsMoveDirectionText = new Infragistics.Win.Misc.UltraLabel();
            this.olDescription = new Infragistics.Win.Misc.UltraLabel();
            this.pBlindsSetting = new System.Windows.Forms.Panel();
            this.uiOscillateGain = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.uiFollowLightTransition = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.lOscillateGain = new Infragistics.Win.Misc.UltraLabel();
            this.lFollowLightTransition = new Infragistics.Win.Misc.UltraLabel();
            this.lBlindsSettingsTitle = new Infragistics.Win.Misc.UltraLabel();
            this.lTimeOutUnit = new Infragistics.Win.Misc.UltraLabel();
            this.lTimeOutCaption = new Infragistics.Win.Misc.UltraLabel();
            this.uiPhoneTimeOutSelector = TimeSpanPickerFactory.Create();
            this.lTransitionSpeedCaption = new Infragistics.Win.Misc.UltraLabel();
            this.uiTransitionSpeedEditor = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.lTransitionSpeedUnit = new Infragistics.Win.Misc.UltraLabel();
            this.lCycleDurationCaption = new Infragistics.Win.Misc.UltraLabel();
            this.uiCycleDurationSelector = TimeSpanPickerFactory.Create();
            this.uiMaxLevelEditor = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.uiMinLevelEditor = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.lMinLevelCaption = new Infragistics.Win.Misc.UltraLabel();
            this.lBlindsSpeedCaption = new Infragistics.Win.Misc.UltraLabel();
            this.uiBlindsSpeedEditor = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.lBlindsSpeedUnit = new Infragistics.Win.Misc.UltraLabel();
            this.pInterpolation = new System.Windows.Forms.Panel();
            this.lInterpolationTitle = new Infragistics.Win.Misc.UltraLabel();
            this.pLightSnap = new System.Windows.Forms.Panel();
            this.lLightSnapTitle = new Infragistics.Win.Misc.UltraLabel();
            this.lSnapPeriodCaption = new Infragistics.Win.Misc.UltraLabel();
            this.uiLightSnapDescription = new Infragistics.Win.Misc.UltraLabel();
            this.lSnapPeriodUnit = new Infragistics.Win.Misc.UltraLabel();
            this.uiSnapPeriodSelector = TimeSpanPickerFactory.Create();
            this.uiSnapDurationSelector = TimeSpanPickerFactory.Create();
            this.lSnapDurationCaption = new Infragistics.Win.Misc.UltraLabel();
            this.lSnapDurationUnit = new Infragistics.Win.Misc.UltraLabel();
            this.pExtendedSettings = new System.Windows.Forms.Panel();
            this.lExtendedDescription = new Infragistics.Win.Misc.UltraLabel();
            this.lExtendedIntervalCaption = new Infragistics.Win.Misc.UltraLabel();
            this.lExtendedOffsetCaption = new Infragistics.Win.Misc.UltraLabel();
            this.uiExtendedOffsetSelector = TimeSpanPickerFactory.Create();
            this.uiExtendedIntervalSelector = TimeSpanPickerFactory.Create();
            this.lExtendedIntervalUnit = new Infragistics.Win.Misc.UltraLabel();
            this.lExtendedOffsetUnit = new Infragistics.Win.Misc.UltraLabel();
            this.lExtendedTitle = new Infragistics.Win.Misc.UltraLabel();
            this.lExtendedNote = new Infragistics.Win.Misc.UltraLabel();
            this.uiTimeAndDaysCtrl = TimeAndDaysDefinitionsFactory.Create();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lTimeAndDaysTitle = new Infragistics.Win.Misc.UltraLabel();
            this.ListTitle = new Infragistics.Win.Misc.UltraLabel();
            this.BackgroundPanel.SuspendLayout();
            this.pFadeInOut.SuspendLayout();
            this.pMentaliseSettings.SuspendLayout();
            this.pBlindsSetting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiTransitionSpeedEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiMaxLevelEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiMinLevelEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiBlindsSpeedEditor)).BeginInit();
            this.pInterpolation.SuspendLayout();
            this.pLightSnap.SuspendLayout();
            this.pExtendedSettings.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // BlindsheightScroll
            // 
            this.BlindsheightScroll.AccessibleDescription = null;
            this.BlindsheightScroll.AccessibleName = null;
            resources.ApplyResources(this.BlindsheightScroll, "BlindsheightScroll");
            this.BlindsheightScroll.BackgroundImage = null;
            this.BlindsheightScroll.Font = null;
            this.BlindsheightScroll.Name = "BlindsheightScroll";
            this.BlindsheightScroll.NonAutoSize = new System.Drawing.Size(80, 16);
            // 
            // PositionScroll
            // 
            this.PositionScroll.AccessibleDescription = null;
            this.PositionScroll.AccessibleName = null;
            resources.ApplyResources(this.PositionScroll, "PositionScroll");
            this.PositionScroll.BackgroundImage = null;
            this.PositionScroll.Font = null;
            this.PositionScroll.Name = "PositionScroll";
            this.PositionScroll.NonAutoSize = new System.Drawing.Size(80, 16);
            // 
            // BackgroundPanel
            //  
            this.BackgroundPanel.AccessibleDescription = null;
            this.BackgroundPanel.AccessibleName = null;
            resources.ApplyResources(this.BackgroundPanel, "BackgroundPanel");
            this.BackgroundPanel.BackgroundImage = null;
            this.BackgroundPanel.Controls.Add(this.pFadeInOut);
            this.BackgroundPanel.Controls.Add(this.pMentaliseSettings);
            this.BackgroundPanel.Controls.Add(this.pBlindsSetting);
            this.BackgroundPanel.Controls.Add(this.pInterpolation);
            this.BackgroundPanel.Controls.Add(this.pLightSnap);
            this.BackgroundPanel.Controls.Add(this.pExtendedSettings);
            this.BackgroundPanel.Controls.Add(this.uiTimeAndDaysCtrl);
            this.BackgroundPanel.Controls.Add(this.panel1);
            this.BackgroundPanel.Font = null;
            this.BackgroundPanel.Name = "BackgroundPanel";
            // 
            // pFadeInOut
            // 
            this.pFadeInOut.AccessibleDescription = null;
            this.pFadeInOut.AccessibleName = null;
            resources.ApplyResources(this.pFadeInOut, "pFadeInOut");
            this.pFadeInOut.BackgroundImage = null;
            this.pFadeInOut.Controls.Add(this.lBlindsDescription);
            this.pFadeInOut.Controls.Add(this.uiMentaliseIntervalSelector);
            this.pFadeInOut.Controls.Add(this.lIntervalStart);
            this.pFadeInOut.Controls.Add(this.lThresholdCaption);
            this.pFadeInOut.Controls.Add(this.uiInterpolationDisabledThresholdSelector);
            this.pFadeInOut.Controls.Add(this.lThresholdUnit);
            this.pFadeInOut.Controls.Add(this.lIntervalEnd);
            this.pFadeInOut.Controls.Add(this.uiInterpolationDurationSelector);
            this.pFadeInOut.Font = null;
            this.pFadeInOut.Name = "pFadeInOut";
            // 
            // lBlindsDescription 
            //            
            this.lBlindsDescription.AccessibleDescription = null;
            this.lBlindsDescription.AccessibleName = null;
            resources.ApplyResources(this.lBlindsDescription, "lBlindsDescription");
            this.lBlindsDescription.BackgroundImage = null;
            this.lBlindsDescription.Font = null;
            this.lBlindsDescription.Name = "lBlindsDescription";
            // 
            // uiMentaliseIntervalSelector
            // 
            this.uiMentaliseIntervalSelector.AccessibleDescription = null;
            this.uiMentaliseIntervalSelector.AccessibleName = null;
            resources.ApplyResources(this.uiMentaliseIntervalSelector, "uiMentaliseIntervalSelector");
            appearance1.BorderColor = System.Drawing.Color.Gray;
            resources.ApplyResources(appearance1, "appearance1");
            this.uiMentaliseIntervalSelector.Appearance = appearance1;
            this.uiMentaliseIntervalSelector.EditAs = (Infragistics.Win.UltraWinMaskedEdit.EditAsType)1;
            this.uiMentaliseIntervalSelector.InputMask = "hh:mm:ss";
            this.uiMentaliseIntervalSelector.MaxTimeValue = System.TimeSpan.Parse("09:30:00");
            this.uiMentaliseIntervalSelector.MinTimeValue = System.TimeSpan.Parse("00:10:00");
            this.uiMentaliseIntervalSelector.Name = "uiMentaliseIntervalSelector";
            this.uiMentaliseIntervalSelector.NonAutoSize = true;
            this.uiMentaliseIntervalSelector.PromptChar = ' ';
            this.uiMentaliseIntervalSelector.DisplayMode = SelbeZo.Controls.TimeSpanPicker24h.DisplayModes.Default;
            this.uiMentaliseIntervalSelector.TimeValue = System.TimeSpan.Parse("00:10:00");
            this.uiMentaliseIntervalSelector.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.uiMentaliseIntervalSelector.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.uiMentaliseIntervalSelector.ValueChanged += new System.EventHandler(this.uiMentaliseIntervalSelector_ValueChanged);
            // 
            // lIntervalStart
            // 
            this.lIntervalStart.AccessibleDescription = null;
            this.lIntervalStart.AccessibleName = null;
            resources.ApplyResources(this.lIntervalStart, "lIntervalStart");
            this.lIntervalStart.BackgroundImage = null;
            this.lIntervalStart.Font = null;
            this.lIntervalStart.Name = "lIntervalStart";
            // 
            // lThresholdCaption
            // 
            this.lThresholdCaption.AccessibleDescription = null;
            this.lThresholdCaption.AccessibleName = null;
            resources.ApplyResources(this.lThresholdCaption, "lThresholdCaption");
            this.lThresholdCaption.BackgroundImage = null;
            this.lThresholdCaption.Font = null;
            this.lThresholdCaption.Name = "lThresholdCaption";
            // 
            // uiInterpolationDisabledThresholdSelector
            // 
            this.uiInterpolationDisabledThresholdSelector.AccessibleDescription = null;
            this.uiInterpolationDisabledThresholdSelector.AccessibleName = null;
            resources.ApplyResources(this.uiInterpolationDisabledThresholdSelector, "uiInterpolationDisabledThresholdSelector");
            appearance2.BorderColor = System.Drawing.Color.Gray;
            resources.ApplyResources(appearance2, "appearance2");
            this.uiInterpolationDisabledThresholdSelector.Appearance = appearance2;
            this.uiInterpolationDisabledThresholdSelector.EditAs = (Infragistics.Win.UltraWinMaskedEdit.EditAsType)1;
            this.uiInterpolationDisabledThresholdSelector.InputMask = "hh:mm:ss";
            this.uiInterpolationDisabledThresholdSelector.MaxTimeValue = System.TimeSpan.Parse("09:30:00");
            this.uiInterpolationDisabledThresholdSelector.MinTimeValue = System.TimeSpan.Parse("00:10:00");
            this.uiInterpolationDisabledThresholdSelector.Name = "uiInterpolationDisabledThresholdSelector";
            this.uiInterpolationDisabledThresholdSelector.NonAutoSize = true;
            this.uiInterpolationDisabledThresholdSelector.PromptChar = ' ';
            this.uiInterpolationDisabledThresholdSelector.DisplayMode = SelbeZo.Controls.TimeSpanPicker24h.DisplayModes.Compact;
            this.uiInterpolationDisabledThresholdSelector.TimeValue = System.TimeSpan.Parse("00:10:00");
            this.uiInterpolationDisabledThresholdSelector.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.uiInterpolationDisabledThresholdSelector.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.uiInterpolationDisabledThresholdSelector.ValueChanged += new System.EventHandler(this.uiInterpolationDisabledThresholdSelector_ValueChanged);
            // 
            // lThresholdUnit
            // 
            this.lThresholdUnit.AccessibleDescription = null;
            this.lThresholdUnit.AccessibleName = null;
            resources.ApplyResources(this.lThresholdUnit, "lThresholdUnit");
            this.lThresholdUnit.BackgroundImage = null;
            this.lThresholdUnit.Font = null;
            this.lThresholdUnit.Name = "lThresholdUnit";
            // 
            // lIntervalEnd
            // 
            this.lIntervalEnd.AccessibleDescription = null;
            this.lIntervalEnd.AccessibleName = null;
            resources.ApplyResources(this.lIntervalEnd, "lIntervalEnd");
            resources.ApplyResources(appearance3, "appearance3");
            this.lIntervalEnd.Appearance = appearance3;
            this.lIntervalEnd.BackgroundImage = null;
            this.lIntervalEnd.Font = null;
            this.lIntervalEnd.Name = "lIntervalEnd";
            // 
            // uiInterpolationDurationSelector
            // 
            this.uiInterpolationDurationSelector.AccessibleDescription = null;
            this.uiInterpolationDurationSelector.AccessibleName = null;
            resources.ApplyResources(this.uiInterpolationDurationSelector, "uiInterpolationDurationSelector");
            appearance4.BorderColor = System.Drawing.Color.Gray;
            resources.ApplyResources(appearance4, "appearance4");
            this.uiInterpolationDurationSelector.Appearance = appearance4;
            this.uiInterpolationDurationSelector.EditAs = (Infragistics.Win.UltraWinMaskedEdit.EditAsType)1;
            this.uiInterpolationDurationSelector.InputMask = "hh:mm:ss";
            this.uiInterpolationDurationSelector.MaxTimeValue = System.TimeSpan.Parse("09:30:00");
            this.uiInterpolationDurationSelector.MinTimeValue = System.TimeSpan.Parse("00:10:00");
            this.uiInterpolationDurationSelector.Name = "uiInterpolationDurationSelector";
            this.uiInterpolationDurationSelector.NonAutoSize = true;
            this.uiInterpolationDurationSelector.PromptChar = ' ';
            this.uiInterpolationDurationSelector.DisplayMode = SelbeZo.Controls.TimeSpanPicker24h.DisplayModes.Default;
            this.uiInterpolationDurationSelector.TimeValue = System.TimeSpan.Parse("00:10:00");
            this.uiInterpolationDurationSelector.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.uiInterpolationDurationSelector.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.uiInterpolationDurationSelector.ValueChanged += new System.EventHandler(this.uiInterpolationDurationSelector_ValueChanged);
            // 
            // pMentaliseSettings
            // 
            this.pMentaliseSettings.AccessibleDescription = null;
            this.pMentaliseSettings.AccessibleName = null;
            resources.ApplyResources(this.pMentaliseSettings, "pMentaliseSettings");
            this.pMentaliseSettings.BackgroundImage = null;
            this.pMentaliseSettings.Controls.Add(this.lBlindsMoveDirectionText);
            this.pMentaliseSettings.Controls.Add(this.olDescription);
            this.pMentaliseSettings.Font = null;
            this.pMentaliseSettings.Name = "pMentaliseSettings";
            // 
            // lBlindsMoveDirectionText
            // 
            this.lBlindsMoveDirectionText.AccessibleDescription = null;
            this.lBlindsMoveDirectionText.AccessibleName = null;
            resources.ApplyResources(this.lBlindsMoveDirectionText, "lBlindsMoveDirectionText");
            appearance5.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance5, "appearance5");
            this.lBlindsMoveDirectionText.Appearance = appearance5;
            this.lBlindsMoveDirectionText.BackgroundImage = null;
            this.lBlindsMoveDirectionText.Name = "lBlindsMoveDirectionText";
            // 
            // olDescription
            // 
            this.olDescription.AccessibleDescription = null;
            this.olDescription.AccessibleName = null;
            resources.ApplyResources(this.olDescription, "olDescription");
            appearance6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(136)))), ((int)(((byte)(136)))));
            resources.ApplyResources(appearance6, "appearance6");
            this.olDescription.Appearance = appearance6;
            this.olDescription.BackgroundImage = null;
            this.olDescription.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
            this.olDescription.Font = null;
            this.olDescription.Name = "olDescription";
            // 
            // pBlindsSetting
            // 
            this.pBlindsSetting.AccessibleDescription = null;
            this.pBlindsSetting.AccessibleName = null;
            resources.ApplyResources(this.pBlindsSetting, "pBlindsSetting");
            this.pBlindsSetting.BackgroundImage = null;
            this.pBlindsSetting.Controls.Add(this.uiOscillateGain);
            this.pBlindsSetting.Controls.Add(this.uiFollowLightTransition);
            this.pBlindsSetting.Controls.Add(this.lOscillateGain);
            this.pBlindsSetting.Controls.Add(this.lFollowLightTransition);
            this.pBlindsSetting.Controls.Add(this.lBlindsSettingsTitle);
            this.pBlindsSetting.Controls.Add(this.lTimeOutUnit);
            this.pBlindsSetting.Controls.Add(this.lTimeOutCaption);
            this.pBlindsSetting.Controls.Add(this.uiPhoneTimeOutSelector);
            this.pBlindsSetting.Controls.Add(this.lTransitionSpeedCaption);
            this.pBlindsSetting.Controls.Add(this.uiTransitionSpeedEditor);
            this.pBlindsSetting.Controls.Add(this.lTransitionSpeedUnit);
            this.pBlindsSetting.Controls.Add(this.lCycleDurationCaption);
            this.pBlindsSetting.Controls.Add(this.uiCycleDurationSelector);
            this.pBlindsSetting.Controls.Add(this.uiMaxLevelEditor);
            this.pBlindsSetting.Controls.Add(this.uiMinLevelEditor);
            this.pBlindsSetting.Controls.Add(this.lMinLevelCaption);
            this.pBlindsSetting.Controls.Add(this.lBlindsSpeedCaption);
            this.pBlindsSetting.Controls.Add(this.uiBlindsSpeedEditor);
            this.pBlindsSetting.Controls.Add(this.lBlindsSpeedUnit);
            this.pBlindsSetting.Font = null;
            this.pBlindsSetting.Name = "pBlindsSetting";
            // 
            // uiOscillateGain
            // 
            this.uiOscillateGain.AccessibleDescription = null;
            this.uiOscillateGain.AccessibleName = null;
            resources.ApplyResources(this.uiOscillateGain, "uiOscillateGain");
            appearance7.Image = UncheckedImage.Get();
            appearance7.ImageHAlign = Infragistics.Win.HAlign.Right;
            appearance7.ImageVAlign = Infragistics.Win.VAlign.Middle;
            resources.ApplyResources(appearance7, "appearance7");
            this.uiOscillateGain.Appearance = appearance7;
            this.uiOscillateGain.BackgroundImage = null;
            appearance8.Image = CheckedImage.Get();
            resources.ApplyResources(appearance8, "appearance8");
            this.uiOscillateGain.CheckedAppearance = appearance8;
            this.uiOscillateGain.Font = null;
            this.uiOscillateGain.Name = "uiOscillateGain";
            this.uiOscillateGain.Style = (Infragistics.Win.EditCheckStyle)2;
            this.uiOscillateGain.CheckedChanged += new System.EventHandler(this.uiOscillateGain_CheckedChanged);
            // 
            // uiFollowLightTransition
            // 
            this.uiFollowLightTransition.AccessibleDescription = null;
            this.uiFollowLightTransition.AccessibleName = null;
            resources.ApplyResources(this.uiFollowLightTransition, "uiFollowLightTransition");
            appearance9.Image = UncheckedImage.Get();
            appearance9.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance9.ImageVAlign = Infragistics.Win.VAlign.Middle;
            resources.ApplyResources(appearance9, "appearance9");
            this.uiFollowLightTransition.Appearance = appearance9;
            this.uiFollowLightTransition.BackgroundImage = null;
            appearance10.Image = CheckedImage.Get();
            resources.ApplyResources(appearance10, "appearance10");
            this.uiFollowLightTransition.CheckedAppearance = appearance10;
            this.uiFollowLightTransition.Font = null;
            this.uiFollowLightTransition.Name = "uiFollowLightTransition";
            this.uiFollowLightTransition.Style = (Infragistics.Win.EditCheckStyle)2;
            this.uiFollowLightTransition.CheckedChanged += new System.EventHandler(this.uiFollowLightTransition_CheckedChanged);
            // 
            // lOscillateGain
            // 
            this.lOscillateGain.AccessibleDescription = null;
            this.lOscillateGain.AccessibleName = null;
            resources.ApplyResources(this.lOscillateGain, "lOscillateGain");
            this.lOscillateGain.BackgroundImage = null;
            this.lOscillateGain.Font = null;
            this.lOscillateGain.Name = "lOscillateGain";
            // 
            // lFollowLightTransition
            // 
            this.lFollowLightTransition.AccessibleDescription = null;
            this.lFollowLightTransition.AccessibleName = null;
            resources.ApplyResources(this.lFollowLightTransition, "lFollowLightTransition");
            this.lFollowLightTransition.BackgroundImage = null;
            this.lFollowLightTransition.Font = null;
            this.lFollowLightTransition.Name = "lFollowLightTransition";
            // 
            // lBlindsSettingsTitle
            // 
            this.lBlindsSettingsTitle.AccessibleDescription = null;
            this.lBlindsSettingsTitle.AccessibleName = null;
            resources.ApplyResources(this.lBlindsSettingsTitle, "lBlindsSettingsTitle");
            this.lBlindsSettingsTitle.BackgroundImage = null;
            this.lBlindsSettingsTitle.Font = null;
            this.lBlindsSettingsTitle.Name = "lBlindsSettingsTitle";
            // 
            // lTimeOutUnit
            // 
            this.lTimeOutUnit.AccessibleDescription = null;
            this.lTimeOutUnit.AccessibleName = null;
            resources.ApplyResources(this.lTimeOutUnit, "lTimeOutUnit");
            this.lTimeOutUnit.BackgroundImage = null;
            this.lTimeOutUnit.Font = null;
            this.lTimeOutUnit.Name = "lTimeOutUnit";
            // 
            // lTimeOutCaption
            // 
            this.lTimeOutCaption.AccessibleDescription = null;
            this.lTimeOutCaption.AccessibleName = null;
            resources.ApplyResources(this.lTimeOutCaption, "lTimeOutCaption");
            this.lTimeOutCaption.BackgroundImage = null;
            this.lTimeOutCaption.Font = null;
            this.lTimeOutCaption.Name = "lTimeOutCaption";
            // 
            // uiPhoneTimeOutSelector
            // 
            this.uiPhoneTimeOutSelector.AccessibleDescription = null;
            this.uiPhoneTimeOutSelector.AccessibleName = null;
            resources.ApplyResources(this.uiPhoneTimeOutSelector, "uiPhoneTimeOutSelector");
            appearance11.BorderColor = System.Drawing.Color.Gray;
            resources.ApplyResources(appearance11, "appearance11");
            this.uiPhoneTimeOutSelector.Appearance = appearance11;
            this.uiPhoneTimeOutSelector.EditAs = (Infragistics.Win.UltraWinMaskedEdit.EditAsType)1;
            this.uiPhoneTimeOutSelector.InputMask = "hh:mm:ss";
            this.uiPhoneTimeOutSelector.MaxTimeValue = System.TimeSpan.Parse("09:30:00");
            this.uiPhoneTimeOutSelector.MinTimeValue = System.TimeSpan.Parse("00:10:00");
            this.uiPhoneTimeOutSelector.Name = "uiPhoneTimeOutSelector";
            this.uiPhoneTimeOutSelector.NonAutoSize = true;
            this.uiPhoneTimeOutSelector.PromptChar = ' ';
            this.uiPhoneTimeOutSelector.DisplayMode = SelbeZo.Controls.TimeSpanPicker24h.DisplayModes.Default;
            this.uiPhoneTimeOutSelector.TimeValue = System.TimeSpan.Parse("00:10:00");
            this.uiPhoneTimeOutSelector.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.uiPhoneTimeOutSelector.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.uiPhoneTimeOutSelector.ValueChanged += new System.EventHandler(this.uiPhoneTimeOutSelector_ValueChanged);
            // 
            // lTransitionSpeedCaption
            // 
            this.lTransitionSpeedCaption.AccessibleDescription = null;
            this.lTransitionSpeedCaption.AccessibleName = null;
            resources.ApplyResources(this.lTransitionSpeedCaption, "lTransitionSpeedCaption");
            this.lTransitionSpeedCaption.BackgroundImage = null;
            this.lTransitionSpeedCaption.Font = null;
            this.lTransitionSpeedCaption.Name = "lTransitionSpeedCaption";
            // 
            // uiTransitionSpeedEditor
            // 
            this.uiTransitionSpeedEditor.AccessibleDescription = null;
            this.uiTransitionSpeedEditor.AccessibleName = null;
            resources.ApplyResources(this.uiTransitionSpeedEditor, "uiTransitionSpeedEditor");
            appearance12.BorderColor = System.Drawing.Color.Gray;
            resources.ApplyResources(appearance12, "appearance12");
            this.uiTransitionSpeedEditor.Appearance = appearance12;
            this.uiTransitionSpeedEditor.BackgroundImage = null;
            this.uiTransitionSpeedEditor.Font = null;
            this.uiTransitionSpeedEditor.FormatString = "";
            this.uiTransitionSpeedEditor.MaskInput = "nnn";
            this.uiTransitionSpeedEditor.MaxValue = 100;
            this.uiTransitionSpeedEditor.MinValue = 0;
            this.uiTransitionSpeedEditor.Name = "uiTransitionSpeedEditor";
            this.uiTransitionSpeedEditor.PromptChar = ' ';
            this.uiTransitionSpeedEditor.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.uiTransitionSpeedEditor.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.uiTransitionSpeedEditor.ValueChanged += new System.EventHandler(this.uiTransitionSpeedEditor_ValueChanged);
            // 
            // lTransitionSpeedUnit
            // 
            this.lTransitionSpeedUnit.AccessibleDescription = null;
            this.lTransitionSpeedUnit.AccessibleName = null;
            resources.ApplyResources(this.lTransitionSpeedUnit, "lTransitionSpeedUnit");
            this.lTransitionSpeedUnit.BackgroundImage = null;
            this.lTransitionSpeedUnit.Font = null;
            this.lTransitionSpeedUnit.Name = "lTransitionSpeedUnit";
            // 
            // lCycleDurationCaption
            // 
            this.lCycleDurationCaption.AccessibleDescription = null;
            this.lCycleDurationCaption.AccessibleName = null;
            resources.ApplyResources(this.lCycleDurationCaption, "lCycleDurationCaption");
            this.lCycleDurationCaption.BackgroundImage = null;
            this.lCycleDurationCaption.Font = null;
            this.lCycleDurationCaption.Name = "lCycleDurationCaption";
            // 
            // uiCycleDurationSelector
            // 
            this.uiCycleDurationSelector.AccessibleDescription = null;
            this.uiCycleDurationSelector.AccessibleName = null;
            resources.ApplyResources(this.uiCycleDurationSelector, "uiCycleDurationSelector");
            appearance13.BorderColor = System.Drawing.Color.Gray;
            resources.ApplyResources(appearance13, "appearance13");
            this.uiCycleDurationSelector.Appearance = appearance13;
            this.uiCycleDurationSelector.EditAs = (Infragistics.Win.UltraWinMaskedEdit.EditAsType)1;
            this.uiCycleDurationSelector.InputMask = "hh:mm:ss";
            this.uiCycleDurationSelector.MaxTimeValue = System.TimeSpan.Parse("09:30:00");
            this.uiCycleDurationSelector.MinTimeValue = System.TimeSpan.Parse("00:10:00");
            this.uiCycleDurationSelector.Name = "uiCycleDurationSelector";
            this.uiCycleDurationSelector.NonAutoSize = true;
            this.uiCycleDurationSelector.PromptChar = ' ';
            this.uiCycleDurationSelector.DisplayMode = SelbeZo.Controls.TimeSpanPicker24h.DisplayModes.Default;
            this.uiCycleDurationSelector.TimeValue = System.TimeSpan.Parse("00:10:00");
            this.uiCycleDurationSelector.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.uiCycleDurationSelector.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.uiCycleDurationSelector.ValueChanged += new System.EventHandler(this.uiCycleDurationSelector_ValueChanged);
            // 
            // uiMaxLevelEditor
            // 
            this.uiMaxLevelEditor.AccessibleDescription = null;
            this.uiMaxLevelEditor.AccessibleName = null;
            resources.ApplyResources(this.uiMaxLevelEditor, "uiMaxLevelEditor");
            appearance14.BorderColor = System.Drawing.Color.Gray;
            resources.ApplyResources(appearance14, "appearance14");
            this.uiMaxLevelEditor.Appearance = appearance14;
            this.uiMaxLevelEditor.BackgroundImage = null;
            this.uiMaxLevelEditor.Font = null;
            this.uiMaxLevelEditor.FormatString = "";
            this.uiMaxLevelEditor.MaskInput = "nnnn";
            this.uiMaxLevelEditor.MaxValue = 1000;
            this.uiMaxLevelEditor.MinValue = 100;
            this.uiMaxLevelEditor.Name = "uiMaxLevelEditor";
            this.uiMaxLevelEditor.PromptChar = ' ';
            this.uiMaxLevelEditor.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.uiMaxLevelEditor.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.uiMaxLevelEditor.ValueChanged += new System.EventHandler(this.uiMaxLevelEditor_ValueChanged);
            // 
            // uiMinLevelEditor
            // 
            this.uiMinLevelEditor.AccessibleDescription = null;
            this.uiMinLevelEditor.AccessibleName = null;
            resources.ApplyResources(this.uiMinLevelEditor, "uiMinLevelEditor");
            appearance15.BorderColor = System.Drawing.Color.Gray;
            resources.ApplyResources(appearance15, "appearance15");
            this.uiMinLevelEditor.Appearance = appearance15;
            this.uiMinLevelEditor.BackgroundImage = null;
            this.uiMinLevelEditor.Font = null;
            this.uiMinLevelEditor.FormatString = "";
            this.uiMinLevelEditor.MaskInput = "nnn";
            this.uiMinLevelEditor.MaxValue = 100;
            this.uiMinLevelEditor.MinValue = 0;
            this.uiMinLevelEditor.Name = "uiMinLevelEditor";
            this.uiMinLevelEditor.PromptChar = ' ';
            this.uiMinLevelEditor.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.uiMinLevelEditor.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.uiMinLevelEditor.ValueChanged += new System.EventHandler(this.uiMinLevelEditor_ValueChanged);
            // 
            // lMinLevelCaption
            // 
            this.lMinLevelCaption.AccessibleDescription = null;
            this.lMinLevelCaption.AccessibleName = null;
            resources.ApplyResources(this.lMinLevelCaption, "lMinLevelCaption");
            this.lMinLevelCaption.BackgroundImage = null;
            this.lMinLevelCaption.Font = null;
            this.lMinLevelCaption.Name = "lMinLevelCaption";
            // 
            // lBlindsSpeedCaption
            // 
            this.lBlindsSpeedCaption.AccessibleDescription = null;
            this.lBlindsSpeedCaption.AccessibleName = null;
            resources.ApplyResources(this.lBlindsSpeedCaption, "lBlindsSpeedCaption");
            this.lBlindsSpeedCaption.BackgroundImage = null;
            this.lBlindsSpeedCaption.Font = null;
            this.lBlindsSpeedCaption.Name = "lBlindsSpeedCaption";
            // 
            // uiBlindsSpeedEditor
            // 
            this.uiBlindsSpeedEditor.AccessibleDescription = null;
            this.uiBlindsSpeedEditor.AccessibleName = null;
            resources.ApplyResources(this.uiBlindsSpeedEditor, "uiBlindsSpeedEditor");
            appearance16.BorderColor = System.Drawing.Color.Gray;
            resources.ApplyResources(appearance16, "appearance16");
            this.uiBlindsSpeedEditor.Appearance = appearance16;
            this.uiBlindsSpeedEditor.BackgroundImage = null;
            this.uiBlindsSpeedEditor.Font = null;
            this.uiBlindsSpeedEditor.FormatString = "";
            this.uiBlindsSpeedEditor.MaskInput = "nnnn";
            this.uiBlindsSpeedEditor.MaxValue = 1000;
            this.uiBlindsSpeedEditor.MinValue = 100;
            this.uiBlindsSpeedEditor.Name = "uiBlindsSpeedEditor";
            this.uiBlindsSpeedEditor.PromptChar = ' ';
            this.uiBlindsSpeedEditor.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.uiBlindsSpeedEditor.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.uiBlindsSpeedEditor.ValueChanged += new System.EventHandler(this.uiBlindsSpeedEditor_ValueChanged);
            // 
            // lBlindsSpeedUnit
            // 
            this.lBlindsSpeedUnit.AccessibleDescription = null;
            this.lBlindsSpeedUnit.AccessibleName = null;
            resources.ApplyResources(this.lBlindsSpeedUnit, "lBlindsSpeedUnit");
            this.lBlindsSpeedUnit.BackgroundImage = null;
            this.lBlindsSpeedUnit.Font = null;
            this.lBlindsSpeedUnit.Name = "lBlindsSpeedUnit";
            // 
            // pInterpolation
            // 
            this.pInterpolation.AccessibleDescription = null;
            this.pInterpolation.AccessibleName = null;
            resources.ApplyResources(this.pInterpolation, "pInterpolation");
            this.pInterpolation.BackgroundImage = null;
            this.pInterpolation.Controls.Add(this.lInterpolationTitle);
            this.pInterpolation.Font = null;
            this.pInterpolation.Name = "pInterpolation";
            // 
            // lInterpolationTitle
            // 
            this.lInterpolationTitle.AccessibleDescription = null;
            this.lInterpolationTitle.AccessibleName = null;
            resources.ApplyResources(this.lInterpolationTitle, "lInterpolationTitle");
            appearance17.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance17, "appearance17");
            this.lInterpolationTitle.Appearance = appearance17;
            this.lInterpolationTitle.BackgroundImage = null;
            this.lInterpolationTitle.Name = "lInterpolationTitle";
            // 
            // pLightSnap
            // 
            this.pLightSnap.AccessibleDescription = null;
            this.pLightSnap.AccessibleName = null;
            resources.ApplyResources(this.pLightSnap, "pLightSnap");
            this.pLightSnap.BackgroundImage = null;
            this.pLightSnap.Controls.Add(this.lLightSnapTitle);
            this.pLightSnap.Controls.Add(this.lSnapPeriodCaption);
            this.pLightSnap.Controls.Add(this.uiLightSnapDescription);
            this.pLightSnap.Controls.Add(this.lSnapPeriodUnit);
            this.pLightSnap.Controls.Add(this.uiSnapPeriodSelector);
            this.pLightSnap.Controls.Add(this.uiSnapDurationSelector);
            this.pLightSnap.Controls.Add(this.lSnapDurationCaption);
            this.pLightSnap.Controls.Add(this.lSnapDurationUnit);
            this.pLightSnap.Font = null;
            this.pLightSnap.Name = "pLightSnap";
            // 
            // lLightSnapTitle
            // 
            this.lLightSnapTitle.AccessibleDescription = null;
            this.lLightSnapTitle.AccessibleName = null;
            resources.ApplyResources(this.lLightSnapTitle, "lLightSnapTitle");
            this.lLightSnapTitle.BackgroundImage = null;
            this.lLightSnapTitle.Font = null;
            this.lLightSnapTitle.Name = "lLightSnapTitle";
            // 
            // lSnapPeriodCaption
            // 
            this.lSnapPeriodCaption.AccessibleDescription = null;
            this.lSnapPeriodCaption.AccessibleName = null;
            resources.ApplyResources(this.lSnapPeriodCaption, "lSnapPeriodCaption");
            this.lSnapPeriodCaption.BackgroundImage = null;
            this.lSnapPeriodCaption.Font = null;
            this.lSnapPeriodCaption.Name = "lSnapPeriodCaption";
            // 
            // uiLightSnapDescription
            // 
            this.uiLightSnapDescription.AccessibleDescription = null;
            this.uiLightSnapDescription.AccessibleName = null;
            resources.ApplyResources(this.uiLightSnapDescription, "uiLightSnapDescription");
            appearance18.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(136)))), ((int)(((byte)(136)))));
            resources.ApplyResources(appearance18, "appearance18");
            this.uiLightSnapDescription.Appearance = appearance18;
            this.uiLightSnapDescription.BackgroundImage = null;
            this.uiLightSnapDescription.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
            this.uiLightSnapDescription.Font = null;
            this.uiLightSnapDescription.Name = "uiLightSnapDescription";
            // 
            // lSnapPeriodUnit
            // 
            this.lSnapPeriodUnit.AccessibleDescription = null;
            this.lSnapPeriodUnit.AccessibleName = null;
            resources.ApplyResources(this.lSnapPeriodUnit, "lSnapPeriodUnit");
            this.lSnapPeriodUnit.BackgroundImage = null;
            this.lSnapPeriodUnit.Font = null;
            this.lSnapPeriodUnit.Name = "lSnapPeriodUnit";
            // 
            // uiSnapPeriodSelector
            // 
            this.uiSnapPeriodSelector.AccessibleDescription = null;
            this.uiSnapPeriodSelector.AccessibleName = null;
            resources.ApplyResources(this.uiSnapPeriodSelector, "uiSnapPeriodSelector");
            appearance19.BorderColor = System.Drawing.Color.Gray;
            resources.ApplyResources(appearance19, "appearance19");
            this.uiSnapPeriodSelector.Appearance = appearance19;
            this.uiSnapPeriodSelector.EditAs = (Infragistics.Win.UltraWinMaskedEdit.EditAsType)1;
            this.uiSnapPeriodSelector.InputMask = "hh:mm:ss";
            this.uiSnapPeriodSelector.MaxTimeValue = System.TimeSpan.Parse("09:30:00");
            this.uiSnapPeriodSelector.MinTimeValue = System.TimeSpan.Parse("00:10:00");
            this.uiSnapPeriodSelector.Name = "uiSnapPeriodSelector";
            this.uiSnapPeriodSelector.NonAutoSize = true;
            this.uiSnapPeriodSelector.PromptChar = ' ';
            this.uiSnapPeriodSelector.DisplayMode = SelbeZo.Controls.TimeSpanPicker24h.DisplayModes.Default;
            this.uiSnapPeriodSelector.TimeValue = System.TimeSpan.Parse("00:25:00");
            this.uiSnapPeriodSelector.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.uiSnapPeriodSelector.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.uiSnapPeriodSelector.ValueChanged += new System.EventHandler(this.uiSnapPeriodSelector_ValueChanged);
            // 
            // uiSnapDurationSelector
            // 
            this.uiSnapDurationSelector.AccessibleDescription = null;
            this.uiSnapDurationSelector.AccessibleName = null;
            resources.ApplyResources(this.uiSnapDurationSelector, "uiSnapDurationSelector");
            appearance20.BorderColor = System.Drawing.Color.Gray;
            resources.ApplyResources(appearance20, "appearance20");
            this.uiSnapDurationSelector.Appearance = appearance20;
            this.uiSnapDurationSelector.EditAs = (Infragistics.Win.UltraWinMaskedEdit.EditAsType)1;
            this.uiSnapDurationSelector.InputMask = "hh:mm:ss";
            this.uiSnapDurationSelector.MaxTimeValue = System.TimeSpan.Parse("09:30:00");
            this.uiSnapDurationSelector.MinTimeValue = System.TimeSpan.Parse("00:10:00");
            this.uiSnapDurationSelector.Name = "uiSnapDurationSelector";
            this.uiSnapDurationSelector.NonAutoSize = true;
            this.uiSnapDurationSelector.PromptChar = ' ';
            this.uiSnapDurationSelector.DisplayMode = SelbeZo.Controls.TimeSpanPicker24h.DisplayModes.Default;
            this.uiSnapDurationSelector.TimeValue = System.TimeSpan.Parse("00:10:00");
            this.uiSnapDurationSelector.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.uiSnapDurationSelector.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.uiSnapDurationSelector.ValueChanged += new System.EventHandler(this.uiSnapDurationSelector_ValueChanged);
            // 
            // lSnapDurationCaption
            // 
            this.lSnapDurationCaption.AccessibleDescription = null;
            this.lSnapDurationCaption.AccessibleName = null;
            resources.ApplyResources(this.lSnapDurationCaption, "lSnapDurationCaption");
            this.lSnapDurationCaption.BackgroundImage = null;
            this.lSnapDurationCaption.Font = null;
            this.lSnapDurationCaption.Name = "lSnapDurationCaption";
            // 
            // lSnapDurationUnit
            // 
            this.lSnapDurationUnit.AccessibleDescription = null;
            this.lSnapDurationUnit.AccessibleName = null;
            resources.ApplyResources(this.lSnapDurationUnit, "lSnapDurationUnit");
            this.lSnapDurationUnit.BackgroundImage = null;
            this.lSnapDurationUnit.Font = null;
            this.lSnapDurationUnit.Name = "lSnapDurationUnit";
            // 
            // pExtendedSettings
            // 
            this.pExtendedSettings.AccessibleDescription = null;
            this.pExtendedSettings.AccessibleName = null;
            resources.ApplyResources(this.pExtendedSettings, "pExtendedSettings");
            this.pExtendedSettings.BackgroundImage = null;
            this.pExtendedSettings.Controls.Add(this.lExtendedDescription);
            this.pExtendedSettings.Controls.Add(this.lExtendedIntervalCaption);
            this.pExtendedSettings.Controls.Add(this.lExtendedOffsetCaption);
            this.pExtendedSettings.Controls.Add(this.uiExtendedOffsetSelector);
            this.pExtendedSettings.Controls.Add(this.uiExtendedIntervalSelector);
            this.pExtendedSettings.Controls.Add(this.lExtendedIntervalUnit);
            this.pExtendedSettings.Controls.Add(this.lExtendedOffsetUnit);
            this.pExtendedSettings.Controls.Add(this.lExtendedTitle);
            this.pExtendedSettings.Controls.Add(this.lExtendedNote);
            this.pExtendedSettings.Font = null;
            this.pExtendedSettings.Name = "pExtendedSettings";
            // 
            // lExtendedDescription
            // 
            this.lExtendedDescription.AccessibleDescription = null;
            this.lExtendedDescription.AccessibleName = null;
            resources.ApplyResources(this.lExtendedDescription, "lExtendedDescription");
            appearance21.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(136)))), ((int)(((byte)(136)))));
            resources.ApplyResources(appearance21, "appearance21");
            this.lExtendedDescription.Appearance = appearance21;
            this.lExtendedDescription.BackgroundImage = null;
            this.lExtendedDescription.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
            this.lExtendedDescription.Font = null;
            this.lExtendedDescription.Name = "lExtendedDescription";
            // 
            // lExtendedIntervalCaption
            // 
            this.lExtendedIntervalCaption.AccessibleDescription = null;
            this.lExtendedIntervalCaption.AccessibleName = null;
            resources.ApplyResources(this.lExtendedIntervalCaption, "lExtendedIntervalCaption");
            this.lExtendedIntervalCaption.BackgroundImage = null;
            this.lExtendedIntervalCaption.Font = null;
            this.lExtendedIntervalCaption.Name = "lExtendedIntervalCaption";
            // 
            // lExtendedOffsetCaption
            // 
            this.lExtendedOffsetCaption.AccessibleDescription = null;
            this.lExtendedOffsetCaption.AccessibleName = null;
            resources.ApplyResources(this.lExtendedOffsetCaption, "lExtendedOffsetCaption");
            this.lExtendedOffsetCaption.BackgroundImage = null;
            this.lExtendedOffsetCaption.Font = null;
            this.lExtendedOffsetCaption.Name = "lExtendedOffsetCaption";
            // 
            // uiExtendedOffsetSelector
            // 
            this.uiExtendedOffsetSelector.AccessibleDescription = null;
            this.uiExtendedOffsetSelector.AccessibleName = null;
            resources.ApplyResources(this.uiExtendedOffsetSelector, "uiExtendedOffsetSelector");
            appearance22.BorderColor = System.Drawing.Color.Gray;
            resources.ApplyResources(appearance22, "appearance22");
            this.uiExtendedOffsetSelector.Appearance = appearance22;
            this.uiExtendedOffsetSelector.EditAs = (Infragistics.Win.UltraWinMaskedEdit.EditAsType)1;
            this.uiExtendedOffsetSelector.InputMask = "hh:mm:ss";
            this.uiExtendedOffsetSelector.MaxTimeValue = System.TimeSpan.Parse("09:30:00");
            this.uiExtendedOffsetSelector.MinTimeValue = System.TimeSpan.Parse("00:10:00");
            this.uiExtendedOffsetSelector.Name = "uiExtendedOffsetSelector";
            this.uiExtendedOffsetSelector.NonAutoSize = true;
            this.uiExtendedOffsetSelector.PromptChar = ' ';
            this.uiExtendedOffsetSelector.DisplayMode = SelbeZo.Controls.TimeSpanPicker24h.DisplayModes.Default;
            this.uiExtendedOffsetSelector.TimeValue = System.TimeSpan.Parse("00:25:00");
            this.uiExtendedOffsetSelector.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.uiExtendedOffsetSelector.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.uiExtendedOffsetSelector.ValueChanged += new System.EventHandler(this.uiExtendedOffsetSelector_ValueChanged);
            // 
            // uiExtendedIntervalSelector
            // 
            this.uiExtendedIntervalSelector.AccessibleDescription = null;
            this.uiExtendedIntervalSelector.AccessibleName = null;
            resources.ApplyResources(this.uiExtendedIntervalSelector, "uiExtendedIntervalSelector");
            appearance23.BorderColor = System.Drawing.Color.Gray;
            resources.ApplyResources(appearance23, "appearance23");
            this.uiExtendedIntervalSelector.Appearance = appearance23;
            this.uiExtendedIntervalSelector.EditAs = (Infragistics.Win.UltraWinMaskedEdit.EditAsType)1;
            this.uiExtendedIntervalSelector.InputMask = "hh:mm:ss";
            this.uiExtendedIntervalSelector.MaxTimeValue = System.TimeSpan.Parse("09:30:00");
            this.uiExtendedIntervalSelector.MinTimeValue = System.TimeSpan.Parse("00:10:00");
            this.uiExtendedIntervalSelector.Name = "uiExtendedIntervalSelector";
            this.uiExtendedIntervalSelector.NonAutoSize = true;
            this.uiExtendedIntervalSelector.PromptChar = ' ';
            this.uiExtendedIntervalSelector.DisplayMode = SelbeZo.Controls.TimeSpanPicker24h.DisplayModes.Default;
            this.uiExtendedIntervalSelector.TimeValue = System.TimeSpan.Parse("00:10:00");
            this.uiExtendedIntervalSelector.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.uiExtendedIntervalSelector.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.uiExtendedIntervalSelector.ValueChanged += new System.EventHandler(this.uiExtendedIntervalSelector_ValueChanged);
            // 
            // lExtendedIntervalUnit
            // 
            this.lExtendedIntervalUnit.AccessibleDescription = null;
            this.lExtendedIntervalUnit.AccessibleName = null;
            resources.ApplyResources(this.lExtendedIntervalUnit, "lExtendedIntervalUnit");
            this.lExtendedIntervalUnit.BackgroundImage = null;
            this.lExtendedIntervalUnit.Font = null;
            this.lExtendedIntervalUnit.Name = "lExtendedIntervalUnit";
            // 
            // lExtendedOffsetUnit
            // 
            this.lExtendedOffsetUnit.AccessibleDescription = null;
            this.lExtendedOffsetUnit.AccessibleName = null;
            resources.ApplyResources(this.lExtendedOffsetUnit, "lExtendedOffsetUnit");
            this.lExtendedOffsetUnit.BackgroundImage = null;
            this.lExtendedOffsetUnit.Font = null;
            this.lExtendedOffsetUnit.Name = "lExtendedOffsetUnit";
            // 
            // lExtendedTitle
            // 
            this.lExtendedTitle.AccessibleDescription = null;
            this.lExtendedTitle.AccessibleName = null;
            resources.ApplyResources(this.lExtendedTitle, "lExtendedTitle");
            appearance24.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance24, "appearance24");
            this.lExtendedTitle.Appearance = appearance24;
            this.lExtendedTitle.BackgroundImage = null;
            this.lExtendedTitle.Name = "lExtendedTitle";
            // 
            // lExtendedNote
            // 
            this.lExtendedNote.AccessibleDescription = null;
            this.lExtendedNote.AccessibleName = null;
            resources.ApplyResources(this.lExtendedNote, "lExtendedNote");
            appearance25.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(136)))), ((int)(((byte)(136)))));
            resources.ApplyResources(appearance25, "appearance25");
            this.lExtendedNote.Appearance = appearance25;
            this.lExtendedNote.BackgroundImage = null;
            this.lExtendedNote.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
            this.lExtendedNote.Font = null;
            this.lExtendedNote.Name = "lExtendedNote";
            // 
            // uiTimeAndDaysCtrl
            // 
            this.uiTimeAndDaysCtrl.AccessibleDescription = null;
            this.uiTimeAndDaysCtrl.AccessibleName = null;
            resources.ApplyResources(this.uiTimeAndDaysCtrl, "uiTimeAndDaysCtrl");
            this.uiTimeAndDaysCtrl.BackgroundImage = null; 
            this.uiTimeAndDaysCtrl.UnitType = TimeAndDaysDefinitions.UnitTypes.Light;
            this.uiTimeAndDaysCtrl.Duration = System.TimeSpan.Parse("00:10:00");
            this.uiTimeAndDaysCtrl.Font = null;
            this.uiTimeAndDaysCtrl.MinimumSize = new System.Drawing.Size(0, 134);
            this.uiTimeAndDaysCtrl.Name = "uiTimeAndDaysCtrl";
            this.uiTimeAndDaysCtrl.TimelineDefinition = SelbeZo.Data.TimelineDefinition.Timeframe;
            this.uiTimeAndDaysCtrl.StartWeekDay = WeekDay.Monday;
            this.uiTimeAndDaysCtrl.StartOfDayOffset = System.TimeSpan.Parse("00:10:00");
            this.uiTimeAndDaysCtrl.EndOfDayOffset = System.TimeSpan.Parse("00:10:00");
            this.uiTimeAndDaysCtrl.StartOfDayOffsetChanged += new System.EventHandler(this.uiTimeAndDaysCtrl_StartOfDayOffsetChanged);
            this.uiTimeAndDaysCtrl.StartWeekDayChanged += new System.EventHandler(this.uiTimeAndDaysCtrl_StartWeekDayChanged);
            this.uiTimeAndDaysCtrl.DurationChanged += new System.EventHandler(this.uiTimeAndDaysCtrl_DurationChanged);
            this.uiTimeAndDaysCtrl.ModeChanged += new System.EventHandler(this.uiTimeAndDaysCtrl_ModeChanged);
            this.uiTimeAndDaysCtrl.EndOfDayOffsetChanged += new System.EventHandler(this.uiTimeAndDaysCtrl_EndOfDayOffsetChanged);
            // 
            // panel1
            // 
            this.panel1.AccessibleDescription = null;
            this.panel1.AccessibleName = null;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackgroundImage = null;
            this.panel1.Controls.Add(this.lTimeAndDaysTitle);
            this.panel1.Font = null;
            this.panel1.Name = "panel1";
            // 
            // lTimeAndDaysTitle
            // 
            this.lTimeAndDaysTitle.AccessibleDescription = null;
            this.lTimeAndDaysTitle.AccessibleName = null;
            resources.ApplyResources(this.lTimeAndDaysTitle, "lTimeAndDaysTitle");
            appearance26.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance26, "appearance26");
            this.lTimeAndDaysTitle.Appearance = appearance26;
            this.lTimeAndDaysTitle.BackgroundImage = null;
            this.lTimeAndDaysTitle.Name = "lTimeAndDaysTitle";
            // 
            // ListTitle
            // 
            this.ListTitle.AccessibleDescription = null;
            this.ListTitle.AccessibleName = null;
            resources.ApplyResources(this.ListTitle, "ListTitle");
            this.ListTitle.BackgroundImage = null;
            this.ListTitle.Font = null;
            this.ListTitle.Name = "ListTitle";
            // 
            // TimelineSettingsProperties
            //  
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.ListTitle);
            this.Controls.Add(this.BackgroundPanel); 
            this.Controls.Add(this.PositionScroll);
            this.Controls.Add(this.BlindsheightScroll);
            this.Name = "TimelineSettingsProperties";
            this.BackgroundPanel.ResumeLayout(false);
            this.pFadeInOut.ResumeLayout(false);
            this.pFadeInOut.PerformLayout();
            this.pMentaliseSettings.ResumeLayout(false);
            this.pBlindsSetting.ResumeLayout(false);
            this.pBlindsSetting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiTransitionSpeedEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiMaxLevelEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiMinLevelEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiBlindsSpeedEditor)).EndInit();
            this.pInterpolation.ResumeLayout(false);
            this.pLightSnap.ResumeLayout(false);
            this.pLightSnap.PerformLayout();
            this.pExtendedSettings.ResumeLayout(false);
            this.pExtendedSettings.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false); 
            this.PerformLayout();
        }
        /// <summary>
        /// Switching the view re-runs ForFacade with the stored facade flag, so panel visibility
        /// and the title font follow at once. The flag also decides whether the handlers write
        /// edits immediately.
        /// </summary>
        [DefaultValue(true)]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Behavior")]
        public bool CompactView {
            get {
                return _compactView;
            }
            set {
                _compactView = value;
                ForFacade(_forFacade);
            }

        }

        /// <summary>
        /// Shows the interpolation, mentalise and time-and-days sections only outside compact view.
        /// Facade mode hides the extended settings panel and the follow-light-transition pair, and
        /// passes the facade flag on to uiTimeAndDaysCtrl.
        /// </summary>
        public void ForFacade(bool isFacade)
        {
        
            _forFacade = isFacade;
            this.pInterpolation.Visible = !_compactView;
            this.pMentaliseSettings.Visible = !_compactView;
            this.panel1.Visible = !_compactView;
            this.uiTimeAndDaysCtrl.Visible = !_compactView;
            // A new Font is built on every call: regular in compact view, bold otherwise.
            this.lExtendedTitle.Font = new Font(this.lExtendedTitle.Font, _compactView ? FontStyle.Regular : FontStyle.Bold);
            // Relayout runs after the compact-view visibility changes and before the facade ones
            // below.
            _scroller.UpdateLayout(0, true);
            // Sending the timeline control back first and panel1 second leaves panel1 lowest in
            // the z-order, directly beneath uiTimeAndDaysCtrl.
            this.uiTimeAndDaysCtrl.SendToBack();
            this.panel1.SendToBack();
            if (isFacade)
            {
                this.pExtendedSettings.Visible = false;
                this.uiFollowLightTransition.Visible = false;
                this.lFollowLightTransition.Visible = false;
            }
            else
            {
                this.pExtendedSettings.Visible = true;
                this.uiFollowLightTransition.Visible = true;
                this.lFollowLightTransition.Visible = true;
            }
            uiTimeAndDaysCtrl.ForFacade(isFacade);

        }

        /// <summary>
        /// Writes all values shown in the panel into the selected state and timeline.
        /// </summary>
        /// <param name="durationMode">True to force the duration timeline mode</param>
        public void StoreSettings(bool durationMode)
        {
            // With durationMode set, Duration mode is forced regardless of what the control shows.
            // Otherwise the mode is read from uiTimeAndDaysCtrl only while it is visible, which
            // ForFacade allows only outside compact view; when it is hidden, _timeline.Mode keeps
            // its value.
            if (durationMode)
            {
                _timeline.Mode = SelbeZo.Data.TimelineDefinition.Duration;
                selectedState.IntervalStart = new System.TimeSpan(0, 0, 0);
                selectedState.IntervalEnd = _timeline.Duration;
            }
            else if (this.uiTimeAndDaysCtrl.Visible)
            {
                if (this.uiTimeAndDaysCtrl.TimelineDefinition == SelbeZo.Data.TimelineDefinition.Duration)
                {
                    _timeline.Mode = SelbeZo.Data.TimelineDefinition.Duration;
                    selectedState.IntervalStart = new System.TimeSpan(0, 0, 0);
                    selectedState.IntervalEnd = _timeline.Duration;
                }
                else
                {
                    _timeline.Mode = SelbeZo.Data.TimelineDefinition.Timeframe;
                    selectedState.IntervalStart = _timeline.StartOfDayOffset;
                    selectedState.IntervalEnd = _timeline.EndOfDayOffset;
                }
            }

            // Cycle duration is floored at one minute before the other fields are copied.
            System.TimeSpan minimum = new System.TimeSpan(0, 1, 0);
            if (selectedState.CycleDuration < minimum)
            {
                selectedState.CycleDuration = minimum;
            }
            selectedState.FollowLightTransition = this.uiFollowLightTransition.Checked;
            selectedState.OscillateGain = this.uiOscillateGain.Checked;
            _timeline.StartWeekDay = this.uiTimeAndDaysCtrl.StartWeekDay;

            // A timeout under one minute is not stored as entered but replaced by one hour.
            // Example: 00:00:30 is stored as 01:00:00, while 00:01:00 is kept as entered.
            selectedState.TimeOut = this.uiPhoneTimeOutSelector.TimeValue;
            if (this.uiPhoneTimeOutSelector.TimeValue < new System.TimeSpan(0, 1, 0))
            {
                selectedState.TimeOut = new System.TimeSpan(1, 0, 0);
            }

            minimum = new System.TimeSpan(0, 1, 0);
            // Reads the mode as settled above. In Timeframe mode, 00:00:30 is stored as 00:01:00;
            // in Duration mode the same value is stored unchanged.
            if (_timeline.Mode == SelbeZo.Data.TimelineDefinition.Timeframe && this.uiCycleDurationSelector.TimeValue < minimum)
            {
                selectedState.CycleDuration = minimum;
            }
            else
            {
                selectedState.CycleDuration = this.uiCycleDurationSelector.TimeValue;
            }

            // The editor value is parsed through its string form. A speed of 0 becomes 10, and any
            // other value is kept.
            selectedState.TransitionSpeed = int.Parse(this.uiTransitionSpeedEditor.Value.ToString());
            if (selectedState.TransitionSpeed == 0)
            {
                selectedState.TransitionSpeed = 10;
            }
            // A minimum level of 0 is stored as 10, the same rule the MinLevel handler applies.
            selectedState.MinLevel = int.Parse(this.uiMinLevelEditor.Value.ToString());
            if (selectedState.MinLevel == 0)
            {
                selectedState.MinLevel = 10;
            }
            // Both floors of 100 match the MinValue these two editors get in InitializeComponent.
            // Example: a value of 80 is stored as 100.
            selectedState.BlindsSpeed = int.Parse(this.uiBlindsSpeedEditor.Value.ToString());
            if (selectedState.BlindsSpeed < 100)
            {
                selectedState.BlindsSpeed = 100;
            }
            selectedState.MaxLevel = int.Parse(this.uiMaxLevelEditor.Value.ToString());
            if (selectedState.MaxLevel < 100)
            {
                selectedState.MaxLevel = 100;
            }

            // These three come straight from their selectors, whose bounds UpdateControls and the
            // two interval handlers keep paired so the start does not pass the end.
            selectedState.IntervalStart = this.uiMentaliseIntervalSelector.TimeValue;
            selectedState.IntervalEnd = this.uiInterpolationDurationSelector.TimeValue;
            selectedState.InterpolationThreshold = this.uiInterpolationDisabledThresholdSelector.TimeValue;

            // Duration and day offsets are read from uiTimeAndDaysCtrl even while it is hidden.
            // They then hold what UpdateControls last loaded, plus any edits made since.
            _timeline.Duration = this.uiTimeAndDaysCtrl.Duration;
            _timeline.EndOfDayOffset = this.uiTimeAndDaysCtrl.EndOfDayOffset;
            _timeline.StartOfDayOffset = this.uiTimeAndDaysCtrl.StartOfDayOffset;
            // The end is kept at least one minute after the new start. Example: start 08:00 and
            // end 07:00 gives an end of 08:01.
            if (_timeline.EndOfDayOffset <= _timeline.StartOfDayOffset)
            {
                _timeline.EndOfDayOffset = _timeline.StartOfDayOffset.Add(new System.TimeSpan(0, 1, 0));
            }

            // Snap and extended values are copied without any clamping.
            selectedState.SnapDuration = this.uiSnapDurationSelector.TimeValue;
            selectedState.SnapPeriod = this.uiSnapPeriodSelector.TimeValue;
            selectedState.ExtendedInterval = this.uiExtendedIntervalSelector.TimeValue;
            selectedState.ExtendedOffset = this.uiExtendedOffsetSelector.TimeValue;
            // A single notification is sent after every field has been written.
            ProjectManager.Current.NotifyChanged(_nodeId);
        }

        public void LoadNode(int nodeId)
        {
            // The state and the timeline must be assigned before UpdateControls, because it reads
            // both. The block stays on until ForFacade has finished.
            _blockChanges = true;
            selectedState = ProjectManager.Current.GetNode(nodeId).LightState;
            // The timeline belongs to the nearest Room ancestor's group, not to the node itself.
            int roomId = ProjectManager.Current.FindAncestor(nodeId, SelbeZo.Data.NodeType.Room);
            _timeline = ProjectManager.Current.GetGroup(roomId).Timeline;
            _nodeId = nodeId;
            _roomId = roomId;
            UpdateControls();
            // Facade mode is chosen from the node type of that ancestor id.
            ForFacade(ProjectManager.Current.GetNodeType(roomId) == SelbeZo.Data.NodeType.Facade);
            _blockChanges = false;
        }

        public void LoadDefaults(bool isFacade)
        {
            // Edits made after this write into the shared default objects. _nodeId is not changed
            // here, so NotifyChanged receives whatever id was last loaded.
            _blockChanges = true;
            if (isFacade)
            {
                selectedState = GlobalSettings.Instance.Defaults.FacadeLightState;
                _timeline = GlobalSettings.Instance.Defaults.FacadeTimeline;
            }
            else
            {
                selectedState = GlobalSettings.Instance.Defaults.RoomLightState;
                _timeline = GlobalSettings.Instance.Defaults.RoomTimeline;
            }
            UpdateControls();
            ForFacade(isFacade);
            _blockChanges = false;
        }

        private void UpdateControls()
        {
            this.SuspendLayout();
            // The flag covers only the mode and duration assignments, the two values that can make
            // uiTimeAndDaysCtrl raise ModeChanged.
            _updatingMode = true;
            if (_timeline.Mode == SelbeZo.Data.TimelineDefinition.Timeframe)
            {
                this.uiTimeAndDaysCtrl.TimelineDefinition = SelbeZo.Data.TimelineDefinition.Timeframe;
            }
            else
            {
                this.uiTimeAndDaysCtrl.TimelineDefinition = SelbeZo.Data.TimelineDefinition.Duration;
            }
            this.uiTimeAndDaysCtrl.Duration = _timeline.Duration;
            _updatingMode = false;

            this.uiFollowLightTransition.Checked = selectedState.FollowLightTransition;
            this.uiOscillateGain.Checked = selectedState.OscillateGain;
            this.uiTimeAndDaysCtrl.StartOfDayOffset = _timeline.StartOfDayOffset;
            this.uiTimeAndDaysCtrl.EndOfDayOffset = _timeline.EndOfDayOffset;
            this.uiTimeAndDaysCtrl.StartWeekDay = _timeline.StartWeekDay;
            this.uiPhoneTimeOutSelector.TimeValue = selectedState.TimeOut;
            this.uiCycleDurationSelector.TimeValue = selectedState.CycleDuration;
            this.uiTransitionSpeedEditor.Value = selectedState.TransitionSpeed;
            this.uiMinLevelEditor.Value = selectedState.MinLevel;
            // These clamps change the loaded state itself, not just what is displayed. For
            // example, a stored BlindsSpeed of 50 becomes 100 in selectedState.
            if (selectedState.BlindsSpeed < 100)
            {
                selectedState.BlindsSpeed = 100;
            }
            this.uiBlindsSpeedEditor.Value = selectedState.BlindsSpeed;
            if (selectedState.MaxLevel < 100)
            {
                selectedState.MaxLevel = 100;
            }
            this.uiMaxLevelEditor.Value = selectedState.MaxLevel;
            this.uiMentaliseIntervalSelector.TimeValue = selectedState.IntervalStart;
            this.uiInterpolationDurationSelector.TimeValue = selectedState.IntervalEnd;
            // Each interval picker bounds the other: the start may not go past the stored end, and
            // the end may not fall below the stored start. Example: start 00:20:00 and end
            // 01:00:00 give a start maximum of 01:00:00 and an end minimum of 00:20:00.
            this.uiMentaliseIntervalSelector.MaxTimeValue = selectedState.IntervalEnd;
            this.uiInterpolationDurationSelector.MinTimeValue = selectedState.IntervalStart;
            this.uiInterpolationDisabledThresholdSelector.TimeValue = selectedState.InterpolationThreshold;
            this.uiExtendedIntervalSelector.TimeValue = selectedState.ExtendedInterval;
            this.uiExtendedOffsetSelector.TimeValue = selectedState.ExtendedOffset;
            this.uiSnapDurationSelector.TimeValue = selectedState.SnapDuration;
            this.uiSnapPeriodSelector.TimeValue = selectedState.SnapPeriod;
            this.ResumeLayout();
        }

        private void UpdatePanelHeight()
        {
            // Matches the scroll area's height to the timeline control. It is called from
            // ModeChanged after that control has switched definition.
            this.BackgroundPanel.Height = this.uiTimeAndDaysCtrl.Height;
        }

        /// <summary>
        /// Every handler below follows the same guard. It returns during loads, and it writes to
        /// the model and notifies only when something is loaded and the view is compact.
        /// </summary>
        private void uiFollowLightTransition_CheckedChanged(object sender, System.EventArgs e)
        {
            if (_blockChanges)
            {
                return;
            }
            if (selectedState != null && _compactView)
            {
                selectedState.FollowLightTransition = this.uiFollowLightTransition.Checked;
                ProjectManager.Current.NotifyChanged(_nodeId);
            }
        }

        private void uiOscillateGain_CheckedChanged(object sender, System.EventArgs e)
        {
            if (_blockChanges)
            {
                return;
            }
            if (selectedState != null && _compactView)
            {
                selectedState.OscillateGain = this.uiOscillateGain.Checked;
                ProjectManager.Current.NotifyChanged(_nodeId);
            }
        }

        /// <summary>
        /// The out-of-range reset happens in both views. In compact view, a value under one minute
        /// is stored as one hour and shown again. Outside compact view, the control is reset to the
        /// stored timeout, while the model stays untouched.
        /// </summary>
        private void uiPhoneTimeOutSelector_ValueChanged(object sender, System.EventArgs e)
        {
            if (_blockChanges)
            {
                return;
            }
            if (selectedState != null)
            {
                if (_compactView)
                {
                    selectedState.TimeOut = this.uiPhoneTimeOutSelector.TimeValue;
                }
                System.TimeSpan minimum = new System.TimeSpan(0, 1, 0);
                if (this.uiPhoneTimeOutSelector.TimeValue < minimum)
                {
                    if (_compactView)
                    {
                        selectedState.TimeOut = new System.TimeSpan(1, 0, 0);
                    }
                    this.uiPhoneTimeOutSelector.TimeValue = selectedState.TimeOut;
                }
                if (_compactView)
                {
                    ProjectManager.Current.NotifyChanged(_nodeId);
                }
            }
        }

        /// <summary>
        /// The one-minute floor applies only in Timeframe mode. Putting 1 minute back into the
        /// control can raise this handler again, and that second pass is not below the floor, so it
        /// stops.
        /// </summary>
        private void uiCycleDurationSelector_ValueChanged(object sender, System.EventArgs e)
        {
            if (_blockChanges)
            {
                return;
            }
            if (selectedState != null && _compactView)
            {
                System.TimeSpan minimum = new System.TimeSpan(0, 1, 0);
                if (_timeline.Mode == SelbeZo.Data.TimelineDefinition.Timeframe && this.uiCycleDurationSelector.TimeValue < minimum)
                {
                    selectedState.CycleDuration = minimum;
                    this.uiCycleDurationSelector.TimeValue = System.TimeSpan.FromMinutes(1d);
                }
                else
                {
                    selectedState.CycleDuration = this.uiCycleDurationSelector.TimeValue;
                }
                ProjectManager.Current.NotifyChanged(_nodeId);
            }
        }

        /// <summary>
        /// A 0 entered here becomes 10 in both the model and the editor. Any repeated event then
        /// sees 10 and stores it as is.
        /// </summary>
        private void uiTransitionSpeedEditor_ValueChanged(object sender, System.EventArgs e)
        {
            if (_blockChanges)
            {
                return;
            }
            if (selectedState != null && _compactView)
            {
                selectedState.TransitionSpeed = int.Parse(this.uiTransitionSpeedEditor.Value.ToString());
                if (selectedState.TransitionSpeed == 0)
                {
                    selectedState.TransitionSpeed = 10;
                    this.uiTransitionSpeedEditor.Value = 10;
                }
                ProjectManager.Current.NotifyChanged(_nodeId);
            }
        }

        /// <summary>
        /// Same rule as the transition speed: 0 becomes 10 in both the model and the editor.
        /// </summary>
        private void uiMinLevelEditor_ValueChanged(object sender, System.EventArgs e)
        {
            if (_blockChanges)
            {
                return;
            }
            if (selectedState != null && _compactView)
            {
                selectedState.MinLevel = int.Parse(this.uiMinLevelEditor.Value.ToString());
                if (selectedState.MinLevel == 0)
                {
                    selectedState.MinLevel = 10;
                    this.uiMinLevelEditor.Value = 10;
                }
                ProjectManager.Current.NotifyChanged(_nodeId);
            }
        }

        /// <summary>
        /// A value below 100 is raised to 100 in both the model and the editor, in line with the
        /// editor's MinValue.
        /// </summary>
        private void uiBlindsSpeedEditor_ValueChanged(object sender, System.EventArgs e)
        {
            if (_blockChanges)
            {
                return;
            }
            if (selectedState != null && _compactView)
            {
                selectedState.BlindsSpeed = int.Parse(this.uiBlindsSpeedEditor.Value.ToString());
                if (selectedState.BlindsSpeed < 100)
                {
                    selectedState.BlindsSpeed = 100;
                    this.uiBlindsSpeedEditor.Value = 100;
                }
                ProjectManager.Current.NotifyChanged(_nodeId);
            }
        }

        /// <summary>
        /// Same floor of 100 as the blinds speed, applied to the maximum level.
        /// </summary>
        private void uiMaxLevelEditor_ValueChanged(object sender, System.EventArgs e)
        {
            if (_blockChanges)
            {
                return;
            }
            if (selectedState != null && _compactView)
            {
                selectedState.MaxLevel = int.Parse(this.uiMaxLevelEditor.Value.ToString());
                if (selectedState.MaxLevel < 100)
                {
                    selectedState.MaxLevel = 100;
                    this.uiMaxLevelEditor.Value = 100;
                }
                ProjectManager.Current.NotifyChanged(_nodeId);
            }
        }

        private void uiMentaliseIntervalSelector_ValueChanged(object sender, System.EventArgs e)
        {
            if (_blockChanges)
            {
                return;
            }
            // The end picker's minimum follows the new start even outside compact view and before
            // the null check, so the end stays at or after the start.
            this.uiInterpolationDurationSelector.MinTimeValue = this.uiMentaliseIntervalSelector.TimeValue;
            if (selectedState != null && _compactView)
            {
                selectedState.IntervalStart = this.uiMentaliseIntervalSelector.TimeValue;
                ProjectManager.Current.NotifyChanged(_nodeId);
            }
        }

        private void uiInterpolationDurationSelector_ValueChanged(object sender, System.EventArgs e)
        {
            if (_blockChanges)
            {
                return;
            }
            // The start picker's maximum follows the new end in every view. This is the
            // counterpart of the bound set in the start handler.
            this.uiMentaliseIntervalSelector.MaxTimeValue = this.uiInterpolationDurationSelector.TimeValue;
            if (selectedState != null && _compactView)
            {
                selectedState.IntervalEnd = this.uiInterpolationDurationSelector.TimeValue;
                ProjectManager.Current.NotifyChanged(_nodeId);
            }
        }

        /// <summary>
        /// The threshold is stored without any bound or pairing.
        /// </summary>
        private void uiInterpolationDisabledThresholdSelector_ValueChanged(object sender, System.EventArgs e)
        {
            if (_blockChanges)
            {
                return;
            }
            if (selectedState != null && _compactView)
            {
                selectedState.InterpolationThreshold = this.uiInterpolationDisabledThresholdSelector.TimeValue;
                ProjectManager.Current.NotifyChanged(_nodeId);
            }
        }

        public void Localize()
        {
            this.SuspendLayout();
            // Layout stays suspended while UiLocalizer rewrites the texts, so the control is laid
            // out only once afterwards.
            UiLocalizer.Apply(this);
            this.ResumeLayout();
        }

        private void uiTimeAndDaysCtrl_DurationChanged(object sender, System.EventArgs e)
        {
            if (_blockChanges)
            {
                return;
            }
            // Checks _timeline rather than selectedState, because only the timeline is written
            // here.
            if (_timeline != null && _compactView)
            {
                _timeline.Duration = this.uiTimeAndDaysCtrl.Duration;
                ProjectManager.Current.NotifyChanged(_nodeId);
            }
        }

        /// <summary>
        /// Timeline mode changed
        /// </summary>
        private void uiTimeAndDaysCtrl_ModeChanged(object sender, System.EventArgs e)
        {
            // Unlike the other handlers, this one is not fully gated by compact view. The selector
            // refresh, the panel height update and the notification run in both views.
            if (_blockChanges)
            {
                return;
            }
            this.SuspendLayout();
            // In Duration mode the interval spans zero to the timeline duration. In Timeframe mode
            // it spans the day's start offset to its end offset. In both cases the interval is
            // only rewritten in compact view and when not called during UpdateControls.
            if (this.uiTimeAndDaysCtrl.TimelineDefinition == SelbeZo.Data.TimelineDefinition.Duration)
            {
                if (_compactView)
                {
                    _timeline.Mode = SelbeZo.Data.TimelineDefinition.Duration;
                }
                if (!_updatingMode && _compactView)
                {
                    selectedState.IntervalStart = new System.TimeSpan(0, 0, 0);
                    selectedState.IntervalEnd = _timeline.Duration;
                }
            }
            else
            {
                if (_compactView)
                {
                    _timeline.Mode = SelbeZo.Data.TimelineDefinition.Timeframe;
                }
                if (!_updatingMode && _compactView)
                {
                    selectedState.IntervalStart = _timeline.StartOfDayOffset;
                    selectedState.IntervalEnd = _timeline.EndOfDayOffset;
                }

                // Timeframe mode needs a cycle of at least one minute. The control is reset in
                // both views, but the model only in compact view.
                System.TimeSpan minimum = new System.TimeSpan(0, 1, 0);
                if (selectedState.CycleDuration < minimum)
                {
                    if (_compactView)
                    {
                        selectedState.CycleDuration = minimum;
                    }
                    this.uiCycleDurationSelector.TimeValue = System.TimeSpan.FromMinutes(1d);
                }
            }
            // The interval pickers are refreshed from the new interval here; during UpdateControls
            // they are set later from the loaded state instead.
            if (!_updatingMode)
            {
                this.uiMentaliseIntervalSelector.TimeValue = selectedState.IntervalStart;
                this.uiInterpolationDurationSelector.TimeValue = selectedState.IntervalEnd;
            }
            // Runs after the mode switch so that the scroll area takes the timeline control's new
            // height.
            UpdatePanelHeight();
            this.ResumeLayout();
            ProjectManager.Current.NotifyChanged(_nodeId);
        }

        private void uiTimeAndDaysCtrl_StartOfDayOffsetChanged(object sender, System.EventArgs e)
        {
            if (_blockChanges)
            {
                return;
            }
            if (selectedState != null && _compactView)
            {
                _timeline.StartOfDayOffset = this.uiTimeAndDaysCtrl.StartOfDayOffset;
                // The start is kept at least one minute before the end. Example: with an end of
                // 18:00, a start of 18:30 becomes 17:59, and the control is set back to that
                // value.
                if (_timeline.StartOfDayOffset >= _timeline.EndOfDayOffset)
                {
                    _timeline.StartOfDayOffset = _timeline.EndOfDayOffset.Subtract(new System.TimeSpan(0, 1, 0));
                    this.uiTimeAndDaysCtrl.StartOfDayOffset = _timeline.StartOfDayOffset;
                }
                ProjectManager.Current.NotifyChanged(_nodeId);
            }
        }

        private void uiTimeAndDaysCtrl_EndOfDayOffsetChanged(object sender, System.EventArgs e)
        {
            if (_blockChanges)
            {
                return;
            }
            if (selectedState != null && _compactView)
            {
                _timeline.EndOfDayOffset = this.uiTimeAndDaysCtrl.EndOfDayOffset;
                // The same one-minute gap enforced from the other side. Example: with a start of
                // 06:00, an end of 06:00 becomes 06:01.
                if (_timeline.EndOfDayOffset <= _timeline.StartOfDayOffset)
                {
                    _timeline.EndOfDayOffset = _timeline.StartOfDayOffset.Add(new System.TimeSpan(0, 1, 0));
                    this.uiTimeAndDaysCtrl.EndOfDayOffset = _timeline.EndOfDayOffset;
                }
                ProjectManager.Current.NotifyChanged(_nodeId);
            }
        }

        /// <summary>
        /// Only the timeline is written, so only _timeline is checked for null.
        /// </summary>
        private void uiTimeAndDaysCtrl_StartWeekDayChanged(object sender, System.EventArgs e)
        {
            if (_blockChanges)
            {
                return;
            }
            if (_timeline != null && _compactView)
            {
                _timeline.StartWeekDay = this.uiTimeAndDaysCtrl.StartWeekDay;
                ProjectManager.Current.NotifyChanged(_nodeId);
            }
        }

        /// <summary>
        /// Marked obsolete, yet still wired in InitializeComponent. It follows the usual guarded
        /// store-and-notify pattern with no clamping.
        /// </summary>
        [System.Obsolete]
        private void uiSnapDurationSelector_ValueChanged(object sender, System.EventArgs e)
        {
            if (_blockChanges)
            {
                return;
            }
            if (selectedState != null && _compactView)
            {
                selectedState.SnapDuration = this.uiSnapDurationSelector.TimeValue;
                ProjectManager.Current.NotifyChanged(_nodeId);
            }
        }

        /// <summary>
        /// Same as the snap duration handler, but for the snap period.
        /// </summary>
        [System.Obsolete]
        private void uiSnapPeriodSelector_ValueChanged(object sender, System.EventArgs e)
        {
            if (_blockChanges)
            {
                return;
            }
            if (selectedState != null && _compactView)
            {
                selectedState.SnapPeriod = this.uiSnapPeriodSelector.TimeValue;
                ProjectManager.Current.NotifyChanged(_nodeId);
            }
        }

        private void uiExtendedIntervalSelector_ValueChanged(object sender, System.EventArgs e)
        {
            // The inverted guard has the same effect as the early return used elsewhere: nothing
            // is written while changes are blocked.
            if (!_blockChanges)
            {
                if (selectedState != null && _compactView)
                {
                    selectedState.ExtendedInterval = this.uiExtendedIntervalSelector.TimeValue;
                    ProjectManager.Current.NotifyChanged(_nodeId);
                }
            }
        }

        private void uiExtendedOffsetSelector_ValueChanged(object sender, System.EventArgs e)
        {
            // Stores the extended offset exactly as entered, with no bound relative to the
            // extended interval.
            if (!_blockChanges)
            {
                if (selectedState != null && _compactView)
                {
                    selectedState.ExtendedOffset = this.uiExtendedOffsetSelector.TimeValue;
                    ProjectManager.Current.NotifyChanged(_nodeId);
                }
            }
        }
    }
}
