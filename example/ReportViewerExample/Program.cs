using System;
using System.Data;
using System.Windows.Forms;
using ReportViewer;
using ReportViewer.BL;

namespace ReportViewerExample
{
    /// <summary>
    /// A host program: it signs the user in, points the layout cache at its own folder and opens
    /// its stock report in the viewer. Arguments: [phID] [custID] [entity].
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            ReportViewerDev.phID = args.Length > 0 ? args[0] : "1";
            ReportViewerDev.custID = args.Length > 1 ? args[1] : "1";
            string entityCode = args.Length > 2 ? args[2] : string.Empty;
            RepXHelper.setLocalReportPath(Application.StartupPath, "Example");

            Application.EnableVisualStyles();
            StockReport report = new StockReport();
            report.DataSource = createStockTable();
            Application.Run(new ReportViewerDev(report, entityCode));
        }

        public static DataTable createStockTable()
        {
            DataTable table = new DataTable("Stock");
            table.Columns.Add("Category");
            table.Columns.Add("Item");
            table.Columns.Add("Qty", typeof(int));
            table.Rows.Add("Fasteners", "Bolt M8", 120);
            table.Rows.Add("Fasteners", "Nut M8", 300);
            table.Rows.Add("Tools", "Spanner 13", 8);
            return table;
        }
    }
}
