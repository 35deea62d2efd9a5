/*
 * Each test opens a stock report in a ReportViewerDev, queues the band dialog's steps with
 * WhenShown, clicks the viewer button that shows that dialog, then checks the changed report
 * object and the viewer's preview. The preview lists visible bands as [Name] and skips every
 * hidden control along with its children. The last test shows that a refused OK applies none of
 * the dialog's settings.
 */
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;
using ReportViewerExample;
using Xunit;

namespace ReportViewer.Tests
{
    public class BandTests : ViewerTest
    {
        [Fact]
        public void SuppressHidesUncheckedBandsAndSetsTitlesAndFooterLabels()
        {
            StockReport report = NewReport();
            ReportViewerDev viewer = Open(report);
            WhenShown<SupressBand>(dialog =>
            {
                CheckedListBox bands = Find<CheckedListBox>(dialog, "chkListReportBands");
                // IndexOf matches the string against the list items, so the band names must be
                // held as plain strings; a missing name gives -1, and SetItemChecked then throws.
                bands.SetItemChecked(bands.Items.IndexOf("GroupHeader1"), false);
                Find<TextBox>(dialog, "txtRepTitle").Text = "Stock by location";
                Find<CheckBox>(dialog, "chkPrintedByReqd").Checked = false;
                Click(dialog, "btnOK");
            });
            Click(viewer, "btnSuppress");

            Assert.False(report.Bands["GroupHeader1"].Visible);
            Assert.True(report.Bands["Detail"].Visible);
            Assert.Equal("Stock by location", Label(report, "xrRepTitle"));
            // Deep search is needed because labels sit inside bands; without it FindControl
            // compares only band names and gives null.
            Assert.False(report.FindControl("xrPrintedBy", true).Visible);
            Assert.True(report.FindControl("xrPrintedAt", true).Visible);
            Assert.DoesNotContain("[GroupHeader1]", Preview(viewer));
            Assert.Contains("Stock by location", Preview(viewer));
        }

        [Fact]
        public void OrderingSortsTheDetailRegroupsAGroupAndAppliesBandsAndTitles()
        {
            StockReport report = NewReport();
            ReportViewerDev viewer = Open(report);
            WhenShown<Ordering>(dialog =>
            {
                // The new row is appended after the report's existing Item sort, so the detail
                // ends with Item Ascending and then Qty Descending.
                Find<DataGridView>(dialog, "gridRecords").Rows.Add("Qty", "Descending");
                Find<ListView>(dialog, "listGroupHeaders").Items[0].Selected = true;
                Panel groupPanel = Find<Panel>(dialog, "pnlGroupHeader1");
                // The two combo boxes are taken in Controls order, the field first and the sort
                // order second, which turns the group into Item Descending.
                ComboBox[] boxes = groupPanel.Controls.OfType<ComboBox>().ToArray();
                boxes[0].SelectedItem = "Item";
                boxes[1].SelectedItem = "Descending";
                // Single throws unless the panel holds exactly one check box; checking it is what
                // hides GroupHeader1 in the checks below.
                groupPanel.Controls.OfType<CheckBox>().Single().Checked = true;
                CheckedListBox bands = Find<CheckedListBox>(dialog, "chkListReportBands");
                bands.SetItemChecked(bands.Items.IndexOf("ReportFooter"), false);
                Find<TextBox>(dialog, "txtRepSubTitle").Text = "Main store";
                Click(dialog, "btnOK");
            });
            Click(viewer, "btnOrdering");

            Assert.Equal(new[] { "Item Ascending", "Qty Descending" }, ((DetailBand)report.Bands["Detail"]).SortFields.Select(field => field.FieldName + " " + field.SortOrder));
            GroupHeaderBand groupHeader = (GroupHeaderBand)report.Bands["GroupHeader1"];
            Assert.Equal(new[] { "Item Descending" }, groupHeader.GroupFields.Select(field => field.FieldName + " " + field.SortOrder));
            Assert.False(groupHeader.Visible);
            // Regrouping also leaves a calculated field named calc plus the band name, here
            // calcGroupHeader1 with the expression [Item].
            Assert.Equal("[Item]", report.CalculatedFields.Single(field => field.Name == "calcGroupHeader1").Expression);
            Assert.False(report.Bands["ReportFooter"].Visible);
            Assert.Equal("Main store", Label(report, "xrRepSubTitle"));
            Assert.DoesNotContain("Printed by", Preview(viewer));
        }

        [Fact]
        public void OrderingRefusesOkWhileARowHasNoFieldAndChangesNothing()
        {
            StockReport report = NewReport();
            ReportViewerDev viewer = Open(report);
            WhenShown<Ordering>(dialog =>
            {
                // Rows.Add with no values leaves the new row's field empty, which is why OK is
                // refused; the suppress box set next shows that nothing is applied either.
                Find<DataGridView>(dialog, "gridRecords").Rows.Add();
                Find<CheckBox>(dialog, "chkSuppressDetail").Checked = true;
                Click(dialog, "btnOK");
                Assert.True(dialog.Visible);
                dialog.Close();
            });
            Click(viewer, "btnOrdering");

            Assert.Equal("Item", ((DetailBand)report.Bands["Detail"]).SortFields.Single().FieldName);
            Assert.True(report.Bands["Detail"].Visible);
        }
    }
}
