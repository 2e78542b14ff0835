/*
 * Runs the background service: it starts a CServerManager socket listener, then every ten seconds
 * queries the database for socket rows with status "1" and forwards each pending request to that
 * listener. Each row's IsReqStatus selects a restart check, a remote help start or an update start
 * for the row's socket key, and the row is then marked FINISH with status "2". The timer handler
 * and Stop share msgServer and ttimer. Stop clears both, and the poll re-enables the timer only
 * while msgServer is still set.
 */
using System;
using System.Timers;
using ralmeTo.Common;
using System.Data;
using System.Data.SqlClient;

namespace SolteVan.Common.Util
{
    public class ServiceThread
    {
        private Modules.CServerManager msgServer = null;
        private System.Timers.Timer ttimer;

        public void Start()
        {
            try
            {
                #region -- Socket Listen --
                // The listener is started before the timer, so the first poll, ten seconds later,
                // already has a server to forward to.
                msgServer = new Modules.CServerManager();
                msgServer.Start();
                #endregion

                //클라에이전트에서 쿼리한 값을 가져오는 시점
                ttimer = new System.Timers.Timer(10000);
                ttimer.Elapsed += new System.Timers.ElapsedEventHandler(procConnecting);
                ttimer.Enabled = true;
                
            }
            catch (Exception ex)
            {
                // A start failure is logged, and Stop then tears down whatever was created; any
                // error inside Stop is swallowed.
                Log.BizLog("Start()", ex.Message);
                this.Stop();
            }
        }

        /// <summary>
        /// 실제 호출되는 POS 정보 파악 영역
        /// </summary>
        private void procConnecting(object sender, ElapsedEventArgs e)
        {
            try
            {
                // The timer is turned off while a poll runs and back on in finally, so polls never
                // overlap even when one takes longer than ten seconds; after Stop it stays off.
                ttimer.Enabled = false;//타이머 중지시킴
                // A new LocalDatabaseBiz is created and bound on each tick. Socket_List returns
                // null on failure, and the check below treats that like an empty result.
                Common.DataBase.LocalDatabaseBiz localData = new Common.DataBase.LocalDatabaseBiz();
                localData.DatabaseBind();
                using (DataSet dstList = localData.Socket_List("LIST", null, "1"))
                {
                    if (dstList != null && dstList.Tables.Count>0 && dstList.Tables[0].Rows.Count > 0)
                    {
                        foreach(DataRow drRow in dstList.Tables[0].Rows)
                        {
                            // A DBNull status becomes an empty string, which matches no case in
                            // the switch, so such rows get no forward call and no FINISH update.
                            string IsReqStatus = (drRow["IsReqStatus"] == DBNull.Value) ? "" : drRow["IsReqStatus"].ToString();
                            string SocketKey = (drRow["SocketKey"] == DBNull.Value) ? "" : drRow["SocketKey"].ToString();
                            
                            switch (IsReqStatus)
                            {
                                case "1":
                                    msgServer.procRestartCheck(SocketKey);
                                    // The FINISH update runs only after the forward call returns.
                                    // If that call throws, the catch below skips the update for
                                    // this row and for every row after it in this poll.
                                    localData.Socket_Regist("FINISH", SocketKey, null, null, "2");
                                    break;

                                case "2":
                                    msgServer.procRemoteHelpStart(SocketKey);
                                    localData.Socket_Regist("FINISH", SocketKey, null, null, "2");
                                    break;

                                case "3":
                                    msgServer.procPosUpdateStart(SocketKey);
                                    localData.Socket_Regist("FINISH", SocketKey, null, null, "2");
                                    break;
                            }
                        }
                    }
                }
               
            }
            catch (Exception ex)
            {                
                Log.BizLog("procPosListener()" ,ex.Message);
            }
            finally
            {
                if (msgServer != null)
                {
                    ttimer.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Stops the listener and disables the timer. Any exception, for example when Start never
        /// created them, is swallowed and skips the remaining steps.
        /// </summary>
        public void Stop()
        {
            try
            {
                msgServer.Stop();
                msgServer = null;
                ttimer.Enabled = false;
                ttimer = null;
                Log.BizLog("Stop()", "종료");
            }
            catch(Exception)
            { }
        }
    }
}
