/*
 * Carries one messenger command as a set of string fields and converts it to and from JSON with
 * Newtonsoft.Json. Load fills the fields from JSON text. If the text is empty or cannot be parsed,
 * Load marks the command as ERROR instead. MakeCommand, and ToString through it, produce the
 * outgoing JSON. The message body is kept Base64-encoded in strMsg, so msg and bytes encode on set
 * and decode on get rather than holding plain values.
 */
using System;
using Newtonsoft.Json;

namespace MessengerCommon
{
    public class CCommand
    {
        /// <summary>
        /// Command and sub-command names shared by both sides; they are static fields, not
        /// constants, so any code can reassign them and every later comparison against them changes
        /// too.
        /// </summary>
        public static string LOGIN = "login";
        public static string LOGOUT = "logout";
        public static string NOTICE = "notice";
        public static string MEMO = "memo";
        public static string FRIEND = "friend";
        public static string CHAT = "chat";
        public static string FILE = "file";
        public static string REMOTEHELP = "remotehelp";
        public static string ERROR = "error";
        public static string OVERLAPLOGIN = "overlaplogin";
        public static string NOOP = "noop";
        public static string UPDATE = "update";
        public static string MESSAGE = "message";
        public static string REGISTER = "register";
        public static string GROUP = "group";
        public static string SELF = "self";
        public static string LIST = "list";
        public static string CHANGE = "change";
        public static string INSERT = "insert";
        public static string VIEW = "view";
        public static string COUNT = "count";
        /// <summary>
        /// Answer and role words in upper case; comparisons against them are exact, e.g.
        /// CRegistryInfo.isSave tests for YES.
        /// </summary>
        public static string OK = "OK";
        public static string NO = "NO";
        public static string YES = "YES";
        public static string END = "END";
        public static string SERVER = "SERVER";
        public static string CLIENT = "CLIENT";
        public static string SEND = "SEND";
        public static string RECEIVE = "RECEIVE";
        public static string RESTART = "RESTART";
        
        protected String strProc="";
        protected String strSub = "";
        public CCommand()
        {
        }
        public CCommand(String json)
        {
            this.Load(json);
        }
        /// <summary>
        /// Deserializes into a temporary instance and copies its fields over this one, so a
        /// property missing from the JSON ends up as the temporary's empty-string default, not this
        /// object's earlier value.
        /// </summary>
        public void Load(String json)
        {
            // Null or empty input never reaches the parser; the command becomes ERROR with a fixed
            // error text in msg.
            if (json == null || json.Length < 1)
            {
                this.strProc = CCommand.ERROR;
                this.msg = "명령어의 해석이 불가능합니다.";
                return;
            }
            try
            {
                // The parsed copy keeps its message in encoded form in strMsg, which is copied
                // across directly so it is not encoded twice.
                CCommand c = JsonConvert.DeserializeObject<CCommand>(json);
                this.strProc = c.proc;
                this.strSub = c.sub;
                this.strState = c.state;
                this.strCorpCode = c.CorpCode;
                this.strStCode = c.StCode;
                this.strPosNo = c.PosNo;
                this.strKey = c.key;
                this.strIsLogin = c.IsLogin;
                this.strIP = c.ip;
                this.strMsg = c.strMsg;
            }catch(Exception e1)
            {
                // Any parse failure turns this into an ERROR command whose msg holds the exception
                // text followed by the raw input, so the received text can be logged.
                this.strProc = CCommand.ERROR;
                this.msg = e1.ToString()+json;
            }

        }
        public void Close()
        {
        }
        public String proc
        {
            get { return this.strProc; }
            set { this.strProc = value; }
        }
        public String sub
        {
            get { return this.strSub; }
            set { this.strSub = value; }
        }
        protected String strState = "";
        public String state
        {
            get { return this.strState; }
            set { this.strState = value; }
        }
        protected String strCorpCode = "";
        public String CorpCode
        {
            get { return this.strCorpCode; }
            set { this.strCorpCode = value; }
        }
        protected String strStCode = "";
        public String StCode
        {
            get { return this.strStCode; }
            set { this.strStCode = value; }
        }
        protected String strPosNo = "";
        public String PosNo
        {
            get { return this.strPosNo; }
            set { this.strPosNo = value; }
        }
        protected String strKey = "";
        public String key
        {
            get { return this.strKey; }
            set { this.strKey = value; }
        }
        protected String strIP = "";
        public String IsLogin
        {
            get { return this.strIsLogin; }
            set { this.strIsLogin = value; }
        }
        protected String strIsLogin = "";
        public String ip
        {
            get { return this.strIP; }
            set { this.strIP = value; }
        }
        protected String strMsg = "";
        protected String strDemo = "";
        /// <summary>
        /// Stores the UTF-16 bytes as Base64, so "A" becomes bytes 41 00 and is kept as "QQA=";
        /// reading decodes it back, and empty text stays empty.
        /// </summary>
        public String msg
        {
            get {
                return CFunction.DecodeBase64U(this.strMsg); 
            }
            set { this.strMsg = CFunction.EncodeBase64U(value); }
        }
        /// <summary>
        /// Shares strMsg with msg, so setting one replaces the other; reading bytes after msg was
        /// set returns that text's UTF-16 bytes.
        /// </summary>
        public byte[] bytes
        {
            get
            {
                return CFunction.DecodeBase64B(this.strMsg);
            }
            set { this.strMsg = CFunction.EncodeBase64B(value); }
        }
        /// <summary>
        /// Returning the JSON means logging or concatenating a command yields its wire form.
        /// </summary>
        public override String ToString()
        {
            return this.MakeCommand();
        }
        /// <summary>
        /// Copies proc, the three codes, key, the login flag, ip and the encoded message into a
        /// fresh instance and serializes that; sub and state are not copied, so they are written
        /// with the fresh instance's empty defaults.
        /// </summary>
        public String MakeCommand()
        {
            CCommand _rtn = new CCommand();
            _rtn.strProc = this.strProc;
            _rtn.strCorpCode = this.strCorpCode;
            _rtn.strStCode = this.strStCode;
            _rtn.strPosNo = this.strPosNo;
            _rtn.strKey = this.strKey;
            _rtn.strIsLogin = this.strIsLogin;
            _rtn.strIP = this.strIP;
            _rtn.strMsg = this.strMsg;

            return JsonConvert.SerializeObject(_rtn);
        }
    }
}
