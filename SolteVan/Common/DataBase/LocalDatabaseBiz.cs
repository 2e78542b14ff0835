/*
 * Builds a SQL Server connection string from application settings and runs two stored procedures
 * through ralmeTo.Data.DataBase, returning their results as a DataSet. DatabaseBind must be called
 * first to load the five connection fields; otherwise LocalDBConn formats the string with empty
 * values. Each query opens its own connection inside a using block and disposes of it before
 * returning. Any exception is caught and reported to the caller as a null DataSet.
 */
using System;
using ralmeTo.Common;
using ralmeTo.Data;
using System.Data.SqlClient;
using System.Data;

namespace SolteVan.Common.DataBase
{
public class LocalDatabaseBiz
    {
        /// <summary>
        /// Connection settings filled by DatabaseBind; they stay null until it runs.
        /// </summary>
        private string LocalID { get; set; }
        private string LocalPwd { get; set; }
        private string LocalIP { get; set; }
        private string LocalDB { get; set; }
        private string LocalPort { get; set; }

        #region UpdateDatabase
        public void DatabaseBind()
        {
            #region -- database connection --
            // A key absent from the config file leaves its field null, which string.Format later
            // writes as an empty value in the connection string.
            LocalID     = System.Configuration.ConfigurationSettings.AppSettings["LocalID"];
            LocalPwd    = System.Configuration.ConfigurationSettings.AppSettings["LocalPwd"];
            LocalIP     = System.Configuration.ConfigurationSettings.AppSettings["localIP"];
            LocalDB     = System.Configuration.ConfigurationSettings.AppSettings["LocalDB"];
            LocalPort   = System.Configuration.ConfigurationSettings.AppSettings["LocalPort"];
            #endregion
        }
        #region Database
        /// <summary> Database 접속 문자열 </summary>
        /// <returns></returns>
        public String LocalDBConn()
        {
            return string.Format("Persist Security Info=False;User ID={0};Password={1};Initial Catalog={2};Data Source={3}{4}"
            , LocalID                                                                    
            , LocalPwd
            , LocalDB                                                                    
            , LocalIP, (!string.IsNullOrEmpty(LocalPort) && LocalPort != "1433") ? "," + LocalPort : "");
        }
        #endregion
        #endregion

        /// <summary>
        /// Runs the list procedure with the three values as parameters and returns its result set.
        /// A failure anywhere, including opening the connection, returns null instead of throwing,
        /// so callers must check for null.
        /// </summary>
        public DataSet Socket_List(string cRud, string SocketKey, string IsStatus)
        {
            try
            {
                DataSet dstResult = null;

                using (ralmeTo.Data.DataBase dbConn = new ralmeTo.Data.DataBase(LocalDBConn()))
                {
                    string procedureName = "Garvivo_Socket_List";

                    SqlParameter[] spParameter = 
                     {
                        ralmeTo.Data.DataBase.SetParameter("@CRUD"       , cRud),
                        ralmeTo.Data.DataBase.SetParameter("@SocketKey"  , SocketKey),                     
                        ralmeTo.Data.DataBase.SetParameter("@IsStatus"   , IsStatus)
                     };

                    dstResult = dbConn.ExecuteDataSet(procedureName, spParameter);
                }

                return dstResult;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Follows the same pattern as Socket_List with five parameters. The poll in ServiceThread
        /// and the NOOP handler in CClientInfo pass null for the parameters they don't use and
        /// ignore the returned DataSet.
        /// </summary>
        public DataSet Socket_Regist(string cRud, string SocketKey, string IsReqStatus, string UpdateDate, string IsStatus)
        {
            try
            {
                DataSet dstResult = null;

                using (ralmeTo.Data.DataBase dbConn = new ralmeTo.Data.DataBase(LocalDBConn()))
                {
                    string procedureName = "Garvivo_Socket_Regist";

                    SqlParameter[] spParameter = 
                     {
                        ralmeTo.Data.DataBase.SetParameter("@CRUD"       , cRud),
                        ralmeTo.Data.DataBase.SetParameter("@SocketKey"  , SocketKey),
                        ralmeTo.Data.DataBase.SetParameter("@IsReqStatus", IsReqStatus),
                        ralmeTo.Data.DataBase.SetParameter("@UpdateDate" , UpdateDate),
                        ralmeTo.Data.DataBase.SetParameter("@IsStatus"   , IsStatus)
                     };

                    dstResult = dbConn.ExecuteDataSet(procedureName, spParameter);
                }

                return dstResult;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
