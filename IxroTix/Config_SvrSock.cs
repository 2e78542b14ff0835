using System;
using System.Net;

namespace IxroTix
{
    public static class Config_SvrSock
    {
        /// <summary>
        /// 서버에 접속할 때 사용할 IP/Port EndPoint 생성
        /// </summary>
        public static IPEndPoint CreateEP(string svrDomain, string svrPort)
        {
            try
            {
                // Only the first resolved address is used; a lookup failure throws and the method
                // returns null.
                IPAddress[] addresses = Dns.GetHostAddresses(svrDomain);
                if (addresses == null || addresses.Length == 0)
                    addresses = new[] { IPAddress.Parse("127.0.0.1") }; // fallback

                int port;
                // A missing or non-numeric port falls back to 5653.
                if (!int.TryParse(svrPort, out port))
                    port = 5653; // 기본값

                return new IPEndPoint(addresses[0], port);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Ping 주기(ms)를 int로 변환, 실패시 기본값 반환
        /// </summary>
        public static int PingInterval(string value)
        {
            int ms;
            // A missing or non-numeric value gives 25000 ms; zero or negative numbers pass through
            // unchanged.
            if (!int.TryParse(value, out ms))
                ms = 25000; // 기본 25초
            return ms;
        }
    }
}
