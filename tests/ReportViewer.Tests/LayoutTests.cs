/*
 * Tests how the viewer stores, picks and edits report layouts, which are held as rows in the
 * RepXMast, RepXLayout, RepXSubLayout and RepXEntity tables and as .repx files in a local cache.
 * Each test seeds layouts with StoreLayout or SQL and opens a StockReport. It then drives the
 * layout dialogs through handlers queued with WhenShown ahead of the click that shows them.
 * Finally it checks viewer.reportName, the preview, the tables and the cache. Cache files are
 * named from the class, the layout name, CustID and PhID, with ~entity added for an entity, as in
 * ReportId_Weekly_7_1~E1.repx.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;
using ReportViewer.BL;
using ReportViewerExample;
using Xunit;

namespace ReportViewer.Tests
{
    public class LayoutTests : ViewerTest
    {
        /// <summary>
        /// These are the full class names of the two subreports; they are stored as
        /// RepXSubClassName and begin the subreports' cache file names.
        /// </summary>
        const string MovementReportId = "ReportViewerExample.StockMovementReport";
        const string NotesReportId = "ReportViewerExample.StockNotesReport";

        [Fact]
        public void OpeningLoadsTheDefaultLayoutAndItsSubreportFromTheDatabaseThenFromTheCache()
        {
            StoreLayout("L1", "Weekly", Titled(new StockReport(), "xrRepTitle", "Weekly stock"));
            // Pointing the master row at L1 makes Weekly the default that opening loads.
            Execute("UPDATE RepXMast SET CurLayoutId = 'L1'");
            // The subreport row hangs off L1 through RepxLayoutId and shares its layout name; its
            // CustID 7 and PhID 1 give the _7_1 in the cache names checked below.
            Execute("INSERT INTO RepXSubLayout (RepXSubLayoutId, RepXSubClassName, LayoutName, LayoutObj, RepxLayoutId, PhID, CustID) VALUES ('S1', @p0, 'Weekly', @p1, 'L1', '1', '7')",
                MovementReportId, LayoutBytes(Titled(new StockMovementReport(), "xrMovement", "Weekly movements")));

            ReportViewerDev viewer = Open(NewReport());

            Assert.Equal("Weekly", viewer.reportName);
            Assert.Contains("Weekly stock", Preview(viewer));
            Assert.Contains("Weekly movements", Preview(viewer));
            Assert.True(File.Exists(CachedFile(ReportId + "_Weekly_7_1.repx")));
            Assert.True(File.Exists(CachedFile(MovementReportId + "_Weekly_7_1.repx")));

            // With both stored layouts nulled, the second open can only find the two titles in the
            // cache files the first open wrote.
            Execute("UPDATE RepXLayout SET LayoutObj = NULL; UPDATE RepXSubLayout SET LayoutObj = NULL");
            string[] again = Preview(Open(NewReport()));
            Assert.Contains("Weekly stock", again);
            Assert.Contains("Weekly movements", again);
        }

        [Fact]
        public void OpeningWithAnEntityUsesTheEntityDefaultAndItsOwnCacheFile()
        {
            StoreLayout("L1", "Weekly", Titled(new StockReport(), "xrRepTitle", "Weekly stock"));
            StoreLayout("L2", "Branch", Titled(new StockReport(), "xrRepTitle", "Branch stock"), "E1");
            Execute("UPDATE RepXMast SET CurLayoutId = 'L1'");
            // This row gives entity E1 its own default, L2, in place of the master's L1.
            Execute("INSERT INTO RepXEntity (RepXEntityId, RepXMastId, EntityCode, DefLayoutID) VALUES ('X1', @p0, 'E1', 'L2')", ReportId);

            ReportViewerDev viewer = Open(NewReport(), "E1");

            Assert.Equal("Branch", viewer.reportName);
            Assert.Contains("Branch stock", Preview(viewer));
            // The ~E1 suffix keeps the entity's cache file apart from the entity-free one for a
            // layout of the same name.
            Assert.True(File.Exists(CachedFile(ReportId + "_Branch_7_1~E1.repx")));
            // E2 has no RepXEntity row, and its preview shows the compiled report's Stock Report
            // title.
            Assert.Contains("Stock Report", Preview(Open(NewReport(), "E2")));
        }

        [Fact]
        public void PickingASavedLayoutShowsIt()
        {
            StoreLayout("L1", "Weekly", Titled(new StockReport(), "xrRepTitle", "Weekly stock"));
            StoreLayout("L2", "Monthly", Titled(new StockReport(), "xrRepTitle", "Monthly stock"));
            Execute("UPDATE RepXMast SET CurLayoutId = 'L1'");
            ReportViewerDev viewer = Open(NewReport());
            WhenShown<SelectLayout>(dialog =>
            {
                DataGridView grid = Find<DataGridView>(dialog, "gridReportList");
                // Stored layouts come first, in the order they were stored, with In-Built last,
                // and the current row starts on the default.
                Assert.Equal(new[] { "Weekly", "Monthly", "In-Built" }, LayoutNames(grid));
                Assert.Equal("Weekly", grid.CurrentRow.Cells["LayoutName"].Value);
                ClickRow(grid, "Monthly");
                Click(dialog, "btnOK");
            });
            Click(viewer, "btnLayout");

            Assert.Equal("Monthly", viewer.reportName);
            Assert.Contains("Monthly stock", Preview(viewer));
        }

        [Fact]
        public void OkIsRefusedUntilALayoutIsPickedAndInBuiltGivesTheCompiledLayout()
        {
            StoreLayout("L1", "Weekly", Titled(new StockReport(), "xrRepTitle", "Weekly stock"));
            Execute("UPDATE RepXMast SET CurLayoutId = 'L1'");
            ReportViewerDev viewer = Open(NewReport());
            // With the stored rows deleted after opening, the first OK comes before any row is
            // picked and leaves the dialog open.
            Execute("DELETE FROM RepXLayout");
            WhenShown<SelectLayout>(dialog =>
            {
                Click(dialog, "btnOK");
                Assert.True(dialog.Visible);
                // No OK follows, so picking In-Built this way is what accepts the dialog, as the
                // assertions after the click expect.
                ClickRow(Find<DataGridView>(dialog, "gridReportList"), "In-Built", true);
            });
            Click(viewer, "btnLayout");

            Assert.Equal("In-Built", viewer.reportName);
            Assert.Contains("Stock Report", Preview(viewer));
        }

        [Fact]
        public void ABrowsedLayoutFileIsShown()
        {
            string file = Path.Combine(folder, "Browsed.repx");
            Titled(new StockReport(), "xrRepTitle", "Browsed stock").SaveLayout(file);
            ReportViewerDev viewer = Open(NewReport());
            WhenShown<SelectLayout>(dialog =>
            {
                // This is queued before Browse so that the file dialog it opens returns this path.
                WhenFileDialogShown(file);
                Click(dialog, "btnBrowse");
                Click(dialog, "btnOK");
            });
            Click(viewer, "btnLayout");

            Assert.Contains("Browsed stock", Preview(viewer));
        }

        [Fact]
        public void SetAsDefaultStoresThePickedLayoutAndRefusesABrowsedFile()
        {
            StoreLayout("L1", "Weekly", new StockReport());
            StoreLayout("L2", "Monthly", new StockReport());
            string file = Path.Combine(folder, "Browsed.repx");
            new StockReport().SaveLayout(file);
            List<string> messages = new List<string>();
            WhenShown<SelectLayout>(dialog =>
            {
                ClickRow(Find<DataGridView>(dialog, "gridReportList"), "Monthly");
                // Monthly, a stored row, becomes the default with no message, as the single
                // collected message shows.
                Click(dialog, "btnSetAsDefault");
                WhenFileDialogShown(file);
                Click(dialog, "btnBrowse");
                DataGridView grid = Find<DataGridView>(dialog, "gridReportList");
                // After Browse, the browsed file is the grid's first row; making it current before
                // Set as default is what draws the refusal.
                grid.CurrentCell = grid.Rows[0].Cells["LayoutName"];
                WhenMessageShown(messages);
                Click(dialog, "btnSetAsDefault");
                Click(dialog, "btnCancel");
            });
            Click(Open(NewReport()), "btnLayout");

            Assert.Equal(new[] { "This file can't set as default!" }, messages);
            // With no entity the default comes back as the layout name, Monthly, while for entity
            // E1 the same method gives the id L2; In-Built comes back as In-Built either way.
            Assert.Equal("Monthly", new RepXHelper().getDefaultReportID(ReportId, string.Empty));
        }

        [Fact]
        public void SetAsDefaultPerEntityListsTheEntityLayoutsAndKeepsOneEntityRow()
        {
            StoreLayout("L1", "Weekly", new StockReport());
            StoreLayout("L2", "Branch", Titled(new StockReport(), "xrRepTitle", "Branch stock"), "E1");
            ReportViewerDev viewer = Open(NewReport(), "E1");
            WhenShown<SelectLayout>(dialog =>
            {
                DataGridView grid = Find<DataGridView>(dialog, "gridReportList");
                // With entity E1 the grid lists only that entity's layouts and In-Built; the
                // master's Weekly is left out.
                Assert.Equal(new[] { "Branch", "In-Built" }, LayoutNames(grid));
                ClickRow(grid, "Branch");
                Click(dialog, "btnSetAsDefault");
                Assert.Equal("L2", new RepXHelper().getDefaultReportID(ReportId, "E1"));
                ClickRow(grid, "In-Built");
                // Setting In-Built for the same entity updates its RepXEntity row instead of
                // adding one, as the Single check shows.
                Click(dialog, "btnSetAsDefault");
                Click(dialog, "btnCancel");
            });
            Click(viewer, "btnLayout");

            Assert.Equal("In-Built", new RepXHelper().getDefaultReportID(ReportId, "E1"));
            Assert.Single(Query("SELECT RepXEntityId FROM RepXEntity"));
            Assert.Equal("In-Built", new RepXHelper().getDefaultReportID(ReportId, string.Empty));
        }

        [Fact]
        public void ModifyingTheMainReportSavesItAndItsSubreportsUnderTheNameThenUpdatesIt()
        {
            StockReport report = NewReport();
            ReportViewerDev viewer = Open(report);
            ModifyMain(viewer, "Mine", () => report.FindControl("xrRepTitle", true).Text = "My stock");

            Assert.Equal("Mine", viewer.reportName);
            Assert.Equal(new[] { "Mine" }, Query("SELECT Name FROM RepXMast").Select(row => row[0]));
            object[] layout = Query("SELECT RepXLayoutId, LayoutName, PhID, CustID FROM RepXLayout").Single();
            // Skip(1) drops the generated RepXLayoutId and checks the name, PhID and CustID.
            Assert.Equal(new object[] { "Mine", "1", "7" }, layout.Skip(1));
            // There is one RepXSubLayout row per subreport class, tied to the new layout by its id
            // and name.
            Assert.Equal(new[] { MovementReportId, NotesReportId }, Query("SELECT RepXSubClassName FROM RepXSubLayout WHERE RepxLayoutId = @p0 AND LayoutName = 'Mine'", layout[0]).Select(row => row[0]));
            foreach (string id in new[] { ReportId, MovementReportId, NotesReportId })
            {
                Assert.True(File.Exists(CachedFile(id + "_Mine_7_1.repx")));
            }

            // A second save under the same name updates in place: the stored bytes carry the new
            // title, Single finds one layout row, and there are still two subreport rows, not
            // four.
            ModifyMain(viewer, "Mine", () => report.FindControl("xrRepTitle", true).Text = "My stock again");
            StockReport stored = new StockReport();
            stored.LoadLayout(new MemoryStream((byte[])Query("SELECT LayoutObj FROM RepXLayout").Single()[0]));
            Assert.Equal("My stock again", Label(stored, "xrRepTitle"));
            Assert.Equal(2, Query("SELECT RepXSubLayoutId FROM RepXSubLayout").Count);
        }

        [Fact]
        public void ModifyingASubreportSavesTheMainLayoutThisSubreportAndCopiesTheOthers()
        {
            ReportViewerDev viewer = Open(NewReport());
            WhenShown<SelectToModify>(dialog =>
            {
                Find<RadioButton>(dialog, "rdModiSub").Checked = true;
                Find<ListBox>(dialog, "listSubRep").SelectedItem = MovementReportId;
                WhenShown<ModifyLayout>(editor =>
                {
                    // The designer's TreeView has a node per band in print order, each tagging the
                    // control itself, so this finds xrMovement among the first band's children and
                    // changes it in place.
                    XRControl movement = Descendants(editor).OfType<TreeView>().Single().Nodes[0].Nodes
                        .Cast<TreeNode>().Select(node => (XRControl)node.Tag).Single(control => control.Name == "xrMovement");
                    movement.Text = "My movements";
                    Find<TextBox>(editor, "txtLayoutName").Text = "Mine";
                    Click(editor, "btnSave");
                });
                Click(dialog, "btnModify");
                Click(dialog, "btnClose");
            });
            Click(viewer, "btnModify");

            Assert.Equal("Mine", viewer.reportName);
            // Modifying a subreport still stores the main layout and both subreport rows under the
            // new name, and the untouched Notes subreport is copied.
            Assert.Equal(new[] { "Mine" }, Query("SELECT LayoutName FROM RepXLayout WHERE RepxMastID = @p0", ReportId).Select(row => row[0]));
            Assert.Equal(new[] { MovementReportId, NotesReportId }, Query("SELECT RepXSubClassName FROM RepXSubLayout WHERE LayoutName = 'Mine'").Select(row => row[0]));
            Assert.True(File.Exists(CachedFile(ReportId + "_Mine_7_1.repx")));
            Assert.True(File.Exists(CachedFile(NotesReportId + "_Mine_7_1.repx")));
            Assert.Contains("My movements", Preview(viewer));
        }

        [Fact]
        public void ABuiltInLayoutIsRecognisedAndNotSavedOver()
        {
            // A layout stored with the id #STD is the one isInBuiltReport then reports as built-in
            // by its name, Standard.
            StoreLayout("#STD", "Standard", new StockReport());
            // The built-in layout's bytes are kept so the test can show below that saving under
            // its name changed nothing.
            byte[] builtIn = (byte[])Query("SELECT LayoutObj FROM RepXLayout").Single()[0];
            Assert.True(new RepXHelper().isInBuiltReport("Standard", ReportId, false));
            StockReport report = NewReport();
            ReportViewerDev viewer = Open(report);
            List<string> messages = new List<string>();
            WhenShown<SelectToModify>(dialog =>
            {
                WhenShown<ModifyLayout>(editor =>
                {
                    report.FindControl("xrRepTitle", true).Text = "Changed";
                    Find<TextBox>(editor, "txtLayoutName").Text = "Standard";
                    WhenMessageShown(messages);
                    Click(editor, "btnSave");
                    // Saving under a built-in name is refused with one message and the editor
                    // stays open, so it is closed here by hand.
                    Assert.True(editor.Visible);
                    editor.Close();
                });
                Click(dialog, "btnModify");
                Click(dialog, "btnClose");
            });
            Click(viewer, "btnModify");

            Assert.Single(messages);
            Assert.Equal(builtIn, (byte[])Query("SELECT LayoutObj FROM RepXLayout").Single()[0]);
            Assert.Empty(Query("SELECT RepXSubLayoutId FROM RepXSubLayout"));
        }

        /// <summary>
        /// Runs the main-report path: the chooser is accepted with its default selection, Modify
        /// opens the editor, the edit runs, and the layout is saved under the given name before
        /// Close ends the chooser.
        /// </summary>
        void ModifyMain(ReportViewerDev viewer, string layoutName, System.Action edit)
        {
            WhenShown<SelectToModify>(dialog =>
            {
                WhenShown<ModifyLayout>(editor =>
                {
                    edit();
                    Find<TextBox>(editor, "txtLayoutName").Text = layoutName;
                    Click(editor, "btnSave");
                });
                Click(dialog, "btnModify");
                Click(dialog, "btnClose");
            });
            Click(viewer, "btnModify");
        }

        /// <summary>
        /// Walks depth first, each child before its own children, so controls nested inside
        /// containers are found too; the subreport test uses it to reach the designer's TreeView,
        /// which has no Name to search by.
        /// </summary>
        static IEnumerable<Control> Descendants(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(Descendants(child)));
        }
    }
}
