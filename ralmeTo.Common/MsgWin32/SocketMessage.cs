/*
 * Carries one request or reply between client and server. SendMode picks the Command, and the
 * other properties carry the login identity, market account settings, URLs, order keys, raw HTML,
 * an address and port, and a free-form ObjMsg payload. Every property is a plain get/set with no
 * validation, so any value, including null, passes through unchanged. CompressConfig serializes
 * the whole instance, and the receiver reads exactly what the sender set.
 */
using System;

namespace ralmeTo.Common.MsgWin32
{
    /// <summary>
    /// Serializable is required for BinaryFormatter, which writes every field, auto-property
    /// backing fields included, and matches them by name on the receiving side. Renaming or
    /// removing a property changes that shape, so both ends need the same class. An object put in
    /// ObjMsg must be serializable as well.
    /// </summary>
    [Serializable()]
    public class SocketMessage
    {
        #region Message 구성 요소
        /// <param name="T_Command, T_Message, CorpCode"></param>
        /// <returns>없음</returns>
        /// <remarks>
        /// Message를 구분하기 위한 Command, ip, html, Message 구성
        /// </remarks>
        /// 
        
        #region Command

        /// <summary>
        /// 클라이언트 에서 서버에 요청하는 Command
        /// 명령(시스템) 체크 유무
        /// </summary>
        public Command SendMode { get; set; }

        /// <summary>
        /// 클라이언트 에서 서버에 요청하는 Command
        /// 자동 등록 주기
        /// </summary>
        public string IsGubun { get; set; }

        /// <summary>
        /// 클라이언트 에서 서버에 요청하는 Command
        /// 판매/출고/클레임/문의 체크
        /// </summary>
        public string IsSellerGubun { get; set; }
        
        /// <summary>
        /// 클라이언트 에서 서버에 요청하는 Command
        /// 주문/주문비고 유무 확인
        /// </summary>
        public string IsOrderGubun { get; set; }

        /// <summary>
        /// 응답 메세지 Title
        /// </summary>
        public string ReturnTitle { get; set; }

        /// <summary>
        /// String으로 변환된 DataTable
        /// </summary>
        public string dataTable { get; set; }
        
        #endregion

        #region Login

        /// <summary>
        /// 참조 Corp_DB 이름
        /// </summary>
        public string CorpDB_nm { get; set; }
        
        /// <summary>
        /// 참조 DB 실행경로 체크
        /// </summary>
        public string pCorpDB_nm { get; set; }
        
        /// <summary>
        /// 접속 CorpCode(s)
        /// </summary>
        public string CorpCode { get; set; }
        /// <summary>
        /// UserID has no default and stays null until set.
        /// </summary>
        public string UserID { get; set; }

        /// <summary>
        /// 응용 프로그램 Key
        /// </summary>
        public string ApplicationKey { get; set; }

        /// <summary>
        /// 응용 프로그램 Text
        /// </summary>
        public string ApplicationTitle { get; set; }

        #endregion

        #region SucketNet

        #region Private field
        /// <summary>
        /// _MarketCode starts at 0, so a message that never sets MarketCode reports code 0, the
        /// default named in the MarketCode doc comment.
        /// </summary>
        private int _MarketCode = 0;
        /// <summary>
        /// The remaining backing fields start as null, and the properties below hand them out
        /// unchanged, so readers must handle null for any value the sender left unset.
        /// </summary>
        private string _MarketID = null;
        private string _MarketPwd = null;
        private string _CustNo = null;
        private string _CustKey = null;
        private string _IsMultiID = null;
        private string _ScPwd = null;
        private string _CpName = null;
        private string _EntrNo = null;
        private string _IsNaver = null;
        private string _MarketURL = null;
        private string _IsLogin = null;
        #endregion

        /// <summary>
        /// The URL properties are stored as given; nothing here checks their format or appends
        /// paths.
        /// </summary>
        public string AppUrl { get; set; }
        public string ShopUrl { get; set; }
        public string DomeUrl { get; set; }
        public string UploadUrl { get; set; }
        public string AppUpdateUrl { get; set; }
        /// <summary>
        /// CorpLevel is an int and defaults to 0 when the sender does not set it.
        /// </summary>
        public int CorpLevel { get; set; }
        public string IsAutoUpLoad { get; set; }

        /// <summary>
        /// The Arr-prefixed properties are single strings, so any list they hold must be packed by
        /// the sender and split by the receiver in the same way.
        /// </summary>
        public string CRUD { get; set; }
        public string ArrCartNo { get; set; }
        public string ArrOrderNo { get; set; }
        public string ArrCorpCode { get; set; }
        public string ArrpCorpCode { get; set; }
        public string ArrOrderCode { get; set; }
        public string ArrIDX { get; set; }
        public string IsOrderStatus { get; set; }

        public string Html { get; set; }
        public string ip { get; set; }
        /// <summary>
        /// port defaults to 0 when unset; no range check is applied.
        /// </summary>
        public int port { get; set; }
        
        /// <summary>
        /// NET아이디 종류(기본:0)
        /// 0=옥션, 
        /// 1=G마켓, 
        /// 5=인터파크, 
        /// 10=11번가, 
        /// 8=메이크샵, 
        /// 20=지마켓API, 
        /// 21=CJMall, 
        /// 22=가비아, 
        /// 31=카페24, 
        /// 41=도매매, 
        /// 42=까넷, 
        /// 43=고도몰, 
        /// 44=원스톱, 
        /// 45=오너클랜, 
        /// 47=올몰, 
        /// 48=라비, 
        /// 49=도매꾹, 
        /// 50=도매매 중국어, 
        /// 80=사방넷, 
        /// 99=온채널
        /// </summary>
        public int MarketCode 
        { 
            // Any int is accepted, including codes not in the list above; callers must handle
            // unknown codes themselves.
            get
            {
                return _MarketCode;
            } set
            {
                _MarketCode = value;
            } 
        }

        /// <summary>
        /// 인터넷 판매 사이트 로그인 종류
        /// </summary>
        public string MarketID
        {
            // Plain pass-through to _MarketID, with no trimming or checks.
            get
            {
                return _MarketID;
            }
            set
            {
                _MarketID = value;
            }
        }

        /// <summary>
        /// 인터넷 판매 사이트 로그인 종류
        /// </summary>
        public string MarketPwd
        {
            // The value is held as given and is serialized along with every other field.
            get
            {
                return _MarketPwd;
            }
            set
            {
                _MarketPwd = value;
            }
        }

        /// <summary>
        /// 65M2 고객번호
        /// 45M2 계약번호
        /// S2310 계약코드
        /// 11STC 서퍼키
        /// 99 API
        /// </summary>
        public string CustNo
        {
            // The doc comment lists several meanings keyed by market, but the property does not
            // look at MarketCode; callers must read it according to the market in use.
            get
            {
                return _CustNo;
            }
            set
            {
                _CustNo = value;
            }
        }

        /// <summary>
        /// G옥션 업체번호(Site)
        /// 65M2 고객키
        /// 45M2 SellerKey
        /// S2310 API키
        /// 11STC API키
        /// 99 채널주문코드
        /// </summary>
        public string CustKey
        {
            get
            {
                return _CustKey;
            }
            set
            {
                _CustKey = value;
            }
        }

        /// <summary>
        /// (11stc) y, n
        /// </summary>
        public string IsMultiID
        {
            // The y/n values in the doc comment are not enforced; any string or null is stored.
            get
            {
                return _IsMultiID;
            }
            set
            {
                _IsMultiID = value;
            }
        }

        /// <summary>
        /// 45M2 판매된판매자DBPW
        /// 65M2 구원 계약코드
        /// S2310 ports(사용안함)
        /// 11STC supKey 연계사
        /// 
        /// 
        /// </summary>
        public string ScPwd
        {
            get
            {
                return _ScPwd;
            }
            set
            {
                _ScPwd = value;
            }
        }

        /// <summary>
        /// 65M2 구원명
        /// S2310 판매업명
        /// 11STC site이름(사용안함)
        /// 
        /// </summary>
        public string CpName
        {
            get
            {
                return _CpName;
            }
            set
            {
                _CpName = value;
            }
        }

        /// <summary>
        /// 47AFAAA 판매자 사업자번호ID
        /// 65M2 SELLER_NO
        /// 45M2 UserCode2(Naver Shopping 확인 사항)
        /// S2310 판매업번호
        /// 11STC 판매업번호(사용안함)
        /// 
        /// </summary>
        public string EntrNo
        {
            get
            {
                return _EntrNo;
            }
            set
            {
                _EntrNo = value;
            }
        }

        /// <summary>
        /// (11번가 api)low(낮음)/high(높음)/n(idle 전환용)/y(둘다 실행/test용)확인
        /// </summary>
        public string IsNaver
        {
            // The low/high/n/y values in the doc comment are not enforced here; the raw string is
            // returned.
            get
            {
                return _IsNaver;
            }
            set
            {
                _IsNaver = value;
            }
        }

        /// <summary>
        /// G옥션 참조URL(Site)
        /// 47AFAAA premaster["URL"] 업체 URL
        /// 65M2 판매자 홈페이지
        /// 45M2 SUrl1
        /// (11번가 api)추가 판매자의 검색키
        /// 65M2 상품재고 API 오류시 재게(5) sec 이내 SleepTime(0 or blank이면 3)
        /// </summary>
        public string MarketURL
        {
            // The sleep-time rule in the doc comment, where 0 or blank means 3, is not applied by
            // this getter. For example, an empty string comes back as an empty string, so the
            // reader must apply the rule itself.
            get
            {
                return _MarketURL;
            }
            set
            {
                _MarketURL = value;
            }
        }

        /// <summary>
        /// prosite["SiteLogin"] G옥션상품 Y/N
        /// sitename : 65M2:SUPPLY_SEAL, 45M2:Mall_id
        /// 45M2 channel_MallID(Naver Shopping 확인 사항)
        /// 11STC Custom Key(사용안함)
        /// 1. 22M2:CUSTOMER_NO, 2. S2310:srvid
        /// N=마스타 계정, Y=멀티 계정
        /// </summary>
        public string IsLogin
        {
            // The N/Y meaning in the doc comment is not checked; an unset value reads as null, not
            // N.
            get
            {
                return _IsLogin;
            }
            set
            {
                _IsLogin = value;
            }
        }

        #endregion
        #endregion

        #region Object field - ObjMsg

        /// <summary>
        /// 거래처 정보 추출 메세지
        /// </summary>
        public object ObjMsg { get; set; }

        #endregion
    }
}
