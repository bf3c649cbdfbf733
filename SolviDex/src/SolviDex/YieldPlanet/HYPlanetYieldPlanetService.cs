namespace SolviDex.YieldPlanet {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="XmlServices")]
    public partial class NewOrder : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Nullable<int> partnerIdField;
        
        private string codeField;
        
        private System.DateTime orderDateField;
        
        private System.DateTime arrivalField;
        
        private System.DateTime departureField;
        
        private string customerFirstNameField;
        
        private string customerNameField;
        
        private string customerEmailField;
        
        private string customerCountryCodeField;
        
        private string customerCityField;
        
        private string customerZipField;
        
        private string customerAddressField;
        
        private string customerPhoneField;
        
        private string customerCommentsField;
        
        private string ccTypeField;
        
        private string ccNumberField;
        
        private System.Nullable<System.DateTime> ccExpireDateField;
        
        private string ccCVVField;
        
        private string ccHolderNameField;
        
        private decimal totalPriceField;
        
        private string currencyField;
        
        private System.Nullable<PaymentType> paymentTypeField;
        
        private OrderStatus statusField;
        
        private string extraInfoField;
        
        private NewOrderRoom[] roomsField;
        
        private OrderAddOn[] addOnsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public System.Nullable<int> PartnerId {
            get {
                return this.partnerIdField;
            }
            set {
                this.partnerIdField = value;
                this.RaisePropertyChanged("PartnerId");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
                this.RaisePropertyChanged("Code");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public System.DateTime OrderDate {
            get {
                return this.orderDateField;
            }
            set {
                this.orderDateField = value;
                this.RaisePropertyChanged("OrderDate");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public System.DateTime Arrival {
            get {
                return this.arrivalField;
            }
            set {
                this.arrivalField = value;
                this.RaisePropertyChanged("Arrival");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public System.DateTime Departure {
            get {
                return this.departureField;
            }
            set {
                this.departureField = value;
                this.RaisePropertyChanged("Departure");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string CustomerFirstName {
            get {
                return this.customerFirstNameField;
            }
            set {
                this.customerFirstNameField = value;
                this.RaisePropertyChanged("CustomerFirstName");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string CustomerName {
            get {
                return this.customerNameField;
            }
            set {
                this.customerNameField = value;
                this.RaisePropertyChanged("CustomerName");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string CustomerEmail {
            get {
                return this.customerEmailField;
            }
            set {
                this.customerEmailField = value;
                this.RaisePropertyChanged("CustomerEmail");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string CustomerCountryCode {
            get {
                return this.customerCountryCodeField;
            }
            set {
                this.customerCountryCodeField = value;
                this.RaisePropertyChanged("CustomerCountryCode");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string CustomerCity {
            get {
                return this.customerCityField;
            }
            set {
                this.customerCityField = value;
                this.RaisePropertyChanged("CustomerCity");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string CustomerZip {
            get {
                return this.customerZipField;
            }
            set {
                this.customerZipField = value;
                this.RaisePropertyChanged("CustomerZip");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public string CustomerAddress {
            get {
                return this.customerAddressField;
            }
            set {
                this.customerAddressField = value;
                this.RaisePropertyChanged("CustomerAddress");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public string CustomerPhone {
            get {
                return this.customerPhoneField;
            }
            set {
                this.customerPhoneField = value;
                this.RaisePropertyChanged("CustomerPhone");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public string CustomerComments {
            get {
                return this.customerCommentsField;
            }
            set {
                this.customerCommentsField = value;
                this.RaisePropertyChanged("CustomerComments");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public string ccType {
            get {
                return this.ccTypeField;
            }
            set {
                this.ccTypeField = value;
                this.RaisePropertyChanged("ccType");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public string ccNumber {
            get {
                return this.ccNumberField;
            }
            set {
                this.ccNumberField = value;
                this.RaisePropertyChanged("ccNumber");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=16)]
        public System.Nullable<System.DateTime> ccExpireDate {
            get {
                return this.ccExpireDateField;
            }
            set {
                this.ccExpireDateField = value;
                this.RaisePropertyChanged("ccExpireDate");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public string ccCVV {
            get {
                return this.ccCVVField;
            }
            set {
                this.ccCVVField = value;
                this.RaisePropertyChanged("ccCVV");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public string ccHolderName {
            get {
                return this.ccHolderNameField;
            }
            set {
                this.ccHolderNameField = value;
                this.RaisePropertyChanged("ccHolderName");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=19)]
        public decimal TotalPrice {
            get {
                return this.totalPriceField;
            }
            set {
                this.totalPriceField = value;
                this.RaisePropertyChanged("TotalPrice");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=20)]
        public string Currency {
            get {
                return this.currencyField;
            }
            set {
                this.currencyField = value;
                this.RaisePropertyChanged("Currency");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=21)]
        public System.Nullable<PaymentType> PaymentType {
            get {
                return this.paymentTypeField;
            }
            set {
                this.paymentTypeField = value;
                this.RaisePropertyChanged("PaymentType");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=22)]
        public OrderStatus Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
                this.RaisePropertyChanged("Status");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=23)]
        public string ExtraInfo {
            get {
                return this.extraInfoField;
            }
            set {
                this.extraInfoField = value;
                this.RaisePropertyChanged("ExtraInfo");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=24)]
        public NewOrderRoom[] Rooms {
            get {
                return this.roomsField;
            }
            set {
                this.roomsField = value;
                this.RaisePropertyChanged("Rooms");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=25)]
        public OrderAddOn[] AddOns {
            get {
                return this.addOnsField;
            }
            set {
                this.addOnsField = value;
                this.RaisePropertyChanged("AddOns");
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

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="XmlServices")]
    public partial class InsertOrderRequest : object, System.ComponentModel.INotifyPropertyChanged {
        
        private HotelCredentials credentialsField;
        
        private PartnerCredentials partnerCredentialsField;
        
        private NewOrder orderField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public HotelCredentials Credentials {
            get {
                return this.credentialsField;
            }
            set {
                this.credentialsField = value;
                this.RaisePropertyChanged("Credentials");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public PartnerCredentials PartnerCredentials {
            get {
                return this.partnerCredentialsField;
            }
            set {
                this.partnerCredentialsField = value;
                this.RaisePropertyChanged("PartnerCredentials");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public NewOrder Order {
            get {
                return this.orderField;
            }
            set {
                this.orderField = value;
                this.RaisePropertyChanged("Order");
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

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="XmlServices")]
    public partial class IncreaseRateForSingleDateRangeResponse : object, System.ComponentModel.INotifyPropertyChanged {
        
        private ResponseStatus statusField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ResponseStatus Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
                this.RaisePropertyChanged("Status");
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

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="XmlServices")]
    public partial class IncreaseRateForSingleDateRangeRequest : object, System.ComponentModel.INotifyPropertyChanged {
        
        private HotelCredentials credentialsField;
        
        private int[] roomIdsField;
        
        private int[] ratePlanIdsField;
        
        private System.DateTime dateFromField;
        
        private System.DateTime dateTillField;
        
        private System.Nullable<bool> monField;
        
        private System.Nullable<bool> tueField;
        
        private System.Nullable<bool> wedField;
        
        private System.Nullable<bool> thuField;
        
        private System.Nullable<bool> friField;
        
        private System.Nullable<bool> satField;
        
        private System.Nullable<bool> sunField;
        
        private System.Nullable<decimal> priceDeltaField;
        
        private System.Nullable<IncreasePriceUnit> priceUnitField;
        
        private System.Nullable<short> allotmentDeltaField;
        
        private System.Nullable<int> partnerIdField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public HotelCredentials Credentials {
            get {
                return this.credentialsField;
            }
            set {
                this.credentialsField = value;
                this.RaisePropertyChanged("Credentials");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        public int[] RoomIds {
            get {
                return this.roomIdsField;
            }
            set {
                this.roomIdsField = value;
                this.RaisePropertyChanged("RoomIds");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=2)]
        public int[] RatePlanIds {
            get {
                return this.ratePlanIdsField;
            }
            set {
                this.ratePlanIdsField = value;
                this.RaisePropertyChanged("RatePlanIds");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public System.DateTime DateFrom {
            get {
                return this.dateFromField;
            }
            set {
                this.dateFromField = value;
                this.RaisePropertyChanged("DateFrom");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public System.DateTime DateTill {
            get {
                return this.dateTillField;
            }
            set {
                this.dateTillField = value;
                this.RaisePropertyChanged("DateTill");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public System.Nullable<bool> Mon {
            get {
                return this.monField;
            }
            set {
                this.monField = value;
                this.RaisePropertyChanged("Mon");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public System.Nullable<bool> Tue {
            get {
                return this.tueField;
            }
            set {
                this.tueField = value;
                this.RaisePropertyChanged("Tue");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
        public System.Nullable<bool> Wed {
            get {
                return this.wedField;
            }
            set {
                this.wedField = value;
                this.RaisePropertyChanged("Wed");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=8)]
        public System.Nullable<bool> Thu {
            get {
                return this.thuField;
            }
            set {
                this.thuField = value;
                this.RaisePropertyChanged("Thu");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=9)]
        public System.Nullable<bool> Fri {
            get {
                return this.friField;
            }
            set {
                this.friField = value;
                this.RaisePropertyChanged("Fri");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=10)]
        public System.Nullable<bool> Sat {
            get {
                return this.satField;
            }
            set {
                this.satField = value;
                this.RaisePropertyChanged("Sat");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=11)]
        public System.Nullable<bool> Sun {
            get {
                return this.sunField;
            }
            set {
                this.sunField = value;
                this.RaisePropertyChanged("Sun");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=12)]
        public System.Nullable<decimal> PriceDelta {
            get {
                return this.priceDeltaField;
            }
            set {
                this.priceDeltaField = value;
                this.RaisePropertyChanged("PriceDelta");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=13)]
        public System.Nullable<IncreasePriceUnit> PriceUnit {
            get {
                return this.priceUnitField;
            }
            set {
                this.priceUnitField = value;
                this.RaisePropertyChanged("PriceUnit");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=14)]
        public System.Nullable<short> AllotmentDelta {
            get {
                return this.allotmentDeltaField;
            }
            set {
                this.allotmentDeltaField = value;
                this.RaisePropertyChanged("AllotmentDelta");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=15)]
        public System.Nullable<int> PartnerId {
            get {
                return this.partnerIdField;
            }
            set {
                this.partnerIdField = value;
                this.RaisePropertyChanged("PartnerId");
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

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="XmlServices")]
    public partial class IncreaseRateResponse : object, System.ComponentModel.INotifyPropertyChanged {
        
        private ResponseStatus statusField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ResponseStatus Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
                this.RaisePropertyChanged("Status");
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

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="XmlServices")]
    public partial class IncreaseRateRequest : object, System.ComponentModel.INotifyPropertyChanged {
        
        private HotelCredentials credentialsField;
        
        private int roomIdField;
        
        private int ratePlanIdField;
        
        private System.DateTime dateFromField;
        
        private System.DateTime dateTillField;
        
        private System.Nullable<bool> monField;
        
        private System.Nullable<bool> tueField;
        
        private System.Nullable<bool> wedField;
        
        private System.Nullable<bool> thuField;
        
        private System.Nullable<bool> friField;
        
        private System.Nullable<bool> satField;
        
        private System.Nullable<bool> sunField;
        
        private System.Nullable<decimal> priceDeltaField;
        
        private System.Nullable<IncreasePriceUnit> priceUnitField;
        
        private System.Nullable<bool> recalculateInheritedPricesField;
        
        private System.Nullable<short> allotmentDeltaField;
        
        private System.Nullable<int> partnerIdField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public HotelCredentials Credentials {
            get {
                return this.credentialsField;
            }
            set {
                this.credentialsField = value;
                this.RaisePropertyChanged("Credentials");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int RoomId {
            get {
                return this.roomIdField;
            }
            set {
                this.roomIdField = value;
                this.RaisePropertyChanged("RoomId");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int RatePlanId {
            get {
                return this.ratePlanIdField;
            }
            set {
                this.ratePlanIdField = value;
                this.RaisePropertyChanged("RatePlanId");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public System.DateTime DateFrom {
            get {
                return this.dateFromField;
            }
            set {
                this.dateFromField = value;
                this.RaisePropertyChanged("DateFrom");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public System.DateTime DateTill {
            get {
                return this.dateTillField;
            }
            set {
                this.dateTillField = value;
                this.RaisePropertyChanged("DateTill");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public System.Nullable<bool> Mon {
            get {
                return this.monField;
            }
            set {
                this.monField = value;
                this.RaisePropertyChanged("Mon");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public System.Nullable<bool> Tue {
            get {
                return this.tueField;
            }
            set {
                this.tueField = value;
                this.RaisePropertyChanged("Tue");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
        public System.Nullable<bool> Wed {
            get {
                return this.wedField;
            }
            set {
                this.wedField = value;
                this.RaisePropertyChanged("Wed");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=8)]
        public System.Nullable<bool> Thu {
            get {
                return this.thuField;
            }
            set {
                this.thuField = value;
                this.RaisePropertyChanged("Thu");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=9)]
        public System.Nullable<bool> Fri {
            get {
                return this.friField;
            }
            set {
                this.friField = value;
                this.RaisePropertyChanged("Fri");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=10)]
        public System.Nullable<bool> Sat {
            get {
                return this.satField;
            }
            set {
                this.satField = value;
                this.RaisePropertyChanged("Sat");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=11)]
        public System.Nullable<bool> Sun {
            get {
                return this.sunField;
            }
            set {
                this.sunField = value;
                this.RaisePropertyChanged("Sun");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=12)]
        public System.Nullable<decimal> PriceDelta {
            get {
                return this.priceDeltaField;
            }
            set {
                this.priceDeltaField = value;
                this.RaisePropertyChanged("PriceDelta");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=13)]
        public System.Nullable<IncreasePriceUnit> PriceUnit {
            get {
                return this.priceUnitField;
            }
            set {
                this.priceUnitField = value;
                this.RaisePropertyChanged("PriceUnit");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=14)]
        public System.Nullable<bool> RecalculateInheritedPrices {
            get {
                return this.recalculateInheritedPricesField;
            }
            set {
                this.recalculateInheritedPricesField = value;
                this.RaisePropertyChanged("RecalculateInheritedPrices");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=15)]
        public System.Nullable<short> AllotmentDelta {
            get {
                return this.allotmentDeltaField;
            }
            set {
                this.allotmentDeltaField = value;
                this.RaisePropertyChanged("AllotmentDelta");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=16)]
        public System.Nullable<int> PartnerId {
            get {
                return this.partnerIdField;
            }
            set {
                this.partnerIdField = value;
                this.RaisePropertyChanged("PartnerId");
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
}
