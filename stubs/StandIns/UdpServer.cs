// Stand-in for the UDP socket server that commands kiosks (the server side of DalneLix's
// CClientManager), which is not here. It speaks the Corporation XML of IxroTix: CONNECT is answered
// WELCOME and the kiosk kept by its Corp-St-Pos id and endpoint; PING, DISCONNECT, FREE_HARD_SPACE
// and the rest are noted (printed). Send(...) sends RESP_HARD_SPACE, RESP_REBOOT, RESP_STATE,
// RESP_NAT_TYPE or ALL_WAIT to a kiosk, and Pair(...) sends two kiosks P2P_PEER_INFO with each
// other's endpoint in ConnectIP/ConnectPort.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using IxroTix;

namespace StandIns
{
    public class UdpServer
    {
        private readonly UdpClient udp;
        private readonly TextWriter output;
        private readonly Dictionary<string, ClientInfo> kiosks = new Dictionary<string, ClientInfo>();

        /// <summary>Every command received, in order.</summary>
        public readonly List<Corporation> Received = new List<Corporation>();

        public UdpServer(int port, TextWriter output)
        {
            udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, port));
            this.output = output;
        }

        public void Start()
        {
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        var remote = new IPEndPoint(IPAddress.Any, 0);
                        byte[] data = udp.Receive(ref remote);
                        try { OnReceive(Corp_Create.ParsingReceiveCommand(Encoding.UTF8.GetString(data)), remote); }
                        catch (InvalidOperationException ex) { output.WriteLine("[Bad packet] " + ex.Message); }
                    }
                }
                catch (ObjectDisposedException) { }   // Stop
                catch (SocketException) { }
            }) { IsBackground = true }.Start();
        }

        public void Stop() { udp.Close(); }

        private void OnReceive(Corporation cp, IPEndPoint remote)
        {
            string id = cp.MyCorpCode + "-" + cp.MyStCode + "-" + cp.MyPosNo;
            lock (Received) Received.Add(cp);
            lock (kiosks) kiosks[id] = new ClientInfo { endPoint = remote, natType = cp.NatType, lastUpdated = DateTime.Now };
            output.WriteLine($"[Recv {cp.Cmd}] {id} {remote} NatType={cp.NatType} HDD={cp.HDDDrive} {cp.HDDTotalSpace}/{cp.HDDFreeSpace} Msg={cp.Msg}");
            if (cp.Cmd == "CONNECT")
            {
                Send(remote, new Corporation { Cmd = "WELCOME" });
            }
        }

        /// <summary>The endpoint a kiosk was last seen at, or null.</summary>
        public IPEndPoint EndPointOf(string id)
        {
            ClientInfo kiosk;
            lock (kiosks) kiosks.TryGetValue(id, out kiosk);
            return kiosk == null ? null : kiosk.endPoint;
        }

        /// <summary>
        /// Sends cmd (RESP_HARD_SPACE, RESP_REBOOT, RESP_STATE, RESP_NAT_TYPE, ALL_WAIT) to a kept kiosk.
        /// </summary>
        public bool Send(string cmd, string id)
        {
            ClientInfo kiosk;
            lock (kiosks) kiosks.TryGetValue(id, out kiosk);
            if (kiosk == null) return false;
            Send(kiosk.endPoint, new Corporation { Cmd = cmd, NatType = kiosk.natType, Msg = cmd + " to " + id });
            return true;
        }

        /// <summary>
        /// Sends each of two kept kiosks P2P_PEER_INFO with the other's id and endpoint.
        /// </summary>
        public bool Pair(string id1, string id2)
        {
            ClientInfo one, two;
            lock (kiosks)
            {
                kiosks.TryGetValue(id1, out one);
                kiosks.TryGetValue(id2, out two);
            }
            if (one == null || two == null) return false;
            Send(one.endPoint, PeerInfo(id2, two.endPoint));
            Send(two.endPoint, PeerInfo(id1, one.endPoint));
            return true;
        }

        private static Corporation PeerInfo(string id, IPEndPoint ep)
        {
            string[] parts = id.Split('-');
            return new Corporation
            {
                Cmd = "P2P_PEER_INFO", TgtCorpCode = parts[0], TgtStCode = parts[1], TgtPosNo = parts[2],
                ConnectIP = ep.Address.ToString(), ConnectPort = ep.Port.ToString()
            };
        }

        private void Send(IPEndPoint to, Corporation cp)
        {
            cp.MyCorpCode = "k0000"; cp.MyStCode = "k00"; cp.MyPosNo = "k0";
            byte[] data = Encoding.UTF8.GetBytes(Corp_Create.MakeSendCommand(cp));
            udp.Send(data, data.Length, to);
            output.WriteLine($"[Send {cp.Cmd}] {to}");
        }
    }
}
