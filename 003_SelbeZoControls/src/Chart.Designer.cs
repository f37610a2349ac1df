namespace SelbeZo.Controls
{
    partial class Chart
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (ManagedBackBuffer != null)
            {
                ManagedBackBuffer.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Chart));
            this.label_Resize = new System.Windows.Forms.Label();
            this.pointToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // label_Resize
            // 
            this.label_Resize.BackColor = System.Drawing.Color.Black;
            this.label_Resize.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_Resize.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.label_Resize.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Resize.ForeColor = System.Drawing.Color.White;
            this.label_Resize.Image = ((System.Drawing.Image)(resources.GetObject("label_Resize.Image")));
            this.label_Resize.Location = new System.Drawing.Point(130, 134);
            this.label_Resize.Name = "label_Resize";
            this.label_Resize.Size = new System.Drawing.Size(20, 16);
            this.label_Resize.TabIndex = 0;
            this.label_Resize.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_Resize.Visible = false;
            // 
            // pointToolTip
            // 
            this.pointToolTip.AutoPopDelay = 5000;
            this.pointToolTip.InitialDelay = 100;
            this.pointToolTip.ReshowDelay = 0;
            // 
            // Chart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label_Resize);
            this.Name = "Chart";
            this.Size = new System.Drawing.Size(320, 200);
            this.Load += new System.EventHandler(this.Chart_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Chart_KeyUp);
            this.Resize += new System.EventHandler(this.Chart_Resize);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Chart_KeyDown);
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.Label label_Resize;
        private System.Windows.Forms.ToolTip pointToolTip;
    }
}
