/*
 * Carries one download log entry: the user, the content index, the file name and size, a use flag,
 * a remark, and start and end dates kept as strings. It is marked Serializable so BinaryFormatter
 * can write it. BinaryFormatter stores the private fields by name rather than the properties, so
 * renaming a field changes the serialized form.
 */
using System;
using System.Windows.Forms;

namespace ralmeTo.Config.ServerMessage
{
    /// <summary>
    /// Summary description for DownfileLog
    /// </summary>
    [Serializable()]
    public class DownfileLog
    {

        private string _CRUD;
        private int _DownIdx;
        private string _UserID;
        private int _ContentIdx;
        private string _FileName;
        private long _FileSize;
        private string _IsUse;
        /// <summary>
        /// Every string field starts null on a new instance because none has an initializer, unlike
        /// several classes here that default to an empty string.
        /// </summary>
        private string _ReMark;
        private string _RegDate;
        private string _EndDate;

        public string CRUD
        {
            get { return _CRUD; }
            set { _CRUD = value; }
        }
        public int DownIdx
        {
            get { return _DownIdx; }
            set { _DownIdx = value; }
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
        public string FileName
        {
            get { return _FileName; }
            set { _FileName = value; }
        }
        public long FileSize
        {
            get { return _FileSize; }
            set { _FileSize = value; }
        }
        public string IsUse
        {
            get { return _IsUse; }
            set { _IsUse = value; }
        }
        public string ReMark
        {
            get { return _ReMark; }
            set { _ReMark = value; }
        }
        public string RegDate
        {
            get { return _RegDate; }
            set { _RegDate = value; }
        }
        public string EndDate
        {
            get { return _EndDate; }
            set { _EndDate = value; }
        }

    }
}
