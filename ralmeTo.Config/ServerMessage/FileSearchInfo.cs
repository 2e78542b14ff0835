/*
 * Carries the parameters of a search request: who searches, a category, a search type and word, an
 * arbitrary object in SearchTable, paging values and a form key. It is Serializable, so
 * BinaryFormatter writes its private fields by name.
 */
using System;

namespace ralmeTo.Config.ServerMessage
{
    /// <summary>
    /// Summary description for FileSearchInfo
    /// </summary>
    [Serializable()]
	public class FileSearchInfo
	{
        private string userID;
        private string nickName;
        private int searchCate;
        private int searchType;
        private string searchWord;
        /// <summary>
        /// Because this is typed as object, any value fits, but BinaryFormatter can only write it
        /// when the stored runtime type is itself serializable.
        /// </summary>
        private object searchTable;
        /// <summary>
        /// With no paging set, a request asks for page 1 with 20 entries per page. Nothing here
        /// rejects zero or negative values.
        /// </summary>
        private int pageIdx = 1;
        private int pageSize = 20;

        /// <summary>
        /// FormKey starts as an empty string, not null.
        /// </summary>
        private string formKey = "";

        public FileSearchInfo() {}
        
        public string UserID  {
            get { return userID; }
            set { userID = value; }
        }

        public string NickName
        {
            get { return nickName; }
            set { nickName = value; }
        }

        public int SearchCate
        {
            get { return searchCate; }
            set { searchCate = value; }
        }

        public int SearchType
        {
            get { return searchType; }
            set { searchType = value; }
        }

        public string SearchWord
        {
            get { return searchWord; }
            set { searchWord = value; }
        }

        public int PageIdx
        {
            get { return pageIdx; }
            set { pageIdx = value; }
        }

        public int PageSize
        {
            get { return pageSize; }
            set { pageSize = value; }
        }

        public string FormKey
        {
            get { return formKey; }
            set { formKey = value; }
        }

        public object SearchTable {
            get { return searchTable; }
            set { searchTable = value; }
        }
    }
}
