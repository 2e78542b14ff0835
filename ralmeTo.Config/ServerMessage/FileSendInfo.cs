/*
 * Describes one file transfer between a client and a file server: content and file indexes, owner,
 * server address with TCP and UDP ports, local names and sizes, and a transfer state.
 * ServiceCommon.CompressFileSendInfo serializes it with BinaryFormatter and deflates it.
 * DecompressFileSendInfo reverses that under a binder that admits classes from this assembly,
 * primitives, strings and a few other types, so a new field must use such a type or every payload
 * carrying it fails to deserialize.
 */
using System;

namespace ralmeTo.Config.ServerMessage
{
    /// <summary>
    /// Summary description for FileSendInfo
    /// </summary>
    [Serializable()]
    public class FileSendInfo
	{
        private int contentIdx;
        private int tongIdx;
        private int fileIdx;
        private string title;
        /// <summary>
        /// Several strings start empty, and IsAdult and SendState start as "0", so a fresh instance
        /// sends those values rather than null; title and the folder, file and full names have no
        /// initializer and start null.
        /// </summary>
        private string isMode = "";
        private string isAdult = "0";
        private string userid = "";
        private string serverIP = "";
        /// <summary>
        /// ServerPort and UdpPort start at 0 and are never checked against the valid port range.
        /// </summary>
        private int serverport;
        private int udpport;
        private string folderName;
        private string fileName;
        private string fullName;
        /// <summary>
        /// FileSize and StartFileSize are independent longs, and nothing keeps StartFileSize within
        /// FileSize, so the caller must set both; both start at 0.
        /// </summary>
        private long fileSize;
        private long startFileSize;
        private string isServerMode = "";
        private string gamjaKey = "";
        private long reViewSize;
        private string downPath = "";
        private string sendState = "0";
        /// <summary>
        /// BinaryFormatter writes these private fields by name, so renaming or retyping one breaks
        /// reading bytes written before the change.
        /// </summary>
        private int rowkey;

        public FileSendInfo() {}

        public int TongIdx
        {
            get { return tongIdx; }
            set { tongIdx = value; }
        }
        public int ContentIdx
        {
            get { return contentIdx; }
            set { contentIdx = value; }
        }
        public int FileIdx
        {
            get { return fileIdx; }
            set { fileIdx = value; }
        }
        public string Title
        {
            get { return title; }
            set { title = value; }
        }
        public string IsAdult
        {
            get { return isAdult; }
            set { isAdult = value; }
        }
        public string IsMode
        {
            get { return isMode; }
            set { isMode = value; }
        }
        public string UserID
        {
            get { return userid; }
            set { userid = value; }
        }

        public string ServerIP
        {
            get { return serverIP; }
            set { serverIP = value; }
        }

        public int ServerPort
        {
            get { return serverport; }
            set { serverport = value; }
        }

        public int UdpPort
        {
            get { return udpport; }
            set { udpport = value; }
        }

        public string FolderName
        {
            get { return folderName; }
            set { folderName = value; }
        }

        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        public string FullName
        {
            get { return fullName; }
            set { fullName = value; }
        }

        public long FileSize
        {
            get { return fileSize; }
            set { fileSize = value; }
        }

        public long StartFileSize
        {
            get { return startFileSize; }
            set { startFileSize = value; }
        }

        public string IsServerMode
        {
            get { return isServerMode; }
            set { isServerMode = value; }
        }

        public string GamjaKey
        {
            get { return gamjaKey; }
            set { gamjaKey = value; }
        }

        public long ReViewSize
        {
            get { return reViewSize; }
            set { reViewSize = value; }
        }

        /// <summary>
        /// DownPath : 다운로드 경로를 지정한다.
        /// </summary>
        public string DownPath
        {
            get { return downPath; }
            set { downPath = value; }
        }

        /// <summary>
        /// SendState : 웹다운로드 시스템에 해당 컨텐츠 지식의 상태를 처리한다.
        /// 다운:0 : 업로드 시작을 알림 , 업로드 모드 설정.
        /// 쿠폰: 1 : 다운로드 시작
        /// 대기:2 : 다운 일시 중지
        /// 시청중: 3 : 시청중 실행 모드. 시청중 모드 설정.
        /// </summary>
        public string SendState
        {
            get { return sendState; }
            set { sendState = value; }
        }

        public int RowKey
        {
            get { return rowkey; }
            set { rowkey = value; }
        }
    }
}
