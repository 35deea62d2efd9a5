/*
 * A dialog that opens the layout editor for either the main report or a chosen subreport. The
 * constructor stores the report, its identifiers and the owning ReportViewerDev, and binds the
 * subreport names to the list. The main/sub radio choice decides whether the list and the
 * set-subreport group are enabled. Modify opens a ModifyLayout dialog modally and afterwards
 * copies its reportName back into the viewer.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ReportViewer.BL;
using DevExpress.XtraReports.UI;


namespace ReportViewer
{
    public partial class SelectToModify : Form
    {
        XtraReport xtraReport;
        string reportID;
        ReportViewerDev reportViewer;
        string reportName;
        string entityCode;

        /// <summary>
        /// reportName is passed by ref, but only its value is stored; results reach the caller
        /// through reportViewer.reportName instead.
        /// </summary>
        public SelectToModify(XtraReport xtraReport, System.Collections.IList iList, string reportID,ref string reportName, string entityCode, ReportViewerDev reportViewer)
        {
            InitializeComponent();
            this.xtraReport = xtraReport;
            this.reportID = reportID;
            this.reportName = reportName;
            listSubRep.DataSource = iList;
            this.reportViewer = reportViewer;
            this.entityCode = entityCode;
        }

        

        /// <summary>
        /// Both radios share groupBox1, so this one handler covers switching in either direction.
        /// </summary>
        private void rdModiMain_CheckedChanged(object sender, EventArgs e)
        {
            if (rdModiMain.Checked)
            {
                listSubRep.Enabled = false;
                groupBox2.Enabled = false;
            }
            else
            {
                groupBox2.Enabled = true;
                listSubRep.Enabled = true;
            }
        }

        /// <summary>
        /// Shows a prompt and returns false when no subreport is selected.
        /// </summary>
        private bool plValidSubReport()
        {
            if (listSubRep.SelectedItem == null)
            {
                MessageBox.Show("Please select a Subreport!", "ReportViewer");
                return false;
            }
            return true;
        }

        private void btnModify_Click(object sender, EventArgs e)
        {
            RepXHelper repXHelper = new RepXHelper();
            this.Cursor = Cursors.WaitCursor;
            if (rdModiMain.Checked)
            {
                // ShowDialog blocks until the editor closes; its reportName then replaces the
                // viewer's, and ReportViewerDev.phID and custID become the selected-report values.
                ModifyLayout modifyLayout = new ModifyLayout(xtraReport ,reportID, reportName, entityCode);
                modifyLayout.ShowDialog();
                reportViewer.reportName = modifyLayout.reportName;
                ReportViewerDev.selectedReportPhID = ReportViewerDev.phID;
                ReportViewerDev.selectedReportcustID = ReportViewerDev.custID;
                modifyLayout.Close();
            }
            else
            {
                    // The list uses the default single-selection mode, so the count is 0 or 1, and
                    // 0 shows the prompt.
                    if (listSubRep.SelectedItems.Count == 1)
                    {
                        // The subreport is loaded by its list text together with the main report
                        // name.
                        XtraReport subReport = repXHelper.getSubReportToModify(listSubRep.SelectedItem.ToString(), reportName);
                        ModifyLayout modifyLayout = new ModifyLayout(listSubRep.SelectedItem.ToString(), reportName, reportID,subReport, xtraReport, entityCode);
                        modifyLayout.ShowDialog();
                        // The viewer's name is replaced only when the editor produced one.
                        if (modifyLayout.reportName != null)
                        {
                            reportViewer.reportName = modifyLayout.reportName;
                        }
                        modifyLayout.Close();
                    }
                    else
                    {
                        MessageBox.Show("Please select a report!");
                    }
            }
            this.Cursor = Cursors.Default;

        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnSetSubRep_Click(object sender, EventArgs e)
        {

        }
    }
}
