/*
 * Decides which layout a report should open, and creates and updates master and main layout rows,
 * using one connection from RepXHelperDB.getConnection per call. The default layout comes either
 * from the master's CurLayoutId or from the RepXEntity row for an entity; both lookups return the
 * layout's name and pass back its key and PhId through out parameters. addLayoutInfo stores
 * reportID as RepxMastID, the same key addMasterRecord writes to RepXMast. addMasterRecord leaves
 * CurLayoutId NULL, so getDefaultReportId returns an empty string until a default is set.
 */
using DataAccess;
using System;
using System.Data.SqlClient;
using System.Linq;

namespace ReportViewer.BL.DAL
{
    public class RepXMastDB
    {
        /// <summary>
        /// get default report id
        /// </summary>
        /// <param name="reportID"></param>
        /// <returns></returns>
        internal string getDefaultReportId(string reportID, out string layoutId, out string phId)
        { 
            // The out values start empty, so the early return below still leaves them assigned.
            layoutId = string.Empty;
            phId = string.Empty;
            string reportNameStr = string.Empty;

            using (var con = RepXHelperDB.getConnection())
            {
                SqlCommand layoutCmd = new SqlCommand("SELECT RepXMast.CurLayoutId FROM RepXMast WHERE RepXMast.RepXMastId=@RepXMastId", con);
                layoutCmd.Parameters.AddWithValue("@RepXMastId", reportID ?? string.Empty);
                object strCuLayoutId = layoutCmd.ExecuteScalar();
                // A missing master row yields null, and a NULL CurLayoutId yields DBNull, whose
                // ToString is empty. In both cases the method returns an empty name and layoutId
                // stays empty.
                if (strCuLayoutId == null || strCuLayoutId.ToString() == string.Empty)
                {
                    return string.Empty;
                }
                else
                {                  
                    layoutId = strCuLayoutId.ToString();
                      SqlCommand cmd = new SqlCommand("SELECT RepXLayout.LayoutName,RepXLayout.PhId FROM RepXLayout WHERE RepXLayout.RepXLayoutId =@RepXLayoutId", con);             
                    cmd.Parameters.AddWithValue("@RepXLayoutId", strCuLayoutId);
                    // Reads the layout's name and PhId, and the loop keeps the values of the last
                    // row read. If the layout row is gone, the method returns an empty name while
                    // layoutId still holds the key.
                    SqlDataReader dr = cmd.ExecuteReader();

                    while (dr.Read())
                    {
                        reportNameStr = dr["LayoutName"].ToString();
                        phId = dr["PhId"].ToString();
                    }

                    return reportNameStr;
                }
            }
        }
        /// <summary>
        /// get default report id
        /// </summary>
        /// <param name="reportID"></param>
        /// <param name="entityId"></param>
        /// <returns></returns>
        internal string getDefaultReportIdUsingEntityCode(string reportID, string entityId, out string layoutId, out string phId)
        {
            layoutId = string.Empty;
            phId = string.Empty;
            string reportNameStr = string.Empty;
            using (var con = RepXHelperDB.getConnection())
            {               
                    SqlCommand layoutCmd = new SqlCommand("SELECT RepXEntity.DefLayoutID FROM RepXEntity WHERE RepXEntity.RepXMastId=@RepXMastId and  RepXEntity.EntityCode=@EntityCode", con);
                    layoutCmd.Parameters.AddWithValue("@RepXMastId", reportID ?? string.Empty);
                    layoutCmd.Parameters.AddWithValue("@EntityCode", entityId ?? string.Empty);
                    object strCuLayoutId = layoutCmd.ExecuteScalar();

                    // Besides no row and an empty value, a DefLayoutID of in-built in any letter
                    // case also returns an empty string, so that marker is never looked up as a
                    // layout key and layoutId stays empty.
                    if (strCuLayoutId == null || strCuLayoutId.ToString() == string.Empty || strCuLayoutId.ToString().ToLower() == "in-built")
                    {
                        return string.Empty;
                    }
                    else
                    {
                        
                            layoutId = strCuLayoutId.ToString();

                            // Same layout read as in getDefaultReportId: the name is returned,
                            // PhId goes out, and a missing layout row leaves both empty while
                            // layoutId keeps the key.
                            SqlCommand cmd = new SqlCommand("SELECT RepXLayout.LayoutName,RepXLayout.PhId FROM RepXLayout WHERE RepXLayout.RepXLayoutId =@RepXLayoutId", con);
                            cmd.Parameters.AddWithValue("@RepXLayoutId", strCuLayoutId);
                  
                            SqlDataReader dr = cmd.ExecuteReader();

                            while (dr.Read())
                            {
                                reportNameStr = dr["LayoutName"].ToString();
                                phId = dr["PhId"].ToString();
                            }

                            return reportNameStr;                      
                    }
            }
        }

        /// <summary>
        /// check mater record exists
        /// </summary>
        /// <param name="reportID"></param>
        /// <returns></returns>
        internal bool getMasterDuplicateExists(string reportID)
        {
            // Returns true when a RepXMast row with this key exists; nothing else about the row is
            // checked.
            using (var conn = RepXHelperDB.getConnection())
            {
                SqlCommand cmd = new SqlCommand("SELECT RepXMast.RepXMastId FROM RepXMast where RepXMast.RepXMastId =@RepXMastId", conn);
                cmd.Parameters.AddWithValue("@RepXMastId", reportID ?? string.Empty);
                if (cmd.ExecuteScalar() == null)
                    return false;
                return true;
            }
        }

        /// <summary>
        /// add record to masterlayout,
        /// </summary>
        /// <param name="reportID"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        internal bool addMasterRecord(string reportID, string fileName)
        {
            using (var con = RepXHelperDB.getConnection())
            {
                try
                {
                    // Creates the master row with CurLayoutId and ParentId NULL and LangCode and
                    // Type empty. Name takes fileName, and LocID and PhID both take
                    // ReportViewerDev.phID.
                    var cmd = new SqlCommand("insert into RepXMast(RepXMastID,R,T,SlNo,LocID,EDt,PhID,TNo,CurLayoutId,LangCode,Name,Type,ParentId,CustID) values(@RepXMastID,@R,@T,@SlNo,@LocID,@EDt,@PhID,@TNo,@CurLayoutId,@LangCode,@Name,@Type,@ParentId,@CustID)", con);
                    
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.Parameters.AddWithValue("RepXMastID", reportID);
                    cmd.Parameters.AddWithValue("R", 0);
                    cmd.Parameters.AddWithValue("T", 0);
                    cmd.Parameters.AddWithValue("SlNo", 0);
                    cmd.Parameters.AddWithValue("LocID", ReportViewerDev.phID);
                    cmd.Parameters.AddWithValue("EDt", DateTime.Now);
                    cmd.Parameters.AddWithValue("PhID", ReportViewerDev.phID);
                    cmd.Parameters.AddWithValue("TNo", string.Empty);
                    cmd.Parameters.AddWithValue("CurLayoutId", DBNull.Value);
                    cmd.Parameters.AddWithValue("LangCode", string.Empty);
                    cmd.Parameters.AddWithValue("Name", fileName); 
                    cmd.Parameters.AddWithValue("Type", string.Empty);
                    cmd.Parameters.AddWithValue("ParentId", DBNull.Value);
                    cmd.Parameters.AddWithValue("CustID", ReportViewerDev.custID);
                    int result = cmd.ExecuteNonQuery();
                    con.Dispose();
                    // Returns true when any row was inserted; database errors surface as
                    // exceptions.
                    if (result != 0)
                        return true;
                    return false;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }
        /// <summary>
        /// add layout record to layoutmaster
        /// </summary>
        /// <param name="reportID"></param> 
        /// <param name="fileName"></param>
        /// <param name="byteRep"></param>
        /// <param name="repXLayoutId"></param>
        /// <param name="entityCode"></param>
        /// <returns></returns>
        internal bool addLayoutInfo(string reportID, string fileName, byte[] byteRep, out string repXLayoutId, string entityCode)
        {
            using (var con = RepXHelperDB.getConnection())
            {
                // The key is generated before the insert and handed back through repXLayoutId, so
                // the caller can link sub layouts or set it as a default.
                repXLayoutId = Guid.NewGuid().ToString("N");
                try
                {
                    var cmd = new SqlCommand("insert into RepXLayout(RepXLayoutId,R,T,SlNo,LocID,EDt,PhID,TNo, RepxMastID,LayoutName,LayoutObj,CustID,EntityCode) values(@RepXLayoutId,@R,@T,@SlNo,@LocID,@EDt,@PhID,@TNo,@RepxMastID,@LayoutName,@LayoutObj,@CustID,@EntityCode)", con);

                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.Parameters.AddWithValue("RepXLayoutId", repXLayoutId);
                    cmd.Parameters.AddWithValue("R", 0);
                    cmd.Parameters.AddWithValue("T", 0);
                    cmd.Parameters.AddWithValue("SlNo", 0);
                    cmd.Parameters.AddWithValue("LocID", ReportViewerDev.phID);
                    cmd.Parameters.AddWithValue("EDt", DateTime.Now);
                    cmd.Parameters.AddWithValue("PhID", ReportViewerDev.phID);
                    cmd.Parameters.AddWithValue("TNo", string.Empty);
                    cmd.Parameters.AddWithValue("RepxMastID", reportID);
                    cmd.Parameters.AddWithValue("LayoutName", fileName);
                    cmd.Parameters.AddWithValue("LayoutObj", byteRep);
                    cmd.Parameters.AddWithValue("CustID", ReportViewerDev.custID);
                    cmd.Parameters.AddWithValue("EntityCode", entityCode);
                    int result = cmd.ExecuteNonQuery();
                    con.Dispose();
                    if (result != 0)
                        return true;
                    return false;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// update master recordv/ layout
        /// </summary>
        /// <param name="reportID"></param>
        /// <param name="fileName"></param>
        /// <param name="byteRep"></param>
        /// <returns></returns>
        internal bool updateMasterLayoutInfo(string reportID, string fileName, byte[] byteRep)
        {
            using (var con = RepXHelperDB.getConnection())
            {
                try
                {
                    // Rewrites the layout bytes of the main layout with this name under the master
                    // report. Returns true only when exactly one row changed, so no match or
                    // several matches give false.
                    SqlCommand cmd = new SqlCommand("UPDATE RepXLayout SET LayoutObj=@LayoutObj  WHERE LayoutName=@LayoutName and RepxMastID =@RepxMastID", con);
                   
                    cmd.Parameters.AddWithValue("LayoutObj", byteRep);
                    cmd.Parameters.AddWithValue("@LayoutName", fileName ?? string.Empty);
                    cmd.Parameters.AddWithValue("@RepxMastID", reportID ?? string.Empty);
                 
                    if (cmd.ExecuteNonQuery() == 1)
                        return true;
                  
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                return false;
            }
        }
        /// <summary>
        /// get report name using layout Id
        /// </summary>
        /// <param name="repxLayoutId"></param>
        /// <returns></returns>
        internal string getReportNameUsingLayoutID(string repxLayoutId, out string phId)
        {
            string repoLayoutName = string.Empty;
            phId = string.Empty;
            try
            {
                using (var con = RepXHelperDB.getConnection())
                {
                    SqlCommand cmd = new SqlCommand("select layoutname,PhId from repxlayout where RepxLayoutID=@RepxLayoutID", con);
                    cmd.Parameters.AddWithValue("@RepxLayoutID", repxLayoutId);
                    cmd.ExecuteScalar();

                    // Reads the name and PhId for one layout key; an unknown key leaves both as
                    // empty strings.
                    SqlDataReader dr = cmd.ExecuteReader();
                    if (dr.HasRows)
                    {
                        while (dr.Read())
                        {
                            repoLayoutName = dr["layoutname"].ToString();
                            phId = dr["PhId"].ToString();
                        }
                    }
                    return repoLayoutName;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
