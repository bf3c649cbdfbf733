namespace Zestawienia.DataSety {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("DSRezerwacja")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class DSRezerwacja : global::System.Data.DataSet {
        
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class RZR_RezerwacjeRachunkiDataTable : global::System.Data.TypedTableBase<RZR_RezerwacjeRachunkiRow> {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            internal void InitVars() {
                this.columnDSR_ID = base.Columns["DSR_ID"];
                this.columnDSR_RZNID = base.Columns["DSR_RZNID"];
                this.columnDSR_Opis = base.Columns["DSR_Opis"];
                this.columnDSR_NrRachunku = base.Columns["DSR_NrRachunku"];
                this.columnSSP_Nazwa = base.Columns["SSP_Nazwa"];
                this.columnART_Nazwa = base.Columns["ART_Nazwa"];
                this.columnDSL_ID = base.Columns["DSL_ID"];
                this.columnDSL_Ilosc = base.Columns["DSL_Ilosc"];
                this.columnDSL_VATSymbol = base.Columns["DSL_VATSymbol"];
                this.columnDSL_CenaBrutto = base.Columns["DSL_CenaBrutto"];
                this.columnDSL_RZLID = base.Columns["DSL_RZLID"];
                this.columnFVN_ID = base.Columns["FVN_ID"];
                this.columnFVN_NumerFaktury = base.Columns["FVN_NumerFaktury"];
                this.columnDSR_CzyZamkniety = base.Columns["DSR_CzyZamkniety"];
                this.columnDSL_CzyRozliczona = base.Columns["DSL_CzyRozliczona"];
                this.columnDSR_CzyFiskalny = base.Columns["DSR_CzyFiskalny"];
                this.columnDSR_KONID = base.Columns["DSR_KONID"];
                this.columnDSR_CzyWybrany = base.Columns["DSR_CzyWybrany"];
                this.columnART_ID = base.Columns["ART_ID"];
                this.columnRZR_KontrahentNazwa = base.Columns["RZR_KontrahentNazwa"];
                this.columnDSL_Wartosc = base.Columns["DSL_Wartosc"];
                this.columnDSR_RabatRachunku = base.Columns["DSR_RabatRachunku"];
                this.columnDSL_RabatLinijki = base.Columns["DSL_RabatLinijki"];
                this.columnDSR_RabatRachunkuFormaPlatnosci = base.Columns["DSR_RabatRachunkuFormaPlatnosci"];
                this.columnRZMID = base.Columns["RZMID"];
                this.columnCzyDozwoloneStorno = base.Columns["CzyDozwoloneStorno"];
                this.columnDoZaplaty = base.Columns["DoZaplaty"];
                this.columnCzyWymeldowanyMeldunek = base.Columns["CzyWymeldowanyMeldunek"];
                this.columnCzyZaliczka = base.Columns["CzyZaliczka"];
                this.columnDSR_Termin = base.Columns["DSR_Termin"];
                this.columnCzyWykorzystana = base.Columns["CzyWykorzystana"];
                this.columnDSR_DataRachunku = base.Columns["DSR_DataRachunku"];
                this.columnDSS_ID = base.Columns["DSS_ID"];
                this.columnDSR_KwotaRabatu = base.Columns["DSR_KwotaRabatu"];
                this.columnDSL_FRBID = base.Columns["DSL_FRBID"];
                this.columnCzyPlaciKierownik = base.Columns["CzyPlaciKierownik"];
                this.columnRodzaj = base.Columns["Rodzaj"];
                this.columnRPH_ID = base.Columns["RPH_ID"];
                this.columnCzyNaliczany = base.Columns["CzyNaliczany"];
                this.columnCzyPrzekazanaZPos = base.Columns["CzyPrzekazanaZPos"];
                this.columnCzyRachunekOdroczony = base.Columns["CzyRachunekOdroczony"];
                this.columnCzyZablokowanyRabat = base.Columns["CzyZablokowanyRabat"];
                this.columnWartoscPrzedRabatem = base.Columns["WartoscPrzedRabatem"];
                this.columnDSL_OPRID = base.Columns["DSL_OPRID"];
                this.columnDSRIDZaliczki = base.Columns["DSRIDZaliczki"];
                this.columnDSGNr = base.Columns["DSGNr"];
                this.columnDSRIDWystawionejZaliczki = base.Columns["DSRIDWystawionejZaliczki"];
                this.columnDSL_Opis = base.Columns["DSL_Opis"];
                this.columnDSR_NrPokojuHotelowego = base.Columns["DSR_NrPokojuHotelowego"];
                this.columnNrDokumentu = base.Columns["NrDokumentu"];
                this.columnNRPlatnosciInternetowej = base.Columns["NRPlatnosciInternetowej"];
                this.columnStatusPlatnosci = base.Columns["StatusPlatnosci"];
                this.columnSPIID = base.Columns["SPIID"];
                this.columnRozpoczetaPlatnoscOnLine = base.Columns["RozpoczetaPlatnoscOnLine"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            private void InitClass() {
                this.columnDSR_ID = new global::System.Data.DataColumn("DSR_ID", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSR_ID);
                this.columnDSR_RZNID = new global::System.Data.DataColumn("DSR_RZNID", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSR_RZNID);
                this.columnDSR_Opis = new global::System.Data.DataColumn("DSR_Opis", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSR_Opis);
                this.columnDSR_NrRachunku = new global::System.Data.DataColumn("DSR_NrRachunku", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSR_NrRachunku);
                this.columnSSP_Nazwa = new global::System.Data.DataColumn("SSP_Nazwa", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSSP_Nazwa);
                this.columnART_Nazwa = new global::System.Data.DataColumn("ART_Nazwa", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnART_Nazwa);
                this.columnDSL_ID = new global::System.Data.DataColumn("DSL_ID", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSL_ID);
                this.columnDSL_Ilosc = new global::System.Data.DataColumn("DSL_Ilosc", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSL_Ilosc);
                this.columnDSL_VATSymbol = new global::System.Data.DataColumn("DSL_VATSymbol", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSL_VATSymbol);
                this.columnDSL_CenaBrutto = new global::System.Data.DataColumn("DSL_CenaBrutto", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSL_CenaBrutto);
                this.columnDSL_RZLID = new global::System.Data.DataColumn("DSL_RZLID", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSL_RZLID);
                this.columnFVN_ID = new global::System.Data.DataColumn("FVN_ID", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFVN_ID);
                this.columnFVN_NumerFaktury = new global::System.Data.DataColumn("FVN_NumerFaktury", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFVN_NumerFaktury);
                this.columnDSR_CzyZamkniety = new global::System.Data.DataColumn("DSR_CzyZamkniety", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSR_CzyZamkniety);
                this.columnDSL_CzyRozliczona = new global::System.Data.DataColumn("DSL_CzyRozliczona", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSL_CzyRozliczona);
                this.columnDSR_CzyFiskalny = new global::System.Data.DataColumn("DSR_CzyFiskalny", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSR_CzyFiskalny);
                this.columnDSR_KONID = new global::System.Data.DataColumn("DSR_KONID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSR_KONID);
                this.columnDSR_CzyWybrany = new global::System.Data.DataColumn("DSR_CzyWybrany", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSR_CzyWybrany);
                this.columnART_ID = new global::System.Data.DataColumn("ART_ID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnART_ID);
                this.columnRZR_KontrahentNazwa = new global::System.Data.DataColumn("RZR_KontrahentNazwa", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRZR_KontrahentNazwa);
                this.columnDSL_Wartosc = new global::System.Data.DataColumn("DSL_Wartosc", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSL_Wartosc);
                this.columnDSR_RabatRachunku = new global::System.Data.DataColumn("DSR_RabatRachunku", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSR_RabatRachunku);
                this.columnDSL_RabatLinijki = new global::System.Data.DataColumn("DSL_RabatLinijki", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSL_RabatLinijki);
                this.columnDSR_RabatRachunkuFormaPlatnosci = new global::System.Data.DataColumn("DSR_RabatRachunkuFormaPlatnosci", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSR_RabatRachunkuFormaPlatnosci);
                this.columnRZMID = new global::System.Data.DataColumn("RZMID", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRZMID);
                this.columnCzyDozwoloneStorno = new global::System.Data.DataColumn("CzyDozwoloneStorno", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCzyDozwoloneStorno);
                this.columnDoZaplaty = new global::System.Data.DataColumn("DoZaplaty", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDoZaplaty);
                this.columnCzyWymeldowanyMeldunek = new global::System.Data.DataColumn("CzyWymeldowanyMeldunek", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCzyWymeldowanyMeldunek);
                this.columnCzyZaliczka = new global::System.Data.DataColumn("CzyZaliczka", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCzyZaliczka);
                this.columnDSR_Termin = new global::System.Data.DataColumn("DSR_Termin", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSR_Termin);
                this.columnCzyWykorzystana = new global::System.Data.DataColumn("CzyWykorzystana", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCzyWykorzystana);
                this.columnDSR_DataRachunku = new global::System.Data.DataColumn("DSR_DataRachunku", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSR_DataRachunku);
                this.columnDSS_ID = new global::System.Data.DataColumn("DSS_ID", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSS_ID);
                this.columnDSR_KwotaRabatu = new global::System.Data.DataColumn("DSR_KwotaRabatu", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSR_KwotaRabatu);
                this.columnDSL_FRBID = new global::System.Data.DataColumn("DSL_FRBID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSL_FRBID);
                this.columnCzyPlaciKierownik = new global::System.Data.DataColumn("CzyPlaciKierownik", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCzyPlaciKierownik);
                this.columnRodzaj = new global::System.Data.DataColumn("Rodzaj", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRodzaj);
                this.columnRPH_ID = new global::System.Data.DataColumn("RPH_ID", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRPH_ID);
                this.columnCzyNaliczany = new global::System.Data.DataColumn("CzyNaliczany", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCzyNaliczany);
                this.columnCzyPrzekazanaZPos = new global::System.Data.DataColumn("CzyPrzekazanaZPos", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCzyPrzekazanaZPos);
                this.columnCzyRachunekOdroczony = new global::System.Data.DataColumn("CzyRachunekOdroczony", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCzyRachunekOdroczony);
                this.columnCzyZablokowanyRabat = new global::System.Data.DataColumn("CzyZablokowanyRabat", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCzyZablokowanyRabat);
                this.columnWartoscPrzedRabatem = new global::System.Data.DataColumn("WartoscPrzedRabatem", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWartoscPrzedRabatem);
                this.columnDSL_OPRID = new global::System.Data.DataColumn("DSL_OPRID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSL_OPRID);
                this.columnDSRIDZaliczki = new global::System.Data.DataColumn("DSRIDZaliczki", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSRIDZaliczki);
                this.columnDSGNr = new global::System.Data.DataColumn("DSGNr", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSGNr);
                this.columnDSRIDWystawionejZaliczki = new global::System.Data.DataColumn("DSRIDWystawionejZaliczki", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSRIDWystawionejZaliczki);
                this.columnDSL_Opis = new global::System.Data.DataColumn("DSL_Opis", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSL_Opis);
                this.columnDSR_NrPokojuHotelowego = new global::System.Data.DataColumn("DSR_NrPokojuHotelowego", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSR_NrPokojuHotelowego);
                this.columnNrDokumentu = new global::System.Data.DataColumn("NrDokumentu", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNrDokumentu);
                this.columnNRPlatnosciInternetowej = new global::System.Data.DataColumn("NRPlatnosciInternetowej", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNRPlatnosciInternetowej);
                this.columnStatusPlatnosci = new global::System.Data.DataColumn("StatusPlatnosci", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnStatusPlatnosci);
                this.columnSPIID = new global::System.Data.DataColumn("SPIID", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPIID);
                this.columnRozpoczetaPlatnoscOnLine = new global::System.Data.DataColumn("RozpoczetaPlatnoscOnLine", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRozpoczetaPlatnoscOnLine);
                this.columnDSR_ID.AutoIncrement = true;
                this.columnDSR_ID.AutoIncrementSeed = -1;
                this.columnDSR_ID.AutoIncrementStep = -1;
                this.columnDSR_ID.AllowDBNull = false;
                this.columnDSR_RZNID.AllowDBNull = false;
                this.columnDSR_RZNID.DefaultValue = ((long)(0));
                this.columnDSR_Opis.DefaultValue = " ";
                this.columnDSR_NrRachunku.AllowDBNull = false;
                this.columnDSR_NrRachunku.DefaultValue = 0;
                this.columnSSP_Nazwa.DefaultValue = " ";
                this.columnART_Nazwa.DefaultValue = " ";
                this.columnDSL_ID.AllowDBNull = false;
                this.columnDSL_ID.DefaultValue = ((long)(0));
                this.columnDSL_Ilosc.AllowDBNull = false;
                this.columnDSL_Ilosc.DefaultValue = ((decimal)(0));
                this.columnDSL_VATSymbol.AllowDBNull = false;
                this.columnDSL_VATSymbol.DefaultValue = " ";
                this.columnDSL_CenaBrutto.AllowDBNull = false;
                this.columnDSL_CenaBrutto.DefaultValue = ((decimal)(0));
                this.columnDSL_RZLID.AllowDBNull = false;
                this.columnDSL_RZLID.DefaultValue = ((long)(0));
                this.columnFVN_ID.DefaultValue = ((long)(0));
                this.columnFVN_NumerFaktury.DefaultValue = " ";
                this.columnDSR_CzyZamkniety.AllowDBNull = false;
                this.columnDSR_CzyZamkniety.DefaultValue = false;
                this.columnDSL_CzyRozliczona.AllowDBNull = false;
                this.columnDSL_CzyRozliczona.DefaultValue = false;
                this.columnDSR_CzyFiskalny.AllowDBNull = false;
                this.columnDSR_CzyFiskalny.DefaultValue = false;
                this.columnDSR_KONID.DefaultValue = 0;
                this.columnDSR_CzyWybrany.AllowDBNull = false;
                this.columnDSR_CzyWybrany.DefaultValue = false;
                this.columnDSL_Wartosc.DefaultValue = ((decimal)(0));
                this.columnRZMID.DefaultValue = ((long)(0));
                this.columnCzyDozwoloneStorno.DefaultValue = true;
                this.columnDoZaplaty.ReadOnly = true;
                this.columnCzyWymeldowanyMeldunek.DefaultValue = false;
                this.columnCzyZaliczka.DefaultValue = false;
                this.columnCzyWykorzystana.DefaultValue = false;
                this.columnDSS_ID.DefaultValue = ((long)(0));
                this.columnDSR_KwotaRabatu.DefaultValue = ((decimal)(0));
                this.columnDSL_FRBID.DefaultValue = 0;
                this.columnCzyPlaciKierownik.DefaultValue = false;
                this.columnRodzaj.DefaultValue = ((byte)(0));
                this.columnRPH_ID.DefaultValue = ((byte)(0));
                this.columnCzyNaliczany.DefaultValue = false;
                this.columnCzyPrzekazanaZPos.DefaultValue = false;
                this.columnCzyRachunekOdroczony.DefaultValue = false;
                this.columnCzyZablokowanyRabat.DefaultValue = false;
                this.columnWartoscPrzedRabatem.DefaultValue = ((decimal)(0));
                this.columnDSL_OPRID.DefaultValue = 0;
                this.columnDSRIDZaliczki.DefaultValue = ((long)(0));
                this.columnDSGNr.DefaultValue = ((long)(0));
                this.columnDSRIDWystawionejZaliczki.DefaultValue = ((long)(0));
                this.columnDSL_Opis.DefaultValue = " ";
                this.columnDSR_NrPokojuHotelowego.DefaultValue = "";
                this.columnNRPlatnosciInternetowej.DefaultValue = " ";
                this.columnStatusPlatnosci.DefaultValue = " ";
                this.columnSPIID.DefaultValue = ((byte)(0));
                this.columnRozpoczetaPlatnoscOnLine.DefaultValue = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public RZR_RezerwacjeRachunkiRow NewRZR_RezerwacjeRachunkiRow() {
                return ((RZR_RezerwacjeRachunkiRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new RZR_RezerwacjeRachunkiRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(RZR_RezerwacjeRachunkiRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            private void InitExpressions() {
                this.DoZaplatyColumn.Expression = "iif(CzyWykorzystana=false and CzyZaliczka=true and DSL_CzyRozliczona=true ,-DSL_Wartosc,iif" +
                    "(DSL_CzyRozliczona = false and CzyZaliczka=false,DSL_Wartosc,0))";
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.RZR_RezerwacjeRachunkiRowChanged != null)) {
                    this.RZR_RezerwacjeRachunkiRowChanged(this, new RZR_RezerwacjeRachunkiRowChangeEvent(((RZR_RezerwacjeRachunkiRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.RZR_RezerwacjeRachunkiRowChanging != null)) {
                    this.RZR_RezerwacjeRachunkiRowChanging(this, new RZR_RezerwacjeRachunkiRowChangeEvent(((RZR_RezerwacjeRachunkiRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.RZR_RezerwacjeRachunkiRowDeleted != null)) {
                    this.RZR_RezerwacjeRachunkiRowDeleted(this, new RZR_RezerwacjeRachunkiRowChangeEvent(((RZR_RezerwacjeRachunkiRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.RZR_RezerwacjeRachunkiRowDeleting != null)) {
                    this.RZR_RezerwacjeRachunkiRowDeleting(this, new RZR_RezerwacjeRachunkiRowChangeEvent(((RZR_RezerwacjeRachunkiRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public void RemoveRZR_RezerwacjeRachunkiRow(RZR_RezerwacjeRachunkiRow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                DSRezerwacja ds = new DSRezerwacja();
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
                attribute2.FixedValue = "RZR_RezerwacjeRachunkiDataTable";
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

        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class RZG_RezerwacjeGoscieZywienieDataTable : global::System.Data.TypedTableBase<RZG_RezerwacjeGoscieZywienieRow> {
            
            private global::System.Data.DataColumn columnRGZ_ID;
            
            private global::System.Data.DataColumn columnRGZ_Dzien;
            
            private global::System.Data.DataColumn columnRGZ_POSID;
            
            private global::System.Data.DataColumn columnRGZ_ZGZID;
            
            private global::System.Data.DataColumn columnRGZ_Ilosc;
            
            private global::System.Data.DataColumn columnRGZ_KONID;
            
            private global::System.Data.DataColumn columnRGZ_NazwaGoscia;
            
            private global::System.Data.DataColumn columnRGZ_PosilekNazwa;
            
            private global::System.Data.DataColumn columnRGZ_Symbol;
            
            private global::System.Data.DataColumn columnRGZ_DataZameldowania;
            
            private global::System.Data.DataColumn columnRGZ_DataWymeldowania;
            
            private global::System.Data.DataColumn columnRGZ_ZDZID;
            
            private global::System.Data.DataColumn columnRGZ_RZMID;
            
            private global::System.Data.DataColumn columnRGZ_NazwaDiety;
            
            private global::System.Data.DataColumn columnRGZ_ArtykulId;
            
            private global::System.Data.DataColumn columnRGZ_Cena;
            
            private global::System.Data.DataColumn columnRGZ_DSLID;
            
            private global::System.Data.DataColumn columnRGZ_DSRID;
            
            private global::System.Data.DataColumn columnRGZ_PosilekNumer;
            
            private global::System.Data.DataColumn columnRGZ_CzyMoznaWpisacWartosc;
            
            private global::System.Data.DataColumn columnRGZ_CzyUsuwamy;
            
            private global::System.Data.DataColumn columnRGZ_FRBID;
            
            private global::System.Data.DataColumn columnRGZ_IloscPolowek;
            
            private global::System.Data.DataColumn columnRGZ_KPWID;
            
            private global::System.Data.DataColumn columnRGZ_KPWNazwa;
            
            private global::System.Data.DataColumn columnRGZ_CzyWykorzystane;
            
            public event RZG_RezerwacjeGoscieZywienieRowChangeEventHandler RZG_RezerwacjeGoscieZywienieRowChanging;
            
            public event RZG_RezerwacjeGoscieZywienieRowChangeEventHandler RZG_RezerwacjeGoscieZywienieRowChanged;
            
            public event RZG_RezerwacjeGoscieZywienieRowChangeEventHandler RZG_RezerwacjeGoscieZywienieRowDeleting;
            
            public event RZG_RezerwacjeGoscieZywienieRowChangeEventHandler RZG_RezerwacjeGoscieZywienieRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public RZG_RezerwacjeGoscieZywienieDataTable() {
                this.TableName = "RZG_RezerwacjeGoscieZywienie";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            internal RZG_RezerwacjeGoscieZywienieDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            protected RZG_RezerwacjeGoscieZywienieDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
        }
    }
}
