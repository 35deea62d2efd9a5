/*
 * Loads a main report's saved layout into an existing XtraReport, either from a .repx file under
 * RepXHelper.localReportPath, which must already be set, or from layout bytes stored in the
 * database. getDefaultMainReport and getReportNameUsingLayoutID read only local files and return
 * false when the file is absent. getReportFromDB reads the stored bytes and writes them to a local
 * file for later reads. Names follow <class>_<layout>_<custID>_<phID>, with "~entity" added when
 * an entity applies.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using ReportViewer.BL.DAL;
using DevExpress.XtraReports.UI;

namespace ReportViewer.BL
{
    public class RepXMast
    {
        private RepXMastDB repXMastDB = new RepXMastDB();
        
        /// <summary>
        /// Looks up the default layout for the report class, using the entity query when entityId
        /// is set. No default leaves the report as compiled and returns true. A default whose file
        /// is absent returns false, with reportName and layoutId already set. For example, class
        /// A.Main, default R1, selectedReportcustID 20, phIDasPerDB 15 and entity E1 read
        /// A.Main_R1_20_15~E1.repx.
        /// </summary>
        internal bool getDefaultMainReport(XtraReport xtraReport ,string entityId, out string reportName, out string layoutId, out string phIDasPerDB)
        {
            string localReportLayoutPath = RepXHelper.localReportPath;
            string defaultReportID = string.Empty;
            string parentReportName = xtraReport.GetType().FullName;
            phIDasPerDB = string.Empty;
            if (entityId != string.Empty)
            {
                defaultReportID = repXMastDB.getDefaultReportIdUsingEntityCode(parentReportName, entityId, out layoutId, out phIDasPerDB);
            }
            else
            {
                defaultReportID = repXMastDB.getDefaultReportId(parentReportName, out layoutId, out phIDasPerDB);
            }

            reportName = string.Empty;

            if (defaultReportID != string.Empty)
            {
                string entityCodeAppend = string.Empty;
                if (entityId != string.Empty)
                {
                    entityCodeAppend = "~" + entityId;
                }

                reportName = defaultReportID;
                if (File.Exists(localReportLayoutPath + parentReportName + "_" + defaultReportID + "_" + ReportViewerDev.selectedReportcustID + "_" + phIDasPerDB + entityCodeAppend + ".repx"))
                {
                    //For entity layoutname to load the report the report file will be like this
                    //xpoStockMasterProject.StockMaster_report_20_15~EntityCode.repx
                    xtraReport.LoadLayout(localReportLayoutPath + parentReportName + "_" + defaultReportID + "_" + ReportViewerDev.selectedReportcustID + "_" + phIDasPerDB + entityCodeAppend + ".repx");
                }
                else
                {
                    return false;
                }
            }

            return true;
        }


        internal void getReportFromDB(XtraReport xtraReport, string layoutId)
        {
            try
            {
                RepXHelperDB repHelperDB = new RepXHelperDB();
                // An empty result makes Rows[0] throw. Every failure here reaches the caller as a
                // new Exception with only the message.
                DataSet ds = repHelperDB.getReportObjectData(layoutId, false);
                DataRow dr = ds.Tables[0].Rows[0];
                byte[] layout = (byte[])dr["LayoutObj"];

                string entityCodeAppend = string.Empty;
                if (!string.IsNullOrEmpty(dr["EntityCode"].ToString()))
                {
                    entityCodeAppend = "~" + dr["EntityCode"].ToString();
                }

                MemoryStream stream = new MemoryStream();
                stream.Write(layout, 0, layout.Length);
                // Rewind so LoadLayout reads from the first byte.
                stream.Position = 0;
                // The written file is named from the row's RepxMastID, LayoutName, CustID and PhID
                // plus any entity suffix. getDefaultMainReport finds it only when RepxMastID
                // equals the report's class full name.
                xtraReport.LoadLayout(stream);

                //This path is only usefull to store the repx in the LocalReport folder if layout 
                //is fetched from datasource the xml is written in this localreport folder 
                //is naming convention followed for main report like 
                //(_In-Built) 'xpoStockMasterProject.StockMaster_report_20_15.repx' or
                //xpoStockMasterProject.StockMaster_report_18_14.repx

                xtraReport.SaveLayout(RepXHelper.localReportPath + dr["RepxMastID"].ToString() + "_" + dr["LayoutName"].ToString() + "_" + dr["CustID"].ToString() + "_" + dr["PhID"].ToString()+entityCodeAppend + ".repx");
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Resolves the layout id to its name and phIDasPerDB, then loads the matching local file.
        /// It returns false, leaving the report untouched, when the name is empty or the file
        /// absent; both out values are set either way.
        /// </summary>
        internal bool getReportNameUsingLayoutID(XtraReport xtraReport, out string currLayout, string repxLayoutId, out string phIDasPerDB, string entityCode)
        {
            string localReportLayoutPath = RepXHelper.localReportPath;
            string parentReportName = xtraReport.GetType().FullName;

            currLayout = repXMastDB.getReportNameUsingLayoutID(repxLayoutId, out phIDasPerDB);
            string entityCodeAppend = string.Empty;
            
            if (entityCode != string.Empty)
            {
                entityCodeAppend = "~" + entityCode;
            }


            // The empty-name check short-circuits, so no path is built from an empty name.
            if (!string.IsNullOrEmpty(currLayout) && File.Exists(localReportLayoutPath + parentReportName + "_" + currLayout +
                "_" + ReportViewerDev.selectedReportcustID + "_" + phIDasPerDB + entityCodeAppend + ".repx"))
            {
                //For Entity the layoutname will be xpoStockMasterProject.WORPTReport_report_26_15~EntityCode.repx
                xtraReport.LoadLayout(localReportLayoutPath + parentReportName + "_" + currLayout +
                    "_" + ReportViewerDev.selectedReportcustID + "_" + phIDasPerDB + entityCodeAppend + ".repx");
                return true;
            }
            return false;
        }
    }
}
