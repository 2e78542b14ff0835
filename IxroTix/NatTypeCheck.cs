using System;
using System.Configuration;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;

namespace IxroTix
{
    /// <summary>
    /// NAT 타입 감지용
    /// </summary>
    public class NatTypeCheck
    {
        /// <summary>
        /// STUN 서버 목록 (appSettings "StunServers" : 쉼표로 구분)
        /// </summary>
        static readonly string[] STUN_SERVERS = (ConfigurationSettings.AppSettings["StunServers"] != null) ? ConfigurationSettings.AppSettings["StunServers"].Split(',') : new string[]
        {
            "stun.l.google.com",
            "stun1.l.google.com"
        };

        /// <summary>
        /// Google's public STUN servers listen on 19302 rather than the standard 3478.
        /// </summary>
        private const int STUN_PORT = 19302;

        /// <summary>
        /// NAT Type 검출
        /// </summary>
        public static EnumNATType NatTypeDetect()
        {
            try
            {
                using (UdpClient udp = new UdpClient(0))
                {
                    // Each Receive waits at most three seconds, so detection can take several
                    // seconds when responses are lost.
                    udp.Client.ReceiveTimeout = 3000;

                    // 1. STUN요청 (내부->외부매핑IP)
                    string mappedIP1 = SendStunRequest(udp, STUN_SERVERS[0]);
                    // No reply from the first server is treated as UDP being blocked.
                    if (mappedIP1 == null)
                        return EnumNATType.UDPBlocked;

                    // 2. 다른 STUN서버에서 매핑
                    string mappedIP2 = SendStunRequest(udp, STUN_SERVERS[1]);
                    // A reply from the first but not the second server cannot be classified.
                    if (mappedIP2 == null)
                        return EnumNATType.Unknown;

                    // 3. 매핑 동일 -> Cone 계열, 불일치 -> Symmetric
                    if (mappedIP1 == mappedIP2)
                    {
                        // *간이 판정 (완전 Cone과 Restricted 구분은 서버와 상호작용 필요)
                        // 여기에서는 다른 포트로 보낸 STUN응답 수신 가능 여부로 판정
                        IPAddress stunAddr = Dns.GetHostAddresses(STUN_SERVERS[0])[0];
                        // Sends to the next port up on the first server's address; a reply counts
                        // as FullCone, a timeout as RestrictedCone.
                        IPEndPoint otherPortStunEP = new IPEndPoint(stunAddr, STUN_PORT + 1);
                        byte[] anotherRequest = BuildBindingRequest();
                        udp.Send(anotherRequest, anotherRequest.Length, otherPortStunEP);

                        // 타임아웃시 RestrictedCone, 정상수신시 FullCone
                        try
                        {
                            IPEndPoint remoteEP = new IPEndPoint(IPAddress.Any, 0);
                            // Any datagram arriving on this socket counts as a reply, including a
                            // late answer to an earlier request.
                            byte[] dataRecv = udp.Receive(ref remoteEP);
                            if (dataRecv != null && dataRecv.Length > 0)
                                return EnumNATType.FullCone;
                        }
                        catch { return EnumNATType.RestrictedCone; }
                        // 포트는 OPEN이나, IP/Port 제한 Cone
                        return EnumNATType.PortRestrictedCone;
                    }
                    else
                        return EnumNATType.Symmetric;
                }
            }
            catch
            {
                return EnumNATType.Error;
            }
        }


        /// <summary>
        /// STUN 서버에 바인딩 요청
        /// </summary>
        static string SendStunRequest(UdpClient udp, string stunHost)
        {
            try
            {
                // Only the first resolved address is used; DNS failure, send failure or timeout
                // all give null.
                IPAddress stunAddr = Dns.GetHostAddresses(stunHost)[0];
                IPEndPoint stunEP = new IPEndPoint(stunAddr, STUN_PORT);

                byte[] req = BuildBindingRequest();
                udp.Send(req, req.Length, stunEP);

                // 응답 대기 (ReceiveTimeout 적용)
                IPEndPoint remoteEP = new IPEndPoint(IPAddress.Any, 0);
                byte[] resp = udp.Receive(ref remoteEP);

                return ParseMappedAddress(resp);
            }
            catch { return null; }
        }

        /// <summary>
        /// STUN 바인딩 요청 데이터 생성
        /// </summary>
        static byte[] BuildBindingRequest()
        {
            // A 20-byte header with a zero-length body is all a Binding Request needs.
            byte[] req = new byte[20];      // STUN Header
                                            // STUN binding request type, 16바이트 Random transaction ID
            req[0] = 0x00; req[1] = 0x01;   // Message Type: Binding Request (0x0001)
            req[2] = 0x00; req[3] = 0x00;   // Length: 0
            byte[] transactionId = new byte[16];
            using (var rng = new RNGCryptoServiceProvider())
                rng.GetBytes(transactionId);
            // Bytes 4 to 19 are filled with random data; the reply's transaction ID is never
            // compared.
            for (int i = 4; i < 20; i++)
                req[i] = transactionId[i - 4];       // 16바이트 Transaction ID(임의 랜덤)
            return req;
        }

        /// <summary>
        /// STUN 바인딩 응답에서 외부 IP:Port 추출 (간이 파싱)
        /// </summary>
        static string ParseMappedAddress(byte[] response)
        {
            // 반드시 20바이트 이상
            if (response.Length < 20) return null;

            // 헤더 이후의 속성(Type 2, Length 2, 4바이트 단위로 채운 Value)을 차례로 보며 포트/IP 추출
            for (int i = 20; i + 12 <= response.Length; i += 4 + ((((response[i + 2] << 8) | response[i + 3]) + 3) & ~3))
            {
                // MAPPED-ADDRESS (0x0001) is read as it is; XOR-MAPPED-ADDRESS (0x0020), which
                // modern servers send, is XORed with the magic cookie 0x2112A442.
                int type = (response[i] << 8) | response[i + 1];
                if (type == 0x0001 || type == 0x0020)
                {
                    byte[] mask = (type == 0x0020) ? new byte[] { 0x21, 0x12, 0xA4, 0x42 } : new byte[4];
                    int xport = ((response[i + 6] ^ mask[0]) << 8) | (response[i + 7] ^ mask[1]);          // PORT
                    string ipStr = string.Format("{0}.{1}.{2}.{3}",
                        response[i + 8] ^ mask[0], response[i + 9] ^ mask[1], response[i + 10] ^ mask[2], response[i + 11] ^ mask[3]);                        // 포트=(Byte6,7), IP=(Byte8,9,10,11)
                    return $"{ipStr}:{xport}";
                }
            }
            return null;
        }
    }
}
