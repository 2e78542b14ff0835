/*
 * Builds a connection string to a SQL Server database on the loopback address. Against that
 * database it runs named stored procedures that record POS sync state, back up sales rows and pull
 * product, customer and group-event data, returning each result as a DataSet. Every database
 * method calls LocalDBConn afresh, so LocalDB_nm is re-read from configuration on each call.
 * ServerConnectCheck asks a SOAP service for a server connection string once and caches it in
 * ServerConn, using GetDataSet to turn the Base64 reply into a DataSet. ServiceEntity carries the
 * identifiers that the download methods pass as procedure parameters.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using ralmeTo.Config;
using ralmeTo.Data;
using ralmeTo.Common;

namespace DalneLix.Common.Biz
{
    public class ServiceBiz
    {

        /// <summary>
        /// Set only by ServerConnectCheck; it stays null or empty until a reply row supplies a
        /// value.
        /// </summary>
        private string ServerConn { get; set; }
        /// <summary>
        /// Filled as a side effect of LocalDBConn, so it holds the configured name only after that
        /// method has run at least once.
        /// </summary>
        public string LocalDB_nm { get; set; }
        /// <summary>
        /// localDB Conn
        /// </summary>
        /// <returns></returns>
        public string LocalDBConn()
        {
            LocalDB_nm = ConfigurationSettings.AppSettings["LocalDB_nm"];
            // An absent or empty LocalDB_nm setting falls back to DB_Local_Sale, so a missing key
            // still yields Initial Catalog=DB_Local_Sale.
            LocalDB_nm = (!string.IsNullOrEmpty(LocalDB_nm)) ? LocalDB_nm : "DB_Local_Sale";

            return string.Format("Persist Security Info=False;User ID={0};Password={1};Initial Catalog={2};Data Source={3}"
                                  , ConfigurationSettings.AppSettings["LocalID"]
                                  , ConfigurationSettings.AppSettings["LocalPwd"]
                                  , LocalDB_nm
                                  , "127.0.0.1");
        }

        /// <summary>
        /// Search ServerDB Conn
        /// </summary>
        /// <param name="corpCode"></param>
        public void ServerConnectCheck(string corpCode)
        {
            try
            {
                // The service is called only while nothing is cached; once ServerConn holds text,
                // later calls make no network request. A DBNull SearchServerConnection stores an
                // empty string, so the next call tries again.
                if (string.IsNullOrEmpty(ServerConn))
                {
                    SvcAdminBiz.AdminEntity adminEntity = new SvcAdminBiz.AdminEntity();
                    adminEntity.CorpCode = corpCode;
                    SvcAdminBiz.SvcAdminBizSoapClient asmx = new SvcAdminBiz.SvcAdminBizSoapClient();
                    // GetDataSet returns null instead of throwing on a bad reply. The null check
                    // below then logs the failure, and a using block over a null resource is
                    // allowed in C#.
                    using (DataSet dsServerConn = GetDataSet(asmx.Corp(adminEntity)))
                    {
                        if (dsServerConn != null && dsServerConn.Tables.Count > 0 && dsServerConn.Tables[0].Rows.Count > 0)
                        {
                            DataRow row = dsServerConn.Tables[0].Rows[0];
                            ServerConn = (row["SearchServerConnection"] != DBNull.Value)
                                        ? row["SearchServerConnection"].ToString() : "";
                        }
                        else
                        {
                            Log.BizLog("ServerConnectCheck()", "실패");
                        }
                    }
                    // If anything above throws, control jumps to the catch and this Close is not
                    // reached.
                    asmx.Close();
                }

            }
            catch (Exception ex)
            {
                // Failures are only logged, so a caller cannot tell from this method whether
                // ServerConn was filled.
                Log.BizLog("ServerConnectCheck()", ex.Message);
            }
        }
        
        /// <summary>
        /// 포스의 버전 및 마지막 Sync 일자 Update
        /// </summary>
        /// <param name="cRud">Create=INSERT, Retrieve=SELECT, Update=UPDATE, Delete=DELETE</param>
        /// <param name="corpCode"></param>
        /// <param name="stCode"></param>
        /// <param name="posNo"></param>
        public void DB_Server_Pos_Update(string cRud, string corpCode, string stCode, string posNo)
        {
            try
            {
                using (DataBase db = new DataBase(LocalDBConn()))
                {
                    string proc = "Garvivo_Pos_Update";
                    SqlParameter[] parms = new SqlParameter[]{
                        DataBase.SetParameter("@CRUD",  cRud),
                        DataBase.SetParameter("@CorpCode",  corpCode),
                        DataBase.SetParameter("@StCode",  stCode),
                        DataBase.SetParameter("@PosNo",  posNo)
                    };
                    // The returned DataSet is discarded. Any exception is logged and swallowed, so
                    // callers get no sign of failure.
                    db.ExecuteDataSet(proc, parms);
                }
            }
            catch (Exception ex)
            {
                ralmeTo.Common.Log.BizLog("DB_Server_Pos_Update()", ex.Message);
            }
        }

        /// <summary>
        /// Local Table -> LocalDB to Server BackUp (only cl_sale 테이블)
        /// </summary>
        /// <returns></returns>
        public DataSet DB_Local_Sale_BackUp(string datetime)
        {
            DataSet dsLocalDB = null;
            // Unlike DB_Server_Pos_Update, exceptions here propagate to the caller. The result is
            // assigned inside the using block and returned after it ends.
            using (DataBase db = new DataBase(LocalDBConn()))
            {
                string proc = "Garvivo_Sale_BackUp";
                SqlParameter[] parms = new SqlParameter[] { DataBase.SetParameter("@RegDate", datetime) };
                dsLocalDB = db.ExecuteDataSet(proc, parms);
            }

            return dsLocalDB;
        }

        /// <summary>
        /// Server BD To Local Update Product 테이블 (son_Product)
        /// </summary>
        /// <param name="ent"></param>
        /// <returns></returns>
        public DataSet DB_Local_Product_Down(ServiceEntity ent)
        {
            DataSet dsLocalDB = null;
            using (DataBase db = new DataBase(LocalDBConn()))
            {
                string proc = "Garvivo_Pos_Product_Update";
                // CRUD equal to exactly "START" (case-sensitive) picks the full download
                // procedure; any other value, including null, picks the update procedure. CRUD
                // itself is passed as a parameter either way.
                if (ent.CRUD == "START")
                {
                    proc = "Garvivo_Pos_Product_Down";
                }
                SqlParameter[] parms = new SqlParameter[] {
                                DataBase.SetParameter("@CRUD",        ent.CRUD),
                                DataBase.SetParameter("@CorpCode",    ent.CorpCode),
                                DataBase.SetParameter("@StCode",      ent.StCode),
                                DataBase.SetParameter("@PosNo",       ent.PosNo)
                            };
                dsLocalDB = db.ExecuteDataSet(proc, parms);
            }

            return dsLocalDB;
        }

        /// <summary>
        /// Server BD To Local Update Customer 테이블 (son_Customer)
        /// </summary>
        /// <param name="ent"></param>
        /// <returns></returns>
        public DataSet DB_Local_Customer_Down(ServiceEntity ent)
        {
            DataSet dsLocalDB = null;
            using (DataBase db = new DataBase(LocalDBConn()))
            {
                string proc = "Garvivo_Pos_Customer_Update";
                // Same START rule as DB_Local_Product_Down, applied to the customer procedures.
                if (ent.CRUD == "START")
                {
                    proc = "Garvivo_Pos_Customer_Down";
                }
                SqlParameter[] parms = new SqlParameter[] {
                                DataBase.SetParameter("@CRUD",        ent.CRUD),
                                DataBase.SetParameter("@CorpCode",    ent.CorpCode),
                                DataBase.SetParameter("@StCode",      ent.StCode),
                                DataBase.SetParameter("@PosNo",       ent.PosNo)
                            };
                dsLocalDB = db.ExecuteDataSet(proc, parms);
            }

            return dsLocalDB;
        }

        /// <summary>
        /// Server BD To Local Update Group Event 테이블 (son_GroupEvent)
        /// </summary>
        /// <param name="ent"></param>
        /// <returns></returns>
        public DataSet DB_Local_GroupEvent_Down(ServiceEntity ent)
        {
            DataSet dsLocalDB = null;
            using (DataBase db = new DataBase(LocalDBConn()))
            {
                string proc = "Garvivo_Pos_GroupEvent_Update";
                // Same START rule as DB_Local_Product_Down, applied to the group-event procedures.
                if (ent.CRUD == "START")
                {
                    proc = "Garvivo_Pos_GroupEvent_Down";
                }
                SqlParameter[] parms = new SqlParameter[] {
                                DataBase.SetParameter("@CRUD",        ent.CRUD),
                                DataBase.SetParameter("@CorpCode",    ent.CorpCode),
                                DataBase.SetParameter("@StCode",      ent.StCode),
                                DataBase.SetParameter("@PosNo",       ent.PosNo)
                            };
                dsLocalDB = db.ExecuteDataSet(proc, parms);
            }

            return dsLocalDB;
        }

        /// <summary>
        /// Base64-decodes msg and hands the bytes to ServiceCommon.DecompressDataSet. Any failure,
        /// such as a null or malformed string, returns null rather than throwing, so callers must
        /// check for null.
        /// </summary>
        public static DataSet GetDataSet(string msg)
        {
            try
            {
                byte[] data = Convert.FromBase64String(msg);
                ServiceCommon com = new ServiceCommon();
                return com.DecompressDataSet(data);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }

    /// <summary>
    /// Request values for the download and backup calls; the methods shown read only CRUD,
    /// CorpCode, StCode and PosNo.
    /// </summary>
    public class ServiceEntity
    {

        public string CorpDB_nm { get; set; }
        public string CorpCode { get; set; }
        public string StCode { get; set; }
        public string PosNo { get; set; }
        public string CRUD { get; set; } // Create=INSERT, Retrieve=SELECT, Update=UPDATE, Delete=DELETE
        public string RegDate { get; set; }
        public int PageIdx { get; set; }
        public int PageSize { get; set; }

    }
}
