/*
 * Describes a shared folder as one record: owner, local and server indexes, names, a search field,
 * parent and child category codes with display texts, access settings, display style, size and
 * file count, host server address and ports, a row number and an app name. Every property is a
 * direct field accessor. The class therefore enforces no relation between TotalFileCnt and the
 * contents of FileList, or between FolderSize and any file sizes. It is Serializable, so
 * BinaryFormatter stores these private fields by name.
 */
using System;
using System.Windows.Forms;

namespace ralmeTo.Config.ServerMessage
{
    /// <summary>
    /// Summary description for FolderInfo
    /// </summary>
    [Serializable()]
    public class FolderInfo
    {
        /// <summary>
        /// Only some strings have initializers: crud, userid, serverIdx, serverIP and _GamjaKey
        /// start empty, isBold and _IsServerMode start as "0", and the rest start null.
        /// </summary>
        private string crud = "";
        private string userid = "";
        /// <summary>
        /// LocalID and TongIdx are ints while ServerIdx is a string, so these indexes cannot be
        /// compared without a conversion.
        /// </summary>
        private int localID;
        private int tongIdx;
        private string serverIdx = "";
        private string folderName;
        private string searchField;
        private string fullName;
        /// <summary>
        /// Because this is typed as object, BinaryFormatter writes whatever runtime type is stored.
        /// If such bytes are read through ServiceCommon's MessageBinder, a value like a generic
        /// List is rejected, because its namespace is System.Collections.Generic, not
        /// System.Collections.
        /// </summary>
        private object fileList;
        /// <summary>
        /// Each category code is paired with a separate display text, and nothing keeps a code and
        /// its text in step.
        /// </summary>
        private string pcateCodeText;
        private string pcateCode;
        private string cateCodeText;
        private string cateCode;
        /// <summary>
        /// IsAdult is a bool here, whereas FileSendInfo keeps its adult flag as a string such as
        /// "0", so copying between them needs an explicit conversion.
        /// </summary>
        private bool isAdult;
        private string authorityText;
        private string authority;
        private string authorityPwd;
        private string isBold = "0";
        private string titleColor;
        private string isUse;
        /// <summary>
        /// FolderSize and TotalFileCnt are stored values, never computed from FileList.
        /// </summary>
        private long folderSize;
        private int totalFileCnt;
        private string serverIP = "";
        private int serverport;
        private int udpport;
        /// <summary>
        /// This defaults to "0" here but to an empty string in FolderFileInfo and FileSendInfo, so
        /// a test for one default misses the other.
        /// </summary>
        private string _IsServerMode = "0";
        private string _GamjaKey = "";
        private int _Row;
        private string _AppName = "";

        public FolderInfo() {}

        public string CRUD
        {
            get { return crud; }
            set { crud = value; }
        }
        public string UserID
        {
            get { return userid; }
            set { userid = value; }
        }
        public int LocalID
        {
            get { return localID; }
            set { localID = value; }
        }
        public int TongIdx
        {
            get { return tongIdx; }
            set { tongIdx = value; }
        }
        public string ServerIdx
        {
            get { return serverIdx; }
            set { serverIdx = value; }
        }
        public string FolderName
        {
            get { return folderName; }
            set { folderName = value; }
        }
        public string SearchField
        {
            get { return searchField; }
            set { searchField = value; }
        }
       
        public string FullName {
            get { return fullName; }
            set { fullName = value; }
        }
       
        public object FileList {
            get { return fileList; }
            set { fileList = value; }
        }
       
        public string PCateCodeText {
            get { return pcateCodeText; }
            set { pcateCodeText = value; }
        }
       
        public string PCateCode {
            get { return pcateCode; }
            set { pcateCode = value; }
        }
       
        public string CateCodeText {
            get { return cateCodeText; }
            set { cateCodeText = value; }
        }
       
        public string CateCode {
            get { return cateCode; }
            set { cateCode = value; }
        }
       
        public bool IsAdult
        {
            get { return isAdult; }
            set { isAdult = value; }
        }
       
        public string AuthorityText {
            get { return authorityText; }
            set { authorityText = value; }
        }
       
        public string Authority {
            get { return authority; }
            set { authority = value; }
        }
       
        public string AuthorityPwd {
            get { return authorityPwd; }
            set { authorityPwd = value; }
        }
       
        public string IsBold {
            get { return isBold; }
            set { isBold = value; }
        }
       
        public string TitleColor {
            get { return titleColor; }
            set { titleColor = value; }
        }
       
        public string IsUse {
            get { return isUse; }
            set { isUse = value; }
        }
       
        public long FolderSize {
            get { return folderSize; }
            set { folderSize = value; }
        }
       
        public int TotalFileCnt {
            get { return totalFileCnt; }
            set { totalFileCnt = value; }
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
        public string IsServerMode
        {
            get { return _IsServerMode; }
            set { _IsServerMode = value; }
        }

        public string GamjaKey
        {
            get { return _GamjaKey; }
            set { _GamjaKey = value; }
        }

        public int Row
        {
            get { return _Row; }
            set { _Row = value; }
        }

        public string AppName
        {
            get { return _AppName; }
            set { _AppName = value; }
        }
    }
}
