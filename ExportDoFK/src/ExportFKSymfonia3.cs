/*
 * Writes accounting data as Symfonia text import files. PobierzDane fills DaneSymfonia from the
 * database, and ZapiszWyniki then reads its tables in order: table 0 gives contractors, table 1
 * warehouses, table 2 posting rows grouped by document id, and table 3 VAT register rows matched
 * to each document. Output is split across numbered files. OtworzNowyPlik closes the current
 * writer, opens the next file and writes the header, which resets IloscLinii. That counter is
 * compared with MaksymalnaIloscLiniiSymfonia after each contractor, warehouse and finished
 * document, so PobierzDane must succeed before ZapiszWyniki runs.
 */
using System;
using System.Text;
using System.Data;
using System.IO;
using Narzedzia;

namespace ExportDoFK
{
    public class ExportFKSymfonia3 : ExportFKAbstrakcyjna
    {
        /// <summary>
        /// Default ABC value for a Rejestr block, used when the row's OPISVAT is blank; subclasses
        /// override it.
        /// </summary>
        protected virtual string ABC
        {
            get { return "1"; }
        }

        /// <summary>
        /// Line limit per file when the "SymfoniaOgraniczona" semaphore is empty.
        /// </summary>
        private const int STALEILOSCLINII = 120000;

        /// <summary>
        /// Computed on first read and cached in m_iloscLinii. A non-empty "SymfoniaOgraniczona"
        /// semaphore gives 3800, otherwise 120000; once cached, the semaphore is not read again.
        /// </summary>
        protected virtual int MaksymalnaIloscLiniiSymfonia
        {
            get
            {
                if (m_iloscLinii <= 0)
                {
                    if (Semafory._WartoscSemafora("SymfoniaOgraniczona").Length > 0)
                    {
                        m_iloscLinii = 3800;
                    }
                    else
                    {
                        m_iloscLinii = STALEILOSCLINII;
                    }
                }
                return m_iloscLinii;
            }
        }

        /// <summary>
        /// Zero or less means the limit has not been computed yet.
        /// </summary>
        private int m_iloscLinii=0;
        public ExportFKSymfonia3() { }

        /// <summary>
        /// Target path given to ZapiszWyniki; OtworzNowyPlik derives each numbered file name from
        /// it.
        /// </summary>
        protected string NazwaSciezki="";
        /// <summary>
        /// Current output writer, replaced each time OtworzNowyPlik succeeds.
        /// </summary>
        protected System.IO.StreamWriter Pisak;
        protected DataSet DaneSymfonia = new DataSet();
        /// <summary>
        /// Counts file openings on this instance and is never reset, so a second ZapiszWyniki call
        /// keeps numbering from where the first stopped.
        /// </summary>
        private int NumerPliku = 0;
        /// <summary>
        /// Lines written to the current file, as counted by the writers; the header resets it per
        /// file.
        /// </summary>
        protected int IloscLinii = 0;

        /// <summary>
        /// Pobiera dane z bazy danych wymagane wyniki
        /// </summary>
        /// <param name="Magazyny">Lista wybranych magazynow rozdzielona przecinkami</param>
        /// <param name="Kasy">Lista wybranych kas rozdzielona przecinkami</param>
        /// <param name="Dokumenty">Lista wybranych rodzajow dokumentow rozdzielona przecinkami</param>
        /// <param name="Daty">Przedzial czasu</param>
        /// <param name="CzyWszystkie">true jesli maja byc wybrane wszystkie</param>
        public override bool PobierzDane(string Magazyny, string Kasy, string Dokumenty, string Daty, bool CzyWszystkie, string DodatkowyParametr)
        {
            // Succeeds only when a DataSet comes back with at least two tables.
            bool Wynik = false;
            DaneSymfonia = SQLDostep.SqlKomendy.PobranieDanychFKSymfonia(POlaczenie, Magazyny, Kasy, Dokumenty, Daty, CzyWszystkie);
            if (DaneSymfonia != null)
            {
                if (DaneSymfonia.Tables.Count > 1)
                {
                    Wynik = true;
                }
            }
            return Wynik;
        }

        /// <summary>
        /// Uzyskanie daty w formacie dla Symfonii
        /// </summary>
        private string KonwersjaDatySymfonia(object Weszlo)
        {
            DateTime dt = WalkaZNullami.DateTime2DateTime(Weszlo);
            // Four-digit year, two-digit month and two-digit day, separated by hyphens.
            return dt.ToString("yyyy-MM-dd");
        }

        private void DodajIloscLinii(int DodawanaIlosc)
        {
            IloscLinii = IloscLinii + DodawanaIlosc;
        }

        /// <summary>
        /// Otwarcie nowego pliku dodanie numeru do nazwy
        /// </summary>
        private bool OtworzNowyPlik()
        {
            // Incremented before use, so the first file gets 1. It also advances when opening then
            // fails.
            NumerPliku++;
            string Sciezka = NazwaSciezki.Trim();
            // With a blank path an error is shown and false is returned before any writer is
            // touched.
            if (Sciezka.Length == 0)
            {
                Kontrolki.MBox.PokazKomunikatBledu(Napisy.Napis("Brak określenia katalogu exportu"));
                return false;
            }
            // A path ending in the directory separator gets the default file name appended.
            if (Sciezka.Substring(Sciezka.Length - 1) == Convert.ToString(Path.DirectorySeparatorChar))
            {
                Sciezka = Sciezka + "ExportSymfonia.txt";
            }
            // The number goes before the last four characters, taken as the extension: the second
            // call on "ExportSymfonia.txt" yields "ExportSymfonia2.txt".
            Sciezka = Sciezka.Substring(0, Sciezka.Length - 4) +
                NumerPliku.ToString().Trim() + Sciezka.Substring(Sciezka.Length - 4, 4);

            // The previous file is closed first, and errors on close are swallowed so that the
            // next file can still be opened.
            if (Pisak != null)
            {
                try { Pisak.Close(); }
                catch { }
            }
            try
            {
                // Overwrites any existing file and writes in the system default encoding.
                Pisak = new System.IO.StreamWriter(Sciezka, false, System.Text.Encoding.Default);
            }
            catch (Exception e)
            {
                Kontrolki.MBox.PokazKomunikatBledu(e.Message);
                return false;
            }
            // Every file starts with the header, and WpiszNaglowek sets IloscLinii for the new
            // file.
            WpiszNaglowek();

            return true;
        }

        /// <summary>
        /// Zwraca stawke bez znaku %
        /// </summary>
        private string StawkaSymfonia(object Weszlo)
        {
            // Convert.ToInt32 rounds to the nearest integer, with halves going to even: 23.00
            // gives "23", 22.5 gives "22".
            decimal ddd = WalkaZNullami.Decimal2Decimal(Weszlo);
            int dd = Convert.ToInt32(ddd);
            return dd.ToString().Trim();
        }

        private void ZapisRozrachunek(DateTime Data,decimal Kwota,string FormaPlatnosci,DateTime DataWpl)
        {
            // Dates before 2010 write nothing. ZapiszWyniki passes a date 1000 years in the past
            // when a document had no settlement rows, so such documents get no Transakcja block.
            if (Data.Year < 2010) return;

            Pisak.WriteLine("	Transakcja{");
            Pisak.WriteLine("	IdDlaRozliczen =-1");
            Pisak.WriteLine("	termin =" + KonwersjaDatySymfonia(Data));
            Pisak.WriteLine("    forma =" + FormaPlatnosci.Trim());
            Pisak.WriteLine("    datawpl =" + KonwersjaDatySymfonia(DataWpl));
            Pisak.WriteLine("	}");
            DodajIloscLinii(6);
        }

        /// <summary>
        /// Zapisuje Rejestr Vat
        /// </summary>
        private void ZapisRejestruVAT(long IDDokumentu, DataTable Tabela)
        {
            string _abc = "";
            // Scans the whole table for each document. Every row whose id matches writes one
            // Rejestr block, and no match writes nothing.
            foreach (DataRow w in Tabela.Rows)
            {
                if (WalkaZNullami.Long2Long(w["UnikalnyIdentyfikator"]) == IDDokumentu)
                {
                    // A non-blank OPISVAT on the row overrides the ABC property.
                    _abc = NormalizujTekst(w["OPISVAT"]).Trim();
                    Pisak.WriteLine("	Rejestr{");
                    Pisak.WriteLine("		Skrot =" + NormalizujTekst(w["Rejestr"]));
                    Pisak.WriteLine("		Nazwa =" + NormalizujTekst(w["Rejestr"]));
                    Pisak.WriteLine("		Rodzaj =1");
                    Pisak.WriteLine("		ABC =" + (_abc.Length > 0 ? _abc : ABC));
                    Pisak.WriteLine("		Naliczony =" + WalkaZNullami.Byte2Byte(w["CzyZakupu"]).ToString().Trim());
                    Pisak.WriteLine("		datarej =" + KonwersjaDatySymfonia(w["DataRej"]));
                    Pisak.WriteLine("		okres =" + KonwersjaDatySymfonia(w["Okres"]));
                    Pisak.WriteLine("		brutto =" + SqlKonw.Dec(WalkaZNullami.Decimal2Decimal(w["Brutto"])));
                    Pisak.WriteLine("		netto =" + SqlKonw.Dec(WalkaZNullami.Decimal2Decimal(w["Netto"])));
                    Pisak.WriteLine("		vat =" + SqlKonw.Dec(WalkaZNullami.Decimal2Decimal(w["VAT"])));
                    // Exempt rows write -1 instead of the rate.
                    Pisak.WriteLine("		stawka =" + (WalkaZNullami.Bool2Bool(w["czyZwolniona"]) ? "-1" : StawkaSymfonia(w["ProcentVAT"])));
                    Pisak.WriteLine("		sumanetto =" + SqlKonw.Dec(WalkaZNullami.Decimal2Decimal(w["Netto"])));
                    Pisak.WriteLine("		sumavat =" + SqlKonw.Dec(WalkaZNullami.Decimal2Decimal(w["VAT"])));
                    // The konto line appears only when the table has that column, and it is
                    // counted separately.
                    if (Tabela.Columns.Contains("konto"))
                    {
                        Pisak.WriteLine("		konto =" + WalkaZNullami.String2String(w["konto"]));
                        DodajIloscLinii(1);
                    }
                    Pisak.WriteLine("	}");
                    // Opening line, 13 fields and closing brace make 15.
                    DodajIloscLinii(15);
                }
            }
        }

        /// <summary>
        /// Writes an INFO block and then the company's own contractor block. Its fixed id is reused
        /// as the seller id for documents of kind 21 in ZapiszWyniki.
        /// </summary>
        protected virtual void WpiszNaglowek()
        {
            Pisak.WriteLine("INFO{");
            Pisak.WriteLine("	Nazwa programu =S4H v." + DaneStale.WersjaProgramu);
            Pisak.WriteLine("	Wersja_programu =9");
            Pisak.WriteLine("	wersja szablonu =3.1");
            Pisak.WriteLine("	Kontrahent{");
            Pisak.WriteLine("		id =-1199895893");
            Pisak.WriteLine("		kod =" + Parametry.MiejsceWystawianiaFaktur);
            Pisak.WriteLine("		nazwa =" + Parametry.FirmaNazwa1);
            Pisak.WriteLine("		}");
            Pisak.WriteLine("}");
            Pisak.WriteLine("Kontrahent{");
            Pisak.WriteLine("	id =-1199895893");
            Pisak.WriteLine("	flag =0");
            Pisak.WriteLine("	subtyp =0");
            Pisak.WriteLine("	kod =" + Parametry.LOK_Skrot);
            Pisak.WriteLine("	nazwa =" + Parametry.FirmaNazwa1);
            Pisak.WriteLine("	miejscowosc =" + Parametry.FirmaMiejscowosc);
            Pisak.WriteLine("	ulica =" + Parametry.FirmaAdres);
            Pisak.WriteLine("	dom = 0");
            Pisak.WriteLine("	lokal = 0");
            Pisak.WriteLine("	kodpocz =" + Parametry.FirmaKodPocztowy);
            Pisak.WriteLine("	nip =" + Parametry.FirmaNIP);
            Pisak.WriteLine("	regon =");
            Pisak.WriteLine("	krajKod =PL");
            Pisak.WriteLine("	krajNazwa = Polska");
            Pisak.WriteLine("	aktywny =1");
            Pisak.WriteLine("	NazwaRodzaju =Kontrahenci");
            Pisak.WriteLine("	NazwaKatalogu =\\@Kontrahenci");
            Pisak.WriteLine("}");
            // Assigned rather than added, because the header is always the first content of a new
            // file: 10 INFO lines plus 19 contractor lines.
            IloscLinii = 29; 
        }

        /// <summary>
        /// Zapisz wyniki w formacie Symfonii
        /// </summary>
        /// <param name="Sciezka">Sciezka i nazwa pliku gdzie zostanie zapisany wynik</param>
        public override bool ZapiszWyniki(string Sciezka)
        {
            // Stored before opening, because OtworzNowyPlik reads the path from this field.
            NazwaSciezki = Sciezka;
            if (!OtworzNowyPlik()) { return false; }
            long IDAktualnego = 0;
            byte rd = 0;
            string opisdokumentu = "";
            int IDKontrahenta = 0;
            bool EtoPierwszy = true;
            // Sentinel date below the 2010 cutoff in ZapisRozrachunek; it marks a document without
            // settlement rows.
            DateTime DataP = DateTime.Today.AddYears(-1000);
            DateTime DataD = DateTime.Today;
            string sForma = string.Empty; decimal dKwota = 0;
            // Each contractor produces a 19-line block.
            foreach (DataRow w in DaneSymfonia.Tables[0].Rows) //*******************************************KONTRAHENCI
            {
                Pisak.WriteLine("Kontrahent{");
                Pisak.WriteLine("	id =" + NormalizujTekst(w["KON_ID"]));
                Pisak.WriteLine("	flag =0");
                Pisak.WriteLine("	subtyp =0");
                Pisak.WriteLine("	kod =" + NormalizujTekst(w["KON_ID"]));
                Pisak.WriteLine("	nazwa =" + NormalizujTekst(w["KON_Nazwa"]));
                Pisak.WriteLine("	miejscowosc =" + NormalizujTekst(w["KON_Miasto"]));
                Pisak.WriteLine("	ulica =" + NormalizujTekst(w["KON_Ulica"]));
                Pisak.WriteLine("	dom = 0");
                Pisak.WriteLine("	lokal = 0");
                Pisak.WriteLine("	kodpocz =" + NormalizujTekst(w["KON_KodPocztowy"]));
                Pisak.WriteLine("	nip =" + NormalizujTekst(w["KON_NIP"]));
                Pisak.WriteLine("	regon =");
                Pisak.WriteLine("	krajKod =PL");
                Pisak.WriteLine("	krajNazwa = Polska");
                Pisak.WriteLine("	aktywny =1");
                Pisak.WriteLine("	NazwaRodzaju =Kontrahenci");
                Pisak.WriteLine("	NazwaKatalogu =\\@Kontrahenci");
                Pisak.WriteLine("}");   
                DodajIloscLinii(19); 
                // The check runs after a whole block, so a file may go past the limit by one block
                // but never splits one.
                if (IloscLinii > MaksymalnaIloscLiniiSymfonia)
                {
                    if (!OtworzNowyPlik()) { return false; }
                }
            }
            // Each warehouse produces a 4-line block, checked against the limit in the same way.
            foreach (DataRow w in DaneSymfonia.Tables[1].Rows) //************************************MAGAZYNY
            {
                Pisak.WriteLine("Magazyn{");
                Pisak.WriteLine("	kod =" + WalkaZNullami.Int2Int(w["MAG_ID"]).ToString().Trim());
                Pisak.WriteLine("	nazwa =" + NormalizujTekst(w["MAG_Nazwa"]).Trim());
                Pisak.WriteLine("}");
                DodajIloscLinii(4); 
                if (IloscLinii > MaksymalnaIloscLiniiSymfonia)
                {
                    if (!OtworzNowyPlik()) { return false; }
                }
            }
            // Rows must arrive grouped by UnikalnyIdentyfikator. A change of id closes the
            // previous document and opens a new Dokument, and every row adds one Zapis to the open
            // document.
            foreach (DataRow w in DaneSymfonia.Tables[2].Rows)
            {
                if (WalkaZNullami.Long2Long(w["UnikalnyIdentyfikator"]) != IDAktualnego)
                {
                    if (!EtoPierwszy)
                    {
                        // The previous document is finished (VAT registers, settlement, closing
                        // brace) before the limit check, so a document never spans two files.
                        ZapisRejestruVAT(IDAktualnego, DaneSymfonia.Tables[3]);
                        // The chosen date serves as both the due date and the payment date.
                        ZapisRozrachunek(DataP, dKwota, sForma, DataP);
                        Pisak.WriteLine("}"); 
                        if (IloscLinii > MaksymalnaIloscLiniiSymfonia)
                        {
                            if (!OtworzNowyPlik()) { return false; }
                        }
                    }
                    // Per-document settlement accumulators restart for the new document.
                    sForma = string.Empty; dKwota = 0;
                    DataP = DateTime.Today.AddYears(-1000);
                    IDAktualnego = WalkaZNullami.Long2Long(w["UnikalnyIdentyfikator"]);
                    EtoPierwszy = false;
                    //*******GLOWA DOKUMENTU**************
                    rd = WalkaZNullami.Byte2Byte(w["DORID"]);
                    Pisak.WriteLine("Dokument{");
                    Pisak.WriteLine("	anulowany =0");
                    // Kind 200 or 202 is a purchase; 201, 203, 21, 25 or 23 a sale; 101 to 112
                    // cash; anything else warehouse. For example, 105 is cash and 113 is
                    // warehouse.
                    Pisak.WriteLine("	rodzaj_dok =" + (rd == 200 || rd == 202 ? "zakupu" : 
                        (rd == 201 || rd == 203 || rd == 21 || rd == 25 || rd == 23) ? "sprzedaży" : 
                        (rd > 100 && rd < 113) ? "kasowy" : "magazynowy"));
                    Pisak.WriteLine("	id =" + (WalkaZNullami.Long2Long(w["UnikalnyIdentyfikator"])).ToString().Trim());
                    // These amounts are formatted by decimal.ToString under the current culture,
                    // not through SqlKonw.Dec as the Zapis amounts are.
                    Pisak.WriteLine("	kwota =" + WalkaZNullami.Decimal2Decimal(w["KwotaDokumentu"]));
                    Pisak.WriteLine("	dozaplaty =" + WalkaZNullami.Decimal2Decimal(w["KwotaDokumentu"]));
                    Pisak.WriteLine("	rozrachunek =" + WalkaZNullami.Decimal2Decimal(w["KwotaDokumentu"]));
                    Pisak.WriteLine("	obsluguj jak =" + NormalizujTekst(w["KodDokumentu"]));
                    Pisak.WriteLine("	symbol FK =" + NormalizujTekst(w["KodDokumentu"]));
                    DodajIloscLinii(9); 
                    // Cash documents, kinds 101 to 112, add the cash account and zero opening and
                    // closing balances.
                    if (rd > 100 && rd < 113)
                    {
                        Pisak.WriteLine("	KontoKasy =" + NormalizujTekst(w["KontoKasy"]));
                        Pisak.WriteLine("	SaldoPRK=0");
                        Pisak.WriteLine("	SaldoZRK=0");
                        DodajIloscLinii(3);
                    }
                    // Correction kinds 202 and 203 add the corrected document's name and date.
                    if (rd == 203 || rd == 202)
                    {
                        Pisak.WriteLine("	NazwaKor =" + NormalizujTekst(w["OpisDokumentuKorygowanego"]));
                        Pisak.WriteLine("	DataKor =" + KonwersjaDatySymfonia(w["DataKor"]));
                    }
                    Pisak.WriteLine("	data =" + KonwersjaDatySymfonia(w["DataDokumentu"]));
                    Pisak.WriteLine("	datasp =" + KonwersjaDatySymfonia(w["DataSprzedazy"]));
                    opisdokumentu = NormalizujTekst(w["OpisSymfonia"]);
                    Pisak.WriteLine("	opis =" + opisdokumentu);
                    Pisak.WriteLine("	opis fk=" + opisdokumentu );
                    Pisak.WriteLine("	datarej =" + KonwersjaDatySymfonia(w["DataWplywu"]));
                    // Purchase kinds repeat DataWplywu as the payment date.
                    if (rd == 200 || rd == 202)
                    {
                        Pisak.WriteLine("	Datawpl =" + KonwersjaDatySymfonia(w["DataWplywu"]));
                    }
                    Pisak.WriteLine("	FK nazwa =" + NormalizujTekst(w["PelnyNrDokumentu"]));
                    Pisak.WriteLine("	kod =" + NormalizujTekst(w["PelnyNrDokumentu"]));
                    Pisak.WriteLine("	naliczenie_VAT = 0");  
                    IDKontrahenta = WalkaZNullami.Int2Int(w["KONID"]);
                    DodajIloscLinii(8);
                    //dane kontrahenta
                    if (rd != 21 && IDKontrahenta > 0) 
                    {
                        // Kinds 1, 2, 200 and 202 give the contractor as seller, and other kinds
                        // as buyer. The block is skipped for kind 21 or when the contractor id is
                        // not positive.
                        Pisak.WriteLine("   " + (rd == 1 || rd == 2 || rd == 200 || rd == 202 ? "Dane sprzedawcy{" : "Dane nabywcy{"));
                        Pisak.WriteLine("		khid =" + IDKontrahenta.ToString().Trim());
                        Pisak.WriteLine("		fk_ident =" + IDKontrahenta.ToString().Trim());
                        Pisak.WriteLine("		khnip =" + NormalizujTekst(w["KONNIP"]));
                        Pisak.WriteLine("		jpk_v7 =" + NormalizujTekst(w["GTU"]));
                        Pisak.WriteLine("	}");
                        DodajIloscLinii(6); 
                    }
                    if (rd == 21)
                    {
                        // Kind 21 names the own company as seller, using the header's fixed id and
                        // the company NIP.
                        Pisak.WriteLine("       Dane sprzedawcy{");
                        Pisak.WriteLine("		khid = -1199895893");
                        Pisak.WriteLine("		fk_ident = -1199895893");
                        Pisak.WriteLine("		khnip =" + Parametry.FirmaNIP.Trim());
                        Pisak.WriteLine("		jpk_v7 =" + NormalizujTekst(w["GTU"]));
                        Pisak.WriteLine("	}");
                        DodajIloscLinii(6); 
                    }  
                }
                // Across a document's settlement rows, the date is the later of due date and
                // document date (an earlier due date yields the document date). The amount keeps
                // the largest value seen, and the form keeps the last row's value.
                if (WalkaZNullami.Bool2Bool(w["CzyRozrachunek"]) == true)
                {
                    DataD = WalkaZNullami.DateTime2DateTime(w["TerminPlatnosci"]);
                    DataP = (DataD >= WalkaZNullami.DateTime2DateTime(w["DataDokumentu"])) ? DataD : WalkaZNullami.DateTime2DateTime(w["DataDokumentu"]);
                    if (WalkaZNullami.Decimal2Decimal(w["Kwota"]) > dKwota)
                    {
                        dKwota = WalkaZNullami.Decimal2Decimal(w["Kwota"]);
                    }
                    sForma = NormalizujTekst(w["FPLNazwa"]);
                }
                
                //******GLOWA ZAPISU
                string _opiszapisu = string.Empty;
                // The "SymfDataFV" semaphore picks the posting description: "1" uses OpisSymfonia,
                // "2" uses OpisZDekretacji, and anything else uses warehouse name, a space, then
                // SSPNazwa.
                switch (Semafory._WartoscSemafora("SymfDataFV").Trim())
                {
                    case "1":  _opiszapisu = NormalizujTekst(w["OpisSymfonia"]); break;
                    case "2": _opiszapisu = NormalizujTekst(w["OpisZDekretacji"]); break;
                    default: _opiszapisu = NormalizujTekst(w["MAGNazwa"]) + " " + NormalizujTekst(w["SSPNazwa"]); break;
                }
				Pisak.WriteLine("	Zapis{");
                // A true CzyPoStronieWN posts to the debit side (WN), otherwise to the credit side
                // (MA).
                Pisak.WriteLine("		strona =" + (WalkaZNullami.Bool2Bool(w["CzyPoStronieWN"])?"WN":"MA"));
                Pisak.WriteLine("		kwota =" + SqlKonw.Dec(WalkaZNullami.Decimal2Decimal(w["Kwota"])));
                Pisak.WriteLine("		konto =" + NormalizujTekst(w["Konto"]));
                Pisak.WriteLine("		IdDlaRozliczen =" + WalkaZNullami.Int2Int(w["IDRozrachunku"]));
                Pisak.WriteLine("		opis =" + _opiszapisu);
                Pisak.WriteLine("		NumerDok =" + NormalizujTekst(w["PelnyNrDokumentu"]));
                Pisak.WriteLine("		pozycja = " + WalkaZNullami.Int2Int(w["Pozycja"]).ToString().Trim());
                Pisak.WriteLine("		TypRozb = " + WalkaZNullami.Int2Int(w["TypRozb"]).ToString().Trim());
                Pisak.WriteLine("		ZapisRownolegly =" + WalkaZNullami.Int2Int(w["CzyKsiegowanieRownolegle"]).ToString().Trim());
				Pisak.WriteLine("	}");
                // No limit check follows a Zapis; files split only between documents.
                DodajIloscLinii(11);
            }
            // Closes the last document. With no document rows no block was opened, so none is
            // closed.
            if (!EtoPierwszy)
            {
                ZapisRejestruVAT(IDAktualnego, DaneSymfonia.Tables[3]);
                ZapisRozrachunek(DataP, dKwota, sForma, DataP);
                Pisak.WriteLine("}");
            }
            // The last file gets no limit check; the writer is closed here whatever its size.
            Pisak.Close();
            return true;
        }
    }
}
