/*
 * Describes a single file in a shared folder together with the server that holds it: owner, server
 * address and ports, folder and file names, size and mode values.
 * ServiceCommon.CompressFolderFileInfo and DecompressFolderFileInfo carry it as BinaryFormatter
 * bytes wrapped in raw deflate. Both ends therefore need this same class from this assembly for
 * the binder to accept it.
 */
using System;

namespace ralmeTo.Config.ServerMessage
{
    /// <summary>
    /// Summary description for FolderFileInfo
    /// </summary>
    [Serializable()]
	public class FolderFileInfo
    {
        /// <summary>
        /// crud, userid, serverIP, isServerMode and gamjaKey default to empty strings, while the
        /// folder, file and full names default to null; numeric fields start at 0.
        /// </summary>
        private string crud = "";
        private string userid = "";
        private string serverIP = "";
        private int serverport;
        private int udpport;
        private string folderName;
        private string fileName;
        private string fullName;
        /// <summary>
        /// FileSize and ReViewSize are separate longs, and nothing here relates one to the other.
        /// </summary>
        private long fileSize;
        private string isServerMode = "";
        private string gamjaKey = "";
        private long reViewSize;

        public FolderFileInfo() {}
        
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

	    public string ServerIP
	    {
		    get { return serverIP;}
		    set { serverIP = value;}
	    }

        public int ServerPort {
            get { return serverport;}
            set { serverport = value;}
        }

        public int UdpPort
        {
            get { return udpport; }
            set { udpport = value; }
        }

	    public string FolderName
	    {
		    get { return folderName;}
		    set { folderName = value;}
	    }


	    public string FileName
	    {
		    get { return fileName;}
		    set { fileName = value;}
	    }

	    public string FullName
	    {
		    get { return fullName;}
		    set { fullName = value;}
	    }

	    public long FileSize
	    {
		    get { return fileSize;}
		    set { fileSize = value;}
	    }

	    public string IsServerMode
	    {
		    get { return isServerMode;}
		    set { isServerMode = value;}
	    }

	    public string GamjaKey
	    {
		    get { return gamjaKey;}
		    set { gamjaKey = value;}
	    }

        public long ReViewSize
        {
            get { return reViewSize; }
            set { reViewSize = value; }
        }

    }
}
