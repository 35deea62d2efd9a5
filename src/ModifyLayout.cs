/*
 * Opens either the main report or one of its subreports in the design panel. On Save it stores the
 * edited layout under the typed name through RepXHelper, and refuses a name that RepXHelper
 * reports as built-in. The constructor used sets the mode, and subreport mode also keeps the main
 * report and the incoming layout name so that both go into the subreport save.
 */
using System;
using System.Windows.Forms;
using ReportViewer.BL;
using DevExpress.XtraReports.UI;

namespace ReportViewer
{
    /// <summary>
    /// Edits the main report, or one of its subreports, in the design panel and saves it under a
    /// layout name.
    /// </summary>
    public partial class ModifyLayout : Form
    {
        /// <summary>
        /// The saved layout's name. For a subreport it stays null until the subreport is saved.
        /// </summary>
        public string reportName;

        RepXHelper repXHelper = new RepXHelper();
        XtraReport xtraReport;
        /// <summary>
        /// Null in main-report mode. btnSave_Click uses this to choose between saving the main
        /// layout and saving the subreport layout.
        /// </summary>
        XtraReport subReport;
        string reportID;
        string subRepID;
        string defaultReport;
        string entityCode;

        public ModifyLayout(XtraReport xtraReport, string reportID, string reportName, string entityCode)
        {
            InitializeComponent();
            this.xtraReport = xtraReport;
            this.reportID = reportID;
            this.reportName = reportName;
            this.entityCode = entityCode;
            designPanel.OpenReport(xtraReport);
            txtLayoutName.Text = reportName;
        }

        /// <summary>
        /// The incoming name is kept as defaultReport for saveSubLayout and also pre-fills the text
        /// box.
        /// </summary>
        public ModifyLayout(string subRepID, string reportName, string reportID, XtraReport subReport, XtraReport mainReport, string entityCode)
        {
            InitializeComponent();
            this.subRepID = subRepID;
            this.defaultReport = reportName;
            this.reportID = reportID;
            this.subReport = subReport;
            this.xtraReport = mainReport;
            this.entityCode = entityCode;
            designPanel.OpenReport(subReport);
            txtLayoutName.Text = reportName;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Only outer spaces are removed, so an empty name still goes on to the check and the
            // save.
            string layoutName = txtLayoutName.Text.Trim();
            bool isSubReport = subReport != null;
            // The check uses the subreport's ID in subreport mode and the report's ID otherwise.
            if (repXHelper.isInBuiltReport(layoutName, isSubReport ? subRepID : reportID, isSubReport))
            {
                MessageBox.Show("A built-in layout can't be overwritten, save it under another name!", "ReportViewer");
                return;
            }

            bool saved = isSubReport
                ? repXHelper.saveSubLayout(subReport, subRepID, reportID, xtraReport, layoutName, defaultReport, entityCode)
                : repXHelper.saveLayout(xtraReport, layoutName, reportID, entityCode);
            if (saved)
            {
                reportName = layoutName;
                // Setting DialogResult on a modal form closes it with OK. When the save fails, the
                // form stays open with the typed text unchanged.
                this.DialogResult = DialogResult.OK;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
