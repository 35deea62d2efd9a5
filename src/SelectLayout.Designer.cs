namespace ReportViewer
{
    partial class SelectLayout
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
            this.gridReportList = new System.Windows.Forms.DataGridView();
            this.btnSetAsDefault = new System.Windows.Forms.Button();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.txtBrowseFile = new System.Windows.Forms.TextBox();
            this.rdFromFile = new System.Windows.Forms.RadioButton();
            this.rdSelectReport = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.gridReportList)).BeginInit();
            this.SuspendLayout();
            // 
            // gridReportList
            // 
            this.gridReportList.AllowUserToAddRows = false;
            this.gridReportList.AllowUserToDeleteRows = false;
            this.gridReportList.AllowUserToOrderColumns = true;
            this.gridReportList.AllowUserToResizeRows = false;
            this.gridReportList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridReportList.Location = new System.Drawing.Point(101, 9);
            this.gridReportList.Name = "gridReportList";
            this.gridReportList.ReadOnly = true;
            this.gridReportList.RowHeadersVisible = false;
            this.gridReportList.Size = new System.Drawing.Size(277, 278);
            this.gridReportList.TabIndex = 0;
            this.gridReportList.DoubleClick += new System.EventHandler(this.gridReportList_DoubleClick);
            this.gridReportList.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridReportList_CellClick);
            // 
            // btnSetAsDefault
            // 
            this.btnSetAsDefault.Location = new System.Drawing.Point(5, 322);
            this.btnSetAsDefault.Name = "btnSetAsDefault";
            this.btnSetAsDefault.Size = new System.Drawing.Size(90, 33);
            this.btnSetAsDefault.TabIndex = 4;
            this.btnSetAsDefault.Text = "Set As Default";
            this.btnSetAsDefault.UseVisualStyleBackColor = true;
            this.btnSetAsDefault.Click += new System.EventHandler(this.btnSetAsDefault_Click);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(384, 291);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(30, 23);
            this.btnBrowse.TabIndex = 3;
            this.btnBrowse.Text = "...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(339, 322);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 33);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(258, 322);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 33);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // txtBrowseFile
            // 
            this.txtBrowseFile.Location = new System.Drawing.Point(96, 293);
            this.txtBrowseFile.Name = "txtBrowseFile";
            this.txtBrowseFile.ReadOnly = true;
            this.txtBrowseFile.Size = new System.Drawing.Size(282, 20);
            this.txtBrowseFile.TabIndex = 2;
            // 
            // rdFromFile
            // 
            this.rdFromFile.AutoSize = true;
            this.rdFromFile.Location = new System.Drawing.Point(5, 293);
            this.rdFromFile.Name = "rdFromFile";
            this.rdFromFile.Size = new System.Drawing.Size(67, 17);
            this.rdFromFile.TabIndex = 1;
            this.rdFromFile.Text = "From File";
            this.rdFromFile.UseVisualStyleBackColor = true;
            // 
            // rdSelectReport
            // 
            this.rdSelectReport.AutoSize = true;
            this.rdSelectReport.Checked = true;
            this.rdSelectReport.Location = new System.Drawing.Point(5, 9);
            this.rdSelectReport.Name = "rdSelectReport";
            this.rdSelectReport.Size = new System.Drawing.Size(90, 17);
            this.rdSelectReport.TabIndex = 7;
            this.rdSelectReport.TabStop = true;
            this.rdSelectReport.Text = "Select Report";
            this.rdSelectReport.UseVisualStyleBackColor = true;
            // 
            // SelectLayout
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(421, 359);
            this.Controls.Add(this.gridReportList);
            this.Controls.Add(this.btnSetAsDefault);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtBrowseFile);
            this.Controls.Add(this.rdFromFile);
            this.Controls.Add(this.rdSelectReport);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "SelectLayout";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SelectLayout";
            ((System.ComponentModel.ISupportInitialize)(this.gridReportList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView gridReportList;
        private System.Windows.Forms.Button btnSetAsDefault;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.TextBox txtBrowseFile;
        private System.Windows.Forms.RadioButton rdFromFile;
        private System.Windows.Forms.RadioButton rdSelectReport;
    }
}
