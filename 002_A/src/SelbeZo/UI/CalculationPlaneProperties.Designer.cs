#region Using

using System.ComponentModel;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;

#endregion

namespace SelbeZo.UI {
    public partial class CalculationPlaneProperties {
        private IContainer components;

        private UltraNumericEditor primaryLimit1Editor;
        private UltraNumericEditor primaryLimit2Editor;
        private UltraNumericEditor primaryLimit3Editor;

        private UltraLabel limitRow1Label;
        private UltraLabel limitRow2Label;
        private UltraLabel limitRow3Label;

        private System.Windows.Forms.Panel cornerPanel;
        private System.Windows.Forms.Panel headerPanel;
        private System.Windows.Forms.Panel primaryHeaderPanel;
        private System.Windows.Forms.Panel secondaryHeaderPanel;
        private System.Windows.Forms.Panel limitRow1Panel;

        private UltraLabel headerLabel;
        private UltraLabel primaryHeaderLabel;
        private UltraLabel secondaryHeaderLabel;

        private System.Windows.Forms.Panel primaryLimit1Panel;
        private System.Windows.Forms.Panel secondaryLimit1Panel;
        private System.Windows.Forms.Panel secondaryLimit2Panel;
        private System.Windows.Forms.Panel primaryLimit2Panel;
        private System.Windows.Forms.Panel limitRow2Panel;
        private System.Windows.Forms.Panel secondaryLimit3Panel;
        private System.Windows.Forms.Panel primaryLimit3Panel;
        private System.Windows.Forms.Panel limitRow3Panel;
        private UltraNumericEditor secondaryLimit1Editor;
        private UltraNumericEditor secondaryLimit2Editor;
        private UltraNumericEditor secondaryLimit3Editor;
        private System.Windows.Forms.Panel titlePanel;
        private UltraLabel titleLabel;
        private System.Windows.Forms.Panel secondaryValue3Panel;
        private UltraNumericEditor secondaryValue3Editor;
        private System.Windows.Forms.Panel primaryValue3Panel;
        private UltraNumericEditor primaryValue3Editor;
        private System.Windows.Forms.Panel valueRow1Panel;
        private UltraLabel valueRow1Label;
        private System.Windows.Forms.Panel secondaryValue2Panel;
        private UltraNumericEditor secondaryValue2Editor;
        private System.Windows.Forms.Panel primaryValue2Panel;
        private UltraNumericEditor primaryValue2Editor;
        private System.Windows.Forms.Panel valueRow2Panel;
        private UltraLabel valueRow2Label;
        private System.Windows.Forms.Panel secondaryValue1Panel;
        private UltraNumericEditor secondaryValue1Editor;
        private System.Windows.Forms.Panel primaryValue1Panel;
        private UltraNumericEditor primaryValue1Editor;
        private System.Windows.Forms.Panel valueRow3Panel;
        private UltraLabel valueRow3Label;
        private UltraLabel meshSizeLabel;
        private Infragistics.Win.UltraWinScrollBar.UltraScrollBar horizontalScrollBar;
        private Infragistics.Win.UltraWinScrollBar.UltraScrollBar verticalScrollBar;
        private UltraLabel scrollCornerLabel;
        private System.Windows.Forms.Panel contentPanel;
        private UltraLabel primaryCaptionLabel;
        private UltraLabel secondaryCaptionLabel;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(
                typeof (CalculationPlaneProperties));
            Appearance appearance1 = new Appearance();
            Appearance appearance2 = new Appearance();
            Appearance appearance3 = new Appearance();
            Appearance appearance4 = new Appearance();
            Appearance appearance5 = new Appearance();
            Appearance appearance6 = new Appearance();
            Appearance appearance7 = new Appearance();
            Appearance appearance8 = new Appearance();
            Appearance appearance9 = new Appearance();
            Appearance appearance10 = new Appearance();
            Appearance appearance11 = new Appearance();
            Appearance appearance12 = new Appearance();
            Appearance appearance13 = new Appearance();
            Appearance appearance14 = new Appearance();

            primaryLimit1Editor = new UltraNumericEditor();
            primaryLimit2Editor = new UltraNumericEditor();
            primaryLimit3Editor = new UltraNumericEditor();

            limitRow1Label = new UltraLabel();
            limitRow2Label = new UltraLabel();
            limitRow3Label = new UltraLabel();

            cornerPanel = new System.Windows.Forms.Panel();
            headerPanel = new System.Windows.Forms.Panel();
            headerLabel = new UltraLabel();
            primaryHeaderPanel = new System.Windows.Forms.Panel();
            primaryHeaderLabel = new UltraLabel();
            secondaryHeaderPanel = new System.Windows.Forms.Panel();
            secondaryHeaderLabel = new UltraLabel();
            limitRow1Panel = new System.Windows.Forms.Panel();

            primaryLimit1Panel = new System.Windows.Forms.Panel();
            secondaryLimit1Panel = new System.Windows.Forms.Panel();
            secondaryLimit1Editor = new UltraNumericEditor();
            secondaryLimit2Panel = new System.Windows.Forms.Panel();
            secondaryLimit2Editor = new UltraNumericEditor();
            primaryLimit2Panel = new System.Windows.Forms.Panel();
            limitRow2Panel = new System.Windows.Forms.Panel();
            secondaryLimit3Panel = new System.Windows.Forms.Panel();
            secondaryLimit3Editor = new UltraNumericEditor();
            primaryLimit3Panel = new System.Windows.Forms.Panel();
            limitRow3Panel = new System.Windows.Forms.Panel();
            titlePanel = new System.Windows.Forms.Panel();
            titleLabel = new UltraLabel();
            secondaryValue3Panel = new System.Windows.Forms.Panel();
            secondaryValue3Editor = new UltraNumericEditor();
            primaryValue3Panel = new System.Windows.Forms.Panel();
            primaryValue3Editor = new UltraNumericEditor();
            valueRow1Panel = new System.Windows.Forms.Panel();
            valueRow1Label = new UltraLabel();
            secondaryValue2Panel = new System.Windows.Forms.Panel();
            secondaryValue2Editor = new UltraNumericEditor();
            primaryValue2Panel = new System.Windows.Forms.Panel();
            primaryValue2Editor = new UltraNumericEditor();
            valueRow2Panel = new System.Windows.Forms.Panel();
            valueRow2Label = new UltraLabel();
            secondaryValue1Panel = new System.Windows.Forms.Panel();
            secondaryValue1Editor = new UltraNumericEditor();
            primaryValue1Panel = new System.Windows.Forms.Panel();
            primaryValue1Editor = new UltraNumericEditor();
            valueRow3Panel = new System.Windows.Forms.Panel();
            valueRow3Label = new UltraLabel();
            meshSizeLabel = new UltraLabel();
            horizontalScrollBar = new Infragistics.Win.UltraWinScrollBar.UltraScrollBar();
            verticalScrollBar = new Infragistics.Win.UltraWinScrollBar.UltraScrollBar();
            scrollCornerLabel = new UltraLabel();
            contentPanel = new System.Windows.Forms.Panel();
            primaryCaptionLabel = new UltraLabel();
            secondaryCaptionLabel = new UltraLabel();

            ((System.ComponentModel.ISupportInitialize) primaryLimit1Editor).BeginInit();
            ((System.ComponentModel.ISupportInitialize) primaryLimit2Editor).BeginInit();
            ((System.ComponentModel.ISupportInitialize) primaryLimit3Editor).BeginInit();
            headerPanel.SuspendLayout();
            primaryHeaderPanel.SuspendLayout();
            secondaryHeaderPanel.SuspendLayout();
            limitRow1Panel.SuspendLayout();
            primaryLimit1Panel.SuspendLayout();
            secondaryLimit1Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (secondaryLimit1Editor)).BeginInit();
            secondaryLimit2Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (secondaryLimit2Editor)).BeginInit();
            primaryLimit2Panel.SuspendLayout();
            limitRow2Panel.SuspendLayout();
            secondaryLimit3Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (secondaryLimit3Editor)).BeginInit();
            primaryLimit3Panel.SuspendLayout();
            limitRow3Panel.SuspendLayout();
            titlePanel.SuspendLayout();
            secondaryValue3Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (secondaryValue3Editor)).BeginInit();
            primaryValue3Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (primaryValue3Editor)).BeginInit();
            valueRow1Panel.SuspendLayout();
            secondaryValue2Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (secondaryValue2Editor)).BeginInit();
            primaryValue2Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (primaryValue2Editor)).BeginInit();
            valueRow2Panel.SuspendLayout();
            secondaryValue1Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (secondaryValue1Editor)).BeginInit();
            primaryValue1Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (primaryValue1Editor)).BeginInit();
            valueRow3Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (horizontalScrollBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (verticalScrollBar)).BeginInit();
            contentPanel.SuspendLayout();
            SuspendLayout();

            //
            // primaryLimit1Editor
            //
            appearance1.BackColorDisabled = System.Drawing.Color.Transparent;
            appearance1.BorderColor = System.Drawing.Color.Gray;
            primaryLimit1Editor.Appearance = appearance1;
            resources.ApplyResources(primaryLimit1Editor,
                                     A.CA.P(63887));
            primaryLimit1Editor.MaskInput = A.CA.P(63912);
            primaryLimit1Editor.MinValue = 0;
            primaryLimit1Editor.Name = A.CA.P(63887);
            primaryLimit1Editor.Nullable = true;
            primaryLimit1Editor.PromptChar = ' ';
            primaryLimit1Editor.UseFlatMode = DefaultableBoolean.True;
            primaryLimit1Editor.UseOsThemes = DefaultableBoolean.False;
            primaryLimit1Editor.Value = null;
            primaryLimit1Editor.ValueChanged += OnPrimaryLimit1Changed;
            //
            // primaryLimit2Editor
            //
            appearance2.BackColorDisabled = System.Drawing.Color.Transparent;
            appearance2.BorderColor = System.Drawing.Color.Gray;
            primaryLimit2Editor.Appearance = appearance2;
            resources.ApplyResources(primaryLimit2Editor,
                                     A.CA.P(63927));
            primaryLimit2Editor.MaskInput = A.CA.P(63912);
            primaryLimit2Editor.MinValue = 0;
            primaryLimit2Editor.Name = A.CA.P(63927);
            primaryLimit2Editor.Nullable = true;
            primaryLimit2Editor.PromptChar = ' ';
            primaryLimit2Editor.UseFlatMode = DefaultableBoolean.True;
            primaryLimit2Editor.UseOsThemes = DefaultableBoolean.False;
            primaryLimit2Editor.Value = null;
            primaryLimit2Editor.ValueChanged += OnPrimaryLimit2Changed;
            //
            // primaryLimit3Editor
            //
            appearance3.BackColorDisabled = System.Drawing.Color.Transparent;
            appearance3.BorderColor = System.Drawing.Color.Gray;
            primaryLimit3Editor.Appearance = appearance3;
            resources.ApplyResources(primaryLimit3Editor,
                                     A.CA.P(63952));
            primaryLimit3Editor.MaskInput = A.CA.P(63912);
            primaryLimit3Editor.MinValue = 0;
            primaryLimit3Editor.Name = A.CA.P(63952);
            primaryLimit3Editor.Nullable = true;
            primaryLimit3Editor.PromptChar = ' ';
            primaryLimit3Editor.UseFlatMode = DefaultableBoolean.True;
            primaryLimit3Editor.UseOsThemes = DefaultableBoolean.False;
            primaryLimit3Editor.Value = null;
            primaryLimit3Editor.ValueChanged += OnPrimaryLimit3Changed;
            //
            // limitRow1Label
            //
            resources.ApplyResources(limitRow1Label,
                                     A.CA.P(25133));
            limitRow1Label.Name = A.CA.P(25133);
            //
            // limitRow2Label
            //
            resources.ApplyResources(limitRow2Label,
                                     A.CA.P(25042));
            limitRow2Label.Name = A.CA.P(25042);
            //
            // limitRow3Label
            //
            resources.ApplyResources(limitRow3Label,
                                     A.CA.P(24951));
            limitRow3Label.Name = A.CA.P(24951);
            //
            // cornerPanel
            //
            cornerPanel.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (236)))),
                                                                  ((int) (((byte) (236)))),
                                                                  ((int) (((byte) (236)))));
            resources.ApplyResources(cornerPanel,
                                     A.CA.P(11256));
            cornerPanel.Name = A.CA.P(11256);
            //
            // headerPanel
            //
            headerPanel.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (222)))),
                                                                  ((int) (((byte) (222)))),
                                                                  ((int) (((byte) (222)))));
            headerPanel.Controls.Add(headerLabel);
            resources.ApplyResources(headerPanel,
                                     A.CA.P(20521));
            headerPanel.Name = A.CA.P(20521);
            //
            // headerLabel
            //
            resources.ApplyResources(headerLabel,
                                     A.CA.P(63977));
            appearance4.FontData.BoldAsString = resources.GetString(A.CA.P(13850));
            headerLabel.Appearance = appearance4;
            headerLabel.Name = A.CA.P(63977);
            //
            // primaryHeaderPanel
            //
            primaryHeaderPanel.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (236)))),
                                                                         ((int) (((byte) (236)))),
                                                                         ((int) (((byte) (236)))));
            primaryHeaderPanel.Controls.Add(primaryHeaderLabel);
            primaryHeaderPanel.Controls.Add(primaryCaptionLabel);
            resources.ApplyResources(primaryHeaderPanel,
                                     A.CA.P(64006));
            primaryHeaderPanel.Name = A.CA.P(64006);
            //
            // primaryHeaderLabel
            //
            resources.ApplyResources(primaryHeaderLabel,
                                     A.CA.P(24860));
            primaryHeaderLabel.Name = A.CA.P(24860);
            //
            // secondaryHeaderPanel
            //
            secondaryHeaderPanel.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (236)))),
                                                                           ((int) (((byte) (236)))),
                                                                           ((int) (((byte) (236)))));
            secondaryHeaderPanel.Controls.Add(secondaryHeaderLabel);
            secondaryHeaderPanel.Controls.Add(secondaryCaptionLabel);
            resources.ApplyResources(secondaryHeaderPanel,
                                     A.CA.P(64035));
            secondaryHeaderPanel.Name = A.CA.P(64035);
            //
            // secondaryHeaderLabel
            //
            resources.ApplyResources(secondaryHeaderLabel,
                                     A.CA.P(24769));
            secondaryHeaderLabel.Name = A.CA.P(24769);
            //
            // limitRow1Panel
            //
            limitRow1Panel.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (236)))),
                                                                     ((int) (((byte) (236)))),
                                                                     ((int) (((byte) (236)))));
            limitRow1Panel.Controls.Add(limitRow1Label);
            resources.ApplyResources(limitRow1Panel,
                                     A.CA.P(11686));
            limitRow1Panel.Name = A.CA.P(11686);
            //
            // primaryLimit1Panel
            //
            primaryLimit1Panel.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (236)))),
                                                                         ((int) (((byte) (236)))),
                                                                         ((int) (((byte) (236)))));
            primaryLimit1Panel.Controls.Add(primaryLimit1Editor);
            resources.ApplyResources(primaryLimit1Panel,
                                     A.CA.P(19501));
            primaryLimit1Panel.Name = A.CA.P(19501);
            //
            // secondaryLimit1Panel
            //
            secondaryLimit1Panel.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (236)))),
                                                                           ((int) (((byte) (236)))),
                                                                           ((int) (((byte) (236)))));
            secondaryLimit1Panel.Controls.Add(secondaryLimit1Editor);
            resources.ApplyResources(secondaryLimit1Panel,
                                     A.CA.P(11641));
            secondaryLimit1Panel.Name = A.CA.P(11641);
            //
            // secondaryLimit1Editor
            //
            appearance5.BackColorDisabled = System.Drawing.Color.Transparent;
            appearance5.BorderColor = System.Drawing.Color.Gray;
            secondaryLimit1Editor.Appearance = appearance5;
            resources.ApplyResources(secondaryLimit1Editor,
                                     A.CA.P(64068));
            secondaryLimit1Editor.MaskInput = A.CA.P(63912);
            secondaryLimit1Editor.MinValue = 0;
            secondaryLimit1Editor.Name = A.CA.P(64068);
            secondaryLimit1Editor.Nullable = true;
            secondaryLimit1Editor.PromptChar = ' ';
            secondaryLimit1Editor.UseFlatMode = DefaultableBoolean.True;
            secondaryLimit1Editor.UseOsThemes = DefaultableBoolean.False;
            secondaryLimit1Editor.Value = null;
            secondaryLimit1Editor.ValueChanged += OnSecondaryLimit1Changed;
            //
            // secondaryLimit2Panel
            //
            secondaryLimit2Panel.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (222)))),
                                                                           ((int) (((byte) (222)))),
                                                                           ((int) (((byte) (222)))));
            secondaryLimit2Panel.Controls.Add(secondaryLimit2Editor);
            resources.ApplyResources(secondaryLimit2Panel,
                                     A.CA.P(11594));
            secondaryLimit2Panel.Name = A.CA.P(11594);
            //
            // secondaryLimit2Editor
            //
            appearance6.BackColorDisabled = System.Drawing.Color.Transparent;
            appearance6.BorderColor = System.Drawing.Color.Gray;
            secondaryLimit2Editor.Appearance = appearance6;
            resources.ApplyResources(secondaryLimit2Editor,
                                     A.CA.P(64095));
            secondaryLimit2Editor.MaskInput = A.CA.P(63912);
            secondaryLimit2Editor.MinValue = 0;
            secondaryLimit2Editor.Name = A.CA.P(64095);
            secondaryLimit2Editor.Nullable = true;
            secondaryLimit2Editor.PromptChar = ' ';
            secondaryLimit2Editor.UseFlatMode = DefaultableBoolean.True;
            secondaryLimit2Editor.UseOsThemes = DefaultableBoolean.False;
            secondaryLimit2Editor.Value = null;
            secondaryLimit2Editor.ValueChanged += OnSecondaryLimit2Changed;
            //
            // primaryLimit2Panel
            //
            primaryLimit2Panel.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (222)))),
                                                                         ((int) (((byte) (222)))),
                                                                         ((int) (((byte) (222)))));
            primaryLimit2Panel.Controls.Add(primaryLimit2Editor);
            resources.ApplyResources(primaryLimit2Panel,
                                     A.CA.P(11550));
            primaryLimit2Panel.Name = A.CA.P(11550);
            //
            // limitRow2Panel
            //
            limitRow2Panel.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (222)))),
                                                                     ((int) (((byte) (222)))),
                                                                     ((int) (((byte) (222)))));
            limitRow2Panel.Controls.Add(limitRow2Label);
            resources.ApplyResources(limitRow2Panel,
                                     A.CA.P(31456));
            limitRow2Panel.Name = A.CA.P(31456);
            //
            // secondaryLimit3Panel
            //
            secondaryLimit3Panel.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (236)))),
                                                                           ((int) (((byte) (236)))),
                                                                           ((int) (((byte) (236)))));
            secondaryLimit3Panel.Controls.Add(secondaryLimit3Editor);
            resources.ApplyResources(secondaryLimit3Panel,
                                     A.CA.P(19771));
            secondaryLimit3Panel.Name = A.CA.P(19771);
            //
            // secondaryLimit3Editor
            //
            appearance7.BackColorDisabled = System.Drawing.Color.Transparent;
            appearance7.BorderColor = System.Drawing.Color.Gray;
            secondaryLimit3Editor.Appearance = appearance7;
            resources.ApplyResources(secondaryLimit3Editor,
                                     A.CA.P(64122));
            secondaryLimit3Editor.MaskInput = A.CA.P(63912);
            secondaryLimit3Editor.MinValue = 0;
            secondaryLimit3Editor.Name = A.CA.P(64122);
            secondaryLimit3Editor.Nullable = true;
            secondaryLimit3Editor.PromptChar = ' ';
            secondaryLimit3Editor.UseFlatMode = DefaultableBoolean.True;
            secondaryLimit3Editor.UseOsThemes = DefaultableBoolean.False;
            secondaryLimit3Editor.Value = null;
            secondaryLimit3Editor.ValueChanged += OnSecondaryLimit3Changed;
            //
            // primaryLimit3Panel
            //
            primaryLimit3Panel.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (236)))),
                                                                         ((int) (((byte) (236)))),
                                                                         ((int) (((byte) (236)))));
            primaryLimit3Panel.Controls.Add(primaryLimit3Editor);
            resources.ApplyResources(primaryLimit3Panel,
                                     A.CA.P(19813));
            primaryLimit3Panel.Name = A.CA.P(19813);
            //
            // limitRow3Panel
            //
            limitRow3Panel.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (236)))),
                                                                     ((int) (((byte) (236)))),
                                                                     ((int) (((byte) (236)))));
            limitRow3Panel.Controls.Add(limitRow3Label);
            resources.ApplyResources(limitRow3Panel,
                                     A.CA.P(11269));
            limitRow3Panel.Name = A.CA.P(11269);
            //
            // titlePanel
            //
            titlePanel.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (222)))),
                                                                 ((int) (((byte) (222)))),
                                                                 ((int) (((byte) (222)))));
            titlePanel.Controls.Add(titleLabel);
            resources.ApplyResources(titlePanel,
                                     A.CA.P(27121));
            titlePanel.Name = A.CA.P(27121);
            //
            // titleLabel
            //
            resources.ApplyResources(titleLabel,
                                     A.CA.P(64149));
            appearance8.FontData.BoldAsString = resources.GetString(A.CA.P(13989));
            titleLabel.Appearance = appearance8;
            titleLabel.Name = A.CA.P(64149);
            //
            // secondaryValue3Panel
            //
            secondaryValue3Panel.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (236)))),
                                                                           ((int) (((byte) (236)))),
                                                                           ((int) (((byte) (236)))));
            secondaryValue3Panel.Controls.Add(secondaryValue3Editor);
            resources.ApplyResources(secondaryValue3Panel,
                                     A.CA.P(64172));
            secondaryValue3Panel.Name = A.CA.P(64172);
            //
            // secondaryValue3Editor
            //
            appearance9.BackColorDisabled = System.Drawing.Color.Transparent;
            appearance9.BorderColor = System.Drawing.Color.Gray;
            appearance9.ForeColorDisabled = System.Drawing.Color.Black;
            secondaryValue3Editor.Appearance = appearance9;
            resources.ApplyResources(secondaryValue3Editor,
                                     A.CA.P(64187));
            secondaryValue3Editor.MaskInput = A.CA.P(63912);
            secondaryValue3Editor.MinValue = -2147483647;
            secondaryValue3Editor.Name = A.CA.P(64187);
            secondaryValue3Editor.Nullable = true;
            secondaryValue3Editor.PromptChar = ' ';
            secondaryValue3Editor.UseFlatMode = DefaultableBoolean.True;
            secondaryValue3Editor.UseOsThemes = DefaultableBoolean.False;
            secondaryValue3Editor.Value = null;
            //
            // primaryValue3Panel
            //
            primaryValue3Panel.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (236)))),
                                                                         ((int) (((byte) (236)))),
                                                                         ((int) (((byte) (236)))));
            primaryValue3Panel.Controls.Add(primaryValue3Editor);
            resources.ApplyResources(primaryValue3Panel,
                                     A.CA.P(64214));
            primaryValue3Panel.Name = A.CA.P(64214);
            //
            // primaryValue3Editor
            //
            appearance10.BackColorDisabled = System.Drawing.Color.Transparent;
            appearance10.BorderColor = System.Drawing.Color.Gray;
            appearance10.ForeColorDisabled = System.Drawing.Color.Black;
            primaryValue3Editor.Appearance = appearance10;
            resources.ApplyResources(primaryValue3Editor,
                                     A.CA.P(64229));
            primaryValue3Editor.MaskInput = A.CA.P(63912);
            primaryValue3Editor.MinValue = -2147483647;
            primaryValue3Editor.Name = A.CA.P(64229);
            primaryValue3Editor.Nullable = true;
            primaryValue3Editor.PromptChar = ' ';
            primaryValue3Editor.UseFlatMode = DefaultableBoolean.True;
            primaryValue3Editor.UseOsThemes = DefaultableBoolean.False;
            primaryValue3Editor.Value = null;
            //
            // valueRow1Panel
            //
            valueRow1Panel.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (236)))),
                                                                     ((int) (((byte) (236)))),
                                                                     ((int) (((byte) (236)))));
            valueRow1Panel.Controls.Add(valueRow1Label);
            resources.ApplyResources(valueRow1Panel,
                                     A.CA.P(64254));
            valueRow1Panel.Name = A.CA.P(64254);
            //
            // valueRow1Label
            //
            resources.ApplyResources(valueRow1Label,
                                     A.CA.P(24355));
            valueRow1Label.Name = A.CA.P(24355);
            //
            // secondaryValue2Panel
            //
            secondaryValue2Panel.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (222)))),
                                                                           ((int) (((byte) (222)))),
                                                                           ((int) (((byte) (222)))));
            secondaryValue2Panel.Controls.Add(secondaryValue2Editor);
            resources.ApplyResources(secondaryValue2Panel,
                                     A.CA.P(64269));
            secondaryValue2Panel.Name = A.CA.P(64269);
            //
            // secondaryValue2Editor
            //
            appearance11.BackColorDisabled = System.Drawing.Color.Transparent;
            appearance11.BorderColor = System.Drawing.Color.Gray;
            appearance11.ForeColorDisabled = System.Drawing.Color.Black;
            secondaryValue2Editor.Appearance = appearance11;
            resources.ApplyResources(secondaryValue2Editor,
                                     A.CA.P(64284));
            secondaryValue2Editor.MaskInput = A.CA.P(63912);
            secondaryValue2Editor.MinValue = -217483647;
            secondaryValue2Editor.Name = A.CA.P(64284);
            secondaryValue2Editor.Nullable = true;
            secondaryValue2Editor.PromptChar = ' ';
            secondaryValue2Editor.UseFlatMode = DefaultableBoolean.True;
            secondaryValue2Editor.UseOsThemes = DefaultableBoolean.False;
            secondaryValue2Editor.Value = null;
            //
            // primaryValue2Panel
            //
            primaryValue2Panel.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (222)))),
                                                                         ((int) (((byte) (222)))),
                                                                         ((int) (((byte) (222)))));
            primaryValue2Panel.Controls.Add(primaryValue2Editor);
            resources.ApplyResources(primaryValue2Panel,
                                     A.CA.P(64311));
            primaryValue2Panel.Name = A.CA.P(64311);
            //
            // primaryValue2Editor
            //
            appearance12.BackColorDisabled = System.Drawing.Color.Transparent;
            appearance12.BorderColor = System.Drawing.Color.Gray;
            appearance12.ForeColorDisabled = System.Drawing.Color.Black;
            primaryValue2Editor.Appearance = appearance12;
            resources.ApplyResources(primaryValue2Editor,
                                     A.CA.P(64326));
            primaryValue2Editor.MaskInput = A.CA.P(63912);
            primaryValue2Editor.MinValue = -217483647;
            primaryValue2Editor.Name = A.CA.P(64326);
            primaryValue2Editor.Nullable = true;
            primaryValue2Editor.PromptChar = ' ';
            primaryValue2Editor.UseFlatMode = DefaultableBoolean.True;
            primaryValue2Editor.UseOsThemes = DefaultableBoolean.False;
            primaryValue2Editor.Value = null;
            //
            // valueRow2Panel
            //
            valueRow2Panel.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (222)))),
                                                                     ((int) (((byte) (222)))),
                                                                     ((int) (((byte) (222)))));
            valueRow2Panel.Controls.Add(valueRow2Label);
            resources.ApplyResources(valueRow2Panel,
                                     A.CA.P(64351));
            valueRow2Panel.Name = A.CA.P(64351);
            //
            // valueRow2Label
            //
            resources.ApplyResources(valueRow2Label,
                                     A.CA.P(24262));
            valueRow2Label.Name = A.CA.P(24262);
            //
            // secondaryValue1Panel
            //
            secondaryValue1Panel.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (236)))),
                                                                           ((int) (((byte) (236)))),
                                                                           ((int) (((byte) (236)))));
            secondaryValue1Panel.Controls.Add(secondaryValue1Editor);
            resources.ApplyResources(secondaryValue1Panel,
                                     A.CA.P(64366));
            secondaryValue1Panel.Name = A.CA.P(64366);
            //
            // secondaryValue1Editor
            //
            appearance13.BackColorDisabled = System.Drawing.Color.Transparent;
            appearance13.BorderColor = System.Drawing.Color.Gray;
            appearance13.ForeColorDisabled = System.Drawing.Color.Black;
            secondaryValue1Editor.Appearance = appearance13;
            resources.ApplyResources(secondaryValue1Editor,
                                     A.CA.P(64381));
            secondaryValue1Editor.MaskInput = A.CA.P(63912);
            secondaryValue1Editor.MinValue = -2147483647;
            secondaryValue1Editor.Name = A.CA.P(64381);
            secondaryValue1Editor.Nullable = true;
            secondaryValue1Editor.PromptChar = ' ';
            secondaryValue1Editor.UseFlatMode = DefaultableBoolean.True;
            secondaryValue1Editor.UseOsThemes = DefaultableBoolean.False;
            secondaryValue1Editor.Value = null;
            //
            // primaryValue1Panel
            //
            primaryValue1Panel.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (236)))),
                                                                         ((int) (((byte) (236)))),
                                                                         ((int) (((byte) (236)))));
            primaryValue1Panel.Controls.Add(primaryValue1Editor);
            resources.ApplyResources(primaryValue1Panel,
                                     A.CA.P(64408));
            primaryValue1Panel.Name = A.CA.P(64408);
            //
            // primaryValue1Editor
            //
            appearance14.BackColorDisabled = System.Drawing.Color.Transparent;
            appearance14.BorderColor = System.Drawing.Color.Gray;
            appearance14.ForeColorDisabled = System.Drawing.Color.Black;
            primaryValue1Editor.Appearance = appearance14;
            resources.ApplyResources(primaryValue1Editor,
                                     A.CA.P(64423));
            primaryValue1Editor.MaskInput = A.CA.P(63912);
            primaryValue1Editor.MinValue = -2147483647;
            primaryValue1Editor.Name = A.CA.P(64423);
            primaryValue1Editor.Nullable = true;
            primaryValue1Editor.PromptChar = ' ';
            primaryValue1Editor.UseFlatMode = DefaultableBoolean.True;
            primaryValue1Editor.UseOsThemes = DefaultableBoolean.False;
            primaryValue1Editor.Value = null;
            //
            // valueRow3Panel
            //
            valueRow3Panel.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (236)))),
                                                                     ((int) (((byte) (236)))),
                                                                     ((int) (((byte) (236)))));
            valueRow3Panel.Controls.Add(valueRow3Label);
            resources.ApplyResources(valueRow3Panel,
                                     A.CA.P(64448));
            valueRow3Panel.Name = A.CA.P(64448);
            //
            // valueRow3Label
            //
            resources.ApplyResources(valueRow3Label,
                                     A.CA.P(22483));
            valueRow3Label.Name = A.CA.P(22483);
            //
            // meshSizeLabel
            //
            resources.ApplyResources(meshSizeLabel,
                                     A.CA.P(64463));
            meshSizeLabel.Name = A.CA.P(64463);
            //
            // horizontalScrollBar
            //
            resources.ApplyResources(horizontalScrollBar,
                                     A.CA.P(14178));
            horizontalScrollBar.Name = A.CA.P(14178);
            horizontalScrollBar.NonAutoSize = new System.Drawing.Size(80,
                                                                      16);
            //
            // verticalScrollBar
            //
            resources.ApplyResources(verticalScrollBar,
                                     A.CA.P(14193));
            verticalScrollBar.Name = A.CA.P(14193);
            verticalScrollBar.NonAutoSize = new System.Drawing.Size(80,
                                                                    16);
            verticalScrollBar.ScrollBarInfo.Enabled = true;
            verticalScrollBar.ScrollBarInfo.Orientation = System.Windows.Forms.Orientation.Vertical;
            verticalScrollBar.ScrollBarInfo.SetFocusOnClick = true;
            //
            // scrollCornerLabel
            //
            resources.ApplyResources(scrollCornerLabel,
                                     A.CA.P(565));
            scrollCornerLabel.Name = A.CA.P(565);
            //
            // contentPanel
            //
            resources.ApplyResources(contentPanel,
                                     A.CA.P(542));
            contentPanel.Controls.Add(cornerPanel);
            contentPanel.Controls.Add(headerPanel);
            contentPanel.Controls.Add(primaryHeaderPanel);
            contentPanel.Controls.Add(secondaryHeaderPanel);
            contentPanel.Controls.Add(meshSizeLabel);
            contentPanel.Controls.Add(limitRow1Panel);
            contentPanel.Controls.Add(secondaryValue3Panel);
            contentPanel.Controls.Add(primaryLimit1Panel);
            contentPanel.Controls.Add(primaryValue3Panel);
            contentPanel.Controls.Add(secondaryLimit1Panel);
            contentPanel.Controls.Add(valueRow1Panel);
            contentPanel.Controls.Add(limitRow2Panel);
            contentPanel.Controls.Add(secondaryValue2Panel);
            contentPanel.Controls.Add(primaryLimit2Panel);
            contentPanel.Controls.Add(primaryValue2Panel);
            contentPanel.Controls.Add(secondaryLimit2Panel);
            contentPanel.Controls.Add(valueRow2Panel);
            contentPanel.Controls.Add(limitRow3Panel);
            contentPanel.Controls.Add(secondaryValue1Panel);
            contentPanel.Controls.Add(primaryLimit3Panel);
            contentPanel.Controls.Add(primaryValue1Panel);
            contentPanel.Controls.Add(secondaryLimit3Panel);
            contentPanel.Controls.Add(valueRow3Panel);
            contentPanel.Controls.Add(titlePanel);
            contentPanel.Name = A.CA.P(542);
            //
            // primaryCaptionLabel
            //
            resources.ApplyResources(primaryCaptionLabel,
                                     A.CA.P(64480));
            primaryCaptionLabel.Name = A.CA.P(64480);
            //
            // secondaryCaptionLabel
            //
            resources.ApplyResources(secondaryCaptionLabel,
                                     A.CA.P(64511));
            secondaryCaptionLabel.Name = A.CA.P(64511);
            //
            // CalculationPlaneProperties
            //
            resources.ApplyResources(this,
                                     A.CA.P(1207));
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.LightGray;
            Controls.Add(contentPanel);
            Controls.Add(scrollCornerLabel);
            Controls.Add(verticalScrollBar);
            Controls.Add(horizontalScrollBar);
            Name = A.CA.P(64542);
            ((System.ComponentModel.ISupportInitialize) (primaryLimit1Editor)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (primaryLimit2Editor)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (primaryLimit3Editor)).EndInit();
            headerPanel.ResumeLayout(false);
            primaryHeaderPanel.ResumeLayout(false);
            secondaryHeaderPanel.ResumeLayout(false);
            limitRow1Panel.ResumeLayout(false);
            primaryLimit1Panel.ResumeLayout(false);
            primaryLimit1Panel.PerformLayout();
            secondaryLimit1Panel.ResumeLayout(false);
            secondaryLimit1Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) (secondaryLimit1Editor)).EndInit();
            secondaryLimit2Panel.ResumeLayout(false);
            secondaryLimit2Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) (secondaryLimit2Editor)).EndInit();
            primaryLimit2Panel.ResumeLayout(false);
            primaryLimit2Panel.PerformLayout();
            limitRow2Panel.ResumeLayout(false);
            secondaryLimit3Panel.ResumeLayout(false);
            secondaryLimit3Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) (secondaryLimit3Editor)).EndInit();
            primaryLimit3Panel.ResumeLayout(false);
            primaryLimit3Panel.PerformLayout();
            limitRow3Panel.ResumeLayout(false);
            titlePanel.ResumeLayout(false);
            secondaryValue3Panel.ResumeLayout(false);
            secondaryValue3Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) (secondaryValue3Editor)).EndInit();
            primaryValue3Panel.ResumeLayout(false);
            primaryValue3Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) (primaryValue3Editor)).EndInit();
            valueRow1Panel.ResumeLayout(false);
            secondaryValue2Panel.ResumeLayout(false);
            secondaryValue2Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) (secondaryValue2Editor)).EndInit();
            primaryValue2Panel.ResumeLayout(false);
            primaryValue2Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) (primaryValue2Editor)).EndInit();
            valueRow2Panel.ResumeLayout(false);
            secondaryValue1Panel.ResumeLayout(false);
            secondaryValue1Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) (secondaryValue1Editor)).EndInit();
            primaryValue1Panel.ResumeLayout(false);
            primaryValue1Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) (primaryValue1Editor)).EndInit();
            valueRow3Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (horizontalScrollBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (verticalScrollBar)).EndInit();
            contentPanel.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
