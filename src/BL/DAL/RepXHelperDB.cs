/*
 * Reads and writes report layouts kept in SQL Server tables. RepXMast holds master reports,
 * RepXLayout holds main layouts with their layout bytes, RepXSubLayout holds sub-report layouts
 * linked to a main layout by RepxLayoutId, and RepXEntity holds per-entity default layouts. Every
 * method opens its own connection through the static getConnection and disposes it in a using
 * block, so no connection or transaction spans two calls. Lookups return an empty string, false or
 * an empty table when nothing matches, and most of them send a null key as an empty string rather
 * than NULL. Inserts create 32-character GUID keys and stamp rows with ReportViewerDev.phID and
 * custID, and a sub-report row needs the RepXLayoutId of its main layout, which
 * addMasterLayoutofSubReport returns or getMainReportPKey finds.
 */
using DataAccess;
using System;
using System.Data.SqlClient;
using System.Linq;

namespace ReportViewer.BL.DAL
{
    /// <summary>
    /// Holds no per-instance state; the only shared member is the static connection factory below,
    /// which RepXMastDB also uses.
    /// </summary>
    public class RepXHelperDB
    {

        /// <summary>
        /// One DataBase instance shared by every call and every instance of this class; here it is
        /// used only to create connections, which getConnection then opens.
        /// </summary>
        private static DataBase database = new DataBase();

        /// <summary>
        /// get connection
        /// </summary>
        /// <returns>SqlConnection</returns>
        public static SqlConnection getConnection()
        {         
                // Returns an already opened connection, and the caller owns it: each caller in
                // these files wraps it in using, so it is closed on return or on an exception.
                var sqlConnection = database.CreateConnection();
                sqlConnection.Open();
                // The cast throws InvalidCastException if CreateConnection yields a connection
                // type other than SqlConnection.
                return (SqlConnection)sqlConnection;           
        }

        /// <summary>
        /// get report data
        /// </summary>
        /// <param name="layoutID"></param>
        /// <returns>DataSet</returns>
        internal System.Data.DataSet getReportObjectData(string layoutID, bool isSubReport)
        {

            using (var con = getConnection())
            {
                System.Data.DataSet dsReport = new System.Data.DataSet();
                System.Data.SqlClient.SqlDataAdapter sqlSP;
                // The table and the column set depend on isSubReport. A main layout comes from
                // RepXLayout with RepxMastID and EntityCode, while a sub layout comes from
                // RepXSubLayout with RepXSubClassName instead, so code reading the result must
                // know which case it asked for.
                if (!isSubReport)
                {
                     sqlSP = new System.Data.SqlClient.SqlDataAdapter("SELECT PhID,CustID,  LayoutName, RepxMastID,LayoutObj, EntityCode FROM RepXLayout where RepXLayoutID =@LayoutID", con);
                }
                else
                {
                   sqlSP = new System.Data.SqlClient.SqlDataAdapter("SELECT PhID,CustID,  LayoutName, RepXSubClassName,LayoutObj FROM RepXSubLayout where RepXSubLayoutID =@LayoutID", con);
                }
                // A null layoutID is sent as an empty string, so Fill still adds a table, which
                // stays empty unless some row has an empty key.
                sqlSP.SelectCommand.Parameters.AddWithValue("@LayoutID", layoutID ?? string.Empty);
               
                // Fill leaves the already open connection open and adds one table, named Table by
                // default, holding the matching rows.
                sqlSP.Fill(dsReport);
                con.Close();

                return dsReport;
            }
        }
              
        /// <summary>
        /// get sub report default name
        /// </summary>
        /// <param name="mainRepId"></param>
        /// <param name="subRepID"></param>
        /// <param name="reportName"></param>
        /// <param name="cuSubRepId"></param>
        /// <param name="phIDasPerDB"></param>
        /// <returns></returns>
        internal string getDefaultSubreport(string mainRepId, string subRepID, string reportName, out string cuSubRepId, string phIDasPerDB )
        {
            using (var con = getConnection())
            { 
           // The out value starts empty, so every return path, including the one where no main
           // layout is found, leaves it assigned.
           cuSubRepId = string.Empty;
            // The first of three lookups finds the main layout by master id and layout name.
            // ExecuteScalar yields null for no row and DBNull.Value for a NULL column, and either
            // one ends the method with an empty string.
            SqlCommand cmd = new SqlCommand("SELECT RepXLayoutId from RepXLayout where RepxMastID=@RepxMastID and LayoutName =@LayoutName", con);
            cmd.Parameters.AddWithValue("@RepxMastID", mainRepId ?? string.Empty);
            cmd.Parameters.AddWithValue("@LayoutName", reportName ?? string.Empty);
            object strCuLayoutId = cmd.ExecuteScalar();
                if (strCuLayoutId != DBNull.Value && strCuLayoutId != null)
                {
                    // The second lookup reads the sub layout's name for that main layout and
                    // sub-report class. The key found in the first step is passed as the object
                    // ExecuteScalar returned.
                    cmd = new SqlCommand("SELECT LayoutName from RepXSubLayout where RepxLayoutId =@RepxLayoutId and RepXSubClassName =@RepXSubClassName", con);
                    cmd.Parameters.AddWithValue("@RepxLayoutId", strCuLayoutId);
                    cmd.Parameters.AddWithValue("@RepXSubClassName", subRepID ?? string.Empty);
                    object obj = cmd.ExecuteScalar();

                    // The third lookup repeats the same filter to read the sub layout's key into
                    // cuSubRepId. Example: the main layout exists but the sub row does not, so
                    // both lookups yield null, cuSubRepId stays empty and the method returns an
                    // empty string.
                    cmd = new SqlCommand("SELECT RepXSubLayoutID from RepXSubLayout where RepxLayoutId =@RepxLayoutId and RepXSubClassName =@RepXSubClassName", con);
                    cmd.Parameters.AddWithValue("@RepxLayoutId", strCuLayoutId);
                    cmd.Parameters.AddWithValue("@RepXSubClassName", subRepID ?? string.Empty);
                    object subLayoutId = cmd.ExecuteScalar();
                    if (subLayoutId != null)
                        cuSubRepId = subLayoutId.ToString();
                    // A found row returns its LayoutName; a NULL name comes back as DBNull, whose
                    // ToString gives an empty string.
                    if (obj != null)
                        return obj.ToString();
                }
                else
                {
                    return string.Empty;
                }
                con.Close();
            return string.Empty;
            }
        }

        /// <summary>
        /// get subreport pkey
        /// </summary>
        /// <param name="layoutName"></param>
        /// <param name="subRepID"></param>
        /// <returns></returns>
        public string getSubReportPKey(string layoutName, string subRepID)
        {
            using (var con = getConnection())
            {
                object strReportPKey = string.Empty;
                try
                {
                    // Matches on class name and layout name only, not on the parent main layout.
                    // If several main layouts own a sub layout with the same pair, the key of the
                    // first returned row wins.
                    SqlCommand cmd = new SqlCommand("SELECT RepXSubLayoutID FROM  RepXSubLayout where RepXSubClassName=@RepXSubClassName and LayoutName=@LayoutName", con);
                    cmd.Parameters.AddWithValue("@RepXSubClassName", subRepID ?? string.Empty);
                    cmd.Parameters.AddWithValue("@LayoutName", layoutName ?? string.Empty);
                    strReportPKey = cmd.ExecuteScalar();
                    if (strReportPKey != null) 
                        return strReportPKey.ToString();
                }
                catch (Exception ex)
                {
                    // Query failures are rethrown as a plain Exception carrying only the message,
                    // so callers see Exception rather than SqlException; a failure to open the
                    // connection happens before the try and is not wrapped.
                    throw new Exception(ex.Message);
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// get mainReport pkey
        /// </summary>
        /// <param name="layoutName"></param>
        /// <param name="reportID"></param>
        /// <returns></returns>
        internal string getMainReportPKey(string layoutName, string reportID)
        {
            using (var conn = getConnection())
            {
                object strReportPKey = string.Empty;
                try
                {
                    // This is the same lookup as the first step of getDefaultSubreport: it returns
                    // the main layout's key for a master id and layout name, or empty when there
                    // is none.
                    SqlCommand cmd = new SqlCommand("SELECT RepXLayoutID from RepXLayout where RepxMastID=@RepxMastID and LayoutName=@LayoutName", conn);
                    cmd.Parameters.AddWithValue("@RepxMastID", reportID ?? string.Empty);
                    cmd.Parameters.AddWithValue("@LayoutName", layoutName ?? string.Empty);
                    strReportPKey = cmd.ExecuteScalar();
                    if (strReportPKey != null) return strReportPKey.ToString();
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.Message);
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// check master layout record exists
        /// </summary>
        /// <param name="reportID"></param>
        /// <param name="layoutName"></param>
        /// <returns></returns>
        internal bool getMasterLayoutDuplicateExists(string reportID, string layoutName)
        {
            using (var con = getConnection())
            {
                try
                {
                    // Any row with this master id and layout name counts as a duplicate. The key
                    // value itself is not examined, so even a NULL key returns true, because
                    // DBNull is not null.
                    SqlCommand cmd = new SqlCommand("SELECT RepXLayoutId FROM     RepXLayout Where RepxMastID =@RepxMastID and LayoutName=@LayoutName", con);
                    cmd.Parameters.AddWithValue("@RepxMastID", reportID ?? string.Empty);
                    cmd.Parameters.AddWithValue("@LayoutName", layoutName ?? string.Empty);
                    if (cmd.ExecuteScalar() != null)
                        return true;                 
                 }
                catch (Exception ex)
                {
                    throw new Exception(ex.Message);
                }
                return false;
            }
        }

        /// <summary>
        /// add subReport layout record
        /// </summary>
        /// <param name="byteRep"></param>
        /// <param name="subRepID"></param>
        /// <param name="fileName"></param>
        /// <param name="repXLayoutId"></param>
        /// <returns></returns>
        internal bool addSubReportLayoutRecord(byte[] byteRep, string subRepID, string fileName, string repXLayoutId)
        {
            using (var con = getConnection())
            {
                try
                {
                    // Inserts one sub layout row under the main layout repXLayoutId with a fresh
                    // GUID key. R, T and SlNo are fixed at 0, TNo is empty, and LocID and PhID
                    // both take ReportViewerDev.phID.
                    var cmd = new SqlCommand("insert into RepXSubLayout(RepXSubLayoutId, R,T,SlNo,LocID,EDt,PhID,TNo,RepXSubClassName, LayoutName,LayoutObj,RepxLayoutId,CustID) values(@RepXSubLayoutId,@R,@T,@SlNo,@LocID,@EDt,@PhID,@TNo,@RepXSubClassName,@LayoutName,@LayoutObj,@RepxLayoutId,@CustID)", con);
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.Parameters.AddWithValue("RepXSubLayoutId", Guid.NewGuid().ToString("N"));
                    cmd.Parameters.AddWithValue("R", 0);
                    cmd.Parameters.AddWithValue("T", 0);
                    cmd.Parameters.AddWithValue("SlNo", 0);
                    cmd.Parameters.AddWithValue("LocID", ReportViewerDev.phID);
                    cmd.Parameters.AddWithValue("EDt", DateTime.Now);
                    cmd.Parameters.AddWithValue("PhID", ReportViewerDev.phID);
                    cmd.Parameters.AddWithValue("TNo", string.Empty);
                    cmd.Parameters.AddWithValue("RepXSubClassName", subRepID);
                    cmd.Parameters.AddWithValue("LayoutName", fileName);
                    cmd.Parameters.AddWithValue("LayoutObj", byteRep);
                    cmd.Parameters.AddWithValue("RepxLayoutId", repXLayoutId);
                    cmd.Parameters.AddWithValue("CustID", ReportViewerDev.custID);
                    // Returns true only when exactly one row is inserted; a database error such as
                    // a key clash raises an exception instead of returning false.
                    if (cmd.ExecuteNonQuery() == 1)
                       return true;
                    
                }
                catch (Exception ex)
                {
                    con.Close();
                    throw ex;
                }

                con.Close();
                return false;
            }
        }


        /// <summary>
        /// check main layout id exists in masterlayout
        /// </summary>
        /// <param name="masterRepID"></param>
        /// <returns></returns>
        internal bool checkRepXMastRecordExists(string masterRepID)
        {
            using (var con = getConnection())
            {
                try
                {
                    // Returns true when a RepXMast row with this key exists, whatever its other
                    // columns hold.
                    SqlCommand cmd = new SqlCommand("SELECT RepXMastId FROM RepXMast Where RepXMastId =@RepXMastId", con);
                    cmd.Parameters.AddWithValue("@RepXMastId", masterRepID ?? string.Empty);
                    if (cmd.ExecuteScalar() != null)
                        return true;
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.Message);
                }
                return false;
            }
        }

        /// <summary>
        /// check subreport record exists
        /// </summary>
        /// <param name="subRepID"></param>
        /// <param name="reportName"></param>
        /// <returns></returns>
        internal bool getSubReportRecordExists(string subRepID, string reportName)
        {
            using (var con = getConnection())
            {
                // This lookup has no try/catch, so SqlExceptions reach the caller unwrapped. It
                // uses the same key pair as getSubReportPKey, so a matching sub layout under any
                // main layout counts.
                SqlCommand cmd = new SqlCommand("SELECT RepXSubLayoutId FROM  RepXSubLayout where RepXSubClassName =@RepXSubClassName and LayoutName=@LayoutName", con);
                cmd.Parameters.AddWithValue("@RepXSubClassName", subRepID ?? string.Empty);
                cmd.Parameters.AddWithValue("@LayoutName", reportName ?? string.Empty);
                if (cmd.ExecuteScalar() != null)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// add a master record for subreport
        /// </summary>
        /// <param name="masterRepID"></param>
        /// <param name="reportName"></param>
        /// <param name="byteRepMainRep"></param>
        /// <param name="repxLayoutId"></param>
        /// <returns></returns>
        internal bool addMasterLayoutofSubReport(string masterRepID, string reportName, byte[] byteRepMainRep, out string repxLayoutId, string entityCode)
        {
            using (var con = getConnection())
            {
                // The out key is first set empty and then replaced by a new GUID before the insert
                // runs, so on a false return it holds a key that no stored row has.
                repxLayoutId = string.Empty;
                try
                {
                    // Creates a main layout row under masterRepID tagged with entityCode. It
                    // writes the same columns as RepXMastDB.addLayoutInfo, with the same fixed R,
                    // T, SlNo and TNo values.
                    var cmd = new SqlCommand("insert into RepXLayout(RepXLayoutId,R,T,SlNo,LocID,EDt,PhID,TNo, RepxMastID, LayoutName, LayoutObj,CustID,EntityCode) values(@RepXLayoutId, @R,@T,@SlNo,@LocID,@EDt,@PhID,@TNo,@RepxMastID, @LayoutName, @LayoutObj,@CustID,@EntityCode)", con);
                    cmd.CommandType = System.Data.CommandType.Text;
                    repxLayoutId = Guid.NewGuid().ToString("N");
                    cmd.Parameters.AddWithValue("RepXLayoutId", repxLayoutId);
                    cmd.Parameters.AddWithValue("R", 0);
                    cmd.Parameters.AddWithValue("T", 0);
                    cmd.Parameters.AddWithValue("SlNo", 0);
                    cmd.Parameters.AddWithValue("LocID", ReportViewerDev.phID);
                    cmd.Parameters.AddWithValue("EDt", DateTime.Now);
                    cmd.Parameters.AddWithValue("PhID", ReportViewerDev.phID);
                    cmd.Parameters.AddWithValue("TNo", string.Empty);
                    cmd.Parameters.AddWithValue("RepxMastID", masterRepID);
                    cmd.Parameters.AddWithValue("LayoutName", reportName);
                    cmd.Parameters.AddWithValue("LayoutObj", byteRepMainRep);
                    cmd.Parameters.AddWithValue("CustID", ReportViewerDev.custID);
                    cmd.Parameters.AddWithValue("EntityCode", entityCode);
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
        /// get other subreport names
        /// </summary>
        /// <param name="repxLayoutId"></param>
        /// <returns></returns>
        internal System.Data.DataSet getOtherSubReportNames(string repxLayoutId)
        {
            System.Data.DataSet dsRepis = new System.Data.DataSet();
            try
            {
                using (var con = getConnection())
                {

                    // Lists the name and class of every sub layout owned by one main layout; an
                    // unknown id gives a DataSet with one empty table.
                    SqlDataAdapter sqlSP = new SqlDataAdapter("SELECT LayoutName,RepXSubClassName  FROM RepXSubLayout WHERE RepxLayoutId= @RepxLayoutId", con);
                    sqlSP.SelectCommand.Parameters.AddWithValue("@RepxLayoutId", repxLayoutId ?? string.Empty);
                    sqlSP.Fill(dsRepis);

                }

                return dsRepis;
            }
            catch (Exception ex)
            {
                throw ex;

            }

        }

        /// <summary>
        /// update a subreport layout record
        /// </summary>
        /// <param name="byteRep"></param>
        /// <param name="subRepID"></param>
        /// <returns></returns>
        internal bool updateSubReportLayoutRecord(byte[] byteRep, string subRepID, string reportName)
        {
            using (var con = getConnection())
            {
                try
                {
                    
                    // Rewrites the layout bytes of every sub layout with this class and layout
                    // name, across all parent layouts. The result is true only when exactly one
                    // row changed: zero matches give false, and so do two matches, even though
                    // both rows were written.
                    SqlCommand cmd = new SqlCommand("UPDATE  RepXSubLayout SET  LayoutObj=@LayoutObj  WHERE RepXSubClassName=@RepXSubClassName and LayoutName=@LayoutName", con);
                    cmd.Parameters.AddWithValue("LayoutObj", byteRep);
                    cmd.Parameters.AddWithValue("@RepXSubClassName", subRepID ?? string.Empty);
                    cmd.Parameters.AddWithValue("@LayoutName", reportName ?? string.Empty);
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
        /// get report list
        /// </summary>
        /// <param name="reportID"></param>
        /// <returns></returns>
        public System.Data.DataSet getReportList(string reportID)
        {
            System.Data.DataSet dsRepis = new System.Data.DataSet();
            try
            {
                using (var con = getConnection())
                {
                    // Lists all main layouts of one master report without filtering by entity;
                    // getReportListWithEntity adds that filter.
                    SqlDataAdapter sqlSP = new SqlDataAdapter("SELECT RepXLayout.RepXLayoutId,RepXLayout.LayoutName,RepXLayout.PhID,RepXLayout.CustID FROM RepXLayout WHERE RepXLayout.RepxMastID = @RepxMastID", con);
                    sqlSP.SelectCommand.Parameters.AddWithValue("@RepxMastID", reportID ?? string.Empty);
                    sqlSP.Fill(dsRepis);

                }

                return dsRepis;
            }
            catch (Exception ex)
            {
                throw ex;

            }

        }
           

        /// <summary>
        /// update default report
        /// </summary>
        /// <param name="value"></param>
        /// <param name="reportId"></param>
        /// <returns></returns>
        internal bool updateDafaultReport(string value, string reportId)
        {
            using (var con = getConnection())
            {
                try
                {
                    // Sets the master report's current layout, which getDefLayoutNameFromRepXMast
                    // and RepXMastDB.getDefaultReportId read back. Returns true when at least one
                    // master row changed, so an unknown reportId returns false without an error.
                    SqlCommand cmd = new SqlCommand("update RepXMast set CurLayoutId =@CurLayoutId where RepXMast.RepXMastId =@RepXMastId", con);
                    cmd.Parameters.AddWithValue("@CurLayoutId", value ?? string.Empty);
                    cmd.Parameters.AddWithValue("@RepXMastId", reportId ?? string.Empty);
                    if (cmd.ExecuteNonQuery() != 0)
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
        /// update default report along with entity
        /// </summary>
        /// <param name="layoutID"></param>
        /// <param name="reportId"></param>
        /// <param name="entityCode"></param>
        /// <returns></returns>
        internal bool updateDafaultReportWithEntity(string layoutID, string reportId, string entityCode)
        {
            using (var con = getConnection())
            {
                int isUpdated = 0;
                // Sets the per-entity default: it updates the RepXEntity row for this report and
                // entity when one exists, and inserts one otherwise. The existence check and the
                // write are separate statements on the same connection.
                SqlCommand existsCmd = new SqlCommand("Select RepXEntityId from  RepXEntity where RepXEntity.RepXMastId =@RepXMastId and RepXEntity.EntityCode =@EntityCode", con);
                existsCmd.Parameters.AddWithValue("@RepXMastId", reportId ?? string.Empty);
                existsCmd.Parameters.AddWithValue("@EntityCode", entityCode ?? string.Empty);
                if (existsCmd.ExecuteScalar() != null)
                {
                    SqlCommand updateCmd = new SqlCommand("UPDATE RepXEntity set DefLayoutID=@DefLayoutID where RepXEntity.RepXMastId =@RepXMastId and RepXEntity.EntityCode =@EntityCode", con);
                    updateCmd.Parameters.AddWithValue("@DefLayoutID", layoutID ?? string.Empty);
                    updateCmd.Parameters.AddWithValue("@RepXMastId", reportId ?? string.Empty);
                    updateCmd.Parameters.AddWithValue("@EntityCode", entityCode ?? string.Empty);
                    isUpdated = updateCmd.ExecuteNonQuery();
                }
                else
                {
                    // A new entity row gets a GUID key, phID for both LocId and PhId, today's date
                    // with no time part in EDt, and the constant DVR in MID.
                    SqlCommand cmd = new SqlCommand("INSERT INTO RepXEntity(RepXEntityId,RepXMastId,EntityCode,DefLayoutID,LocId,PhId,EDt,MID) VALUES(@RepXEntityId,@RepXMastId,@EntityCode,@DefLayoutID,@LocId,@PhId,@EDt,@MID)", con);
                    cmd.Parameters.AddWithValue("@RepXEntityId", Guid.NewGuid().ToString("N"));
                    cmd.Parameters.AddWithValue("@RepXMastId", reportId);
                    cmd.Parameters.AddWithValue("@EntityCode", entityCode);
                    cmd.Parameters.AddWithValue("@DefLayoutID", layoutID);
                    cmd.Parameters.AddWithValue("@LocId", ReportViewerDev.phID);
                    cmd.Parameters.AddWithValue("@PhId", ReportViewerDev.phID);
                    cmd.Parameters.AddWithValue("@EDt", DateTime.Now.Date);

                    cmd.Parameters.AddWithValue("@MID", "DVR"); 

                    isUpdated = cmd.ExecuteNonQuery();
                }

                // Returns true when the update or the insert touched any row, and false when the
                // update matched nothing.
                if(isUpdated !=0)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// get report list 
        /// </summary>
        /// <param name="reportID"></param>
        /// <param name="entityCode"></param>
        /// <returns></returns>
        internal System.Data.DataSet getReportListWithEntity(string reportID, string entityCode)
        {
            System.Data.DataSet dsRepis = new System.Data.DataSet();
            try
            {
                using (var con = getConnection())
                {
                    // Works like getReportList but also requires a matching EntityCode, and it
                    // adds RepxMastID to the returned columns.
                    SqlDataAdapter sqlSP = new SqlDataAdapter("SELECT RepXLayout.RepXLayoutId,RepXLayout.LayoutName,RepXLayout.RepxMastID,RepXLayout.PhID,RepXLayout.CustID FROM RepXLayout WHERE RepXLayout.RepxMastID = @RepxMastID and EntityCode=@EntityCode", con);
                    sqlSP.SelectCommand.Parameters.AddWithValue("@RepxMastID", reportID ?? string.Empty);
                    sqlSP.SelectCommand.Parameters.AddWithValue("@EntityCode", entityCode ?? string.Empty);
                    sqlSP.Fill(dsRepis);
                }
                return dsRepis;
            }
            catch (Exception ex)
            {
                throw ex;

            }
        }


        /// <summary>
        /// Returns the stored DefLayoutID, a layout key rather than a layout name, for this report
        /// and entity, or an empty string when no row exists; a NULL column also gives an empty
        /// string through DBNull.ToString.
        /// </summary>
        internal string getDefLayoutNameFromEntityTable( string baseReportID, string entityCode)
        {
            string repolayoutName = string.Empty;
            try
            {
                using (var con = getConnection())
                {

                    System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("Select RepXEntity.DefLayoutID from RepXEntity where RepXEntity.EntityCode=@EntityCode and RepXEntity.RepxMastId=@RepxMastId", con);
                    cmd.Parameters.AddWithValue("@EntityCode", entityCode);
                    cmd.Parameters.AddWithValue("@RepxMastId", baseReportID);
                    object obj = cmd.ExecuteScalar();
                    if (obj != null)
                    {
                        repolayoutName = obj.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return repolayoutName;
        }


        internal string getDefLayoutNameFromRepXMast(string baseReportID)
        {
            string repoLayoutName = string.Empty;
            try
            {
                using (var con = getConnection())
                {
                    // Resolves the master's CurLayoutId and then that layout's name in one
                    // statement. A missing master, a NULL CurLayoutId or a deleted layout each
                    // leave no row, so the method returns an empty string.
                    System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("select LayoutName from RepXLayout where RepXLayoutID = (select curlayoutid from repxmast where RepxMastId=@RepxMastId)", con);
                    cmd.Parameters.AddWithValue("@RepxMastId", baseReportID);
                    object obj = cmd.ExecuteScalar();
                    if (obj != null)
                    {
                        repoLayoutName = obj.ToString();
                    }
                }
                
            }
            catch (Exception ex)
            {

                throw ex;
            }
            return repoLayoutName;
        }
    }
}
