/*
 * Lets the user edit a DevExpress report in place: the detail band's sort fields, each group
 * header's fields, sort order and suppression, which other bands are visible, the title and
 * subtitle text, and whether the footer's print labels show. The constructor fills the sort grid
 * from the detail band and makes one empty panel per group header. Load fills the band checklist
 * and the title and footer values from the report. Selecting a group header builds that group's
 * controls the first time it is selected. OK validates the grid, writes sorting and group settings
 * into the report, then calls setBandVisibility for the rest.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;
namespace ReportViewer
{
    public partial class Ordering : Form
    {
        /// <summary>
        /// Field names offered both in the grid's "Sort by" column and in each group's field combo.
        /// </summary>
        string[] fieldsArray;
        /// <summary>
        /// The report being edited; OK writes every change straight into this object.
        /// </summary>
        XtraReport xtraReport;
        /// <summary>
        /// Band references that are looked up again in Load, btnOK_Click and setBandVisibility
        /// before each use.
        /// </summary>
        ReportHeaderBand reportHeaderBand;
        ReportFooterBand reportFooterBand;
        DetailBand detailBand;
        /// <summary>
        /// The report must contain a DetailBand, because its SortFields are read without a null
        /// check.
        /// </summary>
        public Ordering(string[] fieldsArray, XtraReport xtraReport)
        {
            InitializeComponent();
            this.xtraReport = xtraReport;
            this.fieldsArray = fieldsArray;
            Fields.Items.AddRange(fieldsArray);
            Order.Items.AddRange(new string[] { "Ascending", "Descending" });
            // Set once the combo items are in: Mono's grid starts editing the new row at once under
            // EditOnEnter, and then fails when items are added to an empty combo.
            gridRecords.EditMode = DataGridViewEditMode.EditOnEnter;

            detailBand = (DetailBand)xtraReport.Bands.GetBandByType(typeof(DetailBand));
            GroupFieldCollection grpFieldColl = detailBand.SortFields;

            chkSuppressDetail.Checked = !detailBand.Visible;

            foreach (GroupField grpField in grpFieldColl)
            {
                // The enum name from SortOrder.ToString() has to match one of the Order column's
                // items, "Ascending" or "Descending".
                gridRecords.Rows.Add(new string[] { grpField.FieldName, grpField.SortOrder.ToString() });
            }

            System.Collections.IList Bands = this.xtraReport.Bands.GetSortedBands();

            for (int i = 0; i < Bands.Count; i++)
            {
                // Only the exact GroupHeaderBand type matches; subclasses are skipped.
                if (Bands[i].GetType() == typeof(GroupHeaderBand))
                {
                    GroupHeaderBand grpHdrBand = (GroupHeaderBand)Bands[i];
                    System.Windows.Forms.ListViewItem lstVwItem = new ListViewItem();

                    lstVwItem.Text = grpHdrBand.Name;
                    // The Tag carries the band itself, so the selection handler can read its
                    // GroupFields and Visible without looking it up.
                    lstVwItem.Tag = grpHdrBand;
                    this.listGroupHeaders.Items.Add(lstVwItem);

                    // The panel name "pnl" plus the band name is the only link back to the band:
                    // btnOK_Click strips "pnl" and calls FindControl with the rest. All panels sit
                    // at (0,0), and the selection handler shows one and hides the others.
                    System.Windows.Forms.Panel pnl = new System.Windows.Forms.Panel();
                    pnl.Name = "pnl" + grpHdrBand.Name;
                    pnl.Location = new System.Drawing.Point(0, 0);
                    pnl.Size = new System.Drawing.Size(313, 128);
                    panelGroup.Controls.Add(pnl);
                }
            }

            // The report's filter string is shown for reference only; nothing here edits it.
            lblFilterStr.Text = xtraReport.FilterString;
        }
        /// <summary>
        /// Lists every band except group headers and the detail band, each checked when it is
        /// visible. Those two kinds get their own suppress check boxes instead. Then it copies the
        /// title labels' text and the footer labels' visibility into the dialog.
        /// </summary>
        private void Ordering_Load(object sender, EventArgs e)
        {
            for (int i = 0; i < xtraReport.Bands.Count; i++)
            {
                if ((xtraReport.Bands[i].GetType() != typeof(GroupHeaderBand)) && (xtraReport.Bands[i].GetType() != typeof(DetailBand)))
                {
                    string bandName = xtraReport.Bands[i].Name;
                    // The item text is the band name, and setBandVisibility later uses it as the
                    // key into Bands to write visibility back.
                    chkListReportBands.Items.Add(bandName, xtraReport.Bands[bandName].Visible);
                }
            }

            reportHeaderBand = (ReportHeaderBand)xtraReport.Bands.GetBandByType(typeof(ReportHeaderBand));

            if (reportHeaderBand != null)
            {
                foreach (XRControl itm in reportHeaderBand.Controls)
                {
                    if (itm.GetType() == typeof(XRLabel))
                    {
                        // The label names are compared in lower case. A label with any other name
                        // leaves its text box empty and is not written back either.
                        if (itm.Name.ToLower() == "xrreptitle")
                        {
                            txtRepTitle.Text = itm.Text;
                        }

                        else if (itm.Name.ToLower() == "xrrepsubtitle")
                        {
                            txtRepSubTitle.Text = itm.Text;
                        }
                    }
                }
            }

            reportFooterBand = (ReportFooterBand)xtraReport.Bands.GetBandByType(typeof(ReportFooterBand));

            if (reportFooterBand != null)
            {
                foreach (XRControl itm in reportFooterBand.Controls)
                {
                    if (itm.GetType() == typeof(XRLabel))
                    {
                        if (itm.Name.ToLower() == "xrprintedby")
                        {
                            chkPrintedByReqd.Checked = itm.Visible;
                        }
                        else if (itm.Name.ToLower() == "xrprintedat")
                        {
                            chkPrintedAt.Checked = itm.Visible;
                        }
                        else if (itm.Name.ToLower() == "xrprinteddt")
                        {
                            chkPrintDateReqd.Checked = itm.Visible;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// If validation fails the handler does nothing and the dialog stays open. Setting
        /// DialogResult to OK closes a modal dialog once the handler returns.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (plValidate())
            {

                this.DialogResult = DialogResult.OK;

                detailBand = (DetailBand)xtraReport.Bands.GetBandByType(typeof(DetailBand));



                GroupFieldCollection grpFieldColl = detailBand.SortFields;
                // The sort fields are cleared and rebuilt, so the grid is the whole source: a row
                // deleted from the grid removes that sort field from the report.
                grpFieldColl.Clear();
                detailBand.Visible = !chkSuppressDetail.Checked;

                foreach (DataGridViewRow dr in gridRecords.Rows)
                {
                    if (!dr.IsNewRow)
                    {

                        // Rows whose field is the " select" placeholder are skipped. A row with a
                        // field but no order gets Ascending; for example ("Amount", empty) becomes
                        // GroupField("Amount", Ascending).
                        if (dr.Cells["Fields"].Value.ToString().ToLower() != " select" && dr.Cells["Order"].Value != null)
                        {
                            grpFieldColl.Add(new GroupField(dr.Cells["Fields"].Value.ToString(),
                                (dr.Cells["Order"].Value.ToString() == "Ascending") ? XRColumnSortOrder.Ascending : XRColumnSortOrder.Descending));
                        }
                        else if (dr.Cells["Fields"].Value.ToString().ToLower() != " select" && dr.Cells["Order"].Value == null)
                        {
                            grpFieldColl.Add(new GroupField(dr.Cells["Fields"].Value.ToString(), XRColumnSortOrder.Ascending));
                        }
                    }
                }

                // Only panels that have controls are written back, which means only groups the
                // user opened. An unopened group keeps its existing fields and visibility.
                foreach (System.Windows.Forms.Control itm in panelGroup.Controls)
                {
                    if (itm.GetType() == typeof(System.Windows.Forms.Panel) && itm.Controls.Count > 0)
                    {
                        string grpName = itm.Name.Replace("pnl", "");
                        GroupHeaderBand grpHdrBand = (GroupHeaderBand)xtraReport.FindControl(grpName, true);
                        grpHdrBand.GroupFields.Clear();
                        string grpFieldName = string.Empty;

                        // Controls are read in the order they were added: the check box first,
                        // then field/sort combo pairs. Each field combo stores grpFieldName, and
                        // the sort combo after it adds the GroupField. For example, the pair
                        // ("Region", "Descending") becomes GroupField("Region", Descending).
                        foreach (Control ctl in itm.Controls)
                        {
                            if (ctl.GetType() == typeof(System.Windows.Forms.CheckBox))
                            {
                                System.Windows.Forms.CheckBox chkBox = (System.Windows.Forms.CheckBox)ctl;
                                grpHdrBand.Visible = !chkBox.Checked;

                            }

                            // Text containing "select" resets the pending field, so the sort combo
                            // that follows is skipped. A field combo with no selection has empty
                            // text, which sets grpFieldName to empty and skips its sort combo in
                            // the same way.
                            if (ctl.Text.ToLower().Contains("select"))
                            {
                                grpFieldName = string.Empty;
                            }
                            else
                            {

                                if (ctl.Tag.ToString().ToLower() == "field")
                                {
                                    grpFieldName = ctl.Text;
                                    // The calculated field named "calc" plus the group name is
                                    // pointed at the chosen field. For example, picking "Region"
                                    // in GroupHeader1 sets calcGroupHeader1's expression to
                                    // "[Region]". When a group has several field combos, the last
                                    // one wins.
                                    foreach (CalculatedField cf in xtraReport.CalculatedFields)
                                    {
                                        if (cf.Name == "calc" + grpName)
                                        {
                                            cf.Expression = "[" + grpFieldName + "]";
                                        }
                                    }
                                }

                                else if (ctl.Tag.ToString().ToLower() == "sort" && grpFieldName != string.Empty)
                                {
                                    grpHdrBand.GroupFields.Add(new GroupField(grpFieldName,
                                        (ctl.Text.ToLower() == "ascending") ? XRColumnSortOrder.Ascending : XRColumnSortOrder.Descending));

                                }
                            }
                        }
                    }
                }

                // Band visibility, titles and footer labels are applied after the sorting and
                // group changes.
                setBandVisibility();
            }
        }

        /// <summary>
        /// Returns false when any committed row has no value in its first cell, the "Sort by"
        /// column. An empty Order cell is allowed, because OK treats it as Ascending.
        /// </summary>
        private bool plValidate()
        {
            foreach (DataGridViewRow row in gridRecords.Rows)
                if (!row.IsNewRow && row.Cells[0].Value == null) return false;

            return true;
        }
        /// <summary>
        /// The designer gives this button DialogResult Cancel, so closing here reports Cancel to
        /// the caller.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The loop keeps the last selected item; with MultiSelect off there is at most one.
        /// SelectedIndexChanged also fires when the selection is cleared, and then selItem stays
        /// null and nothing changes.
        /// </summary>
        private void listGroupHeaders_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListViewItem selItem = null;
            foreach (object obj in listGroupHeaders.SelectedItems)
            {
                selItem = (ListViewItem)obj;
            }

            if (selItem != null)
            {
                GroupHeaderBand grpHdrBand = (GroupHeaderBand)selItem.Tag;
                GroupFieldCollection grpFieldCol = grpHdrBand.GroupFields;
                // Layout: the Suppress box sits at y=2, and each field/sort pair takes its own row
                // at Y=30, 60 and so on. The field combo is at X=2 and the sort combo at X=132.
                int Y = 30;
                int X = 2;

                foreach (Control ctl in panelGroup.Controls)
                {
                    if (ctl.GetType() == typeof(System.Windows.Forms.Panel))
                    {
                        if (ctl.Name == "pnl" + selItem.Text)
                        {
                            ctl.Visible = true;

                            // Controls are built only the first time a panel is shown. Later
                            // selections just make it visible again, so unsaved edits in the
                            // combos are kept.
                            if (ctl.Controls.Count == 0)
                            {
                                System.Windows.Forms.CheckBox chkBox = new System.Windows.Forms.CheckBox();
                                chkBox.Name = "chk" + selItem.Text;
                                // Checked means the group header will be hidden when OK is
                                // pressed.
                                chkBox.Checked = !grpHdrBand.Visible;
                                chkBox.Location = new Point(X, 2);

                                chkBox.Text = "Suppress";
                                chkBox.Tag = "Suppress";

                                ctl.Controls.Add(chkBox);

                                // One field/sort pair is made for each existing GroupField. A
                                // group with no fields gets only the Suppress box, with no way to
                                // add a field.
                                foreach (GroupField grpFld in grpFieldCol)
                                {
                                    ComboBox cmbFldBox = new ComboBox();

                                    cmbFldBox.Name = "cmbField" + selItem.Text;
                                    cmbFldBox.Items.AddRange(fieldsArray);

                                    cmbFldBox.SelectedItem = grpFld.FieldName;

                                    cmbFldBox.Location = new System.Drawing.Point(X, Y);
                                    cmbFldBox.DropDownStyle = ComboBoxStyle.DropDownList;
                                    // btnOK_Click tells the combos apart by these Tag values,
                                    // compared in lower case.
                                    cmbFldBox.Tag = "Field";
                                    ctl.Controls.Add(cmbFldBox);

                                    X = X + 130;

                                    ComboBox cmbSortBox = new ComboBox();
                                    cmbSortBox.Name = "cmbSrtOrd" + selItem.Text;
                                    cmbSortBox.Items.AddRange(new string[] { "Ascending", "Descending" });

                                    // The enum name must equal "Ascending" or "Descending" for a
                                    // value to be selected.
                                    cmbSortBox.SelectedItem = grpFld.SortOrder.ToString();

                                    cmbSortBox.Location = new System.Drawing.Point(X, Y);
                                    cmbSortBox.DropDownStyle = ComboBoxStyle.DropDownList;
                                    cmbSortBox.Tag = "Sort";
                                    cmbSortBox.Size = new Size(80, 21);
                                    ctl.Controls.Add(cmbSortBox);

                                    X = 2;
                                    Y = Y + 30;
                                }
                            }
                        }
                        else
                        {
                            // Every group panel shares the same location, so the others are hidden
                            // to show only the selected one.
                            ctl.Visible = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes each checklist item's state to the band of the same name. An unchecked or
        /// indeterminate item hides the band. Load must already have filled the checklist, or no
        /// band visibility is changed. After that it copies the title text boxes into the header
        /// labels and the check boxes into the footer labels' visibility.
        /// </summary>
        internal void setBandVisibility()
        {
            for (int i = 0; i < this.chkListReportBands.Items.Count; i++)
            {
                string bandName = this.chkListReportBands.Items[i].ToString();

                if (this.chkListReportBands.GetItemCheckState(i) == CheckState.Checked)
                    this.xtraReport.Bands[bandName].Visible = true;
                else
                    this.xtraReport.Bands[bandName].Visible = false;
            }

            reportHeaderBand = (ReportHeaderBand)xtraReport.Bands.GetBandByType(typeof(ReportHeaderBand));

            if (reportHeaderBand != null)
            {
                foreach (XRControl itm in reportHeaderBand.Controls)
                {
                    if (itm.GetType() == typeof(XRLabel))
                    {
                        if (itm.Name.ToLower() == "xrreptitle")
                        {
                            itm.Text = txtRepTitle.Text;
                        }

                        else if (itm.Name.ToLower() == "xrrepsubtitle")
                        {
                            itm.Text = txtRepSubTitle.Text;
                        }
                    }
                }
            }

            // Footer label visibility follows the three print check boxes, matched by the same
            // lower-case names that Load reads.
            reportFooterBand = (ReportFooterBand)xtraReport.Bands.GetBandByType(typeof(ReportFooterBand));

            if (reportFooterBand != null)
            {
                foreach (XRControl itm in reportFooterBand.Controls)
                {
                    if (itm.GetType() == typeof(XRLabel))
                    {
                        if (itm.Name.ToLower() == "xrprintedby")
                        {
                            itm.Visible = chkPrintedByReqd.Checked;
                        }
                        else if (itm.Name.ToLower() == "xrprintedat")
                        {
                            itm.Visible = chkPrintedAt.Checked;
                        }
                        else if (itm.Name.ToLower() == "xrprinteddt")
                        {
                            itm.Visible = chkPrintDateReqd.Checked;
                        }
                    }
                }
            }
        }

    }
}
