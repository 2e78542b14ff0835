/*
 * Holds one sale record of a piece of content as a plain bag of values: seller, buyer, content and
 * coupon indexes, money amounts, dates, flags, and a file name and size. Every property only
 * stores and returns its backing field, so nothing here checks, derives or links values. Unlike
 * most message classes here, it has no Serializable attribute, so the BinaryFormatter used by
 * ServiceCommon would refuse to write it.
 */
namespace ralmeTo.Config.ServerMessage
{
    public class BusinessContentInfo
    {
        /// <summary>
        /// The operation code is a string the class never inspects, so sender and receiver must
        /// agree on its values.
        /// </summary>
        private string _CRUD;
        private int _BusinessIdx;
        private string _SaleUserID;
        /// <summary>
        /// The money amounts are stored separately, and TotalSaleCash is not computed from
        /// SaleCash, TotalDiscount or DiscountPercent here, so whoever fills the object must keep
        /// them consistent.
        /// </summary>
        private int _SaleCash;
        private int _TotalDiscount;
        private int _TotalAccount;
        private int _TotalSaleCash;
        /// <summary>
        /// IsUse, IsValuation and IsMode are strings rather than bools, so their encoding is
        /// whatever the caller sets; a new instance leaves them null.
        /// </summary>
        private string _IsUse;
        /// <summary>
        /// Dates are strings with no enforced format.
        /// </summary>
        private string _BuyDate;
        private string _DownLimitDate;
        private string _UserID;
        private int _ContentIdx;
        private int _FreeCouponIdx;
        private int _DiscountCouponIdx;
        private int _DiscountPercent;
        private string _IsValuation;
        private string _IsMode;
        private string _FileName;
        private long _FileSize;
        public string CRUD
        {
            get { return _CRUD; }
            set { _CRUD = value; }
        }
        public int BusinessIdx
        {
            get { return _BusinessIdx; }
            set { _BusinessIdx = value; }
        }

        public string SaleUserID
        {
            get { return _SaleUserID; }
            set { _SaleUserID = value; }
        }
        public int SaleCash
        {
            get { return _SaleCash; }
            set { _SaleCash = value; }
        }
        public int TotalDiscount
        {
            get { return _TotalDiscount; }
            set { _TotalDiscount = value; }
        }
        public int TotalAccount
        {
            get { return _TotalAccount; }
            set { _TotalAccount = value; }
        }
        public int TotalSaleCash
        {
            get { return _TotalSaleCash; }
            set { _TotalSaleCash = value; }
        }
        public string IsUse
        {
            get { return _IsUse;}
            set {_IsUse = value;}
        }
        public string BuyDate
        {
            get { return _BuyDate; }
            set { _BuyDate = value; }
        }
        public string DownLimitDate
        {
            get { return _DownLimitDate; }
            set { _DownLimitDate = value; }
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
        public int FreeCouponIdx
        {
            get { return _FreeCouponIdx; }
            set { _FreeCouponIdx = value; }
        }
        public int DiscountCouponIdx
        {
            get { return _DiscountCouponIdx; }
            set { _DiscountCouponIdx = value; }
        }
        public int DiscountPercent
        {
            get { return _DiscountPercent; }
            set { _DiscountPercent = value; }
        }
        public string IsValuation
        {
            get { return _IsValuation; }
            set { _IsValuation = value; }
        }
        public string IsMode
        {
            get { return _IsMode; }
            set { _IsMode = value; }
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
    }
}
