/*
 * A dialog that lets the user pick a report layout, either from a grid of stored layouts or from a
 * .repx file on disk, and hands the choice back through the public reportName and layoutID fields.
 * The constructor loads the layouts for the given report and entity through RepXHelper, hides the
 * id columns, and preselects the row whose LayoutName matches the name passed in. Clicking or
 * double-clicking a row copies its name and layout id into those fields and writes its PhID and
 * CustID into static fields on ReportViewerDev. Browsing instead sets reportName to the chosen
 * file path. OK and double-click close the dialog with DialogResult.OK only when reportName is not
 * empty.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ReportViewer.BL;

namespace ReportViewer
{
    public partial class SelectLayout : Form
    {

        #region ========== Data Member Declarations ==========

        /// <summary>
        /// Shared helper used both to load the layout list and to store the default layout.
        /// </summary>
        RepXHelper repXHelper = new RepXHelper();

        /// <summary>
        /// Read by the caller after the dialog returns OK; it stays empty until a row matches or is
        /// picked, which keeps plValidate returning false.
        /// </summary>
        public string reportName = string.Empty;
        public string layoutID = string.Empty;
        /// <summary>
        /// Holds the name passed to the constructor and is used only to find the row to preselect.
        /// </summary>
        string defaultReport;
        string reportId = string.Empty;
        string entityCode;

        #endregion

        #region ========== Public Methods ==========

        public SelectLayout(string reportId, string reportName, string entityCode)
        {
            InitializeComponent();

            // Only the first table is bound, and the columns named below must exist in it.
            DataSet ds = repXHelper.getReportListByID(reportId, entityCode);

            gridReportList.DataSource = ds.Tables[0];
            gridReportList.Columns["RepXLayoutId"].Visible = false;
            gridReportList.Columns["CustID"].Visible = false;
            gridReportList.Columns["PhID"].Width = 73;
            gridReportList.Columns["LayoutName"].Width = 200;
            gridReportList.Columns["PhID"].HeaderText = "Location";
            gridReportList.Columns["LayoutName"].HeaderText = "Name";

            defaultReport = reportName;
            this.reportId = reportId;
            this.entityCode = entityCode;

            // Selects the first row whose LayoutName equals the passed name exactly and
            // case-sensitively; for rows "invoice" and "Invoice" and a passed "Invoice", the
            // second row is chosen. With no match, reportName and layoutID stay empty.
            foreach (DataGridViewRow dgVr in gridReportList.Rows)
            {
                if (dgVr.Cells["LayoutName"].Value.ToString() == defaultReport)
                {
                    gridReportList.CurrentCell = dgVr.Cells["LayoutName"];
                    this.reportName = defaultReport;
                    layoutID = dgVr.Cells["RepXLayoutId"].Value.ToString();
                    break;

                }
            }
        }

        #endregion
        
        #region ========== Event Methods ==========

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it; when validation fails the dialog
            // stays open without any message.
            if(plValidate())
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Only checks that some name is set; it does not check that the layout or file exists.
        /// </summary>
        private bool plValidate()
        {
            if (string.IsNullOrEmpty(reportName))
            {
                return false;
            }

            return true;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // The radio switches to file mode before the picker opens, so it stays checked even if
            // the user cancels.
            rdFromFile.Checked = true;

            OpenFileDialog open = new OpenFileDialog();
            open.Filter = "RepX Files | *.repx|All Files | *.*";
            open.Multiselect = false;
            if (open.ShowDialog() == DialogResult.OK)
            {
                // Removes a trailing .repx in any case, so "Sales.REPX" becomes "Sales", while
                // other extensions are kept; layoutID keeps its previous value.
                reportName = Regex.Replace(open.FileName, @"\.repx$", "", RegexOptions.IgnoreCase);
                txtBrowseFile.Text = reportName;
            }

            
        }

        private void btnSetAsDefault_Click(object sender, EventArgs e)
        {
            // A default is refused only when From File is checked and a path is filled in;
            // otherwise the current grid row's layout id becomes the default for this report and
            // entity.
            if (rdFromFile.Checked && txtBrowseFile.Text.Trim().Length>0)
            {
                MessageBox.Show("This file can't set as default!", "Message");
                return;
            }
            repXHelper.setAsDafaultReport(gridReportList.Rows[gridReportList.CurrentRow.Index].Cells["RepXLayoutID"].Value.ToString(), reportId, entityCode);
        }

        private void gridReportList_DoubleClick(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            // Copies the current row's values, then validates and closes as OK does.
            ReportViewerDev.selectedReportPhID = gridReportList["PhID", gridReportList.CurrentRow.Index].Value.ToString();
            ReportViewerDev.selectedReportcustID = gridReportList["CustID", gridReportList.CurrentRow.Index].Value.ToString();
            this.reportName = gridReportList.Rows[gridReportList.CurrentRow.Index].Cells["LayoutName"].Value.ToString();
            this.layoutID = gridReportList.Rows[gridReportList.CurrentRow.Index].Cells["RepXLayoutId"].Value.ToString();
            rdSelectReport.Checked = true;
            if (plValidate())
            {
                this.DialogResult = DialogResult.OK;
            }
            this.Cursor = Cursors.Default;
        }

        private void gridReportList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks report a RowIndex of -1 and are skipped; PhID and CustID are read at
            // e.RowIndex, while the name and id are read from the current row.
            if (e.RowIndex >= 0)
            {
                ReportViewerDev.selectedReportPhID = gridReportList["PhID", e.RowIndex].Value.ToString();
                ReportViewerDev.selectedReportcustID = gridReportList["CustID", e.RowIndex].Value.ToString();
                this.reportName = gridReportList.Rows[gridReportList.CurrentRow.Index].Cells["LayoutName"].Value.ToString();
                this.layoutID = gridReportList.Rows[gridReportList.CurrentRow.Index].Cells["RepXLayoutId"].Value.ToString();
                rdSelectReport.Checked = true;
                
            }
        } 

        #endregion
    }
}
