// The rest of DSExportFKUproszczony (beside DSExportFKUproszczony.Designer.cs and .TworzenieTabeli.Designer.cs): the
// DataSet, the table's columns and events, and the row's properties; the columns are those InitClass of
// .TworzenieTabeli builds.
namespace ExportDoFK {

    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSExportFKUproszczony : global::System.Data.DataSet {

        private spFKPrzygotujDaneUproszczoneDataTable tablespFKPrzygotujDaneUproszczone;

        public DSExportFKUproszczony() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public spFKPrzygotujDaneUproszczoneDataTable spFKPrzygotujDaneUproszczone {
            get {
                return this.tablespFKPrzygotujDaneUproszczone;
            }
        }

        public override global::System.Data.DataSet Clone() {
            DSExportFKUproszczony cln = ((DSExportFKUproszczony)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        internal void InitVars() {
            this.tablespFKPrzygotujDaneUproszczone = ((spFKPrzygotujDaneUproszczoneDataTable)(base.Tables["spFKPrzygotujDaneUproszczone"]));
            if ((this.tablespFKPrzygotujDaneUproszczone != null)) {
                this.tablespFKPrzygotujDaneUproszczone.InitVars();
            }
        }

        private void InitClass() {
            this.DataSetName = "DSExportFKUproszczony";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/DSExportFKUproszczony.xsd";
            this.EnforceConstraints = true;
            this.tablespFKPrzygotujDaneUproszczone = new spFKPrzygotujDaneUproszczoneDataTable();
            base.Tables.Add(this.tablespFKPrzygotujDaneUproszczone);
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class spFKPrzygotujDaneUproszczoneDataTable : global::System.Data.TypedTableBase<spFKPrzygotujDaneUproszczoneRow> {

            private global::System.Data.DataColumn columnDORID;

            private global::System.Data.DataColumn columnDORNazwa;

            private global::System.Data.DataColumn columnDOTID;

            private global::System.Data.DataColumn columnDOTNazwa;

            private global::System.Data.DataColumn columnUnikalnyIdentyfikator;

            private global::System.Data.DataColumn columnID;

            private global::System.Data.DataColumn columnPelnyNrDokumentu;

            private global::System.Data.DataColumn columnNrDokumentu;

            private global::System.Data.DataColumn columnOpisDokumentu;

            private global::System.Data.DataColumn columnDataDokumentu;

            private global::System.Data.DataColumn columnDataWplywu;

            private global::System.Data.DataColumn columnDataSprzedazy;

            private global::System.Data.DataColumn columnTerminPlatnosci;

            private global::System.Data.DataColumn columnLOKID;

            private global::System.Data.DataColumn columnLOKNazwa;

            private global::System.Data.DataColumn columnMAGID;

            private global::System.Data.DataColumn columnMAGNazwa;

            private global::System.Data.DataColumn columnMAGNr;

            private global::System.Data.DataColumn columnKONID;

            private global::System.Data.DataColumn columnKONNazwa;

            private global::System.Data.DataColumn columnKONUlica;

            private global::System.Data.DataColumn columnKONMiasto;

            private global::System.Data.DataColumn columnKONKodPocztowy;

            private global::System.Data.DataColumn columnKONNIP;

            private global::System.Data.DataColumn columnKOGID;

            private global::System.Data.DataColumn columnKOGNazwa;

            private global::System.Data.DataColumn columnKONCzyRolnik;

            private global::System.Data.DataColumn columnKONSkrot;

            private global::System.Data.DataColumn columnSSPID;

            private global::System.Data.DataColumn columnSSPNazwa;

            private global::System.Data.DataColumn columnSSPNr;

            private global::System.Data.DataColumn columnFPLNazwa;

            private global::System.Data.DataColumn columnFPLNr;

            private global::System.Data.DataColumn columnFPTID;

            private global::System.Data.DataColumn columnFPTSkrot;

            private global::System.Data.DataColumn columnFPTNazwa;

            private global::System.Data.DataColumn columnDOGID;

            private global::System.Data.DataColumn columnDOGNazwa;

            private global::System.Data.DataColumn columnZGZID;

            private global::System.Data.DataColumn columnZGZNazwa;

            private global::System.Data.DataColumn columnZDIID;

            private global::System.Data.DataColumn columnZDINazwa;

            private global::System.Data.DataColumn columnOPRID;

            private global::System.Data.DataColumn columnOPRNazwisko;

            private global::System.Data.DataColumn columnVATSymbolA;

            private global::System.Data.DataColumn columnVATProcentA;

            private global::System.Data.DataColumn columnKwotaNettoA;

            private global::System.Data.DataColumn columnKwotaVATA;

            private global::System.Data.DataColumn columnKwotaBruttoA;

            private global::System.Data.DataColumn columnVATSymbolB;

            private global::System.Data.DataColumn columnVATProcentB;

            private global::System.Data.DataColumn columnKwotaNettoB;

            private global::System.Data.DataColumn columnKwotaVATB;

            private global::System.Data.DataColumn columnKwotaBruttoB;

            private global::System.Data.DataColumn columnVATSymbolC;

            private global::System.Data.DataColumn columnVATProcentC;

            private global::System.Data.DataColumn columnKwotaNettoC;

            private global::System.Data.DataColumn columnKwotaVATC;

            private global::System.Data.DataColumn columnKwotaBruttoC;

            private global::System.Data.DataColumn columnVATSymbolD;

            private global::System.Data.DataColumn columnVATProcentD;

            private global::System.Data.DataColumn columnKwotaNettoD;

            private global::System.Data.DataColumn columnKwotaVATD;

            private global::System.Data.DataColumn columnKwotaBruttoD;

            private global::System.Data.DataColumn columnVATSymbolE;

            private global::System.Data.DataColumn columnVATProcentE;

            private global::System.Data.DataColumn columnKwotaNettoE;

            private global::System.Data.DataColumn columnKwotaVATE;

            private global::System.Data.DataColumn columnKwotaBruttoE;

            private global::System.Data.DataColumn columnVATSymbolF;

            private global::System.Data.DataColumn columnVATProcentF;

            private global::System.Data.DataColumn columnKwotaNettoF;

            private global::System.Data.DataColumn columnKwotaVATF;

            private global::System.Data.DataColumn columnKwotaBruttoF;

            private global::System.Data.DataColumn columnVATSymbolG;

            private global::System.Data.DataColumn columnVATProcentG;

            private global::System.Data.DataColumn columnKwotaNettoG;

            private global::System.Data.DataColumn columnKwotaVATG;

            private global::System.Data.DataColumn columnKwotaBruttoG;

            private global::System.Data.DataColumn columnKwotaDokumentu;

            private global::System.Data.DataColumn columnCzyFiskalny;

            private global::System.Data.DataColumn columnUnikalnyIdentyfikatorFaktury;

            private global::System.Data.DataColumn columnNumerFaktury;

            private global::System.Data.DataColumn columnDataFaktury;

            private global::System.Data.DataColumn columnOLDDOTID;

            private global::System.Data.DataColumn columnDokumentKorygowany;

            private global::System.Data.DataColumn columnDataDokumentuKorygowanego;

            private global::System.Data.DataColumn columnUnikalnyIndentyfikatorDokumentuZwiazanego;

            private global::System.Data.DataColumn columnVATOkres;

            private global::System.Data.DataColumn columnVATPoprzednichOkresow;

            private global::System.Data.DataColumn columnMAGIDZwiazany;

            private global::System.Data.DataColumn columnMAGNazwaZwiazany;

            private global::System.Data.DataColumn columnMAGNrZwiazany;

            private global::System.Data.DataColumn columnNumerKontaBankowego;

            private global::System.Data.DataColumn columnCzyMPP;

            private global::System.Data.DataColumn columnKodyJPK;

            public event spFKPrzygotujDaneUproszczoneRowChangeEventHandler spFKPrzygotujDaneUproszczoneRowChanging;

            public event spFKPrzygotujDaneUproszczoneRowChangeEventHandler spFKPrzygotujDaneUproszczoneRowChanged;

            public event spFKPrzygotujDaneUproszczoneRowChangeEventHandler spFKPrzygotujDaneUproszczoneRowDeleting;

            public event spFKPrzygotujDaneUproszczoneRowChangeEventHandler spFKPrzygotujDaneUproszczoneRowDeleted;

            public spFKPrzygotujDaneUproszczoneDataTable() {
                this.TableName = "spFKPrzygotujDaneUproszczone";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public global::System.Data.DataColumn DORIDColumn {
                get {
                    return this.columnDORID;
                }
            }

            public global::System.Data.DataColumn DORNazwaColumn {
                get {
                    return this.columnDORNazwa;
                }
            }

            public global::System.Data.DataColumn DOTIDColumn {
                get {
                    return this.columnDOTID;
                }
            }

            public global::System.Data.DataColumn DOTNazwaColumn {
                get {
                    return this.columnDOTNazwa;
                }
            }

            public global::System.Data.DataColumn UnikalnyIdentyfikatorColumn {
                get {
                    return this.columnUnikalnyIdentyfikator;
                }
            }

            public global::System.Data.DataColumn IDColumn {
                get {
                    return this.columnID;
                }
            }

            public global::System.Data.DataColumn PelnyNrDokumentuColumn {
                get {
                    return this.columnPelnyNrDokumentu;
                }
            }

            public global::System.Data.DataColumn NrDokumentuColumn {
                get {
                    return this.columnNrDokumentu;
                }
            }

            public global::System.Data.DataColumn OpisDokumentuColumn {
                get {
                    return this.columnOpisDokumentu;
                }
            }

            public global::System.Data.DataColumn DataDokumentuColumn {
                get {
                    return this.columnDataDokumentu;
                }
            }

            public global::System.Data.DataColumn DataWplywuColumn {
                get {
                    return this.columnDataWplywu;
                }
            }

            public global::System.Data.DataColumn DataSprzedazyColumn {
                get {
                    return this.columnDataSprzedazy;
                }
            }

            public global::System.Data.DataColumn TerminPlatnosciColumn {
                get {
                    return this.columnTerminPlatnosci;
                }
            }

            public global::System.Data.DataColumn LOKIDColumn {
                get {
                    return this.columnLOKID;
                }
            }

            public global::System.Data.DataColumn LOKNazwaColumn {
                get {
                    return this.columnLOKNazwa;
                }
            }

            public global::System.Data.DataColumn MAGIDColumn {
                get {
                    return this.columnMAGID;
                }
            }

            public global::System.Data.DataColumn MAGNazwaColumn {
                get {
                    return this.columnMAGNazwa;
                }
            }

            public global::System.Data.DataColumn MAGNrColumn {
                get {
                    return this.columnMAGNr;
                }
            }

            public global::System.Data.DataColumn KONIDColumn {
                get {
                    return this.columnKONID;
                }
            }

            public global::System.Data.DataColumn KONNazwaColumn {
                get {
                    return this.columnKONNazwa;
                }
            }

            public global::System.Data.DataColumn KONUlicaColumn {
                get {
                    return this.columnKONUlica;
                }
            }

            public global::System.Data.DataColumn KONMiastoColumn {
                get {
                    return this.columnKONMiasto;
                }
            }

            public global::System.Data.DataColumn KONKodPocztowyColumn {
                get {
                    return this.columnKONKodPocztowy;
                }
            }

            public global::System.Data.DataColumn KONNIPColumn {
                get {
                    return this.columnKONNIP;
                }
            }

            public global::System.Data.DataColumn KOGIDColumn {
                get {
                    return this.columnKOGID;
                }
            }

            public global::System.Data.DataColumn KOGNazwaColumn {
                get {
                    return this.columnKOGNazwa;
                }
            }

            public global::System.Data.DataColumn KONCzyRolnikColumn {
                get {
                    return this.columnKONCzyRolnik;
                }
            }

            public global::System.Data.DataColumn KONSkrotColumn {
                get {
                    return this.columnKONSkrot;
                }
            }

            public global::System.Data.DataColumn SSPIDColumn {
                get {
                    return this.columnSSPID;
                }
            }

            public global::System.Data.DataColumn SSPNazwaColumn {
                get {
                    return this.columnSSPNazwa;
                }
            }

            public global::System.Data.DataColumn SSPNrColumn {
                get {
                    return this.columnSSPNr;
                }
            }

            public global::System.Data.DataColumn FPLNazwaColumn {
                get {
                    return this.columnFPLNazwa;
                }
            }

            public global::System.Data.DataColumn FPLNrColumn {
                get {
                    return this.columnFPLNr;
                }
            }

            public global::System.Data.DataColumn FPTIDColumn {
                get {
                    return this.columnFPTID;
                }
            }

            public global::System.Data.DataColumn FPTSkrotColumn {
                get {
                    return this.columnFPTSkrot;
                }
            }

            public global::System.Data.DataColumn FPTNazwaColumn {
                get {
                    return this.columnFPTNazwa;
                }
            }

            public global::System.Data.DataColumn DOGIDColumn {
                get {
                    return this.columnDOGID;
                }
            }

            public global::System.Data.DataColumn DOGNazwaColumn {
                get {
                    return this.columnDOGNazwa;
                }
            }

            public global::System.Data.DataColumn ZGZIDColumn {
                get {
                    return this.columnZGZID;
                }
            }

            public global::System.Data.DataColumn ZGZNazwaColumn {
                get {
                    return this.columnZGZNazwa;
                }
            }

            public global::System.Data.DataColumn ZDIIDColumn {
                get {
                    return this.columnZDIID;
                }
            }

            public global::System.Data.DataColumn ZDINazwaColumn {
                get {
                    return this.columnZDINazwa;
                }
            }

            public global::System.Data.DataColumn OPRIDColumn {
                get {
                    return this.columnOPRID;
                }
            }

            public global::System.Data.DataColumn OPRNazwiskoColumn {
                get {
                    return this.columnOPRNazwisko;
                }
            }

            public global::System.Data.DataColumn VATSymbolAColumn {
                get {
                    return this.columnVATSymbolA;
                }
            }

            public global::System.Data.DataColumn VATProcentAColumn {
                get {
                    return this.columnVATProcentA;
                }
            }

            public global::System.Data.DataColumn KwotaNettoAColumn {
                get {
                    return this.columnKwotaNettoA;
                }
            }

            public global::System.Data.DataColumn KwotaVATAColumn {
                get {
                    return this.columnKwotaVATA;
                }
            }

            public global::System.Data.DataColumn KwotaBruttoAColumn {
                get {
                    return this.columnKwotaBruttoA;
                }
            }

            public global::System.Data.DataColumn VATSymbolBColumn {
                get {
                    return this.columnVATSymbolB;
                }
            }

            public global::System.Data.DataColumn VATProcentBColumn {
                get {
                    return this.columnVATProcentB;
                }
            }

            public global::System.Data.DataColumn KwotaNettoBColumn {
                get {
                    return this.columnKwotaNettoB;
                }
            }

            public global::System.Data.DataColumn KwotaVATBColumn {
                get {
                    return this.columnKwotaVATB;
                }
            }

            public global::System.Data.DataColumn KwotaBruttoBColumn {
                get {
                    return this.columnKwotaBruttoB;
                }
            }

            public global::System.Data.DataColumn VATSymbolCColumn {
                get {
                    return this.columnVATSymbolC;
                }
            }

            public global::System.Data.DataColumn VATProcentCColumn {
                get {
                    return this.columnVATProcentC;
                }
            }

            public global::System.Data.DataColumn KwotaNettoCColumn {
                get {
                    return this.columnKwotaNettoC;
                }
            }

            public global::System.Data.DataColumn KwotaVATCColumn {
                get {
                    return this.columnKwotaVATC;
                }
            }

            public global::System.Data.DataColumn KwotaBruttoCColumn {
                get {
                    return this.columnKwotaBruttoC;
                }
            }

            public global::System.Data.DataColumn VATSymbolDColumn {
                get {
                    return this.columnVATSymbolD;
                }
            }

            public global::System.Data.DataColumn VATProcentDColumn {
                get {
                    return this.columnVATProcentD;
                }
            }

            public global::System.Data.DataColumn KwotaNettoDColumn {
                get {
                    return this.columnKwotaNettoD;
                }
            }

            public global::System.Data.DataColumn KwotaVATDColumn {
                get {
                    return this.columnKwotaVATD;
                }
            }

            public global::System.Data.DataColumn KwotaBruttoDColumn {
                get {
                    return this.columnKwotaBruttoD;
                }
            }

            public global::System.Data.DataColumn VATSymbolEColumn {
                get {
                    return this.columnVATSymbolE;
                }
            }

            public global::System.Data.DataColumn VATProcentEColumn {
                get {
                    return this.columnVATProcentE;
                }
            }

            public global::System.Data.DataColumn KwotaNettoEColumn {
                get {
                    return this.columnKwotaNettoE;
                }
            }

            public global::System.Data.DataColumn KwotaVATEColumn {
                get {
                    return this.columnKwotaVATE;
                }
            }

            public global::System.Data.DataColumn KwotaBruttoEColumn {
                get {
                    return this.columnKwotaBruttoE;
                }
            }

            public global::System.Data.DataColumn VATSymbolFColumn {
                get {
                    return this.columnVATSymbolF;
                }
            }

            public global::System.Data.DataColumn VATProcentFColumn {
                get {
                    return this.columnVATProcentF;
                }
            }

            public global::System.Data.DataColumn KwotaNettoFColumn {
                get {
                    return this.columnKwotaNettoF;
                }
            }

            public global::System.Data.DataColumn KwotaVATFColumn {
                get {
                    return this.columnKwotaVATF;
                }
            }

            public global::System.Data.DataColumn KwotaBruttoFColumn {
                get {
                    return this.columnKwotaBruttoF;
                }
            }

            public global::System.Data.DataColumn VATSymbolGColumn {
                get {
                    return this.columnVATSymbolG;
                }
            }

            public global::System.Data.DataColumn VATProcentGColumn {
                get {
                    return this.columnVATProcentG;
                }
            }

            public global::System.Data.DataColumn KwotaNettoGColumn {
                get {
                    return this.columnKwotaNettoG;
                }
            }

            public global::System.Data.DataColumn KwotaVATGColumn {
                get {
                    return this.columnKwotaVATG;
                }
            }

            public global::System.Data.DataColumn KwotaBruttoGColumn {
                get {
                    return this.columnKwotaBruttoG;
                }
            }

            public global::System.Data.DataColumn KwotaDokumentuColumn {
                get {
                    return this.columnKwotaDokumentu;
                }
            }

            public global::System.Data.DataColumn CzyFiskalnyColumn {
                get {
                    return this.columnCzyFiskalny;
                }
            }

            public global::System.Data.DataColumn UnikalnyIdentyfikatorFakturyColumn {
                get {
                    return this.columnUnikalnyIdentyfikatorFaktury;
                }
            }

            public global::System.Data.DataColumn NumerFakturyColumn {
                get {
                    return this.columnNumerFaktury;
                }
            }

            public global::System.Data.DataColumn DataFakturyColumn {
                get {
                    return this.columnDataFaktury;
                }
            }

            public global::System.Data.DataColumn OLDDOTIDColumn {
                get {
                    return this.columnOLDDOTID;
                }
            }

            public global::System.Data.DataColumn DokumentKorygowanyColumn {
                get {
                    return this.columnDokumentKorygowany;
                }
            }

            public global::System.Data.DataColumn DataDokumentuKorygowanegoColumn {
                get {
                    return this.columnDataDokumentuKorygowanego;
                }
            }

            public global::System.Data.DataColumn UnikalnyIndentyfikatorDokumentuZwiazanegoColumn {
                get {
                    return this.columnUnikalnyIndentyfikatorDokumentuZwiazanego;
                }
            }

            public global::System.Data.DataColumn VATOkresColumn {
                get {
                    return this.columnVATOkres;
                }
            }

            public global::System.Data.DataColumn VATPoprzednichOkresowColumn {
                get {
                    return this.columnVATPoprzednichOkresow;
                }
            }

            public global::System.Data.DataColumn MAGIDZwiazanyColumn {
                get {
                    return this.columnMAGIDZwiazany;
                }
            }

            public global::System.Data.DataColumn MAGNazwaZwiazanyColumn {
                get {
                    return this.columnMAGNazwaZwiazany;
                }
            }

            public global::System.Data.DataColumn MAGNrZwiazanyColumn {
                get {
                    return this.columnMAGNrZwiazany;
                }
            }

            public global::System.Data.DataColumn NumerKontaBankowegoColumn {
                get {
                    return this.columnNumerKontaBankowego;
                }
            }

            public global::System.Data.DataColumn CzyMPPColumn {
                get {
                    return this.columnCzyMPP;
                }
            }

            public global::System.Data.DataColumn KodyJPKColumn {
                get {
                    return this.columnKodyJPK;
                }
            }

            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            public spFKPrzygotujDaneUproszczoneRow this[int index] {
                get {
                    return ((spFKPrzygotujDaneUproszczoneRow)(this.Rows[index]));
                }
            }

        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class spFKPrzygotujDaneUproszczoneRow : global::System.Data.DataRow {

            public long UnikalnyIdentyfikator {
                get {
                    try {
                        return ((long)(this[this.tablespFKPrzygotujDaneUproszczone.UnikalnyIdentyfikatorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UnikalnyIdentyfikator\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.UnikalnyIdentyfikatorColumn] = value;
                }
            }

            public long ID {
                get {
                    try {
                        return ((long)(this[this.tablespFKPrzygotujDaneUproszczone.IDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ID\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.IDColumn] = value;
                }
            }

            public string PelnyNrDokumentu {
                get {
                    try {
                        return ((string)(this[this.tablespFKPrzygotujDaneUproszczone.PelnyNrDokumentuColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PelnyNrDokumentu\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.PelnyNrDokumentuColumn] = value;
                }
            }

            public int NrDokumentu {
                get {
                    try {
                        return ((int)(this[this.tablespFKPrzygotujDaneUproszczone.NrDokumentuColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NrDokumentu\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.NrDokumentuColumn] = value;
                }
            }

            public string OpisDokumentu {
                get {
                    try {
                        return ((string)(this[this.tablespFKPrzygotujDaneUproszczone.OpisDokumentuColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OpisDokumentu\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.OpisDokumentuColumn] = value;
                }
            }

            public global::System.DateTime DataDokumentu {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tablespFKPrzygotujDaneUproszczone.DataDokumentuColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DataDokumentu\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.DataDokumentuColumn] = value;
                }
            }

            public global::System.DateTime DataWplywu {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tablespFKPrzygotujDaneUproszczone.DataWplywuColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DataWplywu\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.DataWplywuColumn] = value;
                }
            }

            public global::System.DateTime DataSprzedazy {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tablespFKPrzygotujDaneUproszczone.DataSprzedazyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DataSprzedazy\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.DataSprzedazyColumn] = value;
                }
            }

            public global::System.DateTime TerminPlatnosci {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tablespFKPrzygotujDaneUproszczone.TerminPlatnosciColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TerminPlatnosci\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.TerminPlatnosciColumn] = value;
                }
            }

            public int LOKID {
                get {
                    try {
                        return ((int)(this[this.tablespFKPrzygotujDaneUproszczone.LOKIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LOKID\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.LOKIDColumn] = value;
                }
            }

            public string LOKNazwa {
                get {
                    try {
                        return ((string)(this[this.tablespFKPrzygotujDaneUproszczone.LOKNazwaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LOKNazwa\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.LOKNazwaColumn] = value;
                }
            }

            public int MAGID {
                get {
                    try {
                        return ((int)(this[this.tablespFKPrzygotujDaneUproszczone.MAGIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MAGID\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.MAGIDColumn] = value;
                }
            }

            public string MAGNazwa {
                get {
                    try {
                        return ((string)(this[this.tablespFKPrzygotujDaneUproszczone.MAGNazwaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MAGNazwa\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.MAGNazwaColumn] = value;
                }
            }

            public int MAGNr {
                get {
                    try {
                        return ((int)(this[this.tablespFKPrzygotujDaneUproszczone.MAGNrColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MAGNr\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.MAGNrColumn] = value;
                }
            }

            public int KONID {
                get {
                    try {
                        return ((int)(this[this.tablespFKPrzygotujDaneUproszczone.KONIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'KONID\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.KONIDColumn] = value;
                }
            }

            public string KONNazwa {
                get {
                    try {
                        return ((string)(this[this.tablespFKPrzygotujDaneUproszczone.KONNazwaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'KONNazwa\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.KONNazwaColumn] = value;
                }
            }

            public string KONUlica {
                get {
                    try {
                        return ((string)(this[this.tablespFKPrzygotujDaneUproszczone.KONUlicaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'KONUlica\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.KONUlicaColumn] = value;
                }
            }

            public string KONMiasto {
                get {
                    try {
                        return ((string)(this[this.tablespFKPrzygotujDaneUproszczone.KONMiastoColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'KONMiasto\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.KONMiastoColumn] = value;
                }
            }

            public string KONKodPocztowy {
                get {
                    try {
                        return ((string)(this[this.tablespFKPrzygotujDaneUproszczone.KONKodPocztowyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'KONKodPocztowy\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.KONKodPocztowyColumn] = value;
                }
            }

            public string KONNIP {
                get {
                    try {
                        return ((string)(this[this.tablespFKPrzygotujDaneUproszczone.KONNIPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'KONNIP\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.KONNIPColumn] = value;
                }
            }

            public int KOGID {
                get {
                    try {
                        return ((int)(this[this.tablespFKPrzygotujDaneUproszczone.KOGIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'KOGID\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.KOGIDColumn] = value;
                }
            }

            public string KOGNazwa {
                get {
                    try {
                        return ((string)(this[this.tablespFKPrzygotujDaneUproszczone.KOGNazwaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'KOGNazwa\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.KOGNazwaColumn] = value;
                }
            }

            public bool KONCzyRolnik {
                get {
                    try {
                        return ((bool)(this[this.tablespFKPrzygotujDaneUproszczone.KONCzyRolnikColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'KONCzyRolnik\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.KONCzyRolnikColumn] = value;
                }
            }

            public string KONSkrot {
                get {
                    try {
                        return ((string)(this[this.tablespFKPrzygotujDaneUproszczone.KONSkrotColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'KONSkrot\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.KONSkrotColumn] = value;
                }
            }

            public int SSPID {
                get {
                    try {
                        return ((int)(this[this.tablespFKPrzygotujDaneUproszczone.SSPIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SSPID\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.SSPIDColumn] = value;
                }
            }

            public string SSPNazwa {
                get {
                    try {
                        return ((string)(this[this.tablespFKPrzygotujDaneUproszczone.SSPNazwaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SSPNazwa\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.SSPNazwaColumn] = value;
                }
            }

            public int SSPNr {
                get {
                    try {
                        return ((int)(this[this.tablespFKPrzygotujDaneUproszczone.SSPNrColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SSPNr\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.SSPNrColumn] = value;
                }
            }

            public string FPLNazwa {
                get {
                    try {
                        return ((string)(this[this.tablespFKPrzygotujDaneUproszczone.FPLNazwaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FPLNazwa\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.FPLNazwaColumn] = value;
                }
            }

            public byte FPLNr {
                get {
                    try {
                        return ((byte)(this[this.tablespFKPrzygotujDaneUproszczone.FPLNrColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FPLNr\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.FPLNrColumn] = value;
                }
            }

            public byte FPTID {
                get {
                    try {
                        return ((byte)(this[this.tablespFKPrzygotujDaneUproszczone.FPTIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FPTID\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.FPTIDColumn] = value;
                }
            }

            public string FPTSkrot {
                get {
                    try {
                        return ((string)(this[this.tablespFKPrzygotujDaneUproszczone.FPTSkrotColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FPTSkrot\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.FPTSkrotColumn] = value;
                }
            }

            public string FPTNazwa {
                get {
                    try {
                        return ((string)(this[this.tablespFKPrzygotujDaneUproszczone.FPTNazwaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FPTNazwa\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.FPTNazwaColumn] = value;
                }
            }

            public short DOGID {
                get {
                    try {
                        return ((short)(this[this.tablespFKPrzygotujDaneUproszczone.DOGIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DOGID\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.DOGIDColumn] = value;
                }
            }

            public string DOGNazwa {
                get {
                    try {
                        return ((string)(this[this.tablespFKPrzygotujDaneUproszczone.DOGNazwaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DOGNazwa\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.DOGNazwaColumn] = value;
                }
            }

            public int ZGZID {
                get {
                    try {
                        return ((int)(this[this.tablespFKPrzygotujDaneUproszczone.ZGZIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ZGZID\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.ZGZIDColumn] = value;
                }
            }

            public string ZGZNazwa {
                get {
                    try {
                        return ((string)(this[this.tablespFKPrzygotujDaneUproszczone.ZGZNazwaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ZGZNazwa\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.ZGZNazwaColumn] = value;
                }
            }

            public short ZDIID {
                get {
                    try {
                        return ((short)(this[this.tablespFKPrzygotujDaneUproszczone.ZDIIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ZDIID\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.ZDIIDColumn] = value;
                }
            }

            public string ZDINazwa {
                get {
                    try {
                        return ((string)(this[this.tablespFKPrzygotujDaneUproszczone.ZDINazwaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ZDINazwa\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.ZDINazwaColumn] = value;
                }
            }

            public int OPRID {
                get {
                    try {
                        return ((int)(this[this.tablespFKPrzygotujDaneUproszczone.OPRIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OPRID\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.OPRIDColumn] = value;
                }
            }

            public string OPRNazwisko {
                get {
                    try {
                        return ((string)(this[this.tablespFKPrzygotujDaneUproszczone.OPRNazwiskoColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OPRNazwisko\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.OPRNazwiskoColumn] = value;
                }
            }

            public string VATSymbolA {
                get {
                    try {
                        return ((string)(this[this.tablespFKPrzygotujDaneUproszczone.VATSymbolAColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'VATSymbolA\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.VATSymbolAColumn] = value;
                }
            }

            public decimal VATProcentA {
                get {
                    try {
                        return ((decimal)(this[this.tablespFKPrzygotujDaneUproszczone.VATProcentAColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'VATProcentA\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.VATProcentAColumn] = value;
                }
            }

            public decimal KwotaNettoA {
                get {
                    try {
                        return ((decimal)(this[this.tablespFKPrzygotujDaneUproszczone.KwotaNettoAColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'KwotaNettoA\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.KwotaNettoAColumn] = value;
                }
            }

            public decimal KwotaVATA {
                get {
                    try {
                        return ((decimal)(this[this.tablespFKPrzygotujDaneUproszczone.KwotaVATAColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'KwotaVATA\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.KwotaVATAColumn] = value;
                }
            }

            public decimal KwotaBruttoA {
                get {
                    try {
                        return ((decimal)(this[this.tablespFKPrzygotujDaneUproszczone.KwotaBruttoAColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'KwotaBruttoA\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.KwotaBruttoAColumn] = value;
                }
            }

            public string VATSymbolB {
                get {
                    try {
                        return ((string)(this[this.tablespFKPrzygotujDaneUproszczone.VATSymbolBColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'VATSymbolB\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.VATSymbolBColumn] = value;
                }
            }

            public decimal VATProcentB {
                get {
                    try {
                        return ((decimal)(this[this.tablespFKPrzygotujDaneUproszczone.VATProcentBColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'VATProcentB\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.VATProcentBColumn] = value;
                }
            }

            public decimal KwotaNettoB {
                get {
                    try {
                        return ((decimal)(this[this.tablespFKPrzygotujDaneUproszczone.KwotaNettoBColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'KwotaNettoB\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.KwotaNettoBColumn] = value;
                }
            }

            public decimal KwotaVATB {
                get {
                    try {
                        return ((decimal)(this[this.tablespFKPrzygotujDaneUproszczone.KwotaVATBColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'KwotaVATB\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.KwotaVATBColumn] = value;
                }
            }

            public decimal KwotaBruttoB {
                get {
                    try {
                        return ((decimal)(this[this.tablespFKPrzygotujDaneUproszczone.KwotaBruttoBColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'KwotaBruttoB\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.KwotaBruttoBColumn] = value;
                }
            }

            public string VATSymbolC {
                get {
                    try {
                        return ((string)(this[this.tablespFKPrzygotujDaneUproszczone.VATSymbolCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'VATSymbolC\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.VATSymbolCColumn] = value;
                }
            }

            public decimal VATProcentC {
                get {
                    try {
                        return ((decimal)(this[this.tablespFKPrzygotujDaneUproszczone.VATProcentCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'VATProcentC\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.VATProcentCColumn] = value;
                }
            }

            public decimal KwotaNettoC {
                get {
                    try {
                        return ((decimal)(this[this.tablespFKPrzygotujDaneUproszczone.KwotaNettoCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'KwotaNettoC\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.KwotaNettoCColumn] = value;
                }
            }

            public decimal KwotaVATC {
                get {
                    try {
                        return ((decimal)(this[this.tablespFKPrzygotujDaneUproszczone.KwotaVATCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'KwotaVATC\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.KwotaVATCColumn] = value;
                }
            }

            public decimal KwotaBruttoC {
                get {
                    try {
                        return ((decimal)(this[this.tablespFKPrzygotujDaneUproszczone.KwotaBruttoCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'KwotaBruttoC\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.KwotaBruttoCColumn] = value;
                }
            }

            public string VATSymbolD {
                get {
                    try {
                        return ((string)(this[this.tablespFKPrzygotujDaneUproszczone.VATSymbolDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'VATSymbolD\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.VATSymbolDColumn] = value;
                }
            }

            public decimal VATProcentD {
                get {
                    try {
                        return ((decimal)(this[this.tablespFKPrzygotujDaneUproszczone.VATProcentDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'VATProcentD\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.VATProcentDColumn] = value;
                }
            }

            public decimal KwotaNettoD {
                get {
                    try {
                        return ((decimal)(this[this.tablespFKPrzygotujDaneUproszczone.KwotaNettoDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'KwotaNettoD\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.KwotaNettoDColumn] = value;
                }
            }

            public decimal KwotaVATD {
                get {
                    try {
                        return ((decimal)(this[this.tablespFKPrzygotujDaneUproszczone.KwotaVATDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'KwotaVATD\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.KwotaVATDColumn] = value;
                }
            }

            public decimal KwotaBruttoD {
                get {
                    try {
                        return ((decimal)(this[this.tablespFKPrzygotujDaneUproszczone.KwotaBruttoDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'KwotaBruttoD\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.KwotaBruttoDColumn] = value;
                }
            }

            public string VATSymbolE {
                get {
                    try {
                        return ((string)(this[this.tablespFKPrzygotujDaneUproszczone.VATSymbolEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'VATSymbolE\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.VATSymbolEColumn] = value;
                }
            }

            public decimal VATProcentE {
                get {
                    try {
                        return ((decimal)(this[this.tablespFKPrzygotujDaneUproszczone.VATProcentEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'VATProcentE\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.VATProcentEColumn] = value;
                }
            }

            public decimal KwotaNettoE {
                get {
                    try {
                        return ((decimal)(this[this.tablespFKPrzygotujDaneUproszczone.KwotaNettoEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'KwotaNettoE\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.KwotaNettoEColumn] = value;
                }
            }

            public decimal KwotaVATE {
                get {
                    try {
                        return ((decimal)(this[this.tablespFKPrzygotujDaneUproszczone.KwotaVATEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'KwotaVATE\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.KwotaVATEColumn] = value;
                }
            }

            public decimal KwotaBruttoE {
                get {
                    try {
                        return ((decimal)(this[this.tablespFKPrzygotujDaneUproszczone.KwotaBruttoEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'KwotaBruttoE\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.KwotaBruttoEColumn] = value;
                }
            }

            public string VATSymbolF {
                get {
                    try {
                        return ((string)(this[this.tablespFKPrzygotujDaneUproszczone.VATSymbolFColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'VATSymbolF\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.VATSymbolFColumn] = value;
                }
            }

            public decimal VATProcentF {
                get {
                    try {
                        return ((decimal)(this[this.tablespFKPrzygotujDaneUproszczone.VATProcentFColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'VATProcentF\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.VATProcentFColumn] = value;
                }
            }

            public decimal KwotaNettoF {
                get {
                    try {
                        return ((decimal)(this[this.tablespFKPrzygotujDaneUproszczone.KwotaNettoFColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'KwotaNettoF\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.KwotaNettoFColumn] = value;
                }
            }

            public decimal KwotaVATF {
                get {
                    try {
                        return ((decimal)(this[this.tablespFKPrzygotujDaneUproszczone.KwotaVATFColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'KwotaVATF\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.KwotaVATFColumn] = value;
                }
            }

            public decimal KwotaBruttoF {
                get {
                    try {
                        return ((decimal)(this[this.tablespFKPrzygotujDaneUproszczone.KwotaBruttoFColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'KwotaBruttoF\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.KwotaBruttoFColumn] = value;
                }
            }

            public string VATSymbolG {
                get {
                    try {
                        return ((string)(this[this.tablespFKPrzygotujDaneUproszczone.VATSymbolGColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'VATSymbolG\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.VATSymbolGColumn] = value;
                }
            }

            public decimal VATProcentG {
                get {
                    try {
                        return ((decimal)(this[this.tablespFKPrzygotujDaneUproszczone.VATProcentGColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'VATProcentG\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.VATProcentGColumn] = value;
                }
            }

            public decimal KwotaNettoG {
                get {
                    try {
                        return ((decimal)(this[this.tablespFKPrzygotujDaneUproszczone.KwotaNettoGColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'KwotaNettoG\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.KwotaNettoGColumn] = value;
                }
            }

            public decimal KwotaVATG {
                get {
                    try {
                        return ((decimal)(this[this.tablespFKPrzygotujDaneUproszczone.KwotaVATGColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'KwotaVATG\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.KwotaVATGColumn] = value;
                }
            }

            public decimal KwotaBruttoG {
                get {
                    try {
                        return ((decimal)(this[this.tablespFKPrzygotujDaneUproszczone.KwotaBruttoGColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'KwotaBruttoG\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.KwotaBruttoGColumn] = value;
                }
            }

            public decimal KwotaDokumentu {
                get {
                    try {
                        return ((decimal)(this[this.tablespFKPrzygotujDaneUproszczone.KwotaDokumentuColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'KwotaDokumentu\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.KwotaDokumentuColumn] = value;
                }
            }

            public bool CzyFiskalny {
                get {
                    try {
                        return ((bool)(this[this.tablespFKPrzygotujDaneUproszczone.CzyFiskalnyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CzyFiskalny\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.CzyFiskalnyColumn] = value;
                }
            }

            public long UnikalnyIdentyfikatorFaktury {
                get {
                    try {
                        return ((long)(this[this.tablespFKPrzygotujDaneUproszczone.UnikalnyIdentyfikatorFakturyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UnikalnyIdentyfikatorFaktury\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.UnikalnyIdentyfikatorFakturyColumn] = value;
                }
            }

            public string NumerFaktury {
                get {
                    try {
                        return ((string)(this[this.tablespFKPrzygotujDaneUproszczone.NumerFakturyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NumerFaktury\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.NumerFakturyColumn] = value;
                }
            }

            public global::System.DateTime DataFaktury {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tablespFKPrzygotujDaneUproszczone.DataFakturyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DataFaktury\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.DataFakturyColumn] = value;
                }
            }

            public int OLDDOTID {
                get {
                    try {
                        return ((int)(this[this.tablespFKPrzygotujDaneUproszczone.OLDDOTIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OLDDOTID\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.OLDDOTIDColumn] = value;
                }
            }

            public string DokumentKorygowany {
                get {
                    try {
                        return ((string)(this[this.tablespFKPrzygotujDaneUproszczone.DokumentKorygowanyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DokumentKorygowany\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.DokumentKorygowanyColumn] = value;
                }
            }

            public global::System.DateTime DataDokumentuKorygowanego {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tablespFKPrzygotujDaneUproszczone.DataDokumentuKorygowanegoColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DataDokumentuKorygowanego\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.DataDokumentuKorygowanegoColumn] = value;
                }
            }

            public long UnikalnyIndentyfikatorDokumentuZwiazanego {
                get {
                    try {
                        return ((long)(this[this.tablespFKPrzygotujDaneUproszczone.UnikalnyIndentyfikatorDokumentuZwiazanegoColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UnikalnyIndentyfikatorDokumentuZwiazanego\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.UnikalnyIndentyfikatorDokumentuZwiazanegoColumn] = value;
                }
            }

            public int VATOkres {
                get {
                    try {
                        return ((int)(this[this.tablespFKPrzygotujDaneUproszczone.VATOkresColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'VATOkres\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.VATOkresColumn] = value;
                }
            }

            public bool VATPoprzednichOkresow {
                get {
                    try {
                        return ((bool)(this[this.tablespFKPrzygotujDaneUproszczone.VATPoprzednichOkresowColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'VATPoprzednichOkresow\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.VATPoprzednichOkresowColumn] = value;
                }
            }

            public int MAGIDZwiazany {
                get {
                    try {
                        return ((int)(this[this.tablespFKPrzygotujDaneUproszczone.MAGIDZwiazanyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MAGIDZwiazany\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.MAGIDZwiazanyColumn] = value;
                }
            }

            public string MAGNazwaZwiazany {
                get {
                    try {
                        return ((string)(this[this.tablespFKPrzygotujDaneUproszczone.MAGNazwaZwiazanyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MAGNazwaZwiazany\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.MAGNazwaZwiazanyColumn] = value;
                }
            }

            public int MAGNrZwiazany {
                get {
                    try {
                        return ((int)(this[this.tablespFKPrzygotujDaneUproszczone.MAGNrZwiazanyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MAGNrZwiazany\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.MAGNrZwiazanyColumn] = value;
                }
            }

            public string NumerKontaBankowego {
                get {
                    try {
                        return ((string)(this[this.tablespFKPrzygotujDaneUproszczone.NumerKontaBankowegoColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NumerKontaBankowego\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.NumerKontaBankowegoColumn] = value;
                }
            }

            public bool CzyMPP {
                get {
                    try {
                        return ((bool)(this[this.tablespFKPrzygotujDaneUproszczone.CzyMPPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CzyMPP\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.CzyMPPColumn] = value;
                }
            }

            public string KodyJPK {
                get {
                    try {
                        return ((string)(this[this.tablespFKPrzygotujDaneUproszczone.KodyJPKColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'KodyJPK\' in table \'spFKPrzygotujDaneUproszczone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDaneUproszczone.KodyJPKColumn] = value;
                }
            }

        }

        public delegate void spFKPrzygotujDaneUproszczoneRowChangeEventHandler(object sender, spFKPrzygotujDaneUproszczoneRowChangeEvent e);

        /// <summary>
        ///Row event argument class
        ///</summary>
        public class spFKPrzygotujDaneUproszczoneRowChangeEvent : global::System.EventArgs {

            private spFKPrzygotujDaneUproszczoneRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            public spFKPrzygotujDaneUproszczoneRowChangeEvent(spFKPrzygotujDaneUproszczoneRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            public spFKPrzygotujDaneUproszczoneRow Row {
                get {
                    return this.eventRow;
                }
            }

            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }

    }
}
