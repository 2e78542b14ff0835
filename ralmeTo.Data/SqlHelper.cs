/*
 * Runs a SqlCommand and returns a filled DataSet, the row count from ExecuteNonQuery, or the first
 * cell of the result. Every public overload passes a delegate to Execute, so opening the
 * connection, attaching parameters and cleanup all live in one place. Transaction overloads use
 * the transaction's own connection, which is already open.
 */
using System.Data;
using System.Data.SqlClient;

namespace ralmeTo.Data
{
    /// <summary>
    /// SqlCommand 실행 도우미 : SqlConnection 또는 SqlTransaction 위에서 DataSet, 실행 RowCount, Scalar 를 돌려준다.
    /// 닫힌 Connection 은 호출 동안만 열고 닫는다.
    /// </summary>
    public sealed class SqlHelper
    {
        /// <summary>
        /// The private constructor means the class holds only static methods.
        /// </summary>
        private SqlHelper() { }

        #region ExecuteDataset
        public static DataSet ExecuteDataset(SqlConnection connection, CommandType commandType, string commandText, SqlParameter[] commandParameters)
        {
            return Execute(connection, null, commandType, commandText, commandParameters, Fill);
        }

        public static DataSet ExecuteDataset(SqlTransaction transaction, CommandType commandType, string commandText, SqlParameter[] commandParameters)
        {
            // transaction.Connection is null once the transaction has been committed or rolled
            // back, so the transaction must still be live.
            return Execute(transaction.Connection, transaction, commandType, commandText, commandParameters, Fill);
        }

        private static DataSet Fill(SqlCommand cmd)
        {
            DataSet ds = new DataSet();
            using (SqlDataAdapter da = new SqlDataAdapter(cmd))
            {
                // Fill adds one DataTable per result set. The connection is already open, because
                // Execute opened it.
                da.Fill(ds);
            }
            return ds;
        }
        #endregion

        #region ExecuteNonQuery
        public static int ExecuteNonQuery(SqlConnection connection, CommandType commandType, string commandText, SqlParameter[] commandParameters)
        {
            // ExecuteNonQuery returns the rows affected by INSERT, UPDATE or DELETE, and -1 for
            // other statements.
            return Execute(connection, null, commandType, commandText, commandParameters, cmd => cmd.ExecuteNonQuery());
        }

        public static int ExecuteNonQuery(SqlTransaction transaction, CommandType commandType, string commandText, SqlParameter[] commandParameters)
        {
            return Execute(transaction.Connection, transaction, commandType, commandText, commandParameters, cmd => cmd.ExecuteNonQuery());
        }
        #endregion

        #region ExecuteScalar
        public static object ExecuteScalar(SqlConnection connection, CommandType commandType, string commandText, SqlParameter[] commandParameters)
        {
            // ExecuteScalar gives the first column of the first row: null when there are no rows,
            // and DBNull.Value for a SQL NULL.
            return Execute(connection, null, commandType, commandText, commandParameters, cmd => cmd.ExecuteScalar());
        }

        public static object ExecuteScalar(SqlTransaction transaction, CommandType commandType, string commandText, SqlParameter[] commandParameters)
        {
            return Execute(transaction.Connection, transaction, commandType, commandText, commandParameters, cmd => cmd.ExecuteScalar());
        }
        #endregion

        /// <summary>
        /// SqlCommand 를 만들어 파라미터를 붙이고 실행한다. 닫힌 Connection 은 열었다가 실행 후 닫는다.
        /// </summary>
        private static T Execute<T>(SqlConnection connection, SqlTransaction transaction, CommandType commandType, string commandText, SqlParameter[] commandParameters, System.Func<SqlCommand, T> run)
        {
            // Decided before running. A connection the caller opened stays open, and one opened
            // here is closed in finally even if run throws.
            bool mustCloseConnection = connection.State != ConnectionState.Open;
            if (mustCloseConnection)
            {
                connection.Open();
            }
            try
            {
                // transaction is null for the connection overloads. A non-null transaction must
                // belong to this connection.
                using (SqlCommand cmd = new SqlCommand(commandText, connection, transaction))
                {
                    cmd.CommandType = commandType;
                    // A null array means the command runs with no parameters.
                    if (commandParameters != null)
                    {
                        cmd.Parameters.AddRange(commandParameters);
                    }
                    T result = run(cmd);
                    // 같은 파라미터를 다음 호출에서 다시 쓸 수 있도록 떼어 놓는다.
                    cmd.Parameters.Clear();
                    return result;
                }
            }
            finally
            {
                if (mustCloseConnection)
                {
                    connection.Close();
                }
            }
        }
    }
}
