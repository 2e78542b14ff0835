/*
 * Holds one peer's record for a shared file: peer and file indexes, user and content, the peer's
 * IP address and port, a share value, the file name, full and downloaded sizes, a local path, a
 * download count and a registration date. It has no Serializable attribute, so BinaryFormatter
 * cannot write it, unlike most classes in this namespace. Every property simply stores the value
 * it is given.
 */
namespace ralmeTo.Config.ServerMessage
{
    public class P2pSpidersUserInfo
    {
        private int _PeerIdx;
        private int _FileIdx;
        private string _UserID;
        private int _ContentIdx;
        private string _IpAddress;
        /// <summary>
        /// Port is not range-checked; it defaults to 0 and any int is accepted.
        /// </summary>
        private int _Port;
        private int _PeerShare;
        private string _FileNameL;
        private long _FileSize;
        /// <summary>
        /// FileDownSize is kept apart from FileSize, and nothing caps it at FileSize. A figure such
        /// as 512 of 1024 bytes done must be read by comparing the two values.
        /// </summary>
        private long _FileDownSize;
        private string _FullPath;
        private int _DownCnt;
        /// <summary>
        /// RegDate is a string with no enforced format.
        /// </summary>
        private string _RegDate;

        public int PeerIdx
        {
            get { return _PeerIdx; }
            set { _PeerIdx = value; }
        }
        public int FileIdx
        {
            get { return _FileIdx; }
            set { _FileIdx = value; }
        }
        public string UserID
        {
            get { return _UserID; }
            set { _UserID = value; }
        }
        public int ContentIdx
        {
            get { return _ContentIdx; }
            set { _ContentIdx = value; }
        }
        public string IpAddress
        {
            get { return _IpAddress; }
            set { _IpAddress = value; }
        }
        public int Port
        {
            get { return _Port; }
            set { _Port = value; }
        }
        public int PeerShare
        {
            get { return _PeerShare; }
            set { _PeerShare = value; }
        }
        public string FileNameL
        {
            get { return _FileNameL; }
            set { _FileNameL = value; }
        }
        public long FileSize
        {
            get { return _FileSize; }
            set { _FileSize = value; }
        }
        public long FileDownSize
        {
            get { return _FileDownSize; }
            set { _FileDownSize = value; }
        }
        /// <summary>
        /// FullPath : 예외사항
        /// 웹 업로드(010) 게임(011)
        /// 정식 폴더에 복사해서 게임을 실행시켜야 된다. 
        /// 서버모드 : 정식폴더S , 임시폴더(임시사용 상태로 서버에 등록됨),
        /// 다운링키폴더(웹반 다운링크 폴더)
        /// 클라이언트 모드 : 정식폴더C , 임시폴더(임시사용 상태로 서버에 등록 안됨, 전송속도확인이나 규칙등 전용 ),
        /// 다운로드폴더(클라이언트측 다운폴더), 다운링크폴더X,
        ///
        /// 프로그램 실행시 확장명이 010 , 011인 경우 복사해서 실행 실행시 자동 삭제해야 된다. 
        /// </summary>
        public string FullPath
        {
            get { return _FullPath; }
            set { _FullPath = value; }
        }
        public int DownCnt
        {
            get { return _DownCnt; }
            set { _DownCnt = value; }
        }
        public string RegDate
        {
            get { return _RegDate; }
            set { _RegDate = value; }
        }
    }
}
