namespace Zestawienia.DoZestawien {
    
    
    public partial class DSZestawienieSprzedazy : global::System.Data.DataSet {
        
        private ZestawienieSprzedazyPelneDataTable tableZestawienieSprzedazyPelne;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public DSZestawienieSprzedazy() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public ZestawienieSprzedazyPelneDataTable ZestawienieSprzedazyPelne {
            get {
                return this.tableZestawienieSprzedazyPelne;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitClass() {
            this.DataSetName = "DSZestawienieSprzedazy";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/DSZestawienieSprzedazy.xsd";
            this.EnforceConstraints = true;
            this.tableZestawienieSprzedazyPelne = new ZestawienieSprzedazyPelneDataTable();
            base.Tables.Add(this.tableZestawienieSprzedazyPelne);
        }
        
        public partial class ZestawienieSprzedazyPelneDataTable : global::System.Data.TypedTableBase<ZestawienieSprzedazyPelneRow> {
            
            private global::System.Data.DataColumn columnIDLinijki;
            
            private global::System.Data.DataColumn columnGrupaLokali;
            
            private global::System.Data.DataColumn columnLokal;
            
            private global::System.Data.DataColumn columnGrupaPunktowSprzedazy;
            
            private global::System.Data.DataColumn columnPunktSprzedazy;
            
            private global::System.Data.DataColumn columnNazwaLokalu;
            
            private global::System.Data.DataColumn columnNazwaGrupyPunktowSprzedazy;
            
            private global::System.Data.DataColumn columnNazwaPunktuSprzedazy;
            
            private global::System.Data.DataColumn columnNumerArtykulu;
            
            private global::System.Data.DataColumn columnNazwaArtykulu;
            
            private global::System.Data.DataColumn columnIlosc;
            
            private global::System.Data.DataColumn columnCenaNetto;
            
            private global::System.Data.DataColumn columnCenaBrutto;
            
            private global::System.Data.DataColumn columnVAT_Symbol;
            
            private global::System.Data.DataColumn columnVAT_Procent;
            
            private global::System.Data.DataColumn columnCenaKatalogowa;
            
            private global::System.Data.DataColumn columnProcentRabatu;
            
            private global::System.Data.DataColumn columnFP1ID;
            
            private global::System.Data.DataColumn columnFP2ID;
            
            private global::System.Data.DataColumn columnKWOTAFP1;
            
            private global::System.Data.DataColumn columnKWOTAFP2;
            
            private global::System.Data.DataColumn columnDataSzczegolowa;
            
            private global::System.Data.DataColumn columnOperatorSzczegolowy;
            
            private global::System.Data.DataColumn columnNumerRachunku;
            
            private global::System.Data.DataColumn columnDataZamknieciaRachunku;
            
            private global::System.Data.DataColumn columnOperatorRachunku;
            
            private global::System.Data.DataColumn columnPelnyNumerDokumentu;
            
            private global::System.Data.DataColumn columnDataDokumentu;
            
            private global::System.Data.DataColumn columnKontrahent;
            
            private global::System.Data.DataColumn columnNazwaKontrahenta;
            
            private global::System.Data.DataColumn columnNumerFakturyVAT;
            
            private global::System.Data.DataColumn columnDataFakturyVAT;
            
            private global::System.Data.DataColumn columnKosztTeoretyczny;
            
            private global::System.Data.DataColumn columnWartoscNetto;
            
            private global::System.Data.DataColumn columnWartoscBrutto;
            
            private global::System.Data.DataColumn columnWartoscKatalogowa;
            
            private global::System.Data.DataColumn columnZysk;
            
            private global::System.Data.DataColumn columnNarzut;
            
            private global::System.Data.DataColumn columnFoodCost;
            
            private global::System.Data.DataColumn columnMarza;
            
            private global::System.Data.DataColumn columnGrupaKontrahentow;
            
            private global::System.Data.DataColumn columnNazwaGrupyKontrahentow;
            
            private global::System.Data.DataColumn columnRodzajDokumentu;
            
            private global::System.Data.DataColumn columnKategoriaGlowna;
            
            private global::System.Data.DataColumn columnKategoriaPomocnicza;
            
            private global::System.Data.DataColumn columnNazwaKategoriiGlownej;
            
            private global::System.Data.DataColumn columnNazwaKategoriiPomocniczej;
            
            private global::System.Data.DataColumn columnPolGodzina;
            
            private global::System.Data.DataColumn columnStolik;
            
            private global::System.Data.DataColumn columnWartoscVAT;
            
            private global::System.Data.DataColumn columnOkres;
            
            private global::System.Data.DataColumn columnIloscDni;
            
            private global::System.Data.DataColumn columnSymbolOperatoraSzczegolowego;
            
            private global::System.Data.DataColumn columnNazwiskoOperatoraSzczegolowego;
            
            private global::System.Data.DataColumn columnImieOperatoraSzczegolowego;
            
            private global::System.Data.DataColumn columnSymbolOperatoraRachunku;
            
            private global::System.Data.DataColumn columnNazwiskoOperatoraRachunku;
            
            private global::System.Data.DataColumn columnImieOperatoraRachunku;
            
            private global::System.Data.DataColumn columnRodzajOtwarcia;
            
            private global::System.Data.DataColumn columnPokojHotelowy;
            
            private global::System.Data.DataColumn columnNazwaFormyPlatnosci1;
            
            private global::System.Data.DataColumn columnNazwaFormyPlatnosci2;
            
            private global::System.Data.DataColumn columnKwotaRabatu;
            
            private global::System.Data.DataColumn columnPunktSprzedazyRachunku;
            
            private global::System.Data.DataColumn columnNazwaPunktuSprzedazyRachunku;
            
            private global::System.Data.DataColumn columnDataOtwarciaZmiany;
            
            private global::System.Data.DataColumn columnDataZamknieciaZmiany;
            
            private global::System.Data.DataColumn columnCzyFiskalny;
            
            private global::System.Data.DataColumn columnRozmiar;
            
            private global::System.Data.DataColumn columnCzySkladnikZestawu;
            
            private global::System.Data.DataColumn columnSredniaMarza;
            
            private global::System.Data.DataColumn columnZawartosc;
            
            private global::System.Data.DataColumn columnOpisRachunku;
            
            private global::System.Data.DataColumn columnIDRachunku;
            
            private global::System.Data.DataColumn columnIloscRachunkow;
            
            private global::System.Data.DataColumn columnPolgodzinaZamknieciaRachunku;
            
            private global::System.Data.DataColumn columnGodzina;
            
            private global::System.Data.DataColumn columnMagazynRozchoduNumer;
            
            private global::System.Data.DataColumn columnMagazynRozchoduNazwa;
            
            private global::System.Data.DataColumn columnNazwaKierunkuRozchodu;
            
            private global::System.Data.DataColumn columnSymbolKierunkuRozchodu;
            
            private global::System.Data.DataColumn columnNazwaUlicy;
            
            private global::System.Data.DataColumn columnSymbolUlicy;
            
            private global::System.Data.DataColumn columnNazwaObszaru;
            
            private global::System.Data.DataColumn columnSymbolObszaru;
            
            private global::System.Data.DataColumn columnNazwaMiasta;
            
            private global::System.Data.DataColumn columnSymbolMiasta;
            
            private global::System.Data.DataColumn columnNazwiskoKierowcy;
            
            private global::System.Data.DataColumn columnImieKierowcy;
            
            private global::System.Data.DataColumn columnSymbolKierowcy;
            
            private global::System.Data.DataColumn columnCzyKosztDostawy;
            
            private global::System.Data.DataColumn columnARTID;
            
            private global::System.Data.DataColumn columnSymbolRabatuPozycji;
            
            private global::System.Data.DataColumn columnNazwaRabatuPozycji;
            
            private global::System.Data.DataColumn columnProcentRabatuPozycji;
            
            private global::System.Data.DataColumn columnSymbolRabatuRachunku;
            
            private global::System.Data.DataColumn columnNazwaRabatuRachunku;
            
            private global::System.Data.DataColumn columnProcentRabatuRachunku;
            
            private global::System.Data.DataColumn columnKategoriaNadrzedna;
            
            private global::System.Data.DataColumn columnNazwaKategoriiNadrzednej;
            
            private global::System.Data.DataColumn columnIloscGosci;
            
            private global::System.Data.DataColumn columnTelefon;
            
            private global::System.Data.DataColumn columnTydzien;
            
            private global::System.Data.DataColumn columnSymbolKontrahenta;
            
            private global::System.Data.DataColumn columnIDProducenta;
            
            private global::System.Data.DataColumn columnSymbolProducenta;
            
            private global::System.Data.DataColumn columnPKWiU;
            
            private global::System.Data.DataColumn columnIDPowiazanejLinijki;
            
            private global::System.Data.DataColumn columnDLTID;
            
            private global::System.Data.DataColumn columnJMS;
            
            private global::System.Data.DataColumn columnJMZ;
            
            private ZestawienieSprzedazyPelneRowChangeEventHandler mn;
            
            public event ZestawienieSprzedazyPelneRowChangeEventHandler ZestawienieSprzedazyPelneRowChanging;
            
            public event ZestawienieSprzedazyPelneRowChangeEventHandler ZestawienieSprzedazyPelneRowChanged;
            
            public event ZestawienieSprzedazyPelneRowChangeEventHandler ZestawienieSprzedazyPelneRowDeleting;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public ZestawienieSprzedazyPelneDataTable() {
                this.TableName = "ZestawienieSprzedazyPelne";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class ZestawienieSprzedazyPelneRow : global::System.Data.DataRow {
            
            private ZestawienieSprzedazyPelneDataTable tableZestawienieSprzedazyPelne;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal ZestawienieSprzedazyPelneRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableZestawienieSprzedazyPelne = ((ZestawienieSprzedazyPelneDataTable)(this.Table));
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public delegate void ZestawienieSprzedazyPelneRowChangeEventHandler(object sender, ZestawienieSprzedazyPelneRowChangeEvent e);
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public class ZestawienieSprzedazyPelneRowChangeEvent : global::System.EventArgs {
            
            private ZestawienieSprzedazyPelneRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public ZestawienieSprzedazyPelneRowChangeEvent(ZestawienieSprzedazyPelneRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public ZestawienieSprzedazyPelneRow Row {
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
