using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ReportViewer.BL;
using DevExpress.XtraReports.UI;

namespace ReportViewer
{
    /// <summary>
    /// Shows the host's report in its default layout, and lets the user pick another layout,
    /// modify and save it, sort and group it, and suppress its bands.
    /// </summary>
    public partial class ReportViewerDev : Form
    {
        /// <summary>
        /// The signed-in user's location and customer, set by the host before it opens the viewer.
        /// </summary>
        public static string phID, custID;

        /// <summary>
        /// The location and customer of the layout in view.
        /// </summary>
        public static string selectedReportPhID, selectedReportcustID;

        /// <summary>
        /// The layout in view; "In-Built" for the compiled one.
        /// </summary>
        public string reportName;

        XtraReport xtraReport;
        string entityCode;
        RepXMast repXMast = new RepXMast();
        RepXHelper repXHelper = new RepXHelper();

        public ReportViewerDev(XtraReport xtraReport, string entityCode)
        {
            InitializeComponent();
            this.xtraReport = xtraReport;
            this.entityCode = entityCode ?? string.Empty;
            selectedReportPhID = phID;
            selectedReportcustID = custID;

            string layoutId, phIDasPerDB;
            if (!repXMast.getDefaultMainReport(xtraReport, this.entityCode, out reportName, out layoutId, out phIDasPerDB))
            {
                repXMast.getReportFromDB(xtraReport, layoutId);
            }
            if (reportName == string.Empty)
            {
                reportName = "In-Built";
            }
            loadSubReports(phIDasPerDB);
        }

        /// <summary>
        /// The subreports in the top-level bands and in the detail bands of the detail reports.
        /// </summary>
        private List<XRSubreport> getSubReports()
        {
            List<Band> bands = xtraReport.Bands.ToList();
            foreach (DetailReportBand detailReport in xtraReport.Bands.OfType<DetailReportBand>())
            {
                bands.AddRange(detailReport.Bands.OfType<DetailBand>());
            }
            return bands.SelectMany(band => band.Controls).OfType<XRSubreport>().ToList();
        }

        /// <summary>
        /// Gives each subreport its layout saved with reportName, then shows the report again.
        /// </summary>
        private void loadSubReports(string phIDasPerDB)
        {
            foreach (XRSubreport subreport in getSubReports())
            {
                subreport.ReportSource = repXHelper.getSubReport(xtraReport, subreport.ReportSource, reportName, phIDasPerDB);
            }
            reportPreview.ShowReport(xtraReport);
        }

        private void btnLayout_Click(object sender, EventArgs e)
        {
            SelectLayout selectLayout = new SelectLayout(xtraReport.GetType().FullName, reportName, entityCode);
            if (selectLayout.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            string phIDasPerDB = selectedReportPhID;
            string currLayout;
            // A browsed file's name comes without its extension.
            if (File.Exists(selectLayout.reportName + ".repx"))
            {
                xtraReport.LoadLayout(selectLayout.reportName + ".repx");
            }
            else if (selectLayout.reportName == "In-Built")
            {
                XtraReport inBuiltReport = (XtraReport)Activator.CreateInstance(xtraReport.GetType());
                inBuiltReport.DataSource = xtraReport.DataSource;
                xtraReport = inBuiltReport;
            }
            else if (!repXMast.getReportNameUsingLayoutID(xtraReport, out currLayout, selectLayout.layoutID, out phIDasPerDB, entityCode))
            {
                repXMast.getReportFromDB(xtraReport, selectLayout.layoutID);
            }
            reportName = selectLayout.reportName;
            loadSubReports(phIDasPerDB);
        }

        private void btnModify_Click(object sender, EventArgs e)
        {
            List<string> subReportNames = getSubReports().Select(subreport => subreport.ReportSource.GetType().FullName).ToList();
            SelectToModify selectToModify = new SelectToModify(xtraReport, subReportNames, xtraReport.GetType().FullName, ref reportName, entityCode, this);
            selectToModify.ShowDialog();
            loadSubReports(selectedReportPhID);
        }

        private void btnOrdering_Click(object sender, EventArgs e)
        {
            DataTable table = xtraReport.DataSource as DataTable;
            string[] fieldsArray = table == null ? new string[0] : table.Columns.Cast<DataColumn>().Select(column => column.ColumnName).ToArray();
            Ordering ordering = new Ordering(fieldsArray, xtraReport);
            ordering.ShowDialog();
            reportPreview.ShowReport(xtraReport);
        }

        private void btnSuppress_Click(object sender, EventArgs e)
        {
            SupressBand supressBand = new SupressBand(xtraReport);
            if (supressBand.ShowDialog() == DialogResult.OK)
            {
                supressBand.setBandVisibility();
            }
            reportPreview.ShowReport(xtraReport);
        }
    }
}
