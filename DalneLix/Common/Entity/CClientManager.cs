/*
 * Runs a UDP client that registers with a server, keeps that registration alive with periodic
 * pings, and opens direct peer-to-peer links to addresses the server relays. Start opens a socket
 * on a system-chosen port, sends CONNECT and runs WaitForResponse on a background task. That task
 * parses every datagram into a Corporation and dispatches on its Cmd. All outgoing messages go
 * through SendCommand, which stamps this client's identity on each one and serialises sends under
 * a lock on the socket. Two cancellable ping tasks (one for the server, one for the current peer)
 * and a peer-timeout sweep share clientList, isDoing and the cancellation sources; Stop cancels
 * them and closes the socket.
 */
using IxroTix;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace DalneLix.Common.Entity
{
    public class CClientManager
    {
        /// <summary>
        /// Peers keyed by "corp-store-pos" text built from the sender's own My* fields; the entries
        /// are written and removed under lock(clientList).
        /// </summary>
        private Dictionary<string, ClientInfo> clientList = new Dictionary<string, ClientInfo>();
        private string CorpCode;
        private string StCode;
        private string PosNo;




        private string svrDomain;                               //SvrDomain
        private IPEndPoint svrEP;                              //SvrPort     

        /// <summary>
        /// Peer endpoint taken from the most recent P2P_PEER_INFO whose address and port both
        /// parsed; each new one overwrites it.
        /// </summary>
        private IPEndPoint P2PEP;                              

		private UdpClient client;                               //기본 소켓
        /// <summary>
        /// Cleared only by Stop. Both the receive loop and CheckLastUpdate stop looping once it is
        /// false.
        /// </summary>
        private bool isDoing = true;                            //소켓 수행 상태

        /// <summary>
        /// Set to PING on WELCOME and to CONNECT on ALL_WAIT. The server ping loop rereads it on
        /// every pass, so a change takes effect at the next ping without restarting the task.
        /// </summary>
        private string PING_OR_CON;                             // ping or connect command


        private CancellationTokenSource pingCts;
        private Task pingTask;


        private CancellationTokenSource peerPingCts;
        private Task peerPingTask;

        private EnumNATType myNatType;                                     //My nat type
        /// <summary>
        /// A count of milliseconds, since it is passed to WaitOne and Thread.Sleep. It sets the
        /// period of both ping loops and of the timeout sweep.
        /// </summary>
        private int svrPingInterval;                                       // Server Ping Interval


        #region 메시지 수신 
        /// <summary>
        /// Blocks on Receive until isDoing is false, decoding each datagram as UTF-8 and handling
        /// it by command. Exceptions are logged and the loop carries on, so one bad packet does not
        /// stop reception. When Stop closes the socket, Receive throws a SocketException, and the
        /// isDoing check separates that deliberate stop from a real fault.
        /// </summary>
        private void WaitForResponse()
        {
            while (isDoing)
            {
                try
                {
                    //자신을 제외한 모든 포트번호로 받아들인다.
                    IPEndPoint remote = new IPEndPoint(IPAddress.Any, 0);
                    // Receive replaces remote with the sender's endpoint; later cases reply to it
                    // or compare it with svrEP.
                    byte[] recvBuff = client.Receive(ref remote);

                    Corporation cp = Corp_Create.ParsingReceiveCommand(Encoding.UTF8.GetString(recvBuff));

                    // myID is the sender's identity as stamped by its SendCommand. For example,
                    // corp A1, store 02, POS 3 gives "A1-02-3".
                    string myID = cp.MyCorpCode + "-" + cp.MyStCode + "-" + cp.MyPosNo;
                    string tgtID = cp.TgtCorpCode + "-" + cp.TgtStCode + "-" + cp.TgtPosNo;
                    switch (cp.Cmd)
                    {
                        //서버를 통한 메시지
                        case "WELCOME":
                            {
                                Log("[Recv " + cp.Cmd + "] [받음]. ping시작" );
                                PING_OR_CON = "PING";
                                // Any earlier server ping task is cancelled first, so repeated
                                // WELCOME messages leave a single loop running.
                                Ping_Loop_For_Server(cp);


                                break;
                            }

                        case "P2P_PING":
                            {
                                lock (clientList)
                                {
                                    // The indexer inserts or replaces, so each ping from a known
                                    // peer refreshes its endpoint and timestamp and keeps it clear
                                    // of the 30-second timeout.
                                    clientList[myID] = new ClientInfo
                                    {
                                        endPoint = remote,                                  //엔드포인트를 업데이트한다.
                                        lastUpdated = DateTime.Now                          //시간을 업데이트한다.
                                    };
                                }
                                break;
                            }
                        //Target이 있는 경우에 자신에게 정보 Return
                        case "P2P_PEER_INFO":
                            {
                                // A message whose address or port fails to parse is dropped
                                // without logging.
                                if (IPAddress.TryParse(cp.ConnectIP, out IPAddress _convIP) && int.TryParse(cp.ConnectPort, out int _convPort))
                                {

                                    P2PEP = new IPEndPoint(_convIP, _convPort);

                                    Log("[Recv " + cp.Cmd + "]  Target " + tgtID);

                                    //송신측에 다른 NAT TYPE인 경우 수시로 전송해준다.
                                    cp.Cmd = "P2P_CONNECT";
                                    // Three sends 300 ms apart block this receive loop for about
                                    // 900 ms, and no other datagram is handled meanwhile.
                                    // SendCommand clears ConnectIP and ConnectPort before each
                                    // send.
                                    for (int iCnt = 0; iCnt < 3; iCnt++)
                                    {
                                        SendCommand(cp, P2PEP);
                                        Task.Delay(300).Wait();
                                        
                                    }
                                  
                                }
                                break;
                            }
                        case "P2P_CONNECT":
                            {
                                Log("[Recv " + cp.Cmd + " ClientID= " + myID + "]");


                                //PeerList에 목록을 추가한다. 
                                lock (clientList)
                                {
                                    clientList[myID] = new ClientInfo
                                    {
                                        endPoint = remote,                                  //엔드포인트를 업데이트한다.
                                        lastUpdated = DateTime.Now                          //시간을 업데이트한다.
                                    };
                                }

                                //연결되었다는 메시지 전송
                                cp.Cmd = "P2P_WELCOME";
                                // The reply goes to the packet's actual source address, not to
                                // P2PEP.
                                SendCommand(cp, remote);

                                //모니터링 ok되었다면 핑정보도 보내준다.
                                cp.Cmd = "P2P_PING";
                                // Replaces any earlier peer loop, so only the most recent
                                // connecting peer gets P2P_PING every svrPingInterval.
                                Ping_Loop_For_P2P(cp, remote);

                                // Each P2P_CONNECT starts another sweep task; each one ends when
                                // clientList becomes empty or isDoing turns false.
                                Check_ClientList_Update();

                                break;
                            }
                        //연결되었다는 메시지
                        case "P2P_WELCOME":
                            {
                                Log("[Recv " + cp.Cmd + "] 연결되었습니다.");
                                break;
                            }
                        case "P2P_MSG":
                            {
                                Log("[Recv " + cp.Cmd + "]");
                                break;
                            }

                        //서버 Hard Space Request 응답
                        case "RESP_HARD_SPACE":
                            {
                                Log("[Recv " + cp.Cmd + "] Msg = " + cp.Msg);
                                // Fills the drive fields of cp, which is then reused as the
                                // FREE_HARD_SPACE reply to the server.
                                HarddiskSpace(ref cp);
                                cp.Cmd = "FREE_HARD_SPACE";
                                SendCommand(cp, svrEP);
                                break;
                            }

                        //서버 명령어 Reboot 수행
                        case "RESP_REBOOT":
                            {
                                // A reboot is honoured only when the sender matches svrEP exactly,
                                // address and port. A request from any other source, or one
                                // arriving before svrEP exists, is logged and ignored.
                                if (svrEP == null || !svrEP.Equals(remote))
                                {
                                    Log($"[Recv {cp.Cmd}] 서버가 아닌 곳에서 받은 요청 무시 [{remote.Address}:{remote.Port}]");
                                    break;
                                }
                                Log("[Recv " + cp.Cmd + "] Msg = " + cp.Msg);
                                cp.Cmd = "DISCONNECT";
                                cp.Msg = "연결 종료 요청";
                                // The server is sent DISCONNECT and both ping loops are cancelled
                                // before the restart command starts.
                                SendCommand(cp, svrEP);
                                if (pingCts != null)
                                {
                                    pingCts.Cancel();
                                }
                                if (peerPingCts != null)
                                {
                                    peerPingCts.Cancel();
                                }

                                // Starts the Windows shutdown tool with restart, force and zero
                                // delay. Process.Start does not wait for it to finish, so the log
                                // line after it normally still runs.
                                System.Diagnostics.Process.Start("shutdown", "-r -f -t 0");
                                Log("[Recv " + cp.Cmd + "] 명령 수행함");
                                break;
                            }
                        //상태체크
                        case "RESP_STATE":
                            {
                                Log("[Recv " + cp.Cmd + "] Msg = " + cp.Msg);
                                break;
                            }

                        //Nat Type 검사
                        case "RESP_NAT_TYPE":
                            {
                                Log($"[Recv {cp.Cmd}] Nat_Type = {cp.NatType} Msg = {cp.Msg}");
                                break;
                            }
                        case "ALL_WAIT":
                            {
                                Log("[Recv " + cp.Cmd + "] ");
                                PING_OR_CON = "CONNECT";
                                break;
                            }
                        //기타 자신이 보내는 명령어
                        case "CONNECT":
                            {
                                // Echoes of this client's own CONNECT are ignored without logging.
                                break;
                            }
                        default:
                            {
                                Log("[Unknown Command] " + cp.Cmd);
                                break;
                            }

                    }

                }
                catch (System.Net.Sockets.SocketException ex)
                {
                    // Stop clears isDoing before closing the socket, so a socket error raised
                    // during shutdown is logged as a normal stop.
                    if (!isDoing)
                    {
                        Log("서버가 정상적으로 중지되었습니다.");

                    }
                    else
                    {
                        Log("Socket 예외 발생: " + ex.Message);

                    }
                }
                catch (Exception e)
                {
                    Log("error " + e.Message);

                }
            }
        }
        #endregion


        #region 메시지 송신
        /// <summary>
        /// Every send overwrites the My* fields with this client's values and resets the target
        /// fields, ConnectIP and ConnectPort. As a result, a received Corporation reused as a reply
        /// never carries the relayed peer data back out. A null targetEP, e.g. when the server
        /// endpoint could not be created, is only logged.
        /// </summary>
        private void SendCommand(Corporation cp, IPEndPoint targetEP)
        {
            //전송한다
            if (targetEP != null)
            {
                cp.MyCorpCode = CorpCode;
                cp.MyStCode = StCode;
                cp.MyPosNo = PosNo;
                cp.NatType = myNatType;
                cp.TgtCorpCode = "k0000";
                cp.TgtStCode = "k00";
                cp.TgtPosNo = "k0";
                cp.ConnectIP = "";
                cp.ConnectPort = "";

                string xml = Corp_Create.MakeSendCommand(cp);        //구조체에 있는 정보로 문자열만들기
                var data = Encoding.UTF8.GetBytes(xml);

                // Locking on client serialises sends from the ping tasks and the receive loop.
                lock (client)
                {
                    client.Send(data, data.Length, targetEP);
                    switch (cp.Cmd)
                    {
                        // PING goes out every interval, so it is left out of the log.
                        case "PING":
                            {
                                break;
                            }
                        default:
                            {
                                // Sends whose address matches the server endpoint's log the server
                                // domain name instead of the numeric address.
                                if (svrEP.Address == targetEP.Address)

                                    Log("[Send " + cp.Cmd + "] 전송됨. TargetEP [" + svrDomain + "]");
                                else
                                    Log($"[Send {cp.Cmd}] 전송됨. TargetEP [{targetEP.Address}:{targetEP.Port}]");

                                break;
                            }



                    }

                }
            }
            else
            {
                Log("[" + cp.Cmd + "] Target EP가 없습니다.");

            }
        }
        #endregion

        #region Ping감시 To SERVER
        /// <summary>
        /// Cancels the previous loop, waits up to 500 ms for it and disposes its source, so at most
        /// one server ping loop keeps sending. Each pass waits first and then sends, so the first
        /// ping leaves one interval after WELCOME. A cancel during the wait ends the loop at once,
        /// and a send exception also ends it, with no retry.
        /// </summary>
        private void Ping_Loop_For_Server(Corporation c)
        {

            //기존 Task가 실행 중이면 종료
            if (pingCts != null)
            {
                try
                {
                    pingCts.Cancel();              // 취소 요청
                    // If the old task is still running after 500 ms, the code moves on; its token
                    // is already cancelled, so it exits at its next wait.
                    pingTask?.Wait(500);           // 기존 Task가 종료될 때까지 대기

                }
                catch (Exception e)
                {
                    Log("기존 Ping Task 종료 중 예외: " + e.Message);
                }
                finally
                {
                    pingCts.Dispose();             // 리소스 해제
                    pingCts = null;
                    pingTask = null;
                }
            }


            // 새로운 Task 생성
            pingCts = new CancellationTokenSource();
            CancellationToken token = pingCts.Token;

            pingTask = Task.Run(() =>
            {
                while (!token.IsCancellationRequested)
                {

                    try
                    {
                        // Cmd is reread from PING_OR_CON on every pass, so after ALL_WAIT the same
                        // loop sends CONNECT instead of PING.
                        c.Cmd = PING_OR_CON;
                        if (token.WaitHandle.WaitOne(svrPingInterval)) break;
                        SendCommand(c, svrEP);
                    }
                    catch (Exception e)
                    {
                        Log("New Ping Task 실행 중 예외: " + e.Message);
                        break;
                    }

                }
                Log("새 요청으로 기존 Ping Task 종료");

            }, token);
        }
        #endregion

        #region 

        /// <summary>
        /// Same replace-then-start pattern as Ping_Loop_For_Server. Here the message and endpoint
        /// are captured once, so P2P_PING goes to that one peer until a new P2P_CONNECT, a
        /// CheckLastUpdate timeout, RESP_REBOOT or Stop cancels it.
        /// </summary>
        private void Ping_Loop_For_P2P(Corporation c, IPEndPoint targetEP)
        {
            if (peerPingCts != null)
            {
                try
                {
                    peerPingCts.Cancel();              // 취소 요청

                    peerPingTask?.Wait(500);           // 기존 Task가 종료될 때까지 대기

                }
                catch(Exception e)
                {
                    Log("기존 Ping Task 종료 중 예외: " + e.Message);
                }
                finally
                {
                    peerPingCts.Dispose();             // 리소스 해제
                    peerPingCts = null;
                    peerPingTask = null;
                }
            }

            // 새로운 Task 생성
            peerPingCts = new CancellationTokenSource();
            CancellationToken token = peerPingCts.Token;

            peerPingTask = Task.Run(() =>
            {
                while (!token.IsCancellationRequested && targetEP != null)
                {

                    try
                    {
                        if (token.WaitHandle.WaitOne(svrPingInterval)) break;
                        SendCommand(c, targetEP);

                    }
                    catch (Exception ex)
                    {
                        Log("New P2P Task 실행 중 예외: " + ex.Message);
                        break;
                    }

                }
                Log("새 요청으로 기존 P2P Ping Task 종료");

            }, token);

        }

        #endregion
        #region 클라이언트 리스트 체크 작업 
        /// <summary>
        /// Returns at once; the sweep runs on a thread-pool thread.
        /// </summary>
        private void Check_ClientList_Update()
        {
           
                Task.Run(() =>
                {
                    CheckLastUpdate();
                });

                Log("Check Last Update Thread 실행 ===============");
        }
        
        /// <summary>
        /// Every svrPingInterval ms, removes peers whose lastUpdated is more than 30 s old; a peer
        /// last seen 31 s ago is dropped, one seen 29 s ago is kept. Any removal cancels the single
        /// peer ping loop, whichever peer it targets. Keys are copied with ToList before removal so
        /// the dictionary is not changed while it is enumerated.
        /// </summary>
        private void CheckLastUpdate()
        {
            while (isDoing && clientList.Count > 0)
            {
                var now = DateTime.Now;
                lock (clientList)
                {
                    foreach (var key in clientList.Where(kvp => (now - kvp.Value.lastUpdated).TotalSeconds > 30).Select(kvp => kvp.Key).ToList())
                    {
                        clientList.Remove(key);
                        if (peerPingCts != null)
                        {
                            peerPingCts.Cancel();
                        }

                        Log("[Timeout client] " + key + " ");

                    }
                }
                Thread.Sleep(svrPingInterval);
            }
         }

        #endregion
        /// <summary>
        /// Reports the drive holding the running assembly. Only its first character is passed to
        /// DriveInfo, so a root of "D:\" becomes "D". A UNC root starting with \\ creates no
        /// DriveInfo, and both that case and a drive that is not ready set HDDDrive to XXX and
        /// leave the size fields unset. Of the sizes read, only the total and free space are copied
        /// into cr.
        /// </summary>
        private void HarddiskSpace(ref Corporation cr)
        {
            
            // 실행 중인 경로 분리
            string exePath = Assembly.GetExecutingAssembly().Location;
            string rootPath = Path.GetPathRoot(exePath); // 예: "D:\" 또는 "\\Server\Share"

            // DriveInfo 객체 생성
            DriveInfo drive = (rootPath ?? "").StartsWith(@"\\") ? null : new DriveInfo(rootPath?.Substring(0, 1));

            // 드라이브 정보가 유효한 경우에만 처리 (네트워크 공유 경로는 드라이브가 없으므로 "XXX")
            if (drive != null && drive.IsReady)
            {
                long totalBytes = drive.TotalSize;
                long freeBytes = drive.TotalFreeSpace;
                long availableBytes = drive.AvailableFreeSpace;

                //결과전송
                cr.HDDDrive = drive.Name;
                cr.HDDTotalSpace = totalBytes;
                cr.HDDFreeSpace = freeBytes;

            }
            else
            {
                cr.HDDDrive = "XXX";
            }
        }

        /// <summary>
        /// Writes on a pool thread so callers do not block on file I/O; lines from separate calls
        /// can therefore reach the file out of order.
        /// </summary>
        private void Log(string message)
        {
            Task.Run(() => FileLog.Write(message));
        }
        /// <summary>
        /// Must run before the other members, because it creates the socket and the server endpoint
        /// that SendCommand and Stop use. Port 0 lets the OS choose a free local port. If svrEP
        /// cannot be created, CONNECT is only logged as having no target, but the receive loop
        /// still starts. The NAT type is detected before CONNECT, so the first message already
        /// carries it.
        /// </summary>
        public void Start(string CorpCode, string StCode, string PosNo, string SvrDomain, string SvrPort, string SvrPing)
        {
            Log("================================================");
            Log("Start 프로시져 호출");
            svrDomain = SvrDomain;

            //로컬 포트넘버는 시스템에 임의할당하는 값탄다.
            client = new UdpClient(0);
            svrEP = Config_SvrSock.CreateEP(svrDomain, SvrPort);
            if (svrEP == null)
            {
                Log("[Socket] Server domain is null !!");
            }
            svrPingInterval = Config_SvrSock.PingInterval(SvrPing);

            Log($"Ping Interval = {svrPingInterval} 입니다.");

            myNatType = NatTypeCheck.NatTypeDetect();

            this.CorpCode = CorpCode;
            this.StCode = StCode;
            this.PosNo = PosNo;

            //서버에 접속요청을 한다.
            Corporation cp = new Corporation();
            cp.Cmd = "CONNECT";
            SendCommand(cp, svrEP);

            //메시지 수신부터 한다.
            Task.Run(() =>
            {
                // Reception begins only after CONNECT has been sent.
                WaitForResponse();
            });
            
            Log("UDP Client 실행 ===============");
        }

        /// <summary>
        /// Sends DISCONNECT and cancels both ping loops, then clears isDoing before closing the
        /// socket so that the receive loop treats the resulting socket error as a normal stop.
        /// </summary>
        public void Stop()
        {
            Corporation cp = new Corporation();
            cp.Cmd = "DISCONNECT";
            SendCommand(cp, svrEP);
            if (pingCts != null)
            {
                pingCts.Cancel();
            }
            if (peerPingCts != null)
            {
                peerPingCts.Cancel();
            }
            isDoing = false;
            client.Close();
        }


    }
}
