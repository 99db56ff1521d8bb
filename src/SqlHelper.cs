/*
 * Runs one command on its own connection and returns its result sets as tables of one DataSet,
 * disposing everything it opened.
 */
using System.Data;
using System.Data.SqlClient;

namespace DL_LANBELIO_UNIVERSITY
{
    public class SqlHelper
    {
        public static DataSet ExecuteDataset(string connectionString, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            using (SqlConnection cn = new SqlConnection(connectionString))
            using (SqlCommand cmd = new SqlCommand(commandText, cn))
            using (SqlDataAdapter da = new SqlDataAdapter(cmd))
            {
                cmd.CommandType = commandType;
                if (commandParameters != null) cmd.Parameters.AddRange(commandParameters);
                DataSet ds = new DataSet();
                // Fill opens the closed connection itself and closes it again, so no Open call is
                // needed.
                da.Fill(ds);
                return ds;
            }
        }
    }
}
