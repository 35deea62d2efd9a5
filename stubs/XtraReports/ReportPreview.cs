// Stand-in for the XtraReports print preview (no rendering engine here): lists the visible bands
// and their visible labels' text, subreports included, top to bottom.
using System.Windows.Forms;

namespace DevExpress.XtraReports.UI
{
    public class ReportPreview : ListBox
    {
        public void ShowReport(XtraReport report)
        {
            Items.Clear();
            addBands(report, string.Empty);
        }

        void addBands(XtraReport report, string indent)
        {
            foreach (Band band in report.Bands.GetSortedBands())
            {
                addControl(band, indent);
            }
        }

        void addControl(XRControl control, string indent)
        {
            if (!control.Visible)
            {
                return;
            }
            if (control is Band)
            {
                Items.Add(indent + "[" + control.Name + "]");
            }
            else if (control is XRLabel)
            {
                Items.Add(indent + "  " + control.Text);
            }
            else if (control is XRSubreport subreport && subreport.ReportSource != null)
            {
                addBands(subreport.ReportSource, indent + "    ");
            }
            foreach (XRControl child in control)
            {
                addControl(child, indent);
            }
        }
    }
}
