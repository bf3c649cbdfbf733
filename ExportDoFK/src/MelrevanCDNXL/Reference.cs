namespace ExportDoFK.MelrevanCDNXL {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="tabPOSelem", Namespace="http://schemas.datacontract.org/2004/07/icWcfPosFifo")]
    [System.SerializableAttribute()]
    public partial class tabPOSelem : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int Pos_IDField;
        
        [System.Runtime.Serialization.OptionalField()]
        private decimal Pos_IloscField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int Pos_KasaIDField;
        
        [System.Runtime.Serialization.OptionalField()]
        private decimal Pos_KosztField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int Pos_PonIDField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int Pos_PozycjaField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int Pos_RozpisaneField;
        
        [System.Runtime.Serialization.OptionalField()]
        private decimal Pos_StawkaVatField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int Pos_TwrIdField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string Pos_TwrKodField;
        
        [System.Runtime.Serialization.OptionalField()]
        private decimal Pos_WartoscField;
        
        [System.Runtime.Serialization.OptionalField()]
        private decimal Pos_WartoscNettoField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int Pos_XLLpField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int Pos_XLNumerField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Pos_ID {
            get {
                return this.Pos_IDField;
            }
            set {
                if ((this.Pos_IDField.Equals(value) != true)) {
                    this.Pos_IDField = value;
                    this.RaisePropertyChanged("Pos_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Pos_Ilosc {
            get {
                return this.Pos_IloscField;
            }
            set {
                if ((this.Pos_IloscField.Equals(value) != true)) {
                    this.Pos_IloscField = value;
                    this.RaisePropertyChanged("Pos_Ilosc");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Pos_KasaID {
            get {
                return this.Pos_KasaIDField;
            }
            set {
                if ((this.Pos_KasaIDField.Equals(value) != true)) {
                    this.Pos_KasaIDField = value;
                    this.RaisePropertyChanged("Pos_KasaID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Pos_Koszt {
            get {
                return this.Pos_KosztField;
            }
            set {
                if ((this.Pos_KosztField.Equals(value) != true)) {
                    this.Pos_KosztField = value;
                    this.RaisePropertyChanged("Pos_Koszt");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Pos_PonID {
            get {
                return this.Pos_PonIDField;
            }
            set {
                if ((this.Pos_PonIDField.Equals(value) != true)) {
                    this.Pos_PonIDField = value;
                    this.RaisePropertyChanged("Pos_PonID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Pos_Pozycja {
            get {
                return this.Pos_PozycjaField;
            }
            set {
                if ((this.Pos_PozycjaField.Equals(value) != true)) {
                    this.Pos_PozycjaField = value;
                    this.RaisePropertyChanged("Pos_Pozycja");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Pos_Rozpisane {
            get {
                return this.Pos_RozpisaneField;
            }
            set {
                if ((this.Pos_RozpisaneField.Equals(value) != true)) {
                    this.Pos_RozpisaneField = value;
                    this.RaisePropertyChanged("Pos_Rozpisane");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Pos_StawkaVat {
            get {
                return this.Pos_StawkaVatField;
            }
            set {
                if ((this.Pos_StawkaVatField.Equals(value) != true)) {
                    this.Pos_StawkaVatField = value;
                    this.RaisePropertyChanged("Pos_StawkaVat");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Pos_TwrId {
            get {
                return this.Pos_TwrIdField;
            }
            set {
                if ((this.Pos_TwrIdField.Equals(value) != true)) {
                    this.Pos_TwrIdField = value;
                    this.RaisePropertyChanged("Pos_TwrId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Pos_TwrKod {
            get {
                return this.Pos_TwrKodField;
            }
            set {
                if ((object.ReferenceEquals(this.Pos_TwrKodField, value) != true)) {
                    this.Pos_TwrKodField = value;
                    this.RaisePropertyChanged("Pos_TwrKod");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Pos_Wartosc {
            get {
                return this.Pos_WartoscField;
            }
            set {
                if ((this.Pos_WartoscField.Equals(value) != true)) {
                    this.Pos_WartoscField = value;
                    this.RaisePropertyChanged("Pos_Wartosc");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Pos_WartoscNetto {
            get {
                return this.Pos_WartoscNettoField;
            }
            set {
                if ((this.Pos_WartoscNettoField.Equals(value) != true)) {
                    this.Pos_WartoscNettoField = value;
                    this.RaisePropertyChanged("Pos_WartoscNetto");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Pos_XLLp {
            get {
                return this.Pos_XLLpField;
            }
            set {
                if ((this.Pos_XLLpField.Equals(value) != true)) {
                    this.Pos_XLLpField = value;
                    this.RaisePropertyChanged("Pos_XLLp");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Pos_XLNumer {
            get {
                return this.Pos_XLNumerField;
            }
            set {
                if ((this.Pos_XLNumerField.Equals(value) != true)) {
                    this.Pos_XLNumerField = value;
                    this.RaisePropertyChanged("Pos_XLNumer");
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="icKomMAGnag", Namespace="http://schemas.datacontract.org/2004/07/icWcfPosFifo")]
    [System.SerializableAttribute()]
    public partial class icKomMAGnag : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.DateTime DataObrField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string DokPosNrField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string DokumentZrodlowyField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string DostawcaField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int IlePozycjiField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int MagIDField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string SeriaField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string TypField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime DataObr {
            get {
                return this.DataObrField;
            }
            set {
                if ((this.DataObrField.Equals(value) != true)) {
                    this.DataObrField = value;
                    this.RaisePropertyChanged("DataObr");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DokPosNr {
            get {
                return this.DokPosNrField;
            }
            set {
                if ((object.ReferenceEquals(this.DokPosNrField, value) != true)) {
                    this.DokPosNrField = value;
                    this.RaisePropertyChanged("DokPosNr");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DokumentZrodlowy {
            get {
                return this.DokumentZrodlowyField;
            }
            set {
                if ((object.ReferenceEquals(this.DokumentZrodlowyField, value) != true)) {
                    this.DokumentZrodlowyField = value;
                    this.RaisePropertyChanged("DokumentZrodlowy");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Dostawca {
            get {
                return this.DostawcaField;
            }
            set {
                if ((object.ReferenceEquals(this.DostawcaField, value) != true)) {
                    this.DostawcaField = value;
                    this.RaisePropertyChanged("Dostawca");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int IlePozycji {
            get {
                return this.IlePozycjiField;
            }
            set {
                if ((this.IlePozycjiField.Equals(value) != true)) {
                    this.IlePozycjiField = value;
                    this.RaisePropertyChanged("IlePozycji");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int MagID {
            get {
                return this.MagIDField;
            }
            set {
                if ((this.MagIDField.Equals(value) != true)) {
                    this.MagIDField = value;
                    this.RaisePropertyChanged("MagID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Seria {
            get {
                return this.SeriaField;
            }
            set {
                if ((object.ReferenceEquals(this.SeriaField, value) != true)) {
                    this.SeriaField = value;
                    this.RaisePropertyChanged("Seria");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Typ {
            get {
                return this.TypField;
            }
            set {
                if ((object.ReferenceEquals(this.TypField, value) != true)) {
                    this.TypField = value;
                    this.RaisePropertyChanged("Typ");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="icKomMAGnagRes", Namespace="http://schemas.datacontract.org/2004/07/icWcfPosFifo")]
    [System.SerializableAttribute()]
    public partial class icKomMAGnagRes : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int IDnagField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int PozPrzekazanoField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int PozZarejestrowanoField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int IDnag {
            get {
                return this.IDnagField;
            }
            set {
                if ((this.IDnagField.Equals(value) != true)) {
                    this.IDnagField = value;
                    this.RaisePropertyChanged("IDnag");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PozPrzekazano {
            get {
                return this.PozPrzekazanoField;
            }
            set {
                if ((this.PozPrzekazanoField.Equals(value) != true)) {
                    this.PozPrzekazanoField = value;
                    this.RaisePropertyChanged("PozPrzekazano");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PozZarejestrowano {
            get {
                return this.PozZarejestrowanoField;
            }
            set {
                if ((this.PozZarejestrowanoField.Equals(value) != true)) {
                    this.PozZarejestrowanoField = value;
                    this.RaisePropertyChanged("PozZarejestrowano");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="icKomMAGelem", Namespace="http://schemas.datacontract.org/2004/07/icWcfPosFifo")]
    [System.SerializableAttribute()]
    public partial class icKomMAGelem : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.DateTime DataObrField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string DokPosNrField;
        
        [System.Runtime.Serialization.OptionalField()]
        private decimal IloscField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int MagIDField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int PozycjaField;
        
        [System.Runtime.Serialization.OptionalField()]
        private decimal StawkaVatField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string TwrKodField;
        
        [System.Runtime.Serialization.OptionalField()]
        private decimal WartoscField;
        
        [System.Runtime.Serialization.OptionalField()]
        private decimal WartoscBField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime DataObr {
            get {
                return this.DataObrField;
            }
            set {
                if ((this.DataObrField.Equals(value) != true)) {
                    this.DataObrField = value;
                    this.RaisePropertyChanged("DataObr");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DokPosNr {
            get {
                return this.DokPosNrField;
            }
            set {
                if ((object.ReferenceEquals(this.DokPosNrField, value) != true)) {
                    this.DokPosNrField = value;
                    this.RaisePropertyChanged("DokPosNr");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Ilosc {
            get {
                return this.IloscField;
            }
            set {
                if ((this.IloscField.Equals(value) != true)) {
                    this.IloscField = value;
                    this.RaisePropertyChanged("Ilosc");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int MagID {
            get {
                return this.MagIDField;
            }
            set {
                if ((this.MagIDField.Equals(value) != true)) {
                    this.MagIDField = value;
                    this.RaisePropertyChanged("MagID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Pozycja {
            get {
                return this.PozycjaField;
            }
            set {
                if ((this.PozycjaField.Equals(value) != true)) {
                    this.PozycjaField = value;
                    this.RaisePropertyChanged("Pozycja");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal StawkaVat {
            get {
                return this.StawkaVatField;
            }
            set {
                if ((this.StawkaVatField.Equals(value) != true)) {
                    this.StawkaVatField = value;
                    this.RaisePropertyChanged("StawkaVat");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TwrKod {
            get {
                return this.TwrKodField;
            }
            set {
                if ((object.ReferenceEquals(this.TwrKodField, value) != true)) {
                    this.TwrKodField = value;
                    this.RaisePropertyChanged("TwrKod");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Wartosc {
            get {
                return this.WartoscField;
            }
            set {
                if ((this.WartoscField.Equals(value) != true)) {
                    this.WartoscField = value;
                    this.RaisePropertyChanged("Wartosc");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal WartoscB {
            get {
                return this.WartoscBField;
            }
            set {
                if ((this.WartoscBField.Equals(value) != true)) {
                    this.WartoscBField = value;
                    this.RaisePropertyChanged("WartoscB");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="icKomMAGelemRes", Namespace="http://schemas.datacontract.org/2004/07/icWcfPosFifo")]
    [System.SerializableAttribute()]
    public partial class icKomMAGelemRes : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int IDnagField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int IDpozField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int PozycjaField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int IDnag {
            get {
                return this.IDnagField;
            }
            set {
                if ((this.IDnagField.Equals(value) != true)) {
                    this.IDnagField = value;
                    this.RaisePropertyChanged("IDnag");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int IDpoz {
            get {
                return this.IDpozField;
            }
            set {
                if ((this.IDpozField.Equals(value) != true)) {
                    this.IDpozField = value;
                    this.RaisePropertyChanged("IDpoz");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Pozycja {
            get {
                return this.PozycjaField;
            }
            set {
                if ((this.PozycjaField.Equals(value) != true)) {
                    this.PozycjaField = value;
                    this.RaisePropertyChanged("Pozycja");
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
}
