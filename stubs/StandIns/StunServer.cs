// Stand-in for the public STUN servers that IxroTix's NatTypeCheck asks: it answers a Binding
// Request with a Binding Response whose only attribute is XOR-MAPPED-ADDRESS, as modern servers
// send, holding the address and port it saw XORed with the magic cookie 0x2112A442. It listens on each port given (NatTypeCheck uses 19302,
// and 19303 for its other-port check).
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace StandIns
{
    public class StunServer
    {
        private readonly int[] ports;
        private UdpClient[] sockets;

        public StunServer(params int[] ports)
        {
            this.ports = ports;
        }

        public void Start()
        {
            sockets = Array.ConvertAll(ports, port => new UdpClient(new IPEndPoint(IPAddress.Loopback, port)));
            foreach (UdpClient udp in sockets)
            {
                UdpClient socket = udp;
                new Thread(() => Serve(socket)) { IsBackground = true }.Start();
            }
        }

        public void Stop()
        {
            foreach (UdpClient udp in sockets) udp.Close();
        }

        private static void Serve(UdpClient udp)
        {
            try
            {
                while (true)
                {
                    var remote = new IPEndPoint(IPAddress.Any, 0);
                    byte[] request = udp.Receive(ref remote);
                    if (request.Length < 20 || request[0] != 0x00 || request[1] != 0x01) continue;
                    // Header: Binding Response (0x0101), length 12, the request's transaction ID;
                    // then XOR-MAPPED-ADDRESS: type 0x0020, length 8, family IPv4, port, address.
                    var response = new byte[32];
                    response[0] = 0x01; response[1] = 0x01; response[3] = 12;
                    Array.Copy(request, 4, response, 4, 16);
                    response[21] = 0x20; response[23] = 8; response[25] = 0x01;
                    byte[] cookie = { 0x21, 0x12, 0xA4, 0x42 };
                    response[26] = (byte)((remote.Port >> 8) ^ cookie[0]); response[27] = (byte)(remote.Port ^ cookie[1]);
                    byte[] address = remote.Address.MapToIPv4().GetAddressBytes();
                    for (int i = 0; i < 4; i++) response[28 + i] = (byte)(address[i] ^ cookie[i]);
                    udp.Send(response, response.Length, remote);
                }
            }
            catch (ObjectDisposedException) { }
            catch (SocketException) { }
        }
    }
}
