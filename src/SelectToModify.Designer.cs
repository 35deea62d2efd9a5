namespace ReportViewer
{
    partial class SelectToModify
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
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnSetSubRep = new System.Windows.Forms.Button();
            this.rdSetModi = new System.Windows.Forms.RadioButton();
            this.rdSetInBuilt = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rdModiMain = new System.Windows.Forms.RadioButton();
            this.rdModiSub = new System.Windows.Forms.RadioButton();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnModify = new System.Windows.Forms.Button();
            this.listSubRep = new System.Windows.Forms.ListBox();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnSetSubRep);
            this.groupBox2.Controls.Add(this.rdSetModi);
            this.groupBox2.Controls.Add(this.rdSetInBuilt);
            this.groupBox2.Enabled = false;
            this.groupBox2.Location = new System.Drawing.Point(5, 139);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(130, 95);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Set Subreport";
            this.groupBox2.Visible = false;
            // 
            // btnSetSubRep
            // 
            this.btnSetSubRep.Location = new System.Drawing.Point(48, 66);
            this.btnSetSubRep.Name = "btnSetSubRep";
            this.btnSetSubRep.Size = new System.Drawing.Size(75, 23);
            this.btnSetSubRep.TabIndex = 2;
            this.btnSetSubRep.Text = "Set";
            this.btnSetSubRep.UseVisualStyleBackColor = true;
            this.btnSetSubRep.Click += new System.EventHandler(this.btnSetSubRep_Click);
            // 
            // rdSetModi
            // 
            this.rdSetModi.AutoSize = true;
            this.rdSetModi.Location = new System.Drawing.Point(6, 39);
            this.rdSetModi.Name = "rdSetModi";
            this.rdSetModi.Size = new System.Drawing.Size(96, 17);
            this.rdSetModi.TabIndex = 1;
            this.rdSetModi.Text = "Set to Modified";
            this.rdSetModi.UseVisualStyleBackColor = true;
            // 
            // rdSetInBuilt
            // 
            this.rdSetInBuilt.AutoSize = true;
            this.rdSetInBuilt.Checked = true;
            this.rdSetInBuilt.Location = new System.Drawing.Point(6, 16);
            this.rdSetInBuilt.Name = "rdSetInBuilt";
            this.rdSetInBuilt.Size = new System.Drawing.Size(88, 17);
            this.rdSetInBuilt.TabIndex = 0;
            this.rdSetInBuilt.TabStop = true;
            this.rdSetInBuilt.Text = "Set to In-Built";
            this.rdSetInBuilt.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rdModiMain);
            this.groupBox1.Controls.Add(this.rdModiSub);
            this.groupBox1.Location = new System.Drawing.Point(5, 9);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(130, 68);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Modification Type";
            // 
            // rdModiMain
            // 
            this.rdModiMain.AutoSize = true;
            this.rdModiMain.Checked = true;
            this.rdModiMain.Location = new System.Drawing.Point(6, 19);
            this.rdModiMain.Name = "rdModiMain";
            this.rdModiMain.Size = new System.Drawing.Size(117, 17);
            this.rdModiMain.TabIndex = 0;
            this.rdModiMain.TabStop = true;
            this.rdModiMain.Text = "Modify Main Report";
            this.rdModiMain.UseVisualStyleBackColor = true;
            this.rdModiMain.CheckedChanged += new System.EventHandler(this.rdModiMain_CheckedChanged);
            // 
            // rdModiSub
            // 
            this.rdModiSub.AutoSize = true;
            this.rdModiSub.Location = new System.Drawing.Point(6, 42);
            this.rdModiSub.Name = "rdModiSub";
            this.rdModiSub.Size = new System.Drawing.Size(113, 17);
            this.rdModiSub.TabIndex = 1;
            this.rdModiSub.Text = "Modify Sub Report";
            this.rdModiSub.UseVisualStyleBackColor = true;
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(317, 240);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 30);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnModify
            // 
            this.btnModify.Location = new System.Drawing.Point(236, 240);
            this.btnModify.Name = "btnModify";
            this.btnModify.Size = new System.Drawing.Size(75, 30);
            this.btnModify.TabIndex = 3;
            this.btnModify.Text = "Modify";
            this.btnModify.UseVisualStyleBackColor = true;
            this.btnModify.Click += new System.EventHandler(this.btnModify_Click);
            // 
            // listSubRep
            // 
            this.listSubRep.Enabled = false;
            this.listSubRep.FormattingEnabled = true;
            this.listSubRep.Location = new System.Drawing.Point(141, 9);
            this.listSubRep.Name = "listSubRep";
            this.listSubRep.Size = new System.Drawing.Size(251, 225);
            this.listSubRep.TabIndex = 1;
            // 
            // SelectToModify
            // 
            this.AcceptButton = this.btnModify;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(402, 277);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnModify);
            this.Controls.Add(this.listSubRep);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "SelectToModify";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SelectToModify";
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnSetSubRep;
        private System.Windows.Forms.RadioButton rdSetModi;
        private System.Windows.Forms.RadioButton rdSetInBuilt;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rdModiMain;
        private System.Windows.Forms.RadioButton rdModiSub;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnModify;
        private System.Windows.Forms.ListBox listSubRep;
    }
}
