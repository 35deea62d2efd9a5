/*
 * Keeps report layouts (.repx) in two stores: rows written through RepXHelperDB and RepXMastDB,
 * and files under localReportPath. setLocalReportPath must run before any other method builds a
 * path. Saving turns a report into a byte array for the database. The same layout is written to a
 * local file only after the database call reports success. Loading a subreport prefers the local
 * file and falls back to the stored bytes, which it then writes to disk. Files are named <class or
 * id>_<layout>_<custID>_<phID>[~entity].repx, using the static ids on ReportViewerDev, and the
 * text "In-Built" stands for the layout compiled into the class.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Windows.Forms;
using ReportViewer.BL.DAL;
using DevExpress.XtraReports.UI;

namespace ReportViewer.BL
{
    public class RepXHelper
    {
        /// <summary>
        /// Folder that every layout file is read from and written to, ending in a backslash. It is
        /// static, so all instances and RepXMast share it, and it stays null until
        /// setLocalReportPath runs.
        /// </summary>
        public static string localReportPath;
        private RepXHelperDB repXHelperDB = new RepXHelperDB();
        private RepXMastDB repXMastDB = new RepXMastDB();

        #region methods

        /// <summary>
        /// When run from a build folder the path climbs back up. For example,
        /// "C:\Sln\Proj\bin\Debug" with nameSpace "Inv" gives
        /// "C:\Sln\Proj\bin\Debug\..\..\..\LocalReport\DevLayout\Inv\", which resolves to
        /// C:\Sln\LocalReport\DevLayout\Inv\. The suffix test ignores case, but the caller's own
        /// casing is kept, and any other folder is used as given.
        /// </summary>
        public static void setLocalReportPath(string m_appDir, string nameSpace)
        {
            string appDir = m_appDir.ToUpper();
            if (appDir.EndsWith("BIN\\RELEASE") || appDir.EndsWith("BIN\\DEBUG"))
            {
                m_appDir += "\\..\\..\\..";
            }
            else if (appDir.EndsWith("BIN\\X86\\DEBUG"))
            {
                // One level more than bin\Debug because of the extra x86 folder.
                m_appDir += "\\..\\..\\..\\..";
            }

            localReportPath = m_appDir + "\\LocalReport\\DevLayout\\" + nameSpace + "\\";
            if (!Directory.Exists(localReportPath))
            {
                // CreateDirectory also creates any missing parent folders, so
                // LocalReport\DevLayout need not exist beforehand.
                Directory.CreateDirectory(localReportPath);
            }
        }


        /// <summary>
        /// Returns the same subReport object, with the stored default layout applied when the
        /// lookup by both class names, reportName and phIDasPerDB gives one. An empty answer leaves
        /// the subreport as compiled. Otherwise the local file for selectedReportcustID and
        /// phIDasPerDB is loaded if present, else the bytes for currentLayoutID come from the
        /// database.
        /// </summary>
        internal XtraReport getSubReport(XtraReport mainRep, XtraReport subReport, string reportName, string phIDasPerDB)
        {
            string parentClassName = mainRep.GetType().FullName;
            string subRepXClassName = subReport.GetType().FullName;
            string currentLayoutID = string.Empty;
            string unitLayout = repXHelperDB.getDefaultSubreport(parentClassName, subRepXClassName,reportName,out currentLayoutID, phIDasPerDB);
            string localReportLayoutPath = localReportPath;

            if (!string.IsNullOrEmpty(unitLayout))
            {
                if (File.Exists(localReportLayoutPath + subRepXClassName +"_"+ unitLayout+"_"+ReportViewerDev.selectedReportcustID+"_"+phIDasPerDB+".repx"))
                {
                    subReport.LoadLayout(localReportLayoutPath + subRepXClassName + "_" + unitLayout + "_" + ReportViewerDev.selectedReportcustID + "_" + phIDasPerDB + ".repx");
                }
                else
                {
                    try
                    {
                        // An empty result makes Rows[0] throw. That failure, and any other in this
                        // block, reaches the caller as a new Exception carrying only the original
                        // message.
                        DataSet ds = repXHelperDB.getReportObjectData(currentLayoutID, true);
                        DataRow dr = ds.Tables[0].Rows[0];
                        byte[] layout = (byte[])dr["LayoutObj"];
                        MemoryStream stream = new MemoryStream();
                        stream.Write(layout, 0, layout.Length);
                        // Rewind after writing, or LoadLayout would start reading at the end of
                        // the stream.
                        stream.Position = 0;
                        // The cached file is named from the row's own columns. The File.Exists
                        // check above finds it next time only when those columns equal
                        // subRepXClassName, unitLayout, selectedReportcustID and phIDasPerDB.
                        subReport.LoadLayout(stream);

                        //this path is used to save the subReport like this master_report_7_18
                        subReport.SaveLayout(localReportPath + dr["RepXSubClassName"].ToString() + "_" + dr["LayoutName"].ToString() + "_" + dr["CustID"].ToString() + "_" + dr["PhID"].ToString() + ".repx");
                    }
                    catch (Exception Ex)
                    {
                        throw new Exception(Ex.Message);
                    }
                }
            }
            return subReport;
        }


        /// <summary>
        /// Returns true only when the key from getSubReportPKey or getMainReportPKey (chosen by
        /// isSubReport) starts with "#". An empty key gives false.
        /// </summary>
        public bool isInBuiltReport(string layoutName, string reportID, bool isSubReport)
        {
            String reportPKey = String.Empty;
            if (isSubReport)
            {
                reportPKey = repXHelperDB.getSubReportPKey(layoutName, reportID);
            }
            else
            {
                reportPKey = repXHelperDB.getMainReportPKey(layoutName, reportID);
            }

            if (reportPKey.StartsWith("#"))
            {
                return true;
            }
            return false;
        }

        
        /// <summary>
        /// It saves the layout like 'xpoStockMasterProject.PackSpec_Report_20_15.repx'
        /// </summary>
        internal bool saveLayout(XtraReport xtraReport, string fileName, string reportID, string entityCode)
        {
            // An entity "E1" becomes the file suffix "~E1"; with no entity the name has no suffix.
            string entityCodeAppend = string.Empty;
            if (entityCode != string.Empty)
            {
                entityCodeAppend = "~" + entityCode;
            }

            // The master record for reportID must exist before a layout row is added; a failed add
            // throws rather than returning false.
            if (!(repXMastDB.getMasterDuplicateExists(reportID)))
            {
                if (!(repXMastDB.addMasterRecord(reportID, fileName)))
                {
                    throw new Exception("Updation failure while adding record to RepXMast!");
                }
            }

            // A layout name not yet stored is inserted; an existing one is overwritten in the else
            // branch.
            if (!(getMasterLayoutDuplicateExists(fileName, reportID)))
            {
                MemoryStream stream = new MemoryStream();
                xtraReport.SaveLayout(stream);
                // ToArray copies the whole buffer whatever the stream position, so no rewind is
                // needed.
                byte[] layout = stream.ToArray();

                string repxLayOutId = string.Empty;
                // The new layout id returned here links each subreport row to this layout, which
                // is why subreports are saved only on this insert path.
                if (repXMastDB.addLayoutInfo(reportID, fileName, layout, out repxLayOutId, entityCode))
                {
                    writeMainReportsSubReport(fileName, xtraReport, repxLayOutId);
                    // For example, reportID "A.Main", fileName "R1", custID 20, phID 15 and entity
                    // "E1" give A.Main_R1_20_15~E1.repx.
                    xtraReport.SaveLayout(localReportPath + reportID + "_" + fileName + "_" + ReportViewerDev.custID + "_" + ReportViewerDev.phID+entityCodeAppend + ".repx");
                }
                else
                {
                    // false means the database call reported failure; no local file is written
                    // then.
                    return false;
                }
            }
            else
            {
                MemoryStream stream = new MemoryStream();
                xtraReport.SaveLayout(stream);
                byte[] layoutObj = stream.ToArray();

                // Update path: only the main layout bytes are replaced, and subreport rows and
                // files stay as they were.
                if (repXMastDB.updateMasterLayoutInfo(reportID, fileName, layoutObj))
                {
                    xtraReport.SaveLayout(localReportPath + reportID + "_" + fileName + "_" + ReportViewerDev.custID + "_" + ReportViewerDev.phID+entityCodeAppend + ".repx");
                }
                else
                {
                    return false;
                }
            }

            return true;

        }

        /// <summary>
        /// Saves every subreport found in the top-level bands and in the detail bands directly
        /// inside DetailReportBands. Subreports nested deeper are not saved. A failed insert throws
        /// its database error. Subreport files never carry an entity suffix.
        /// </summary>
        private void writeMainReportsSubReport(string fileName, XtraReport mainReport, string repXLayoutId)
        {
            MemoryStream stream = new MemoryStream();
            foreach (Band band in mainReport.Bands)
            {
                foreach (XRControl ctrl in band)
                {
                    // Exact type match, so controls of a class derived from XRSubreport are not
                    // picked up.
                    if (ctrl.GetType() == typeof(XRSubreport))
                    {
                        XtraReport subReport = ((XRSubreport)ctrl).ReportSource;

                        stream = new MemoryStream();
                        subReport.SaveLayout(stream);
                        byte[] layoutObj = stream.ToArray();

                        // The row is keyed by the subreport class name and layout name under the
                        // parent id. Its file is written only if the insert succeeds.
                        if (repXHelperDB.addSubReportLayoutRecord(layoutObj, subReport.GetType().FullName, fileName, repXLayoutId))
                        {
                            subReport.SaveLayout(localReportPath + subReport.GetType().FullName + "_" + fileName + "_" + ReportViewerDev.custID + "_" + ReportViewerDev.phID + ".repx");
                        }
                    }
                }
            }

            //Added on 22/02/2013 in DevManager to covered DetailReportBands
            foreach (Band band in mainReport.Bands)
            {
                // A DetailReportBand holds bands rather than controls, so its subreports sit one
                // level deeper and the first loop never reaches them.
                if (band.GetType() == typeof(DetailReportBand))
                {
                    foreach (XRControl detailBnd in band)
                    {
                        if (detailBnd.GetType() == typeof(DetailBand))
                        {
                            foreach (XRControl ctrl in detailBnd)
                            {
                                if (ctrl.GetType() == typeof(XRSubreport))
                                {
                                    XtraReport subReport = ((XRSubreport)ctrl).ReportSource;

                                    stream = new MemoryStream();
                                    subReport.SaveLayout(stream);
                                    byte[] layoutObj = stream.ToArray();

                                    if (repXHelperDB.addSubReportLayoutRecord(layoutObj, subReport.GetType().FullName, fileName, repXLayoutId))
                                    {
                                        subReport.SaveLayout(localReportPath + subReport.GetType().FullName + "_" + fileName + "_" + ReportViewerDev.custID + "_" + ReportViewerDev.phID + ".repx");
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The database method takes reportID first, so this method swaps the order; callers keep
        /// fileName, reportID.
        /// </summary>
        public bool getMasterLayoutDuplicateExists(string fileName, string reportID)
        {
            return repXHelperDB.getMasterLayoutDuplicateExists(reportID, fileName);
        }


        /// <summary>
        /// Called when Layout Manager Opens to fill SubReport
        /// </summary>
        internal XtraReport getSubReportToModify(string subReportID, string currentSubReport)
        {
            // "in-built" (any casing) creates the compiled class, taking the assembly from the
            // first dotted segment: "Proj.SubRep" loads type Proj.SubRep from assembly Proj, and
            // GetType with true throws if it is absent. Any other name must exist as a local file
            // for the selected report's ids; there is no database fallback.
            XtraReport xtraReport = new XtraReport();
            if (currentSubReport.ToLower() == "in-built")
            {
                xtraReport = (XtraReport)Activator.CreateInstance(Type.GetType(subReportID + "," + subReportID.Split('.')[0], true));
            }
            else if (File.Exists(localReportPath + subReportID + "_" + currentSubReport + "_" + ReportViewerDev.selectedReportcustID + "_" + ReportViewerDev.selectedReportPhID + ".repx"))
            {
                xtraReport.LoadLayout(localReportPath + subReportID + "_" + currentSubReport + "_" + ReportViewerDev.selectedReportcustID + "_" + ReportViewerDev.selectedReportPhID + ".repx");
            }
            else
            {
                throw new Exception("Subreport file not found!");
            }

            return xtraReport;
        }


        /// <summary>
        /// When Save as button is clicked
        /// </summary>
        internal bool saveSubLayout(XtraReport subReport, string subRepID, string masterRepID, XtraReport mainReport, string reportName, string defaultReport, string entityCode)
        {
            // Returns false when a database write returns false.
            MemoryStream stream = new MemoryStream();
            // Serialized once; the same bytes serve both the insert and the update branch.
            subReport.SaveLayout(stream);
            byte[] subLayoutObj = stream.ToArray();

            // With masterRepID "A.Main", subRepID "A.Sub", reportName "R1", custID 20 and phID 15
            // the files are A.Main_R1_20_15.repx and A.Sub_R1_20_15.repx. Neither name carries an
            // entity suffix, although entityCode reaches the database.
            string masterRepxLayoutName = masterRepID + "_" + reportName;
            string subRepxLayOutName = subRepID + "_" + reportName;


            if (!repXHelperDB.checkRepXMastRecordExists(masterRepID))
            {                
                repXMastDB.addMasterRecord(masterRepID, reportName);                
            }


            // For a new name, the main report is stored first so the subreport row can reference
            // the id it returns.
            if (!repXHelperDB.getSubReportRecordExists(subRepID, reportName))
            {
                MemoryStream masterStream = new MemoryStream();
                mainReport.SaveLayout(masterStream);
                byte[] masterLayoutObj = masterStream.ToArray();

                string parentRepxLayOutId = string.Empty;
                
                if (repXHelperDB.addMasterLayoutofSubReport(masterRepID, reportName, masterLayoutObj, out parentRepxLayOutId, entityCode)) // Saves record for parent Report
                {
                    // The main file is written before the subreport insert. If that insert returns
                    // false, the main row and file remain and the method returns false.
                    mainReport.SaveLayout(localReportPath + masterRepxLayoutName + "_" + ReportViewerDev.custID + "_" + ReportViewerDev.phID + ".repx");
                    
                    if (repXHelperDB.addSubReportLayoutRecord(subLayoutObj, subRepID, reportName, parentRepxLayOutId)) // Save record for child report
                    {
                        // Stores the layout's other subreports under the new parent id as well,
                        // not only the one being edited.
                        DataSet ds = repXHelperDB.getOtherSubReportNames(parentRepxLayOutId);
                        writeSubReport(ds, mainReport, parentRepxLayOutId, defaultReport);
                        subReport.SaveLayout(localReportPath + subRepxLayOutName + "_" + ReportViewerDev.custID + "_" + ReportViewerDev.phID + ".repx");
                        return true;
                    }
                }
            }
            else // Report Type already exists
            {
                // Existing name: only the subreport row and its file change; the main layout is
                // not rewritten.
                if (repXHelperDB.updateSubReportLayoutRecord(subLayoutObj, subRepID, reportName)) // Save record for child report
                {
                    subReport.SaveLayout(localReportPath + subRepxLayOutName + "_" + ReportViewerDev.custID + "_" + ReportViewerDev.phID + ".repx");
                    return true;
                }
            }
            return false;
        }

         
        /// <summary>
        /// Method to write the in-built subreport does not have the existance
        /// in the child bands. So, it will write all in-built subreport exists in 
        /// the A5RepXSub using the current mainReport loaded
        /// </summary>
        private void writeSubReport(DataSet ds, XtraReport mainReport, string repxLayoutId,string defaultReport)
        {
            // Collects class full names from the same two places writeMainReportsSubReport
            // searches.
            ArrayList allSubreportInLocalLayout = new ArrayList();
            // Fetching the subreport available in the file so that these can be acommodated using getset while adding report
            foreach (Band band in mainReport.Bands)
            {
                foreach (XRControl ctrl in band)
                {
                    if (ctrl.GetType() == typeof(XRSubreport))
                    {
                        XtraReport subReport = ((XRSubreport)ctrl).ReportSource;
                        allSubreportInLocalLayout.Add(subReport.GetType().FullName);
                    }
                }
            }

            //Added on 22/02/2013 in DevManager to covered DetailReportBands
            foreach (Band band in mainReport.Bands)
            {
                if (band.GetType() == typeof(DetailReportBand))
                {
                    foreach (XRControl detailBnd in band)
                    {
                        if (detailBnd.GetType() == typeof(DetailBand))
                        {
                            foreach (XRControl ctrl in detailBnd)
                            {
                                if (ctrl.GetType() == typeof(XRSubreport))
                                {
                                    XtraReport subReport = ((XRSubreport)ctrl).ReportSource;
                                    allSubreportInLocalLayout.Add(subReport.GetType().FullName);
                                }
                            }
                        }
                    }
                }
            }


            // Acts only when exactly one row came back; that row gives the layout name and the one
            // class already stored, which is skipped. With zero or several rows nothing is
            // written.
            if (ds.Tables[0].Rows.Count == 1)
            {
                string repxNm = ds.Tables[0].Rows[0]["LayoutName"].ToString();
                for (int i = 0; i < allSubreportInLocalLayout.Count; i++)
                {
                    if (allSubreportInLocalLayout[i].ToString() != ds.Tables[0].Rows[0]["RepXSubClassName"].ToString())
                    {
                        string subReportName = allSubreportInLocalLayout[i].ToString();
                        // Each other subreport is read from its local file under defaultReport for
                        // the selected report's ids, and otherwise from a new instance of its
                        // compiled class.
                        XtraReport subReport = new XtraReport();
                        //xpoStockMasterProject.StockMasterChildReport_Report_28_15.repx

                        if (File.Exists(localReportPath + subReportName + "_" + defaultReport + "_" + ReportViewerDev.selectedReportcustID + "_" + ReportViewerDev.selectedReportPhID + ".repx"))
                        {
                            subReport.LoadLayout(localReportPath + subReportName + "_" + defaultReport + "_" + ReportViewerDev.selectedReportcustID + "_" + ReportViewerDev.selectedReportPhID + ".repx");
                        }
                        else
                        {
                            subReport = (XtraReport)Activator.CreateInstance(Type.GetType(subReportName + "," + subReportName.Split('.')[0], true));
                        }

                        MemoryStream streamM = new MemoryStream();                        
                        subReport.SaveLayout(streamM);
                        byte[] subLayoutObj = streamM.ToArray();

                        // Stored under repxNm and the parent id. The file uses the current custID
                        // and phID, not the selected ids used when reading.
                        if (repXHelperDB.addSubReportLayoutRecord(subLayoutObj, subReportName, repxNm, repxLayoutId))
                        {
                            subReport.SaveLayout(localReportPath + subReportName + "_" + repxNm + "_" + ReportViewerDev.custID + "_" + ReportViewerDev.phID + ".repx");
                        }
                    }
                }
            }
        }
        


        /// <summary>
        /// Called when Entity is changed or user does not the entity
        /// </summary>
        public DataSet getReportListByID(string reportID, string entityCode)
        {
            DataSet ds = new DataSet();
            if (entityCode == string.Empty)
            {
                ds = repXHelperDB.getReportList(reportID);
            }
            else
            {
                ds = repXHelperDB.getReportListWithEntity(reportID, entityCode);
            }
            // Appended last, so the list always offers the compiled layout. Rows.Add fills the
            // first two columns, so the table needs at least two.
            ds.Tables[0].Rows.Add(new object[] { "In-Built", "In-Built" });
            return ds;
        }


        /// <summary>
        /// Called When entity is there
        /// </summary>
        public void setAsDafaultReport(string layoutID, string baseReportId, string entityCode)
        {
            if (entityCode == string.Empty)
            {
                // Without an entity, "in-built" (any casing) clears the default.
                // DBNull.Value.ToString() is an empty string, so an empty id is stored.
                if (layoutID.ToLower() == "in-built")
                {
                    repXHelperDB.updateDafaultReport(System.DBNull.Value.ToString(), baseReportId);
                }
                else
                {
                    repXHelperDB.updateDafaultReport(layoutID, baseReportId);
                }
            }
            else
            {                
                // With an entity, the id is passed unchanged, including "In-Built".
                repXHelperDB.updateDafaultReportWithEntity(layoutID, baseReportId, entityCode);
            }
        }


        /// <summary>
        /// Get Default Report layout ID tp fetch default report on selection change 
        /// when user select report title from Select Entity Combo
        /// </summary>
        public string getDefaultReportID(string baseReportID, string entityCode)
        {
            string defLayoutName = string.Empty;
            if (entityCode != string.Empty)
            {
                defLayoutName = repXHelperDB.getDefLayoutNameFromEntityTable(baseReportID, entityCode);
            }
            else
            {
                defLayoutName = repXHelperDB.getDefLayoutNameFromRepXMast(baseReportID);
            }

            // Falls back to "In-Built", the same text getReportListByID appends, so the result
            // matches an entry in that list.
            if (string.IsNullOrEmpty(defLayoutName))
            {
                defLayoutName = "In-Built";
            }
            return defLayoutName;
        }
        #endregion
    }
}
