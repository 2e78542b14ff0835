/*
 * Accepts POS terminals over TCP, registers each one after its login line, and relays commands to
 * a terminal chosen by key. A background thread loops on AcceptSocket and hands each socket to the
 * thread pool. There onAccept reads one line, insists it is a LOGIN command, and stores a
 * CClientInfo under the CUserInfo key. The three proc methods go through SendTo, which looks that
 * key up. clientList is shared by all these threads and is touched only under a lock on itself,
 * and entries whose isloop is false are pruned before every lookup or insert.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using MessengerCommon;
using ralmeTo.Common;

namespace SolteVan.Modules
{
    /// <summary>
    /// POS 단말 TCP 서버 : CCommonValue.PORT 에서 접속을 받아 로그인한 단말을 key(Corp_St_Pos)별 CClientInfo 로 관리한다.
    /// </summary>
    public class CServerManager
    {
        /// <summary>
        /// Created by Start, so Start must run before Stop.
        /// </summary>
        private TcpListener listener = null;
        /// <summary>
        /// Read and written by the accept thread, by pool threads and by callers of the proc
        /// methods, so every access locks on this dictionary.
        /// </summary>
        private readonly Dictionary<string, CClientInfo> clientList = new Dictionary<string, CClientInfo>();

        #region -- [Start, Stop] ----------------------------------------------------------------
        public void Start()
        {
            listener = new TcpListener(IPAddress.Any, CCommonValue.PORT);
            listener.Start();
            Log.BizLog("[CServerManager.Start]", "Listen Port : " + CCommonValue.PORT);

            // A background thread, so a blocked AcceptSocket does not keep the process alive at
            // exit.
            Thread threadAccept = new Thread(new ThreadStart(this.AcceptLoop));
            threadAccept.IsBackground = true;
            threadAccept.Start();
        }

        public void Stop()
        {
            listener.Stop();
            CClientInfo[] clients;
            lock (clientList)
            {
                // The entries are copied and the list is emptied under the lock. Close then runs
                // outside the lock, so closing sockets does not hold up onAccept or SendTo.
                clients = clientList.Values.ToArray();
                clientList.Clear();
            }
            //접속된 단말 모두에게 LOGOUT 을 보내고 닫는다.
            foreach (CClientInfo client in clients)
            {
                client.Close();
            }
            Log.BizLog("[CServerManager.Stop]", "종료");
        }
        #endregion

        #region -- [AcceptLoop, onAccept] -------------------------------------------------------
        private void AcceptLoop()
        {
            while (true)
            {
                // Declared inside the loop so each queued lambda captures its own socket, not a
                // variable that later iterations overwrite.
                Socket sock;
                try
                {
                    sock = listener.AcceptSocket();
                }
                catch (Exception ex)
                {
                    //Stop 으로 Listener 가 닫힘
                    Log.BizLog("[CServerManager.AcceptLoop]", ex.Message);
                    return;
                }
                // Login handling runs on the pool, so a terminal that is slow to send its first
                // line does not stop others from being accepted.
                ThreadPool.QueueUserWorkItem(state => this.onAccept(sock));
            }
        }

        /// <summary>
        /// 첫 줄(로그인 CCommand)을 읽어 CClientInfo 를 만들고 로그인에 응답한다.
        /// </summary>
        private void onAccept(Socket sock)
        {
            try
            {
                // Any exception from reading or parsing lands in the catch below, which logs it
                // and closes the socket.
                String line = ReadFirstLine(sock);
                CCommand command = new CCommand(line);
                if (command.proc != CCommand.LOGIN)
                {
                    Log.BizLog("[CServerManager.onAccept] 로그인이 아님", line);
                    sock.Close();
                    return;
                }
                CUserInfo userInfo = new CUserInfo(command);
                CClientInfo client = new CClientInfo(userInfo, sock);
                lock (clientList)
                {
                    // Pruning happens under the same lock as the insert. A later login with the
                    // same key replaces the earlier entry.
                    RemoveClosed();
                    clientList[userInfo.key] = client;
                }
                // onLogin receives the login command with its key set from CUserInfo.
                command.key = userInfo.key;
                client.onLogin(command);
            }
            catch (Exception ex)
            {
                Log.BizLog("[CServerManager.onAccept]", ex.Message);
                sock.Close();
            }
        }

        /// <summary>
        /// CClientInfo 의 StreamReader 가 뒷줄을 읽을 수 있도록 첫 줄은 한 바이트씩 읽는다. 줄이 오기 전에 끊기면 null.
        /// </summary>
        private static String ReadFirstLine(Socket sock)
        {
            List<byte> bytes = new List<byte>();
            byte[] one = new byte[1];
            // Receive returns 0 when the peer closes, which ends the loop with null. A socket
            // error throws to onAccept's catch.
            while (sock.Receive(one) == 1)
            {
                if (one[0] == '\n')
                {
                    // Bytes are decoded only once the newline arrives, so a multi-byte UTF-8
                    // character is never split. A trailing CR is trimmed: the bytes of "AB\r\n"
                    // give "AB".
                    return Encoding.UTF8.GetString(bytes.ToArray()).TrimEnd('\r');
                }
                bytes.Add(one[0]);
            }
            return null;
        }
        #endregion

        #region -- [procRestartCheck, procRemoteHelpStart, procPosUpdateStart] -------------------
        public void procRestartCheck(string key)
        {
            this.SendTo(key, (client, command) => client.onReStart(command));
        }

        public void procRemoteHelpStart(string key)
        {
            this.SendTo(key, (client, command) => client.onRemoteHelpStart(command));
        }

        public void procPosUpdateStart(string key)
        {
            this.SendTo(key, (client, command) => client.onPosUpdateStart(command));
        }

        /// <summary>
        /// key 로 접속된 단말을 찾아 그 key 를 담은 CCommand 로 명령을 보낸다.
        /// </summary>
        private void SendTo(string key, Action<CClientInfo, CCommand> send)
        {
            CClientInfo client;
            lock (clientList)
            {
                RemoveClosed();
                // An unknown key leaves client null.
                clientList.TryGetValue(key, out client);
            }
            if (client == null)
            {
                Log.BizLog("[CServerManager.SendTo] 접속되지 않은 단말", key);
                return;
            }
            CCommand command = new CCommand();
            command.key = key;
            // send runs after the lock is released, so a slow send does not block logins or other
            // lookups. The command is new and has only key set.
            send(client, command);
        }

        /// <summary>
        /// 세션이 끝난 (isloop == false) 단말을 목록에서 뺀다.
        /// </summary>
        private void RemoveClosed()
        {
            // Keys are copied with ToList first because removing from a Dictionary while
            // enumerating it throws. Callers must hold the clientList lock.
            foreach (string key in clientList.Where(kvp => !kvp.Value.isloop).Select(kvp => kvp.Key).ToList())
            {
                clientList.Remove(key);
            }
        }
        #endregion
    }
}
