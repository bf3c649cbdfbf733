namespace ExportDoFK.MelrevanCDNXL {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="icKomPAnag", Namespace="http://schemas.datacontract.org/2004/07/icWcfPosFifo")]
    public class icKomPAnag : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime DataSprField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DokPosNrField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DokTypField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IlePozField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int JPKField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string KartaPokladField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string KasaIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string KasjerIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string KntAkronimField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string KntKodPField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string KntKrajField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string KntMiastoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string KntNIPField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string KntNazwaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string KntPosIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string KntUlicaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int KorektaDoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string KrajField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int MagIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NrLotuField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PortField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UnikatNrField;
        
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
        public System.DateTime DataSpr {
            get {
                return this.DataSprField;
            }
            set {
                if ((this.DataSprField.Equals(value) != true)) {
                    this.DataSprField = value;
                    this.RaisePropertyChanged("DataSpr");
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
        public string DokTyp {
            get {
                return this.DokTypField;
            }
            set {
                if ((object.ReferenceEquals(this.DokTypField, value) != true)) {
                    this.DokTypField = value;
                    this.RaisePropertyChanged("DokTyp");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int IlePoz {
            get {
                return this.IlePozField;
            }
            set {
                if ((this.IlePozField.Equals(value) != true)) {
                    this.IlePozField = value;
                    this.RaisePropertyChanged("IlePoz");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int JPK {
            get {
                return this.JPKField;
            }
            set {
                if ((this.JPKField.Equals(value) != true)) {
                    this.JPKField = value;
                    this.RaisePropertyChanged("JPK");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string KartaPoklad {
            get {
                return this.KartaPokladField;
            }
            set {
                if ((object.ReferenceEquals(this.KartaPokladField, value) != true)) {
                    this.KartaPokladField = value;
                    this.RaisePropertyChanged("KartaPoklad");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string KasaID {
            get {
                return this.KasaIDField;
            }
            set {
                if ((object.ReferenceEquals(this.KasaIDField, value) != true)) {
                    this.KasaIDField = value;
                    this.RaisePropertyChanged("KasaID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string KasjerID {
            get {
                return this.KasjerIDField;
            }
            set {
                if ((object.ReferenceEquals(this.KasjerIDField, value) != true)) {
                    this.KasjerIDField = value;
                    this.RaisePropertyChanged("KasjerID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string KntAkronim {
            get {
                return this.KntAkronimField;
            }
            set {
                if ((object.ReferenceEquals(this.KntAkronimField, value) != true)) {
                    this.KntAkronimField = value;
                    this.RaisePropertyChanged("KntAkronim");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string KntKodP {
            get {
                return this.KntKodPField;
            }
            set {
                if ((object.ReferenceEquals(this.KntKodPField, value) != true)) {
                    this.KntKodPField = value;
                    this.RaisePropertyChanged("KntKodP");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string KntKraj {
            get {
                return this.KntKrajField;
            }
            set {
                if ((object.ReferenceEquals(this.KntKrajField, value) != true)) {
                    this.KntKrajField = value;
                    this.RaisePropertyChanged("KntKraj");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string KntMiasto {
            get {
                return this.KntMiastoField;
            }
            set {
                if ((object.ReferenceEquals(this.KntMiastoField, value) != true)) {
                    this.KntMiastoField = value;
                    this.RaisePropertyChanged("KntMiasto");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string KntNIP {
            get {
                return this.KntNIPField;
            }
            set {
                if ((object.ReferenceEquals(this.KntNIPField, value) != true)) {
                    this.KntNIPField = value;
                    this.RaisePropertyChanged("KntNIP");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string KntNazwa {
            get {
                return this.KntNazwaField;
            }
            set {
                if ((object.ReferenceEquals(this.KntNazwaField, value) != true)) {
                    this.KntNazwaField = value;
                    this.RaisePropertyChanged("KntNazwa");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string KntPosID {
            get {
                return this.KntPosIDField;
            }
            set {
                if ((object.ReferenceEquals(this.KntPosIDField, value) != true)) {
                    this.KntPosIDField = value;
                    this.RaisePropertyChanged("KntPosID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string KntUlica {
            get {
                return this.KntUlicaField;
            }
            set {
                if ((object.ReferenceEquals(this.KntUlicaField, value) != true)) {
                    this.KntUlicaField = value;
                    this.RaisePropertyChanged("KntUlica");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int KorektaDo {
            get {
                return this.KorektaDoField;
            }
            set {
                if ((this.KorektaDoField.Equals(value) != true)) {
                    this.KorektaDoField = value;
                    this.RaisePropertyChanged("KorektaDo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Kraj {
            get {
                return this.KrajField;
            }
            set {
                if ((object.ReferenceEquals(this.KrajField, value) != true)) {
                    this.KrajField = value;
                    this.RaisePropertyChanged("Kraj");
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
        public string NrLotu {
            get {
                return this.NrLotuField;
            }
            set {
                if ((object.ReferenceEquals(this.NrLotuField, value) != true)) {
                    this.NrLotuField = value;
                    this.RaisePropertyChanged("NrLotu");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Port {
            get {
                return this.PortField;
            }
            set {
                if ((object.ReferenceEquals(this.PortField, value) != true)) {
                    this.PortField = value;
                    this.RaisePropertyChanged("Port");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UnikatNr {
            get {
                return this.UnikatNrField;
            }
            set {
                if ((object.ReferenceEquals(this.UnikatNrField, value) != true)) {
                    this.UnikatNrField = value;
                    this.RaisePropertyChanged("UnikatNr");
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
