namespace ReportViewer
{
    partial class Ordering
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
            this.gridRecords = new System.Windows.Forms.DataGridView();
            this.Fields = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Order = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.txtRepTitle = new System.Windows.Forms.TextBox();
            this.txtRepSubTitle = new System.Windows.Forms.TextBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.chkListReportBands = new System.Windows.Forms.CheckedListBox();
            this.chkPrintedByReqd = new System.Windows.Forms.CheckBox();
            this.chkPrintDateReqd = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.listGroupHeaders = new System.Windows.Forms.ListView();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.panelGroup = new System.Windows.Forms.Panel();
            this.chkSuppressDetail = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.lblFilterStr = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.gridRecords)).BeginInit();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 111);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(174, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Print Parameters------------------------------";
            // 
            // chkPrintedAt
            // 
            this.chkPrintedAt.AutoSize = true;
            this.chkPrintedAt.Location = new System.Drawing.Point(11, 127);
            this.chkPrintedAt.Name = "chkPrintedAt";
            this.chkPrintedAt.Size = new System.Drawing.Size(72, 17);
            this.chkPrintedAt.TabIndex = 2;
            this.chkPrintedAt.Text = "Printed At";
            this.chkPrintedAt.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 81);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(84, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Report Sub Title";
            // 
            // gridRecords
            // 
            this.gridRecords.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridRecords.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Fields,
            this.Order});
            this.gridRecords.Location = new System.Drawing.Point(9, 19);
            this.gridRecords.Name = "gridRecords";
            this.gridRecords.RowHeadersVisible = false;
            this.gridRecords.ShowCellToolTips = false;
            this.gridRecords.Size = new System.Drawing.Size(343, 123);
            this.gridRecords.TabIndex = 0;
            // 
            // Fields
            // 
            this.Fields.HeaderText = "Sort by";
            this.Fields.Name = "Fields";
            this.Fields.Width = 188;
            // 
            // Order
            // 
            this.Order.HeaderText = "Order";
            this.Order.Name = "Order";
            this.Order.Width = 150;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(62, 13);
            this.label1.TabIndex = 16;
            this.label1.Text = "Report Title";
            // 
            // txtRepTitle
            // 
            this.txtRepTitle.Location = new System.Drawing.Point(92, 31);
            this.txtRepTitle.Multiline = true;
            this.txtRepTitle.Name = "txtRepTitle";
            this.txtRepTitle.Size = new System.Drawing.Size(270, 41);
            this.txtRepTitle.TabIndex = 0;
            // 
            // txtRepSubTitle
            // 
            this.txtRepSubTitle.Location = new System.Drawing.Point(92, 78);
            this.txtRepSubTitle.Name = "txtRepSubTitle";
            this.txtRepSubTitle.Size = new System.Drawing.Size(270, 20);
            this.txtRepSubTitle.TabIndex = 1;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.chkListReportBands);
            this.groupBox4.Location = new System.Drawing.Point(387, 5);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(370, 156);
            this.groupBox4.TabIndex = 1;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Band Settings";
            // 
            // chkListReportBands
            // 
            this.chkListReportBands.FormattingEnabled = true;
            this.chkListReportBands.Location = new System.Drawing.Point(6, 22);
            this.chkListReportBands.Name = "chkListReportBands";
            this.chkListReportBands.Size = new System.Drawing.Size(358, 124);
            this.chkListReportBands.TabIndex = 0;
            // 
            // chkPrintedByReqd
            // 
            this.chkPrintedByReqd.Location = new System.Drawing.Point(278, 125);
            this.chkPrintedByReqd.Name = "chkPrintedByReqd";
            this.chkPrintedByReqd.Size = new System.Drawing.Size(84, 21);
            this.chkPrintedByReqd.TabIndex = 4;
            this.chkPrintedByReqd.Text = "Printed By";
            // 
            // chkPrintDateReqd
            // 
            this.chkPrintDateReqd.AutoSize = true;
            this.chkPrintDateReqd.Location = new System.Drawing.Point(137, 127);
            this.chkPrintDateReqd.Name = "chkPrintDateReqd";
            this.chkPrintDateReqd.Size = new System.Drawing.Size(85, 17);
            this.chkPrintDateReqd.TabIndex = 3;
            this.chkPrintDateReqd.Text = "Printed Date";
            this.chkPrintDateReqd.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.chkPrintedAt);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.txtRepTitle);
            this.groupBox3.Controls.Add(this.txtRepSubTitle);
            this.groupBox3.Controls.Add(this.chkPrintedByReqd);
            this.groupBox3.Controls.Add(this.chkPrintDateReqd);
            this.groupBox3.Location = new System.Drawing.Point(387, 167);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(370, 156);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Title Settings";
            // 
            // listGroupHeaders
            // 
            this.listGroupHeaders.Location = new System.Drawing.Point(6, 22);
            this.listGroupHeaders.MultiSelect = false;
            this.listGroupHeaders.Name = "listGroupHeaders";
            this.listGroupHeaders.Size = new System.Drawing.Size(121, 128);
            this.listGroupHeaders.TabIndex = 0;
            this.listGroupHeaders.UseCompatibleStateImageBehavior = false;
            this.listGroupHeaders.View = System.Windows.Forms.View.List;
            this.listGroupHeaders.SelectedIndexChanged += new System.EventHandler(this.listGroupHeaders_SelectedIndexChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.panelGroup);
            this.groupBox2.Controls.Add(this.listGroupHeaders);
            this.groupBox2.Location = new System.Drawing.Point(7, 5);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(374, 156);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Group Set";
            // 
            // panelGroup
            // 
            this.panelGroup.Location = new System.Drawing.Point(133, 22);
            this.panelGroup.Name = "panelGroup";
            this.panelGroup.Size = new System.Drawing.Size(230, 128);
            this.panelGroup.TabIndex = 1;
            // 
            // chkSuppressDetail
            // 
            this.chkSuppressDetail.AutoSize = true;
            this.chkSuppressDetail.Location = new System.Drawing.Point(7, 331);
            this.chkSuppressDetail.Name = "chkSuppressDetail";
            this.chkSuppressDetail.Size = new System.Drawing.Size(125, 17);
            this.chkSuppressDetail.TabIndex = 4;
            this.chkSuppressDetail.Text = "Suppress detail band";
            this.chkSuppressDetail.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.gridRecords);
            this.groupBox1.Location = new System.Drawing.Point(7, 167);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(374, 154);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Order  Set";
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(682, 331);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 30);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(601, 331);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 30);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(4, 361);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(59, 13);
            this.label4.TabIndex = 7;
            this.label4.Text = "Filter String";
            // 
            // lblFilterStr
            // 
            this.lblFilterStr.AutoSize = true;
            this.lblFilterStr.Location = new System.Drawing.Point(69, 361);
            this.lblFilterStr.Name = "lblFilterStr";
            this.lblFilterStr.Size = new System.Drawing.Size(10, 13);
            this.lblFilterStr.TabIndex = 8;
            this.lblFilterStr.Text = " ";
            // 
            // Ordering
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(762, 392);
            this.Controls.Add(this.lblFilterStr);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.chkSuppressDetail);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "Ordering";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Ordering";
            this.Load += new System.EventHandler(this.Ordering_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridRecords)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox chkPrintedAt;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridView gridRecords;
        private System.Windows.Forms.DataGridViewComboBoxColumn Fields;
        private System.Windows.Forms.DataGridViewComboBoxColumn Order;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtRepTitle;
        private System.Windows.Forms.TextBox txtRepSubTitle;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.CheckedListBox chkListReportBands;
        private System.Windows.Forms.CheckBox chkPrintedByReqd;
        private System.Windows.Forms.CheckBox chkPrintDateReqd;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ListView listGroupHeaders;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Panel panelGroup;
        private System.Windows.Forms.CheckBox chkSuppressDetail;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblFilterStr;
    }
}
