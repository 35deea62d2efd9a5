using System.Configuration;
using System.Data;
using System.Data.SqlClient;

namespace DataAccess
{
    /// <summary>
    /// Makes connections to the layout database named "ReportViewer" in the host program's config file.
    /// </summary>
    public class DataBase
    {
        public IDbConnection CreateConnection()
        {
            return new SqlConnection(ConfigurationManager.ConnectionStrings["ReportViewer"].ConnectionString);
        }
    }
}
