#pragma warning disable 1591

namespace Zestawienia.DataSety {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSRachunek : global::System.Data.DataSet {

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class fnDSL_LinijkiOtwartegoRachunkuWystornowaneDataTable : global::System.Data.TypedTableBase<fnDSL_LinijkiOtwartegoRachunkuWystornowaneRow> {
            
            private static global::System.DateTime columnDSL_DataPrzygotowania_defaultValue = global::System.DateTime.Parse("2001-01-01T00:00:00");
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private void InitClass() {
                this.columnDSL_DSRID = new global::System.Data.DataColumn("DSL_DSRID", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSL_DSRID);
                this.columnDSL_ID = new global::System.Data.DataColumn("DSL_ID", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSL_ID);
                this.columnDSL_DSLIDPowiazana = new global::System.Data.DataColumn("DSL_DSLIDPowiazana", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSL_DSLIDPowiazana);
                this.columnDSL_NrPozycji = new global::System.Data.DataColumn("DSL_NrPozycji", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSL_NrPozycji);
                this.columnDSL_KolejnoscPodawania = new global::System.Data.DataColumn("DSL_KolejnoscPodawania", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSL_KolejnoscPodawania);
                this.columnDSL_NrGoscia = new global::System.Data.DataColumn("DSL_NrGoscia", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSL_NrGoscia);
                this.columnDSL_Ilosc = new global::System.Data.DataColumn("DSL_Ilosc", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSL_Ilosc);
                this.columnDSL_Zawartosc = new global::System.Data.DataColumn("DSL_Zawartosc", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSL_Zawartosc);
                this.columnART_CzySprzedazNaMinuty = new global::System.Data.DataColumn("ART_CzySprzedazNaMinuty", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnART_CzySprzedazNaMinuty);
                this.columnJMZ = new global::System.Data.DataColumn("JMZ", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJMZ);
                this.columnDSL_ARTID = new global::System.Data.DataColumn("DSL_ARTID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSL_ARTID);
                this.columnART_Nr = new global::System.Data.DataColumn("ART_Nr", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnART_Nr);
                this.columnART_Skrot = new global::System.Data.DataColumn("ART_Skrot", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnART_Skrot);
                this.columnART_Nazwa = new global::System.Data.DataColumn("ART_Nazwa", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnART_Nazwa);
                this.columnART_ARRID = new global::System.Data.DataColumn("ART_ARRID", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnART_ARRID);
                this.columnDSL_CenaSprzedazyBrutto = new global::System.Data.DataColumn("DSL_CenaSprzedazyBrutto", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSL_CenaSprzedazyBrutto);
                this.columnDSL_CenaNominalnaBrutto = new global::System.Data.DataColumn("DSL_CenaNominalnaBrutto", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSL_CenaNominalnaBrutto);
                this.columnDSL_FRBID = new global::System.Data.DataColumn("DSL_FRBID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSL_FRBID);
                this.columnFRB_Nazwa = new global::System.Data.DataColumn("FRB_Nazwa", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFRB_Nazwa);
                this.columnDSL_ProcentRabatu = new global::System.Data.DataColumn("DSL_ProcentRabatu", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSL_ProcentRabatu);
                this.columnDSL_Opis = new global::System.Data.DataColumn("DSL_Opis", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSL_Opis);
                this.columnART_CzyZastrzezonyWSprzedazy = new global::System.Data.DataColumn("ART_CzyZastrzezonyWSprzedazy", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnART_CzyZastrzezonyWSprzedazy);
                this.columnDSL_InformacjeDoKuchni = new global::System.Data.DataColumn("DSL_InformacjeDoKuchni", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSL_InformacjeDoKuchni);
                this.columnDSL_IloscCzesciDzielona = new global::System.Data.DataColumn("DSL_IloscCzesciDzielona", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSL_IloscCzesciDzielona);
                this.columnDSL_IloscCzesciKrojona = new global::System.Data.DataColumn("DSL_IloscCzesciKrojona", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSL_IloscCzesciKrojona);
                this.columnDSL_IloscTalerzy = new global::System.Data.DataColumn("DSL_IloscTalerzy", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSL_IloscTalerzy);
                this.columnDSL_RENID = new global::System.Data.DataColumn("DSL_RENID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSL_RENID);
                this.columnDSL_DataOperacji = new global::System.Data.DataColumn("DSL_DataOperacji", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSL_DataOperacji);
                this.columnDSL_DataZamowienia = new global::System.Data.DataColumn("DSL_DataZamowienia", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSL_DataZamowienia);
                this.columnDSL_DataPrzygotowania = new global::System.Data.DataColumn("DSL_DataPrzygotowania", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSL_DataPrzygotowania);
                this.columnDSL_OPRID = new global::System.Data.DataColumn("DSL_OPRID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSL_OPRID);
                this.columnOPR_Imie = new global::System.Data.DataColumn("OPR_Imie", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOPR_Imie);
                this.columnOPR_Nazwisko = new global::System.Data.DataColumn("OPR_Nazwisko", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOPR_Nazwisko);
                this.columnDSL_DLTID = new global::System.Data.DataColumn("DSL_DLTID", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSL_DLTID);
                this.columnDSL_DLSID = new global::System.Data.DataColumn("DSL_DLSID", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSL_DLSID);
                this.columnJMS = new global::System.Data.DataColumn("JMS", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJMS);
                this.columnDSL_CenaBonowaniaBrutto = new global::System.Data.DataColumn("DSL_CenaBonowaniaBrutto", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSL_CenaBonowaniaBrutto);
                this.columnDSL_KwotaFP1 = new global::System.Data.DataColumn("DSL_KwotaFP1", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSL_KwotaFP1);
                this.columnDSL_KwotaFP2 = new global::System.Data.DataColumn("DSL_KwotaFP2", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSL_KwotaFP2);
                this.columnDSL_CzyKwotaFP1PobranaZKarty = new global::System.Data.DataColumn("DSL_CzyKwotaFP1PobranaZKarty", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSL_CzyKwotaFP1PobranaZKarty);
                this.columnDSL_CzyKwotaFP2PobranaZKarty = new global::System.Data.DataColumn("DSL_CzyKwotaFP2PobranaZKarty", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSL_CzyKwotaFP2PobranaZKarty);
                this.columnDSL_FPLID1 = new global::System.Data.DataColumn("DSL_FPLID1", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSL_FPLID1);
                this.columnDSL_FPLID2 = new global::System.Data.DataColumn("DSL_FPLID2", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSL_FPLID2);
                this.columnDSL_KwotaFP1WWalucie = new global::System.Data.DataColumn("DSL_KwotaFP1WWalucie", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSL_KwotaFP1WWalucie);
                this.columnDSL_KwotaFP2WWalucie = new global::System.Data.DataColumn("DSL_KwotaFP2WWalucie", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSL_KwotaFP2WWalucie);
                this.columnDSL_WALIDKwotyFP1 = new global::System.Data.DataColumn("DSL_WALIDKwotyFP1", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSL_WALIDKwotyFP1);
                this.columnDSL_WALIDKwotyFP2 = new global::System.Data.DataColumn("DSL_WALIDKwotyFP2", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSL_WALIDKwotyFP2);
                this.columnDSL_VATProcent = new global::System.Data.DataColumn("DSL_VATProcent", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSL_VATProcent);
                this.columnDSL_VATSymbol = new global::System.Data.DataColumn("DSL_VATSymbol", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSL_VATSymbol);
                this.columnART_PKWIU = new global::System.Data.DataColumn("ART_PKWIU", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnART_PKWIU);
                this.columnDSL_IDAutoryzacjiFP1 = new global::System.Data.DataColumn("DSL_IDAutoryzacjiFP1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSL_IDAutoryzacjiFP1);
                this.columnDSL_IDAutoryzacjiFP2 = new global::System.Data.DataColumn("DSL_IDAutoryzacjiFP2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSL_IDAutoryzacjiFP2);
                this.columnCTL_Skrot = new global::System.Data.DataColumn("CTL_Skrot", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCTL_Skrot);
                this.columnDSL_PRNIDWymaganie = new global::System.Data.DataColumn("DSL_PRNIDWymaganie", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSL_PRNIDWymaganie);
                this.columnDSL_PRNIDNagroda = new global::System.Data.DataColumn("DSL_PRNIDNagroda", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSL_PRNIDNagroda);
                this.columnDSL_CTLID = new global::System.Data.DataColumn("DSL_CTLID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSL_CTLID);
                this.columnDSL_CzyWydanieGratisu = new global::System.Data.DataColumn("DSL_CzyWydanieGratisu", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSL_CzyWydanieGratisu);
                this.columnART_PunktyMinus = new global::System.Data.DataColumn("ART_PunktyMinus", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnART_PunktyMinus);
                this.columnART_PunktyPlus = new global::System.Data.DataColumn("ART_PunktyPlus", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnART_PunktyPlus);
                this.columnDSL_DSLID2StopienPowiazania = new global::System.Data.DataColumn("DSL_DSLID2StopienPowiazania", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSL_DSLID2StopienPowiazania);
                this.columnCechaP = new global::System.Data.DataColumn("CechaP", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCechaP);
                this.columnCechaR = new global::System.Data.DataColumn("CechaR", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCechaR);
                this.columnCechaK = new global::System.Data.DataColumn("CechaK", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCechaK);
                this.columnCzyZaliczka = new global::System.Data.DataColumn("CzyZaliczka", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCzyZaliczka);
                this.columnCzyWykorzystana = new global::System.Data.DataColumn("CzyWykorzystana", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCzyWykorzystana);
                this.columnDSSID = new global::System.Data.DataColumn("DSSID", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSSID);
                this.columnDSRIDZaliczki = new global::System.Data.DataColumn("DSRIDZaliczki", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSRIDZaliczki);
                this.columnTS = new global::System.Data.DataColumn("TS", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTS);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnDSL_ID}, true));
                this.columnDSL_DSRID.DefaultValue = ((long)(0));
                this.columnDSL_ID.AutoIncrement = true;
                this.columnDSL_ID.AutoIncrementSeed = -1;
                this.columnDSL_ID.AutoIncrementStep = -1;
                this.columnDSL_ID.AllowDBNull = false;
                this.columnDSL_ID.Unique = true;
                this.columnDSL_DSLIDPowiazana.DefaultValue = ((long)(0));
                this.columnDSL_NrPozycji.AllowDBNull = false;
                this.columnDSL_NrPozycji.DefaultValue = ((short)(0));
                this.columnDSL_KolejnoscPodawania.DefaultValue = ((byte)(0));
                this.columnDSL_NrGoscia.DefaultValue = ((byte)(0));
                this.columnDSL_Ilosc.AllowDBNull = false;
                this.columnDSL_Ilosc.DefaultValue = ((decimal)(0m));
                this.columnDSL_Zawartosc.AllowDBNull = false;
                this.columnDSL_Zawartosc.DefaultValue = ((decimal)(1m));
                this.columnART_CzySprzedazNaMinuty.AllowDBNull = false;
                this.columnART_CzySprzedazNaMinuty.DefaultValue = false;
                this.columnJMZ.DefaultValue = " ";
                this.columnJMZ.MaxLength = 3;
                this.columnDSL_ARTID.AllowDBNull = false;
                this.columnDSL_ARTID.DefaultValue = 0;
                this.columnART_Nr.AllowDBNull = false;
                this.columnART_Nr.DefaultValue = ((int)(0));
                this.columnART_Skrot.AllowDBNull = false;
                this.columnART_Skrot.DefaultValue = " ";
                this.columnART_Nazwa.AllowDBNull = false;
                this.columnART_Nazwa.DefaultValue = " ";
                this.columnART_ARRID.AllowDBNull = false;
                this.columnART_ARRID.DefaultValue = ((byte)(0));
                this.columnDSL_CenaSprzedazyBrutto.AllowDBNull = false;
                this.columnDSL_CenaSprzedazyBrutto.DefaultValue = ((decimal)(0m));
                this.columnDSL_CenaNominalnaBrutto.AllowDBNull = false;
                this.columnDSL_CenaNominalnaBrutto.DefaultValue = ((decimal)(0m));
                this.columnDSL_FRBID.DefaultValue = 0;
                this.columnFRB_Nazwa.DefaultValue = " ";
                this.columnFRB_Nazwa.MaxLength = 50;
                this.columnDSL_ProcentRabatu.DefaultValue = ((decimal)(0m));
                this.columnDSL_Opis.DefaultValue = " ";
                this.columnDSL_Opis.MaxLength = 1000;
                this.columnART_CzyZastrzezonyWSprzedazy.AllowDBNull = false;
                this.columnART_CzyZastrzezonyWSprzedazy.DefaultValue = false;
                this.columnDSL_InformacjeDoKuchni.MaxLength = 100;
                this.columnDSL_RENID.DefaultValue = 0;
                this.columnDSL_DataPrzygotowania.DefaultValue = DSRachunek.fnDSL_LinijkiOtwartegoRachunkuWystornowaneDataTable.columnDSL_DataPrzygotowania_defaultValue;
                this.columnDSL_OPRID.AllowDBNull = false;
                this.columnDSL_OPRID.DefaultValue = 0;
                this.columnOPR_Imie.DefaultValue = " ";
                this.columnOPR_Imie.MaxLength = 50;
                this.columnOPR_Nazwisko.DefaultValue = " ";
                this.columnOPR_Nazwisko.MaxLength = 50;
                this.columnDSL_DLTID.AllowDBNull = false;
                this.columnDSL_DLTID.DefaultValue = ((byte)(0));
                this.columnDSL_DLSID.AllowDBNull = false;
                this.columnDSL_DLSID.DefaultValue = ((byte)(0));
                this.columnJMS.AllowDBNull = false;
                this.columnJMS.DefaultValue = " ";
                this.columnJMS.MaxLength = 3;
                this.columnDSL_CenaBonowaniaBrutto.DefaultValue = ((decimal)(0m));
                this.columnDSL_KwotaFP1.AllowDBNull = false;
                this.columnDSL_KwotaFP1.DefaultValue = ((decimal)(0m));
                this.columnDSL_KwotaFP2.AllowDBNull = false;
                this.columnDSL_KwotaFP2.DefaultValue = ((decimal)(0m));
                this.columnDSL_CzyKwotaFP1PobranaZKarty.DefaultValue = false;
                this.columnDSL_CzyKwotaFP2PobranaZKarty.DefaultValue = false;
                this.columnDSL_FPLID1.AllowDBNull = false;
                this.columnDSL_FPLID1.DefaultValue = ((byte)(0));
                this.columnDSL_FPLID2.AllowDBNull = false;
                this.columnDSL_FPLID2.DefaultValue = ((byte)(0));
                this.columnDSL_KwotaFP1WWalucie.DefaultValue = ((decimal)(0m));
                this.columnDSL_KwotaFP2WWalucie.DefaultValue = ((decimal)(0m));
                this.columnDSL_WALIDKwotyFP1.DefaultValue = ((byte)(0));
                this.columnDSL_WALIDKwotyFP2.DefaultValue = ((byte)(0));
                this.columnDSL_VATProcent.DefaultValue = ((decimal)(0m));
                this.columnDSL_VATSymbol.DefaultValue = "\"\"";
                this.columnART_PKWIU.MaxLength = 50;
                this.columnDSL_IDAutoryzacjiFP1.MaxLength = 50;
                this.columnDSL_IDAutoryzacjiFP2.MaxLength = 50;
                this.columnCTL_Skrot.MaxLength = 12;
                this.columnDSL_PRNIDWymaganie.DefaultValue = 0;
                this.columnDSL_PRNIDNagroda.DefaultValue = 0;
                this.columnDSL_CTLID.DefaultValue = 0;
                this.columnDSL_CzyWydanieGratisu.AllowDBNull = false;
                this.columnDSL_CzyWydanieGratisu.DefaultValue = false;
                this.columnART_PunktyMinus.AllowDBNull = false;
                this.columnART_PunktyMinus.DefaultValue = ((short)(0));
                this.columnART_PunktyPlus.AllowDBNull = false;
                this.columnART_PunktyPlus.DefaultValue = ((short)(0));
                this.columnDSL_DSLID2StopienPowiazania.DefaultValue = ((long)(0));
                this.columnCechaP.DefaultValue = " ";
                this.columnCechaR.DefaultValue = " ";
                this.columnCechaK.DefaultValue = " ";
                this.columnCzyZaliczka.DefaultValue = false;
                this.columnCzyWykorzystana.DefaultValue = false;
                this.columnDSSID.DefaultValue = ((long)(0));
                this.columnDSRIDZaliczki.DefaultValue = ((long)(0));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public fnDSL_LinijkiOtwartegoRachunkuWystornowaneRow NewfnDSL_LinijkiOtwartegoRachunkuWystornowaneRow() {
                return ((fnDSL_LinijkiOtwartegoRachunkuWystornowaneRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new fnDSL_LinijkiOtwartegoRachunkuWystornowaneRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(fnDSL_LinijkiOtwartegoRachunkuWystornowaneRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.fnDSL_LinijkiOtwartegoRachunkuWystornowaneRowChanged != null)) {
                    this.fnDSL_LinijkiOtwartegoRachunkuWystornowaneRowChanged(this, new fnDSL_LinijkiOtwartegoRachunkuWystornowaneRowChangeEvent(((fnDSL_LinijkiOtwartegoRachunkuWystornowaneRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.fnDSL_LinijkiOtwartegoRachunkuWystornowaneRowChanging != null)) {
                    this.fnDSL_LinijkiOtwartegoRachunkuWystornowaneRowChanging(this, new fnDSL_LinijkiOtwartegoRachunkuWystornowaneRowChangeEvent(((fnDSL_LinijkiOtwartegoRachunkuWystornowaneRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.fnDSL_LinijkiOtwartegoRachunkuWystornowaneRowDeleted != null)) {
                    this.fnDSL_LinijkiOtwartegoRachunkuWystornowaneRowDeleted(this, new fnDSL_LinijkiOtwartegoRachunkuWystornowaneRowChangeEvent(((fnDSL_LinijkiOtwartegoRachunkuWystornowaneRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.fnDSL_LinijkiOtwartegoRachunkuWystornowaneRowDeleting != null)) {
                    this.fnDSL_LinijkiOtwartegoRachunkuWystornowaneRowDeleting(this, new fnDSL_LinijkiOtwartegoRachunkuWystornowaneRowChangeEvent(((fnDSL_LinijkiOtwartegoRachunkuWystornowaneRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public void RemovefnDSL_LinijkiOtwartegoRachunkuWystornowaneRow(fnDSL_LinijkiOtwartegoRachunkuWystornowaneRow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                DSRachunek ds = new DSRachunek();
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "fnDSL_LinijkiOtwartegoRachunkuWystornowaneDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                    try {
                        global::System.Xml.Schema.XmlSchema schema = null;
                        dsSchema.Write(s1);
                        for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                            s2.SetLength(0);
                            schema.Write(s2);
                            if ((s1.Length == s2.Length)) {
                                s1.Position = 0;
                                s2.Position = 0;
                                for (; ((s1.Position != s1.Length) 
                                            && (s1.ReadByte() == s2.ReadByte())); ) {
                                    ;
                                }
                                if ((s1.Position == s1.Length)) {
                                    return type;
                                }
                            }
                        }
                    }
                    finally {
                        if ((s1 != null)) {
                            s1.Close();
                        }
                        if ((s2 != null)) {
                            s2.Close();
                        }
                    }
                }
                xs.Add(dsSchema);
                return type;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class fnDSL_LinijkiOtwartegoRachunkuBezStornRow : global::System.Data.DataRow {
            
            private fnDSL_LinijkiOtwartegoRachunkuBezStornDataTable tablefnDSL_LinijkiOtwartegoRachunkuBezStorn;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal fnDSL_LinijkiOtwartegoRachunkuBezStornRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablefnDSL_LinijkiOtwartegoRachunkuBezStorn = ((fnDSL_LinijkiOtwartegoRachunkuBezStornDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public long DSL_DSRID {
                get {
                    try {
                        return ((long)(this[this.tablefnDSL_LinijkiOtwartegoRachunkuBezStorn.DSL_DSRIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DSL_DSRID\' in table \'fnDSL_LinijkiOtwartegoRachunkuBezStorn" +
                                "\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablefnDSL_LinijkiOtwartegoRachunkuBezStorn.DSL_DSRIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public long DSL_ID {
                get {
                    return ((long)(this[this.tablefnDSL_LinijkiOtwartegoRachunkuBezStorn.DSL_IDColumn]));
                }
                set {
                    this[this.tablefnDSL_LinijkiOtwartegoRachunkuBezStorn.DSL_IDColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
