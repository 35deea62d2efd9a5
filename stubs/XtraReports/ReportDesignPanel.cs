// Stand-in for the XtraReports designer (no real designer here): a tree of the report's bands and
// controls, and a PropertyGrid that edits the selected one in place.
using System.Windows.Forms;

namespace DevExpress.XtraReports.UI
{
    public class ReportDesignPanel : SplitContainer
    {
        readonly TreeView tree = new TreeView { Dock = DockStyle.Fill, HideSelection = false };
        readonly PropertyGrid properties = new PropertyGrid { Dock = DockStyle.Fill };

        public ReportDesignPanel()
        {
            Panel1.Controls.Add(tree);
            Panel2.Controls.Add(properties);
            tree.AfterSelect += (sender, e) => properties.SelectedObject = e.Node.Tag;
        }

        public void OpenReport(XtraReport report)
        {
            tree.Nodes.Clear();
            foreach (Band band in report.Bands.GetSortedBands())
            {
                tree.Nodes.Add(createNode(band));
            }
            tree.ExpandAll();
        }

        static TreeNode createNode(XRControl control)
        {
            TreeNode node = new TreeNode(control.GetType().Name + " " + control.Name) { Tag = control };
            foreach (XRControl child in control)
            {
                node.Nodes.Add(createNode(child));
            }
            return node;
        }
    }
}
