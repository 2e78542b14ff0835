/*
 * Builds a SQL Server connection string from appSettings and runs two socket-server stored
 * procedures through ralmeTo.Data.DataBase. DatabaseBind must run first: it loads the five
 * settings into private properties, and LocalDBConn reads them each time it is called. Each
 * procedure method opens a new DataBase with that string, passes its parameters, and returns the
 * resulting DataSet, or null when any step throws.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using ralmeTo.Data;

namespace IxroTix
{
    /// <summary>
    /// 로컬 DB 바인드 및 SP 호출 모음
    /// </summary>
    public class LocalDatabaseBiz
    {
        #region 로컬 DB 연결 관련
        private string LocalID { get; set; }
        private string LocalPwd { get; set; }
        private string LocalIP { get; set; }
        private string LocalDB { get; set; }
        private string LocalPort { get; set; }

        /// <summary>
        /// 설정 파일(App.config)에서 DB 연결 정보 로드
        /// </summary>
        public void DatabaseBind()
        {
            // A key missing from appSettings leaves its property null, which LocalDBConn then
            // formats as an empty value.
            LocalID = ConfigurationSettings.AppSettings["LocalID"];
            LocalPwd = ConfigurationSettings.AppSettings["LocalPwd"];
            LocalIP = ConfigurationSettings.AppSettings["localIP"];
            LocalDB = ConfigurationSettings.AppSettings["LocalDB"];
            LocalPort = ConfigurationSettings.AppSettings["LocalPort"];
        }

        /// <summary>
        /// SQL Server 연결 문자열 생성
        /// </summary>
        public string LocalDBConn()
        {
            // A port is added to Data Source only when it is set and is not 1433, the SQL Server
            // default; for example, Data Source SVR with port 1444 gives "Data Source=SVR,1444",
            // while 1433 or an empty port gives plain "Data Source=SVR".
            return String.Format("Persist Security Info=False;User ID={0};Password={1};Initial Catalog={2};Data Source={3}{4}",
                LocalID,
                LocalPwd,
                LocalDB,
                LocalIP,
                string.IsNullOrEmpty(LocalPort) || LocalPort == "1433" ? "" : "," + LocalPort);
        }
        #endregion

        #region 소켓서버 관련
        /// <summary>
        /// 소켓 리스트 조회
        /// </summary>
        public DataSet Socket_List(string cRud, string SocketKey, string IsStatus)
        {
            try
            {
                DataSet ds = null;
                // The using block disposes the connection before ds is returned, so the DataSet
                // must not depend on it staying open.
                using (var db = new ralmeTo.Data.DataBase(LocalDBConn()))
                {
                    string procedure = "Garvivo_Socket_List";
                    SqlParameter[] parameters =
                    {
                        DataBase.SetParameter("@CRUD", cRud),
                        DataBase.SetParameter("@SocketKey", SocketKey),
                        DataBase.SetParameter("@IsStatus", IsStatus)
                    };
                    ds = db.ExecuteDataSet(procedure, parameters);
                }
                return ds;
            }
            catch (Exception)
            {
                // Callers get null for any failure, whether connecting, running the procedure or
                // building parameters, and must check for it.
                return null;
            }
        }

        /// <summary>
        /// 키오스크 ↔ 소켓서버 정보 저장/갱신
        /// </summary>
        public DataSet Kiosk_Socket_Regist(string ClientID, Corporation corp)
        {
            try
            {
                DataSet ds = null;
                using (var db = new ralmeTo.Data.DataBase(LocalDBConn()))
                {
                    string procedure = "Garvivo_Kiosk_Socket_Regist";
                    // corp.Cmd is passed as the @CRUD mode, and NatType is sent as its integer
                    // value, so Symmetric becomes 5.
                    SqlParameter[] parameters =
                    {
                        DataBase.SetParameter("@CRUD", corp.Cmd),
                        DataBase.SetParameter("@ClientID", ClientID),
                        DataBase.SetParameter("@ClientIP", corp.ConnectIP),
                        DataBase.SetParameter("@ClientPort", corp.ConnectPort),
                        DataBase.SetParameter("@NatType", (int)corp.NatType),
                        DataBase.SetParameter("@HDDDrive", corp.HDDDrive),
                        DataBase.SetParameter("@HDDTotalSpace", corp.HDDTotalSpace),
                        DataBase.SetParameter("@HDDFreeSpace", corp.HDDFreeSpace)
                    };
                    ds = db.ExecuteDataSet(procedure, parameters);
                }
                return ds;
            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion
    }
}
