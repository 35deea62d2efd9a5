namespace ReportViewer
{
    partial class ReportViewerDev
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.btnLayout = new System.Windows.Forms.Button();
            this.btnModify = new System.Windows.Forms.Button();
            this.btnOrdering = new System.Windows.Forms.Button();
            this.btnSuppress = new System.Windows.Forms.Button();
            this.reportPreview = new DevExpress.XtraReports.UI.ReportPreview();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.btnLayout);
            this.panelButtons.Controls.Add(this.btnModify);
            this.panelButtons.Controls.Add(this.btnOrdering);
            this.panelButtons.Controls.Add(this.btnSuppress);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(584, 36);
            this.panelButtons.TabIndex = 0;
            // 
            // btnLayout
            // 
            this.btnLayout.Name = "btnLayout";
            this.btnLayout.Size = new System.Drawing.Size(75, 27);
            this.btnLayout.TabIndex = 0;
            this.btnLayout.Text = "Layout";
            this.btnLayout.UseVisualStyleBackColor = true;
            this.btnLayout.Click += new System.EventHandler(this.btnLayout_Click);
            // 
            // btnModify
            // 
            this.btnModify.Name = "btnModify";
            this.btnModify.Size = new System.Drawing.Size(75, 27);
            this.btnModify.TabIndex = 1;
            this.btnModify.Text = "Modify";
            this.btnModify.UseVisualStyleBackColor = true;
            this.btnModify.Click += new System.EventHandler(this.btnModify_Click);
            // 
            // btnOrdering
            // 
            this.btnOrdering.Name = "btnOrdering";
            this.btnOrdering.Size = new System.Drawing.Size(75, 27);
            this.btnOrdering.TabIndex = 2;
            this.btnOrdering.Text = "Ordering";
            this.btnOrdering.UseVisualStyleBackColor = true;
            this.btnOrdering.Click += new System.EventHandler(this.btnOrdering_Click);
            // 
            // btnSuppress
            // 
            this.btnSuppress.Name = "btnSuppress";
            this.btnSuppress.Size = new System.Drawing.Size(75, 27);
            this.btnSuppress.TabIndex = 3;
            this.btnSuppress.Text = "Suppress";
            this.btnSuppress.UseVisualStyleBackColor = true;
            this.btnSuppress.Click += new System.EventHandler(this.btnSuppress_Click);
            // 
            // reportPreview
            // 
            this.reportPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.reportPreview.Name = "reportPreview";
            this.reportPreview.TabIndex = 1;
            // 
            // ReportViewerDev
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 461);
            this.Controls.Add(this.reportPreview);
            this.Controls.Add(this.panelButtons);
            this.Name = "ReportViewerDev";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ReportViewer";
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel panelButtons;
        private System.Windows.Forms.Button btnLayout;
        private System.Windows.Forms.Button btnModify;
        private System.Windows.Forms.Button btnOrdering;
        private System.Windows.Forms.Button btnSuppress;
        private DevExpress.XtraReports.UI.ReportPreview reportPreview;
    }
}
