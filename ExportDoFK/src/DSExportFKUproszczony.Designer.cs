namespace ExportDoFK {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSExportFKUproszczony : global::System.Data.DataSet
    {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class spFKPrzygotujDaneUproszczoneDataTable : global::System.Data.TypedTableBase<spFKPrzygotujDaneUproszczoneRow> {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public spFKPrzygotujDaneUproszczoneRow AddspFKPrzygotujDaneUproszczoneRow(byte DORID, string DORNazwa, short DOTID, string DOTNazwa, long UnikalnyIdentyfikator, long ID, string PelnyNrDokumentu, int NrDokumentu, string OpisDokumentu, System.DateTime DataDokumentu, System.DateTime DataWplywu, System.DateTime DataSprzedazy, System.DateTime TerminPlatnosci, int LOKID, string LOKNazwa, int MAGID, string MAGNazwa, int MAGNr, int KONID, string KONNazwa, string KONUlica, string KONMiasto, string KONKodPocztowy, string KONNIP, int KOGID, string KOGNazwa, bool KONCzyRolnik, string KONSkrot, int SSPID, string SSPNazwa, int SSPNr, string FPLNazwa, byte FPLNr, byte FPTID, string FPTSkrot, string FPTNazwa, short DOGID, string DOGNazwa, int ZGZID, string ZGZNazwa, short ZDIID, string ZDINazwa, int OPRID, string OPRNazwisko, string VATSymbolA, decimal VATProcentA, decimal KwotaNettoA, decimal KwotaVATA, decimal KwotaBruttoA, string VATSymbolB, decimal VATProcentB, decimal KwotaNettoB, decimal KwotaVATB, decimal KwotaBruttoB, string VATSymbolC, decimal VATProcentC, decimal KwotaNettoC, decimal KwotaVATC, decimal KwotaBruttoC, string VATSymbolD, decimal VATProcentD, decimal KwotaNettoD, decimal KwotaVATD, decimal KwotaBruttoD, string VATSymbolE, decimal VATProcentE, decimal KwotaNettoE, decimal KwotaVATE, decimal KwotaBruttoE, string VATSymbolF, decimal VATProcentF, decimal KwotaNettoF, decimal KwotaVATF, decimal KwotaBruttoF, string VATSymbolG, decimal VATProcentG, decimal KwotaNettoG, decimal KwotaVATG, decimal KwotaBruttoG, decimal KwotaDokumentu, bool CzyFiskalny, long UnikalnyIdentyfikatorFaktury, string NumerFaktury, System.DateTime DataFaktury, int OLDDOTID, string DokumentKorygowany, System.DateTime DataDokumentuKorygowanego, long UnikalnyIndentyfikatorDokumentuZwiazanego, int VATOkres, bool VATPoprzednichOkresow, int MAGIDZwiazany, string MAGNazwaZwiazany, int MAGNrZwiazany, string NumerKontaBankowego, bool CzyMPP, string KodyJPK) {
                spFKPrzygotujDaneUproszczoneRow rowspFKPrzygotujDaneUproszczoneRow = ((spFKPrzygotujDaneUproszczoneRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        DORID,
                        DORNazwa,
                        DOTID,
                        DOTNazwa,
                        UnikalnyIdentyfikator,
                        ID,
                        PelnyNrDokumentu,
                        NrDokumentu,
                        OpisDokumentu,
                        DataDokumentu,
                        DataWplywu,
                        DataSprzedazy,
                        TerminPlatnosci,
                        LOKID,
                        LOKNazwa,
                        MAGID,
                        MAGNazwa,
                        MAGNr,
                        KONID,
                        KONNazwa,
                        KONUlica,
                        KONMiasto,
                        KONKodPocztowy,
                        KONNIP,
                        KOGID,
                        KOGNazwa,
                        KONCzyRolnik,
                        KONSkrot,
                        SSPID,
                        SSPNazwa,
                        SSPNr,
                        FPLNazwa,
                        FPLNr,
                        FPTID,
                        FPTSkrot,
                        FPTNazwa,
                        DOGID,
                        DOGNazwa,
                        ZGZID,
                        ZGZNazwa,
                        ZDIID,
                        ZDINazwa,
                        OPRID,
                        OPRNazwisko,
                        VATSymbolA,
                        VATProcentA,
                        KwotaNettoA,
                        KwotaVATA,
                        KwotaBruttoA,
                        VATSymbolB,
                        VATProcentB,
                        KwotaNettoB,
                        KwotaVATB,
                        KwotaBruttoB,
                        VATSymbolC,
                        VATProcentC,
                        KwotaNettoC,
                        KwotaVATC,
                        KwotaBruttoC,
                        VATSymbolD,
                        VATProcentD,
                        KwotaNettoD,
                        KwotaVATD,
                        KwotaBruttoD,
                        VATSymbolE,
                        VATProcentE,
                        KwotaNettoE,
                        KwotaVATE,
                        KwotaBruttoE,
                        VATSymbolF,
                        VATProcentF,
                        KwotaNettoF,
                        KwotaVATF,
                        KwotaBruttoF,
                        VATSymbolG,
                        VATProcentG,
                        KwotaNettoG,
                        KwotaVATG,
                        KwotaBruttoG,
                        KwotaDokumentu,
                        CzyFiskalny,
                        UnikalnyIdentyfikatorFaktury,
                        NumerFaktury,
                        DataFaktury,
                        OLDDOTID,
                        DokumentKorygowany,
                        DataDokumentuKorygowanego,
                        UnikalnyIndentyfikatorDokumentuZwiazanego,
                        VATOkres,
                        VATPoprzednichOkresow,
                        MAGIDZwiazany,
                        MAGNazwaZwiazany,
                        MAGNrZwiazany,
                        NumerKontaBankowego,
                        CzyMPP,
                        KodyJPK};
                rowspFKPrzygotujDaneUproszczoneRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowspFKPrzygotujDaneUproszczoneRow);
                return rowspFKPrzygotujDaneUproszczoneRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                spFKPrzygotujDaneUproszczoneDataTable cln = ((spFKPrzygotujDaneUproszczoneDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new spFKPrzygotujDaneUproszczoneDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            internal void InitVars() {
                this.columnDORID = base.Columns["DORID"];
                this.columnDORNazwa = base.Columns["DORNazwa"];
                this.columnDOTID = base.Columns["DOTID"];
                this.columnDOTNazwa = base.Columns["DOTNazwa"];
                this.columnUnikalnyIdentyfikator = base.Columns["UnikalnyIdentyfikator"];
                this.columnID = base.Columns["ID"];
                this.columnPelnyNrDokumentu = base.Columns["PelnyNrDokumentu"];
                this.columnNrDokumentu = base.Columns["NrDokumentu"];
                this.columnOpisDokumentu = base.Columns["OpisDokumentu"];
                this.columnDataDokumentu = base.Columns["DataDokumentu"];
                this.columnDataWplywu = base.Columns["DataWplywu"];
                this.columnDataSprzedazy = base.Columns["DataSprzedazy"];
                this.columnTerminPlatnosci = base.Columns["TerminPlatnosci"];
                this.columnLOKID = base.Columns["LOKID"];
                this.columnLOKNazwa = base.Columns["LOKNazwa"];
                this.columnMAGID = base.Columns["MAGID"];
                this.columnMAGNazwa = base.Columns["MAGNazwa"];
                this.columnMAGNr = base.Columns["MAGNr"];
                this.columnKONID = base.Columns["KONID"];
                this.columnKONNazwa = base.Columns["KONNazwa"];
                this.columnKONUlica = base.Columns["KONUlica"];
                this.columnKONMiasto = base.Columns["KONMiasto"];
                this.columnKONKodPocztowy = base.Columns["KONKodPocztowy"];
                this.columnKONNIP = base.Columns["KONNIP"];
                this.columnKOGID = base.Columns["KOGID"];
                this.columnKOGNazwa = base.Columns["KOGNazwa"];
                this.columnKONCzyRolnik = base.Columns["KONCzyRolnik"];
                this.columnKONSkrot = base.Columns["KONSkrot"];
                this.columnSSPID = base.Columns["SSPID"];
                this.columnSSPNazwa = base.Columns["SSPNazwa"];
                this.columnSSPNr = base.Columns["SSPNr"];
                this.columnFPLNazwa = base.Columns["FPLNazwa"];
                this.columnFPLNr = base.Columns["FPLNr"];
                this.columnFPTID = base.Columns["FPTID"];
                this.columnFPTSkrot = base.Columns["FPTSkrot"];
                this.columnFPTNazwa = base.Columns["FPTNazwa"];
                this.columnDOGID = base.Columns["DOGID"];
                this.columnDOGNazwa = base.Columns["DOGNazwa"];
                this.columnZGZID = base.Columns["ZGZID"];
                this.columnZGZNazwa = base.Columns["ZGZNazwa"];
                this.columnZDIID = base.Columns["ZDIID"];
                this.columnZDINazwa = base.Columns["ZDINazwa"];
                this.columnOPRID = base.Columns["OPRID"];
                this.columnOPRNazwisko = base.Columns["OPRNazwisko"];
                this.columnVATSymbolA = base.Columns["VATSymbolA"];
                this.columnVATProcentA = base.Columns["VATProcentA"];
                this.columnKwotaNettoA = base.Columns["KwotaNettoA"];
                this.columnKwotaVATA = base.Columns["KwotaVATA"];
                this.columnKwotaBruttoA = base.Columns["KwotaBruttoA"];
                this.columnVATSymbolB = base.Columns["VATSymbolB"];
                this.columnVATProcentB = base.Columns["VATProcentB"];
                this.columnKwotaNettoB = base.Columns["KwotaNettoB"];
                this.columnKwotaVATB = base.Columns["KwotaVATB"];
                this.columnKwotaBruttoB = base.Columns["KwotaBruttoB"];
                this.columnVATSymbolC = base.Columns["VATSymbolC"];
                this.columnVATProcentC = base.Columns["VATProcentC"];
                this.columnKwotaNettoC = base.Columns["KwotaNettoC"];
                this.columnKwotaVATC = base.Columns["KwotaVATC"];
                this.columnKwotaBruttoC = base.Columns["KwotaBruttoC"];
                this.columnVATSymbolD = base.Columns["VATSymbolD"];
                this.columnVATProcentD = base.Columns["VATProcentD"];
                this.columnKwotaNettoD = base.Columns["KwotaNettoD"];
                this.columnKwotaVATD = base.Columns["KwotaVATD"];
                this.columnKwotaBruttoD = base.Columns["KwotaBruttoD"];
                this.columnVATSymbolE = base.Columns["VATSymbolE"];
                this.columnVATProcentE = base.Columns["VATProcentE"];
                this.columnKwotaNettoE = base.Columns["KwotaNettoE"];
                this.columnKwotaVATE = base.Columns["KwotaVATE"];
                this.columnKwotaBruttoE = base.Columns["KwotaBruttoE"];
                this.columnVATSymbolF = base.Columns["VATSymbolF"];
                this.columnVATProcentF = base.Columns["VATProcentF"];
                this.columnKwotaNettoF = base.Columns["KwotaNettoF"];
                this.columnKwotaVATF = base.Columns["KwotaVATF"];
                this.columnKwotaBruttoF = base.Columns["KwotaBruttoF"];
                this.columnVATSymbolG = base.Columns["VATSymbolG"];
                this.columnVATProcentG = base.Columns["VATProcentG"];
                this.columnKwotaNettoG = base.Columns["KwotaNettoG"];
                this.columnKwotaVATG = base.Columns["KwotaVATG"];
                this.columnKwotaBruttoG = base.Columns["KwotaBruttoG"];
                this.columnKwotaDokumentu = base.Columns["KwotaDokumentu"];
                this.columnCzyFiskalny = base.Columns["CzyFiskalny"];
                this.columnUnikalnyIdentyfikatorFaktury = base.Columns["UnikalnyIdentyfikatorFaktury"];
                this.columnNumerFaktury = base.Columns["NumerFaktury"];
                this.columnDataFaktury = base.Columns["DataFaktury"];
                this.columnOLDDOTID = base.Columns["OLDDOTID"];
                this.columnDokumentKorygowany = base.Columns["DokumentKorygowany"];
                this.columnDataDokumentuKorygowanego = base.Columns["DataDokumentuKorygowanego"];
                this.columnUnikalnyIndentyfikatorDokumentuZwiazanego = base.Columns["UnikalnyIndentyfikatorDokumentuZwiazanego"];
                this.columnVATOkres = base.Columns["VATOkres"];
                this.columnVATPoprzednichOkresow = base.Columns["VATPoprzednichOkresow"];
                this.columnMAGIDZwiazany = base.Columns["MAGIDZwiazany"];
                this.columnMAGNazwaZwiazany = base.Columns["MAGNazwaZwiazany"];
                this.columnMAGNrZwiazany = base.Columns["MAGNrZwiazany"];
                this.columnNumerKontaBankowego = base.Columns["NumerKontaBankowego"];
                this.columnCzyMPP = base.Columns["CzyMPP"];
                this.columnKodyJPK = base.Columns["KodyJPK"];
            }
        }
    }
}

#pragma warning restore 1591
