/*
 * Base class for tests that open the example's StockReport in ReportViewerDev forms and check
 * their preview list and layout grids. Each test first resets the static session identifiers,
 * points local layout caching at a new temp folder and empties the layout tables. A modal dialog
 * is handled by a polling timer that is set up before the click that opens it. Any exception the
 * timer's action throws is collected and rethrown by Click. Database helpers open one connection
 * per statement and bind values by position as @p0, @p1 and so on.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;
using ReportViewer;
using ReportViewer.BL;
using ReportViewerExample;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ReportViewer.Tests
{
    /// <summary>
    /// Opens the example's StockReport in the viewer, as the example host does, on empty layout
    /// tables and a new local layout folder, and drives the forms by their controls' names.
    /// </summary>
    public abstract class ViewerTest : IDisposable
    {
        protected const string ReportId = "ReportViewerExample.StockReport";
        /// <summary>
        /// The GUID in "N" format gives each test instance its own folder, which Dispose deletes
        /// recursively.
        /// </summary>
        protected readonly string folder = Path.Combine(Path.GetTempPath(), "rv-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Holds exceptions thrown inside timer callbacks, which run on the message loop and not in
        /// the test's own call stack.
        /// </summary>
        readonly List<Exception> dialogFailures = new List<Exception>();
        readonly List<Timer> timers = new List<Timer>();
        readonly List<Form> forms = new List<Form>();

        protected ViewerTest()
        {
            // These are static and shared by every viewer, so they are reset per test; StoreLayout
            // writes rows with these same values '1' and '7'.
            ReportViewerDev.phID = "1";
            ReportViewerDev.custID = "7";
            RepXHelper.setLocalReportPath(folder, "Test");
            // Layout rows, which carry RepxMastID, are deleted before RepXMast rows.
            Execute("DELETE FROM RepXSubLayout; DELETE FROM RepXLayout; DELETE FROM RepXEntity; DELETE FROM RepXMast");
        }

        public void Dispose()
        {
            // Timers are disposed before forms, so no pending tick can search for or act on a form
            // that is being disposed.
            timers.ForEach(timer => timer.Dispose());
            forms.ForEach(form => form.Dispose());
            Directory.Delete(folder, true);
        }

        protected static StockReport NewReport()
        {
            return new StockReport { DataSource = Program.createStockTable() };
        }

        protected ReportViewerDev Open(XtraReport report, string entityCode = "")
        {
            ReportViewerDev viewer = new ReportViewerDev(report, entityCode);
            // The form is tracked so that Dispose releases it even when the test fails.
            forms.Add(viewer);
            // Show, not ShowDialog, returns at once so the test can go on to drive the form.
            viewer.Show();
            return viewer;
        }

        protected static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches all descendants; Single throws when no control, or more than one, has the
            // name.
            return (T)parent.Controls.Find(name, true).Single();
        }

        protected static string[] Preview(ReportViewerDev viewer)
        {
            return Find<ListBox>(viewer, "reportPreview").Items.Cast<string>().Select(line => line.Trim()).ToArray();
        }

        protected static string Label(XtraReport report, string name)
        {
            return report.FindControl(name, true).Text;
        }

        /// <summary>
        /// Runs act on the next form of type T to show, such as the modal dialog that a click opens.
        /// </summary>
        protected void WhenShown<T>(Action<T> act) where T : Form
        {
            WhenShown(form => form is T, form => act((T)form));
        }

        void WhenShown(Func<Form, bool> match, Action<Form> act)
        {
            // A Windows Forms timer ticks only while messages are pumped, such as inside the modal
            // loop that a click starts. It polls every 50 ms.
            Timer timer = new Timer { Interval = 50 };
            timers.Add(timer);
            timer.Tick += (sender, e) =>
            {
                // Only visible forms count, and the first match in OpenForms order wins.
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(shown => shown.Visible && match(shown));
                if (form == null)
                {
                    return;
                }
                // Stopping before act makes the handler one-shot, even if act pumps messages and a
                // later tick would fire.
                timer.Stop();
                try
                {
                    act(form);
                }
                catch (Exception ex)
                {
                    dialogFailures.Add(ex);
                    // Closing the form ends its modal loop, so the click that opened it returns
                    // and Click can report the failure.
                    form.Close();
                }
            };
            timer.Start();
        }

        /// <summary>
        /// Types the path into the next file dialog and clicks Open.
        /// </summary>
        protected void WhenFileDialogShown(string path)
        {
            // The dialog's form type is not public, so it is matched by its runtime type name.
            WhenShown(form => form.GetType().FullName == "System.Windows.Forms.CommonDialog+DialogForm", dialog =>
            {
                Label fileNameLabel = dialog.Controls.OfType<Label>().Single(label => label.Text == "File name:");
                // The exact-type check skips classes derived from ComboBox. The nearest box by Top
                // distance wins; for example, with the label at 300 and boxes at 296 and 330, the
                // box at 296 gets the path.
                dialog.Controls.OfType<ComboBox>().Where(box => box.GetType() == typeof(ComboBox))
                    .OrderBy(box => Math.Abs(box.Top - fileNameLabel.Top)).First().Text = path;
                dialog.Controls.OfType<Button>().Single(button => button.Text == "Open").PerformClick();
            });
        }

        /// <summary>
        /// Closes the next message box and keeps its text in messages.
        /// </summary>
        protected void WhenMessageShown(List<string> messages)
        {
            WhenShown(form => form.GetType().FullName == "System.Windows.Forms.MessageBox+MessageBoxForm", box =>
            {
                // The message text is read from the private field msgbox_text through reflection.
                messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                box.Close();
            });
        }

        /// <summary>
        /// Clicks, or double-clicks, the grid row whose LayoutName is layoutName.
        /// </summary>
        protected static void ClickRow(DataGridView grid, string layoutName, bool doubleClick = false)
        {
            // Single throws if no row, or more than one, has the name; a null cell value throws in
            // ToString.
            DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["LayoutName"].Value.ToString() == layoutName);
            grid.CurrentCell = row.Cells["LayoutName"];
            // A single click needs the cell's column and row indexes, while OnDoubleClick takes
            // plain EventArgs.
            EventArgs click = doubleClick ? EventArgs.Empty : new DataGridViewCellEventArgs(grid.CurrentCell.ColumnIndex, row.Index);
            // Invoking the protected On methods makes the grid raise its events as a real click
            // would.
            typeof(DataGridView).GetMethod(doubleClick ? "OnDoubleClick" : "OnCellClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { click });
        }

        protected static string[] LayoutNames(DataGridView grid)
        {
            return grid.Rows.Cast<DataGridViewRow>().Select(row => row.Cells["LayoutName"].Value.ToString()).ToArray();
        }

        /// <summary>
        /// Stores a layout of the report as the database holds it for location 1 and customer 7.
        /// </summary>
        protected static void StoreLayout(string layoutId, string layoutName, XtraReport report, string entityCode = null)
        {
            // The master row is inserted only when absent, so storing several layouts reuses one
            // RepXMast row.
            Execute("INSERT INTO RepXMast (RepXMastId) SELECT @p0 WHERE NOT EXISTS (SELECT 1 FROM RepXMast WHERE RepXMastId = @p0)", ReportId);
            Execute("INSERT INTO RepXLayout (RepXLayoutId, RepxMastID, LayoutName, LayoutObj, PhID, CustID, EntityCode) VALUES (@p0, @p1, @p2, @p3, '1', '7', @p4)",
                layoutId, ReportId, layoutName, LayoutBytes(report), entityCode);
        }

        protected static byte[] LayoutBytes(XtraReport report)
        {
            MemoryStream stream = new MemoryStream();
            // ToArray copies the whole written buffer, whatever the stream's position is after
            // saving.
            report.SaveLayout(stream);
            return stream.ToArray();
        }

        protected static T Titled<T>(T report, string labelName, string text) where T : XtraReport
        {
            report.FindControl(labelName, true).Text = text;
            return report;
        }

        protected string CachedFile(string name)
        {
            // Builds the cache path under folder for the "Test" name passed to setLocalReportPath.
            return Path.Combine(folder, "LocalReport", "DevLayout", "Test", name);
        }

        /// <summary>
        /// Clicks a button; a failure in a dialog that the click opened fails the test.
        /// </summary>
        protected void Click(Control parent, string buttonName)
        {
            Find<Button>(parent, buttonName).PerformClick();
            // PerformClick returns only after any modal dialog it opened has closed, so every
            // failure recorded by then is checked here.
            if (dialogFailures.Count > 0)
            {
                throw new AggregateException(dialogFailures);
            }
        }

        protected static void Execute(string sql, params object[] values)
        {
            Run(sql, values, command => command.ExecuteNonQuery());
        }

        protected static List<object[]> Query(string sql, params object[] values)
        {
            return Run(sql, values, command =>
            {
                List<object[]> rows = new List<object[]>();
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        object[] row = new object[reader.FieldCount];
                        // GetValues fills the array in column order, with DBNull for SQL NULLs.
                        reader.GetValues(row);
                        rows.Add(row);
                    }
                }
                return rows;
            });
        }

        static T Run<T>(string sql, object[] values, Func<SqlCommand, T> run)
        {
            // Each call opens its own connection and disposes it before returning.
            using (SqlConnection connection = new SqlConnection(ConfigurationManager.ConnectionStrings["ReportViewer"].ConnectionString))
            {
                connection.Open();
                SqlCommand command = new SqlCommand(sql, connection);
                for (int i = 0; i < values.Length; i++)
                {
                    // The values bind by position, so values[0] becomes @p0. A null becomes
                    // DBNull.Value so that SQL NULL is sent, as for a null entityCode in
                    // StoreLayout.
                    command.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
                }
                return run(command);
            }
        }
    }
}
