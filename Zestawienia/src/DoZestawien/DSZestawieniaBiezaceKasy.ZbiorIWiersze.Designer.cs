namespace Zestawienia.DoZestawien {
    
    
    public partial class DSZestawieniaBiezaceKasy : global::System.Data.DataSet {
        
        private fnRaportZmianowyKasyDataTable tablefnRaportZmianowyKasy;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public DSZestawieniaBiezaceKasy() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public fnRaportZmianowyKasyDataTable fnRaportZmianowyKasy {
            get {
                return this.tablefnRaportZmianowyKasy;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitClass() {
            this.DataSetName = "DSZestawieniaBiezaceKasy";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/DSZestawieniaBiezaceKasy.xsd";
            this.EnforceConstraints = true;
            this.tablefnRaportZmianowyKasy = new fnRaportZmianowyKasyDataTable();
            base.Tables.Add(this.tablefnRaportZmianowyKasy);
        }
        
        public partial class fnRaportZmianowyKasyDataTable : global::System.Data.TypedTableBase<fnRaportZmianowyKasyRow> {
            
            private global::System.Data.DataColumn columnIDKasy;
            
            private global::System.Data.DataColumn columnNazwaKasy;
            
            private global::System.Data.DataColumn columnIDOperatoraBonujacego;
            
            private global::System.Data.DataColumn columnNazwiskoOperatoraBonujacego;
            
            private global::System.Data.DataColumn columnNumerArtykulu;
            
            private global::System.Data.DataColumn columnNazwaArtykulu;
            
            private global::System.Data.DataColumn columnNazwaKierunkuRozchodu;
            
            private global::System.Data.DataColumn columnNazwaKategorii;
            
            private global::System.Data.DataColumn columnIlosc;
            
            private global::System.Data.DataColumn columnCenaBrutto;
            
            private global::System.Data.DataColumn columnCenaNominalna;
            
            private global::System.Data.DataColumn columnCzasBonowaniaPolgodzina;
            
            private global::System.Data.DataColumn columnCzasBonowania;
            
            private global::System.Data.DataColumn columnIDOperatoraStornujacego;
            
            private global::System.Data.DataColumn columnNazwiskoOperatoraStornujacego;
            
            private global::System.Data.DataColumn columnCzasStorna;
            
            private global::System.Data.DataColumn columnIDOperatoraAutoryzujacego;
            
            private global::System.Data.DataColumn columnNazwiskoOperatoraAutoryzujacego;
            
            private global::System.Data.DataColumn columnIDFormyPlatnosci;
            
            private global::System.Data.DataColumn columnNazwaFormyPlatnosci;
            
            private global::System.Data.DataColumn columnIDOperatoraZamykajacego;
            
            private global::System.Data.DataColumn columnNazwiskoOperatoraZamykajacego;
            
            private global::System.Data.DataColumn columnKwotaWplatyWyplaty;
            
            private global::System.Data.DataColumn columnSymbolDokumentuWplatyWyplaty;
            
            private global::System.Data.DataColumn columnNumerStolika;
            
            private global::System.Data.DataColumn columnNazwaStolika;
            
            private global::System.Data.DataColumn columnRodzajRachunku;
            
            private global::System.Data.DataColumn columnIloscRachunkow;
            
            private global::System.Data.DataColumn columnCzasZamkniecia;
            
            private global::System.Data.DataColumn columnIloscGosci;
            
            private global::System.Data.DataColumn columnNumerRachunku;
            
            private global::System.Data.DataColumn columnSymbolVAT;
            
            private global::System.Data.DataColumn columnProcentVAT;
            
            private global::System.Data.DataColumn columnWartoscNetto;
            
            private global::System.Data.DataColumn columnWartoscVAT;
            
            private global::System.Data.DataColumn columnWartoscBrutto;
            
            private global::System.Data.DataColumn columnKwotaWaluty;
            
            private global::System.Data.DataColumn columnKwotaPobranaZKarty;
            
            private global::System.Data.DataColumn columnCzyWydanieGratisu;
            
            private global::System.Data.DataColumn columnZawartosc;
            
            private global::System.Data.DataColumn columnNumerDrukarkiFiskalnej;
            
            private global::System.Data.DataColumn columnCzyNapiwek;
            
            private global::System.Data.DataColumn columnCzyOpakowanieZwrotne;
            
            private global::System.Data.DataColumn columnCzyKosztDowozu;
            
            private global::System.Data.DataColumn columnCzyStorno;
            
            private global::System.Data.DataColumn columnNumerPokoju;
            
            private global::System.Data.DataColumn columnOpisKlienta;
            
            private global::System.Data.DataColumn columnRozmiar;
            
            private global::System.Data.DataColumn columnCzyFiskalny;
            
            private global::System.Data.DataColumn columnIDKierowcy;
            
            private global::System.Data.DataColumn columnNazwiskoKierowcy;
            
            private global::System.Data.DataColumn columnSkrotOperatoraBonujacego;
            
            private global::System.Data.DataColumn columnSkrotOperatoraZamykajacego;
            
            private global::System.Data.DataColumn columnSkrotOperatoraStornujacego;
            
            private global::System.Data.DataColumn columnSkrotKierowcy;
            
            private global::System.Data.DataColumn columnNumerZmiany;
            
            private global::System.Data.DataColumn columnStanDostarczenia;
            
            private global::System.Data.DataColumn columnWartoscDeklaracji;
            
            private global::System.Data.DataColumn columnNumerKategorii;
            
            private global::System.Data.DataColumn columnSkrotKategorii;
            
            private global::System.Data.DataColumn columnNazwaUlicy;
            
            private global::System.Data.DataColumn columnSymbolUlicy;
            
            private global::System.Data.DataColumn columnNazwaObszaru;
            
            private global::System.Data.DataColumn columnSymbolObszaru;
            
            private global::System.Data.DataColumn columnNazwaMiasta;
            
            private global::System.Data.DataColumn columnSymbolMiasta;
            
            private global::System.Data.DataColumn columnOpisRachunku;
            
            private global::System.Data.DataColumn columnSymbolRabatuPozycji;
            
            private global::System.Data.DataColumn columnNazwaRabatuPozycji;
            
            private global::System.Data.DataColumn columnProcentRabatuPozycji;
            
            private global::System.Data.DataColumn columnSymbolRabatuRachunku;
            
            private global::System.Data.DataColumn columnNazwaRabatuRachunku;
            
            private global::System.Data.DataColumn columnProcentRabatuRachunku;
            
            private global::System.Data.DataColumn columnGrandTotal;
            
            private global::System.Data.DataColumn columnDataOtwarciaZmiany;
            
            private global::System.Data.DataColumn columnDataZamknieciaZmiany;
            
            private global::System.Data.DataColumn columnNrDziennyRachunku;
            
            public event fnRaportZmianowyKasyRowChangeEventHandler fnRaportZmianowyKasyRowChanging;
            
            public event fnRaportZmianowyKasyRowChangeEventHandler fnRaportZmianowyKasyRowChanged;
            
            public event fnRaportZmianowyKasyRowChangeEventHandler fnRaportZmianowyKasyRowDeleting;
            
            public event fnRaportZmianowyKasyRowChangeEventHandler fnRaportZmianowyKasyRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public fnRaportZmianowyKasyDataTable() {
                this.TableName = "fnRaportZmianowyKasy";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
        }
        
        public partial class fnRaportZmianowyKasyRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal fnRaportZmianowyKasyRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablefnRaportZmianowyKasy = ((fnRaportZmianowyKasyDataTable)(this.Table));
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public delegate void fnRaportZmianowyKasyRowChangeEventHandler(object sender, fnRaportZmianowyKasyRowChangeEvent e);
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public class fnRaportZmianowyKasyRowChangeEvent : global::System.EventArgs {
            
            private fnRaportZmianowyKasyRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public fnRaportZmianowyKasyRowChangeEvent(fnRaportZmianowyKasyRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public fnRaportZmianowyKasyRow Row {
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
