/*
 * Runs a stored procedure that registers a socket key, a procedure that lists rows into a DataSet,
 * and a text COUNT query, all on one DataBase that the using block disposes.
 */
using System;
using System.Data;
using ralmeTo.Data;

namespace Examples
{
    /// <summary>ralmeTo.Data: a stored procedure and a text query on the SQL Server stand-in ("StandIns sql").</summary>
    static class DataExample
    {
        public static void Run()
        {
            using (var db = new DataBase("conn.ConnectionString"))
            {
                db.ExecuteNonQuery("Garvivo_Socket_Regist", new[] { DataBase.SetParameter("@CRUD", "ONLINE"), DataBase.SetParameter("@SocketKey", "C0001_S01_1") });
                DataSet ds = db.ExecuteDataSet("Garvivo_Socket_List", new[] { DataBase.SetParameter("@CRUD", "LIST"), DataBase.SetParameter("@IsStatus", "1") });
                // Tables[0] needs the procedure to return at least one result set.
                Console.WriteLine("pending requests: " + ds.Tables[0].Rows.Count);
                // CommandType.Text with null parameters runs the string as plain SQL.
                Console.WriteLine("terminals: " + db.ExecuteScalar("SELECT COUNT(*) FROM SocketList", CommandType.Text, null));
            }
        }
    }
}
