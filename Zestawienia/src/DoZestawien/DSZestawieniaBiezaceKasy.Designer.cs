#pragma warning disable 1591

namespace Zestawienia.DoZestawien {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("DSZestawieniaBiezaceKasy")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class DSZestawieniaBiezaceKasy : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class fnRaportZmianowyKasyDataTable : global::System.Data.TypedTableBase<fnRaportZmianowyKasyRow> {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal void InitVars() {
                this.columnIDKasy = base.Columns["IDKasy"];
                this.columnNazwaKasy = base.Columns["NazwaKasy"];
                this.columnIDOperatoraBonujacego = base.Columns["IDOperatoraBonujacego"];
                this.columnNazwiskoOperatoraBonujacego = base.Columns["NazwiskoOperatoraBonujacego"];
                this.columnNumerArtykulu = base.Columns["NumerArtykulu"];
                this.columnNazwaArtykulu = base.Columns["NazwaArtykulu"];
                this.columnNazwaKierunkuRozchodu = base.Columns["NazwaKierunkuRozchodu"];
                this.columnNazwaKategorii = base.Columns["NazwaKategorii"];
                this.columnIlosc = base.Columns["Ilosc"];
                this.columnCenaBrutto = base.Columns["CenaBrutto"];
                this.columnCenaNominalna = base.Columns["CenaNominalna"];
                this.columnCzasBonowaniaPolgodzina = base.Columns["CzasBonowaniaPolgodzina"];
                this.columnCzasBonowania = base.Columns["CzasBonowania"];
                this.columnIDOperatoraStornujacego = base.Columns["IDOperatoraStornujacego"];
                this.columnNazwiskoOperatoraStornujacego = base.Columns["NazwiskoOperatoraStornujacego"];
                this.columnCzasStorna = base.Columns["CzasStorna"];
                this.columnIDOperatoraAutoryzujacego = base.Columns["IDOperatoraAutoryzujacego"];
                this.columnNazwiskoOperatoraAutoryzujacego = base.Columns["NazwiskoOperatoraAutoryzujacego"];
                this.columnIDFormyPlatnosci = base.Columns["IDFormyPlatnosci"];
                this.columnNazwaFormyPlatnosci = base.Columns["NazwaFormyPlatnosci"];
                this.columnIDOperatoraZamykajacego = base.Columns["IDOperatoraZamykajacego"];
                this.columnNazwiskoOperatoraZamykajacego = base.Columns["NazwiskoOperatoraZamykajacego"];
                this.columnKwotaWplatyWyplaty = base.Columns["KwotaWplatyWyplaty"];
                this.columnSymbolDokumentuWplatyWyplaty = base.Columns["SymbolDokumentuWplatyWyplaty"];
                this.columnNumerStolika = base.Columns["NumerStolika"];
                this.columnNazwaStolika = base.Columns["NazwaStolika"];
                this.columnRodzajRachunku = base.Columns["RodzajRachunku"];
                this.columnIloscRachunkow = base.Columns["IloscRachunkow"];
                this.columnCzasZamkniecia = base.Columns["CzasZamkniecia"];
                this.columnIloscGosci = base.Columns["IloscGosci"];
                this.columnNumerRachunku = base.Columns["NumerRachunku"];
                this.columnSymbolVAT = base.Columns["SymbolVAT"];
                this.columnProcentVAT = base.Columns["ProcentVAT"];
                this.columnWartoscNetto = base.Columns["WartoscNetto"];
                this.columnWartoscVAT = base.Columns["WartoscVAT"];
                this.columnWartoscBrutto = base.Columns["WartoscBrutto"];
                this.columnKwotaWaluty = base.Columns["KwotaWaluty"];
                this.columnKwotaPobranaZKarty = base.Columns["KwotaPobranaZKarty"];
                this.columnCzyWydanieGratisu = base.Columns["CzyWydanieGratisu"];
                this.columnZawartosc = base.Columns["Zawartosc"];
                this.columnNumerDrukarkiFiskalnej = base.Columns["NumerDrukarkiFiskalnej"];
                this.columnCzyNapiwek = base.Columns["CzyNapiwek"];
                this.columnCzyOpakowanieZwrotne = base.Columns["CzyOpakowanieZwrotne"];
                this.columnCzyKosztDowozu = base.Columns["CzyKosztDowozu"];
                this.columnCzyStorno = base.Columns["CzyStorno"];
                this.columnNumerPokoju = base.Columns["NumerPokoju"];
                this.columnOpisKlienta = base.Columns["OpisKlienta"];
                this.columnRozmiar = base.Columns["Rozmiar"];
                this.columnCzyFiskalny = base.Columns["CzyFiskalny"];
                this.columnIDKierowcy = base.Columns["IDKierowcy"];
                this.columnNazwiskoKierowcy = base.Columns["NazwiskoKierowcy"];
                this.columnSkrotOperatoraBonujacego = base.Columns["SkrotOperatoraBonujacego"];
                this.columnSkrotOperatoraZamykajacego = base.Columns["SkrotOperatoraZamykajacego"];
                this.columnSkrotOperatoraStornujacego = base.Columns["SkrotOperatoraStornujacego"];
                this.columnSkrotKierowcy = base.Columns["SkrotKierowcy"];
                this.columnNumerZmiany = base.Columns["NumerZmiany"];
                this.columnStanDostarczenia = base.Columns["StanDostarczenia"];
                this.columnWartoscDeklaracji = base.Columns["WartoscDeklaracji"];
                this.columnNumerKategorii = base.Columns["NumerKategorii"];
                this.columnSkrotKategorii = base.Columns["SkrotKategorii"];
                this.columnNazwaUlicy = base.Columns["NazwaUlicy"];
                this.columnSymbolUlicy = base.Columns["SymbolUlicy"];
                this.columnNazwaObszaru = base.Columns["NazwaObszaru"];
                this.columnSymbolObszaru = base.Columns["SymbolObszaru"];
                this.columnNazwaMiasta = base.Columns["NazwaMiasta"];
                this.columnSymbolMiasta = base.Columns["SymbolMiasta"];
                this.columnOpisRachunku = base.Columns["OpisRachunku"];
                this.columnSymbolRabatuPozycji = base.Columns["SymbolRabatuPozycji"];
                this.columnNazwaRabatuPozycji = base.Columns["NazwaRabatuPozycji"];
                this.columnProcentRabatuPozycji = base.Columns["ProcentRabatuPozycji"];
                this.columnSymbolRabatuRachunku = base.Columns["SymbolRabatuRachunku"];
                this.columnNazwaRabatuRachunku = base.Columns["NazwaRabatuRachunku"];
                this.columnProcentRabatuRachunku = base.Columns["ProcentRabatuRachunku"];
                this.columnGrandTotal = base.Columns["GrandTotal"];
                this.columnDataOtwarciaZmiany = base.Columns["DataOtwarciaZmiany"];
                this.columnDataZamknieciaZmiany = base.Columns["DataZamknieciaZmiany"];
                this.columnNrDziennyRachunku = base.Columns["NrDziennyRachunku"];
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private void InitClass() {
                this.columnIDKasy = new global::System.Data.DataColumn("IDKasy", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIDKasy);
                this.columnNazwaKasy = new global::System.Data.DataColumn("NazwaKasy", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNazwaKasy);
                this.columnIDOperatoraBonujacego = new global::System.Data.DataColumn("IDOperatoraBonujacego", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIDOperatoraBonujacego);
                this.columnNazwiskoOperatoraBonujacego = new global::System.Data.DataColumn("NazwiskoOperatoraBonujacego", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNazwiskoOperatoraBonujacego);
                this.columnNumerArtykulu = new global::System.Data.DataColumn("NumerArtykulu", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumerArtykulu);
                this.columnNazwaArtykulu = new global::System.Data.DataColumn("NazwaArtykulu", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNazwaArtykulu);
                this.columnNazwaKierunkuRozchodu = new global::System.Data.DataColumn("NazwaKierunkuRozchodu", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNazwaKierunkuRozchodu);
                this.columnNazwaKategorii = new global::System.Data.DataColumn("NazwaKategorii", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNazwaKategorii);
                this.columnIlosc = new global::System.Data.DataColumn("Ilosc", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIlosc);
                this.columnCenaBrutto = new global::System.Data.DataColumn("CenaBrutto", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCenaBrutto);
                this.columnCenaNominalna = new global::System.Data.DataColumn("CenaNominalna", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCenaNominalna);
                this.columnCzasBonowaniaPolgodzina = new global::System.Data.DataColumn("CzasBonowaniaPolgodzina", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCzasBonowaniaPolgodzina);
                this.columnCzasBonowania = new global::System.Data.DataColumn("CzasBonowania", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCzasBonowania);
                this.columnIDOperatoraStornujacego = new global::System.Data.DataColumn("IDOperatoraStornujacego", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIDOperatoraStornujacego);
                this.columnNazwiskoOperatoraStornujacego = new global::System.Data.DataColumn("NazwiskoOperatoraStornujacego", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNazwiskoOperatoraStornujacego);
                this.columnCzasStorna = new global::System.Data.DataColumn("CzasStorna", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCzasStorna);
                this.columnIDOperatoraAutoryzujacego = new global::System.Data.DataColumn("IDOperatoraAutoryzujacego", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIDOperatoraAutoryzujacego);
                this.columnNazwiskoOperatoraAutoryzujacego = new global::System.Data.DataColumn("NazwiskoOperatoraAutoryzujacego", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNazwiskoOperatoraAutoryzujacego);
                this.columnIDFormyPlatnosci = new global::System.Data.DataColumn("IDFormyPlatnosci", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIDFormyPlatnosci);
                this.columnNazwaFormyPlatnosci = new global::System.Data.DataColumn("NazwaFormyPlatnosci", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNazwaFormyPlatnosci);
                this.columnIDOperatoraZamykajacego = new global::System.Data.DataColumn("IDOperatoraZamykajacego", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIDOperatoraZamykajacego);
                this.columnNazwiskoOperatoraZamykajacego = new global::System.Data.DataColumn("NazwiskoOperatoraZamykajacego", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNazwiskoOperatoraZamykajacego);
                this.columnKwotaWplatyWyplaty = new global::System.Data.DataColumn("KwotaWplatyWyplaty", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKwotaWplatyWyplaty);
                this.columnSymbolDokumentuWplatyWyplaty = new global::System.Data.DataColumn("SymbolDokumentuWplatyWyplaty", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSymbolDokumentuWplatyWyplaty);
                this.columnNumerStolika = new global::System.Data.DataColumn("NumerStolika", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumerStolika);
                this.columnNazwaStolika = new global::System.Data.DataColumn("NazwaStolika", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNazwaStolika);
                this.columnRodzajRachunku = new global::System.Data.DataColumn("RodzajRachunku", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRodzajRachunku);
                this.columnIloscRachunkow = new global::System.Data.DataColumn("IloscRachunkow", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIloscRachunkow);
                this.columnCzasZamkniecia = new global::System.Data.DataColumn("CzasZamkniecia", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCzasZamkniecia);
                this.columnIloscGosci = new global::System.Data.DataColumn("IloscGosci", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIloscGosci);
                this.columnNumerRachunku = new global::System.Data.DataColumn("NumerRachunku", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumerRachunku);
                this.columnSymbolVAT = new global::System.Data.DataColumn("SymbolVAT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSymbolVAT);
                this.columnProcentVAT = new global::System.Data.DataColumn("ProcentVAT", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProcentVAT);
                this.columnWartoscNetto = new global::System.Data.DataColumn("WartoscNetto", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWartoscNetto);
                this.columnWartoscVAT = new global::System.Data.DataColumn("WartoscVAT", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWartoscVAT);
                this.columnWartoscBrutto = new global::System.Data.DataColumn("WartoscBrutto", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWartoscBrutto);
                this.columnKwotaWaluty = new global::System.Data.DataColumn("KwotaWaluty", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKwotaWaluty);
                this.columnKwotaPobranaZKarty = new global::System.Data.DataColumn("KwotaPobranaZKarty", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKwotaPobranaZKarty);
                this.columnCzyWydanieGratisu = new global::System.Data.DataColumn("CzyWydanieGratisu", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCzyWydanieGratisu);
                this.columnZawartosc = new global::System.Data.DataColumn("Zawartosc", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnZawartosc);
                this.columnNumerDrukarkiFiskalnej = new global::System.Data.DataColumn("NumerDrukarkiFiskalnej", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumerDrukarkiFiskalnej);
                this.columnCzyNapiwek = new global::System.Data.DataColumn("CzyNapiwek", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCzyNapiwek);
                this.columnCzyOpakowanieZwrotne = new global::System.Data.DataColumn("CzyOpakowanieZwrotne", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCzyOpakowanieZwrotne);
                this.columnCzyKosztDowozu = new global::System.Data.DataColumn("CzyKosztDowozu", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCzyKosztDowozu);
                this.columnCzyStorno = new global::System.Data.DataColumn("CzyStorno", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCzyStorno);
                this.columnNumerPokoju = new global::System.Data.DataColumn("NumerPokoju", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumerPokoju);
                this.columnOpisKlienta = new global::System.Data.DataColumn("OpisKlienta", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOpisKlienta);
                this.columnRozmiar = new global::System.Data.DataColumn("Rozmiar", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRozmiar);
                this.columnCzyFiskalny = new global::System.Data.DataColumn("CzyFiskalny", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCzyFiskalny);
                this.columnIDKierowcy = new global::System.Data.DataColumn("IDKierowcy", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIDKierowcy);
                this.columnNazwiskoKierowcy = new global::System.Data.DataColumn("NazwiskoKierowcy", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNazwiskoKierowcy);
                this.columnSkrotOperatoraBonujacego = new global::System.Data.DataColumn("SkrotOperatoraBonujacego", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSkrotOperatoraBonujacego);
                this.columnSkrotOperatoraZamykajacego = new global::System.Data.DataColumn("SkrotOperatoraZamykajacego", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSkrotOperatoraZamykajacego);
                this.columnSkrotOperatoraStornujacego = new global::System.Data.DataColumn("SkrotOperatoraStornujacego", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSkrotOperatoraStornujacego);
                this.columnSkrotKierowcy = new global::System.Data.DataColumn("SkrotKierowcy", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSkrotKierowcy);
                this.columnNumerZmiany = new global::System.Data.DataColumn("NumerZmiany", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumerZmiany);
                this.columnStanDostarczenia = new global::System.Data.DataColumn("StanDostarczenia", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnStanDostarczenia);
                this.columnWartoscDeklaracji = new global::System.Data.DataColumn("WartoscDeklaracji", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWartoscDeklaracji);
                this.columnNumerKategorii = new global::System.Data.DataColumn("NumerKategorii", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumerKategorii);
                this.columnSkrotKategorii = new global::System.Data.DataColumn("SkrotKategorii", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSkrotKategorii);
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
                this.columnOpisRachunku = new global::System.Data.DataColumn("OpisRachunku", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOpisRachunku);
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
                this.columnGrandTotal = new global::System.Data.DataColumn("GrandTotal", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGrandTotal);
                this.columnDataOtwarciaZmiany = new global::System.Data.DataColumn("DataOtwarciaZmiany", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDataOtwarciaZmiany);
                this.columnDataZamknieciaZmiany = new global::System.Data.DataColumn("DataZamknieciaZmiany", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDataZamknieciaZmiany);
                this.columnNrDziennyRachunku = new global::System.Data.DataColumn("NrDziennyRachunku", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNrDziennyRachunku);
                this.columnNazwaKasy.MaxLength = 50;
                this.columnNazwiskoOperatoraBonujacego.MaxLength = 101;
                this.columnNazwaArtykulu.MaxLength = 50;
                this.columnNazwaKierunkuRozchodu.MaxLength = 50;
                this.columnNazwaKategorii.MaxLength = 50;
                this.columnCzasBonowaniaPolgodzina.MaxLength = 5;
                this.columnNazwiskoOperatoraStornujacego.MaxLength = 101;
                this.columnNazwiskoOperatoraAutoryzujacego.MaxLength = 101;
                this.columnNazwaFormyPlatnosci.MaxLength = 50;
                this.columnNazwiskoOperatoraZamykajacego.MaxLength = 50;
                this.columnSymbolDokumentuWplatyWyplaty.MaxLength = 50;
                this.columnNazwaStolika.MaxLength = 50;
                this.columnRodzajRachunku.MaxLength = 50;
                this.columnSymbolVAT.MaxLength = 3;
                this.columnRozmiar.DefaultValue = ((object)(" "));
                this.columnCzyFiskalny.DefaultValue = ((object)(false));
                this.columnGrandTotal.DefaultValue = ((decimal)(0));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public fnRaportZmianowyKasyRow NewfnRaportZmianowyKasyRow() {
                return ((fnRaportZmianowyKasyRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new fnRaportZmianowyKasyRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(fnRaportZmianowyKasyRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.fnRaportZmianowyKasyRowChanged != null)) {
                    this.fnRaportZmianowyKasyRowChanged(this, new fnRaportZmianowyKasyRowChangeEvent(((fnRaportZmianowyKasyRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.fnRaportZmianowyKasyRowChanging != null)) {
                    this.fnRaportZmianowyKasyRowChanging(this, new fnRaportZmianowyKasyRowChangeEvent(((fnRaportZmianowyKasyRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.fnRaportZmianowyKasyRowDeleted != null)) {
                    this.fnRaportZmianowyKasyRowDeleted(this, new fnRaportZmianowyKasyRowChangeEvent(((fnRaportZmianowyKasyRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.fnRaportZmianowyKasyRowDeleting != null)) {
                    this.fnRaportZmianowyKasyRowDeleting(this, new fnRaportZmianowyKasyRowChangeEvent(((fnRaportZmianowyKasyRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public void RemovefnRaportZmianowyKasyRow(fnRaportZmianowyKasyRow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                DSZestawieniaBiezaceKasy ds = new DSZestawieniaBiezaceKasy();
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
                attribute2.FixedValue = "fnRaportZmianowyKasyDataTable";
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
        public partial class fnRaportZmianowyKasyRow : global::System.Data.DataRow {
            
            private fnRaportZmianowyKasyDataTable tablefnRaportZmianowyKasy;
        }
    }
}

#pragma warning restore 1591
