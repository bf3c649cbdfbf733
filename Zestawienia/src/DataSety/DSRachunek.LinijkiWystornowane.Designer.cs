namespace Zestawienia.DataSety {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("DSRachunek")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class DSRachunek : global::System.Data.DataSet {

		/// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class fnDSL_LinijkiOtwartegoRachunkuWystornowaneDataTable : global::System.Data.TypedTableBase<fnDSL_LinijkiOtwartegoRachunkuWystornowaneRow> {
            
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

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public fnDSL_LinijkiOtwartegoRachunkuWystornowaneRow AddfnDSL_LinijkiOtwartegoRachunkuWystornowaneRow(long DSL_DSRID, fnDSL_LinijkiOtwartegoRachunkuWystornowaneRow parentfnDSL_LinijkiOtwartegoRachunkuWystornowaneRowByfnDSL_LinijkiOtwartegoRachunkuBezStorn_fnDSL_LinijkiOtwartegoRachunkuBezStorn1, short DSL_NrPozycji, byte DSL_KolejnoscPodawania, byte DSL_NrGoscia, decimal DSL_Ilosc, decimal DSL_Zawartosc, bool ART_CzySprzedazNaMinuty, string JMZ, int DSL_ARTID, int ART_Nr, string ART_Skrot, string ART_Nazwa, byte ART_ARRID, decimal DSL_CenaSprzedazyBrutto, decimal DSL_CenaNominalnaBrutto, int DSL_FRBID, string FRB_Nazwa, decimal DSL_ProcentRabatu, string DSL_Opis, bool ART_CzyZastrzezonyWSprzedazy, string DSL_InformacjeDoKuchni, byte DSL_IloscCzesciDzielona, byte DSL_IloscCzesciKrojona, byte DSL_IloscTalerzy, int DSL_RENID, System.DateTime DSL_DataOperacji, System.DateTime DSL_DataZamowienia, System.DateTime DSL_DataPrzygotowania, int DSL_OPRID, string OPR_Imie, string OPR_Nazwisko, byte DSL_DLTID, byte DSL_DLSID, string JMS, decimal DSL_CenaBonowaniaBrutto, decimal DSL_KwotaFP1, decimal DSL_KwotaFP2, bool DSL_CzyKwotaFP1PobranaZKarty, bool DSL_CzyKwotaFP2PobranaZKarty, byte DSL_FPLID1, byte DSL_FPLID2, decimal DSL_KwotaFP1WWalucie, decimal DSL_KwotaFP2WWalucie, byte DSL_WALIDKwotyFP1, byte DSL_WALIDKwotyFP2, decimal DSL_VATProcent, string DSL_VATSymbol, string ART_PKWIU, string DSL_IDAutoryzacjiFP1, string DSL_IDAutoryzacjiFP2, string CTL_Skrot, int DSL_PRNIDWymaganie, int DSL_PRNIDNagroda, int DSL_CTLID, bool DSL_CzyWydanieGratisu, short ART_PunktyMinus, short ART_PunktyPlus, long DSL_DSLID2StopienPowiazania, string CechaP, string CechaR, string CechaK, bool CzyZaliczka, bool CzyWykorzystana, long DSSID, long DSRIDZaliczki, long TS) {
                fnDSL_LinijkiOtwartegoRachunkuWystornowaneRow rowfnDSL_LinijkiOtwartegoRachunkuWystornowaneRow = ((fnDSL_LinijkiOtwartegoRachunkuWystornowaneRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        DSL_DSRID,
                        null,
                        null,
                        DSL_NrPozycji,
                        DSL_KolejnoscPodawania,
                        DSL_NrGoscia,
                        DSL_Ilosc,
                        DSL_Zawartosc,
                        ART_CzySprzedazNaMinuty,
                        JMZ,
                        DSL_ARTID,
                        ART_Nr,
                        ART_Skrot,
                        ART_Nazwa,
                        ART_ARRID,
                        DSL_CenaSprzedazyBrutto,
                        DSL_CenaNominalnaBrutto,
                        DSL_FRBID,
                        FRB_Nazwa,
                        DSL_ProcentRabatu,
                        DSL_Opis,
                        ART_CzyZastrzezonyWSprzedazy,
                        DSL_InformacjeDoKuchni,
                        DSL_IloscCzesciDzielona,
                        DSL_IloscCzesciKrojona,
                        DSL_IloscTalerzy,
                        DSL_RENID,
                        DSL_DataOperacji,
                        DSL_DataZamowienia,
                        DSL_DataPrzygotowania,
                        DSL_OPRID,
                        OPR_Imie,
                        OPR_Nazwisko,
                        DSL_DLTID,
                        DSL_DLSID,
                        JMS,
                        DSL_CenaBonowaniaBrutto,
                        DSL_KwotaFP1,
                        DSL_KwotaFP2,
                        DSL_CzyKwotaFP1PobranaZKarty,
                        DSL_CzyKwotaFP2PobranaZKarty,
                        DSL_FPLID1,
                        DSL_FPLID2,
                        DSL_KwotaFP1WWalucie,
                        DSL_KwotaFP2WWalucie,
                        DSL_WALIDKwotyFP1,
                        DSL_WALIDKwotyFP2,
                        DSL_VATProcent,
                        DSL_VATSymbol,
                        ART_PKWIU,
                        DSL_IDAutoryzacjiFP1,
                        DSL_IDAutoryzacjiFP2,
                        CTL_Skrot,
                        DSL_PRNIDWymaganie,
                        DSL_PRNIDNagroda,
                        DSL_CTLID,
                        DSL_CzyWydanieGratisu,
                        ART_PunktyMinus,
                        ART_PunktyPlus,
                        DSL_DSLID2StopienPowiazania,
                        CechaP,
                        CechaR,
                        CechaK,
                        CzyZaliczka,
                        CzyWykorzystana,
                        DSSID,
                        DSRIDZaliczki,
                        TS};
                if ((parentfnDSL_LinijkiOtwartegoRachunkuWystornowaneRowByfnDSL_LinijkiOtwartegoRachunkuBezStorn_fnDSL_LinijkiOtwartegoRachunkuBezStorn1 != null)) {
                    columnValuesArray[2] = parentfnDSL_LinijkiOtwartegoRachunkuWystornowaneRowByfnDSL_LinijkiOtwartegoRachunkuBezStorn_fnDSL_LinijkiOtwartegoRachunkuBezStorn1[1];
                }
                rowfnDSL_LinijkiOtwartegoRachunkuWystornowaneRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowfnDSL_LinijkiOtwartegoRachunkuWystornowaneRow);
                return rowfnDSL_LinijkiOtwartegoRachunkuWystornowaneRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public fnDSL_LinijkiOtwartegoRachunkuWystornowaneRow FindByDSL_ID(long DSL_ID) {
                return ((fnDSL_LinijkiOtwartegoRachunkuWystornowaneRow)(this.Rows.Find(new object[] {
                            DSL_ID})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                fnDSL_LinijkiOtwartegoRachunkuWystornowaneDataTable cln = ((fnDSL_LinijkiOtwartegoRachunkuWystornowaneDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new fnDSL_LinijkiOtwartegoRachunkuWystornowaneDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal void InitVars() {
                this.columnDSL_DSRID = base.Columns["DSL_DSRID"];
                this.columnDSL_ID = base.Columns["DSL_ID"];
                this.columnDSL_DSLIDPowiazana = base.Columns["DSL_DSLIDPowiazana"];
                this.columnDSL_NrPozycji = base.Columns["DSL_NrPozycji"];
                this.columnDSL_KolejnoscPodawania = base.Columns["DSL_KolejnoscPodawania"];
                this.columnDSL_NrGoscia = base.Columns["DSL_NrGoscia"];
                this.columnDSL_Ilosc = base.Columns["DSL_Ilosc"];
                this.columnDSL_Zawartosc = base.Columns["DSL_Zawartosc"];
                this.columnART_CzySprzedazNaMinuty = base.Columns["ART_CzySprzedazNaMinuty"];
                this.columnJMZ = base.Columns["JMZ"];
                this.columnDSL_ARTID = base.Columns["DSL_ARTID"];
                this.columnART_Nr = base.Columns["ART_Nr"];
                this.columnART_Skrot = base.Columns["ART_Skrot"];
                this.columnART_Nazwa = base.Columns["ART_Nazwa"];
                this.columnART_ARRID = base.Columns["ART_ARRID"];
                this.columnDSL_CenaSprzedazyBrutto = base.Columns["DSL_CenaSprzedazyBrutto"];
                this.columnDSL_CenaNominalnaBrutto = base.Columns["DSL_CenaNominalnaBrutto"];
                this.columnDSL_FRBID = base.Columns["DSL_FRBID"];
                this.columnFRB_Nazwa = base.Columns["FRB_Nazwa"];
                this.columnDSL_ProcentRabatu = base.Columns["DSL_ProcentRabatu"];
                this.columnDSL_Opis = base.Columns["DSL_Opis"];
                this.columnART_CzyZastrzezonyWSprzedazy = base.Columns["ART_CzyZastrzezonyWSprzedazy"];
                this.columnDSL_InformacjeDoKuchni = base.Columns["DSL_InformacjeDoKuchni"];
                this.columnDSL_IloscCzesciDzielona = base.Columns["DSL_IloscCzesciDzielona"];
                this.columnDSL_IloscCzesciKrojona = base.Columns["DSL_IloscCzesciKrojona"];
                this.columnDSL_IloscTalerzy = base.Columns["DSL_IloscTalerzy"];
                this.columnDSL_RENID = base.Columns["DSL_RENID"];
                this.columnDSL_DataOperacji = base.Columns["DSL_DataOperacji"];
                this.columnDSL_DataZamowienia = base.Columns["DSL_DataZamowienia"];
                this.columnDSL_DataPrzygotowania = base.Columns["DSL_DataPrzygotowania"];
                this.columnDSL_OPRID = base.Columns["DSL_OPRID"];
                this.columnOPR_Imie = base.Columns["OPR_Imie"];
                this.columnOPR_Nazwisko = base.Columns["OPR_Nazwisko"];
                this.columnDSL_DLTID = base.Columns["DSL_DLTID"];
                this.columnDSL_DLSID = base.Columns["DSL_DLSID"];
                this.columnJMS = base.Columns["JMS"];
                this.columnDSL_CenaBonowaniaBrutto = base.Columns["DSL_CenaBonowaniaBrutto"];
                this.columnDSL_KwotaFP1 = base.Columns["DSL_KwotaFP1"];
                this.columnDSL_KwotaFP2 = base.Columns["DSL_KwotaFP2"];
                this.columnDSL_CzyKwotaFP1PobranaZKarty = base.Columns["DSL_CzyKwotaFP1PobranaZKarty"];
                this.columnDSL_CzyKwotaFP2PobranaZKarty = base.Columns["DSL_CzyKwotaFP2PobranaZKarty"];
                this.columnDSL_FPLID1 = base.Columns["DSL_FPLID1"];
                this.columnDSL_FPLID2 = base.Columns["DSL_FPLID2"];
                this.columnDSL_KwotaFP1WWalucie = base.Columns["DSL_KwotaFP1WWalucie"];
                this.columnDSL_KwotaFP2WWalucie = base.Columns["DSL_KwotaFP2WWalucie"];
                this.columnDSL_WALIDKwotyFP1 = base.Columns["DSL_WALIDKwotyFP1"];
                this.columnDSL_WALIDKwotyFP2 = base.Columns["DSL_WALIDKwotyFP2"];
                this.columnDSL_VATProcent = base.Columns["DSL_VATProcent"];
                this.columnDSL_VATSymbol = base.Columns["DSL_VATSymbol"];
                this.columnART_PKWIU = base.Columns["ART_PKWIU"];
                this.columnDSL_IDAutoryzacjiFP1 = base.Columns["DSL_IDAutoryzacjiFP1"];
                this.columnDSL_IDAutoryzacjiFP2 = base.Columns["DSL_IDAutoryzacjiFP2"];
                this.columnCTL_Skrot = base.Columns["CTL_Skrot"];
                this.columnDSL_PRNIDWymaganie = base.Columns["DSL_PRNIDWymaganie"];
                this.columnDSL_PRNIDNagroda = base.Columns["DSL_PRNIDNagroda"];
                this.columnDSL_CTLID = base.Columns["DSL_CTLID"];
                this.columnDSL_CzyWydanieGratisu = base.Columns["DSL_CzyWydanieGratisu"];
                this.columnART_PunktyMinus = base.Columns["ART_PunktyMinus"];
                this.columnART_PunktyPlus = base.Columns["ART_PunktyPlus"];
                this.columnDSL_DSLID2StopienPowiazania = base.Columns["DSL_DSLID2StopienPowiazania"];
                this.columnCechaP = base.Columns["CechaP"];
                this.columnCechaR = base.Columns["CechaR"];
                this.columnCechaK = base.Columns["CechaK"];
                this.columnCzyZaliczka = base.Columns["CzyZaliczka"];
                this.columnCzyWykorzystana = base.Columns["CzyWykorzystana"];
                this.columnDSSID = base.Columns["DSSID"];
                this.columnDSRIDZaliczki = base.Columns["DSRIDZaliczki"];
                this.columnTS = base.Columns["TS"];
            }
        }
    }
}
