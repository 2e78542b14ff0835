using System;
using System.Net;

namespace IxroTix
{
    /// <summary>
    /// 접속 클라이언트(키오스크) 정보
    /// : 소켓서버에서 각 클라이언트의 연결 정보 및 NAT 타입 정보를 관리할 때 사용
    /// </summary>
    public class ClientInfo
    {
        /// <summary>
        /// 클라이언트 네트워크 엔드포인트(IP+Port)
        /// </summary>
        public IPEndPoint endPoint { get; set; }

        /// <summary>
        /// NAT 유형
        /// </summary>
        public EnumNATType natType { get; set; }

        /// <summary>
        /// 마지막 갱신 시각 (Ping, 메시지 등으로 최신화)
        /// </summary>
        public DateTime lastUpdated { get; set; }
    }
}
