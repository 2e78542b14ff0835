/*
 * Records one file server registered by a user: server index, owner, key, parent category, title,
 * IP address, port, speed, server mode, use flag, and registration and edit dates. The class only
 * holds these values and validates none of them. Everything is a string except the category and
 * the port.
 */
using System;
using System.Windows.Forms;

namespace ralmeTo.Config.ServerMessage
{
    ///<summary>
    /// 서버 파일 서버의 정보를 관리한다.
    /// </summary>
    [Serializable()]
    public class TongServerInfo
    {
        private string _ServerIdx;
        private string _UserID;
        private string _GamjaKey;
        /// <summary>
        /// This is an int here, but FolderInfo keeps PCateCode as a string, so matching a folder to
        /// a server's category needs a conversion. The lower-case property name does not affect
        /// serialization, because BinaryFormatter stores the field.
        /// </summary>
        private int _pCateCode;
        private string _ServerTitle;
        private string _ServerIP;
        private int _Port;
        /// <summary>
        /// ServerSpeed is a string, so it must be parsed before any numeric comparison.
        /// </summary>
        private string _ServerSpeed;
        private string _IsServerMode;
        private string _IsUse;
        private string _RegDate;
        private string _EditDate;

        public string ServerIdx
        {
            get { return _ServerIdx; }
            set { _ServerIdx = value; }
        }
        public string UserID
        {
            get { return _UserID; }
            set { _UserID = value; }
        }
        public string GamjaKey
        {
            get { return _GamjaKey; }
            set { _GamjaKey = value; }
        }
        public int pCateCode
        {
            get { return _pCateCode; }
            set { _pCateCode = value; }
        }
        public string ServerTitle
        {
            get { return _ServerTitle; }
            set { _ServerTitle = value; }
        }
        public string ServerIP
        {
            get { return _ServerIP; }
            set { _ServerIP = value; }
        }
        public int Port
        {
            get { return _Port; }
            set { _Port = value; }
        }
        public string ServerSpeed
        {
            get { return _ServerSpeed; }
            set { _ServerSpeed = value; }
        }
        public string IsServerMode
        {
            get { return _IsServerMode; }
            set { _IsServerMode = value; }
        }
        public string IsUse
        {
            get { return _IsUse; }
            set { _IsUse = value; }
        }
        public string RegDate
        {
            get { return _RegDate; }
            set { _RegDate = value; }
        }
        public string EditDate
        {
            get { return _EditDate; }
            set { _EditDate = value; }
        }

    }
}
