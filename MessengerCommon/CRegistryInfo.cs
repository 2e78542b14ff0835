/*
 * Holds client settings in memory, such as a sub name, version, save flag, upload and download
 * folders and server address. The save flag is stored as the YES or NO command words and exposed
 * as a bool through isSave. The version is taken from CCommonValue.ClientVersion when the object
 * is built.
 */
using System;

namespace MessengerCommon
{
    public class CRegistryInfo
    {
        private String strSub;
        private String strAlias;
        private String strPW;
        private String strVersion;
        private String strCheckSave;
        private String strUploadPath;
        private String strDownloadPath;
        private String strServer;

        public CRegistryInfo()
        {
            this.strSub = "";
            this.strAlias = "";
            this.strPW = "";
            // ClientVersion is copied once here, so changing it later leaves existing instances
            // unchanged.
            this.version = CCommonValue.ClientVersion;
            this.strCheckSave = "";
            // Both transfer folders default to ".", the current working directory.
            this.uploadpath = ".";
            this.strDownloadPath = ".";
            this.strServer = "";
        }
        public String sub
        {
            get { return this.strSub; }
            set { this.strSub = value; }
        }
        public String version
        {
            get { return this.strVersion; }
            set { this.strVersion = value; }
        }
        public String checksave
        {
            get { return this.strCheckSave; }
            set { this.strCheckSave = value; }
        }
        /// <summary>
        /// Only the exact text "YES" reads as true; "yes", "" or null read as false, and writing
        /// stores either YES or NO.
        /// </summary>
        public Boolean isSave
        {
            get
            {
                return (this.checksave == CCommand.YES)?true:false;
  
            }
            set
            {
                this.checksave = (value) ? CCommand.YES : CCommand.NO;
            }
        }
        public String uploadpath
        {
            get { return this.strUploadPath; }
            set 
            { 
                this.strUploadPath = value; 
            }
        }
        public String downloadpath
        {
            get { return this.strDownloadPath; }
            set { this.strDownloadPath = value; }
        }
        public  String server
        {
            get { return this.strServer; }
            set { this.strServer = value; }
        }
        public void getRegistryInfo()
        {
        }
        public void setRegistryInfo()
        {
        }
    }
}
