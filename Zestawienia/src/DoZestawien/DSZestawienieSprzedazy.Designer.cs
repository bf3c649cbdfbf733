namespace Zestawienia.DoZestawien {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("DSZestawienieSprzedazy")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class DSZestawienieSprzedazy : global::System.Data.DataSet {

        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class ZestawienieSprzedazyPelneDataTable : global::System.Data.TypedTableBase<ZestawienieSprzedazyPelneRow> {
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnIDLinijki = new global::System.Data.DataColumn("IDLinijki", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIDLinijki);
                this.columnGrupaLokali = new global::System.Data.DataColumn("GrupaLokali", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGrupaLokali);
                this.columnLokal = new global::System.Data.DataColumn("Lokal", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLokal);
                this.columnGrupaPunktowSprzedazy = new global::System.Data.DataColumn("GrupaPunktowSprzedazy", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGrupaPunktowSprzedazy);
                this.columnPunktSprzedazy = new global::System.Data.DataColumn("PunktSprzedazy", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPunktSprzedazy);
                this.columnNazwaLokalu = new global::System.Data.DataColumn("NazwaLokalu", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNazwaLokalu);
                this.columnNazwaGrupyPunktowSprzedazy = new global::System.Data.DataColumn("NazwaGrupyPunktowSprzedazy", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNazwaGrupyPunktowSprzedazy);
                this.columnNazwaPunktuSprzedazy = new global::System.Data.DataColumn("NazwaPunktuSprzedazy", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNazwaPunktuSprzedazy);
                this.columnNumerArtykulu = new global::System.Data.DataColumn("NumerArtykulu", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumerArtykulu);
                this.columnNazwaArtykulu = new global::System.Data.DataColumn("NazwaArtykulu", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNazwaArtykulu);
                this.columnIlosc = new global::System.Data.DataColumn("Ilosc", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIlosc);
                this.columnCenaNetto = new global::System.Data.DataColumn("CenaNetto", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCenaNetto);
                this.columnCenaBrutto = new global::System.Data.DataColumn("CenaBrutto", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCenaBrutto);
                this.columnVAT_Symbol = new global::System.Data.DataColumn("VAT_Symbol", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVAT_Symbol);
                this.columnVAT_Procent = new global::System.Data.DataColumn("VAT_Procent", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVAT_Procent);
                this.columnCenaKatalogowa = new global::System.Data.DataColumn("CenaKatalogowa", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCenaKatalogowa);
                this.columnProcentRabatu = new global::System.Data.DataColumn("ProcentRabatu", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProcentRabatu);
                this.columnFP1ID = new global::System.Data.DataColumn("FP1ID", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFP1ID);
                this.columnFP2ID = new global::System.Data.DataColumn("FP2ID", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFP2ID);
                this.columnKWOTAFP1 = new global::System.Data.DataColumn("KWOTAFP1", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKWOTAFP1);
                this.columnKWOTAFP2 = new global::System.Data.DataColumn("KWOTAFP2", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKWOTAFP2);
                this.columnDataSzczegolowa = new global::System.Data.DataColumn("DataSzczegolowa", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDataSzczegolowa);
                this.columnOperatorSzczegolowy = new global::System.Data.DataColumn("OperatorSzczegolowy", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOperatorSzczegolowy);
                this.columnNumerRachunku = new global::System.Data.DataColumn("NumerRachunku", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumerRachunku);
                this.columnDataZamknieciaRachunku = new global::System.Data.DataColumn("DataZamknieciaRachunku", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDataZamknieciaRachunku);
                this.columnOperatorRachunku = new global::System.Data.DataColumn("OperatorRachunku", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOperatorRachunku);
                this.columnPelnyNumerDokumentu = new global::System.Data.DataColumn("PelnyNumerDokumentu", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPelnyNumerDokumentu);
                this.columnDataDokumentu = new global::System.Data.DataColumn("DataDokumentu", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDataDokumentu);
                this.columnKontrahent = new global::System.Data.DataColumn("Kontrahent", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKontrahent);
                this.columnNazwaKontrahenta = new global::System.Data.DataColumn("NazwaKontrahenta", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNazwaKontrahenta);
                this.columnNumerFakturyVAT = new global::System.Data.DataColumn("NumerFakturyVAT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumerFakturyVAT);
                this.columnDataFakturyVAT = new global::System.Data.DataColumn("DataFakturyVAT", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDataFakturyVAT);
                this.columnKosztTeoretyczny = new global::System.Data.DataColumn("KosztTeoretyczny", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKosztTeoretyczny);
                this.columnWartoscNetto = new global::System.Data.DataColumn("WartoscNetto", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWartoscNetto);
                this.columnWartoscBrutto = new global::System.Data.DataColumn("WartoscBrutto", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWartoscBrutto);
                this.columnWartoscKatalogowa = new global::System.Data.DataColumn("WartoscKatalogowa", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWartoscKatalogowa);
                this.columnZysk = new global::System.Data.DataColumn("Zysk", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnZysk);
                this.columnNarzut = new global::System.Data.DataColumn("Narzut", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNarzut);
                this.columnFoodCost = new global::System.Data.DataColumn("FoodCost", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFoodCost);
                this.columnMarza = new global::System.Data.DataColumn("Marza", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMarza);
                this.columnGrupaKontrahentow = new global::System.Data.DataColumn("GrupaKontrahentow", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGrupaKontrahentow);
                this.columnNazwaGrupyKontrahentow = new global::System.Data.DataColumn("NazwaGrupyKontrahentow", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNazwaGrupyKontrahentow);
                this.columnRodzajDokumentu = new global::System.Data.DataColumn("RodzajDokumentu", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRodzajDokumentu);
                this.columnKategoriaGlowna = new global::System.Data.DataColumn("KategoriaGlowna", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKategoriaGlowna);
                this.columnKategoriaPomocnicza = new global::System.Data.DataColumn("KategoriaPomocnicza", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKategoriaPomocnicza);
                this.columnNazwaKategoriiGlownej = new global::System.Data.DataColumn("NazwaKategoriiGlownej", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNazwaKategoriiGlownej);
                this.columnNazwaKategoriiPomocniczej = new global::System.Data.DataColumn("NazwaKategoriiPomocniczej", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNazwaKategoriiPomocniczej);
                this.columnPolGodzina = new global::System.Data.DataColumn("PolGodzina", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPolGodzina);
                this.columnStolik = new global::System.Data.DataColumn("Stolik", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnStolik);
                this.columnWartoscVAT = new global::System.Data.DataColumn("WartoscVAT", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWartoscVAT);
                this.columnOkres = new global::System.Data.DataColumn("Okres", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOkres);
                this.columnIloscDni = new global::System.Data.DataColumn("IloscDni", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIloscDni);
                this.columnSymbolOperatoraSzczegolowego = new global::System.Data.DataColumn("SymbolOperatoraSzczegolowego", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSymbolOperatoraSzczegolowego);
                this.columnNazwiskoOperatoraSzczegolowego = new global::System.Data.DataColumn("NazwiskoOperatoraSzczegolowego", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNazwiskoOperatoraSzczegolowego);
                this.columnImieOperatoraSzczegolowego = new global::System.Data.DataColumn("ImieOperatoraSzczegolowego", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnImieOperatoraSzczegolowego);
                this.columnSymbolOperatoraRachunku = new global::System.Data.DataColumn("SymbolOperatoraRachunku", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSymbolOperatoraRachunku);
                this.columnNazwiskoOperatoraRachunku = new global::System.Data.DataColumn("NazwiskoOperatoraRachunku", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNazwiskoOperatoraRachunku);
                this.columnImieOperatoraRachunku = new global::System.Data.DataColumn("ImieOperatoraRachunku", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnImieOperatoraRachunku);
                this.columnRodzajOtwarcia = new global::System.Data.DataColumn("RodzajOtwarcia", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRodzajOtwarcia);
                this.columnPokojHotelowy = new global::System.Data.DataColumn("PokojHotelowy", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPokojHotelowy);
                this.columnNazwaFormyPlatnosci1 = new global::System.Data.DataColumn("NazwaFormyPlatnosci1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNazwaFormyPlatnosci1);
                this.columnNazwaFormyPlatnosci2 = new global::System.Data.DataColumn("NazwaFormyPlatnosci2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNazwaFormyPlatnosci2);
                this.columnKwotaRabatu = new global::System.Data.DataColumn("KwotaRabatu", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKwotaRabatu);
                this.columnPunktSprzedazyRachunku = new global::System.Data.DataColumn("PunktSprzedazyRachunku", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPunktSprzedazyRachunku);
                this.columnNazwaPunktuSprzedazyRachunku = new global::System.Data.DataColumn("NazwaPunktuSprzedazyRachunku", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNazwaPunktuSprzedazyRachunku);
                this.columnDataOtwarciaZmiany = new global::System.Data.DataColumn("DataOtwarciaZmiany", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDataOtwarciaZmiany);
                this.columnDataZamknieciaZmiany = new global::System.Data.DataColumn("DataZamknieciaZmiany", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDataZamknieciaZmiany);
                this.columnCzyFiskalny = new global::System.Data.DataColumn("CzyFiskalny", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCzyFiskalny);
                this.columnRozmiar = new global::System.Data.DataColumn("Rozmiar", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRozmiar);
                this.columnCzySkladnikZestawu = new global::System.Data.DataColumn("CzySkladnikZestawu", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCzySkladnikZestawu);
                this.columnSredniaMarza = new global::System.Data.DataColumn("SredniaMarza", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSredniaMarza);
                this.columnZawartosc = new global::System.Data.DataColumn("Zawartosc", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnZawartosc);
                this.columnOpisRachunku = new global::System.Data.DataColumn("OpisRachunku", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOpisRachunku);
                this.columnIDRachunku = new global::System.Data.DataColumn("IDRachunku", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIDRachunku);
                this.columnIloscRachunkow = new global::System.Data.DataColumn("IloscRachunkow", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIloscRachunkow);
                this.columnPolgodzinaZamknieciaRachunku = new global::System.Data.DataColumn("PolgodzinaZamknieciaRachunku", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPolgodzinaZamknieciaRachunku);
                this.columnGodzina = new global::System.Data.DataColumn("Godzina", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGodzina);
                this.columnMagazynRozchoduNumer = new global::System.Data.DataColumn("MagazynRozchoduNumer", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMagazynRozchoduNumer);
                this.columnMagazynRozchoduNazwa = new global::System.Data.DataColumn("MagazynRozchoduNazwa", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMagazynRozchoduNazwa);
                this.columnNazwaKierunkuRozchodu = new global::System.Data.DataColumn("NazwaKierunkuRozchodu", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNazwaKierunkuRozchodu);
                this.columnSymbolKierunkuRozchodu = new global::System.Data.DataColumn("SymbolKierunkuRozchodu", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSymbolKierunkuRozchodu);
                this.columnNazwaUlicy = new global::System.Data.DataColumn("NazwaUlicy", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNazwaUlicy);
                this.columnSymbolUlicy = new global::System.Data.DataColumn("SymbolUlicy", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSymbolUlicy);
                this.columnNazwaObszaru = new global::System.Data.DataColumn("NazwaObszaru", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNazwaObszaru);
                this.columnSymbolObszaru = new global::System.Data.DataColumn("SymbolObszaru", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSymbolObszaru);
                this.columnNazwaMiasta = new global::System.Data.DataColumn("NazwaMiasta", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNazwaMiasta);
                this.columnSymbolMiasta = new global::System.Data.DataColumn("SymbolMiasta", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSymbolMiasta);
                this.columnNazwiskoKierowcy = new global::System.Data.DataColumn("NazwiskoKierowcy", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNazwiskoKierowcy);
                this.columnImieKierowcy = new global::System.Data.DataColumn("ImieKierowcy", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnImieKierowcy);
                this.columnSymbolKierowcy = new global::System.Data.DataColumn("SymbolKierowcy", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSymbolKierowcy);
                this.columnCzyKosztDostawy = new global::System.Data.DataColumn("CzyKosztDostawy", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCzyKosztDostawy);
                this.columnARTID = new global::System.Data.DataColumn("ARTID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnARTID);
                this.columnSymbolRabatuPozycji = new global::System.Data.DataColumn("SymbolRabatuPozycji", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSymbolRabatuPozycji);
                this.columnNazwaRabatuPozycji = new global::System.Data.DataColumn("NazwaRabatuPozycji", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNazwaRabatuPozycji);
                this.columnProcentRabatuPozycji = new global::System.Data.DataColumn("ProcentRabatuPozycji", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProcentRabatuPozycji);
                this.columnSymbolRabatuRachunku = new global::System.Data.DataColumn("SymbolRabatuRachunku", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSymbolRabatuRachunku);
                this.columnNazwaRabatuRachunku = new global::System.Data.DataColumn("NazwaRabatuRachunku", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNazwaRabatuRachunku);
                this.columnProcentRabatuRachunku = new global::System.Data.DataColumn("ProcentRabatuRachunku", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProcentRabatuRachunku);
                this.columnKategoriaNadrzedna = new global::System.Data.DataColumn("KategoriaNadrzedna", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKategoriaNadrzedna);
                this.columnNazwaKategoriiNadrzednej = new global::System.Data.DataColumn("NazwaKategoriiNadrzednej", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNazwaKategoriiNadrzednej);
                this.columnIloscGosci = new global::System.Data.DataColumn("IloscGosci", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIloscGosci);
                this.columnTelefon = new global::System.Data.DataColumn("Telefon", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTelefon);
                this.columnTydzien = new global::System.Data.DataColumn("Tydzien", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTydzien);
                this.columnSymbolKontrahenta = new global::System.Data.DataColumn("SymbolKontrahenta", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSymbolKontrahenta);
                this.columnIDProducenta = new global::System.Data.DataColumn("IDProducenta", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIDProducenta);
                this.columnSymbolProducenta = new global::System.Data.DataColumn("SymbolProducenta", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSymbolProducenta);
                this.columnPKWiU = new global::System.Data.DataColumn("PKWiU", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPKWiU);
                this.columnIDPowiazanejLinijki = new global::System.Data.DataColumn("IDPowiazanejLinijki", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIDPowiazanejLinijki);
                this.columnDLTID = new global::System.Data.DataColumn("DLTID", typeof(sbyte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDLTID);
                this.columnJMS = new global::System.Data.DataColumn("JMS", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJMS);
                this.columnJMZ = new global::System.Data.DataColumn("JMZ", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJMZ);
                this.columnNazwaLokalu.MaxLength = 50;
                this.columnNazwaGrupyPunktowSprzedazy.MaxLength = 50;
                this.columnNazwaPunktuSprzedazy.MaxLength = 50;
                this.columnNazwaArtykulu.MaxLength = 50;
                this.columnVAT_Symbol.MaxLength = 3;
                this.columnPelnyNumerDokumentu.MaxLength = 50;
                this.columnNazwaKontrahenta.MaxLength = 50;
                this.columnNumerFakturyVAT.MaxLength = 50;
                this.columnNazwaGrupyKontrahentow.MaxLength = 50;
                this.columnOkres.DefaultValue = " ";
                this.columnIloscDni.DefaultValue = 0;
                this.columnSymbolOperatoraSzczegolowego.DefaultValue = "";
                this.columnNazwiskoOperatoraSzczegolowego.DefaultValue = "";
                this.columnImieOperatoraSzczegolowego.DefaultValue = "";
                this.columnSymbolOperatoraRachunku.DefaultValue = "";
                this.columnNazwiskoOperatoraRachunku.DefaultValue = "";
                this.columnImieOperatoraRachunku.DefaultValue = "";
                this.columnPokojHotelowy.DefaultValue = " ";
                this.columnKwotaRabatu.DefaultValue = ((decimal)(0));
                this.columnCzyFiskalny.DefaultValue = false;
                this.columnRozmiar.DefaultValue = " ";
                this.columnCzySkladnikZestawu.DefaultValue = false;
                this.columnSredniaMarza.DefaultValue = ((decimal)(0));
                this.columnIDRachunku.DefaultValue = ((long)(0));
                this.columnIloscRachunkow.DefaultValue = ((int)(0));
                this.columnPolgodzinaZamknieciaRachunku.DefaultValue = "00:00";
                this.columnGodzina.DefaultValue = ((byte)(0));
                this.columnMagazynRozchoduNumer.DefaultValue = " ";
                this.columnMagazynRozchoduNazwa.DefaultValue = " ";
                this.columnKategoriaNadrzedna.DefaultValue = 0;
                this.columnNazwaKategoriiNadrzednej.DefaultValue = " ";
                this.columnTydzien.DefaultValue = ((byte)(0));
                this.columnSymbolKontrahenta.MaxLength = 20;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public ZestawienieSprzedazyPelneRow NewZestawienieSprzedazyPelneRow() {
                return ((ZestawienieSprzedazyPelneRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ZestawienieSprzedazyPelneRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(ZestawienieSprzedazyPelneRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.ZestawienieSprzedazyPelneRowChanged != null)) {
                    this.ZestawienieSprzedazyPelneRowChanged(this, new ZestawienieSprzedazyPelneRowChangeEvent(((ZestawienieSprzedazyPelneRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.ZestawienieSprzedazyPelneRowChanging != null)) {
                    this.ZestawienieSprzedazyPelneRowChanging(this, new ZestawienieSprzedazyPelneRowChangeEvent(((ZestawienieSprzedazyPelneRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.mn != null)) {
                    this.mn(this, new ZestawienieSprzedazyPelneRowChangeEvent(((ZestawienieSprzedazyPelneRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.ZestawienieSprzedazyPelneRowDeleting != null)) {
                    this.ZestawienieSprzedazyPelneRowDeleting(this, new ZestawienieSprzedazyPelneRowChangeEvent(((ZestawienieSprzedazyPelneRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public void RemoveZestawienieSprzedazyPelneRow(ZestawienieSprzedazyPelneRow row) {
                this.Rows.Remove(row);
            }
        }
    }
}

#pragma warning restore 1591
