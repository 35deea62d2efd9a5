/*
 * Edits an XtraReport through a dialog. Load copies each band's visibility into the checked list,
 * the header title and subtitle label texts into the text boxes, and the footer printed-by,
 * printed-at and printed-date label visibility into the check boxes. setBandVisibility copies
 * those controls back onto the same report. Closing the dialog changes nothing by itself, and OK
 * only sets DialogResult, which ends ShowDialog.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ReportViewer.BL;
using DevExpress.XtraReports.UI;

namespace ReportViewer
{
    public partial class SupressBand : Form
    {
        /// <summary>
        /// The report is edited in place; Load and setBandVisibility both work on this same
        /// instance.
        /// </summary>
        private XtraReport xtraReport;

        public SupressBand(XtraReport xtraReport)
        {
            InitializeComponent();
            this.xtraReport = xtraReport;
        }

        private void SupressBand_Load(object sender, EventArgs e)
        {
            // Items follow band order and each item's text is the band name, which
            // setBandVisibility uses to find the band again.
            for (int i = 0; i < xtraReport.Bands.Count; i++)
            {
                string bandName = xtraReport.Bands[i].Name;
                chkListReportBands.Items.Add(bandName, xtraReport.Bands[bandName].Visible);
            }

            // GetBandByType returns null when there is no such band, so reports without a header
            // or footer skip that section.
            ReportHeaderBand rHeaderBand = xtraReport.Bands.GetBandByType(typeof(ReportHeaderBand)) as ReportHeaderBand;
            if (rHeaderBand != null)
            {
                foreach (XRControl ctrl in rHeaderBand.Controls)
                {
                    // Only controls whose type is exactly XRLabel count, and names are compared
                    // case-insensitively, so xrRepTitle and XRREPTITLE both match.
                    if (ctrl.GetType() == typeof(XRLabel))
                    {
                        if (ctrl.Name.ToLower() == "xrreptitle")
                        {
                            txtRepTitle.Text = ctrl.Text;
                        }
                        else if (ctrl.Name.ToLower() == "xrrepsubtitle")
                        {
                            txtRepSubTitle.Text = ctrl.Text;
                        }
                    }
                }
            }

            ReportFooterBand rFooterBand = xtraReport.Bands.GetBandByType(typeof(ReportFooterBand)) as ReportFooterBand;
            if (rFooterBand != null)
            {
                foreach (XRControl ctrl in rFooterBand.Controls)
                {
                    if (ctrl.GetType() == typeof(XRLabel))
                    {
                        if (ctrl.Name.ToLower() == "xrprintedby")
                        {
                            chkPrintedByReqd.Checked = ctrl.Visible;
                        }
                        else if (ctrl.Name.ToLower() == "xrprintedat")
                        {
                            chkPrintedAt.Checked = ctrl.Visible;
                        }
                        else if (ctrl.Name.ToLower() == "xrprinteddt")
                        {
                            chkPrintDateReqd.Checked = ctrl.Visible;
                        }
                    }
                }
            }
        }


        internal void setBandVisibility()
        {
            // Every listed band gets Visible from its check box, so an unchecked item hides the
            // whole band.
            for (int i = 0; i < chkListReportBands.Items.Count; i++)
            {
                string bandName = chkListReportBands.Items[i].ToString();
                // Only Checked counts as visible; an Indeterminate state hides the band.
                if (chkListReportBands.GetItemCheckState(i) == CheckState.Checked)
                {
                    xtraReport.Bands[bandName].Visible = true;
                }
                else
                {
                    xtraReport.Bands[bandName].Visible = false;
                }
            }

            ReportHeaderBand rHeaderBand = xtraReport.Bands.GetBandByType(typeof(ReportHeaderBand)) as ReportHeaderBand;
            if (rHeaderBand != null)
            {
                foreach (XRControl ctrl in rHeaderBand.Controls)
                {
                    if (ctrl.GetType() == typeof(XRLabel))
                    {
                        if (ctrl.Name.ToLower() == "xrreptitle")
                        {
                            // Texts are written back even when unchanged, replacing anything set
                            // on the labels since Load.
                            ctrl.Text = txtRepTitle.Text;
                        }
                        else if (ctrl.Name.ToLower() == "xrrepsubtitle")
                        {
                            ctrl.Text = txtRepSubTitle.Text;
                        }
                    }
                }
            }

            ReportFooterBand rFooterBand = xtraReport.Bands.GetBandByType(typeof(ReportFooterBand)) as ReportFooterBand;
            if (rFooterBand != null)
            {
                foreach (XRControl ctrl in rFooterBand.Controls)
                {
                    if (ctrl.GetType() == typeof(XRLabel))
                    {
                        if (ctrl.Name.ToLower() == "xrprintedby")
                        {
                            // A footer label that is absent simply leaves its check box with no
                            // effect.
                            ctrl.Visible = chkPrintedByReqd.Checked;
                        }
                        else if (ctrl.Name.ToLower() == "xrprintedat")
                        {
                            ctrl.Visible = chkPrintedAt.Checked;
                        }
                        else if (ctrl.Name.ToLower() == "xrprinteddt")
                        {
                            ctrl.Visible = chkPrintDateReqd.Checked;
                        }
                    }
                }
            }
        }


        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing a modal form leaves DialogResult as Cancel, which tells the caller the two
            // buttons apart.
            this.Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Nothing is applied to the report here; the caller runs setBandVisibility after
            // seeing OK.
            this.DialogResult = DialogResult.OK;
        }
    }
}
