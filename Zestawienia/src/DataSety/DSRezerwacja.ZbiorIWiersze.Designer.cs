namespace Zestawienia.DataSety {
    
    
    public partial class DSRezerwacja : global::System.Data.DataSet {
        
        private RZR_RezerwacjeRachunkiDataTable tableRZR_RezerwacjeRachunki;
        
        private RZG_RezerwacjeGoscieZywienieDataTable tableRZG_RezerwacjeGoscieZywienie;
        
        private RZL_RezerwacjeLinijkiDataTable tableRZL_RezerwacjeLinijki;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
        public DSRezerwacja() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public RZR_RezerwacjeRachunkiDataTable RZR_RezerwacjeRachunki {
            get {
                return this.tableRZR_RezerwacjeRachunki;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public RZG_RezerwacjeGoscieZywienieDataTable RZG_RezerwacjeGoscieZywienie {
            get {
                return this.tableRZG_RezerwacjeGoscieZywienie;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public RZL_RezerwacjeLinijkiDataTable RZL_RezerwacjeLinijki {
            get {
                return this.tableRZL_RezerwacjeLinijki;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
        private void InitClass() {
            this.DataSetName = "DSRezerwacja";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/DSRezerwacja.xsd";
            this.EnforceConstraints = true;
            this.tableRZR_RezerwacjeRachunki = new RZR_RezerwacjeRachunkiDataTable();
            base.Tables.Add(this.tableRZR_RezerwacjeRachunki);
            this.tableRZG_RezerwacjeGoscieZywienie = new RZG_RezerwacjeGoscieZywienieDataTable();
            base.Tables.Add(this.tableRZG_RezerwacjeGoscieZywienie);
            this.tableRZL_RezerwacjeLinijki = new RZL_RezerwacjeLinijkiDataTable();
            base.Tables.Add(this.tableRZL_RezerwacjeLinijki);
        }
        
        public partial class RZR_RezerwacjeRachunkiDataTable : global::System.Data.TypedTableBase<RZR_RezerwacjeRachunkiRow> {
            
            private global::System.Data.DataColumn columnDSR_ID;
            
            private global::System.Data.DataColumn columnDSR_RZNID;
            
            private global::System.Data.DataColumn columnDSR_Opis;
            
            private global::System.Data.DataColumn columnDSR_NrRachunku;
            
            private global::System.Data.DataColumn columnSSP_Nazwa;
            
            private global::System.Data.DataColumn columnART_Nazwa;
            
            private global::System.Data.DataColumn columnDSL_ID;
            
            private global::System.Data.DataColumn columnDSL_Ilosc;
            
            private global::System.Data.DataColumn columnDSL_VATSymbol;
            
            private global::System.Data.DataColumn columnDSL_CenaBrutto;
            
            private global::System.Data.DataColumn columnDSL_RZLID;
            
            private global::System.Data.DataColumn columnFVN_ID;
            
            private global::System.Data.DataColumn columnFVN_NumerFaktury;
            
            private global::System.Data.DataColumn columnDSR_CzyZamkniety;
            
            private global::System.Data.DataColumn columnDSL_CzyRozliczona;
            
            private global::System.Data.DataColumn columnDSR_CzyFiskalny;
            
            private global::System.Data.DataColumn columnDSR_KONID;
            
            private global::System.Data.DataColumn columnDSR_CzyWybrany;
            
            private global::System.Data.DataColumn columnART_ID;
            
            private global::System.Data.DataColumn columnRZR_KontrahentNazwa;
            
            private global::System.Data.DataColumn columnDSL_Wartosc;
            
            private global::System.Data.DataColumn columnDSR_RabatRachunku;
            
            private global::System.Data.DataColumn columnDSL_RabatLinijki;
            
            private global::System.Data.DataColumn columnDSR_RabatRachunkuFormaPlatnosci;
            
            private global::System.Data.DataColumn columnRZMID;
            
            private global::System.Data.DataColumn columnCzyDozwoloneStorno;
            
            private global::System.Data.DataColumn columnDoZaplaty;
            
            private global::System.Data.DataColumn columnCzyWymeldowanyMeldunek;
            
            private global::System.Data.DataColumn columnCzyZaliczka;
            
            private global::System.Data.DataColumn columnDSR_Termin;
            
            private global::System.Data.DataColumn columnCzyWykorzystana;
            
            private global::System.Data.DataColumn columnDSR_DataRachunku;
            
            private global::System.Data.DataColumn columnDSS_ID;
            
            private global::System.Data.DataColumn columnDSR_KwotaRabatu;
            
            private global::System.Data.DataColumn columnDSL_FRBID;
            
            private global::System.Data.DataColumn columnCzyPlaciKierownik;
            
            private global::System.Data.DataColumn columnRodzaj;
            
            private global::System.Data.DataColumn columnRPH_ID;
            
            private global::System.Data.DataColumn columnCzyNaliczany;
            
            private global::System.Data.DataColumn columnCzyPrzekazanaZPos;
            
            private global::System.Data.DataColumn columnCzyRachunekOdroczony;
            
            private global::System.Data.DataColumn columnCzyZablokowanyRabat;
            
            private global::System.Data.DataColumn columnWartoscPrzedRabatem;
            
            private global::System.Data.DataColumn columnDSL_OPRID;
            
            private global::System.Data.DataColumn columnDSRIDZaliczki;
            
            private global::System.Data.DataColumn columnDSGNr;
            
            private global::System.Data.DataColumn columnDSRIDWystawionejZaliczki;
            
            private global::System.Data.DataColumn columnDSL_Opis;
            
            private global::System.Data.DataColumn columnDSR_NrPokojuHotelowego;
            
            private global::System.Data.DataColumn columnNrDokumentu;
            
            private global::System.Data.DataColumn columnNRPlatnosciInternetowej;
            
            private global::System.Data.DataColumn columnStatusPlatnosci;
            
            private global::System.Data.DataColumn columnSPIID;
            
            private global::System.Data.DataColumn columnRozpoczetaPlatnoscOnLine;
            
            public event RZR_RezerwacjeRachunkiRowChangeEventHandler RZR_RezerwacjeRachunkiRowChanging;
            
            public event RZR_RezerwacjeRachunkiRowChangeEventHandler RZR_RezerwacjeRachunkiRowChanged;
            
            public event RZR_RezerwacjeRachunkiRowChangeEventHandler RZR_RezerwacjeRachunkiRowDeleting;
            
            public event RZR_RezerwacjeRachunkiRowChangeEventHandler RZR_RezerwacjeRachunkiRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public RZR_RezerwacjeRachunkiDataTable() {
                this.TableName = "RZR_RezerwacjeRachunki";
                this.BeginInit();
                this.InitClass();
                this.InitExpressions();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public global::System.Data.DataColumn DoZaplatyColumn {
                get {
                    return this.columnDoZaplaty;
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class RZR_RezerwacjeRachunkiRow : global::System.Data.DataRow {
            
            private RZR_RezerwacjeRachunkiDataTable tableRZR_RezerwacjeRachunki;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            internal RZR_RezerwacjeRachunkiRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableRZR_RezerwacjeRachunki = ((RZR_RezerwacjeRachunkiDataTable)(this.Table));
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
        public delegate void RZR_RezerwacjeRachunkiRowChangeEventHandler(object sender, RZR_RezerwacjeRachunkiRowChangeEvent e);
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
        public class RZR_RezerwacjeRachunkiRowChangeEvent : global::System.EventArgs {
            
            private RZR_RezerwacjeRachunkiRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public RZR_RezerwacjeRachunkiRowChangeEvent(RZR_RezerwacjeRachunkiRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public RZR_RezerwacjeRachunkiRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        public partial class RZG_RezerwacjeGoscieZywienieDataTable : global::System.Data.TypedTableBase<RZG_RezerwacjeGoscieZywienieRow> {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            internal void InitVars() {
                this.columnRGZ_ID = base.Columns["RGZ_ID"];
                this.columnRGZ_Dzien = base.Columns["RGZ_Dzien"];
                this.columnRGZ_POSID = base.Columns["RGZ_POSID"];
                this.columnRGZ_ZGZID = base.Columns["RGZ_ZGZID"];
                this.columnRGZ_Ilosc = base.Columns["RGZ_Ilosc"];
                this.columnRGZ_KONID = base.Columns["RGZ_KONID"];
                this.columnRGZ_NazwaGoscia = base.Columns["RGZ_NazwaGoscia"];
                this.columnRGZ_PosilekNazwa = base.Columns["RGZ_PosilekNazwa"];
                this.columnRGZ_Symbol = base.Columns["RGZ_Symbol"];
                this.columnRGZ_DataZameldowania = base.Columns["RGZ_DataZameldowania"];
                this.columnRGZ_DataWymeldowania = base.Columns["RGZ_DataWymeldowania"];
                this.columnRGZ_ZDZID = base.Columns["RGZ_ZDZID"];
                this.columnRGZ_RZMID = base.Columns["RGZ_RZMID"];
                this.columnRGZ_NazwaDiety = base.Columns["RGZ_NazwaDiety"];
                this.columnRGZ_ArtykulId = base.Columns["RGZ_ArtykulId"];
                this.columnRGZ_Cena = base.Columns["RGZ_Cena"];
                this.columnRGZ_DSLID = base.Columns["RGZ_DSLID"];
                this.columnRGZ_DSRID = base.Columns["RGZ_DSRID"];
                this.columnRGZ_PosilekNumer = base.Columns["RGZ_PosilekNumer"];
                this.columnRGZ_CzyMoznaWpisacWartosc = base.Columns["RGZ_CzyMoznaWpisacWartosc"];
                this.columnRGZ_CzyUsuwamy = base.Columns["RGZ_CzyUsuwamy"];
                this.columnRGZ_FRBID = base.Columns["RGZ_FRBID"];
                this.columnRGZ_IloscPolowek = base.Columns["RGZ_IloscPolowek"];
                this.columnRGZ_KPWID = base.Columns["RGZ_KPWID"];
                this.columnRGZ_KPWNazwa = base.Columns["RGZ_KPWNazwa"];
                this.columnRGZ_CzyWykorzystane = base.Columns["RGZ_CzyWykorzystane"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            private void InitClass() {
                this.columnRGZ_ID = new global::System.Data.DataColumn("RGZ_ID", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRGZ_ID);
                this.columnRGZ_Dzien = new global::System.Data.DataColumn("RGZ_Dzien", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRGZ_Dzien);
                this.columnRGZ_POSID = new global::System.Data.DataColumn("RGZ_POSID", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRGZ_POSID);
                this.columnRGZ_ZGZID = new global::System.Data.DataColumn("RGZ_ZGZID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRGZ_ZGZID);
                this.columnRGZ_Ilosc = new global::System.Data.DataColumn("RGZ_Ilosc", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRGZ_Ilosc);
                this.columnRGZ_KONID = new global::System.Data.DataColumn("RGZ_KONID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRGZ_KONID);
                this.columnRGZ_NazwaGoscia = new global::System.Data.DataColumn("RGZ_NazwaGoscia", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRGZ_NazwaGoscia);
                this.columnRGZ_PosilekNazwa = new global::System.Data.DataColumn("RGZ_PosilekNazwa", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRGZ_PosilekNazwa);
                this.columnRGZ_Symbol = new global::System.Data.DataColumn("RGZ_Symbol", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRGZ_Symbol);
                this.columnRGZ_DataZameldowania = new global::System.Data.DataColumn("RGZ_DataZameldowania", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRGZ_DataZameldowania);
                this.columnRGZ_DataWymeldowania = new global::System.Data.DataColumn("RGZ_DataWymeldowania", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRGZ_DataWymeldowania);
                this.columnRGZ_ZDZID = new global::System.Data.DataColumn("RGZ_ZDZID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRGZ_ZDZID);
                this.columnRGZ_RZMID = new global::System.Data.DataColumn("RGZ_RZMID", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRGZ_RZMID);
                this.columnRGZ_NazwaDiety = new global::System.Data.DataColumn("RGZ_NazwaDiety", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRGZ_NazwaDiety);
                this.columnRGZ_ArtykulId = new global::System.Data.DataColumn("RGZ_ArtykulId", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRGZ_ArtykulId);
                this.columnRGZ_Cena = new global::System.Data.DataColumn("RGZ_Cena", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRGZ_Cena);
                this.columnRGZ_DSLID = new global::System.Data.DataColumn("RGZ_DSLID", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRGZ_DSLID);
                this.columnRGZ_DSRID = new global::System.Data.DataColumn("RGZ_DSRID", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRGZ_DSRID);
                this.columnRGZ_PosilekNumer = new global::System.Data.DataColumn("RGZ_PosilekNumer", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRGZ_PosilekNumer);
                this.columnRGZ_CzyMoznaWpisacWartosc = new global::System.Data.DataColumn("RGZ_CzyMoznaWpisacWartosc", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRGZ_CzyMoznaWpisacWartosc);
                this.columnRGZ_CzyUsuwamy = new global::System.Data.DataColumn("RGZ_CzyUsuwamy", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRGZ_CzyUsuwamy);
                this.columnRGZ_FRBID = new global::System.Data.DataColumn("RGZ_FRBID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRGZ_FRBID);
                this.columnRGZ_IloscPolowek = new global::System.Data.DataColumn("RGZ_IloscPolowek", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRGZ_IloscPolowek);
                this.columnRGZ_KPWID = new global::System.Data.DataColumn("RGZ_KPWID", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRGZ_KPWID);
                this.columnRGZ_KPWNazwa = new global::System.Data.DataColumn("RGZ_KPWNazwa", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRGZ_KPWNazwa);
                this.columnRGZ_CzyWykorzystane = new global::System.Data.DataColumn("RGZ_CzyWykorzystane", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRGZ_CzyWykorzystane);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new RZG_RezerwacjeGoscieZywienieRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(RZG_RezerwacjeGoscieZywienieRow);
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class RZG_RezerwacjeGoscieZywienieRow : global::System.Data.DataRow {
            
            private RZG_RezerwacjeGoscieZywienieDataTable tableRZG_RezerwacjeGoscieZywienie;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            internal RZG_RezerwacjeGoscieZywienieRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableRZG_RezerwacjeGoscieZywienie = ((RZG_RezerwacjeGoscieZywienieDataTable)(this.Table));
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
        public delegate void RZG_RezerwacjeGoscieZywienieRowChangeEventHandler(object sender, RZG_RezerwacjeGoscieZywienieRowChangeEvent e);
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
        public class RZG_RezerwacjeGoscieZywienieRowChangeEvent : global::System.EventArgs {
            
            private RZG_RezerwacjeGoscieZywienieRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public RZG_RezerwacjeGoscieZywienieRowChangeEvent(RZG_RezerwacjeGoscieZywienieRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public RZG_RezerwacjeGoscieZywienieRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        
        public partial class RZL_RezerwacjeLinijkiDataTable : global::System.Data.TypedTableBase<RZL_RezerwacjeLinijkiRow> {
            
            private global::System.Data.DataColumn columnRZL_ID;
            
            private global::System.Data.DataColumn columnRZL_ZASID;
            
            private global::System.Data.DataColumn columnRZL_CzyRezerwacjaPokoju;
            
            private global::System.Data.DataColumn columnRZL_CzyUsunac;
            
            private global::System.Data.DataColumn columnRZL_CzyZakonczona;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public RZL_RezerwacjeLinijkiDataTable() {
                this.TableName = "RZL_RezerwacjeLinijki";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public global::System.Data.DataColumn RZL_ZASIDColumn {
                get {
                    return this.columnRZL_ZASID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public global::System.Data.DataColumn RZL_CzyRezerwacjaPokojuColumn {
                get {
                    return this.columnRZL_CzyRezerwacjaPokoju;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public global::System.Data.DataColumn RZL_CzyUsunacColumn {
                get {
                    return this.columnRZL_CzyUsunac;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public global::System.Data.DataColumn RZL_CzyZakonczonaColumn {
                get {
                    return this.columnRZL_CzyZakonczona;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            private void InitClass() {
                this.columnRZL_ID = new global::System.Data.DataColumn("RZL_ID", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRZL_ID);
                this.columnRZL_ZASID = new global::System.Data.DataColumn("RZL_ZASID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRZL_ZASID);
                this.columnRZL_CzyRezerwacjaPokoju = new global::System.Data.DataColumn("RZL_CzyRezerwacjaPokoju", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRZL_CzyRezerwacjaPokoju);
                this.columnRZL_CzyUsunac = new global::System.Data.DataColumn("RZL_CzyUsunac", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRZL_CzyUsunac);
                this.columnRZL_CzyZakonczona = new global::System.Data.DataColumn("RZL_CzyZakonczona", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRZL_CzyZakonczona);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnRZL_ID}, true));
                this.columnRZL_ID.AllowDBNull = false;
                this.columnRZL_ID.Unique = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public RZL_RezerwacjeLinijkiRow NewRZL_RezerwacjeLinijkiRow() {
                return ((RZL_RezerwacjeLinijkiRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new RZL_RezerwacjeLinijkiRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(RZL_RezerwacjeLinijkiRow);
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class RZL_RezerwacjeLinijkiRow : global::System.Data.DataRow {
            
            private RZL_RezerwacjeLinijkiDataTable tableRZL_RezerwacjeLinijki;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            internal RZL_RezerwacjeLinijkiRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableRZL_RezerwacjeLinijki = ((RZL_RezerwacjeLinijkiDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public int RZL_ZASID {
                get {
                    try {
                        return ((int)(this[this.tableRZL_RezerwacjeLinijki.RZL_ZASIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RZL_ZASID\' in table \'RZL_RezerwacjeLinijki\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRZL_RezerwacjeLinijki.RZL_ZASIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public bool RZL_CzyRezerwacjaPokoju {
                get {
                    try {
                        return ((bool)(this[this.tableRZL_RezerwacjeLinijki.RZL_CzyRezerwacjaPokojuColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RZL_CzyRezerwacjaPokoju\' in table \'RZL_RezerwacjeLinijki\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRZL_RezerwacjeLinijki.RZL_CzyRezerwacjaPokojuColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public bool RZL_CzyUsunac {
                get {
                    try {
                        return ((bool)(this[this.tableRZL_RezerwacjeLinijki.RZL_CzyUsunacColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RZL_CzyUsunac\' in table \'RZL_RezerwacjeLinijki\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRZL_RezerwacjeLinijki.RZL_CzyUsunacColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public bool RZL_CzyZakonczona {
                get {
                    try {
                        return ((bool)(this[this.tableRZL_RezerwacjeLinijki.RZL_CzyZakonczonaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RZL_CzyZakonczona\' in table \'RZL_RezerwacjeLinijki\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRZL_RezerwacjeLinijki.RZL_CzyZakonczonaColumn] = value;
                }
            }
        }
    }
}
