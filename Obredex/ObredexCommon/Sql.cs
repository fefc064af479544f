using System.Data.SqlClient;

namespace ObredexCommon
{
    internal static class Sql
    {
        // A new command on the given connection and transaction, so that the caller's own command stays as it was.
        internal static SqlCommand Komut(SqlConnection con, SqlTransaction tr, string sql, params object[] p)
        {
            var c = new SqlCommand(sql, con, tr);
            for (int i = 0; i < p.Length; i += 2) c.Parameters.AddWithValue((string)p[i], p[i + 1]);
            return c;
        }

        internal static object Deger(SqlCommand on, string sql, params object[] p) => Komut(on.Connection, on.Transaction, sql, p).ExecuteScalar();

        // For the static readers: a connection of their own to the program's database.
        internal static object Deger(string sql, params object[] p)
        {
            using (var con = new SqlConnection(Islemler.Command.Connection.ConnectionString))
            {
                con.Open();
                return Komut(con, null, sql, p).ExecuteScalar();
            }
        }
    }
}
