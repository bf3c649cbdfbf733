namespace Zestawienia.DataSety {
    
    
    public partial class DSRachunek : global::System.Data.DataSet {
        
        private fnDSL_LinijkiOtwartegoRachunkuBezStornDataTable tablefnDSL_LinijkiOtwartegoRachunkuBezStorn;
        
        private fnDSL_LinijkiOtwartegoRachunkuWystornowaneDataTable tablefnDSL_LinijkiOtwartegoRachunkuWystornowane;
        
        private fnDSR_ListaFormPlatnosciRachunkuDataTable tablefnDSR_ListaFormPlatnosciRachunku;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public DSRachunek() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public fnDSL_LinijkiOtwartegoRachunkuBezStornDataTable fnDSL_LinijkiOtwartegoRachunkuBezStorn {
            get {
                return this.tablefnDSL_LinijkiOtwartegoRachunkuBezStorn;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public fnDSL_LinijkiOtwartegoRachunkuWystornowaneDataTable fnDSL_LinijkiOtwartegoRachunkuWystornowane {
            get {
                return this.tablefnDSL_LinijkiOtwartegoRachunkuWystornowane;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public fnDSR_ListaFormPlatnosciRachunkuDataTable fnDSR_ListaFormPlatnosciRachunku {
            get {
                return this.tablefnDSR_ListaFormPlatnosciRachunku;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitClass() {
            this.DataSetName = "DSRachunek";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/DSRachunek.xsd";
            this.EnforceConstraints = true;
            this.tablefnDSL_LinijkiOtwartegoRachunkuBezStorn = new fnDSL_LinijkiOtwartegoRachunkuBezStornDataTable();
            base.Tables.Add(this.tablefnDSL_LinijkiOtwartegoRachunkuBezStorn);
            this.tablefnDSL_LinijkiOtwartegoRachunkuWystornowane = new fnDSL_LinijkiOtwartegoRachunkuWystornowaneDataTable();
            base.Tables.Add(this.tablefnDSL_LinijkiOtwartegoRachunkuWystornowane);
            this.tablefnDSR_ListaFormPlatnosciRachunku = new fnDSR_ListaFormPlatnosciRachunkuDataTable();
            base.Tables.Add(this.tablefnDSR_ListaFormPlatnosciRachunku);
        }
        
        public partial class fnDSL_LinijkiOtwartegoRachunkuBezStornDataTable : global::System.Data.TypedTableBase<fnDSL_LinijkiOtwartegoRachunkuBezStornRow> {
            
            private global::System.Data.DataColumn columnDSL_DSRID;
            
            private global::System.Data.DataColumn columnDSL_ID;
            
            private global::System.Data.DataColumn columnDSL_DSLIDPowiazana;
            
            private global::System.Data.DataColumn columnDSL_NrPozycji;
            
            private global::System.Data.DataColumn columnDSL_KolejnoscPodawania;
            
            private global::System.Data.DataColumn columnDSL_NrGoscia;
            
            private global::System.Data.DataColumn columnDSL_Ilosc;
            
            private global::System.Data.DataColumn columnDSL_Zawartosc;
            
            private global::System.Data.DataColumn columnART_CzySprzedazNaMinuty;
            
            private global::System.Data.DataColumn columnJMZ;
            
            private global::System.Data.DataColumn columnDSL_ARTID;
            
            private global::System.Data.DataColumn columnART_Nr;
            
            private global::System.Data.DataColumn columnART_Skrot;
            
            private global::System.Data.DataColumn columnART_Nazwa;
            
            private global::System.Data.DataColumn columnART_ARRID;
            
            private global::System.Data.DataColumn columnDSL_CenaSprzedazyBrutto;
            
            private global::System.Data.DataColumn columnDSL_CenaNominalnaBrutto;
            
            private global::System.Data.DataColumn columnDSL_FRBID;
            
            private global::System.Data.DataColumn columnFRB_Nazwa;
            
            private global::System.Data.DataColumn columnDSL_ProcentRabatu;
            
            private global::System.Data.DataColumn columnDSL_Opis;
            
            private global::System.Data.DataColumn columnART_CzyZastrzezonyWSprzedazy;
            
            private global::System.Data.DataColumn columnDSL_InformacjeDoKuchni;
            
            private global::System.Data.DataColumn columnDSL_IloscCzesciDzielona;
            
            private global::System.Data.DataColumn columnDSL_IloscCzesciKrojona;
            
            private global::System.Data.DataColumn columnDSL_IloscTalerzy;
            
            private global::System.Data.DataColumn columnDSL_RENID;
            
            private global::System.Data.DataColumn columnDSL_DataOperacji;
            
            private global::System.Data.DataColumn columnDSL_DataZamowienia;
            
            private global::System.Data.DataColumn columnDSL_DataPrzygotowania;
            
            private global::System.Data.DataColumn columnDSL_OPRID;
            
            private global::System.Data.DataColumn columnOPR_Imie;
            
            private global::System.Data.DataColumn columnOPR_Nazwisko;
            
            private global::System.Data.DataColumn columnDSL_DLTID;
            
            private global::System.Data.DataColumn columnDSL_DLSID;
            
            private global::System.Data.DataColumn columnJMS;
            
            private global::System.Data.DataColumn columnDSL_CenaBonowaniaBrutto;
            
            private global::System.Data.DataColumn columnDSL_KwotaFP1;
            
            private global::System.Data.DataColumn columnDSL_KwotaFP2;
            
            private global::System.Data.DataColumn columnDSL_CzyKwotaFP1PobranaZKarty;
            
            private global::System.Data.DataColumn columnDSL_CzyKwotaFP2PobranaZKarty;
            
            private global::System.Data.DataColumn columnDSL_FPLID1;
            
            private global::System.Data.DataColumn columnDSL_FPLID2;
            
            private global::System.Data.DataColumn columnDSL_KwotaFP1WWalucie;
            
            private global::System.Data.DataColumn columnDSL_KwotaFP2WWalucie;
            
            private global::System.Data.DataColumn columnDSL_WALIDKwotyFP1;
            
            private global::System.Data.DataColumn columnDSL_WALIDKwotyFP2;
            
            private global::System.Data.DataColumn columnDSL_VATProcent;
            
            private global::System.Data.DataColumn columnDSL_VATSymbol;
            
            private global::System.Data.DataColumn columnART_PKWIU;
            
            private global::System.Data.DataColumn columnDSL_IDAutoryzacjiFP1;
            
            private global::System.Data.DataColumn columnDSL_IDAutoryzacjiFP2;
            
            private global::System.Data.DataColumn columnCTL_Skrot;
            
            private global::System.Data.DataColumn columnDSL_PRNIDWymaganie;
            
            private global::System.Data.DataColumn columnDSL_PRNIDNagroda;
            
            private global::System.Data.DataColumn columnDSL_CTLID;
            
            private global::System.Data.DataColumn columnDSL_CzyWydanieGratisu;
            
            private global::System.Data.DataColumn columnART_PunktyMinus;
            
            private global::System.Data.DataColumn columnART_PunktyPlus;
            
            private global::System.Data.DataColumn columnDSL_DSLID2StopienPowiazania;
            
            private global::System.Data.DataColumn columnCechaP;
            
            private global::System.Data.DataColumn columnCechaR;
            
            private global::System.Data.DataColumn columnCechaK;
            
            private global::System.Data.DataColumn columnCzyZaliczka;
            
            private global::System.Data.DataColumn columnCzyWykorzystana;
            
            private global::System.Data.DataColumn columnDSSID;
            
            private global::System.Data.DataColumn columnDSRIDZaliczki;
            
            private global::System.Data.DataColumn columnTS;
            
            public event fnDSL_LinijkiOtwartegoRachunkuBezStornRowChangeEventHandler fnDSL_LinijkiOtwartegoRachunkuBezStornRowChanging;
            
            public event fnDSL_LinijkiOtwartegoRachunkuBezStornRowChangeEventHandler fnDSL_LinijkiOtwartegoRachunkuBezStornRowChanged;
            
            public event fnDSL_LinijkiOtwartegoRachunkuBezStornRowChangeEventHandler fnDSL_LinijkiOtwartegoRachunkuBezStornRowDeleting;
            
            public event fnDSL_LinijkiOtwartegoRachunkuBezStornRowChangeEventHandler fnDSL_LinijkiOtwartegoRachunkuBezStornRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public fnDSL_LinijkiOtwartegoRachunkuBezStornDataTable() {
                this.TableName = "fnDSL_LinijkiOtwartegoRachunkuBezStorn";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn DSL_DSRIDColumn {
                get {
                    return this.columnDSL_DSRID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn DSL_IDColumn {
                get {
                    return this.columnDSL_ID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn ART_PunktyPlusColumn {
                get {
                    return this.columnART_PunktyPlus;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn ART_PunktyMinusColumn {
                get {
                    return this.columnART_PunktyMinus;
                }
            }
        }
        
        public partial class fnDSL_LinijkiOtwartegoRachunkuBezStornRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public short ART_PunktyPlus {
                get {
                    return ((short)(this[this.tablefnDSL_LinijkiOtwartegoRachunkuBezStorn.ART_PunktyPlusColumn]));
                }
                set {
                    this[this.tablefnDSL_LinijkiOtwartegoRachunkuBezStorn.ART_PunktyPlusColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public short ART_PunktyMinus {
                get {
                    return ((short)(this[this.tablefnDSL_LinijkiOtwartegoRachunkuBezStorn.ART_PunktyMinusColumn]));
                }
                set {
                    this[this.tablefnDSL_LinijkiOtwartegoRachunkuBezStorn.ART_PunktyMinusColumn] = value;
                }
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public delegate void fnDSL_LinijkiOtwartegoRachunkuBezStornRowChangeEventHandler(object sender, fnDSL_LinijkiOtwartegoRachunkuBezStornRowChangeEvent e);
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public class fnDSL_LinijkiOtwartegoRachunkuBezStornRowChangeEvent : global::System.EventArgs {
            
            private fnDSL_LinijkiOtwartegoRachunkuBezStornRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public fnDSL_LinijkiOtwartegoRachunkuBezStornRowChangeEvent(fnDSL_LinijkiOtwartegoRachunkuBezStornRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public fnDSL_LinijkiOtwartegoRachunkuBezStornRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        public partial class fnDSL_LinijkiOtwartegoRachunkuWystornowaneDataTable : global::System.Data.TypedTableBase<fnDSL_LinijkiOtwartegoRachunkuWystornowaneRow> {
            
            public event fnDSL_LinijkiOtwartegoRachunkuWystornowaneRowChangeEventHandler fnDSL_LinijkiOtwartegoRachunkuWystornowaneRowChanging;
            
            public event fnDSL_LinijkiOtwartegoRachunkuWystornowaneRowChangeEventHandler fnDSL_LinijkiOtwartegoRachunkuWystornowaneRowChanged;
            
            public event fnDSL_LinijkiOtwartegoRachunkuWystornowaneRowChangeEventHandler fnDSL_LinijkiOtwartegoRachunkuWystornowaneRowDeleting;
            
            public event fnDSL_LinijkiOtwartegoRachunkuWystornowaneRowChangeEventHandler fnDSL_LinijkiOtwartegoRachunkuWystornowaneRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public fnDSL_LinijkiOtwartegoRachunkuWystornowaneDataTable() {
                this.TableName = "fnDSL_LinijkiOtwartegoRachunkuWystornowane";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class fnDSL_LinijkiOtwartegoRachunkuWystornowaneRow : global::System.Data.DataRow {
            
            private fnDSL_LinijkiOtwartegoRachunkuWystornowaneDataTable tablefnDSL_LinijkiOtwartegoRachunkuWystornowane;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal fnDSL_LinijkiOtwartegoRachunkuWystornowaneRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablefnDSL_LinijkiOtwartegoRachunkuWystornowane = ((fnDSL_LinijkiOtwartegoRachunkuWystornowaneDataTable)(this.Table));
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public delegate void fnDSL_LinijkiOtwartegoRachunkuWystornowaneRowChangeEventHandler(object sender, fnDSL_LinijkiOtwartegoRachunkuWystornowaneRowChangeEvent e);
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public class fnDSL_LinijkiOtwartegoRachunkuWystornowaneRowChangeEvent : global::System.EventArgs {
            
            private fnDSL_LinijkiOtwartegoRachunkuWystornowaneRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public fnDSL_LinijkiOtwartegoRachunkuWystornowaneRowChangeEvent(fnDSL_LinijkiOtwartegoRachunkuWystornowaneRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public fnDSL_LinijkiOtwartegoRachunkuWystornowaneRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        public partial class fnDSR_ListaFormPlatnosciRachunkuDataTable : global::System.Data.TypedTableBase<fnDSR_ListaFormPlatnosciRachunkuRow> {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private void InitClass() {
                this.columnFPL_ID = new global::System.Data.DataColumn("FPL_ID", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFPL_ID);
                this.columnFPL_Nazwa = new global::System.Data.DataColumn("FPL_Nazwa", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFPL_Nazwa);
                this.columnKwota = new global::System.Data.DataColumn("Kwota", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKwota);
                this.columnWaluta = new global::System.Data.DataColumn("Waluta", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWaluta);
                this.columnKurs = new global::System.Data.DataColumn("Kurs", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKurs);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new fnDSR_ListaFormPlatnosciRachunkuRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(fnDSR_ListaFormPlatnosciRachunkuRow);
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class fnDSR_ListaFormPlatnosciRachunkuRow : global::System.Data.DataRow {
            
            private fnDSR_ListaFormPlatnosciRachunkuDataTable tablefnDSR_ListaFormPlatnosciRachunku;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal fnDSR_ListaFormPlatnosciRachunkuRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablefnDSR_ListaFormPlatnosciRachunku = ((fnDSR_ListaFormPlatnosciRachunkuDataTable)(this.Table));
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public delegate void fnDSR_ListaFormPlatnosciRachunkuRowChangeEventHandler(object sender, fnDSR_ListaFormPlatnosciRachunkuRowChangeEvent e);
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public class fnDSR_ListaFormPlatnosciRachunkuRowChangeEvent : global::System.EventArgs {
            
            private fnDSR_ListaFormPlatnosciRachunkuRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public fnDSR_ListaFormPlatnosciRachunkuRowChangeEvent(fnDSR_ListaFormPlatnosciRachunkuRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public fnDSR_ListaFormPlatnosciRachunkuRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
    }
}
