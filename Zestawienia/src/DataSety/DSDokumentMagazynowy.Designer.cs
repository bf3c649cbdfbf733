namespace Zestawienia.DataSety {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("DSDokumentMagazynowy")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class DSDokumentMagazynowy : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class DML_DokumentyMagazynoweLinijkiDataTable : global::System.Data.TypedTableBase<DML_DokumentyMagazynoweLinijkiRow> {
            
            private global::System.Data.DataColumn columnDML_ID;
            
            private global::System.Data.DataColumn columnDML_DMNID;
            
            private global::System.Data.DataColumn columnDML_DMLIDNadrzedny;
            
            private global::System.Data.DataColumn columnDML_SNLID;
            
            private global::System.Data.DataColumn columnDML_DSLID;
            
            private global::System.Data.DataColumn columnDML_PTMID;
            
            private global::System.Data.DataColumn columnDML_IloscJMZ;
            
            private global::System.Data.DataColumn columnDML_CzyUtworzeniePartii;
            
            private global::System.Data.DataColumn columnDML_CzyZmieniloStan;
            
            private global::System.Data.DataColumn columnDML_CzyRozchodowana;
            
            private global::System.Data.DataColumn columnDML_CzyWyslane;
            
            private global::System.Data.DataColumn columnDML_RENID;
            
            private global::System.Data.DataColumn columnDML_ARTID;
            
            private global::System.Data.DataColumn columnDML_Zawartosc;
            
            private global::System.Data.DataColumn columnDML_JMM;
            
            private global::System.Data.DataColumn columnDML_JMZ;
            
            private global::System.Data.DataColumn columnDML_VATSymbol;
            
            private global::System.Data.DataColumn columnDML_VATProcent;
            
            private global::System.Data.DataColumn columnDML_DataWaznosci;
            
            private global::System.Data.DataColumn columnDML_IloscJMM;
            
            private global::System.Data.DataColumn columnDML_Cena;
            
            private global::System.Data.DataColumn columnDML_CzyUsuniety;
            
            private global::System.Data.DataColumn columnDML_CenaBrutto;
            
            private global::System.Data.DataColumn columnDML_Wartosc;
            
            private global::System.Data.DataColumn columnDML_Stan;
            
            private global::System.Data.DataColumn columnDML_DataUtworzenia;
            
            private global::System.Data.DataColumn columnDML_CzyPrzekroczonoStanMagazynowy;
            
            private global::System.Data.DataColumn columnDML_NazwaArtykulu;
            
            private global::System.Data.DataColumn columnDML_Nr;
            
            private global::System.Data.DataColumn columnDML_OperacjaRozchoduId;
            
            private global::System.Data.DataColumn columnDML_ZamiennikTowaruId;
            
            private global::System.Data.DataColumn columnDML_IloscZamiennik;
            
            private global::System.Data.DataColumn columnDML_LiczbaPorzadkowa;
            
            private global::System.Data.DataColumn columnDML_ZdejmujeArtykul;
            
            private global::System.Data.DataColumn columnDMN_MAGID;
            
            private global::System.Data.DataColumn columnDMN_PelnyNrDokumentu;
            
            private global::System.Data.DataColumn columnDML_KodPaskowy;
            
            private global::System.Data.DataColumn columnDML_IloscPrzyjeta;
            
            private global::System.Data.DataColumn columnCenaEwidencyjna;
            
            private global::System.Data.DataColumn columnDML_CenaOstatnia;
            
            private global::System.Data.DataColumn columnDML_CenaTransferu;
            
            private global::System.Data.DataColumn columnCenaSprzedazyBrutto;
            
            private global::System.Data.DataColumn columnCzyUstalonaZawartosc;
            
            private global::System.Data.DataColumn columnPKWiU;
            
            private global::System.Data.DataColumn columnART_VATSprzedazySymbol;
            
            private global::System.Data.DataColumn columnART_VATSprzedazyProcent;
            
            private global::System.Data.DataColumn columnCzyDrozszy;
            
            private global::System.Data.DataColumn columnCzyTanszy;
            
            private global::System.Data.DataColumn columnWartoscBrutto;
            
            private global::System.Data.DataColumn columnDZLID;
            
            private global::System.Data.DataColumn columnCechaP;
            
            private global::System.Data.DataColumn columnCechaR;
            
            private global::System.Data.DataColumn columnCechaK;
            
            private global::System.Data.DataColumn columnWALID;
            
            private global::System.Data.DataColumn columnCenaWWalucie;
            
            private global::System.Data.DataColumn columnNazwaWaluty;
            
            private global::System.Data.DataColumn columnWartoscWWalucie;
            
            private global::System.Data.DataColumn columnART_Skrot;
            
            private global::System.Data.DataColumn columnCzyBlokadaCenyZakupu;
            
            private global::System.Data.DataColumn columnPANID;
            
            private global::System.Data.DataColumn columnPanstwo;
            
            private global::System.Data.DataColumn columnDML_CzyZweryfikowanoKodPaskowy;
            
            private global::System.Data.DataColumn columnPTM_PTMIDWyslane;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public event DML_DokumentyMagazynoweLinijkiRowChangeEventHandler DML_DokumentyMagazynoweLinijkiRowChanging;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public event DML_DokumentyMagazynoweLinijkiRowChangeEventHandler DML_DokumentyMagazynoweLinijkiRowChanged;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public event DML_DokumentyMagazynoweLinijkiRowChangeEventHandler DML_DokumentyMagazynoweLinijkiRowDeleting;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public event DML_DokumentyMagazynoweLinijkiRowChangeEventHandler DML_DokumentyMagazynoweLinijkiRowDeleted;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public void AddDML_DokumentyMagazynoweLinijkiRow(DML_DokumentyMagazynoweLinijkiRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public DML_DokumentyMagazynoweLinijkiRow AddDML_DokumentyMagazynoweLinijkiRow(long DML_DMNID, long DML_DMLIDNadrzedny, long DML_SNLID, long DML_DSLID, long DML_PTMID, decimal DML_IloscJMZ, bool DML_CzyUtworzeniePartii, bool DML_CzyZmieniloStan, bool DML_CzyRozchodowana, bool DML_CzyWyslane, int DML_RENID, int DML_ARTID, decimal DML_Zawartosc, string DML_JMM, string DML_JMZ, string DML_VATSymbol, decimal DML_VATProcent, System.DateTime DML_DataWaznosci, decimal DML_IloscJMM, decimal DML_Cena, bool DML_CzyUsuniety, decimal DML_CenaBrutto, decimal DML_Wartosc, decimal DML_Stan, System.DateTime DML_DataUtworzenia, bool DML_CzyPrzekroczonoStanMagazynowy, string DML_NazwaArtykulu, int DML_Nr, int DML_OperacjaRozchoduId, int DML_ZamiennikTowaruId, decimal DML_IloscZamiennik, bool DML_ZdejmujeArtykul, int DMN_MAGID, string DMN_PelnyNrDokumentu, string DML_KodPaskowy, decimal DML_IloscPrzyjeta, decimal CenaEwidencyjna, decimal DML_CenaOstatnia, decimal DML_CenaTransferu, decimal CenaSprzedazyBrutto, bool CzyUstalonaZawartosc, string PKWiU, string ART_VATSprzedazySymbol, decimal ART_VATSprzedazyProcent, bool CzyDrozszy, bool CzyTanszy, decimal WartoscBrutto, long DZLID, string CechaP, string CechaR, string CechaK, byte WALID, decimal CenaWWalucie, string NazwaWaluty, decimal WartoscWWalucie, string ART_Skrot, bool CzyBlokadaCenyZakupu, short PANID, string Panstwo, bool DML_CzyZweryfikowanoKodPaskowy, long PTM_PTMIDWyslane) {
                DML_DokumentyMagazynoweLinijkiRow rowDML_DokumentyMagazynoweLinijkiRow = ((DML_DokumentyMagazynoweLinijkiRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        null,
                        DML_DMNID,
                        DML_DMLIDNadrzedny,
                        DML_SNLID,
                        DML_DSLID,
                        DML_PTMID,
                        DML_IloscJMZ,
                        DML_CzyUtworzeniePartii,
                        DML_CzyZmieniloStan,
                        DML_CzyRozchodowana,
                        DML_CzyWyslane,
                        DML_RENID,
                        DML_ARTID,
                        DML_Zawartosc,
                        DML_JMM,
                        DML_JMZ,
                        DML_VATSymbol,
                        DML_VATProcent,
                        DML_DataWaznosci,
                        DML_IloscJMM,
                        DML_Cena,
                        DML_CzyUsuniety,
                        DML_CenaBrutto,
                        DML_Wartosc,
                        DML_Stan,
                        DML_DataUtworzenia,
                        DML_CzyPrzekroczonoStanMagazynowy,
                        DML_NazwaArtykulu,
                        DML_Nr,
                        DML_OperacjaRozchoduId,
                        DML_ZamiennikTowaruId,
                        DML_IloscZamiennik,
                        null,
                        DML_ZdejmujeArtykul,
                        DMN_MAGID,
                        DMN_PelnyNrDokumentu,
                        DML_KodPaskowy,
                        DML_IloscPrzyjeta,
                        CenaEwidencyjna,
                        DML_CenaOstatnia,
                        DML_CenaTransferu,
                        CenaSprzedazyBrutto,
                        CzyUstalonaZawartosc,
                        PKWiU,
                        ART_VATSprzedazySymbol,
                        ART_VATSprzedazyProcent,
                        CzyDrozszy,
                        CzyTanszy,
                        WartoscBrutto,
                        DZLID,
                        CechaP,
                        CechaR,
                        CechaK,
                        WALID,
                        CenaWWalucie,
                        NazwaWaluty,
                        WartoscWWalucie,
                        ART_Skrot,
                        CzyBlokadaCenyZakupu,
                        PANID,
                        Panstwo,
                        DML_CzyZweryfikowanoKodPaskowy,
                        PTM_PTMIDWyslane};
                rowDML_DokumentyMagazynoweLinijkiRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowDML_DokumentyMagazynoweLinijkiRow);
                return rowDML_DokumentyMagazynoweLinijkiRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public DML_DokumentyMagazynoweLinijkiRow AddDML_DokumentyMagazynoweLinijkiRow(long DML_DMNID, long DML_DMLIDNadrzedny, long DML_SNLID, long DML_DSLID, long DML_PTMID, decimal DML_IloscJMZ, bool DML_CzyUtworzeniePartii, bool DML_CzyZmieniloStan, bool DML_CzyRozchodowana, bool DML_CzyWyslane, int DML_RENID, int DML_ARTID, decimal DML_Zawartosc, string DML_JMM, string DML_JMZ, string DML_VATSymbol, decimal DML_VATProcent, System.DateTime DML_DataWaznosci, decimal DML_IloscJMM, decimal DML_Cena, bool DML_CzyUsuniety, decimal DML_CenaBrutto, decimal DML_Wartosc, decimal DML_Stan, System.DateTime DML_DataUtworzenia, bool DML_CzyPrzekroczonoStanMagazynowy, string DML_NazwaArtykulu, int DML_Nr, int DML_OperacjaRozchoduId, int DML_ZamiennikTowaruId, decimal DML_IloscZamiennik, bool DML_ZdejmujeArtykul, int DMN_MAGID, string DMN_PelnyNrDokumentu, string DML_KodPaskowy, decimal DML_IloscPrzyjeta, decimal CenaEwidencyjna, decimal DML_CenaOstatnia, decimal DML_CenaTransferu, decimal CenaSprzedazyBrutto, bool CzyUstalonaZawartosc, string PKWiU, string ART_VATSprzedazySymbol, decimal ART_VATSprzedazyProcent, decimal WartoscBrutto, long DZLID, string CechaP, string CechaR, string CechaK, byte WALID, decimal CenaWWalucie, string NazwaWaluty, decimal WartoscWWalucie, string ART_Skrot, bool CzyBlokadaCenyZakupu, short PANID, string Panstwo, bool DML_CzyZweryfikowanoKodPaskowy, long PTM_PTMIDWyslane) {
                DML_DokumentyMagazynoweLinijkiRow rowDML_DokumentyMagazynoweLinijkiRow = ((DML_DokumentyMagazynoweLinijkiRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        null,
                        DML_DMNID,
                        DML_DMLIDNadrzedny,
                        DML_SNLID,
                        DML_DSLID,
                        DML_PTMID,
                        DML_IloscJMZ,
                        DML_CzyUtworzeniePartii,
                        DML_CzyZmieniloStan,
                        DML_CzyRozchodowana,
                        DML_CzyWyslane,
                        DML_RENID,
                        DML_ARTID,
                        DML_Zawartosc,
                        DML_JMM,
                        DML_JMZ,
                        DML_VATSymbol,
                        DML_VATProcent,
                        DML_DataWaznosci,
                        DML_IloscJMM,
                        DML_Cena,
                        DML_CzyUsuniety,
                        DML_CenaBrutto,
                        DML_Wartosc,
                        DML_Stan,
                        DML_DataUtworzenia,
                        DML_CzyPrzekroczonoStanMagazynowy,
                        DML_NazwaArtykulu,
                        DML_Nr,
                        DML_OperacjaRozchoduId,
                        DML_ZamiennikTowaruId,
                        DML_IloscZamiennik,
                        null,
                        DML_ZdejmujeArtykul,
                        DMN_MAGID,
                        DMN_PelnyNrDokumentu,
                        DML_KodPaskowy,
                        DML_IloscPrzyjeta,
                        CenaEwidencyjna,
                        DML_CenaOstatnia,
                        DML_CenaTransferu,
                        CenaSprzedazyBrutto,
                        CzyUstalonaZawartosc,
                        PKWiU,
                        ART_VATSprzedazySymbol,
                        ART_VATSprzedazyProcent,
                        null,
                        null,
                        WartoscBrutto,
                        DZLID,
                        CechaP,
                        CechaR,
                        CechaK,
                        WALID,
                        CenaWWalucie,
                        NazwaWaluty,
                        WartoscWWalucie,
                        ART_Skrot,
                        CzyBlokadaCenyZakupu,
                        PANID,
                        Panstwo,
                        DML_CzyZweryfikowanoKodPaskowy,
                        PTM_PTMIDWyslane};
                rowDML_DokumentyMagazynoweLinijkiRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowDML_DokumentyMagazynoweLinijkiRow);
                return rowDML_DokumentyMagazynoweLinijkiRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public DML_DokumentyMagazynoweLinijkiRow FindByDML_ID(long DML_ID) {
                return ((DML_DokumentyMagazynoweLinijkiRow)(this.Rows.Find(new object[] {
                            DML_ID})));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                DML_DokumentyMagazynoweLinijkiDataTable cln = ((DML_DokumentyMagazynoweLinijkiDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new DML_DokumentyMagazynoweLinijkiDataTable();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            internal void InitVars() {
                this.columnDML_ID = base.Columns["DML_ID"];
                this.columnDML_DMNID = base.Columns["DML_DMNID"];
                this.columnDML_DMLIDNadrzedny = base.Columns["DML_DMLIDNadrzedny"];
                this.columnDML_SNLID = base.Columns["DML_SNLID"];
                this.columnDML_DSLID = base.Columns["DML_DSLID"];
                this.columnDML_PTMID = base.Columns["DML_PTMID"];
                this.columnDML_IloscJMZ = base.Columns["DML_IloscJMZ"];
                this.columnDML_CzyUtworzeniePartii = base.Columns["DML_CzyUtworzeniePartii"];
                this.columnDML_CzyZmieniloStan = base.Columns["DML_CzyZmieniloStan"];
                this.columnDML_CzyRozchodowana = base.Columns["DML_CzyRozchodowana"];
                this.columnDML_CzyWyslane = base.Columns["DML_CzyWyslane"];
                this.columnDML_RENID = base.Columns["DML_RENID"];
                this.columnDML_ARTID = base.Columns["DML_ARTID"];
                this.columnDML_Zawartosc = base.Columns["DML_Zawartosc"];
                this.columnDML_JMM = base.Columns["DML_JMM"];
                this.columnDML_JMZ = base.Columns["DML_JMZ"];
                this.columnDML_VATSymbol = base.Columns["DML_VATSymbol"];
                this.columnDML_VATProcent = base.Columns["DML_VATProcent"];
                this.columnDML_DataWaznosci = base.Columns["DML_DataWaznosci"];
                this.columnDML_IloscJMM = base.Columns["DML_IloscJMM"];
                this.columnDML_Cena = base.Columns["DML_Cena"];
                this.columnDML_CzyUsuniety = base.Columns["DML_CzyUsuniety"];
                this.columnDML_CenaBrutto = base.Columns["DML_CenaBrutto"];
                this.columnDML_Wartosc = base.Columns["DML_Wartosc"];
                this.columnDML_Stan = base.Columns["DML_Stan"];
                this.columnDML_DataUtworzenia = base.Columns["DML_DataUtworzenia"];
                this.columnDML_CzyPrzekroczonoStanMagazynowy = base.Columns["DML_CzyPrzekroczonoStanMagazynowy"];
                this.columnDML_NazwaArtykulu = base.Columns["DML_NazwaArtykulu"];
                this.columnDML_Nr = base.Columns["DML_Nr"];
                this.columnDML_OperacjaRozchoduId = base.Columns["DML_OperacjaRozchoduId"];
                this.columnDML_ZamiennikTowaruId = base.Columns["DML_ZamiennikTowaruId"];
                this.columnDML_IloscZamiennik = base.Columns["DML_IloscZamiennik"];
                this.columnDML_LiczbaPorzadkowa = base.Columns["DML_LiczbaPorzadkowa"];
                this.columnDML_ZdejmujeArtykul = base.Columns["DML_ZdejmujeArtykul"];
                this.columnDMN_MAGID = base.Columns["DMN_MAGID"];
                this.columnDMN_PelnyNrDokumentu = base.Columns["DMN_PelnyNrDokumentu"];
                this.columnDML_KodPaskowy = base.Columns["DML_KodPaskowy"];
                this.columnDML_IloscPrzyjeta = base.Columns["DML_IloscPrzyjeta"];
                this.columnCenaEwidencyjna = base.Columns["CenaEwidencyjna"];
                this.columnDML_CenaOstatnia = base.Columns["DML_CenaOstatnia"];
                this.columnDML_CenaTransferu = base.Columns["DML_CenaTransferu"];
                this.columnCenaSprzedazyBrutto = base.Columns["CenaSprzedazyBrutto"];
                this.columnCzyUstalonaZawartosc = base.Columns["CzyUstalonaZawartosc"];
                this.columnPKWiU = base.Columns["PKWiU"];
                this.columnART_VATSprzedazySymbol = base.Columns["ART_VATSprzedazySymbol"];
                this.columnART_VATSprzedazyProcent = base.Columns["ART_VATSprzedazyProcent"];
                this.columnCzyDrozszy = base.Columns["CzyDrozszy"];
                this.columnCzyTanszy = base.Columns["CzyTanszy"];
                this.columnWartoscBrutto = base.Columns["WartoscBrutto"];
                this.columnDZLID = base.Columns["DZLID"];
                this.columnCechaP = base.Columns["CechaP"];
                this.columnCechaR = base.Columns["CechaR"];
                this.columnCechaK = base.Columns["CechaK"];
                this.columnWALID = base.Columns["WALID"];
                this.columnCenaWWalucie = base.Columns["CenaWWalucie"];
                this.columnNazwaWaluty = base.Columns["NazwaWaluty"];
                this.columnWartoscWWalucie = base.Columns["WartoscWWalucie"];
                this.columnART_Skrot = base.Columns["ART_Skrot"];
                this.columnCzyBlokadaCenyZakupu = base.Columns["CzyBlokadaCenyZakupu"];
                this.columnPANID = base.Columns["PANID"];
                this.columnPanstwo = base.Columns["Panstwo"];
                this.columnDML_CzyZweryfikowanoKodPaskowy = base.Columns["DML_CzyZweryfikowanoKodPaskowy"];
                this.columnPTM_PTMIDWyslane = base.Columns["PTM_PTMIDWyslane"];
            }
        }
    }
}
