namespace SolviDex.YieldPlanet {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="XmlServices")]
    public class SetRateUnit : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int hotelIdField;
        
        private int roomIdField;
        
        private int ratePlanIdField;
        
        private System.Nullable<byte> occupancyField;
        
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
        
        private System.Nullable<byte> allotmentField;
        
        private System.Nullable<byte> minNightStayField;
        
        private System.Nullable<byte> releaseDaysField;
        
        private System.Nullable<bool> closeToArrivalField;
        
        private System.Nullable<bool> recalculateInheritedPricesField;
        
        private int unitIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int HotelId {
            get {
                return this.hotelIdField;
            }
            set {
                this.hotelIdField = value;
                this.RaisePropertyChanged("HotelId");
            }
        }
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public System.Nullable<byte> Occupancy {
            get {
                return this.occupancyField;
            }
            set {
                this.occupancyField = value;
                this.RaisePropertyChanged("Occupancy");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public System.DateTime DateFrom {
            get {
                return this.dateFromField;
            }
            set {
                this.dateFromField = value;
                this.RaisePropertyChanged("DateFrom");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public System.DateTime DateTill {
            get {
                return this.dateTillField;
            }
            set {
                this.dateTillField = value;
                this.RaisePropertyChanged("DateTill");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public System.Nullable<bool> Mon {
            get {
                return this.monField;
            }
            set {
                this.monField = value;
                this.RaisePropertyChanged("Mon");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
        public System.Nullable<bool> Tue {
            get {
                return this.tueField;
            }
            set {
                this.tueField = value;
                this.RaisePropertyChanged("Tue");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=8)]
        public System.Nullable<bool> Wed {
            get {
                return this.wedField;
            }
            set {
                this.wedField = value;
                this.RaisePropertyChanged("Wed");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=9)]
        public System.Nullable<bool> Thu {
            get {
                return this.thuField;
            }
            set {
                this.thuField = value;
                this.RaisePropertyChanged("Thu");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=10)]
        public System.Nullable<bool> Fri {
            get {
                return this.friField;
            }
            set {
                this.friField = value;
                this.RaisePropertyChanged("Fri");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=11)]
        public System.Nullable<bool> Sat {
            get {
                return this.satField;
            }
            set {
                this.satField = value;
                this.RaisePropertyChanged("Sat");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=12)]
        public System.Nullable<bool> Sun {
            get {
                return this.sunField;
            }
            set {
                this.sunField = value;
                this.RaisePropertyChanged("Sun");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=13)]
        public System.Nullable<decimal> Price {
            get {
                return this.priceField;
            }
            set {
                this.priceField = value;
                this.RaisePropertyChanged("Price");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=14)]
        public System.Nullable<bool> CloseOut {
            get {
                return this.closeOutField;
            }
            set {
                this.closeOutField = value;
                this.RaisePropertyChanged("CloseOut");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=15)]
        public System.Nullable<byte> Allotment {
            get {
                return this.allotmentField;
            }
            set {
                this.allotmentField = value;
                this.RaisePropertyChanged("Allotment");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=16)]
        public System.Nullable<byte> MinNightStay {
            get {
                return this.minNightStayField;
            }
            set {
                this.minNightStayField = value;
                this.RaisePropertyChanged("MinNightStay");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=17)]
        public System.Nullable<byte> ReleaseDays {
            get {
                return this.releaseDaysField;
            }
            set {
                this.releaseDaysField = value;
                this.RaisePropertyChanged("ReleaseDays");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=18)]
        public System.Nullable<bool> CloseToArrival {
            get {
                return this.closeToArrivalField;
            }
            set {
                this.closeToArrivalField = value;
                this.RaisePropertyChanged("CloseToArrival");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=19)]
        public System.Nullable<bool> RecalculateInheritedPrices {
            get {
                return this.recalculateInheritedPricesField;
            }
            set {
                this.recalculateInheritedPricesField = value;
                this.RaisePropertyChanged("RecalculateInheritedPrices");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=20)]
        public int UnitId {
            get {
                return this.unitIdField;
            }
            set {
                this.unitIdField = value;
                this.RaisePropertyChanged("UnitId");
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
