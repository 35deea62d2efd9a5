namespace ReportViewer
{
    partial class SupressBand
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label3 = new System.Windows.Forms.Label();
            this.chkPrintedAt = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtRepTitle = new System.Windows.Forms.TextBox();
            this.txtRepSubTitle = new System.Windows.Forms.TextBox();
            this.chkPrintedByReqd = new System.Windows.Forms.CheckBox();
            this.chkPrintDateReqd = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.chkListReportBands = new System.Windows.Forms.CheckedListBox();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(7, 309);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(120, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "------Print Parameters------";
            // 
            // chkPrintedAt
            // 
            this.chkPrintedAt.AutoSize = true;
            this.chkPrintedAt.Location = new System.Drawing.Point(10, 325);
            this.chkPrintedAt.Name = "chkPrintedAt";
            this.chkPrintedAt.Size = new System.Drawing.Size(72, 17);
            this.chkPrintedAt.TabIndex = 3;
            this.chkPrintedAt.Text = "Printed At";
            this.chkPrintedAt.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 276);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(84, 13);
            this.label2.TabIndex = 9;
            this.label2.Text = "Report Sub Title";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 216);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(62, 13);
            this.label1.TabIndex = 10;
            this.label1.Text = "Report Title";
            // 
            // txtRepTitle
            // 
            this.txtRepTitle.Location = new System.Drawing.Point(91, 216);
            this.txtRepTitle.Multiline = true;
            this.txtRepTitle.Name = "txtRepTitle";
            this.txtRepTitle.Size = new System.Drawing.Size(270, 41);
            this.txtRepTitle.TabIndex = 1;
            // 
            // txtRepSubTitle
            // 
            this.txtRepSubTitle.Location = new System.Drawing.Point(91, 276);
            this.txtRepSubTitle.Name = "txtRepSubTitle";
            this.txtRepSubTitle.Size = new System.Drawing.Size(270, 20);
            this.txtRepSubTitle.TabIndex = 2;
            // 
            // chkPrintedByReqd
            // 
            this.chkPrintedByReqd.Location = new System.Drawing.Point(277, 323);
            this.chkPrintedByReqd.Name = "chkPrintedByReqd";
            this.chkPrintedByReqd.Size = new System.Drawing.Size(84, 21);
            this.chkPrintedByReqd.TabIndex = 5;
            this.chkPrintedByReqd.Text = "Printed By";
            // 
            // chkPrintDateReqd
            // 
            this.chkPrintDateReqd.AutoSize = true;
            this.chkPrintDateReqd.Location = new System.Drawing.Point(136, 325);
            this.chkPrintDateReqd.Name = "chkPrintDateReqd";
            this.chkPrintDateReqd.Size = new System.Drawing.Size(85, 17);
            this.chkPrintDateReqd.TabIndex = 4;
            this.chkPrintDateReqd.Text = "Printed Date";
            this.chkPrintDateReqd.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(286, 353);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 29);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(205, 353);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 29);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // chkListReportBands
            // 
            this.chkListReportBands.FormattingEnabled = true;
            this.chkListReportBands.Location = new System.Drawing.Point(10, 11);
            this.chkListReportBands.Name = "chkListReportBands";
            this.chkListReportBands.Size = new System.Drawing.Size(351, 199);
            this.chkListReportBands.TabIndex = 0;
            // 
            // SupressBand
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(372, 386);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.chkPrintedAt);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtRepTitle);
            this.Controls.Add(this.txtRepSubTitle);
            this.Controls.Add(this.chkPrintedByReqd);
            this.Controls.Add(this.chkPrintDateReqd);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.chkListReportBands);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "SupressBand";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SupressBand";
            this.Load += new System.EventHandler(this.SupressBand_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox chkPrintedAt;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtRepTitle;
        private System.Windows.Forms.TextBox txtRepSubTitle;
        private System.Windows.Forms.CheckBox chkPrintedByReqd;
        private System.Windows.Forms.CheckBox chkPrintDateReqd;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.CheckedListBox chkListReportBands;
    }
}
