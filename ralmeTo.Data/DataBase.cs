/*
 * Wraps SQL Server access: each constructor resolves a connection string into connectionString,
 * either taken literally, read from an appSettings key, or decrypted when it carries a '†'
 * separator, and then creates a connection from it. The ExecuteDataSet, ExecuteNonQuery and
 * ExecuteScalar overloads funnel into one method per kind, which hands the work to SqlHelper. That
 * method passes the open transaction while a BeginTransaction/EndTransaction pair is active and
 * the plain connection otherwise. The static SetParameter overloads chain down to one builder, so
 * callers can turn zero or empty values into DBNull before building parameter arrays for those
 * calls.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace ralmeTo.Data
{
    using System.Collections;
    using System.Configuration;
    using ralmeTo.Cryptogram;

    /// <summary>
    /// DataBase 의 요약 설명입니다.
    /// 
    /// Constructor
    ///     DataBase Default Construct
    ///     DataBase(String ConfigConString) Config File 의 ConnectionString을 Name을 지정
    ///     DataBase(String ConfigConString,String CorpCode) Config File 의 ConnectionString을 Name을 지정 (CorpCode 는 사용되지 않음)
    /// 
    /// 
    ///     
    /// Functions
    ///     BeginTransaction(IsolationLevel iso) 트랜젝션 시작(Connection 열고 트랜젝션 시작) IsolationLevel 설정
    ///     BeginTransaction() 트랜젝션 시작(Connection 열고 트랙젝션 시작) DafaultIsolationLevel
    ///     EndTransaction(Transaction tran) 트랜젝션 실행결과 COMMIT OR ROLLBACK
    /// 
    ///     ExecuteDataSet(String,param) SP 실행시킨후 DataSet Return
    ///     ExecuteNonQuery(String,param) Insert Update Delete 실행후 Executed RowCount 
    ///     ExecuteScalar(String,arrayList) Insert Update Delete Execute Return Scalar Value
    ///
    ///     Make_Params(ArrayList) ArrayList를 SqlParamter[] 로바꿔줌
    ///     
    ///     메소드 오버로딩
    ///     ExecuteDataSet( ExecuteNonQuery,ExecuteScalar)
    ///     ( spName ) Parameter 가 없을때 
    ///     ( spName ArrayList params) Parameter 가 ArrayList 로 넘어 올 때
    ///     ( spName SqlParameter params) Parameter 가 SqlParameter로 넘어 올 때
    /// 
    /// </summary>
    public class DataBase : IDisposable
    {
        /// <summary>
        /// The appSettings key used when no other key or connection string is given.
        /// </summary>
        private const string CONFIG_CONNECTION_STRING = "ConnectionString";
        private SqlConnection connection;
        /// <summary>
        /// The transaction and its flag are set together by BeginTransaction, and the Execute
        /// methods test only the flag to choose between the transaction and the bare connection.
        /// </summary>
        private SqlTransaction transaction = null;
        private bool bTransaction = false;
        /// <summary>
        /// Protected, so derived classes can read or replace the resolved string; the transaction
        /// methods build new connections from it.
        /// </summary>
        protected string connectionString;

        #region Constructor
        public DataBase()
        {
            this.SetConnectionString(CONFIG_CONNECTION_STRING, null);
            this.connection = new SqlConnection(this.connectionString);
        }

       
        /// <summary>
        /// The argument may be a literal connection string, an appSettings key, or either one in
        /// the '†' form that ConnStr decrypts first.
        /// </summary>
        public DataBase(string ConfigConString)
        {            
            ConfigConString = ConnStr(ConfigConString);
            // A literal string is recognised by containing "source=" in any case, for example
            // "Data Source=srv;Initial Catalog=db"; anything else that is not empty is treated as
            // an appSettings key.
            if (!string.IsNullOrEmpty(ConfigConString) && ConfigConString.ToLower().IndexOf("source=") != -1)
            {
                this.connectionString = ConfigConString;
            }
            else if (!string.IsNullOrEmpty(ConfigConString))
            {
                this.SetConnectionString(ConfigConString, null);
            }
            else
            {
                this.SetConnectionString(CONFIG_CONNECTION_STRING, null);
            }
            this.connection = new SqlConnection(this.connectionString);
        }
        /// <summary>
        /// For a value of the form "A†B", Decipher.Decrypt receives B as its first argument and A
        /// as its second; a value without '†' is returned unchanged.
        /// </summary>
        private string ConnStr(string connectionString)
        { 
            if (!string.IsNullOrEmpty(connectionString) && connectionString.IndexOf('†') != -1)
            {
                return Decipher.Decrypt(connectionString.Split('†')[1], connectionString.Split('†')[0]);
            }
            return connectionString;
        }
        /// <summary>
        /// Unlike the one-argument constructor, this one does not pass its argument through
        /// ConnStr, so a '†' value here is used as a literal or key exactly as given.
        /// </summary>
        public DataBase(string ConfigConString, string CorpCode)
        {
            if (!string.IsNullOrEmpty(ConfigConString) && ConfigConString.ToLower().IndexOf("source=") != -1)
            {
                this.connectionString = ConfigConString;
            }
            else if (!string.IsNullOrEmpty(ConfigConString))
            {
                this.SetConnectionString(ConfigConString, CorpCode);
            }
            else
            {
                this.SetConnectionString(CONFIG_CONNECTION_STRING, CorpCode);
            }
            this.connection = new SqlConnection(this.connectionString);
        }
        #endregion

        /// <summary>
        /// get Connection String
        /// </summary>
        /// <param name="ConfigconString">Config File Key</param>
        /// <param name="CorpCode">Corp Code (사용되지 않음)</param>
        private void SetConnectionString(string ConfigconString, string CorpCode)
        {
            // If the key is missing, connectionString is left as it was, so the constructor then
            // builds its connection from that unchanged value.
            if (System.Configuration.ConfigurationSettings.AppSettings[ConfigconString] != null)
            {
                string Temp = System.Configuration.ConfigurationSettings.AppSettings[ConfigconString];
                string Prefix = "";
                if (Temp.IndexOf("†") != -1)
                {
                    // Only the first '†' splits the value: the text before it becomes the second
                    // argument to Decrypt and everything after it the first, matching what ConnStr
                    // does for constructor arguments.
                    Prefix = Temp.Substring(0, Temp.IndexOf("†"));
                    Temp = Temp.Substring(Temp.IndexOf("†") + 1, Temp.Length - Temp.IndexOf("†") - 1);
                    this.connectionString = Decipher.Decrypt(Temp, Prefix);
                }
                else
                {
                    this.connectionString = Temp;
                }
            }
        }

        #region Transaction
        public void BeginTransaction()
        {
            this.BeginTransaction(IsolationLevel.ReadCommitted);
        }

        /// <summary>
        /// A new connection is opened here for each transaction, so the flag set last makes every
        /// following Execute call run inside this transaction until EndTransaction.
        /// </summary>
        public void BeginTransaction(IsolationLevel iso)
        {
            this.connection = new SqlConnection(this.connectionString);
            this.connection.Open();
            this.transaction = this.connection.BeginTransaction(iso);
            this.bTransaction = true;
        }

        public void EndTransaction(Transaction tran)
        {
            if (this.connection != null)
            {
                if (this.transaction != null)
                {
                    // Only Transaction.Comiit commits; any other value rolls back.
                    if (tran == Transaction.Comiit)
                    {
                        this.transaction.Commit();
                    }
                    else
                    {
                        this.transaction.Rollback();
                    }
                }
                // The connection is disposed whether or not a transaction existed, so each
                // BeginTransaction/EndTransaction pair owns one connection; a new one takes its
                // place for later Execute calls.
                this.connection.Dispose();
                this.connection = new SqlConnection(this.connectionString);
            }
            // The flag is cleared even when there was no connection, so later Execute calls fall
            // back to the connection path.
            this.bTransaction = false;
        }
        #endregion Transaction

		#region ExcuteDataSet
		public DataSet ExecuteDataSet(string spName)
        {
            SqlParameter[] param = null;
            return this.ExecuteDataSet(spName, param);
        }

        public DataSet ExecuteDataSet(string spName, ArrayList arr)
        {
            return this.ExecuteDataSet(spName, this.Make_Params(arr));
        }

        public DataSet ExecuteDataSet(string spName, SqlParameter[] param)
        {
            return this.ExecuteDataSet(spName, CommandType.StoredProcedure, param);
        }

        /// <summary>
        /// The CommandType parameter lets callers run text commands; every shorter overload fixes
        /// it to StoredProcedure.
        /// </summary>
        public DataSet ExecuteDataSet(string spName, CommandType cmdType, SqlParameter[] param)
        {
            DataSet ds = new DataSet();
            try
            {
                if (this.bTransaction)
                {
                    ds = SqlHelper.ExecuteDataset(this.transaction, cmdType, spName, param);
                }
                else
                {
                    ds = SqlHelper.ExecuteDataset(this.connection, cmdType, spName, param);
                }
            }
            catch (Exception ex)
            {
                // The error is logged here, then rethrown to the caller, so callers that log it
                // again will record it twice.
                ralmeTo.Common.Log.ErrorLog(ex);
                throw ex;
            }

            return ds;
        }
        #endregion ExcuteDataSet

		#region ExcuteNonQuery
		public int ExecuteNonQuery(string spName)
        {
            SqlParameter[] param = null;
            return this.ExecuteNonQuery(spName, param);
        }

        public int ExecuteNonQuery(string spName, ArrayList arr)
        {
            return this.ExecuteNonQuery(spName, this.Make_Params(arr));
        }

        public int ExecuteNonQuery(string spName, SqlParameter[] param)
        {
            return this.ExecuteNonQuery(spName, CommandType.StoredProcedure, param);
        }

        /// <summary>
        /// Returns the count SqlHelper reports for the executed command; the 0 set before the try
        /// block is returned only if that call returns 0, since exceptions are rethrown.
        /// </summary>
        public int ExecuteNonQuery(string spName, CommandType cmdType, SqlParameter[] param)
        {
            int iAffectRecord = 0;
            try
            {
                if (this.bTransaction)
                {
                    iAffectRecord = SqlHelper.ExecuteNonQuery(this.transaction, cmdType, spName, param);
                }
                else
                {
                    iAffectRecord = SqlHelper.ExecuteNonQuery(this.connection, cmdType, spName, param);
                }
            }
            catch (Exception ex)
            {
                ralmeTo.Common.Log.ErrorLog(ex);
                throw ex;
            }
            return iAffectRecord;
        }
        #endregion

		#region ExcuteScalar
		public object ExecuteScalar(string spName)
        {
            SqlParameter[] param = null;
            return this.ExecuteScalar(spName, param);
        }
        
        public object ExecuteScalar(string spName, ArrayList arr)
        {
            return this.ExecuteScalar(spName, this.Make_Params(arr));
        }

        public object ExecuteScalar(string spName, SqlParameter[] param)
        {
            return this.ExecuteScalar(spName, CommandType.StoredProcedure, param);
        }

        /// <summary>
        /// Returns the object SqlHelper produces for the command, or null as set below if it
        /// returns nothing.
        /// </summary>
        public object ExecuteScalar(string spName, CommandType cmdType, SqlParameter[] param)
        {
            object sResult = null;

            try
            {
                if (this.bTransaction)
                {
                    sResult = SqlHelper.ExecuteScalar(this.transaction, cmdType, spName, param);
                }
                else
                {
                    sResult = SqlHelper.ExecuteScalar(this.connection, cmdType, spName, param);
                }
            }
            catch (Exception ex)
            {
                ralmeTo.Common.Log.ErrorLog(ex);
                throw ex;
            }
            return sResult;
        }
        #endregion
        
        /// <summary>
        /// Every element of the list must be a SqlParameter, or ArrayList.CopyTo throws an
        /// InvalidCastException; an empty list gives a zero-length array and a null list throws.
        /// </summary>
        public SqlParameter[] Make_Params(ArrayList ar)
        {
            SqlParameter[] param = new SqlParameter[ar.Count];
            ar.CopyTo(param, 0);

            return param;
        }
        #region SetParameter
        /// <summary>
        /// 파라미터 운용 편하도록 할라고 만들다가. 걍 담에 하려니..문득 전에 했던게 생각나서..
        /// int 형 전용..
        /// </summary>
        /// <param name="parameterName">파라미터 이름</param>
        /// <param name="parameterValue">값</param>
        /// <returns></returns>
        public static SqlParameter SetParameter(string parameterName, int parameterValue)
        {
            // Plain int parameters keep 0 as a real value: SetParameter("@Id", 0) sends 0, not
            // NULL.
            return SetParameter(parameterName, parameterValue, false);
        }
        /// <summary>
        /// 오브젝트 전용
        /// </summary>
        /// <param name="parameterName">파라미터 이름</param>
        /// <param name="parameterValue">값</param>
        /// <returns></returns>
        public static SqlParameter SetParameter(string parameterName, object parameterValue)
        {
            // For any non-int value, empty text becomes DBNull: SetParameter("@Name", "") sends
            // NULL, while "x" is sent as is.
            return SetParameter(parameterName, parameterValue, true);
        }
        /// <summary>
        /// int 형 전용 NullCheck
        /// </summary>
        /// <param name="parameterName">파라미터 이름</param>
        /// <param name="parameterValue">값</param>
        /// <param name="ZeroNullCheck">값이 0 일때 NULL로 놓는다.</param>
        /// <returns></returns>
        public static SqlParameter SetParameter(string parameterName, int parameterValue, bool ZeroNullCheck)
        {
            // The int is boxed so the call below resolves to the object overload, whose
            // empty-string check never matches an int's text.
            object value = parameterValue;

            // With the flag set, SetParameter("@Id", 0, true) sends DBNull; any other number, such
            // as 5, is sent unchanged.
            if (ZeroNullCheck && parameterValue.Equals(0))
            {
                value = DBNull.Value;
            }

            return SetParameter(parameterName, value);
        }

        /// <summary>
        /// NullCheck
        /// </summary>
        /// <param name="parameterName">파라미터 이름</param>
        /// <param name="parameterValue">값</param>
        /// <param name="NullCheck">값이 빈 문자열일때 NULL로 놓는다.</param>
        /// <returns></returns>
        public static SqlParameter SetParameter(string parameterName, object parameterValue, bool NullCheck)
        {
            object value = parameterValue;

            // A null value skips the check and is passed on as null rather than DBNull, since
            // calling ToString on it would throw.
            if (value != null)
            {
                if (NullCheck && string.IsNullOrEmpty(parameterValue.ToString()))
                {
                    value = DBNull.Value;
                }
            }
            // Every overload without an explicit direction ends here as an Input parameter.
            return SetParameter(parameterName, value, ParameterDirection.Input);
        }
        
        /// <summary>
        /// 사이즈 지정
        /// </summary>
        /// <param name="parameterName">파라미터 이름</param>
        /// <param name="parameterValue">값</param>
        /// <param name="direction"></param>
        /// <param name="sdType"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        public static SqlParameter SetParameter(string parameterName, object parameterValue, ParameterDirection direction, 
            SqlDbType sdType, int size)
        {
            SqlParameter param = SetParameter(parameterName, parameterValue, direction, size);
            // The type is set after the value and size, so it overrides whatever type the value
            // alone would give the parameter.
            param.SqlDbType = sdType;

            return param;
        }

        /// <summary>
        /// 사이즈 지정 (Output parameter 는 Size 가 0 이면 값이 null 로 나옴)
        /// </summary>
        /// <param name="parameterName"></param>
        /// <param name="parameterValue"></param>
        /// <param name="direction"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        public static SqlParameter SetParameter(string parameterName, object parameterValue, ParameterDirection direction, int size)
        {
            SqlParameter param = SetParameter(parameterName, parameterValue, direction);
            // For output parameters the size must be set to a real length, since the existing
            // comment notes a size of 0 makes the returned value come back null.
            param.Size = size;
            return param;
        }

        /// <summary>
        /// The base of the SetParameter chain: all other overloads end here and then adjust size or
        /// type on the returned object.
        /// </summary>
        public static SqlParameter SetParameter(string parameterName, object parameterValue, ParameterDirection direction)
        {
            SqlParameter param = new SqlParameter();

            param.ParameterName = parameterName;
            param.Direction = direction;
            param.Value = parameterValue;

            return param;
        } 
        #endregion SetParameter


        public static SqlParameter CreateReturnParam()
        {
            // Add this to a stored procedure's parameter array and read its Value after the call
            // to get the procedure's integer return code.
            return new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4) { Direction = ParameterDirection.ReturnValue };
        }

        /// <summary>
        /// Disposes the current connection without ending any transaction, and clears the flag so
        /// no later call uses the old transaction.
        /// </summary>
        public void Dispose()
        {
            if (this.connection != null)
            {
                this.connection.Dispose();
            }
            this.bTransaction = false;
        }
    }
}
