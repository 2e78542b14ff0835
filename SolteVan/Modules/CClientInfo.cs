/*
 * Serves one connected client socket. The constructor wraps the socket in line-based reader and
 * writer streams and starts a thread that reads commands until the connection ends. Each received
 * line is parsed into a CCommand and dispatched by its proc value: LOGIN is sent back, NOOP marks
 * the client's key ONLINE in the database and sends the command back, and ERROR or unknown values
 * are only logged. The isloop flag is shared by the receive thread, Receiver, Sender, onCommand
 * and Close, and clearing it ends the read loop after the current line.
 */
using System;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.IO;
using MessengerCommon;
using ralmeTo.Common;

namespace SolteVan.Modules
{
    /// <summary>                                                                                                                 
    /// Client Info
    /// </summary>
    internal class CClientInfo
    {
        /// <summary>
        /// Supplies the key used in the LOGOUT message and returned by the key and userinfo
        /// properties.
        /// </summary>
        private CUserInfo curUserInfo = null;
        private Socket sockClient = null;
        private Thread threadClient = null;
        private NetworkStream stream = null;
        private StreamReader reader = null;
        private StreamWriter writer = null;

        /// <summary>
        /// Public flag checked by the receive loop. Receiver, Sender, ReceiveCallback, onCommand
        /// and Close clear it to stop the loop.
        /// </summary>
        public bool isloop = true;
        #region -- [Constructor : CClientInfo, Start, Close] ----------------------------------------------------
        public CClientInfo(CUserInfo info, Socket sock)
        {
            this.sockClient = sock;
            this.curUserInfo = info;
            // The constructor starts the receive thread right away, so the object is already
            // reading when it is returned.
            this.Start();
        }
        public void Start()
        {
            isloop = true;

            //send/receive stream 설정
            stream = new NetworkStream(this.sockClient);
            // StreamReader and StreamWriter default to UTF-8, and messages are exchanged one per
            // line.
            reader = new StreamReader(stream);
            writer = new StreamWriter(stream);

            //클라이언트 응답 처리를 위한 스레드 시작
            threadClient = new Thread(new ThreadStart(this.ReceiveCallback));
            threadClient.Start();
        }
        public void Close()
        {
            try
            {
                // A LOGOUT carrying the user's key is sent only while the socket is still
                // connected. The half-second sleep runs before the streams are closed.
                if (this.sockClient != null && this.sockClient.Connected == true)
                {//CLIENT 에게 CLOSE MESSAGE 를 보낸다.
                    CCommand command = new CCommand();
                    command.proc = CCommand.LOGOUT;
                    command.key = this.userinfo.key;
                    this.Sender(command.MakeCommand());

                    System.Threading.Thread.Sleep(500);
                }
                // Clearing isloop here means the receive loop exits after its current read instead
                // of waiting for another line.
                this.isloop = false;
                //stream 문 닫기
                if (reader != null)
                {
                    reader.Close();
                    reader = null;
                }
                if (writer != null)
                {
                    writer.Close();
                    writer = null;
                }
                if (stream != null)
                {
                    stream.Close();
                    stream = null;
                }
                //Socket Close
                if (sockClient != null)
                {
                    if (sockClient.Connected == true)
                    {
                        // Shutdown is called only while connected; otherwise Close alone releases
                        // the socket.
                        sockClient.Shutdown(SocketShutdown.Both);
                    }
                    sockClient.Close();
                    sockClient = null;
                }
                if (threadClient != null)
                {//강제로 스레드 종료시킴
                    // Abort ends the receive thread even while it is blocked in a read, and Join
                    // waits until it has actually stopped.
                    threadClient.Abort();
                    threadClient.Join();//스레드가 중단됨을 보장하기위함
                    threadClient = null;
                }
            }
            catch (Exception ex)
            {
                Log.BizLog("[CClientInfo.Close]", ex.Message + ex.StackTrace);
            }
        }
        public String key
        {
            get { return this.curUserInfo.key; }
        }
        public CUserInfo userinfo
        {
            get { return this.curUserInfo; }
        }
        #endregion

        #region -- [Receiver, Sender, ReceiveCallback] ------------------------------------------------------
        /// <summary>
        /// Blocks until a full line arrives, and at end of stream ReadLine's null is returned as
        /// is. If the socket is found disconnected after the read, the line is logged and dropped
        /// and "" is returned; an exception returns null. ReceiveCallback stops on either value.
        /// </summary>
        public String Receiver()
        {
            try
            {
                String recv_msg = reader.ReadLine();
                if (sockClient == null || !sockClient.Connected)
                {
                    Log.BizLog("[CClientInfo.Receiver]", "소케이 끊겨습니다 : " + recv_msg);
                    isloop = false;
                    return "";
                }
                return recv_msg;
            }
            catch (Exception ex)
            {
                Log.BizLog("[CClientInfo.Receiver] Exception", "Exception : " + ex.Message + ex.StackTrace);
                return null;
            }
        }
        public void Sender(string c)
        {
            try
            {
                // A send on a missing or disconnected socket is logged and also stops the receive
                // loop instead of throwing.
                if (sockClient == null || !sockClient.Connected)
                {
                    Log.BizLog("[CClientInfo.Sender]", "소케이 끊겨습니다. : " + c);
                    isloop = false;
                    return;
                }
                Log.BizLog("[CClientInfo.Sender] writer.WriteLine : ", c);
                writer.WriteLine(c);
                // Flush is needed because StreamWriter buffers output; without it the line would
                // not reach the client.
                writer.Flush();
            }
            catch (Exception ex)
            {
                Log.BizLog("[CClientInfo.Sender]", ex.Message + ex.StackTrace + c);
            }
        }
        public void ReceiveCallback()
        {
            while (isloop)
            {
                Log.BizLog("[CClient.ReceiveCallback]", "클라이언트 응답을 기다리고 있습니다.");
                String command = this.Receiver();
                Log.BizLog("[CClient.ReceiveCallback]", "Receiver 메세지 처리중");
                // A null or empty line, or one whose trimmed text is "__", ends the loop.
                // onCommand still runs with that value and returns early for it.
                if (string.IsNullOrEmpty(command) || (!string.IsNullOrEmpty(command) && command.Trim()=="__"))
                {
                    Log.BizLog("[CClientInfo.ReceiveCallback] : while", command);
                    isloop = false;
                }
                this.onCommand(command);
                Log.BizLog("[CClient.ReceiveCallback]", "Receiver 메세지 처리 완료");

            }
        }
        #endregion

        #region -- [onCommand] -------------------------------------------------------------------
        public void onCommand(String msg)
        {
            if (string.IsNullOrEmpty(msg) || msg.Trim() == "__")
            {
                this.isloop = false;
                return;
            }
            // The proc parsed from the line chooses the handler below. An OK reply reaches
            // onLoginOk, which has an empty body.
            CCommand command = new CCommand(msg);
            Log.BizLog("[CClientInfo.onCommand] :", command.proc + " : " + msg);
            //가져온 메세지가 무엇인가로 분기 처리
            if (command.proc == CCommand.LOGIN)
            {
                this.onLogin(command);
            }
            else if (command.proc == CCommand.OK)
            {
                this.onLoginOk(command); 
            }
            else if (command.proc == CCommand.NOOP)
            {
                this.onNoop(command);
            }
            else if (command.proc == CCommand.ERROR)
            {
                Log.BizLog("[CClientInfo.onCommand] : ERROR", command.key);
            }
            else
            {
                Log.BizLog("[CClientInfo.onCommand] : 알수없는 메세지", command.proc);
            }
        }
        //노옵 처리
        public void onNoop(CCommand command)
        {
            // A new LocalDatabaseBiz is created per NOOP. Socket_Regist returns null rather than
            // throwing on a database failure, so the reply below is still sent.
            SolteVan.Common.DataBase.LocalDatabaseBiz localData = new SolteVan.Common.DataBase.LocalDatabaseBiz();
            localData.DatabaseBind();
            localData.Socket_Regist("ONLINE", command.key, null, null, null);
            Log.BizLog("[CServerManager.onLoginOk]", command.key);
            this.Sender(command.MakeCommand());//요청응답을 한다.
        }
        /// <summary>
        /// Client 요청들어옴
        /// </summary>
        /// <param name="command"></param>
        public void onLogin(CCommand command)
        {
            // The received command is sent back with proc set to LOGIN.
            command.proc = CCommand.LOGIN;
            this.Sender(command.MakeCommand());
        }
        /// <summary>
        /// Server 요청 승인
        /// </summary>
        /// <param name="command"></param>
        private void onLoginOk(CCommand command)
        {
        }

        public void onReStart(CCommand command)
        {
            // Each push method empties msg and sets its own proc before sending, so the caller's
            // CCommand object is changed in place.
            command.msg = "";
            command.proc = CCommand.RESTART;
            this.Sender(command.MakeCommand());
        }
        public void onRemoteHelpStart(CCommand command)//원격지원
        {
            command.msg = "";
            command.proc = CCommand.REMOTEHELP;
            this.Sender(command.MakeCommand());
        }
        internal void onPosUpdateStart(CCommand command)
        {
            
            command.msg = "";
            command.proc = CCommand.UPDATE;
            this.Sender(command.MakeCommand());
        }
        #endregion
    }
}
