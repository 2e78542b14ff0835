/*
 * Defines the serializable login and product settings object for one market account, and a factory
 * that fills it from a database row. MarketConfig is a plain property bag with no validation;
 * SetMarketLoginConfig sets only the login-related properties, so the rest keep their field
 * defaults. ComMarketConfig serializes and compresses these instances, which is why the class
 * carries [Serializable].
 */
using System;
using System.Data;

namespace ralmeTo.Common
{
	/// <summary>
	/// Every field, the CookieContainer included, is part of the binary-serialized form; its
	/// System.Net type is one the deserialization binder admits.
	/// </summary>
	[Serializable]
	public class MarketConfig
	{
		public string CorpCode
		{
			get
			{
				return _CorpCode;
			}
			set
			{
				_CorpCode = value;
			}
		}
		
		public string IsGoodsMode
		{
			get
			{
				return _IsGoodsMode;
			}
			set
			{
				_IsGoodsMode = value;
			}
		}

		public string MarketIDX
		{
			get
			{
				return _MarketIDX;
			}
			set
			{
				_MarketIDX = value;
			}
		}

		public string MID
		{
			get
			{
				return _MID;
			}
			set
			{
				_MID = value;
			}
		}


		public string MarketID
		{
			get
			{
				return _MarketID;
			}
			set
			{
				_MarketID = value;
			}
		}

		public string MarketPwd
		{
			get
			{
				return _MarketPwd;
			}
			set
			{
				_MarketPwd = value;
			}
		}
		
		public string CustNo
		{
			get
			{
				return _CustNo;
			}
			set
			{
				_CustNo = value;
			}
		}

		public string SiteId
		{
			get
			{
				return _SiteId;
			}
			set
			{
				_SiteId = value;
			}
		}

		public string SellType
		{
			get
			{
				return _SellType;
			}
			set
			{
				_SellType = value;
			}
		}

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

		public string IsMultiID
		{
			get
			{
				return _IsMultiID;
			}
			set
			{
				_IsMultiID = value;
			}
		}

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

		public string SupplyEntrNo
		{
			get
			{
				return _SupplyEntrNo;
			}
			set
			{
				_SupplyEntrNo = value;
			}
		}

		public string IsLogin
		{
			get
			{
				return _IsLogin;
			}
			set
			{
				_IsLogin = value;
			}
		}


		public string MarketURL
		{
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
		/// Null until assigned; nothing in this class creates a container.
		/// </summary>
		public System.Net.CookieContainer Cookies
		{
			get
			{
				return _Cookies;
			}
			set
			{
				_Cookies = value;
			}
		}
		
		public string GoodsNo
		{
			get
			{
				return _GoodsNo;
			}
			set
			{
				_GoodsNo = value;
			}
		}

		public string SiteGoodsNo
		{
			get
			{
				return _SiteGoodsNo;
			}
			set
			{
				_SiteGoodsNo = value;
			}
		}

		public string ErrMsg
		{
			get
			{
				return _ErrMsg;
			}
			set
			{
				_ErrMsg = value;
			}
		}

		public string SaleEndDate
		{
			get
			{
				return _SaleEndDate;
			}
			set
			{
				_SaleEndDate = value;
			}
		}




		#region Private Variable Member
		/// <summary>
		/// Defaults differ by field: most identifiers start null, the goods, URL, supplier and
		/// message fields start empty, and IsLogin starts as "n".
		/// </summary>
		private string _CorpCode = null;
		private string _IsGoodsMode = null;
		private string _MarketIDX = null;
		private string _MID = null;
		private string _MarketID = null;
		private string _MarketPwd = null;
		private string _CustNo = null;
		private string _SiteId = null;
		private string _SellType = null;
		private string _CustKey = null;
		private string _IsMultiID = null;
		private string _ScPwd = null;
		private string _EntrNo = null;
		private string _SupplyEntrNo = "";
		private string _IsLogin = "n";
		private string _MarketURL = "";
		private System.Net.CookieContainer _Cookies = null;
		private string _GoodsNo = "";
		private string _SiteGoodsNo = "";
		private string _ErrMsg = "";
		private string _SaleEndDate = null;

		#endregion
	}


	[Serializable]
	public class SetMarketConfig
	{
        /// <summary>
        /// 오픈마켓 로그인 환경설정 값을 반환합니다.
        /// </summary>
        /// <param name="dr">DAtaRow 컬럼정보</param>
        /// <returns>로그인 개체</returns>
		public MarketConfig SetMarketLoginConfig(DataRow dr)
		{
			// Every column named here must exist in the row's table, since the DataRow indexer
			// throws for an unknown column name.
			MarketConfig mConfig = new MarketConfig();

			// The first five columns use ToString directly, which turns DBNull into an empty
			// string.
			mConfig.CorpCode = dr["CorpCode"].ToString();	//업체코드
			mConfig.MarketIDX = dr["MarketIDX"].ToString();
			mConfig.MID = dr["MID"].ToString();
			mConfig.MarketID = dr["MarketID"].ToString();	//판구입 아이디
			mConfig.MarketPwd = dr["MarketPwd"].ToString();	//판구입 비번
			// The remaining columns map DBNull to an empty string, except IsMultiID, which becomes
			// "0".
			mConfig.CustNo = dr["CustNo"] != DBNull.Value ? dr["CustNo"].ToString() : "";			//지마켓
			mConfig.CustKey = dr["CustKey"] != DBNull.Value ?dr["CustKey"].ToString() : "";			//지마켓//옥션
			mConfig.SiteId = dr["SiteId"] != DBNull.Value ? dr["SiteId"].ToString() : "";			//11번
			mConfig.SellType = dr["SellType"] != DBNull.Value ? dr["SellType"].ToString() : "";		//11번
			mConfig.IsMultiID = dr["IsMultiID"] != DBNull.Value ? dr["IsMultiID"].ToString() : "0";		//셀타에서 사용하는 MultiID
			mConfig.ScPwd = dr["ScPwd"] != DBNull.Value ? dr["ScPwd"].ToString() : "";
			mConfig.EntrNo = dr["EntrNo"] != DBNull.Value ? dr["EntrNo"].ToString() : "";


			
			// IsGoodsMode, SupplyEntrNo, IsLogin, MarketURL, Cookies, GoodsNo, SiteGoodsNo, ErrMsg
			// and SaleEndDate are not set here and keep their defaults.
			return mConfig;
		}
	}
}
