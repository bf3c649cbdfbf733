/*
 * Writes accounting data as a line-based "key =value" import text with nested brace blocks.
 * PobierzDane loads one DataSet that holds four tables: contractors, warehouses, ledger rows and
 * VAT register rows. ZapiszWyniki writes them in that order into numbered files. All writing goes
 * through the shared StreamWriter Pisak, and IloscLinii keeps a running count of the lines written
 * to the current file. When that count passes MaksymalnaIloscLiniiSymfonia between blocks,
 * OtworzNowyPlik closes the file and starts the next numbered one, and each new file begins with
 * the fixed header.
 */
using System;
using System.Data;
using System.IO;
using Kontrolki;
using Narzedzia;
using Bazowe;

namespace ExportDoFK
{
    /// <summary>
    /// Klasa eksportuj¹ca ksiêgowania do formatu importu SYMFONII
    /// </summary>
    public class ExportFKSymfonia50C : ExportFKAbstrakcyjna
    {
        /// <summary>
        /// Pe³na œcie¿ka dostêpu do pliku wynikowego
        /// </summary>
        protected string NazwaSciezki = "";

        /// <summary>
        /// Dane, które zosta³y pobrane do exportu
        /// </summary>
        protected DataSet DaneSymfonia = new DataSet();

        /// <summary>
        /// Maksymalna ilość linii w pliku wynikowym
        /// </summary>
        private int m_iloscLinii = 0;

        /// <summary>
        /// Strumieñ zapisu pliku wynikowego
        /// </summary>
        protected StreamWriter Pisak;

        /// <summary>
        /// Numer nowo tworzonego pliku
        /// </summary>
        private int NumerPliku = 0;

        /// <summary>
        /// Aktualna iloœæ linii, która jest w pliku
        /// </summary>
        protected int IloscLinii = 0;

        /// <summary>
        /// ABC przypisywana do wierszy po stronie Symfonii
        /// </summary>
        protected virtual string ABC
        {
            // Used in a Rejestr block when the VAT row's OPISVAT is empty; a derived class can
            // override it.
            get
            {
                return "1";
            }
        }

        #region Metody Abstrakcyjne
        /// <summary>
        /// Maksymalna ilosc linii w danej wersji Symfonii
        /// </summary>
        protected virtual int MaksymalnaIloscLiniiSymfonia
        {
            // The limit is set lazily to 120000 whenever the field is zero or negative. A derived
            // class can override the property to use a different limit.
            get
            {
                if (m_iloscLinii <= 0)
                {
                    m_iloscLinii = 120000;
                }

                return m_iloscLinii;
            }
        }

        /// <summary>
        /// Pobieranie danych z serwera SQL
        /// </summary>
        /// <returns></returns>
        public override bool PobierzDane(string Magazyny, string Kasy, string Dokumenty, string Daty, bool CzyWszystkie, string DodatkowyParametr)
        {
            Boolean Wynik = false;

            // Replaces DaneSymfonia with the query result. ZapiszWyniki then reads tables 0 to 3
            // of that result by position.
            DaneSymfonia = SQLDostep.SqlKomendy.PobranieDanychFKSymfonia(POlaczenie, 
                Magazyny, Kasy, Dokumenty, Daty, CzyWszystkie);

            if (DaneSymfonia != null)
            {
                // Success needs at least two tables. A null result or a result with fewer tables
                // gives false.
                if (DaneSymfonia.Tables.Count > 1)
                {
                    Wynik = true;
                }
            }

            return Wynik;
        }
        #endregion

        private string KonwersjaDatySymfonia(object Weszlo)
        {
            // Dates are written as yyyy-MM-dd with no time part.
            return Narzedzia.WalkaZNullami.DateTime2DateTime(Weszlo).ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// Dodawanie ³¹cznej iloœci wierszy w rozbudowywanym pliku
        /// </summary>
        /// <param name="DodawanaIlosc"></param>
        private void DodajIloscLinii(int DodawanaIlosc)
        {
            IloscLinii += DodawanaIlosc;
        }

        /// <summary>
        /// Otwieranie nowego pliku
        /// </summary>
        private bool OtworzNowyPlik()
        {
            // The number goes up before any check, so each call, even a failed one, uses up a file
            // number.
            NumerPliku ++;

            string Sciezka = NazwaSciezki.Trim();

            if (Sciezka.Length == 0)
            {
                MBox.PokazKomunikatBledu( Napisy.Napis("Brak określenia katalogu exportu"));
                return false;
            }
            else
            {
                // A path that ends in a backslash is treated as a folder, and a default file name
                // is added to it.
                if (Sciezka.Substring(Sciezka.Length - 1) == "\\")
                {
                    Sciezka += "ExportSymfonia.txt";
                }

                // The file number is inserted before the last four characters, which assumes a
                // three-letter extension. For example, "...\\ExportSymfonia.txt" with NumerPliku 2
                // becomes "...\\ExportSymfonia2.txt".
                Sciezka = Sciezka.Substring(0, Sciezka.Length - 4) + NumerPliku.ToString().Trim() +
                    Sciezka.Substring(Sciezka.Length - 4, 4);
            }

            // The previous file is closed before the next one opens, and any error during the
            // close is ignored.
            if (Pisak != null)
            {
                try
                {
                    Pisak.Close();
                }
                catch
                {
                }
            }

            try
            {
                // Writes in the system's default ANSI code page and overwrites any existing file
                // with the same name.
                Pisak = new StreamWriter(Sciezka , false , System.Text.Encoding.Default);
            }
            catch (Exception WyjPisak)
            {
                MBox.PokazKomunikatBledu(WyjPisak.Message);
                return false;
            }

            // Every file starts with the header, which also resets IloscLinii for the new file.
            WpiszNaglowek();

            return true;
        }

        /// <summary>
        /// Procedura konwertuje stawkê na format wymagany przez Symfoniê
        /// </summary>
        /// <param name="Weszlo"></param>
        private string StawkaSymfonia(object Weszlo)
        {
            // Convert.ToInt32 rounds a decimal to the nearest whole number, with ties going to the
            // even number. So 23.00 gives "23" and 8.5 gives "8".
            return Convert.ToInt32(WalkaZNullami.Decimal2Decimal(Weszlo)).ToString().Trim();
        }

        /// <summary>
        /// Procedura zapisuje Rozrachunek do pliku wyjœciowego
        /// </summary>
        /// <param name="Data"></param>
        /// <param name="Kwota"></param>
        /// <param name="FormaPlatnosci"></param>
        /// <param name="DataWpl"></param>
        private void ZapisRozrachunek(DateTime Data, decimal Kwota, string FormaPlatnosci, DateTime DataWpl)
        {
            // Dates earlier than this year write nothing. The far-past value that ZapiszWyniki
            // uses for "no settlement" always falls here.
            if (Data.Year < 2010)
            {
                return;
            }

            Pisak.WriteLine("\tTransakcja{");
            Pisak.WriteLine("\tIdDlaRozliczen =-1");
            Pisak.WriteLine("\ttermin =" + KonwersjaDatySymfonia(Data));
            Pisak.WriteLine("    forma =" + FormaPlatnosci.Trim());
            Pisak.WriteLine("    datawpl =" + KonwersjaDatySymfonia(DataWpl));
            Pisak.WriteLine("\t}");

            // Adds the six lines written above to the file's line count.
            DodajIloscLinii(6);
        }

        /// <summary>
        /// Procedura zapisuje rejestr VAT dla podanego dokumentu
        /// </summary>
        /// <param name="IDDokumentu"></param>
        /// <param name="Tabela"></param>
        private void ZapisRejestruVAT(Int64 IDDokumentu, DataTable Tabela)
        {
            string Abc_teraz = "";
            // The whole VAT table is scanned once for each document, and only rows whose
            // UnikalnyIdentyfikator matches the document id are written.
            foreach (DataRow wiersz in Tabela.Rows)
            {
                if (WalkaZNullami.Long2Long(wiersz["UnikalnyIdentyfikator"]) != IDDokumentu)
                {
                    continue;
                }

                Abc_teraz = NormalizujTekst(wiersz["OPISVAT"]).Trim();

                Pisak.WriteLine("\tRejestr{");
                Pisak.WriteLine("\t\tSkrot =" + NormalizujTekst(wiersz["Rejestr"]));
                Pisak.WriteLine("\t\tNazwa =" + NormalizujTekst(wiersz["Rejestr"]));
                Pisak.WriteLine("\t\tRodzaj =1");

                // The row's OPISVAT is used when it is not empty; otherwise the ABC property gives
                // the value.
                Pisak.WriteLine("\t\tABC =" + (Abc_teraz.Length > 0 ? Abc_teraz : ABC));

                Pisak.WriteLine("\t\tNaliczony =" + WalkaZNullami.Byte2Byte(wiersz["CzyZakupu"]).ToString().Trim());
                Pisak.WriteLine("\t\tdatarej =" + KonwersjaDatySymfonia(wiersz["DataRej"]));
                Pisak.WriteLine("\t\tokres =" + KonwersjaDatySymfonia(wiersz["Okres"]));
                Pisak.WriteLine("\t\tbrutto =" + SqlKonw.Dec(WalkaZNullami.Decimal2Decimal(wiersz["Brutto"])));
                Pisak.WriteLine("\t\tnetto =" + SqlKonw.Dec(WalkaZNullami.Decimal2Decimal(wiersz["Netto"])));
                Pisak.WriteLine("\t\tvat =" + SqlKonw.Dec(WalkaZNullami.Decimal2Decimal(wiersz["VAT"])));
                // An exempt row (czyZwolniona) writes stawka "-1"; any other row writes its
                // whole-number rate.
                Pisak.WriteLine("\t\tstawka =" + (WalkaZNullami.Bool2Bool(wiersz["czyZwolniona"]) ? "-1" : StawkaSymfonia(wiersz["ProcentVAT"])));
                Pisak.WriteLine("\t\tsumanetto =" + SqlKonw.Dec(WalkaZNullami.Decimal2Decimal(wiersz["Netto"])));
                Pisak.WriteLine("\t\tsumavat =" + SqlKonw.Dec(WalkaZNullami.Decimal2Decimal(wiersz["VAT"])));

                // The konto line is added only when the query returned that column, and it counts
                // as one more line.
                if (Tabela.Columns.Contains("konto"))
                {
                    Pisak.WriteLine("\t\tkonto =" + WalkaZNullami.String2String(wiersz["konto"]));
                    DodajIloscLinii(1);
                }

                Pisak.WriteLine("\t}");

                // Fifteen lines are counted for each register block, on top of the optional konto
                // line.
                DodajIloscLinii(15);
            }
        }

        /// <summary>
        /// Procedura wpisuje do pliku nag³ówek obowi¹zuj¹cy w Symfonii
        /// </summary>
        protected virtual void WpiszNaglowek()
        {
            // wpisywanie standardowego nag³ówka
            Pisak.WriteLine("INFO{");
            Pisak.WriteLine("\t'Sage Symfonia HANDEL © 2009' Handel Premium 2009");
            Pisak.WriteLine("\tWersja_programu =84");
            Pisak.WriteLine("\tWersja szablonu =0");
            Pisak.WriteLine("   dane_z_oddzialu =1");
            
            Pisak.WriteLine("\tKontrahent{");
            Pisak.WriteLine("\t\tid =-1199895893");
            Pisak.WriteLine("\t\tkod =ZALTAREN");
            Pisak.WriteLine("\t\tnazwa =ZALTAREN sp. z o.o.");
            Pisak.WriteLine("\t\tmiejscowosc= Przykładowo");
            Pisak.WriteLine("\t\tulica=Przykładowa");
            Pisak.WriteLine("\t\tdom=1");
            Pisak.WriteLine("\t\tlokal=");
            Pisak.WriteLine("\t\tkodpocz=00-000");
            Pisak.WriteLine("\t\trejon=zachodniopomorskie");
            Pisak.WriteLine("\t\tnip=0000000000");
            Pisak.WriteLine("\t\ttel1=");
            Pisak.WriteLine("\t\ttel2=");
            Pisak.WriteLine("\t\tfax=");
            Pisak.WriteLine("\t\temail=serwis@zaltaren.example");
            Pisak.WriteLine("\t\twww=www.zaltaren.example");
            Pisak.WriteLine("\t\t}");

            Pisak.WriteLine("}");

            // The running count restarts at this fixed value for each new file, so the split limit
            // applies to each file separately.
            IloscLinii = 24;
        }

        /// <summary>
        /// Zapisuje wyniki do pliku tekstowego w wersji dostosowanej do Symfonii
        /// </summary>
        /// <param name="Sciezka"></param>
        /// <returns></returns>
        public override bool ZapiszWyniki(string Sciezka)
        {
            // OtworzNowyPlik and every later file switch build their file names from this path.
            NazwaSciezki = Sciezka;

            // tworzenie pierwszego pliku wynikowego
            if (OtworzNowyPlik() == false)
            {
                return false;
            }

            // This state carries over from one ledger row to the next, so that the rows of a
            // single document can be written as one Dokument block.
            Int64 Prev_XT_ID = 0;
            byte TypDokumentu = 0;
            string ListaPozycji = "";
            int KontrahID = 0;

            bool Pierwszy_raz = true;            
            // A date far in the past means "no settlement seen yet". It is below the year check in
            // ZapisRozrachunek, so no Transakcja block is written unless a row with CzyRozrachunek
            // replaces it.
            DateTime TNaT = DateTime.Today.AddYears(-1000);
            DateTime Termin = DateTime.Today;
            string Forma = string.Empty;
            decimal KwotaTranz = 0;

            // zapisywanie kontrahentów
            foreach (DataRow wiersz in DaneSymfonia.Tables[0].Rows)
            {
                Pisak.WriteLine("Kontrahent{");

                Pisak.WriteLine("    Notatka_Dl{");
                Pisak.WriteLine("             opis=");
                Pisak.WriteLine("    }");

                Pisak.WriteLine("\tid =" + NormalizujTekst(wiersz["KON_ID"]));
                Pisak.WriteLine("\tflag =0");
                Pisak.WriteLine("\tsubtyp =0");
                Pisak.WriteLine("\tznacznik =0");
                Pisak.WriteLine("\tinfo =N");
                Pisak.WriteLine("\tosoba =");
                Pisak.WriteLine("\tkod =" + NormalizujTekst(wiersz["KON_Skrot"]));
                Pisak.WriteLine("\tnazwa =" + NormalizujTekst(wiersz["KON_Nazwa"]));
                Pisak.WriteLine("\tmiejscowosc =" + NormalizujTekst(wiersz["KON_Miasto"]));
                Pisak.WriteLine("\tulica =" + NormalizujTekst(wiersz["KON_Ulica"]));
                Pisak.WriteLine("\tdom = 0");
                Pisak.WriteLine("\tlokal =");
                Pisak.WriteLine("\tkodpocz =" + NormalizujTekst(wiersz["KON_KodPocztowy"]));
                Pisak.WriteLine("\trejon =");
                Pisak.WriteLine("\tnip =" + NormalizujTekst(wiersz["KON_NIP"]));
                Pisak.WriteLine("\tstatusUE =0");
                Pisak.WriteLine("\tregon =");
                Pisak.WriteLine("\tpesel =");
                Pisak.WriteLine("\ttel1 =");
                Pisak.WriteLine("\ttel2 =");
                Pisak.WriteLine("\tfax =");
                Pisak.WriteLine("\twww =");
                Pisak.WriteLine("\tnaglowek =");
                Pisak.WriteLine("\tnazwisko =");
                Pisak.WriteLine("\timie =");
                Pisak.WriteLine("\tbnazwa =");
                Pisak.WriteLine("\tbadres =");
                Pisak.WriteLine("\tbkonto =");
                Pisak.WriteLine("\tnegoc = N");
                Pisak.WriteLine("\tgrupacen =255");
                Pisak.WriteLine("\tupust =0.00");
                Pisak.WriteLine("\tlimit =0");
                Pisak.WriteLine("\tlimitkwota =0.00");
                Pisak.WriteLine("\tlimitwaluta =");
                Pisak.WriteLine("\tforma_platnosci =gotówka");
                Pisak.WriteLine("\tplattyp =255");
                Pisak.WriteLine("\tplattermin =0");
                Pisak.WriteLine("\tstanpl=0.00");
                Pisak.WriteLine("\tstannl =0.00");

                Pisak.WriteLine("\tkhfk=id");
                Pisak.WriteLine("\tzapas =11304");
                Pisak.WriteLine("\tkrajKod =616");
                Pisak.WriteLine("\tkrajNazwa =Polska");
                Pisak.WriteLine("\taktywny =1");

                Pisak.WriteLine("}");

                DodajIloscLinii(49);

                // A file switch happens only between whole blocks, so a file can end up to one
                // block past the limit.
                if (IloscLinii > MaksymalnaIloscLiniiSymfonia)
                {
                    if (OtworzNowyPlik() == false)
                    {
                        return false;
                    }
                }
            }

            // zapisywanie magazynów
            foreach (System.Data.DataRow wiersz in DaneSymfonia.Tables[1].Rows)
            {
                Pisak.WriteLine("Magazyn{");
                Pisak.WriteLine("\tkod =" + WalkaZNullami.Int2Int(wiersz["MAG_ID"]).ToString().Trim());
                Pisak.WriteLine("\tnazwa =" + NormalizujTekst(wiersz["MAG_Nazwa"]).Trim());
                Pisak.WriteLine("}");

                DodajIloscLinii(4);

                if (IloscLinii > MaksymalnaIloscLiniiSymfonia)
                {
                    if (OtworzNowyPlik() == false)
                    {
                        return false;
                    }
                }
            }

            // zapisywanie ksiêgowañ
            foreach (System.Data.DataRow aktwiersz in DaneSymfonia.Tables[2].Rows)
            {
                if (WalkaZNullami.Long2Long(aktwiersz["UnikalnyIdentyfikator"]) != Prev_XT_ID)
                {
                    if (Pierwszy_raz == false)
                    {
                        // Before the next document starts, the previous one is closed: its VAT
                        // registers, its settlement and then the closing brace.
                        ZapisRejestruVAT(Prev_XT_ID, DaneSymfonia.Tables[3]);
                        ZapisRozrachunek(TNaT, KwotaTranz, Forma, TNaT);

                        Pisak.WriteLine("}");

                        // The split check runs only after a document is closed, so one document
                        // never spans two files.
                        if (IloscLinii > MaksymalnaIloscLiniiSymfonia)
                        {
                            if (OtworzNowyPlik() == false)
                            {
                                return false;
                            }
                        }
                    }

                    // Settlement data is reset for each document so that values from the previous
                    // document do not carry over.
                    Forma = string.Empty;
                    KwotaTranz = 0;
                    TNaT = DateTime.Today.AddYears(-1000);

                    Prev_XT_ID = WalkaZNullami.Long2Long(aktwiersz["UnikalnyIdentyfikator"]);
                    Pierwszy_raz = false;
                    TypDokumentu = WalkaZNullami.Byte2Byte(aktwiersz["DORID"]);

                    Pisak.WriteLine("Dokument{");
                    Pisak.WriteLine("\tanulowany =0");
                    // DORID 200 or 202 gives "zakupu"; 201 or 203 gives "sprzedaży"; 101 to 112
                    // gives "kasowy"; 21, 23 or 25 gives "sprzedaży"; any other value gives
                    // "magazynowy". For example, DORID 105 is "kasowy" and also gets the KontoKasy
                    // lines below.
                    Pisak.WriteLine("\trodzaj_dok =" + (
                        (TypDokumentu == 200) || (TypDokumentu == 202) ? "zakupu" : (
                        (TypDokumentu == 201) || (TypDokumentu == 203) ? "sprzedaży" : (
                        ((TypDokumentu > 100) && (TypDokumentu < 113)) ? "kasowy" : (
                        ((TypDokumentu == 21) || (TypDokumentu == 23) || (TypDokumentu == 25)) ? "sprzedaży" : "magazynowy")))));

                    Pisak.WriteLine("\tid =" + WalkaZNullami.Long2Long(aktwiersz["UnikalnyIdentyfikator"]).ToString().Trim());
                    Pisak.WriteLine("\tkwota =" + WalkaZNullami.Decimal2Decimal(aktwiersz["KwotaDokumentu"]));
                    Pisak.WriteLine("\tdozaplaty =" + WalkaZNullami.Decimal2Decimal(aktwiersz["KwotaDokumentu"]));
                    Pisak.WriteLine("\trozrachunek =" + WalkaZNullami.Decimal2Decimal(aktwiersz["KwotaDokumentu"]));
                    Pisak.WriteLine("\tobsluguj jak =" + NormalizujTekst(aktwiersz["KodDokumentu"]));
                    Pisak.WriteLine("\tsymbol FK =" + NormalizujTekst(aktwiersz["KodDokumentu"]));

                    DodajIloscLinii(9);

                    if ((TypDokumentu > 100) && (TypDokumentu < 113))
                    {
                        Pisak.WriteLine("\tKontoKasy =" + NormalizujTekst(aktwiersz["KontoKasy"]));
                        Pisak.WriteLine("\tSaldoPRK=0");
                        Pisak.WriteLine("\tSaldoZRK=0");

                        DodajIloscLinii(3);
                    }

                    // Only types 202 and 203 get the NazwaKor and DataKor lines.
                    if ((TypDokumentu == 203) || (TypDokumentu == 202))
                    {
                        Pisak.WriteLine("\tNazwaKor =" + NormalizujTekst(aktwiersz["OpisDokumentuKorygowanego"]));
                        Pisak.WriteLine("\tDataKor =" + KonwersjaDatySymfonia(aktwiersz["DataKor"]));
                    }

                    Pisak.WriteLine("\tdata =" + KonwersjaDatySymfonia(aktwiersz["DataDokumentu"]));
                    Pisak.WriteLine("\tdatasp =" + KonwersjaDatySymfonia(aktwiersz["DataSprzedazy"]));

                    ListaPozycji = NormalizujTekst(aktwiersz["ListaPozycji"]);
                    Pisak.WriteLine("\topis =" + ListaPozycji);
                    Pisak.WriteLine("\topis fk=" + ListaPozycji);

                    Pisak.WriteLine("\tdatarej =" + KonwersjaDatySymfonia(aktwiersz["DataWplywu"]));
                    // Datawpl is written only for types 200 and 202, and it uses the same
                    // DataWplywu value as datarej.
                    if (TypDokumentu == 200 || TypDokumentu == 202)
                    {
                        Pisak.WriteLine("\tDatawpl =" + KonwersjaDatySymfonia(aktwiersz["DataWplywu"]));
                    }
                    Pisak.WriteLine("\tFK nazwa =" + NormalizujTekst(aktwiersz["PelnyNrDokumentu"]));
                    Pisak.WriteLine("\tkod =" + NormalizujTekst(aktwiersz["PelnyNrDokumentu"]));

                    Pisak.WriteLine("\tnaliczenie_VAT = 0");

                    KontrahID = WalkaZNullami.Int2Int(aktwiersz["KONID"]);
                    DodajIloscLinii(8);

                    // The party block is skipped for type 21 and for rows without a contractor
                    // (KONID of zero or less). Types 1, 2, 200 and 202 label it "Dane sprzedawcy";
                    // other types label it "Dane nabywcy".
                    if (TypDokumentu != 21 && KontrahID > 0)
                    {
                        Pisak.WriteLine("   " + (TypDokumentu == 1 || TypDokumentu == 2 || TypDokumentu == 200 || TypDokumentu == 202 ? "Dane sprzedawcy{" : "Dane nabywcy{"));
                        Pisak.WriteLine("\t\tkhid =" + KontrahID.ToString().Trim());
                        Pisak.WriteLine("\t\tfk_ident =" + KontrahID.ToString().Trim());
                        Pisak.WriteLine("\t\tkhnip =" + NormalizujTekst(aktwiersz["KONNIP"]));
                        Pisak.WriteLine("\t\tjpk_v7 =" + NormalizujTekst(aktwiersz["GTU"]));
                        Pisak.WriteLine("\t}");

                        DodajIloscLinii(6);
                    }

                    // Type 21 always gets a fixed seller block with the company NIP from
                    // Parametry.FirmaNIP.
                    if (TypDokumentu == 21)
                    {
                        Pisak.WriteLine("       Dane sprzedawcy{");
                        Pisak.WriteLine("\t\tkhid = -1199895893");
                        Pisak.WriteLine("\t\tfk_ident = -1199895893");
                        Pisak.WriteLine("\t\tkhnip =" + Parametry.FirmaNIP.Trim());
                        Pisak.WriteLine("\t\tjpk_v7 =" + NormalizujTekst(aktwiersz["GTU"]));
                        Pisak.WriteLine("\t}");

                        DodajIloscLinii(6);
                    }

                }

                // Runs for every row of the document, not only the first. The due date is the
                // later of TerminPlatnosci and DataDokumentu: a payment term earlier than the
                // document date is replaced by the document date.
                if (WalkaZNullami.Bool2Bool(aktwiersz["CzyRozrachunek"]))
                {
                    // je¿eli jest chocia¿ jeden czêsciowy rozrachunek
                    Termin = WalkaZNullami.DateTime2DateTime(aktwiersz["TerminPlatnosci"]);
                    if (Termin >= WalkaZNullami.DateTime2DateTime(aktwiersz["DataDokumentu"]))
                        TNaT = Termin;
                    else
                        TNaT = WalkaZNullami.DateTime2DateTime(aktwiersz["DataDokumentu"]);
                    // KwotaTranz keeps the largest Kwota among the document's settlement rows, and
                    // Forma keeps the last row's FPLNazwa.
                    if (WalkaZNullami.Decimal2Decimal(aktwiersz["Kwota"]) > KwotaTranz)
                        KwotaTranz = WalkaZNullami.Decimal2Decimal(aktwiersz["Kwota"]);

                    Forma = NormalizujTekst(aktwiersz["FPLNazwa"]);
                }

                // When the "SymfDataFV" semaphore equals "1", the row's OpisSymfonia is used.
                // Otherwise the description is MAGNazwa and SSPNazwa joined by a space.
                string Opis = Semafory._WartoscSemafora("SymfDataFV") == "1" ? NormalizujTekst(aktwiersz["OpisSymfonia"]) : NormalizujTekst(aktwiersz["MAGNazwa"]) + " " +
                        NormalizujTekst(aktwiersz["SSPNazwa"]);

                // Each ledger row becomes one Zapis block of 11 counted lines inside the current
                // Dokument.
                Pisak.WriteLine("\tZapis{");
                Pisak.WriteLine("\t\tstrona =" + (WalkaZNullami.Bool2Bool(aktwiersz["CzyPoStronieWN"]) == true ? "WN" : "MA"));
                Pisak.WriteLine("\t\tkwota =" + SqlKonw.Dec(WalkaZNullami.Decimal2Decimal(aktwiersz["Kwota"])));
                Pisak.WriteLine("\t\tkonto =" + NormalizujTekst(aktwiersz["Konto"]));
                Pisak.WriteLine("\t\tIdDlaRozliczen =" + WalkaZNullami.Int2Int(aktwiersz["IDRozrachunku"]));
                Pisak.WriteLine("\t\topis =" + Opis);
                Pisak.WriteLine("\t\tNumerDok =" + NormalizujTekst(aktwiersz["PelnyNrDokumentu"]));
                Pisak.WriteLine("\t\tpozycja = " + WalkaZNullami.Int2Int(aktwiersz["Pozycja"]).ToString().Trim());
                Pisak.WriteLine("\t\tTypRozb = " + WalkaZNullami.Int2Int(aktwiersz["TypRozb"]).ToString().Trim());
                Pisak.WriteLine("\t\tZapisRownolegly =" + WalkaZNullami.Int2Int(aktwiersz["CzyKsiegowanieRownolegle"]).ToString().Trim());
                Pisak.WriteLine("\t}");

                DodajIloscLinii(11);
            }

            // zapisanie VAT i rozrachunków poprzednio exportowanego ksiêgowania
            if (Pierwszy_raz == false)
            {
                ZapisRejestruVAT(Prev_XT_ID, DaneSymfonia.Tables[3]);
                ZapisRozrachunek(TNaT, KwotaTranz, Forma, TNaT);

                Pisak.WriteLine("}");
            }
            // Closes the final file. Files closed earlier were closed inside OtworzNowyPlik.
            Pisak.Close();

            return true;
        }
    }
}
