/*
 * Builds the report layout entirely in constructors, and each StockReport creates its own
 * instances of the two subreport classes. The viewer looks for subreports only in top-level bands
 * and in detail bands inside detail reports, and both places a subreport sits here are covered by
 * that scan.
 */
using DevExpress.XtraReports.UI;

namespace ReportViewerExample
{
    /// <summary>
    /// The host's stock report with its compiled (In-Built) layout: titles, a group on Category,
    /// the items sorted by Item with their movements, the notes and the printed-by footer.
    /// </summary>
    public class StockReport : XtraReport
    {
        /// <summary>
        /// The viewer restores the In-Built layout by calling this parameterless constructor
        /// through Activator.CreateInstance and then copying the data source over. Every part of
        /// the compiled layout must therefore be set up here, not after construction.
        /// </summary>
        public StockReport()
        {
            ReportHeaderBand reportHeader = new ReportHeaderBand { Name = "ReportHeader" };
            reportHeader.Controls.Add(new XRLabel { Name = "xrRepTitle", Text = "Stock Report" });
            reportHeader.Controls.Add(new XRLabel { Name = "xrRepSubTitle", Text = "All locations" });

            GroupHeaderBand groupHeader = new GroupHeaderBand { Name = "GroupHeader1" };
            // Groups rows by Category in ascending order. With the example table, the Fasteners
            // group comes before Tools.
            groupHeader.GroupFields.Add(new GroupField("Category", XRColumnSortOrder.Ascending));
            groupHeader.Controls.Add(new XRLabel { Name = "xrCategory", Text = "[Category]" });

            DetailBand detail = new DetailBand { Name = "Detail" };
            // Within a group, rows are ordered by Item, so under Fasteners, Bolt M8 prints before
            // Nut M8.
            detail.SortFields.Add(new GroupField("Item", XRColumnSortOrder.Ascending));
            detail.Controls.Add(new XRLabel { Name = "xrItem", Text = "[Item] [Qty]" });
            // The viewer lists this subreport by its class's full name in the Modify dialog. It
            // also replaces ReportSource with the layout loaded for the selected report name.
            detail.Controls.Add(new XRSubreport { Name = "xrMovements", ReportSource = new StockMovementReport() });

            DetailReportBand detailReport = new DetailReportBand { Name = "DetailReport" };
            DetailBand notesDetail = new DetailBand { Name = "DetailNotes" };
            notesDetail.Controls.Add(new XRSubreport { Name = "xrNotes", ReportSource = new StockNotesReport() });
            detailReport.Bands.Add(notesDetail);

            ReportFooterBand reportFooter = new ReportFooterBand { Name = "ReportFooter" };
            reportFooter.Controls.Add(new XRLabel { Name = "xrPrintedBy", Text = "Printed by" });
            reportFooter.Controls.Add(new XRLabel { Name = "xrPrintedAt", Text = "Printed at" });
            reportFooter.Controls.Add(new XRLabel { Name = "xrPrintedDt", Text = "Printed on" });

            Bands.AddRange(new Band[] { reportHeader, groupHeader, detail, detailReport, reportFooter });
            // Evaluates to each row's Category, the same value the group header groups on.
            CalculatedFields.Add(new CalculatedField { Name = "calcGroupHeader1", Expression = "[Category]" });
        }
    }

    /// <summary>
    /// Subreport of the detail band: an item's stock movements.
    /// </summary>
    public class StockMovementReport : XtraReport
    {
        public StockMovementReport()
        {
            DetailBand detail = new DetailBand { Name = "Detail" };
            detail.Controls.Add(new XRLabel { Name = "xrMovement", Text = "Movements" });
            Bands.Add(detail);
        }
    }

    /// <summary>
    /// Subreport of the detail report: the stock notes.
    /// </summary>
    public class StockNotesReport : XtraReport
    {
        public StockNotesReport()
        {
            DetailBand detail = new DetailBand { Name = "Detail" };
            detail.Controls.Add(new XRLabel { Name = "xrNote", Text = "Notes" });
            Bands.Add(detail);
        }
    }
}
