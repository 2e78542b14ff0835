using System;

namespace IxroTix
{
    /// <summary>
    /// 키오스크 - 소켓서버 통신에 사용되는 클래스
    /// </summary>
    [Serializable]
    public class Corporation
    {
        /// <summary>
        /// 명령어
        /// </summary>
        public string Cmd { get; set; }

        /// <summary>
        /// 자신의 기업 코드
        /// </summary>
        public string MyCorpCode { get; set; }

        /// <summary>
        /// 자신의 매장 코드
        /// </summary>
        public string MyStCode { get; set; }

        /// <summary>
        /// 자신의 POS 번호
        /// </summary>
        public string MyPosNo { get; set; }

        /// <summary>
        /// 상대방(통신할) 기업코드
        /// </summary>
        public string TgtCorpCode { get; set; }

        /// <summary>
        /// 상대방 매장 코드
        /// </summary>
        public string TgtStCode { get; set; }

        /// <summary>
        /// 상대방 POS 번호
        /// </summary>
        public string TgtPosNo { get; set; }

        /// <summary>
        /// 자신 NAT 환경 mapping IP
        /// </summary>
        public string ConnectIP { get; set; }

        /// <summary>
        /// 자신 NAT 환경 mapping Port
        /// </summary>
        public string ConnectPort { get; set; }

        /// <summary>
        /// NAT 타입 (0:Unknown, 1:UDPBlocked, ... 6:Error)
        /// </summary>
        public EnumNATType NatType { get; set; }

        /// <summary>
        /// 하드디스크 드라이브
        /// </summary>
        public string HDDDrive { get; set; }

        /// <summary>
        /// 하드디스크 전체 용량(Byte)
        /// </summary>
        public long HDDTotalSpace { get; set; }

        /// <summary>
        /// 하드디스크 남은 용량(Byte)
        /// </summary>
        public long HDDFreeSpace { get; set; }

        /// <summary>
        /// 메세지 전달 시 
        /// </summary>
        public string Msg { get; set; }
    }
}
