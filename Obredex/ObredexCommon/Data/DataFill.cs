/*
 * Runs a command through SqlDataAdapter into a new DataTable; the adapter opens and closes a
 * closed connection itself.
 */
using System.Data;
using System.Data.SqlClient;

namespace ObredexCommon.Obredex.Data
{
    public static class DataFill
    {
        // The command's result as a table.
        public static DataTable Datatable(SqlCommand komut)
        {
            var dt = new DataTable();
            new SqlDataAdapter(komut).Fill(dt);
            return dt;
        }
    }
}
