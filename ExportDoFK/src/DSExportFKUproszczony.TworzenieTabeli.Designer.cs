#pragma warning disable 1591

namespace ExportDoFK {

    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("DSExportFKUproszczony")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class DSExportFKUproszczony : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class spFKPrzygotujDaneUproszczoneDataTable : global::System.Data.TypedTableBase<spFKPrzygotujDaneUproszczoneRow> {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            private void InitClass() {
                this.columnDORID = new global::System.Data.DataColumn("DORID", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDORID);
                this.columnDORNazwa = new global::System.Data.DataColumn("DORNazwa", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDORNazwa);
                this.columnDOTID = new global::System.Data.DataColumn("DOTID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDOTID);
                this.columnDOTNazwa = new global::System.Data.DataColumn("DOTNazwa", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDOTNazwa);
                this.columnUnikalnyIdentyfikator = new global::System.Data.DataColumn("UnikalnyIdentyfikator", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUnikalnyIdentyfikator);
                this.columnID = new global::System.Data.DataColumn("ID", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnID);
                this.columnPelnyNrDokumentu = new global::System.Data.DataColumn("PelnyNrDokumentu", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPelnyNrDokumentu);
                this.columnNrDokumentu = new global::System.Data.DataColumn("NrDokumentu", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNrDokumentu);
                this.columnOpisDokumentu = new global::System.Data.DataColumn("OpisDokumentu", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOpisDokumentu);
                this.columnDataDokumentu = new global::System.Data.DataColumn("DataDokumentu", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDataDokumentu);
                this.columnDataWplywu = new global::System.Data.DataColumn("DataWplywu", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDataWplywu);
                this.columnDataSprzedazy = new global::System.Data.DataColumn("DataSprzedazy", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDataSprzedazy);
                this.columnTerminPlatnosci = new global::System.Data.DataColumn("TerminPlatnosci", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTerminPlatnosci);
                this.columnLOKID = new global::System.Data.DataColumn("LOKID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLOKID);
                this.columnLOKNazwa = new global::System.Data.DataColumn("LOKNazwa", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLOKNazwa);
                this.columnMAGID = new global::System.Data.DataColumn("MAGID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMAGID);
                this.columnMAGNazwa = new global::System.Data.DataColumn("MAGNazwa", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMAGNazwa);
                this.columnMAGNr = new global::System.Data.DataColumn("MAGNr", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMAGNr);
                this.columnKONID = new global::System.Data.DataColumn("KONID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKONID);
                this.columnKONNazwa = new global::System.Data.DataColumn("KONNazwa", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKONNazwa);
                this.columnKONUlica = new global::System.Data.DataColumn("KONUlica", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKONUlica);
                this.columnKONMiasto = new global::System.Data.DataColumn("KONMiasto", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKONMiasto);
                this.columnKONKodPocztowy = new global::System.Data.DataColumn("KONKodPocztowy", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKONKodPocztowy);
                this.columnKONNIP = new global::System.Data.DataColumn("KONNIP", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKONNIP);
                this.columnKOGID = new global::System.Data.DataColumn("KOGID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKOGID);
                this.columnKOGNazwa = new global::System.Data.DataColumn("KOGNazwa", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKOGNazwa);
                this.columnKONCzyRolnik = new global::System.Data.DataColumn("KONCzyRolnik", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKONCzyRolnik);
                this.columnKONSkrot = new global::System.Data.DataColumn("KONSkrot", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKONSkrot);
                this.columnSSPID = new global::System.Data.DataColumn("SSPID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSSPID);
                this.columnSSPNazwa = new global::System.Data.DataColumn("SSPNazwa", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSSPNazwa);
                this.columnSSPNr = new global::System.Data.DataColumn("SSPNr", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSSPNr);
                this.columnFPLNazwa = new global::System.Data.DataColumn("FPLNazwa", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFPLNazwa);
                this.columnFPLNr = new global::System.Data.DataColumn("FPLNr", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFPLNr);
                this.columnFPTID = new global::System.Data.DataColumn("FPTID", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFPTID);
                this.columnFPTSkrot = new global::System.Data.DataColumn("FPTSkrot", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFPTSkrot);
                this.columnFPTNazwa = new global::System.Data.DataColumn("FPTNazwa", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFPTNazwa);
                this.columnDOGID = new global::System.Data.DataColumn("DOGID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDOGID);
                this.columnDOGNazwa = new global::System.Data.DataColumn("DOGNazwa", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDOGNazwa);
                this.columnZGZID = new global::System.Data.DataColumn("ZGZID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnZGZID);
                this.columnZGZNazwa = new global::System.Data.DataColumn("ZGZNazwa", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnZGZNazwa);
                this.columnZDIID = new global::System.Data.DataColumn("ZDIID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnZDIID);
                this.columnZDINazwa = new global::System.Data.DataColumn("ZDINazwa", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnZDINazwa);
                this.columnOPRID = new global::System.Data.DataColumn("OPRID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOPRID);
                this.columnOPRNazwisko = new global::System.Data.DataColumn("OPRNazwisko", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOPRNazwisko);
                this.columnVATSymbolA = new global::System.Data.DataColumn("VATSymbolA", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVATSymbolA);
                this.columnVATProcentA = new global::System.Data.DataColumn("VATProcentA", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVATProcentA);
                this.columnKwotaNettoA = new global::System.Data.DataColumn("KwotaNettoA", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKwotaNettoA);
                this.columnKwotaVATA = new global::System.Data.DataColumn("KwotaVATA", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKwotaVATA);
                this.columnKwotaBruttoA = new global::System.Data.DataColumn("KwotaBruttoA", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKwotaBruttoA);
                this.columnVATSymbolB = new global::System.Data.DataColumn("VATSymbolB", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVATSymbolB);
                this.columnVATProcentB = new global::System.Data.DataColumn("VATProcentB", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVATProcentB);
                this.columnKwotaNettoB = new global::System.Data.DataColumn("KwotaNettoB", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKwotaNettoB);
                this.columnKwotaVATB = new global::System.Data.DataColumn("KwotaVATB", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKwotaVATB);
                this.columnKwotaBruttoB = new global::System.Data.DataColumn("KwotaBruttoB", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKwotaBruttoB);
                this.columnVATSymbolC = new global::System.Data.DataColumn("VATSymbolC", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVATSymbolC);
                this.columnVATProcentC = new global::System.Data.DataColumn("VATProcentC", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVATProcentC);
                this.columnKwotaNettoC = new global::System.Data.DataColumn("KwotaNettoC", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKwotaNettoC);
                this.columnKwotaVATC = new global::System.Data.DataColumn("KwotaVATC", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKwotaVATC);
                this.columnKwotaBruttoC = new global::System.Data.DataColumn("KwotaBruttoC", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKwotaBruttoC);
                this.columnVATSymbolD = new global::System.Data.DataColumn("VATSymbolD", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVATSymbolD);
                this.columnVATProcentD = new global::System.Data.DataColumn("VATProcentD", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVATProcentD);
                this.columnKwotaNettoD = new global::System.Data.DataColumn("KwotaNettoD", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKwotaNettoD);
                this.columnKwotaVATD = new global::System.Data.DataColumn("KwotaVATD", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKwotaVATD);
                this.columnKwotaBruttoD = new global::System.Data.DataColumn("KwotaBruttoD", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKwotaBruttoD);
                this.columnVATSymbolE = new global::System.Data.DataColumn("VATSymbolE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVATSymbolE);
                this.columnVATProcentE = new global::System.Data.DataColumn("VATProcentE", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVATProcentE);
                this.columnKwotaNettoE = new global::System.Data.DataColumn("KwotaNettoE", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKwotaNettoE);
                this.columnKwotaVATE = new global::System.Data.DataColumn("KwotaVATE", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKwotaVATE);
                this.columnKwotaBruttoE = new global::System.Data.DataColumn("KwotaBruttoE", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKwotaBruttoE);
                this.columnVATSymbolF = new global::System.Data.DataColumn("VATSymbolF", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVATSymbolF);
                this.columnVATProcentF = new global::System.Data.DataColumn("VATProcentF", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVATProcentF);
                this.columnKwotaNettoF = new global::System.Data.DataColumn("KwotaNettoF", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKwotaNettoF);
                this.columnKwotaVATF = new global::System.Data.DataColumn("KwotaVATF", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKwotaVATF);
                this.columnKwotaBruttoF = new global::System.Data.DataColumn("KwotaBruttoF", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKwotaBruttoF);
                this.columnVATSymbolG = new global::System.Data.DataColumn("VATSymbolG", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVATSymbolG);
                this.columnVATProcentG = new global::System.Data.DataColumn("VATProcentG", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVATProcentG);
                this.columnKwotaNettoG = new global::System.Data.DataColumn("KwotaNettoG", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKwotaNettoG);
                this.columnKwotaVATG = new global::System.Data.DataColumn("KwotaVATG", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKwotaVATG);
                this.columnKwotaBruttoG = new global::System.Data.DataColumn("KwotaBruttoG", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKwotaBruttoG);
                this.columnKwotaDokumentu = new global::System.Data.DataColumn("KwotaDokumentu", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKwotaDokumentu);
                this.columnCzyFiskalny = new global::System.Data.DataColumn("CzyFiskalny", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCzyFiskalny);
                this.columnUnikalnyIdentyfikatorFaktury = new global::System.Data.DataColumn("UnikalnyIdentyfikatorFaktury", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUnikalnyIdentyfikatorFaktury);
                this.columnNumerFaktury = new global::System.Data.DataColumn("NumerFaktury", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumerFaktury);
                this.columnDataFaktury = new global::System.Data.DataColumn("DataFaktury", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDataFaktury);
                this.columnOLDDOTID = new global::System.Data.DataColumn("OLDDOTID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOLDDOTID);
                this.columnDokumentKorygowany = new global::System.Data.DataColumn("DokumentKorygowany", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDokumentKorygowany);
                this.columnDataDokumentuKorygowanego = new global::System.Data.DataColumn("DataDokumentuKorygowanego", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDataDokumentuKorygowanego);
                this.columnUnikalnyIndentyfikatorDokumentuZwiazanego = new global::System.Data.DataColumn("UnikalnyIndentyfikatorDokumentuZwiazanego", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUnikalnyIndentyfikatorDokumentuZwiazanego);
                this.columnVATOkres = new global::System.Data.DataColumn("VATOkres", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVATOkres);
                this.columnVATPoprzednichOkresow = new global::System.Data.DataColumn("VATPoprzednichOkresow", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVATPoprzednichOkresow);
                this.columnMAGIDZwiazany = new global::System.Data.DataColumn("MAGIDZwiazany", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMAGIDZwiazany);
                this.columnMAGNazwaZwiazany = new global::System.Data.DataColumn("MAGNazwaZwiazany", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMAGNazwaZwiazany);
                this.columnMAGNrZwiazany = new global::System.Data.DataColumn("MAGNrZwiazany", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMAGNrZwiazany);
                this.columnNumerKontaBankowego = new global::System.Data.DataColumn("NumerKontaBankowego", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumerKontaBankowego);
                this.columnCzyMPP = new global::System.Data.DataColumn("CzyMPP", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCzyMPP);
                this.columnKodyJPK = new global::System.Data.DataColumn("KodyJPK", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKodyJPK);
                this.columnDORNazwa.MaxLength = 50;
                this.columnDOTNazwa.MaxLength = 50;
                this.columnPelnyNrDokumentu.MaxLength = 50;
                this.columnOpisDokumentu.DefaultValue = ((object)(" "));
                this.columnLOKNazwa.MaxLength = 50;
                this.columnMAGNazwa.MaxLength = 50;
                this.columnKONNazwa.MaxLength = 101;
                this.columnKONUlica.MaxLength = 100;
                this.columnKONMiasto.MaxLength = 100;
                this.columnKONKodPocztowy.MaxLength = 50;
                this.columnKONNIP.MaxLength = 50;
                this.columnKOGNazwa.MaxLength = 50;
                this.columnKONSkrot.MaxLength = 10;
                this.columnSSPNazwa.MaxLength = 50;
                this.columnFPLNazwa.MaxLength = 50;
                this.columnFPTSkrot.MaxLength = 10;
                this.columnFPTNazwa.MaxLength = 50;
                this.columnDOGNazwa.MaxLength = 50;
                this.columnZGZNazwa.MaxLength = 50;
                this.columnZDINazwa.MaxLength = 50;
                this.columnOPRNazwisko.MaxLength = 101;
                this.columnVATSymbolA.MaxLength = 3;
                this.columnVATSymbolB.MaxLength = 3;
                this.columnVATSymbolC.MaxLength = 3;
                this.columnVATSymbolD.MaxLength = 3;
                this.columnVATSymbolE.MaxLength = 3;
                this.columnVATSymbolF.MaxLength = 3;
                this.columnVATSymbolG.MaxLength = 3;
                this.columnOLDDOTID.DefaultValue = ((int)(1));
                this.columnUnikalnyIndentyfikatorDokumentuZwiazanego.DefaultValue = ((long)(0));
                this.columnMAGIDZwiazany.DefaultValue = ((int)(0));
                this.columnMAGNrZwiazany.DefaultValue = ((int)(0));
                this.columnNumerKontaBankowego.DefaultValue = ((object)(" "));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public spFKPrzygotujDaneUproszczoneRow NewspFKPrzygotujDaneUproszczoneRow() {
                return ((spFKPrzygotujDaneUproszczoneRow)(this.NewRow()));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new spFKPrzygotujDaneUproszczoneRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(spFKPrzygotujDaneUproszczoneRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.spFKPrzygotujDaneUproszczoneRowChanged != null)) {
                    this.spFKPrzygotujDaneUproszczoneRowChanged(this, new spFKPrzygotujDaneUproszczoneRowChangeEvent(((spFKPrzygotujDaneUproszczoneRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.spFKPrzygotujDaneUproszczoneRowChanging != null)) {
                    this.spFKPrzygotujDaneUproszczoneRowChanging(this, new spFKPrzygotujDaneUproszczoneRowChangeEvent(((spFKPrzygotujDaneUproszczoneRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.spFKPrzygotujDaneUproszczoneRowDeleted != null)) {
                    this.spFKPrzygotujDaneUproszczoneRowDeleted(this, new spFKPrzygotujDaneUproszczoneRowChangeEvent(((spFKPrzygotujDaneUproszczoneRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.spFKPrzygotujDaneUproszczoneRowDeleting != null)) {
                    this.spFKPrzygotujDaneUproszczoneRowDeleting(this, new spFKPrzygotujDaneUproszczoneRowChangeEvent(((spFKPrzygotujDaneUproszczoneRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public void RemovespFKPrzygotujDaneUproszczoneRow(spFKPrzygotujDaneUproszczoneRow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                DSExportFKUproszczony ds = new DSExportFKUproszczony();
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
                attribute2.FixedValue = "spFKPrzygotujDaneUproszczoneDataTable";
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
        public partial class spFKPrzygotujDaneUproszczoneRow : global::System.Data.DataRow {
            
            private spFKPrzygotujDaneUproszczoneDataTable tablespFKPrzygotujDaneUproszczone;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            internal spFKPrzygotujDaneUproszczoneRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablespFKPrzygotujDaneUproszczone = ((spFKPrzygotujDaneUproszczoneDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public byte DORID {
                get {
                    try {
                        return ((byte)(this[this.tablespFKPrzygotujDaneUproszczone.DORIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DORID\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.DORIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public string DORNazwa {
                get {
                    try {
                        return ((string)(this[this.tablespFKPrzygotujDaneUproszczone.DORNazwaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DORNazwa\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.DORNazwaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public short DOTID {
                get {
                    try {
                        return ((short)(this[this.tablespFKPrzygotujDaneUproszczone.DOTIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DOTID\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.DOTIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public string DOTNazwa {
                get {
                    try {
                        return ((string)(this[this.tablespFKPrzygotujDaneUproszczone.DOTNazwaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DOTNazwa\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.DOTNazwaColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
