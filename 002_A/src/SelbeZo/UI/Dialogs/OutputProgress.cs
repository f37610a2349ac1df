/*
 * Shows a modal progress dialog that another thread keeps updated. ShowModal resets the controls,
 * starts a 250 ms timer and blocks in ShowDialog. SetProgress stores a current value, a target
 * value and status text, then marshals the status onto the UI thread. Each timer tick moves the
 * bar part of the way toward the target, so the bar eases forward. Finalize closes the form, and
 * closing stops the timer. O, FP, PP and U forward to these members under other names.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinProgressBar;
using System.Timers;
using A;

namespace SelbeZo.UI.Dialogs
{
  /// <summary>
  /// Shows a progress bar.
  /// </summary>
  public class OutputProgress : System.Windows.Forms.Form
  {
    public delegate void CancelHandler();
    public CancelHandler OnCancel;
    // The names the core (RL) uses for these members.
    public delegate void ES();
    /// <summary>
    /// The get and the set each wrap the delegate in the other delegate type and map null to null,
    /// so ES callers and OnCancel share one handler.
    /// </summary>
    public ES O { get { return OnCancel == null ? null : new ES(OnCancel); } set { OnCancel = value == null ? null : new CancelHandler(value); } }
    public void FP(float range, float finalValue, string newStatus) { SetProgress(range, finalValue, newStatus); }
    public void PP(string title) { Finalize(title); }
    public void U(string title) { ShowModal(title); }

    private System.ComponentModel.IContainer components;
    private UltraProgressBar ultraProgressBarEx1;
    private UltraButton ultraButtonCancel;
    private UltraLabel ultraLabelTitle;
    private UltraLabel ultraLabelDesc;
    private UltraFlowLayoutManager ultraFlowLayoutManager1;
    private UltraPanel buttonPanel;

    protected System.Timers.Timer TimerBeep;
    protected float Range = 0.0f;
    protected float FinalValue = 0.0f;
    protected string NewState = "";

    public OutputProgress()
    {
      InitializeComponent();

      FormClosed+=new FormClosedEventHandler(this.OutputProgress_Closing);

      // Elapsed fires on a thread-pool thread, so its handler reaches the controls only through
      // Invoke.
      TimerBeep = new System.Timers.Timer(250);
      TimerBeep.AutoReset = true;
      TimerBeep.Elapsed += new System.Timers.ElapsedEventHandler(this.TimerBeepElapsed);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing) {
            if (components != null) {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      Infragistics.Win.Appearance ultraLabelTitleAppearance = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance ultraLabelDescAppearance = new Infragistics.Win.Appearance();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OutputProgress));
      this.ultraProgressBarEx1 = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
      this.ultraButtonCancel = new Infragistics.Win.Misc.UltraButton();
      this.ultraLabelTitle = new Infragistics.Win.Misc.UltraLabel();
      this.ultraLabelDesc = new Infragistics.Win.Misc.UltraLabel();
      this.ultraFlowLayoutManager1 = new Infragistics.Win.Misc.UltraFlowLayoutManager(this.components);
      this.buttonPanel = new Infragistics.Win.Misc.UltraPanel();
      ((System.ComponentModel.ISupportInitialize)(this.ultraFlowLayoutManager1)).BeginInit();
      this.buttonPanel.ClientArea.SuspendLayout();
      this.buttonPanel.SuspendLayout();
      this.SuspendLayout();

      this.ultraProgressBarEx1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.ultraProgressBarEx1.Location = new System.Drawing.Point(10, 24);
      this.ultraProgressBarEx1.Name = "ultraProgressBarEx1";
      this.ultraProgressBarEx1.Size = new System.Drawing.Size(370, 23);
      this.ultraProgressBarEx1.TabIndex = 0;
      this.ultraProgressBarEx1.Text = "[Formatted]";

      this.ultraButtonCancel.Anchor = (AnchorStyles) (AnchorStyles.Top | AnchorStyles.Right);
      this.ultraButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.ultraButtonCancel.Location = new System.Drawing.Point(295, 1);
      this.ultraButtonCancel.Name = "ultraButtonCancel";
      this.ultraButtonCancel.Size = new System.Drawing.Size(75, 23);
      this.ultraButtonCancel.TabIndex = 1;
      this.ultraButtonCancel.Text = "&Cancel";
      this.ultraButtonCancel.Click += new System.EventHandler(this.ultraButtonCancel_Click);

      this.ultraLabelTitle.Anchor = (AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
      ultraLabelTitleAppearance.TextHAlignAsString = "Left";
      this.ultraLabelTitle.Appearance = ultraLabelTitleAppearance;
      this.ultraLabelTitle.AutoSize = true;
      this.ultraLabelTitle.Location = new System.Drawing.Point(11, 5);
      this.ultraLabelTitle.MaximumSize = new System.Drawing.Size(368, 0);
      this.ultraLabelTitle.MinimumSize = new System.Drawing.Size(368, 0);
      this.ultraLabelTitle.Name = "ultraLabelTitle";
      this.ultraLabelTitle.Size = new System.Drawing.Size(368, 14);
      this.ultraLabelTitle.TabIndex = 3;
      this.ultraLabelTitle.Text = "Converting";

      this.ultraLabelDesc.Anchor = (AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
      ultraLabelDescAppearance.TextHAlignAsString = "Left";
      this.ultraLabelDesc.Appearance = ultraLabelDescAppearance;
      this.ultraLabelDesc.Location = new System.Drawing.Point(10, 52);
      this.ultraLabelDesc.Name = "ultraLabelDesc";
      this.ultraLabelDesc.Size = new System.Drawing.Size(370, 23);
      this.ultraLabelDesc.TabIndex = 4;
      this.ultraLabelDesc.Text = "[Desc]";

      this.ultraFlowLayoutManager1.ContainerControl = this;
      this.ultraFlowLayoutManager1.HorizontalAlignment = Infragistics.Win.Layout.DefaultableFlowLayoutAlignment.Center;
      this.ultraFlowLayoutManager1.HorizontalGap = 10;
      this.ultraFlowLayoutManager1.Orientation = System.Windows.Forms.Orientation.Vertical;
      this.ultraFlowLayoutManager1.VerticalAlignment = Infragistics.Win.Layout.DefaultableFlowLayoutAlignment.Near;
      this.ultraFlowLayoutManager1.WrapItems = false;

      this.buttonPanel.ClientArea.Controls.Add(this.ultraButtonCancel);
      this.buttonPanel.Location = new System.Drawing.Point(10, 80);
      this.buttonPanel.Name = "buttonPanel";
      this.buttonPanel.Size = new System.Drawing.Size(370, 35);
      this.buttonPanel.TabIndex = 5;

      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoSize = true;
      this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.CancelButton = this.ultraButtonCancel;
      this.ClientSize = new System.Drawing.Size(392, 130);
      this.ControlBox = false;
      this.Controls.Add(this.ultraLabelTitle);
      this.Controls.Add(this.ultraProgressBarEx1);
      this.Controls.Add(this.ultraLabelDesc);
      this.Controls.Add(this.buttonPanel);
      this.DoubleBuffered = true;
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "OutputProgress";
      this.ShowIcon = false;
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Output Progress";
      ((System.ComponentModel.ISupportInitialize)(this.ultraFlowLayoutManager1)).EndInit();
      this.buttonPanel.ClientArea.ResumeLayout(false);
      this.buttonPanel.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private void OutputProgress_Closing(object sender, FormClosedEventArgs e)
    {
      // Stopping the timer here keeps later ticks from trying to update a closed form.
      TimerBeep.Stop();
    }

    public void ShowModal(string Title) 
    {
      ultraButtonCancel.Enabled = true;
      this.ultraProgressBarEx1.Value = 0;
      this.ultraProgressBarEx1.Invalidate();
      this.ultraLabelTitle.Text = Title;
      this.ultraLabelDesc.Text = "";

      this.UseWaitCursor = true;
      TimerBeep.Start();
      DialogResult dr;
      dr = this.ShowDialog();
    }

    public void SetProgress(float Range, float FinalValue, string NewStatus) 
    {
      this.Range = Range;
      this.FinalValue = FinalValue;
      this.NewState = NewStatus;
      // Invoke needs a window handle. Before the form is shown, the values are only stored for
      // later ticks.
      if (this.IsHandleCreated == true) {
        this.Invoke(new MethodInvoker(ReportState));
      }
    }

    public void Finalize(string Title) 
    {
      if (this.IsHandleCreated == true) {
        this.Invoke(new MethodInvoker(Close));
      }
    }
    protected void ReportState() 
    {
      this.ultraLabelDesc.Text = this.NewState;
    }

    protected void CloseIt() 
    {
      ReportState();
      this.ultraButtonCancel.Enabled = false;
      this.UseWaitCursor = false;
      SendVals();
    }
    private void ultraButtonCancel_Click(object sender, System.EventArgs e)
    {
      if (OnCancel != null) {
        MK.P(OnCancel);
        this.Close();
      }
    }
    private void ultraButton_Click(object sender, System.EventArgs e)
    {
      this.Close();
    }

    private void SendVals() 
    {
      // Range moves one fiftieth of the remaining gap per tick. Going from 0 toward 1, it reads
      // 0.02 and then 0.0396, so the bar shows 2 and then 3 after truncation.
      Range += (FinalValue-Range)/50;
      this.ultraProgressBarEx1.Value = (int)(Range*100);
      this.ultraProgressBarEx1.Invalidate();
    }

    private void TimerBeepElapsed(Object source, ElapsedEventArgs e)
    {
      // Any exception from the handle check or from Invoke is discarded.
      try {
        if (this.IsHandleCreated == true) {
          Invoke(new MethodInvoker(SendVals));
        }
      } catch {}
    }

  }
}
