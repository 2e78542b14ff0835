/*
 * Describes one terminal identified by a corporation code, a store code and a POS number, plus its
 * login flag, state and IP. Values arrive either as separate strings or from a CCommand. Each Set
 * rebuilds key from the three codes, so key matches them right after a Set. Changing one code
 * through its property does not update key.
 */
using System;

namespace MessengerCommon
{
    public class CUserInfo
    {
        protected String strSub = "";
        protected String strCorpCode = "";
        protected String strStCode = "";
        protected String strPosNo = "";
        protected String strConApp = "";
        protected String strKey = "";
        protected String strIP = "";
        protected String strMsg = "";
        protected String strState = "";
        protected String strIsLogin = "";

        public CUserInfo()
        {
            this.Clear();
        }
        public CUserInfo(CCommand command)
        {
            this.Set(command);
        }
        public CUserInfo(String corpcode, String stcode, String posno, String islogin, String status, String ip)
        {
            this.Set(corpcode, stcode, posno,islogin, status, ip);
        }
        /// <summary>
        /// The command's own key is not used; key is recomputed from its codes.
        /// </summary>
        public void Set(CCommand command)
        {
            this.Set(command.CorpCode, command.StCode, command.PosNo, command.IsLogin, command.state,command.ip);
        }
        public void Set(String corpcode, String stcode, String posno, String islogin, String state,String ip)
        {
            this.CorpCode = corpcode;
            this.StCode = stcode;
            this.PosNo = posno;
            // Joins the codes with underscores: "C01", "S02" and "3" give "C01_S02_3", and a null
            // part becomes empty, as in "C01__3".
            this.key = String.Format("{0}_{1}_{2}", corpcode, stcode, posno);
            this.state = state;
            this.islogin = islogin;
            this.ip = ip;
        }
        public void Clear()
        {
            this.strCorpCode = "";
            this.strStCode = "";
            this.strConApp = "";
            this.strKey = "";
            this.strIsLogin = CCommand.NO;
            this.strIP = "0.0.0.0";
        }
        /// <summary>
        /// Setting a code here does not rebuild key; call Set to keep the two consistent.
        /// </summary>
        public String CorpCode
        {
            get { return this.strCorpCode; }
            set { this.strCorpCode = value; }
        }
        public String StCode
        {
            get { return this.strStCode; }
            set { this.strStCode = value; }
        }
        public String PosNo
        {
            get { return this.strPosNo; }
            set { this.strPosNo = value; }
        }
        public String key
        {
            get { return this.strKey; }
            set { this.strKey = value; }
        }
        public String state
        {
            get { return this.strState; }
            set { this.strState = value; }
        }
        public String islogin
        {
            get { return this.strIsLogin; }
            set { this.strIsLogin = value; }
        }
        public String ip
        {
            get { return this.strIP; }
            set { this.strIP = value; }
        }
    }
}
