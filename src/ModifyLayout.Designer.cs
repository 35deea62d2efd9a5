namespace ReportViewer
{
    partial class ModifyLayout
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
            this.designPanel = new DevExpress.XtraReports.UI.ReportDesignPanel();
            this.panelSave = new System.Windows.Forms.Panel();
            this.lblLayoutName = new System.Windows.Forms.Label();
            this.txtLayoutName = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.panelSave.SuspendLayout();
            this.SuspendLayout();
            // 
            // designPanel
            // 
            this.designPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.designPanel.Name = "designPanel";
            this.designPanel.TabIndex = 0;
            // 
            // panelSave
            // 
            this.panelSave.Controls.Add(this.lblLayoutName);
            this.panelSave.Controls.Add(this.txtLayoutName);
            this.panelSave.Controls.Add(this.btnSave);
            this.panelSave.Controls.Add(this.btnClose);
            this.panelSave.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelSave.Name = "panelSave";
            this.panelSave.Size = new System.Drawing.Size(584, 40);
            this.panelSave.TabIndex = 1;
            // 
            // lblLayoutName
            // 
            this.lblLayoutName.AutoSize = true;
            this.lblLayoutName.Location = new System.Drawing.Point(5, 13);
            this.lblLayoutName.Name = "lblLayoutName";
            this.lblLayoutName.Text = "Layout Name";
            // 
            // txtLayoutName
            // 
            this.txtLayoutName.Location = new System.Drawing.Point(85, 10);
            this.txtLayoutName.Name = "txtLayoutName";
            this.txtLayoutName.Size = new System.Drawing.Size(250, 20);
            this.txtLayoutName.TabIndex = 0;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(420, 6);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 27);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(501, 6);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 27);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // ModifyLayout
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(584, 461);
            this.Controls.Add(this.designPanel);
            this.Controls.Add(this.panelSave);
            this.Name = "ModifyLayout";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ModifyLayout";
            this.panelSave.ResumeLayout(false);
            this.panelSave.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraReports.UI.ReportDesignPanel designPanel;
        private System.Windows.Forms.Panel panelSave;
        private System.Windows.Forms.Label lblLayoutName;
        private System.Windows.Forms.TextBox txtLayoutName;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnClose;
    }
}
