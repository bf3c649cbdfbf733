/*
 * Part of a typed DataSet whose nested table holds one row per listing line. Code elsewhere can
 * subscribe to a row-deleted event, append rows (either ready-made or built from one value per
 * column), clone the table and refresh cached column references. InitVars looks each column up by
 * name and stores it in a field, and Clone depends on it to rebind those fields on the copy. The
 * value-list overload builds a row through NewRow, fills it by position with ItemArray and then
 * attaches it with Rows.Add. The event accessors change the shared handler field mn with a
 * compare-and-swap retry loop instead of a lock, so concurrent subscribe and unsubscribe calls
 * cannot overwrite each other.
 */
namespace Zestawienia.DoZestawien {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSZestawienieSprzedazy : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class ZestawienieSprzedazyPelneDataTable : global::System.Data.TypedTableBase<ZestawienieSprzedazyPelneRow> {
            
            /// <summary>
            /// Event raised for deleted rows of this table. Its add and remove accessors keep the
            /// combined handler list in mn and update it atomically.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public event ZestawienieSprzedazyPelneRowChangeEventHandler ZestawienieSprzedazyPelneRowDeleted {
                // Lock-free subscribe. Take a snapshot, build the new combined list, and publish
                // it only if mn still equals the snapshot; otherwise retry with the value another
                // thread wrote.
                add {
                    // Snapshot of mn before the first attempt. Each later pass reuses the value
                    // that CompareExchange returned, so mn is not read a second time.
                    ZestawienieSprzedazyPelneRowChangeEventHandler current = this.mn;
                    ZestawienieSprzedazyPelneRowChangeEventHandler previous;
                    do {
                        previous = current;
                        // Delegate.Combine returns value unchanged when previous is null, so the
                        // first subscriber becomes the whole list. It returns previous when value
                        // is null, so adding null changes nothing. The existing delegate is never
                        // modified; a new one is created.
                        ZestawienieSprzedazyPelneRowChangeEventHandler combined = ((ZestawienieSprzedazyPelneRowChangeEventHandler)(global::System.Delegate.Combine(previous, value)));
                        // CompareExchange writes combined only if mn still equals previous, and it
                        // always returns the value that was in mn. Example: threads A and B both
                        // read handler H. A installs H+a first. B's exchange then returns H+a,
                        // which is not equal to H, so B loops and installs H+a+b instead of
                        // overwriting A's handler.
                        current = global::System.Threading.Interlocked.CompareExchange<ZestawienieSprzedazyPelneRowChangeEventHandler>(ref this.mn, combined, previous);
                    } while (current != previous);
                }
                // Unsubscribe uses the same compare-and-swap retry loop as add, so removals racing
                // with additions are not lost.
                remove {
                    ZestawienieSprzedazyPelneRowChangeEventHandler current = this.mn;
                    ZestawienieSprzedazyPelneRowChangeEventHandler previous;
                    do {
                        previous = current;
                        // Delegate.Remove takes out the last occurrence of value in the list. If
                        // value is not subscribed, the list comes back unchanged. Removing the
                        // only handler yields null, which leaves mn null until someone subscribes
                        // again.
                        ZestawienieSprzedazyPelneRowChangeEventHandler reduced = ((ZestawienieSprzedazyPelneRowChangeEventHandler)(global::System.Delegate.Remove(previous, value)));
                        // Publishes the reduced list only if no other thread changed mn in the
                        // meantime. Otherwise the loop repeats and removes value from the newer
                        // list.
                        current = global::System.Threading.Interlocked.CompareExchange<ZestawienieSprzedazyPelneRowChangeEventHandler>(ref this.mn, reduced, previous);
                    } while (current != previous);
                }
            }

            /// <summary>
            /// Appends a row the caller already built, normally one obtained from this table's
            /// NewRow and then filled.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddZestawienieSprzedazyPelneRow(ZestawienieSprzedazyPelneRow row) {
                // Rows.Add throws if the row already belongs to a table or was created by another
                // table's NewRow. It also throws if the row breaks a constraint, such as a unique
                // key or a non-null column. When it succeeds, the row becomes Added and the
                // table's row-change events fire.
                this.Rows.Add(row);
            }
            
            /// <summary>
            /// Builds and appends a row from one argument per column, which lets the caller skip
            /// creating and filling a row step by step. Value-type parameters cannot carry null, so
            /// this overload cannot store DBNull in those columns. A row needing null there has to
            /// be built with NewRow and added through the single-argument overload.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ZestawienieSprzedazyPelneRow AddZestawienieSprzedazyPelneRow(long IDLinijki, short GrupaLokali, int Lokal, int GrupaPunktowSprzedazy, int PunktSprzedazy, string NazwaLokalu, string NazwaGrupyPunktowSprzedazy, string NazwaPunktuSprzedazy, int NumerArtykulu, string NazwaArtykulu, decimal Ilosc, decimal CenaNetto, decimal CenaBrutto, string VAT_Symbol, decimal VAT_Procent, decimal CenaKatalogowa, decimal ProcentRabatu, byte FP1ID, byte FP2ID, decimal KWOTAFP1, decimal KWOTAFP2, System.DateTime DataSzczegolowa, int OperatorSzczegolowy, int NumerRachunku, System.DateTime DataZamknieciaRachunku, int OperatorRachunku, string PelnyNumerDokumentu, System.DateTime DataDokumentu, int Kontrahent, string NazwaKontrahenta, string NumerFakturyVAT, System.DateTime DataFakturyVAT, decimal KosztTeoretyczny, decimal WartoscNetto, decimal WartoscBrutto, decimal WartoscKatalogowa, decimal Zysk, decimal Narzut, decimal FoodCost, decimal Marza, int GrupaKontrahentow, string NazwaGrupyKontrahentow, string RodzajDokumentu, int KategoriaGlowna, int KategoriaPomocnicza, string NazwaKategoriiGlownej, string NazwaKategoriiPomocniczej, string PolGodzina, string Stolik, decimal WartoscVAT, string Okres, int IloscDni, string SymbolOperatoraSzczegolowego, string NazwiskoOperatoraSzczegolowego, string ImieOperatoraSzczegolowego, string SymbolOperatoraRachunku, string NazwiskoOperatoraRachunku, string ImieOperatoraRachunku, string RodzajOtwarcia, string PokojHotelowy, string NazwaFormyPlatnosci1, string NazwaFormyPlatnosci2, decimal KwotaRabatu, int PunktSprzedazyRachunku, string NazwaPunktuSprzedazyRachunku, System.DateTime DataOtwarciaZmiany, System.DateTime DataZamknieciaZmiany, bool CzyFiskalny, string Rozmiar, bool CzySkladnikZestawu, decimal SredniaMarza, decimal Zawartosc, string OpisRachunku, long IDRachunku, int IloscRachunkow, string PolgodzinaZamknieciaRachunku, byte Godzina, string MagazynRozchoduNumer, string MagazynRozchoduNazwa, string NazwaKierunkuRozchodu, string SymbolKierunkuRozchodu, string NazwaUlicy, string SymbolUlicy, string NazwaObszaru, string SymbolObszaru, string NazwaMiasta, string SymbolMiasta, string NazwiskoKierowcy, string ImieKierowcy, string SymbolKierowcy, bool CzyKosztDostawy, int ARTID, string SymbolRabatuPozycji, string NazwaRabatuPozycji, decimal ProcentRabatuPozycji, string SymbolRabatuRachunku, string NazwaRabatuRachunku, decimal ProcentRabatuRachunku, int KategoriaNadrzedna, string NazwaKategoriiNadrzednej, decimal IloscGosci, string Telefon, byte Tydzien, string SymbolKontrahenta, int IDProducenta, string SymbolProducenta, string PKWiU, long IDPowiazanejLinijki, sbyte DLTID, string JMS, string JMZ) {
                // NewRow gives a detached row that already has this table's schema and column
                // defaults. It becomes part of the table only once Rows.Add runs below.
                ZestawienieSprzedazyPelneRow rowZestawienieSprzedazyPelneRow = ((ZestawienieSprzedazyPelneRow)(this.NewRow()));
                // ItemArray assigns by position, not by name. The order of this array must
                // therefore match the order of the table's Columns collection exactly. If an entry
                // moves, its value lands in the wrong column, or conversion fails when the types
                // differ (for example a string arriving in a decimal column).
                object[] columnValuesArray = new object[] {
                        IDLinijki,
                        GrupaLokali,
                        Lokal,
                        GrupaPunktowSprzedazy,
                        PunktSprzedazy,
                        NazwaLokalu,
                        NazwaGrupyPunktowSprzedazy,
                        NazwaPunktuSprzedazy,
                        NumerArtykulu,
                        NazwaArtykulu,
                        Ilosc,
                        CenaNetto,
                        CenaBrutto,
                        VAT_Symbol,
                        VAT_Procent,
                        CenaKatalogowa,
                        ProcentRabatu,
                        FP1ID,
                        FP2ID,
                        KWOTAFP1,
                        KWOTAFP2,
                        DataSzczegolowa,
                        OperatorSzczegolowy,
                        NumerRachunku,
                        DataZamknieciaRachunku,
                        OperatorRachunku,
                        PelnyNumerDokumentu,
                        DataDokumentu,
                        Kontrahent,
                        NazwaKontrahenta,
                        NumerFakturyVAT,
                        DataFakturyVAT,
                        KosztTeoretyczny,
                        WartoscNetto,
                        WartoscBrutto,
                        WartoscKatalogowa,
                        Zysk,
                        Narzut,
                        FoodCost,
                        Marza,
                        GrupaKontrahentow,
                        NazwaGrupyKontrahentow,
                        RodzajDokumentu,
                        KategoriaGlowna,
                        KategoriaPomocnicza,
                        NazwaKategoriiGlownej,
                        NazwaKategoriiPomocniczej,
                        PolGodzina,
                        Stolik,
                        WartoscVAT,
                        Okres,
                        IloscDni,
                        SymbolOperatoraSzczegolowego,
                        NazwiskoOperatoraSzczegolowego,
                        ImieOperatoraSzczegolowego,
                        SymbolOperatoraRachunku,
                        NazwiskoOperatoraRachunku,
                        ImieOperatoraRachunku,
                        RodzajOtwarcia,
                        PokojHotelowy,
                        NazwaFormyPlatnosci1,
                        NazwaFormyPlatnosci2,
                        KwotaRabatu,
                        PunktSprzedazyRachunku,
                        NazwaPunktuSprzedazyRachunku,
                        DataOtwarciaZmiany,
                        DataZamknieciaZmiany,
                        CzyFiskalny,
                        Rozmiar,
                        CzySkladnikZestawu,
                        SredniaMarza,
                        Zawartosc,
                        OpisRachunku,
                        IDRachunku,
                        IloscRachunkow,
                        PolgodzinaZamknieciaRachunku,
                        Godzina,
                        MagazynRozchoduNumer,
                        MagazynRozchoduNazwa,
                        NazwaKierunkuRozchodu,
                        SymbolKierunkuRozchodu,
                        NazwaUlicy,
                        SymbolUlicy,
                        NazwaObszaru,
                        SymbolObszaru,
                        NazwaMiasta,
                        SymbolMiasta,
                        NazwiskoKierowcy,
                        ImieKierowcy,
                        SymbolKierowcy,
                        CzyKosztDostawy,
                        ARTID,
                        SymbolRabatuPozycji,
                        NazwaRabatuPozycji,
                        ProcentRabatuPozycji,
                        SymbolRabatuRachunku,
                        NazwaRabatuRachunku,
                        ProcentRabatuRachunku,
                        KategoriaNadrzedna,
                        NazwaKategoriiNadrzednej,
                        IloscGosci,
                        Telefon,
                        Tydzien,
                        SymbolKontrahenta,
                        IDProducenta,
                        SymbolProducenta,
                        PKWiU,
                        IDPowiazanejLinijki,
                        DLTID,
                        JMS,
                        JMZ};
                // Assigning ItemArray converts each entry to its column's type and throws if an
                // entry cannot be converted. This happens while the row is still detached, so a
                // failure leaves the table unchanged.
                rowZestawienieSprzedazyPelneRow.ItemArray = columnValuesArray;
                // The row is attached only after every value has been set. A validation error
                // therefore surfaces here without leaving a half-filled row in Rows.
                this.Rows.Add(rowZestawienieSprzedazyPelneRow);
                // Returns the row already attached, so the caller can read back values or defaults
                // that the table applied.
                return rowZestawienieSprzedazyPelneRow;
            }
            
            /// <summary>
            /// Copies the table's schema without its rows and returns it under this table's own
            /// type. The cached column fields are then pointed at the copy's columns.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                // base.Clone obtains the new object through CreateInstance below, which is why the
                // cast to this type succeeds. It copies the columns and constraints, but not the
                // rows.
                ZestawienieSprzedazyPelneDataTable cln = ((ZestawienieSprzedazyPelneDataTable)(base.Clone()));
                // After base.Clone the copy has its own DataColumn objects. InitVars looks them up
                // by name so that the copy's column fields refer to those columns and never to
                // columns of the original table.
                cln.InitVars();
                return cln;
            }
            
            /// <summary>
            /// Factory that the DataTable base class calls when it needs a new empty table of the
            /// same type, for example during Clone and Copy.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                // Uses the parameterless constructor, so the new table has this table's schema
                // definition but none of its rows.
                return new ZestawienieSprzedazyPelneDataTable();
            }
            
            /// <summary>
            /// Stores a reference to each column of this table in its matching field, looked up by
            /// the column's name. Clone calls it on the copy so that those fields refer to the
            /// copy's columns. The fields are simply reassigned, so calling it more than once has
            /// no side effects.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal void InitVars() {
                // The DataColumnCollection indexer returns null, rather than throwing, when no
                // column has that name. A renamed or missing column therefore leaves its field
                // null, and the failure shows up only later, when code reads or writes through
                // that field.
                this.columnIDLinijki = base.Columns["IDLinijki"];
                this.columnGrupaLokali = base.Columns["GrupaLokali"];
                this.columnLokal = base.Columns["Lokal"];
                this.columnGrupaPunktowSprzedazy = base.Columns["GrupaPunktowSprzedazy"];
                this.columnPunktSprzedazy = base.Columns["PunktSprzedazy"];
                this.columnNazwaLokalu = base.Columns["NazwaLokalu"];
                this.columnNazwaGrupyPunktowSprzedazy = base.Columns["NazwaGrupyPunktowSprzedazy"];
                this.columnNazwaPunktuSprzedazy = base.Columns["NazwaPunktuSprzedazy"];
                this.columnNumerArtykulu = base.Columns["NumerArtykulu"];
                this.columnNazwaArtykulu = base.Columns["NazwaArtykulu"];
                this.columnIlosc = base.Columns["Ilosc"];
                this.columnCenaNetto = base.Columns["CenaNetto"];
                this.columnCenaBrutto = base.Columns["CenaBrutto"];
                this.columnVAT_Symbol = base.Columns["VAT_Symbol"];
                this.columnVAT_Procent = base.Columns["VAT_Procent"];
                this.columnCenaKatalogowa = base.Columns["CenaKatalogowa"];
                this.columnProcentRabatu = base.Columns["ProcentRabatu"];
                this.columnFP1ID = base.Columns["FP1ID"];
                this.columnFP2ID = base.Columns["FP2ID"];
                this.columnKWOTAFP1 = base.Columns["KWOTAFP1"];
                this.columnKWOTAFP2 = base.Columns["KWOTAFP2"];
                this.columnDataSzczegolowa = base.Columns["DataSzczegolowa"];
                this.columnOperatorSzczegolowy = base.Columns["OperatorSzczegolowy"];
                this.columnNumerRachunku = base.Columns["NumerRachunku"];
                this.columnDataZamknieciaRachunku = base.Columns["DataZamknieciaRachunku"];
                this.columnOperatorRachunku = base.Columns["OperatorRachunku"];
                this.columnPelnyNumerDokumentu = base.Columns["PelnyNumerDokumentu"];
                this.columnDataDokumentu = base.Columns["DataDokumentu"];
                this.columnKontrahent = base.Columns["Kontrahent"];
                this.columnNazwaKontrahenta = base.Columns["NazwaKontrahenta"];
                this.columnNumerFakturyVAT = base.Columns["NumerFakturyVAT"];
                this.columnDataFakturyVAT = base.Columns["DataFakturyVAT"];
                this.columnKosztTeoretyczny = base.Columns["KosztTeoretyczny"];
                this.columnWartoscNetto = base.Columns["WartoscNetto"];
                this.columnWartoscBrutto = base.Columns["WartoscBrutto"];
                this.columnWartoscKatalogowa = base.Columns["WartoscKatalogowa"];
                this.columnZysk = base.Columns["Zysk"];
                this.columnNarzut = base.Columns["Narzut"];
                this.columnFoodCost = base.Columns["FoodCost"];
                this.columnMarza = base.Columns["Marza"];
                this.columnGrupaKontrahentow = base.Columns["GrupaKontrahentow"];
                this.columnNazwaGrupyKontrahentow = base.Columns["NazwaGrupyKontrahentow"];
                this.columnRodzajDokumentu = base.Columns["RodzajDokumentu"];
                this.columnKategoriaGlowna = base.Columns["KategoriaGlowna"];
                this.columnKategoriaPomocnicza = base.Columns["KategoriaPomocnicza"];
                this.columnNazwaKategoriiGlownej = base.Columns["NazwaKategoriiGlownej"];
                this.columnNazwaKategoriiPomocniczej = base.Columns["NazwaKategoriiPomocniczej"];
                this.columnPolGodzina = base.Columns["PolGodzina"];
                this.columnStolik = base.Columns["Stolik"];
                this.columnWartoscVAT = base.Columns["WartoscVAT"];
                this.columnOkres = base.Columns["Okres"];
                this.columnIloscDni = base.Columns["IloscDni"];
                this.columnSymbolOperatoraSzczegolowego = base.Columns["SymbolOperatoraSzczegolowego"];
                this.columnNazwiskoOperatoraSzczegolowego = base.Columns["NazwiskoOperatoraSzczegolowego"];
                this.columnImieOperatoraSzczegolowego = base.Columns["ImieOperatoraSzczegolowego"];
                this.columnSymbolOperatoraRachunku = base.Columns["SymbolOperatoraRachunku"];
                this.columnNazwiskoOperatoraRachunku = base.Columns["NazwiskoOperatoraRachunku"];
                this.columnImieOperatoraRachunku = base.Columns["ImieOperatoraRachunku"];
                this.columnRodzajOtwarcia = base.Columns["RodzajOtwarcia"];
                this.columnPokojHotelowy = base.Columns["PokojHotelowy"];
                this.columnNazwaFormyPlatnosci1 = base.Columns["NazwaFormyPlatnosci1"];
                this.columnNazwaFormyPlatnosci2 = base.Columns["NazwaFormyPlatnosci2"];
                this.columnKwotaRabatu = base.Columns["KwotaRabatu"];
                this.columnPunktSprzedazyRachunku = base.Columns["PunktSprzedazyRachunku"];
                this.columnNazwaPunktuSprzedazyRachunku = base.Columns["NazwaPunktuSprzedazyRachunku"];
                this.columnDataOtwarciaZmiany = base.Columns["DataOtwarciaZmiany"];
                this.columnDataZamknieciaZmiany = base.Columns["DataZamknieciaZmiany"];
                this.columnCzyFiskalny = base.Columns["CzyFiskalny"];
                this.columnRozmiar = base.Columns["Rozmiar"];
                this.columnCzySkladnikZestawu = base.Columns["CzySkladnikZestawu"];
                this.columnSredniaMarza = base.Columns["SredniaMarza"];
                this.columnZawartosc = base.Columns["Zawartosc"];
                this.columnOpisRachunku = base.Columns["OpisRachunku"];
                this.columnIDRachunku = base.Columns["IDRachunku"];
                this.columnIloscRachunkow = base.Columns["IloscRachunkow"];
                this.columnPolgodzinaZamknieciaRachunku = base.Columns["PolgodzinaZamknieciaRachunku"];
                this.columnGodzina = base.Columns["Godzina"];
                this.columnMagazynRozchoduNumer = base.Columns["MagazynRozchoduNumer"];
                this.columnMagazynRozchoduNazwa = base.Columns["MagazynRozchoduNazwa"];
                this.columnNazwaKierunkuRozchodu = base.Columns["NazwaKierunkuRozchodu"];
                this.columnSymbolKierunkuRozchodu = base.Columns["SymbolKierunkuRozchodu"];
                this.columnNazwaUlicy = base.Columns["NazwaUlicy"];
                this.columnSymbolUlicy = base.Columns["SymbolUlicy"];
                this.columnNazwaObszaru = base.Columns["NazwaObszaru"];
                this.columnSymbolObszaru = base.Columns["SymbolObszaru"];
                this.columnNazwaMiasta = base.Columns["NazwaMiasta"];
                this.columnSymbolMiasta = base.Columns["SymbolMiasta"];
                this.columnNazwiskoKierowcy = base.Columns["NazwiskoKierowcy"];
                this.columnImieKierowcy = base.Columns["ImieKierowcy"];
                this.columnSymbolKierowcy = base.Columns["SymbolKierowcy"];
                this.columnCzyKosztDostawy = base.Columns["CzyKosztDostawy"];
                this.columnARTID = base.Columns["ARTID"];
                this.columnSymbolRabatuPozycji = base.Columns["SymbolRabatuPozycji"];
                this.columnNazwaRabatuPozycji = base.Columns["NazwaRabatuPozycji"];
                this.columnProcentRabatuPozycji = base.Columns["ProcentRabatuPozycji"];
                this.columnSymbolRabatuRachunku = base.Columns["SymbolRabatuRachunku"];
                this.columnNazwaRabatuRachunku = base.Columns["NazwaRabatuRachunku"];
                this.columnProcentRabatuRachunku = base.Columns["ProcentRabatuRachunku"];
                this.columnKategoriaNadrzedna = base.Columns["KategoriaNadrzedna"];
                this.columnNazwaKategoriiNadrzednej = base.Columns["NazwaKategoriiNadrzednej"];
                this.columnIloscGosci = base.Columns["IloscGosci"];
                this.columnTelefon = base.Columns["Telefon"];
                this.columnTydzien = base.Columns["Tydzien"];
                this.columnSymbolKontrahenta = base.Columns["SymbolKontrahenta"];
                this.columnIDProducenta = base.Columns["IDProducenta"];
                this.columnSymbolProducenta = base.Columns["SymbolProducenta"];
                this.columnPKWiU = base.Columns["PKWiU"];
                this.columnIDPowiazanejLinijki = base.Columns["IDPowiazanejLinijki"];
                this.columnDLTID = base.Columns["DLTID"];
                this.columnJMS = base.Columns["JMS"];
                // The last lookup. Every field set in this method depends on the name string
                // exactly matching the column name in the table's Columns collection.
                this.columnJMZ = base.Columns["JMZ"];
            }
        }
    }
}
