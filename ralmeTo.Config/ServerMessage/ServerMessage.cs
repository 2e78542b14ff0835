/*
 * Holds serializable data objects for a purchase request, a user account and a saved login, and
 * checks whether an application update is available. UpDateCheck.IsUpdate runs a fixed sequence.
 * It downloads update.xml into a local "update" folder, reads the version number from that file
 * into UpdateVersion, and compares it part by part with AppVersion. AppVersion must be set before
 * the call. The download and the XML read share only the file path "update/update.xml", resolved
 * against the process's current directory. VersionCheck does the same comparison on two strings it
 * is given, with no network or file access.
 */
using System;

namespace ralmeTo.Config.ServerMessage
{
    /// <summary>
    /// Carries one purchase request: user credentials, coupon and item counts, sale identifiers,
    /// socket target and a free-form message.
    /// </summary>
    [Serializable]
    public class UserBuyInfo
    {
        public UserBuyInfo()
        { }

        /// <summary>
        /// String fields in this class start as "" rather than null, so reading them before
        /// assignment gives an empty string.
        /// </summary>
        private string _SaleMode = "";
        public string SaleMode
        {
            get { return _SaleMode; }
            set { _SaleMode = value; }
        }

        private string _UserID = "";
        public string UserID
        {
            get { return _UserID; }
            set { _UserID = value; }
        }

        private string _UserPwd = "";
        public string UserPwd
        {
            get { return _UserPwd; }
            set { _UserPwd = value; }
        }

        private string _NickName = "";
        public string NickName
        {
            get { return _NickName; }
            set { _NickName = value; }
        }

        /// <summary>
        /// Unlike the other strings in this class, IsFixed has no initializer, so it is null until
        /// set.
        /// </summary>
        private string _IsFixed;
        public string IsFixed
        {
            get { return _IsFixed; }
            set { _IsFixed = value; }
        }

        /// <summary>
        /// The int counters start at 0 until assigned.
        /// </summary>
        private int _TotalCash;
        public int TotalCash
        {
            get { return _TotalCash; }
            set { _TotalCash = value; }
        }

        private int _FreeCouponCnt;
        public int FreeCouponCnt
        {
            get { return _FreeCouponCnt; }
            set { _FreeCouponCnt = value; }
        }

        private int _DiscountCouponCnt;
        public int DiscountCouponCnt
        {
            get { return _DiscountCouponCnt; }
            set { _DiscountCouponCnt = value; }
        }

        private int _ItemListUpCnt;
        public int ItemListUpCnt
        {
            get { return _ItemListUpCnt; }
            set { _ItemListUpCnt = value; }
        }

        private int _ItemDateCnt;
        public int ItemDateCnt
        {
            get { return _ItemDateCnt; }
            set { _ItemDateCnt = value; }
        }

        private int _ItemColorCnt;
        public int ItemColorCnt
        {
            get { return _ItemColorCnt; }
            set { _ItemColorCnt = value; }
        }

        private int _ItemBoldCnt;
        public int ItemBoldCnt
        {
            get { return _ItemBoldCnt; }
            set { _ItemBoldCnt = value; }
        }

        private string _SaleID = "";
        public string SaleID
        {
            get { return _SaleID; }
            set { _SaleID = value; }
        }

        private int _SaleIdx;
        public int SaleIdx
        {
            get { return _SaleIdx; }
            set { _SaleIdx = value; }
        }

        /// <summary>
        /// SocketMode, ServerIp and ServerPort travel in the same object as the purchase data.
        /// </summary>
        private string _SocketMode = "";
        public string SocketMode
        {
            get { return _SocketMode; }
            set { _SocketMode = value; }
        }

        private string _ServerIp = "";
        public string ServerIp
        {
            get { return _ServerIp; }
            set { _ServerIp = value; }
        }

        private int _ServerPort;
        public int ServerPort
        {
            get { return _ServerPort; }
            set { _ServerPort = value; }
        }

        private string _Title = "";
        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }

        /// <summary>
        /// Typed as object, so any value fits. When this instance goes through a serializer that
        /// honours [Serializable], the run-time type stored here must itself be serializable, or
        /// serialization fails.
        /// </summary>
        private object _Message;
        public object Message
        {
            get { return _Message; }
            set { _Message = value; }
        }
    }

    /// <summary>
    /// User account record. No field has an initializer, so every string property is null and every
    /// int is 0 until assigned.
    /// </summary>
    [Serializable]
    public class UserInfo
    {
        private string _UserID;
        public string UserID
        {
            get { return _UserID; }
            set { _UserID = value; }
        }

        private string _UserPwd;
        public string UserPwd
        {
            get { return _UserPwd; }
            set { _UserPwd = value; }
        }

        private string _NickName;
        public string NickName
        {
            get { return _NickName; }
            set { _NickName = value; }
        }

        private string _UserName;
        public string UserName
        {
            get { return _UserName; }
            set { _UserName = value; }
        }

        private string _Email;
        public string Email
        {
            get { return _Email; }
            set { _Email = value; }
        }

        private string _IsFixed;
        public string IsFixed
        {
            get { return _IsFixed; }
            set { _IsFixed = value; }
        }

        private int _TotalCash;
        public int TotalCash
        {
            get { return _TotalCash; }
            set { _TotalCash = value; }
        }

        private int _TodayGetCash;
        public int TodayGetCash
        {
            get { return _TodayGetCash; }
            set { _TodayGetCash = value; }
        }

        private int _ItemListUpCnt;
        public int ItemListUpCnt
        {
            get { return _ItemListUpCnt; }
            set { _ItemListUpCnt = value; }
        }

        private int _ItemDateCnt;
        public int ItemDateCnt
        {
            get { return _ItemDateCnt; }
            set { _ItemDateCnt = value; }
        }

        private int _ItemColorCnt;
        public int ItemColorCnt
        {
            get { return _ItemColorCnt; }
            set { _ItemColorCnt = value; }
        }

        private int _ItemBoldCnt;
        public int ItemBoldCnt
        {
            get { return _ItemBoldCnt; }
            set { _ItemBoldCnt = value; }
        }

        private string _IsGrown;
        public string IsGrown
        {
            get { return _IsGrown; }
            set { _IsGrown = value; }
        }

        private string _UserGubun;
        public string UserGubun
        {
            get { return _UserGubun; }
            set { _UserGubun = value; }
        }

        private string _GamjaKey;
        public string GamjaKey
        {
            get { return _GamjaKey; }
            set { _GamjaKey = value; }
        }

        private string _LimitDate;
        public string LimitDate
        {
            get { return _LimitDate; }
            set { _LimitDate = value; }
        }

        private string _StartTime;
        public string StartTime
        {
            get { return _StartTime; }
            set { _StartTime = value; }
        }

        private string _EndTime;
        public string EndTime
        {
            get { return _EndTime; }
            set { _EndTime = value; }
        }

        private string _IsUse;
        public string IsUse
        {
            get { return _IsUse; }
            set { _IsUse = value; }
        }

        private string _RegDate;
        public string RegDate
        {
            get { return _RegDate; }
            set { _RegDate = value; }
        }

        private string _EditDate;
        public string EditDate
        {
            get { return _EditDate; }
            set { _EditDate = value; }
        }

        private int _FreeCouponCnt;
        public int FreeCouponCnt
        {
            get { return _FreeCouponCnt; }
            set { _FreeCouponCnt = value; }
        }

        private int _DiscountCouponCnt;
        public int DiscountCouponCnt
        {
            get { return _DiscountCouponCnt; }
            set { _DiscountCouponCnt = value; }
        }

        private int _ReceiveMessageCnt;
        public int ReceiveMessageCnt
        {
            get { return _ReceiveMessageCnt; }
            set { _ReceiveMessageCnt = value; }
        }

        private int _FriendCnt;
        public int FriendCnt
        {
            get { return _FriendCnt; }
            set { _FriendCnt = value; }
        }

        private string _Jumin;
        public string Jumin
        {
            get { return _Jumin; }
            set { _Jumin = value; }
        }

        private string _ZipCode;
        public string ZipCode
        {
            get { return _ZipCode; }
            set { _ZipCode = value; }
        }

        private string _Address1;
        public string Address1
        {
            get { return _Address1; }
            set { _Address1 = value; }
        }

        private string _Address2;
        public string Address2
        {
            get { return _Address2; }
            set { _Address2 = value; }
        }

        private int _HpHost;
        public int HpHost
        {
            get { return _HpHost; }
            set { _HpHost = value; }
        }

        private string _Hp1;
        public string Hp1
        {
            get { return _Hp1; }
            set { _Hp1 = value; }
        }

        private int _Hp2;
        public int Hp2
        {
            get { return _Hp2; }
            set { _Hp2 = value; }
        }

        private int _Hp3;
        public int Hp3
        {
            get { return _Hp3; }
            set { _Hp3 = value; }
        }

        private string _IPAddress;
        public string IPAddress
        {
            get { return _IPAddress; }
            set { _IPAddress = value; }
        }

    }

    /// <summary>
    /// Stores what a login screen collected. The only constructor takes all six values, so there is
    /// no parameterless way to create an instance.
    /// </summary>
    [Serializable]
    public class UserLogin
    {
        public UserLogin(string userID, string userPwd, bool saveID, bool savePwd, bool autoLogin, object myinfo)
        {
            this.userID = userID;
            this.userPwd = userPwd;
            this.saveID = saveID;
            this.savePwd = savePwd;
            this.autoLogin = autoLogin;
            this.myinfo = myinfo;
        }

        private string userID;
        public string UserID
        {
            get { return userID; }
            set { userID = value; }
        }

        private string userPwd;
        public string UserPwd
        {
            get { return userPwd; }
            set { userPwd = value; }
        }

        private bool saveID;
        public bool SaveID
        {
            get { return saveID; }
            set { saveID = value; }
        }

        private bool savePwd;
        public bool SavePwd
        {
            get { return savePwd; }
            set { savePwd = value; }
        }

        private bool autoLogin;
        public bool AutoLogin
        {
            get { return autoLogin; }
            set { autoLogin = value; }
        }

        /// <summary>
        /// Typed as object, so a caller reading MyInfo must cast it to whatever type was passed in.
        /// </summary>
        private object myinfo;
        public object MyInfo
        {
            get { return myinfo; }
            set { myinfo = value; }
        }

    }

    /// <summary>
    /// Update checker. It is not marked [Serializable], unlike the data classes above.
    /// </summary>
    public class UpDateCheck
    {
        public UpDateCheck()
        {
        }

        public string UpdateURL { get; set; }
        /// <summary>
        /// Local version string, for example "1.2.3". IsUpdate splits it on '.'. If it is null, the
        /// Split throws and IsUpdate returns false.
        /// </summary>
        public string AppVersion { get; set; }
        /// <summary>
        /// Filled by GetUpdateAppInfo from the downloaded XML, then compared against AppVersion.
        /// </summary>
        public string UpdateVersion { get; set; }

        /// <summary>
        /// 버젼의 유효성 체크
        /// </summary>
        /// <param name="localVersion"></param>
        /// <param name="serverVersion"></param>
        /// <returns>true (업데이트 버젼이            상위) : false(업데이트 버젼이 하위)</returns>
        public bool VersionCheck(string localVersion, string serverVersion)
        {
            // Any exception in the block, such as a null argument, a non-numeric part or a missing
            // server part, makes the method return false. False therefore means both "not newer"
            // and "could not compare".
            try
            {
                string[] localArr = localVersion.Split('.');
                string[] serverArr = serverVersion.Split('.');

                // Compares from the most significant part and stops at the first difference. For
                // "1.2.3" against "1.3.0", the parts at index 0 are equal and index 1 has 3 > 2,
                // so it returns true. If the server string has fewer parts, such as "1.2.3"
                // against "1.2", serverArr[2] throws and the catch returns false.
                for (int i = 0; i < localArr.Length; i++)
                {
                    // Int16.Parse accepts only -32768 to 32767, so a part like "40000" or "1a"
                    // throws and leads to false.
                    if (Int16.Parse(serverArr[i]) > Int16.Parse(localArr[i]))
                    {
                        return true;
                    }
                    if (Int16.Parse(serverArr[i]) < Int16.Parse(localArr[i]))
                    {
                        return false;
                    }
                }

                // A server version with more parts is newer when one of its extra parts is above
                // zero ("1.0.0.1" against "1.0.0").
                for (int i = localArr.Length; i < serverArr.Length; i++)
                {
                    if (Int16.Parse(serverArr[i]) > 0)
                    {
                        return true;
                    }
                }

                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Downloads and reads update.xml, then reports whether UpdateVersion is higher than
        /// AppVersion. Any failure returns false, including a failed download, a missing node or an
        /// unset AppVersion.
        /// </summary>
        public bool IsUpdate(string url)
        {
            try
            {
                // The file name is appended directly, so url must already end with a path
                // separator, for example a base ending in '/'.
                XmlDownLoad(url + "update.xml", "update.xml");
                GetUpdateAppInfo();

                string[] localArr = AppVersion.Split('.');
                string[] serverArr = UpdateVersion.Split('.');

                // Only as many parts as AppVersion has are compared, and extra server parts are
                // not checked here. So "1.0" against "1.0.1" returns false, where VersionCheck
                // would return true.
                for (int i = 0; i < localArr.Length; i++)
                {
                    if (Int16.Parse(serverArr[i]) > Int16.Parse(localArr[i]))
                    {
                        return true;
                    }
                    if (Int16.Parse(serverArr[i]) < Int16.Parse(localArr[i]))
                    {
                        return false;
                    }
                }

                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 업데이트 리스트 다운로드
        /// </summary>
        /// <param name="url"></param>
        /// <param name="xmlName"></param>
        private void XmlDownLoad(string url, string xmlName)
        {
            // Fetches url over HTTP and writes the response body to update\<xmlName> under the
            // current directory. Any failure is rethrown as ApplicationException after the streams
            // are closed.
            System.Net.HttpWebRequest req = (System.Net.HttpWebRequest)System.Net.HttpWebRequest.Create(url);
            System.Net.HttpWebResponse resp = null;

            System.IO.Stream stream = null;
            System.IO.FileStream writeStrm = null;

            int count = 0;
            byte[] buffer = new byte[4096];
            bool result;
            string errorString = "";

            try
            {
                resp = (System.Net.HttpWebResponse)req.GetResponse();
                stream = resp.GetResponseStream();

                // Creates the folder relative to the current working directory. If the folder
                // already exists, nothing changes.
                System.IO.Directory.CreateDirectory("update");

                // FileMode.Create replaces any earlier copy, so each check starts from a fresh
                // file.
                writeStrm = new System.IO.FileStream("update\\" + xmlName, System.IO.FileMode.Create);
                // Read returns 0 at the end of the response stream, which ends the copy. Each
                // chunk is written with the count actually read.
                while ((count = stream.Read(buffer, 0, buffer.Length - 1)) > 0)
                {
                    writeStrm.Write(buffer, 0, count);
                }

                result = true;
            }
            catch (Exception exp)
            {
                // Only the message is kept, so the exception can be thrown after the finally block
                // has released the streams and the request.
                errorString = exp.Message;
                result = false;
            }
            finally
            {
                // Closes the file first so its contents are flushed, then the network stream, then
                // aborts the request.
                if (writeStrm != null) writeStrm.Close();
                if (stream != null) stream.Close();
                if (resp != null) req.Abort();
                if (req != null) req.Abort();
            }

            if (!result)
            {
                // The new exception carries only the text, so the original exception type and
                // stack trace do not reach the caller.
                throw new ApplicationException(errorString);
            }

        }

        /// <summary>
        /// Reads the version from the file that XmlDownLoad wrote and stores it in UpdateVersion.
        /// Any problem is rethrown as ApplicationException. It can also be called on its own if
        /// update.xml is already present.
        /// </summary>
        public void GetUpdateAppInfo()
        {
            System.Xml.XmlDocument xmldoc = new System.Xml.XmlDocument();
            // With no resolver, loading does not fetch external resources such as DTDs or entities
            // referenced by the downloaded file.
            xmldoc.XmlResolver = null;

            try
            {
                // Same relative location that XmlDownLoad writes to, so both methods must run with
                // the same current directory.
                xmldoc.Load("update/update.xml");
                System.Xml.XmlNodeList xmldoclist = xmldoc.GetElementsByTagName("last_version");
                // Takes the first last_version element and its child element named version. If
                // either is missing, indexing yields null and the access throws, which the catch
                // below turns into ApplicationException.
                UpdateVersion = xmldoclist[0]["version"].InnerText;

            }
            catch (Exception ex)
            {
                // Only the message is passed on. IsUpdate catches this and returns false.
                throw new ApplicationException(ex.Message);

            }
        }
    }

}
