#pragma warning disable 1591

namespace ComplexRateService.HotelsCommunicationService {
    using System;
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="XmlServices")]
    public partial class SetRateRequest {
        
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
        
        private System.Nullable<decimal> priceField;
        
        private System.Nullable<bool> closeOutField;
        
        private System.Nullable<short> allotmentField;
        
        private System.Nullable<byte> minNightStayField;
        
        private System.Nullable<byte> maxNightStayField;
        
        private System.Nullable<byte> releaseDaysField;
        
        private System.Nullable<bool> closeToArrivalField;
        
        private System.Nullable<bool> closeToDepartureField;
        
        private System.Nullable<bool> recalculateInheritedPricesField;
        
        private System.Nullable<bool> setAllotmentForAllRatePlansField;
        
        private System.Nullable<bool> setCloseOutForAllRatePlansField;
        
        private System.Nullable<bool> setCloseToArrivalForAllRatePlansField;
        
        private System.Nullable<bool> setCloseToDepartureForAllRatePlansField;
        
        private System.Nullable<bool> setMinNightStayForAllRoomsField;
        
        private System.Nullable<bool> setMaxNightStayForAllRoomsField;
        
        private System.Nullable<bool> setReleaseDaysForAllRoomsField;
        
        private System.Nullable<int> partnerIdField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public HotelCredentials Credentials {
            get {
                return this.credentialsField;
            }
            set {
                this.credentialsField = value;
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
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=12)]
        public System.Nullable<decimal> Price {
            get {
                return this.priceField;
            }
            set {
                this.priceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=13)]
        public System.Nullable<bool> CloseOut {
            get {
                return this.closeOutField;
            }
            set {
                this.closeOutField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=14)]
        public System.Nullable<short> Allotment {
            get {
                return this.allotmentField;
            }
            set {
                this.allotmentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=15)]
        public System.Nullable<byte> MinNightStay {
            get {
                return this.minNightStayField;
            }
            set {
                this.minNightStayField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=16)]
        public System.Nullable<byte> MaxNightStay {
            get {
                return this.maxNightStayField;
            }
            set {
                this.maxNightStayField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=17)]
        public System.Nullable<byte> ReleaseDays {
            get {
                return this.releaseDaysField;
            }
            set {
                this.releaseDaysField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=18)]
        public System.Nullable<bool> CloseToArrival {
            get {
                return this.closeToArrivalField;
            }
            set {
                this.closeToArrivalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=19)]
        public System.Nullable<bool> CloseToDeparture {
            get {
                return this.closeToDepartureField;
            }
            set {
                this.closeToDepartureField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=20)]
        public System.Nullable<bool> RecalculateInheritedPrices {
            get {
                return this.recalculateInheritedPricesField;
            }
            set {
                this.recalculateInheritedPricesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=21)]
        public System.Nullable<bool> SetAllotmentForAllRatePlans {
            get {
                return this.setAllotmentForAllRatePlansField;
            }
            set {
                this.setAllotmentForAllRatePlansField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=22)]
        public System.Nullable<bool> SetCloseOutForAllRatePlans {
            get {
                return this.setCloseOutForAllRatePlansField;
            }
            set {
                this.setCloseOutForAllRatePlansField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=23)]
        public System.Nullable<bool> SetCloseToArrivalForAllRatePlans {
            get {
                return this.setCloseToArrivalForAllRatePlansField;
            }
            set {
                this.setCloseToArrivalForAllRatePlansField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=24)]
        public System.Nullable<bool> SetCloseToDepartureForAllRatePlans {
            get {
                return this.setCloseToDepartureForAllRatePlansField;
            }
            set {
                this.setCloseToDepartureForAllRatePlansField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=25)]
        public System.Nullable<bool> SetMinNightStayForAllRooms {
            get {
                return this.setMinNightStayForAllRoomsField;
            }
            set {
                this.setMinNightStayForAllRoomsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=26)]
        public System.Nullable<bool> SetMaxNightStayForAllRooms {
            get {
                return this.setMaxNightStayForAllRoomsField;
            }
            set {
                this.setMaxNightStayForAllRoomsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=27)]
        public System.Nullable<bool> SetReleaseDaysForAllRooms {
            get {
                return this.setReleaseDaysForAllRoomsField;
            }
            set {
                this.setReleaseDaysForAllRoomsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=28)]
        public System.Nullable<int> PartnerId {
            get {
                return this.partnerIdField;
            }
            set {
                this.partnerIdField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="XmlServices")]
    public partial class SetOccupancyRatesResponse {
        
        private ResponseStatus statusField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ResponseStatus Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="XmlServices")]
    public partial class SetOccupancyRatesRequest {
        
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
        
        private OccupancyPrice[] occupancyPricesField;
        
        private System.Nullable<bool> closeOutField;
        
        private System.Nullable<short> allotmentField;
        
        private System.Nullable<byte> minNightStayField;
        
        private System.Nullable<byte> maxNightStayField;
        
        private System.Nullable<byte> releaseDaysField;
        
        private System.Nullable<bool> closeToArrivalField;
        
        private System.Nullable<bool> closeToDepartureField;
        
        private System.Nullable<bool> recalculateInheritedPricesField;
        
        private System.Nullable<bool> setAllotmentForAllRatePlansField;
        
        private System.Nullable<bool> setCloseOutForAllRatePlansField;
        
        private System.Nullable<bool> setCloseToArrivalForAllRatePlansField;
        
        private System.Nullable<bool> setCloseToDepartureForAllRatePlansField;
        
        private System.Nullable<bool> setMinNightStayForAllRoomsField;
        
        private System.Nullable<bool> setMaxNightStayForAllRoomsField;
        
        private System.Nullable<bool> setReleaseDaysForAllRoomsField;
        
        private System.Nullable<int> partnerIdField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public HotelCredentials Credentials {
            get {
                return this.credentialsField;
            }
            set {
                this.credentialsField = value;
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
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=12)]
        public OccupancyPrice[] OccupancyPrices {
            get {
                return this.occupancyPricesField;
            }
            set {
                this.occupancyPricesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=13)]
        public System.Nullable<bool> CloseOut {
            get {
                return this.closeOutField;
            }
            set {
                this.closeOutField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=14)]
        public System.Nullable<short> Allotment {
            get {
                return this.allotmentField;
            }
            set {
                this.allotmentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=15)]
        public System.Nullable<byte> MinNightStay {
            get {
                return this.minNightStayField;
            }
            set {
                this.minNightStayField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=16)]
        public System.Nullable<byte> MaxNightStay {
            get {
                return this.maxNightStayField;
            }
            set {
                this.maxNightStayField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=17)]
        public System.Nullable<byte> ReleaseDays {
            get {
                return this.releaseDaysField;
            }
            set {
                this.releaseDaysField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=18)]
        public System.Nullable<bool> CloseToArrival {
            get {
                return this.closeToArrivalField;
            }
            set {
                this.closeToArrivalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=19)]
        public System.Nullable<bool> CloseToDeparture {
            get {
                return this.closeToDepartureField;
            }
            set {
                this.closeToDepartureField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=20)]
        public System.Nullable<bool> RecalculateInheritedPrices {
            get {
                return this.recalculateInheritedPricesField;
            }
            set {
                this.recalculateInheritedPricesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=21)]
        public System.Nullable<bool> SetAllotmentForAllRatePlans {
            get {
                return this.setAllotmentForAllRatePlansField;
            }
            set {
                this.setAllotmentForAllRatePlansField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=22)]
        public System.Nullable<bool> SetCloseOutForAllRatePlans {
            get {
                return this.setCloseOutForAllRatePlansField;
            }
            set {
                this.setCloseOutForAllRatePlansField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=23)]
        public System.Nullable<bool> SetCloseToArrivalForAllRatePlans {
            get {
                return this.setCloseToArrivalForAllRatePlansField;
            }
            set {
                this.setCloseToArrivalForAllRatePlansField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=24)]
        public System.Nullable<bool> SetCloseToDepartureForAllRatePlans {
            get {
                return this.setCloseToDepartureForAllRatePlansField;
            }
            set {
                this.setCloseToDepartureForAllRatePlansField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=25)]
        public System.Nullable<bool> SetMinNightStayForAllRooms {
            get {
                return this.setMinNightStayForAllRoomsField;
            }
            set {
                this.setMinNightStayForAllRoomsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=26)]
        public System.Nullable<bool> SetMaxNightStayForAllRooms {
            get {
                return this.setMaxNightStayForAllRoomsField;
            }
            set {
                this.setMaxNightStayForAllRoomsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=27)]
        public System.Nullable<bool> SetReleaseDaysForAllRooms {
            get {
                return this.setReleaseDaysForAllRoomsField;
            }
            set {
                this.setReleaseDaysForAllRoomsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=28)]
        public System.Nullable<int> PartnerId {
            get {
                return this.partnerIdField;
            }
            set {
                this.partnerIdField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="XmlServices")]
    public partial class OccupancyPrice {
        
        private byte occupancyField;
        
        private decimal priceField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public byte Occupancy {
            get {
                return this.occupancyField;
            }
            set {
                this.occupancyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public decimal Price {
            get {
                return this.priceField;
            }
            set {
                this.priceField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="XmlServices")]
    public partial class SetRateUnitState {
        
        private int unitIdField;
        
        private RateUnitProcessState rateUnitStateField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int UnitId {
            get {
                return this.unitIdField;
            }
            set {
                this.unitIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public RateUnitProcessState RateUnitState {
            get {
                return this.rateUnitStateField;
            }
            set {
                this.rateUnitStateField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="XmlServices")]
    public partial class GetMultipleRatesRequestStateResponse {
        
        private ResponseStatus statusField;
        
        private SetRateUnitState[] setRateUnitStatesField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ResponseStatus Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        public SetRateUnitState[] SetRateUnitStates {
            get {
                return this.setRateUnitStatesField;
            }
            set {
                this.setRateUnitStatesField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="XmlServices")]
    public partial class GetMultipleRatesRequestStateRequest {
        
        private UserCredentials credentialsField;
        
        private int requestIdField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public UserCredentials Credentials {
            get {
                return this.credentialsField;
            }
            set {
                this.credentialsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int RequestId {
            get {
                return this.requestIdField;
            }
            set {
                this.requestIdField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="XmlServices")]
    public partial class SetMultipleRatesResponse {
        
        private ResponseStatus statusField;
        
        private int requestIdField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ResponseStatus Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int RequestId {
            get {
                return this.requestIdField;
            }
            set {
                this.requestIdField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="XmlServices")]
    public partial class SetRateUnit {
        
        private int hotelIdField;
        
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
        
        private System.Nullable<decimal> priceField;
        
        private System.Nullable<bool> closeOutField;
        
        private System.Nullable<short> allotmentField;
        
        private System.Nullable<byte> minNightStayField;
        
        private System.Nullable<byte> maxNightStayField;
        
        private System.Nullable<byte> releaseDaysField;
        
        private System.Nullable<bool> closeToArrivalField;
        
        private System.Nullable<bool> closeToDepartureField;
        
        private System.Nullable<bool> recalculateInheritedPricesField;
        
        private int unitIdField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int HotelId {
            get {
                return this.hotelIdField;
            }
            set {
                this.hotelIdField = value;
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
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=12)]
        public System.Nullable<decimal> Price {
            get {
                return this.priceField;
            }
            set {
                this.priceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=13)]
        public System.Nullable<bool> CloseOut {
            get {
                return this.closeOutField;
            }
            set {
                this.closeOutField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=14)]
        public System.Nullable<short> Allotment {
            get {
                return this.allotmentField;
            }
            set {
                this.allotmentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=15)]
        public System.Nullable<byte> MinNightStay {
            get {
                return this.minNightStayField;
            }
            set {
                this.minNightStayField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=16)]
        public System.Nullable<byte> MaxNightStay {
            get {
                return this.maxNightStayField;
            }
            set {
                this.maxNightStayField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=17)]
        public System.Nullable<byte> ReleaseDays {
            get {
                return this.releaseDaysField;
            }
            set {
                this.releaseDaysField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=18)]
        public System.Nullable<bool> CloseToArrival {
            get {
                return this.closeToArrivalField;
            }
            set {
                this.closeToArrivalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=19)]
        public System.Nullable<bool> CloseToDeparture {
            get {
                return this.closeToDepartureField;
            }
            set {
                this.closeToDepartureField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=20)]
        public System.Nullable<bool> RecalculateInheritedPrices {
            get {
                return this.recalculateInheritedPricesField;
            }
            set {
                this.recalculateInheritedPricesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=21)]
        public int UnitId {
            get {
                return this.unitIdField;
            }
            set {
                this.unitIdField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="XmlServices")]
    public partial class SetMultipleRatesRequest {
        
        private UserCredentials credentialsField;
        
        private SetRateUnit[] ratesField;
        
        private string feedbackUrlField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public UserCredentials Credentials {
            get {
                return this.credentialsField;
            }
            set {
                this.credentialsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        public SetRateUnit[] Rates {
            get {
                return this.ratesField;
            }
            set {
                this.ratesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string FeedbackUrl {
            get {
                return this.feedbackUrlField;
            }
            set {
                this.feedbackUrlField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="XmlServices")]
    public partial class SetMultipleOccupancyRatesResponse {
        
        private ResponseStatus statusField;
        
        private int requestIdField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ResponseStatus Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int RequestId {
            get {
                return this.requestIdField;
            }
            set {
                this.requestIdField = value;
            }
        }
    }
}

#pragma warning restore 1591
