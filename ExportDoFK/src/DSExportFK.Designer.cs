// DSExportFK: the postings of the accounting export (table spFKPrzygotujDane, the result of procedure spFKPrzygotujDane
// that SqlKomendy.PobranieDanychFKTypowe runs), with the columns the exporters read.
namespace ExportDoFK {

    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    public partial class DSExportFK : global::System.Data.DataSet {

        private spFKPrzygotujDaneDataTable tablespFKPrzygotujDane;

        public DSExportFK() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public spFKPrzygotujDaneDataTable spFKPrzygotujDane {
            get {
                return this.tablespFKPrzygotujDane;
            }
        }

        public override global::System.Data.DataSet Clone() {
            DSExportFK cln = ((DSExportFK)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        internal void InitVars() {
            this.tablespFKPrzygotujDane = ((spFKPrzygotujDaneDataTable)(base.Tables["spFKPrzygotujDane"]));
            if ((this.tablespFKPrzygotujDane != null)) {
                this.tablespFKPrzygotujDane.InitVars();
            }
        }

        private void InitClass() {
            this.DataSetName = "DSExportFK";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/DSExportFK.xsd";
            this.EnforceConstraints = true;
            this.tablespFKPrzygotujDane = new spFKPrzygotujDaneDataTable();
            base.Tables.Add(this.tablespFKPrzygotujDane);
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class spFKPrzygotujDaneDataTable : global::System.Data.TypedTableBase<spFKPrzygotujDaneRow> {

            private global::System.Data.DataColumn columnDORID;

            private global::System.Data.DataColumn columnDORNazwa;

            private global::System.Data.DataColumn columnDOTID;

            private global::System.Data.DataColumn columnDOTNazwa;

            private global::System.Data.DataColumn columnUnikalnyIdentyfikator;

            private global::System.Data.DataColumn columnID;

            private global::System.Data.DataColumn columnPelnyNrDokumentu;

            private global::System.Data.DataColumn columnDataDokumentu;

            private global::System.Data.DataColumn columnDataWplywu;

            private global::System.Data.DataColumn columnDataSprzedazy;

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

            private global::System.Data.DataColumn columnKONCzyRolnik;

            private global::System.Data.DataColumn columnKONKonto;

            private global::System.Data.DataColumn columnKOGID;

            private global::System.Data.DataColumn columnKOGNazwa;

            private global::System.Data.DataColumn columnSSPID;

            private global::System.Data.DataColumn columnSSPNazwa;

            private global::System.Data.DataColumn columnSSPNr;

            private global::System.Data.DataColumn columnVATID;

            private global::System.Data.DataColumn columnVATSymbol;

            private global::System.Data.DataColumn columnVATProcent;

            private global::System.Data.DataColumn columnFPLID;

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

            private global::System.Data.DataColumn columnTWKID;

            private global::System.Data.DataColumn columnKwota;

            private global::System.Data.DataColumn columnWALID;

            private global::System.Data.DataColumn columnWALSkrot;

            private global::System.Data.DataColumn columnWALNazwa;

            private global::System.Data.DataColumn columnWALKurs;

            private global::System.Data.DataColumn columnKwotaWWalucie;

            private global::System.Data.DataColumn columnNrDF;

            private global::System.Data.DataColumn columnTerminPlatnosci;

            private global::System.Data.DataColumn columnKodDokumentu;

            private global::System.Data.DataColumn columnRejestrDocelowy;

            private global::System.Data.DataColumn columnKategoriaGlowna;

            private global::System.Data.DataColumn columnKategoriaSzczegolowa;

            private global::System.Data.DataColumn columnOpis;

            private global::System.Data.DataColumn columnKonto;

            private global::System.Data.DataColumn columnCzyPoStronieWN;

            private global::System.Data.DataColumn columnCzyRozrachunek;

            private global::System.Data.DataColumn columnCzyKsiegowanieRownolegle;

            private global::System.Data.DataColumn columnOpisDokumentuKorygowanego;

            private global::System.Data.DataColumn columnCzyZwolniona;

            private global::System.Data.DataColumn columnCzyNiePodlega;

            private global::System.Data.DataColumn columnMAGNrZwiazany;

            private global::System.Data.DataColumn columnNumerFaktury;

            private global::System.Data.DataColumn columnNumerDokumentuObcego;

            private global::System.Data.DataColumn columnKodyJPK;

            public spFKPrzygotujDaneDataTable() {
                this.TableName = "spFKPrzygotujDane";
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

            public global::System.Data.DataColumn KONCzyRolnikColumn {
                get {
                    return this.columnKONCzyRolnik;
                }
            }

            public global::System.Data.DataColumn KONKontoColumn {
                get {
                    return this.columnKONKonto;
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

            public global::System.Data.DataColumn VATIDColumn {
                get {
                    return this.columnVATID;
                }
            }

            public global::System.Data.DataColumn VATSymbolColumn {
                get {
                    return this.columnVATSymbol;
                }
            }

            public global::System.Data.DataColumn VATProcentColumn {
                get {
                    return this.columnVATProcent;
                }
            }

            public global::System.Data.DataColumn FPLIDColumn {
                get {
                    return this.columnFPLID;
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

            public global::System.Data.DataColumn TWKIDColumn {
                get {
                    return this.columnTWKID;
                }
            }

            public global::System.Data.DataColumn KwotaColumn {
                get {
                    return this.columnKwota;
                }
            }

            public global::System.Data.DataColumn WALIDColumn {
                get {
                    return this.columnWALID;
                }
            }

            public global::System.Data.DataColumn WALSkrotColumn {
                get {
                    return this.columnWALSkrot;
                }
            }

            public global::System.Data.DataColumn WALNazwaColumn {
                get {
                    return this.columnWALNazwa;
                }
            }

            public global::System.Data.DataColumn WALKursColumn {
                get {
                    return this.columnWALKurs;
                }
            }

            public global::System.Data.DataColumn KwotaWWalucieColumn {
                get {
                    return this.columnKwotaWWalucie;
                }
            }

            public global::System.Data.DataColumn NrDFColumn {
                get {
                    return this.columnNrDF;
                }
            }

            public global::System.Data.DataColumn TerminPlatnosciColumn {
                get {
                    return this.columnTerminPlatnosci;
                }
            }

            public global::System.Data.DataColumn KodDokumentuColumn {
                get {
                    return this.columnKodDokumentu;
                }
            }

            public global::System.Data.DataColumn RejestrDocelowyColumn {
                get {
                    return this.columnRejestrDocelowy;
                }
            }

            public global::System.Data.DataColumn KategoriaGlownaColumn {
                get {
                    return this.columnKategoriaGlowna;
                }
            }

            public global::System.Data.DataColumn KategoriaSzczegolowaColumn {
                get {
                    return this.columnKategoriaSzczegolowa;
                }
            }

            public global::System.Data.DataColumn OpisColumn {
                get {
                    return this.columnOpis;
                }
            }

            public global::System.Data.DataColumn KontoColumn {
                get {
                    return this.columnKonto;
                }
            }

            public global::System.Data.DataColumn CzyPoStronieWNColumn {
                get {
                    return this.columnCzyPoStronieWN;
                }
            }

            public global::System.Data.DataColumn CzyRozrachunekColumn {
                get {
                    return this.columnCzyRozrachunek;
                }
            }

            public global::System.Data.DataColumn CzyKsiegowanieRownolegleColumn {
                get {
                    return this.columnCzyKsiegowanieRownolegle;
                }
            }

            public global::System.Data.DataColumn OpisDokumentuKorygowanegoColumn {
                get {
                    return this.columnOpisDokumentuKorygowanego;
                }
            }

            public global::System.Data.DataColumn CzyZwolnionaColumn {
                get {
                    return this.columnCzyZwolniona;
                }
            }

            public global::System.Data.DataColumn CzyNiePodlegaColumn {
                get {
                    return this.columnCzyNiePodlega;
                }
            }

            public global::System.Data.DataColumn MAGNrZwiazanyColumn {
                get {
                    return this.columnMAGNrZwiazany;
                }
            }

            public global::System.Data.DataColumn NumerFakturyColumn {
                get {
                    return this.columnNumerFaktury;
                }
            }

            public global::System.Data.DataColumn NumerDokumentuObcegoColumn {
                get {
                    return this.columnNumerDokumentuObcego;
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

            public spFKPrzygotujDaneRow this[int index] {
                get {
                    return ((spFKPrzygotujDaneRow)(this.Rows[index]));
                }
            }

            public override global::System.Data.DataTable Clone() {
                spFKPrzygotujDaneDataTable cln = ((spFKPrzygotujDaneDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new spFKPrzygotujDaneDataTable();
            }

            internal void InitVars() {
                this.columnDORID = base.Columns["DORID"];
                this.columnDORNazwa = base.Columns["DORNazwa"];
                this.columnDOTID = base.Columns["DOTID"];
                this.columnDOTNazwa = base.Columns["DOTNazwa"];
                this.columnUnikalnyIdentyfikator = base.Columns["UnikalnyIdentyfikator"];
                this.columnID = base.Columns["ID"];
                this.columnPelnyNrDokumentu = base.Columns["PelnyNrDokumentu"];
                this.columnDataDokumentu = base.Columns["DataDokumentu"];
                this.columnDataWplywu = base.Columns["DataWplywu"];
                this.columnDataSprzedazy = base.Columns["DataSprzedazy"];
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
                this.columnKONCzyRolnik = base.Columns["KONCzyRolnik"];
                this.columnKONKonto = base.Columns["KONKonto"];
                this.columnKOGID = base.Columns["KOGID"];
                this.columnKOGNazwa = base.Columns["KOGNazwa"];
                this.columnSSPID = base.Columns["SSPID"];
                this.columnSSPNazwa = base.Columns["SSPNazwa"];
                this.columnSSPNr = base.Columns["SSPNr"];
                this.columnVATID = base.Columns["VATID"];
                this.columnVATSymbol = base.Columns["VATSymbol"];
                this.columnVATProcent = base.Columns["VATProcent"];
                this.columnFPLID = base.Columns["FPLID"];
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
                this.columnTWKID = base.Columns["TWKID"];
                this.columnKwota = base.Columns["Kwota"];
                this.columnWALID = base.Columns["WALID"];
                this.columnWALSkrot = base.Columns["WALSkrot"];
                this.columnWALNazwa = base.Columns["WALNazwa"];
                this.columnWALKurs = base.Columns["WALKurs"];
                this.columnKwotaWWalucie = base.Columns["KwotaWWalucie"];
                this.columnNrDF = base.Columns["NrDF"];
                this.columnTerminPlatnosci = base.Columns["TerminPlatnosci"];
                this.columnKodDokumentu = base.Columns["KodDokumentu"];
                this.columnRejestrDocelowy = base.Columns["RejestrDocelowy"];
                this.columnKategoriaGlowna = base.Columns["KategoriaGlowna"];
                this.columnKategoriaSzczegolowa = base.Columns["KategoriaSzczegolowa"];
                this.columnOpis = base.Columns["Opis"];
                this.columnKonto = base.Columns["Konto"];
                this.columnCzyPoStronieWN = base.Columns["CzyPoStronieWN"];
                this.columnCzyRozrachunek = base.Columns["CzyRozrachunek"];
                this.columnCzyKsiegowanieRownolegle = base.Columns["CzyKsiegowanieRownolegle"];
                this.columnOpisDokumentuKorygowanego = base.Columns["OpisDokumentuKorygowanego"];
                this.columnCzyZwolniona = base.Columns["CzyZwolniona"];
                this.columnCzyNiePodlega = base.Columns["CzyNiePodlega"];
                this.columnMAGNrZwiazany = base.Columns["MAGNrZwiazany"];
                this.columnNumerFaktury = base.Columns["NumerFaktury"];
                this.columnNumerDokumentuObcego = base.Columns["NumerDokumentuObcego"];
                this.columnKodyJPK = base.Columns["KodyJPK"];
            }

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
                this.columnDataDokumentu = new global::System.Data.DataColumn("DataDokumentu", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDataDokumentu);
                this.columnDataWplywu = new global::System.Data.DataColumn("DataWplywu", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDataWplywu);
                this.columnDataSprzedazy = new global::System.Data.DataColumn("DataSprzedazy", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDataSprzedazy);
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
                this.columnKONCzyRolnik = new global::System.Data.DataColumn("KONCzyRolnik", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKONCzyRolnik);
                this.columnKONKonto = new global::System.Data.DataColumn("KONKonto", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKONKonto);
                this.columnKOGID = new global::System.Data.DataColumn("KOGID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKOGID);
                this.columnKOGNazwa = new global::System.Data.DataColumn("KOGNazwa", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKOGNazwa);
                this.columnSSPID = new global::System.Data.DataColumn("SSPID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSSPID);
                this.columnSSPNazwa = new global::System.Data.DataColumn("SSPNazwa", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSSPNazwa);
                this.columnSSPNr = new global::System.Data.DataColumn("SSPNr", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSSPNr);
                this.columnVATID = new global::System.Data.DataColumn("VATID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVATID);
                this.columnVATSymbol = new global::System.Data.DataColumn("VATSymbol", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVATSymbol);
                this.columnVATProcent = new global::System.Data.DataColumn("VATProcent", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVATProcent);
                this.columnFPLID = new global::System.Data.DataColumn("FPLID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFPLID);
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
                this.columnTWKID = new global::System.Data.DataColumn("TWKID", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTWKID);
                this.columnKwota = new global::System.Data.DataColumn("Kwota", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKwota);
                this.columnWALID = new global::System.Data.DataColumn("WALID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWALID);
                this.columnWALSkrot = new global::System.Data.DataColumn("WALSkrot", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWALSkrot);
                this.columnWALNazwa = new global::System.Data.DataColumn("WALNazwa", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWALNazwa);
                this.columnWALKurs = new global::System.Data.DataColumn("WALKurs", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWALKurs);
                this.columnKwotaWWalucie = new global::System.Data.DataColumn("KwotaWWalucie", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKwotaWWalucie);
                this.columnNrDF = new global::System.Data.DataColumn("NrDF", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNrDF);
                this.columnTerminPlatnosci = new global::System.Data.DataColumn("TerminPlatnosci", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTerminPlatnosci);
                this.columnKodDokumentu = new global::System.Data.DataColumn("KodDokumentu", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKodDokumentu);
                this.columnRejestrDocelowy = new global::System.Data.DataColumn("RejestrDocelowy", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRejestrDocelowy);
                this.columnKategoriaGlowna = new global::System.Data.DataColumn("KategoriaGlowna", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKategoriaGlowna);
                this.columnKategoriaSzczegolowa = new global::System.Data.DataColumn("KategoriaSzczegolowa", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKategoriaSzczegolowa);
                this.columnOpis = new global::System.Data.DataColumn("Opis", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOpis);
                this.columnKonto = new global::System.Data.DataColumn("Konto", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKonto);
                this.columnCzyPoStronieWN = new global::System.Data.DataColumn("CzyPoStronieWN", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCzyPoStronieWN);
                this.columnCzyRozrachunek = new global::System.Data.DataColumn("CzyRozrachunek", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCzyRozrachunek);
                this.columnCzyKsiegowanieRownolegle = new global::System.Data.DataColumn("CzyKsiegowanieRownolegle", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCzyKsiegowanieRownolegle);
                this.columnOpisDokumentuKorygowanego = new global::System.Data.DataColumn("OpisDokumentuKorygowanego", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOpisDokumentuKorygowanego);
                this.columnCzyZwolniona = new global::System.Data.DataColumn("CzyZwolniona", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCzyZwolniona);
                this.columnCzyNiePodlega = new global::System.Data.DataColumn("CzyNiePodlega", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCzyNiePodlega);
                this.columnMAGNrZwiazany = new global::System.Data.DataColumn("MAGNrZwiazany", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMAGNrZwiazany);
                this.columnNumerFaktury = new global::System.Data.DataColumn("NumerFaktury", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumerFaktury);
                this.columnNumerDokumentuObcego = new global::System.Data.DataColumn("NumerDokumentuObcego", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumerDokumentuObcego);
                this.columnKodyJPK = new global::System.Data.DataColumn("KodyJPK", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKodyJPK);
                this.columnOpis.DefaultValue = ((string)(""));
                this.columnOpisDokumentuKorygowanego.DefaultValue = ((string)(""));
                this.columnKodyJPK.DefaultValue = ((string)(""));
                this.columnMAGNrZwiazany.DefaultValue = ((int)(0));
            }

            public spFKPrzygotujDaneRow NewspFKPrzygotujDaneRow() {
                return ((spFKPrzygotujDaneRow)(this.NewRow()));
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new spFKPrzygotujDaneRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(spFKPrzygotujDaneRow);
            }

            public void RemovespFKPrzygotujDaneRow(spFKPrzygotujDaneRow row) {
                this.Rows.Remove(row);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class spFKPrzygotujDaneRow : global::System.Data.DataRow {

            private spFKPrzygotujDaneDataTable tablespFKPrzygotujDane;

            internal spFKPrzygotujDaneRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablespFKPrzygotujDane = ((spFKPrzygotujDaneDataTable)(this.Table));
            }

            public byte DORID {
                get {
                    try {
                        return ((byte)(this[this.tablespFKPrzygotujDane.DORIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DORID\' in table \'spFKPrzygotujDane\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDane.DORIDColumn] = value;
                }
            }

            public string DORNazwa {
                get {
                    try {
                        return ((string)(this[this.tablespFKPrzygotujDane.DORNazwaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DORNazwa\' in table \'spFKPrzygotujDane\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDane.DORNazwaColumn] = value;
                }
            }

            public short DOTID {
                get {
                    try {
                        return ((short)(this[this.tablespFKPrzygotujDane.DOTIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DOTID\' in table \'spFKPrzygotujDane\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDane.DOTIDColumn] = value;
                }
            }

            public string DOTNazwa {
                get {
                    try {
                        return ((string)(this[this.tablespFKPrzygotujDane.DOTNazwaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DOTNazwa\' in table \'spFKPrzygotujDane\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDane.DOTNazwaColumn] = value;
                }
            }

            public long UnikalnyIdentyfikator {
                get {
                    try {
                        return ((long)(this[this.tablespFKPrzygotujDane.UnikalnyIdentyfikatorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UnikalnyIdentyfikator\' in table \'spFKPrzygotujDane\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDane.UnikalnyIdentyfikatorColumn] = value;
                }
            }

            public long ID {
                get {
                    try {
                        return ((long)(this[this.tablespFKPrzygotujDane.IDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ID\' in table \'spFKPrzygotujDane\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDane.IDColumn] = value;
                }
            }

            public string PelnyNrDokumentu {
                get {
                    try {
                        return ((string)(this[this.tablespFKPrzygotujDane.PelnyNrDokumentuColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PelnyNrDokumentu\' in table \'spFKPrzygotujDane\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDane.PelnyNrDokumentuColumn] = value;
                }
            }

            public global::System.DateTime DataDokumentu {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tablespFKPrzygotujDane.DataDokumentuColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DataDokumentu\' in table \'spFKPrzygotujDane\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDane.DataDokumentuColumn] = value;
                }
            }

            public global::System.DateTime DataWplywu {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tablespFKPrzygotujDane.DataWplywuColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DataWplywu\' in table \'spFKPrzygotujDane\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDane.DataWplywuColumn] = value;
                }
            }

            public global::System.DateTime DataSprzedazy {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tablespFKPrzygotujDane.DataSprzedazyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DataSprzedazy\' in table \'spFKPrzygotujDane\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDane.DataSprzedazyColumn] = value;
                }
            }

            public int LOKID {
                get {
                    try {
                        return ((int)(this[this.tablespFKPrzygotujDane.LOKIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LOKID\' in table \'spFKPrzygotujDane\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDane.LOKIDColumn] = value;
                }
            }

            public string LOKNazwa {
                get {
                    try {
                        return ((string)(this[this.tablespFKPrzygotujDane.LOKNazwaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LOKNazwa\' in table \'spFKPrzygotujDane\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDane.LOKNazwaColumn] = value;
                }
            }

            public int MAGID {
                get {
                    try {
                        return ((int)(this[this.tablespFKPrzygotujDane.MAGIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MAGID\' in table \'spFKPrzygotujDane\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDane.MAGIDColumn] = value;
                }
            }

            public string MAGNazwa {
                get {
                    try {
                        return ((string)(this[this.tablespFKPrzygotujDane.MAGNazwaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MAGNazwa\' in table \'spFKPrzygotujDane\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDane.MAGNazwaColumn] = value;
                }
            }

            public int MAGNr {
                get {
                    try {
                        return ((int)(this[this.tablespFKPrzygotujDane.MAGNrColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MAGNr\' in table \'spFKPrzygotujDane\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDane.MAGNrColumn] = value;
                }
            }

            public int KONID {
                get {
                    try {
                        return ((int)(this[this.tablespFKPrzygotujDane.KONIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'KONID\' in table \'spFKPrzygotujDane\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDane.KONIDColumn] = value;
                }
            }

            public string KONNazwa {
                get {
                    try {
                        return ((string)(this[this.tablespFKPrzygotujDane.KONNazwaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'KONNazwa\' in table \'spFKPrzygotujDane\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDane.KONNazwaColumn] = value;
                }
            }

            public string KONUlica {
                get {
                    try {
                        return ((string)(this[this.tablespFKPrzygotujDane.KONUlicaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'KONUlica\' in table \'spFKPrzygotujDane\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDane.KONUlicaColumn] = value;
                }
            }

            public string KONMiasto {
                get {
                    try {
                        return ((string)(this[this.tablespFKPrzygotujDane.KONMiastoColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'KONMiasto\' in table \'spFKPrzygotujDane\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDane.KONMiastoColumn] = value;
                }
            }

            public string KONKodPocztowy {
                get {
                    try {
                        return ((string)(this[this.tablespFKPrzygotujDane.KONKodPocztowyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'KONKodPocztowy\' in table \'spFKPrzygotujDane\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDane.KONKodPocztowyColumn] = value;
                }
            }

            public string KONNIP {
                get {
                    try {
                        return ((string)(this[this.tablespFKPrzygotujDane.KONNIPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'KONNIP\' in table \'spFKPrzygotujDane\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDane.KONNIPColumn] = value;
                }
            }

            public bool KONCzyRolnik {
                get {
                    try {
                        return ((bool)(this[this.tablespFKPrzygotujDane.KONCzyRolnikColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'KONCzyRolnik\' in table \'spFKPrzygotujDane\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDane.KONCzyRolnikColumn] = value;
                }
            }

            public string KONKonto {
                get {
                    try {
                        return ((string)(this[this.tablespFKPrzygotujDane.KONKontoColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'KONKonto\' in table \'spFKPrzygotujDane\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDane.KONKontoColumn] = value;
                }
            }

            public int KOGID {
                get {
                    try {
                        return ((int)(this[this.tablespFKPrzygotujDane.KOGIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'KOGID\' in table \'spFKPrzygotujDane\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDane.KOGIDColumn] = value;
                }
            }

            public string KOGNazwa {
                get {
                    try {
                        return ((string)(this[this.tablespFKPrzygotujDane.KOGNazwaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'KOGNazwa\' in table \'spFKPrzygotujDane\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDane.KOGNazwaColumn] = value;
                }
            }

            public int SSPID {
                get {
                    try {
                        return ((int)(this[this.tablespFKPrzygotujDane.SSPIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SSPID\' in table \'spFKPrzygotujDane\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDane.SSPIDColumn] = value;
                }
            }

            public string SSPNazwa {
                get {
                    try {
                        return ((string)(this[this.tablespFKPrzygotujDane.SSPNazwaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SSPNazwa\' in table \'spFKPrzygotujDane\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDane.SSPNazwaColumn] = value;
                }
            }

            public int SSPNr {
                get {
                    try {
                        return ((int)(this[this.tablespFKPrzygotujDane.SSPNrColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SSPNr\' in table \'spFKPrzygotujDane\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDane.SSPNrColumn] = value;
                }
            }

            public int VATID {
                get {
                    try {
                        return ((int)(this[this.tablespFKPrzygotujDane.VATIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'VATID\' in table \'spFKPrzygotujDane\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDane.VATIDColumn] = value;
                }
            }

            public string VATSymbol {
                get {
                    try {
                        return ((string)(this[this.tablespFKPrzygotujDane.VATSymbolColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'VATSymbol\' in table \'spFKPrzygotujDane\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDane.VATSymbolColumn] = value;
                }
            }

            public decimal VATProcent {
                get {
                    try {
                        return ((decimal)(this[this.tablespFKPrzygotujDane.VATProcentColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'VATProcent\' in table \'spFKPrzygotujDane\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDane.VATProcentColumn] = value;
                }
            }

            public int FPLID {
                get {
                    try {
                        return ((int)(this[this.tablespFKPrzygotujDane.FPLIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FPLID\' in table \'spFKPrzygotujDane\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDane.FPLIDColumn] = value;
                }
            }

            public string FPLNazwa {
                get {
                    try {
                        return ((string)(this[this.tablespFKPrzygotujDane.FPLNazwaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FPLNazwa\' in table \'spFKPrzygotujDane\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDane.FPLNazwaColumn] = value;
                }
            }

            public byte FPLNr {
                get {
                    try {
                        return ((byte)(this[this.tablespFKPrzygotujDane.FPLNrColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FPLNr\' in table \'spFKPrzygotujDane\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDane.FPLNrColumn] = value;
                }
            }

            public byte FPTID {
                get {
                    try {
                        return ((byte)(this[this.tablespFKPrzygotujDane.FPTIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FPTID\' in table \'spFKPrzygotujDane\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDane.FPTIDColumn] = value;
                }
            }

            public string FPTSkrot {
                get {
                    try {
                        return ((string)(this[this.tablespFKPrzygotujDane.FPTSkrotColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FPTSkrot\' in table \'spFKPrzygotujDane\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDane.FPTSkrotColumn] = value;
                }
            }

            public string FPTNazwa {
                get {
                    try {
                        return ((string)(this[this.tablespFKPrzygotujDane.FPTNazwaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FPTNazwa\' in table \'spFKPrzygotujDane\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDane.FPTNazwaColumn] = value;
                }
            }

            public short DOGID {
                get {
                    try {
                        return ((short)(this[this.tablespFKPrzygotujDane.DOGIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DOGID\' in table \'spFKPrzygotujDane\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDane.DOGIDColumn] = value;
                }
            }

            public string DOGNazwa {
                get {
                    try {
                        return ((string)(this[this.tablespFKPrzygotujDane.DOGNazwaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DOGNazwa\' in table \'spFKPrzygotujDane\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDane.DOGNazwaColumn] = value;
                }
            }

            public int ZGZID {
                get {
                    try {
                        return ((int)(this[this.tablespFKPrzygotujDane.ZGZIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ZGZID\' in table \'spFKPrzygotujDane\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDane.ZGZIDColumn] = value;
                }
            }

            public string ZGZNazwa {
                get {
                    try {
                        return ((string)(this[this.tablespFKPrzygotujDane.ZGZNazwaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ZGZNazwa\' in table \'spFKPrzygotujDane\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDane.ZGZNazwaColumn] = value;
                }
            }

            public short ZDIID {
                get {
                    try {
                        return ((short)(this[this.tablespFKPrzygotujDane.ZDIIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ZDIID\' in table \'spFKPrzygotujDane\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDane.ZDIIDColumn] = value;
                }
            }

            public string ZDINazwa {
                get {
                    try {
                        return ((string)(this[this.tablespFKPrzygotujDane.ZDINazwaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ZDINazwa\' in table \'spFKPrzygotujDane\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDane.ZDINazwaColumn] = value;
                }
            }

            public int OPRID {
                get {
                    try {
                        return ((int)(this[this.tablespFKPrzygotujDane.OPRIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OPRID\' in table \'spFKPrzygotujDane\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDane.OPRIDColumn] = value;
                }
            }

            public string OPRNazwisko {
                get {
                    try {
                        return ((string)(this[this.tablespFKPrzygotujDane.OPRNazwiskoColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OPRNazwisko\' in table \'spFKPrzygotujDane\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDane.OPRNazwiskoColumn] = value;
                }
            }

            public byte TWKID {
                get {
                    try {
                        return ((byte)(this[this.tablespFKPrzygotujDane.TWKIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TWKID\' in table \'spFKPrzygotujDane\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDane.TWKIDColumn] = value;
                }
            }

            public decimal Kwota {
                get {
                    try {
                        return ((decimal)(this[this.tablespFKPrzygotujDane.KwotaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Kwota\' in table \'spFKPrzygotujDane\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDane.KwotaColumn] = value;
                }
            }

            public short WALID {
                get {
                    try {
                        return ((short)(this[this.tablespFKPrzygotujDane.WALIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'WALID\' in table \'spFKPrzygotujDane\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDane.WALIDColumn] = value;
                }
            }

            public string WALSkrot {
                get {
                    try {
                        return ((string)(this[this.tablespFKPrzygotujDane.WALSkrotColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'WALSkrot\' in table \'spFKPrzygotujDane\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDane.WALSkrotColumn] = value;
                }
            }

            public string WALNazwa {
                get {
                    try {
                        return ((string)(this[this.tablespFKPrzygotujDane.WALNazwaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'WALNazwa\' in table \'spFKPrzygotujDane\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDane.WALNazwaColumn] = value;
                }
            }

            public decimal WALKurs {
                get {
                    try {
                        return ((decimal)(this[this.tablespFKPrzygotujDane.WALKursColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'WALKurs\' in table \'spFKPrzygotujDane\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDane.WALKursColumn] = value;
                }
            }

            public decimal KwotaWWalucie {
                get {
                    try {
                        return ((decimal)(this[this.tablespFKPrzygotujDane.KwotaWWalucieColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'KwotaWWalucie\' in table \'spFKPrzygotujDane\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDane.KwotaWWalucieColumn] = value;
                }
            }

            public byte NrDF {
                get {
                    try {
                        return ((byte)(this[this.tablespFKPrzygotujDane.NrDFColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NrDF\' in table \'spFKPrzygotujDane\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDane.NrDFColumn] = value;
                }
            }

            public global::System.DateTime TerminPlatnosci {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tablespFKPrzygotujDane.TerminPlatnosciColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TerminPlatnosci\' in table \'spFKPrzygotujDane\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDane.TerminPlatnosciColumn] = value;
                }
            }

            public string KodDokumentu {
                get {
                    try {
                        return ((string)(this[this.tablespFKPrzygotujDane.KodDokumentuColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'KodDokumentu\' in table \'spFKPrzygotujDane\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDane.KodDokumentuColumn] = value;
                }
            }

            public string RejestrDocelowy {
                get {
                    try {
                        return ((string)(this[this.tablespFKPrzygotujDane.RejestrDocelowyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RejestrDocelowy\' in table \'spFKPrzygotujDane\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDane.RejestrDocelowyColumn] = value;
                }
            }

            public string KategoriaGlowna {
                get {
                    try {
                        return ((string)(this[this.tablespFKPrzygotujDane.KategoriaGlownaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'KategoriaGlowna\' in table \'spFKPrzygotujDane\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDane.KategoriaGlownaColumn] = value;
                }
            }

            public string KategoriaSzczegolowa {
                get {
                    try {
                        return ((string)(this[this.tablespFKPrzygotujDane.KategoriaSzczegolowaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'KategoriaSzczegolowa\' in table \'spFKPrzygotujDane\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDane.KategoriaSzczegolowaColumn] = value;
                }
            }

            public string Opis {
                get {
                    try {
                        return ((string)(this[this.tablespFKPrzygotujDane.OpisColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Opis\' in table \'spFKPrzygotujDane\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDane.OpisColumn] = value;
                }
            }

            public string Konto {
                get {
                    try {
                        return ((string)(this[this.tablespFKPrzygotujDane.KontoColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Konto\' in table \'spFKPrzygotujDane\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDane.KontoColumn] = value;
                }
            }

            public bool CzyPoStronieWN {
                get {
                    try {
                        return ((bool)(this[this.tablespFKPrzygotujDane.CzyPoStronieWNColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CzyPoStronieWN\' in table \'spFKPrzygotujDane\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDane.CzyPoStronieWNColumn] = value;
                }
            }

            public bool CzyRozrachunek {
                get {
                    try {
                        return ((bool)(this[this.tablespFKPrzygotujDane.CzyRozrachunekColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CzyRozrachunek\' in table \'spFKPrzygotujDane\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDane.CzyRozrachunekColumn] = value;
                }
            }

            public bool CzyKsiegowanieRownolegle {
                get {
                    try {
                        return ((bool)(this[this.tablespFKPrzygotujDane.CzyKsiegowanieRownolegleColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CzyKsiegowanieRownolegle\' in table \'spFKPrzygotujDane\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDane.CzyKsiegowanieRownolegleColumn] = value;
                }
            }

            public string OpisDokumentuKorygowanego {
                get {
                    try {
                        return ((string)(this[this.tablespFKPrzygotujDane.OpisDokumentuKorygowanegoColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OpisDokumentuKorygowanego\' in table \'spFKPrzygotujDane\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDane.OpisDokumentuKorygowanegoColumn] = value;
                }
            }

            public bool CzyZwolniona {
                get {
                    try {
                        return ((bool)(this[this.tablespFKPrzygotujDane.CzyZwolnionaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CzyZwolniona\' in table \'spFKPrzygotujDane\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDane.CzyZwolnionaColumn] = value;
                }
            }

            public bool CzyNiePodlega {
                get {
                    try {
                        return ((bool)(this[this.tablespFKPrzygotujDane.CzyNiePodlegaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CzyNiePodlega\' in table \'spFKPrzygotujDane\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDane.CzyNiePodlegaColumn] = value;
                }
            }

            public int MAGNrZwiazany {
                get {
                    try {
                        return ((int)(this[this.tablespFKPrzygotujDane.MAGNrZwiazanyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MAGNrZwiazany\' in table \'spFKPrzygotujDane\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDane.MAGNrZwiazanyColumn] = value;
                }
            }

            public string NumerFaktury {
                get {
                    try {
                        return ((string)(this[this.tablespFKPrzygotujDane.NumerFakturyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NumerFaktury\' in table \'spFKPrzygotujDane\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDane.NumerFakturyColumn] = value;
                }
            }

            public string NumerDokumentuObcego {
                get {
                    try {
                        return ((string)(this[this.tablespFKPrzygotujDane.NumerDokumentuObcegoColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NumerDokumentuObcego\' in table \'spFKPrzygotujDane\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDane.NumerDokumentuObcegoColumn] = value;
                }
            }

            public string KodyJPK {
                get {
                    try {
                        return ((string)(this[this.tablespFKPrzygotujDane.KodyJPKColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'KodyJPK\' in table \'spFKPrzygotujDane\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablespFKPrzygotujDane.KodyJPKColumn] = value;
                }
            }

        }

    }
}
