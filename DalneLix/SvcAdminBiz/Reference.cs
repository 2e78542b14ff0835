namespace DalneLix.SvcAdminBiz {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AdminEntity", Namespace="http://tempuri.org/")]
    [System.SerializableAttribute()]
    public partial class AdminEntity : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private bool IsReturnJsonField;
        
        private bool IsEncField;
        
        private bool IsCompressField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EncDataField;
        
        private int ItemCodeField;
        
        private int pItemCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ItemNameField;
        
        private int ItemLevelField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ItemGubunField;
        
        private int UnitPriceField;
        
        private int ItemCntField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RemarkField;
        
        private int SortField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IsStatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CRUDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CorpDB_nmField;
        
        private int PageIdxField;
        
        private int PageSizeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SearchTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SearchWordField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StartDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EndDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SortTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CorpCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ProgreamExeField;
        
        private int IdxField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RegDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DateTimeField;
        
        private int ChargePriceField;
        
        private int UsePriceField;
        
        private int ChargeTotalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UseDateField;
        
        private int StockCntField;
        
        private int DiscountField;
        
        private int TotalPriceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserPwdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MobileField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IsDefaultField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CorpPwdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CorpGubunField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CorpNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PresidentField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IsTaxTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CorpBizNoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CorpNoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SvcField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ItemField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IsSmsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PhoneField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FaxField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ZipCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Address1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Address2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EmailField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IsEmailField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string JoinDateField;
        
        private int LimitMonthField;
        
        private int SalesFeeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IsServerModeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DbIPField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DbPortField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DbIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DbPwdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ConnectionStringField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ArrItemCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ArrStockCntField;
        
        private int pMenuCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PosNoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SocketKeyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IsReqStatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UpdateDateField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool IsReturnJson {
            get {
                return this.IsReturnJsonField;
            }
            set {
                if ((this.IsReturnJsonField.Equals(value) != true)) {
                    this.IsReturnJsonField = value;
                    this.RaisePropertyChanged("IsReturnJson");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public bool IsEnc {
            get {
                return this.IsEncField;
            }
            set {
                if ((this.IsEncField.Equals(value) != true)) {
                    this.IsEncField = value;
                    this.RaisePropertyChanged("IsEnc");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public bool IsCompress {
            get {
                return this.IsCompressField;
            }
            set {
                if ((this.IsCompressField.Equals(value) != true)) {
                    this.IsCompressField = value;
                    this.RaisePropertyChanged("IsCompress");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string EncData {
            get {
                return this.EncDataField;
            }
            set {
                if ((object.ReferenceEquals(this.EncDataField, value) != true)) {
                    this.EncDataField = value;
                    this.RaisePropertyChanged("EncData");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public int ItemCode {
            get {
                return this.ItemCodeField;
            }
            set {
                if ((this.ItemCodeField.Equals(value) != true)) {
                    this.ItemCodeField = value;
                    this.RaisePropertyChanged("ItemCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public int pItemCode {
            get {
                return this.pItemCodeField;
            }
            set {
                if ((this.pItemCodeField.Equals(value) != true)) {
                    this.pItemCodeField = value;
                    this.RaisePropertyChanged("pItemCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string ItemName {
            get {
                return this.ItemNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ItemNameField, value) != true)) {
                    this.ItemNameField = value;
                    this.RaisePropertyChanged("ItemName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public int ItemLevel {
            get {
                return this.ItemLevelField;
            }
            set {
                if ((this.ItemLevelField.Equals(value) != true)) {
                    this.ItemLevelField = value;
                    this.RaisePropertyChanged("ItemLevel");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public string ItemGubun {
            get {
                return this.ItemGubunField;
            }
            set {
                if ((object.ReferenceEquals(this.ItemGubunField, value) != true)) {
                    this.ItemGubunField = value;
                    this.RaisePropertyChanged("ItemGubun");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public int UnitPrice {
            get {
                return this.UnitPriceField;
            }
            set {
                if ((this.UnitPriceField.Equals(value) != true)) {
                    this.UnitPriceField = value;
                    this.RaisePropertyChanged("UnitPrice");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
        public int ItemCnt {
            get {
                return this.ItemCntField;
            }
            set {
                if ((this.ItemCntField.Equals(value) != true)) {
                    this.ItemCntField = value;
                    this.RaisePropertyChanged("ItemCnt");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=11)]
        public string Remark {
            get {
                return this.RemarkField;
            }
            set {
                if ((object.ReferenceEquals(this.RemarkField, value) != true)) {
                    this.RemarkField = value;
                    this.RaisePropertyChanged("Remark");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=12)]
        public int Sort {
            get {
                return this.SortField;
            }
            set {
                if ((this.SortField.Equals(value) != true)) {
                    this.SortField = value;
                    this.RaisePropertyChanged("Sort");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=13)]
        public string IsStatus {
            get {
                return this.IsStatusField;
            }
            set {
                if ((object.ReferenceEquals(this.IsStatusField, value) != true)) {
                    this.IsStatusField = value;
                    this.RaisePropertyChanged("IsStatus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=14)]
        public string CRUD {
            get {
                return this.CRUDField;
            }
            set {
                if ((object.ReferenceEquals(this.CRUDField, value) != true)) {
                    this.CRUDField = value;
                    this.RaisePropertyChanged("CRUD");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=15)]
        public string CorpDB_nm {
            get {
                return this.CorpDB_nmField;
            }
            set {
                if ((object.ReferenceEquals(this.CorpDB_nmField, value) != true)) {
                    this.CorpDB_nmField = value;
                    this.RaisePropertyChanged("CorpDB_nm");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=16)]
        public int PageIdx {
            get {
                return this.PageIdxField;
            }
            set {
                if ((this.PageIdxField.Equals(value) != true)) {
                    this.PageIdxField = value;
                    this.RaisePropertyChanged("PageIdx");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=17)]
        public int PageSize {
            get {
                return this.PageSizeField;
            }
            set {
                if ((this.PageSizeField.Equals(value) != true)) {
                    this.PageSizeField = value;
                    this.RaisePropertyChanged("PageSize");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=18)]
        public string SearchType {
            get {
                return this.SearchTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.SearchTypeField, value) != true)) {
                    this.SearchTypeField = value;
                    this.RaisePropertyChanged("SearchType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=19)]
        public string SearchWord {
            get {
                return this.SearchWordField;
            }
            set {
                if ((object.ReferenceEquals(this.SearchWordField, value) != true)) {
                    this.SearchWordField = value;
                    this.RaisePropertyChanged("SearchWord");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=20)]
        public string StartDate {
            get {
                return this.StartDateField;
            }
            set {
                if ((object.ReferenceEquals(this.StartDateField, value) != true)) {
                    this.StartDateField = value;
                    this.RaisePropertyChanged("StartDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=21)]
        public string EndDate {
            get {
                return this.EndDateField;
            }
            set {
                if ((object.ReferenceEquals(this.EndDateField, value) != true)) {
                    this.EndDateField = value;
                    this.RaisePropertyChanged("EndDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=22)]
        public string SortType {
            get {
                return this.SortTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.SortTypeField, value) != true)) {
                    this.SortTypeField = value;
                    this.RaisePropertyChanged("SortType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=23)]
        public string CorpCode {
            get {
                return this.CorpCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.CorpCodeField, value) != true)) {
                    this.CorpCodeField = value;
                    this.RaisePropertyChanged("CorpCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=24)]
        public string ProgreamExe {
            get {
                return this.ProgreamExeField;
            }
            set {
                if ((object.ReferenceEquals(this.ProgreamExeField, value) != true)) {
                    this.ProgreamExeField = value;
                    this.RaisePropertyChanged("ProgreamExe");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=25)]
        public int Idx {
            get {
                return this.IdxField;
            }
            set {
                if ((this.IdxField.Equals(value) != true)) {
                    this.IdxField = value;
                    this.RaisePropertyChanged("Idx");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=26)]
        public string RegDate {
            get {
                return this.RegDateField;
            }
            set {
                if ((object.ReferenceEquals(this.RegDateField, value) != true)) {
                    this.RegDateField = value;
                    this.RaisePropertyChanged("RegDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=27)]
        public string DateTime {
            get {
                return this.DateTimeField;
            }
            set {
                if ((object.ReferenceEquals(this.DateTimeField, value) != true)) {
                    this.DateTimeField = value;
                    this.RaisePropertyChanged("DateTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=28)]
        public int ChargePrice {
            get {
                return this.ChargePriceField;
            }
            set {
                if ((this.ChargePriceField.Equals(value) != true)) {
                    this.ChargePriceField = value;
                    this.RaisePropertyChanged("ChargePrice");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=29)]
        public int UsePrice {
            get {
                return this.UsePriceField;
            }
            set {
                if ((this.UsePriceField.Equals(value) != true)) {
                    this.UsePriceField = value;
                    this.RaisePropertyChanged("UsePrice");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=30)]
        public int ChargeTotal {
            get {
                return this.ChargeTotalField;
            }
            set {
                if ((this.ChargeTotalField.Equals(value) != true)) {
                    this.ChargeTotalField = value;
                    this.RaisePropertyChanged("ChargeTotal");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=31)]
        public string UseDate {
            get {
                return this.UseDateField;
            }
            set {
                if ((object.ReferenceEquals(this.UseDateField, value) != true)) {
                    this.UseDateField = value;
                    this.RaisePropertyChanged("UseDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=32)]
        public int StockCnt {
            get {
                return this.StockCntField;
            }
            set {
                if ((this.StockCntField.Equals(value) != true)) {
                    this.StockCntField = value;
                    this.RaisePropertyChanged("StockCnt");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=33)]
        public int Discount {
            get {
                return this.DiscountField;
            }
            set {
                if ((this.DiscountField.Equals(value) != true)) {
                    this.DiscountField = value;
                    this.RaisePropertyChanged("Discount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=34)]
        public int TotalPrice {
            get {
                return this.TotalPriceField;
            }
            set {
                if ((this.TotalPriceField.Equals(value) != true)) {
                    this.TotalPriceField = value;
                    this.RaisePropertyChanged("TotalPrice");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=35)]
        public string UserID {
            get {
                return this.UserIDField;
            }
            set {
                if ((object.ReferenceEquals(this.UserIDField, value) != true)) {
                    this.UserIDField = value;
                    this.RaisePropertyChanged("UserID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=36)]
        public string UserPwd {
            get {
                return this.UserPwdField;
            }
            set {
                if ((object.ReferenceEquals(this.UserPwdField, value) != true)) {
                    this.UserPwdField = value;
                    this.RaisePropertyChanged("UserPwd");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=37)]
        public string UserName {
            get {
                return this.UserNameField;
            }
            set {
                if ((object.ReferenceEquals(this.UserNameField, value) != true)) {
                    this.UserNameField = value;
                    this.RaisePropertyChanged("UserName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=38)]
        public string Mobile {
            get {
                return this.MobileField;
            }
            set {
                if ((object.ReferenceEquals(this.MobileField, value) != true)) {
                    this.MobileField = value;
                    this.RaisePropertyChanged("Mobile");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=39)]
        public string IsDefault {
            get {
                return this.IsDefaultField;
            }
            set {
                if ((object.ReferenceEquals(this.IsDefaultField, value) != true)) {
                    this.IsDefaultField = value;
                    this.RaisePropertyChanged("IsDefault");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=40)]
        public string CorpPwd {
            get {
                return this.CorpPwdField;
            }
            set {
                if ((object.ReferenceEquals(this.CorpPwdField, value) != true)) {
                    this.CorpPwdField = value;
                    this.RaisePropertyChanged("CorpPwd");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=41)]
        public string CorpGubun {
            get {
                return this.CorpGubunField;
            }
            set {
                if ((object.ReferenceEquals(this.CorpGubunField, value) != true)) {
                    this.CorpGubunField = value;
                    this.RaisePropertyChanged("CorpGubun");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=42)]
        public string CorpName {
            get {
                return this.CorpNameField;
            }
            set {
                if ((object.ReferenceEquals(this.CorpNameField, value) != true)) {
                    this.CorpNameField = value;
                    this.RaisePropertyChanged("CorpName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=43)]
        public string President {
            get {
                return this.PresidentField;
            }
            set {
                if ((object.ReferenceEquals(this.PresidentField, value) != true)) {
                    this.PresidentField = value;
                    this.RaisePropertyChanged("President");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=44)]
        public string IsTaxType {
            get {
                return this.IsTaxTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.IsTaxTypeField, value) != true)) {
                    this.IsTaxTypeField = value;
                    this.RaisePropertyChanged("IsTaxType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=45)]
        public string CorpBizNo {
            get {
                return this.CorpBizNoField;
            }
            set {
                if ((object.ReferenceEquals(this.CorpBizNoField, value) != true)) {
                    this.CorpBizNoField = value;
                    this.RaisePropertyChanged("CorpBizNo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=46)]
        public string CorpNo {
            get {
                return this.CorpNoField;
            }
            set {
                if ((object.ReferenceEquals(this.CorpNoField, value) != true)) {
                    this.CorpNoField = value;
                    this.RaisePropertyChanged("CorpNo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=47)]
        public string Svc {
            get {
                return this.SvcField;
            }
            set {
                if ((object.ReferenceEquals(this.SvcField, value) != true)) {
                    this.SvcField = value;
                    this.RaisePropertyChanged("Svc");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=48)]
        public string Item {
            get {
                return this.ItemField;
            }
            set {
                if ((object.ReferenceEquals(this.ItemField, value) != true)) {
                    this.ItemField = value;
                    this.RaisePropertyChanged("Item");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=49)]
        public string IsSms {
            get {
                return this.IsSmsField;
            }
            set {
                if ((object.ReferenceEquals(this.IsSmsField, value) != true)) {
                    this.IsSmsField = value;
                    this.RaisePropertyChanged("IsSms");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=50)]
        public string Phone {
            get {
                return this.PhoneField;
            }
            set {
                if ((object.ReferenceEquals(this.PhoneField, value) != true)) {
                    this.PhoneField = value;
                    this.RaisePropertyChanged("Phone");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=51)]
        public string Fax {
            get {
                return this.FaxField;
            }
            set {
                if ((object.ReferenceEquals(this.FaxField, value) != true)) {
                    this.FaxField = value;
                    this.RaisePropertyChanged("Fax");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=52)]
        public string ZipCode {
            get {
                return this.ZipCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.ZipCodeField, value) != true)) {
                    this.ZipCodeField = value;
                    this.RaisePropertyChanged("ZipCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=53)]
        public string Address1 {
            get {
                return this.Address1Field;
            }
            set {
                if ((object.ReferenceEquals(this.Address1Field, value) != true)) {
                    this.Address1Field = value;
                    this.RaisePropertyChanged("Address1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=54)]
        public string Address2 {
            get {
                return this.Address2Field;
            }
            set {
                if ((object.ReferenceEquals(this.Address2Field, value) != true)) {
                    this.Address2Field = value;
                    this.RaisePropertyChanged("Address2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=55)]
        public string Email {
            get {
                return this.EmailField;
            }
            set {
                if ((object.ReferenceEquals(this.EmailField, value) != true)) {
                    this.EmailField = value;
                    this.RaisePropertyChanged("Email");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=56)]
        public string IsEmail {
            get {
                return this.IsEmailField;
            }
            set {
                if ((object.ReferenceEquals(this.IsEmailField, value) != true)) {
                    this.IsEmailField = value;
                    this.RaisePropertyChanged("IsEmail");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=57)]
        public string JoinDate {
            get {
                return this.JoinDateField;
            }
            set {
                if ((object.ReferenceEquals(this.JoinDateField, value) != true)) {
                    this.JoinDateField = value;
                    this.RaisePropertyChanged("JoinDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=58)]
        public int LimitMonth {
            get {
                return this.LimitMonthField;
            }
            set {
                if ((this.LimitMonthField.Equals(value) != true)) {
                    this.LimitMonthField = value;
                    this.RaisePropertyChanged("LimitMonth");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=59)]
        public int SalesFee {
            get {
                return this.SalesFeeField;
            }
            set {
                if ((this.SalesFeeField.Equals(value) != true)) {
                    this.SalesFeeField = value;
                    this.RaisePropertyChanged("SalesFee");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=60)]
        public string IsServerMode {
            get {
                return this.IsServerModeField;
            }
            set {
                if ((object.ReferenceEquals(this.IsServerModeField, value) != true)) {
                    this.IsServerModeField = value;
                    this.RaisePropertyChanged("IsServerMode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=61)]
        public string DbIP {
            get {
                return this.DbIPField;
            }
            set {
                if ((object.ReferenceEquals(this.DbIPField, value) != true)) {
                    this.DbIPField = value;
                    this.RaisePropertyChanged("DbIP");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=62)]
        public string DbPort {
            get {
                return this.DbPortField;
            }
            set {
                if ((object.ReferenceEquals(this.DbPortField, value) != true)) {
                    this.DbPortField = value;
                    this.RaisePropertyChanged("DbPort");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=63)]
        public string DbID {
            get {
                return this.DbIDField;
            }
            set {
                if ((object.ReferenceEquals(this.DbIDField, value) != true)) {
                    this.DbIDField = value;
                    this.RaisePropertyChanged("DbID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=64)]
        public string DbPwd {
            get {
                return this.DbPwdField;
            }
            set {
                if ((object.ReferenceEquals(this.DbPwdField, value) != true)) {
                    this.DbPwdField = value;
                    this.RaisePropertyChanged("DbPwd");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=65)]
        public string ConnectionString {
            get {
                return this.ConnectionStringField;
            }
            set {
                if ((object.ReferenceEquals(this.ConnectionStringField, value) != true)) {
                    this.ConnectionStringField = value;
                    this.RaisePropertyChanged("ConnectionString");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=66)]
        public string ArrItemCode {
            get {
                return this.ArrItemCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.ArrItemCodeField, value) != true)) {
                    this.ArrItemCodeField = value;
                    this.RaisePropertyChanged("ArrItemCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=67)]
        public string ArrStockCnt {
            get {
                return this.ArrStockCntField;
            }
            set {
                if ((object.ReferenceEquals(this.ArrStockCntField, value) != true)) {
                    this.ArrStockCntField = value;
                    this.RaisePropertyChanged("ArrStockCnt");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=68)]
        public int pMenuCode {
            get {
                return this.pMenuCodeField;
            }
            set {
                if ((this.pMenuCodeField.Equals(value) != true)) {
                    this.pMenuCodeField = value;
                    this.RaisePropertyChanged("pMenuCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=69)]
        public string StCode {
            get {
                return this.StCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.StCodeField, value) != true)) {
                    this.StCodeField = value;
                    this.RaisePropertyChanged("StCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=70)]
        public string PosNo {
            get {
                return this.PosNoField;
            }
            set {
                if ((object.ReferenceEquals(this.PosNoField, value) != true)) {
                    this.PosNoField = value;
                    this.RaisePropertyChanged("PosNo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=71)]
        public string SocketKey {
            get {
                return this.SocketKeyField;
            }
            set {
                if ((object.ReferenceEquals(this.SocketKeyField, value) != true)) {
                    this.SocketKeyField = value;
                    this.RaisePropertyChanged("SocketKey");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=72)]
        public string IsReqStatus {
            get {
                return this.IsReqStatusField;
            }
            set {
                if ((object.ReferenceEquals(this.IsReqStatusField, value) != true)) {
                    this.IsReqStatusField = value;
                    this.RaisePropertyChanged("IsReqStatus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=73)]
        public string UpdateDate {
            get {
                return this.UpdateDateField;
            }
            set {
                if ((object.ReferenceEquals(this.UpdateDateField, value) != true)) {
                    this.UpdateDateField = value;
                    this.RaisePropertyChanged("UpdateDate");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CorpRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Corp", Namespace="http://tempuri.org/", Order=0)]
        public DalneLix.SvcAdminBiz.CorpRequestBody Body;
        
        public CorpRequest() {
        }
        
        public CorpRequest(DalneLix.SvcAdminBiz.CorpRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class CorpRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public DalneLix.SvcAdminBiz.AdminEntity ent;
        
        public CorpRequestBody() {
        }
        
        public CorpRequestBody(DalneLix.SvcAdminBiz.AdminEntity ent) {
            this.ent = ent;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CorpResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CorpResponse", Namespace="http://tempuri.org/", Order=0)]
        public DalneLix.SvcAdminBiz.CorpResponseBody Body;
        
        public CorpResponse() {
        }
        
        public CorpResponse(DalneLix.SvcAdminBiz.CorpResponseBody Body) {
            this.Body = Body;
        }
    }
[System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class CorpResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string CorpResult;
        
        public CorpResponseBody() {
        }
        
        public CorpResponseBody(string CorpResult) {
            this.CorpResult = CorpResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CorpForWebRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CorpForWeb", Namespace="http://tempuri.org/", Order=0)]
        public DalneLix.SvcAdminBiz.CorpForWebRequestBody Body;
        
        public CorpForWebRequest() {
        }
        
        public CorpForWebRequest(DalneLix.SvcAdminBiz.CorpForWebRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class CorpForWebRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public DalneLix.SvcAdminBiz.AdminEntity ent;
        
        public CorpForWebRequestBody() {
        }
        
        public CorpForWebRequestBody(DalneLix.SvcAdminBiz.AdminEntity ent) {
            this.ent = ent;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CorpForWebResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CorpForWebResponse", Namespace="http://tempuri.org/", Order=0)]
        public DalneLix.SvcAdminBiz.CorpForWebResponseBody Body;
        
        public CorpForWebResponse() {
        }
        
        public CorpForWebResponse(DalneLix.SvcAdminBiz.CorpForWebResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class CorpForWebResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string CorpForWebResult;
        
        public CorpForWebResponseBody() {
        }
        
        public CorpForWebResponseBody(string CorpForWebResult) {
            this.CorpForWebResult = CorpForWebResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Corp_UpdateVersionRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Corp_UpdateVersion", Namespace="http://tempuri.org/", Order=0)]
        public DalneLix.SvcAdminBiz.Corp_UpdateVersionRequestBody Body;
        
        public Corp_UpdateVersionRequest() {
        }
        
        public Corp_UpdateVersionRequest(DalneLix.SvcAdminBiz.Corp_UpdateVersionRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class Corp_UpdateVersionRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public DalneLix.SvcAdminBiz.AdminEntity ent;
        
        public Corp_UpdateVersionRequestBody() {
        }
        
        public Corp_UpdateVersionRequestBody(DalneLix.SvcAdminBiz.AdminEntity ent) {
            this.ent = ent;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Corp_UpdateVersionResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Corp_UpdateVersionResponse", Namespace="http://tempuri.org/", Order=0)]
        public DalneLix.SvcAdminBiz.Corp_UpdateVersionResponseBody Body;
        
        public Corp_UpdateVersionResponse() {
        }
        
        public Corp_UpdateVersionResponse(DalneLix.SvcAdminBiz.Corp_UpdateVersionResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class Corp_UpdateVersionResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Corp_UpdateVersionResult;
        
        public Corp_UpdateVersionResponseBody() {
        }
        
        public Corp_UpdateVersionResponseBody(string Corp_UpdateVersionResult) {
            this.Corp_UpdateVersionResult = Corp_UpdateVersionResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class AdminLoginRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="AdminLogin", Namespace="http://tempuri.org/", Order=0)]
        public DalneLix.SvcAdminBiz.AdminLoginRequestBody Body;
        
        public AdminLoginRequest() {
        }
        
        public AdminLoginRequest(DalneLix.SvcAdminBiz.AdminLoginRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class AdminLoginRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public DalneLix.SvcAdminBiz.AdminEntity ent;
        
        public AdminLoginRequestBody() {
        }
        
        public AdminLoginRequestBody(DalneLix.SvcAdminBiz.AdminEntity ent) {
            this.ent = ent;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class AdminLoginResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="AdminLoginResponse", Namespace="http://tempuri.org/", Order=0)]
        public DalneLix.SvcAdminBiz.AdminLoginResponseBody Body;
        
        public AdminLoginResponse() {
        }
        
        public AdminLoginResponse(DalneLix.SvcAdminBiz.AdminLoginResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class AdminLoginResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string AdminLoginResult;
        
        public AdminLoginResponseBody() {
        }
        
        public AdminLoginResponseBody(string AdminLoginResult) {
            this.AdminLoginResult = AdminLoginResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Menu_ListRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Menu_List", Namespace="http://tempuri.org/", Order=0)]
        public DalneLix.SvcAdminBiz.Menu_ListRequestBody Body;
        
        public Menu_ListRequest() {
        }
        
        public Menu_ListRequest(DalneLix.SvcAdminBiz.Menu_ListRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class Menu_ListRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public DalneLix.SvcAdminBiz.AdminEntity ent;
        
        public Menu_ListRequestBody() {
        }
        
        public Menu_ListRequestBody(DalneLix.SvcAdminBiz.AdminEntity ent) {
            this.ent = ent;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Menu_ListResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Menu_ListResponse", Namespace="http://tempuri.org/", Order=0)]
        public DalneLix.SvcAdminBiz.Menu_ListResponseBody Body;
        
        public Menu_ListResponse() {
        }
        
        public Menu_ListResponse(DalneLix.SvcAdminBiz.Menu_ListResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class Menu_ListResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Menu_ListResult;
        
        public Menu_ListResponseBody() {
        }
        
        public Menu_ListResponseBody(string Menu_ListResult) {
            this.Menu_ListResult = Menu_ListResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface SvcAdminBizSoapChannel : DalneLix.SvcAdminBiz.SvcAdminBizSoap, System.ServiceModel.IClientChannel {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class SvcAdminBizSoapClient : System.ServiceModel.ClientBase<DalneLix.SvcAdminBiz.SvcAdminBizSoap>, DalneLix.SvcAdminBiz.SvcAdminBizSoap {
        
        public SvcAdminBizSoapClient() {
        }
        
        public SvcAdminBizSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public SvcAdminBizSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SvcAdminBizSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SvcAdminBizSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DalneLix.SvcAdminBiz.CorpResponse DalneLix.SvcAdminBiz.SvcAdminBizSoap.Corp(DalneLix.SvcAdminBiz.CorpRequest request) {
            return base.Channel.Corp(request);
        }
        
        public string Corp(DalneLix.SvcAdminBiz.AdminEntity ent) {
            DalneLix.SvcAdminBiz.CorpRequest inValue = new DalneLix.SvcAdminBiz.CorpRequest();
            inValue.Body = new DalneLix.SvcAdminBiz.CorpRequestBody();
            inValue.Body.ent = ent;
            DalneLix.SvcAdminBiz.CorpResponse retVal = ((DalneLix.SvcAdminBiz.SvcAdminBizSoap)(this)).Corp(inValue);
            return retVal.Body.CorpResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<DalneLix.SvcAdminBiz.CorpResponse> DalneLix.SvcAdminBiz.SvcAdminBizSoap.CorpAsync(DalneLix.SvcAdminBiz.CorpRequest request) {
            return base.Channel.CorpAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DalneLix.SvcAdminBiz.CorpForWebResponse DalneLix.SvcAdminBiz.SvcAdminBizSoap.CorpForWeb(DalneLix.SvcAdminBiz.CorpForWebRequest request) {
            return base.Channel.CorpForWeb(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<DalneLix.SvcAdminBiz.CorpForWebResponse> DalneLix.SvcAdminBiz.SvcAdminBizSoap.CorpForWebAsync(DalneLix.SvcAdminBiz.CorpForWebRequest request) {
            return base.Channel.CorpForWebAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DalneLix.SvcAdminBiz.Corp_UpdateVersionResponse DalneLix.SvcAdminBiz.SvcAdminBizSoap.Corp_UpdateVersion(DalneLix.SvcAdminBiz.Corp_UpdateVersionRequest request) {
            return base.Channel.Corp_UpdateVersion(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<DalneLix.SvcAdminBiz.Corp_UpdateVersionResponse> DalneLix.SvcAdminBiz.SvcAdminBizSoap.Corp_UpdateVersionAsync(DalneLix.SvcAdminBiz.Corp_UpdateVersionRequest request) {
            return base.Channel.Corp_UpdateVersionAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DalneLix.SvcAdminBiz.AdminLoginResponse DalneLix.SvcAdminBiz.SvcAdminBizSoap.AdminLogin(DalneLix.SvcAdminBiz.AdminLoginRequest request) {
            return base.Channel.AdminLogin(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<DalneLix.SvcAdminBiz.AdminLoginResponse> DalneLix.SvcAdminBiz.SvcAdminBizSoap.AdminLoginAsync(DalneLix.SvcAdminBiz.AdminLoginRequest request) {
            return base.Channel.AdminLoginAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DalneLix.SvcAdminBiz.Menu_ListResponse DalneLix.SvcAdminBiz.SvcAdminBizSoap.Menu_List(DalneLix.SvcAdminBiz.Menu_ListRequest request) {
            return base.Channel.Menu_List(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<DalneLix.SvcAdminBiz.Menu_ListResponse> DalneLix.SvcAdminBiz.SvcAdminBizSoap.Menu_ListAsync(DalneLix.SvcAdminBiz.Menu_ListRequest request) {
            return base.Channel.Menu_ListAsync(request);
        }
    }
}
