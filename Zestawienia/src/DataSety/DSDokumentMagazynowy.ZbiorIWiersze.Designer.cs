namespace Zestawienia.DataSety {
    
    
    public partial class DSDokumentMagazynowy : global::System.Data.DataSet {
        
        private DML_DokumentyMagazynoweLinijkiDataTable tableDML_DokumentyMagazynoweLinijki;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
        public DSDokumentMagazynowy() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public DML_DokumentyMagazynoweLinijkiDataTable DML_DokumentyMagazynoweLinijki {
            get {
                return this.tableDML_DokumentyMagazynoweLinijki;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
        private void InitClass() {
            this.DataSetName = "DSDokumentMagazynowy";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/DSDokumentMagazynowy.xsd";
            this.EnforceConstraints = true;
            this.tableDML_DokumentyMagazynoweLinijki = new DML_DokumentyMagazynoweLinijkiDataTable();
            base.Tables.Add(this.tableDML_DokumentyMagazynoweLinijki);
        }
        
        public partial class DML_DokumentyMagazynoweLinijkiDataTable : global::System.Data.TypedTableBase<DML_DokumentyMagazynoweLinijkiRow> {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public DML_DokumentyMagazynoweLinijkiDataTable() {
                this.TableName = "DML_DokumentyMagazynoweLinijki";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            private void InitClass() {
                this.columnDML_ID = new global::System.Data.DataColumn("DML_ID", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDML_ID);
                this.columnDML_DMNID = new global::System.Data.DataColumn("DML_DMNID", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDML_DMNID);
                this.columnDML_DMLIDNadrzedny = new global::System.Data.DataColumn("DML_DMLIDNadrzedny", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDML_DMLIDNadrzedny);
                this.columnDML_SNLID = new global::System.Data.DataColumn("DML_SNLID", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDML_SNLID);
                this.columnDML_DSLID = new global::System.Data.DataColumn("DML_DSLID", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDML_DSLID);
                this.columnDML_PTMID = new global::System.Data.DataColumn("DML_PTMID", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDML_PTMID);
                this.columnDML_IloscJMZ = new global::System.Data.DataColumn("DML_IloscJMZ", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDML_IloscJMZ);
                this.columnDML_CzyUtworzeniePartii = new global::System.Data.DataColumn("DML_CzyUtworzeniePartii", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDML_CzyUtworzeniePartii);
                this.columnDML_CzyZmieniloStan = new global::System.Data.DataColumn("DML_CzyZmieniloStan", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDML_CzyZmieniloStan);
                this.columnDML_CzyRozchodowana = new global::System.Data.DataColumn("DML_CzyRozchodowana", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDML_CzyRozchodowana);
                this.columnDML_CzyWyslane = new global::System.Data.DataColumn("DML_CzyWyslane", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDML_CzyWyslane);
                this.columnDML_RENID = new global::System.Data.DataColumn("DML_RENID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDML_RENID);
                this.columnDML_ARTID = new global::System.Data.DataColumn("DML_ARTID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDML_ARTID);
                this.columnDML_Zawartosc = new global::System.Data.DataColumn("DML_Zawartosc", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDML_Zawartosc);
                this.columnDML_JMM = new global::System.Data.DataColumn("DML_JMM", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDML_JMM);
                this.columnDML_JMZ = new global::System.Data.DataColumn("DML_JMZ", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDML_JMZ);
                this.columnDML_VATSymbol = new global::System.Data.DataColumn("DML_VATSymbol", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDML_VATSymbol);
                this.columnDML_VATProcent = new global::System.Data.DataColumn("DML_VATProcent", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDML_VATProcent);
                this.columnDML_DataWaznosci = new global::System.Data.DataColumn("DML_DataWaznosci", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDML_DataWaznosci);
                this.columnDML_IloscJMM = new global::System.Data.DataColumn("DML_IloscJMM", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDML_IloscJMM);
                this.columnDML_Cena = new global::System.Data.DataColumn("DML_Cena", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDML_Cena);
                this.columnDML_CzyUsuniety = new global::System.Data.DataColumn("DML_CzyUsuniety", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDML_CzyUsuniety);
                this.columnDML_CenaBrutto = new global::System.Data.DataColumn("DML_CenaBrutto", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDML_CenaBrutto);
                this.columnDML_Wartosc = new global::System.Data.DataColumn("DML_Wartosc", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDML_Wartosc);
                this.columnDML_Stan = new global::System.Data.DataColumn("DML_Stan", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDML_Stan);
                this.columnDML_DataUtworzenia = new global::System.Data.DataColumn("DML_DataUtworzenia", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDML_DataUtworzenia);
                this.columnDML_CzyPrzekroczonoStanMagazynowy = new global::System.Data.DataColumn("DML_CzyPrzekroczonoStanMagazynowy", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDML_CzyPrzekroczonoStanMagazynowy);
                this.columnDML_NazwaArtykulu = new global::System.Data.DataColumn("DML_NazwaArtykulu", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDML_NazwaArtykulu);
                this.columnDML_Nr = new global::System.Data.DataColumn("DML_Nr", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDML_Nr);
                this.columnDML_OperacjaRozchoduId = new global::System.Data.DataColumn("DML_OperacjaRozchoduId", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDML_OperacjaRozchoduId);
                this.columnDML_ZamiennikTowaruId = new global::System.Data.DataColumn("DML_ZamiennikTowaruId", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDML_ZamiennikTowaruId);
                this.columnDML_IloscZamiennik = new global::System.Data.DataColumn("DML_IloscZamiennik", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDML_IloscZamiennik);
                this.columnDML_LiczbaPorzadkowa = new global::System.Data.DataColumn("DML_LiczbaPorzadkowa", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDML_LiczbaPorzadkowa);
                this.columnDML_ZdejmujeArtykul = new global::System.Data.DataColumn("DML_ZdejmujeArtykul", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDML_ZdejmujeArtykul);
                this.columnDMN_MAGID = new global::System.Data.DataColumn("DMN_MAGID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDMN_MAGID);
                this.columnDMN_PelnyNrDokumentu = new global::System.Data.DataColumn("DMN_PelnyNrDokumentu", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDMN_PelnyNrDokumentu);
                this.columnDML_KodPaskowy = new global::System.Data.DataColumn("DML_KodPaskowy", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDML_KodPaskowy);
                this.columnDML_IloscPrzyjeta = new global::System.Data.DataColumn("DML_IloscPrzyjeta", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDML_IloscPrzyjeta);
                this.columnCenaEwidencyjna = new global::System.Data.DataColumn("CenaEwidencyjna", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCenaEwidencyjna);
                this.columnDML_CenaOstatnia = new global::System.Data.DataColumn("DML_CenaOstatnia", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDML_CenaOstatnia);
                this.columnDML_CenaTransferu = new global::System.Data.DataColumn("DML_CenaTransferu", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDML_CenaTransferu);
                this.columnCenaSprzedazyBrutto = new global::System.Data.DataColumn("CenaSprzedazyBrutto", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCenaSprzedazyBrutto);
                this.columnCzyUstalonaZawartosc = new global::System.Data.DataColumn("CzyUstalonaZawartosc", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCzyUstalonaZawartosc);
                this.columnPKWiU = new global::System.Data.DataColumn("PKWiU", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPKWiU);
                this.columnART_VATSprzedazySymbol = new global::System.Data.DataColumn("ART_VATSprzedazySymbol", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnART_VATSprzedazySymbol);
                this.columnART_VATSprzedazyProcent = new global::System.Data.DataColumn("ART_VATSprzedazyProcent", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnART_VATSprzedazyProcent);
                this.columnCzyDrozszy = new global::System.Data.DataColumn("CzyDrozszy", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCzyDrozszy);
                this.columnCzyTanszy = new global::System.Data.DataColumn("CzyTanszy", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCzyTanszy);
                this.columnWartoscBrutto = new global::System.Data.DataColumn("WartoscBrutto", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWartoscBrutto);
                this.columnDZLID = new global::System.Data.DataColumn("DZLID", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDZLID);
                this.columnCechaP = new global::System.Data.DataColumn("CechaP", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCechaP);
                this.columnCechaR = new global::System.Data.DataColumn("CechaR", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCechaR);
                this.columnCechaK = new global::System.Data.DataColumn("CechaK", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCechaK);
                this.columnWALID = new global::System.Data.DataColumn("WALID", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWALID);
                this.columnCenaWWalucie = new global::System.Data.DataColumn("CenaWWalucie", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCenaWWalucie);
                this.columnNazwaWaluty = new global::System.Data.DataColumn("NazwaWaluty", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNazwaWaluty);
                this.columnWartoscWWalucie = new global::System.Data.DataColumn("WartoscWWalucie", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWartoscWWalucie);
                this.columnART_Skrot = new global::System.Data.DataColumn("ART_Skrot", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnART_Skrot);
                this.columnCzyBlokadaCenyZakupu = new global::System.Data.DataColumn("CzyBlokadaCenyZakupu", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCzyBlokadaCenyZakupu);
                this.columnPANID = new global::System.Data.DataColumn("PANID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPANID);
                this.columnPanstwo = new global::System.Data.DataColumn("Panstwo", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPanstwo);
                this.columnDML_CzyZweryfikowanoKodPaskowy = new global::System.Data.DataColumn("DML_CzyZweryfikowanoKodPaskowy", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDML_CzyZweryfikowanoKodPaskowy);
                this.columnPTM_PTMIDWyslane = new global::System.Data.DataColumn("PTM_PTMIDWyslane", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPTM_PTMIDWyslane);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnDML_ID}, true));
                this.columnDML_ID.AutoIncrement = true;
                this.columnDML_ID.AutoIncrementSeed = -1;
                this.columnDML_ID.AutoIncrementStep = -1;
                this.columnDML_ID.AllowDBNull = false;
                this.columnDML_ID.Unique = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new DML_DokumentyMagazynoweLinijkiRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(DML_DokumentyMagazynoweLinijkiRow);
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class DML_DokumentyMagazynoweLinijkiRow : global::System.Data.DataRow {
            
            private DML_DokumentyMagazynoweLinijkiDataTable tableDML_DokumentyMagazynoweLinijki;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            internal DML_DokumentyMagazynoweLinijkiRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableDML_DokumentyMagazynoweLinijki = ((DML_DokumentyMagazynoweLinijkiDataTable)(this.Table));
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
        public delegate void DML_DokumentyMagazynoweLinijkiRowChangeEventHandler(object sender, DML_DokumentyMagazynoweLinijkiRowChangeEvent e);
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
        public class DML_DokumentyMagazynoweLinijkiRowChangeEvent : global::System.EventArgs {
            
            private DML_DokumentyMagazynoweLinijkiRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public DML_DokumentyMagazynoweLinijkiRowChangeEvent(DML_DokumentyMagazynoweLinijkiRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public DML_DokumentyMagazynoweLinijkiRow Row {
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
    }
}
