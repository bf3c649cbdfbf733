/*
 * Exports accounting data from the database into files for an external bookkeeping system, in one
 * of two layouts. ExportFKSymfoniaStart20 loads a data set of four tables in PobierzDane. Its
 * ZapiszWyniki then writes contractors, warehouses and documents as nested brace-delimited text
 * blocks, moving on to a new numbered file once a running line count passes a limit. Both methods
 * share the DaneSymfonia data set and the writer Pisak, so PobierzDane has to run before
 * ZapiszWyniki. ExportFKBDF uses the same load-then-save order but writes a single XML file with
 * one element per row of its first table.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;

namespace ExportDoFK
{
    /// <summary>
    /// Text exporter whose output state lives in instance fields: the writer, the file number, the
    /// line count and the VAT flags. NumerPliku is never reset, so a second ZapiszWyniki on the
    /// same instance continues the file numbering where the first stopped.
    /// </summary>
    public class ExportFKSymfoniaStart20 : ExportFKAbstrakcyjna
    {
        /// <summary>
        /// Cache for the line limit; zero means it has not been computed yet.
        /// </summary>
        private int m_iloscLinii = 0;

        /// <summary>
        /// Fallback for the ABC field of a register block, used when the row's OPISVAT is blank; a
        /// subclass can override it to supply another value.
        /// </summary>
        protected virtual string ABC
        {
            get
            {
                return "1";
            }
        }

        /// <summary>
        /// Line count after which ZapiszWyniki starts a new file. It is computed on the first read
        /// and cached in m_iloscLinii. Any non-empty value for the setting named in the call
        /// selects 3800, otherwise 120000. The check runs only between whole blocks, so a file can
        /// exceed the limit by the size of the last block written.
        /// </summary>
        protected virtual int MaksymalnaIloscLiniiSymfonia
        {
            get
            {
                if (m_iloscLinii <= 0)
                {
                    if (Narzedzia.Semafory._WartoscSemafora("SymfoniaOgraniczona").Length > 0)
                    {
                        m_iloscLinii = 3800;
                    }
                    else
                    {
                        m_iloscLinii = 120000;//120 000 -- w zaleznosci od ilosci rekordow
                    }
                }
                return m_iloscLinii;
            }
        }

        /// <summary>
        /// Loads the data set over the inherited connection and reports success when it holds at
        /// least two tables. The filter arguments are passed through unchanged, and ZapiszWyniki
        /// later reads tables 0 to 3 of the result.
        /// </summary>
        public override bool PobierzDane(string Magazyny, string Kasy, string Dokumenty, string Daty
            , bool CzyWszystkie, string DodatkowyParametr)
        {
            bool wynik = false;

            DaneSymfonia = SQLDostep.SqlKomendy.PobranieDanychFKSymfonia(POlaczenie,Magazyny, Kasy, Dokumenty, Daty, CzyWszystkie);
            if (DaneSymfonia != null && DaneSymfonia.Tables.Count > 1)
            {
                wynik = true;
            }

            return wynik;
        }

        /// <summary>
        /// Writer for the file currently being filled; OtworzNowyPlik closes it and replaces it at
        /// each split.
        /// </summary>
        protected System.IO.StreamWriter Pisak;

        /// <summary>
        /// Target path set by ZapiszWyniki; a trailing backslash marks it as a directory.
        /// </summary>
        protected string NazwaSciezki = "";

        public ExportFKSymfoniaStart20()
        {
        }
        
        /// <summary>
        /// Tables by index: 0 holds contractors, 1 warehouses, 2 document posting rows, and 3 VAT
        /// register rows keyed by UnikalnyIdentyfikator.
        /// </summary>
        protected DataSet DaneSymfonia = new DataSet();
        
        //jedynie data
        private string KonwersjaDatySymfonia(object Weszlo)
        {
            DateTime Data = Narzedzia.WalkaZNullami.DateTime2DateTime(Weszlo);

            return Data.ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// Incremented before each file is opened, so the first file gets suffix 1.
        /// </summary>
        private int NumerPliku = 0;
        /// <summary>
        /// Running line count of the current file; WpiszNaglowek resets it for each new file, and
        /// each block adds its own size.
        /// </summary>
        protected int IloscLinii = 0;
        /// <summary>
        /// Value 0 or 1, written as the Naliczony field of register blocks, one for purchase
        /// documents and one for all others; ZapiszWyniki sets them from settings before writing.
        /// </summary>
        private int iNaliczonyZakup=0, iNaliczonySprzedaz=0;

        private void DodajIloscLinii(int DodawanaIlosc)
        {
            IloscLinii += DodawanaIlosc;
        }

        /// <summary>
        /// Opens the next numbered output file and writes its header. When the path is empty or the
        /// file can't be created, it shows an error and returns false, and every caller then aborts
        /// the export. The number is inserted before the last four characters, which are taken as
        /// the extension: "out.txt" gives "out1.txt", then "out2.txt". The path must therefore be
        /// at least four characters long.
        /// </summary>
        private bool OtworzNowyPlik()
        {
            NumerPliku++;
            string Sciezka = NazwaSciezki.Trim();
            if (Sciezka.Length == 0)
            {
                Kontrolki.MBox.PokazKomunikatBledu(Narzedzia.Napisy.Napis("Brak określenia katalogu exportu"));
                return false;
            }
            // A directory path gets the default file name appended, and that name then receives
            // the number.
            if (Sciezka.Substring(Sciezka.Length - 1) == @"\")
            {
                Sciezka += "ExportSymfonia.txt";
            }
            Sciezka = Sciezka.Substring(0, Sciezka.Length - 4) + NumerPliku.ToString().Trim() + Sciezka.Substring(Sciezka.Length - 4, 4);

            // Errors from closing the old writer are ignored, so the switch to the next file still
            // goes ahead.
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
                // With append set to false, an existing file of the same name is overwritten; text
                // is written in the platform's default encoding.
                Pisak = new System.IO.StreamWriter(Sciezka, false, Encoding.Default);
            }
            catch (Exception err)
            {
                Kontrolki.MBox.PokazKomunikatBledu(err.Message);
                return false;
            }

            // Every file starts with the same header, and writing it also resets IloscLinii for
            // the new file.
            WpiszNaglowek();
            return true;
        }

        /// <summary>
        /// Convert.ToInt32 on a decimal rounds to the nearest integer, with ties going to the even
        /// value, so 23.00 gives "23" and 8.5 gives "8".
        /// </summary>
        private string StawkaSymfonia(object Weszlo)
        {
            // 0.22
            return Convert.ToInt32(Narzedzia.WalkaZNullami.Decimal2Decimal(Weszlo)).ToString().Trim();
        }

        /// <summary>
        /// Writes the settlement block that closes a document. When a document had no settlement
        /// row, callers pass a sentinel date a thousand years back. The year check turns that
        /// sentinel into no block at all, and it also drops real dates before 2010.
        /// </summary>
        private void ZapisRozrachunek(DateTime Data, decimal Kwota,string FormaPlatnosci,DateTime DataWpl)
        {
            if (Data.Year < 2010)
            {
                return;
            }

            Pisak.WriteLine("	Transakcja{");
            Pisak.WriteLine("	IdDlaRozliczen =-1");
            Pisak.WriteLine("	termin =" + KonwersjaDatySymfonia(Data));

            Pisak.WriteLine("    forma =" + FormaPlatnosci.Trim());
            Pisak.WriteLine("    datawpl =" + KonwersjaDatySymfonia(DataWpl));
            
            Pisak.WriteLine("	}");
            DodajIloscLinii(6);
        }


        /// <summary>
        /// Writes one Rejestr block for each row of Tabela whose UnikalnyIdentyfikator equals
        /// IDDokumentu, so a document can get zero, one or several blocks. The whole table is
        /// scanned for every document. A byRodzajDokumentu of 200 or 202 selects the purchase
        /// Naliczony flag; any other value selects the sales flag.
        /// </summary>
        private void ZapisRejestruVAT(long IDDokumentu, DataTable Tabela,byte byRodzajDokumentu)
        {
            string OpisRejestru = "";
            foreach (DataRow Wiersz in Tabela.Rows)
            {
                if (Narzedzia.WalkaZNullami.Long2Long(Wiersz["UnikalnyIdentyfikator"]) == IDDokumentu)
                {
                    OpisRejestru = this.NormalizujTekst(Wiersz["OPISVAT"]).Trim();
                    Pisak.WriteLine("	Rejestr{");
                    Pisak.WriteLine("		Skrot =" + this.NormalizujTekst(Wiersz["Rejestr"]));
                    Pisak.WriteLine("		Nazwa =" + this.NormalizujTekst(Wiersz["Rejestr"]));

                    Pisak.WriteLine("		Rodzaj =1");

                    // A non-blank OPISVAT overrides the class's ABC default.
                    Pisak.WriteLine("		ABC =" + (OpisRejestru.Length > 0 ? OpisRejestru : this.ABC));
                    //2013.01.13 - rejestry naliczania z definicji, a nie wg istnienia naliczenia na dokumencie - w starym FK wyrownywalo to do 0

                    if (byRodzajDokumentu == 200 || byRodzajDokumentu == 202)
                    {
                        Pisak.WriteLine("		Naliczony = "+Narzedzia.SqlKonw.Int(iNaliczonyZakup));
                    }
                    else
                    {
                        Pisak.WriteLine("		Naliczony = " + Narzedzia.SqlKonw.Int(iNaliczonySprzedaz));
                    }
                    
                    Pisak.WriteLine("		datarej =" + this.KonwersjaDatySymfonia(Wiersz["DataRej"]));
                    Pisak.WriteLine("		okres =" + this.KonwersjaDatySymfonia(Wiersz["Okres"]));
                    Pisak.WriteLine("		brutto =" + Narzedzia.SqlKonw.Dec(Narzedzia.WalkaZNullami.Decimal2Decimal(Wiersz["Brutto"])));
                    Pisak.WriteLine("		netto =" + Narzedzia.SqlKonw.Dec(Narzedzia.WalkaZNullami.Decimal2Decimal(Wiersz["Netto"])));
                    Pisak.WriteLine("		vat =" + Narzedzia.SqlKonw.Dec(Narzedzia.WalkaZNullami.Decimal2Decimal(Wiersz["VAT"])));
                    // Rows marked as exempt get rate -1 instead of their percentage.
                    Pisak.WriteLine("		stawka =" + (Narzedzia.WalkaZNullami.Bool2Bool(Wiersz["czyZwolniona"]) ? "-1" : this.StawkaSymfonia(Wiersz["ProcentVAT"])));
                    Pisak.WriteLine("		sumanetto =" + Narzedzia.SqlKonw.Dec(Narzedzia.WalkaZNullami.Decimal2Decimal(Wiersz["Netto"])));
                    Pisak.WriteLine("		sumavat =" + Narzedzia.SqlKonw.Dec(Narzedzia.WalkaZNullami.Decimal2Decimal(Wiersz["VAT"])));

                    // The optional konto line is counted on its own, so the block size stays right
                    // whether or not the column is present.
                    if (Tabela.Columns.Contains("konto"))
                    {
                        //posiadanie kolumny wynika z semafora
                        Pisak.WriteLine("		konto =" + Narzedzia.WalkaZNullami.String2String(Wiersz["konto"]));
                        DodajIloscLinii(1);
                    }

                    Pisak.WriteLine("	}");
                    
                    DodajIloscLinii(15);
                }
            }
        }

        /// <summary>
        /// Writes the INFO block and a Kontrahent block for the issuing company, taking its names
        /// and tax number from Narzedzia.Parametry. The company block uses the same fixed id that
        /// documents with DORID 21 put in their seller block, so those documents refer back to this
        /// contractor. A subclass can override it to change the header.
        /// </summary>
        protected virtual void WpiszNaglowek()
        {
            Pisak.WriteLine("INFO{");
            Pisak.WriteLine("	Nazwa programu =S4H v." + Narzedzia.DaneStale.WersjaProgramu);
            Pisak.WriteLine("	Wersja_programu =9");
            Pisak.WriteLine("	wersja szablonu =3.1");

            Pisak.WriteLine("	Kontrahent{");
            Pisak.WriteLine("		id =" + -1199895893);
            Pisak.WriteLine("		kod =" + Narzedzia.Parametry.MiejsceWystawianiaFaktur);
            Pisak.WriteLine("		nazwa =" + Narzedzia.Parametry.FirmaNazwa1);
            Pisak.WriteLine("		}");
            //Firma
            Pisak.WriteLine("}");
            Pisak.WriteLine("Kontrahent{");
            Pisak.WriteLine("	id =" + -1199895893);
            Pisak.WriteLine("	flag =0");
            Pisak.WriteLine("	subtyp =0");
            Pisak.WriteLine("	kod =" + Narzedzia.Parametry.LOK_Skrot);
            Pisak.WriteLine("	nazwa =" + Narzedzia.Parametry.FirmaNazwa1);
            Pisak.WriteLine("	miejscowosc =" + Narzedzia.Parametry.FirmaMiejscowosc);
            Pisak.WriteLine("	ulica =" + Narzedzia.Parametry.FirmaAdres);
            Pisak.WriteLine("	dom = 0");
            Pisak.WriteLine("	lokal = 0");
            Pisak.WriteLine("	kodpocz =" + Narzedzia.Parametry.FirmaKodPocztowy);
            Pisak.WriteLine("	nip =" + Narzedzia.Parametry.FirmaNIP);
            Pisak.WriteLine("	regon =");
            Pisak.WriteLine("	krajKod =PL");
            Pisak.WriteLine("	krajNazwa = Polska");
            Pisak.WriteLine("	aktywny =1");
            Pisak.WriteLine("	osoba =");
            Pisak.WriteLine("	osfiz = 0");
            Pisak.WriteLine("	NazwaRodzaju =Kontrahenci");
            Pisak.WriteLine("	NazwaKatalogu =\\@Kontrahenci");
            Pisak.WriteLine("}");

            // The count is assigned rather than added, which restarts the limit check for each new
            // file.
            IloscLinii = 29;
        }

        /// <summary>
        /// Writes the whole export and returns false only when a file can't be opened. Sections
        /// come in a fixed order: contractors from table 0, warehouses from table 1, then documents
        /// from table 2 with their VAT registers from table 3. All rows of table 2 that share a
        /// UnikalnyIdentyfikator must be adjacent. A document is closed as soon as the identifier
        /// changes, so a later row with the same id would open a second Dokument block.
        /// </summary>
        public override bool ZapiszWyniki(string Sciezka)
        {
            // Only a setting value of exactly "1" turns the matching Naliczony flag on.
            if (Narzedzia.Semafory._WartoscSemafora("WartoscNaliczonyDlaSymfoniiV2Zakup") == "1")
            {
                iNaliczonyZakup = 1;
            }
            if (Narzedzia.Semafory._WartoscSemafora("WartoscNaliczonyDlaSymfoniiV2Sprzedaz") == "1")
            {
                iNaliczonySprzedaz = 1;
            }
            NazwaSciezki = Sciezka;
            // The first file is opened before any block is written, so output starts in file
            // number 1.
            if (!OtworzNowyPlik())
            {
                return false;
            }
            #region KONTRAHENCI
            // Writes one Kontrahent block per row; private persons differ from companies only in
            // the osoba and osfiz fields.
            foreach (DataRow Wiersz in DaneSymfonia.Tables[0].Rows)
            {
                //KONTRAHENCI
                Pisak.WriteLine("Kontrahent{");
                Pisak.WriteLine("	id =" + NormalizujTekst( Wiersz["KON_ID"]));
                Pisak.WriteLine("	flag =0");
                Pisak.WriteLine("	subtyp =0");
                Pisak.WriteLine("	kod =" + NormalizujTekst(Wiersz["KON_ID"]));
                Pisak.WriteLine("	nazwa =" + NormalizujTekst(Wiersz["KON_Nazwa"]));
                Pisak.WriteLine("	miejscowosc =" + NormalizujTekst(Wiersz["KON_Miasto"]));
                Pisak.WriteLine("	ulica =" + NormalizujTekst(Wiersz["KON_Ulica"]));
                Pisak.WriteLine("	dom = 0");
                Pisak.WriteLine("	lokal = 0");
                Pisak.WriteLine("	kodpocz =" + NormalizujTekst(Wiersz["KON_KodPocztowy"]));
                Pisak.WriteLine("	nip =" + NormalizujTekst(Wiersz["KON_NIP"]));
                Pisak.WriteLine("	regon =");
                Pisak.WriteLine("	krajKod =PL");
                Pisak.WriteLine("	krajNazwa = Polska");
                Pisak.WriteLine("	aktywny =1");
                // KON_KOTID 1 leaves osoba empty and writes osfiz 0; any other value copies the
                // name into osoba and writes osfiz 1.
                Pisak.WriteLine("	osoba =" + (Narzedzia.WalkaZNullami.Int2Int(Wiersz["KON_KOTID"]) == 1 ? "" : NormalizujTekst(Wiersz["KON_Nazwa"])));
                Pisak.WriteLine("	osfiz =" + (Narzedzia.WalkaZNullami.Int2Int(Wiersz["KON_KOTID"]) == 1 ? "0" : "1"));
                Pisak.WriteLine("	NazwaRodzaju =Kontrahenci");
                Pisak.WriteLine("	NazwaKatalogu =\\@Kontrahenci");
                Pisak.WriteLine("}");

                DodajIloscLinii(19);
                // The split is checked only after a complete block, so no block is cut between two
                // files.
                if (IloscLinii > this.MaksymalnaIloscLiniiSymfonia)
                {
                    //ma przeskoczyc na 2 plik i dalej jedziemy
                    if (!OtworzNowyPlik())
                    {
                        return false;
                    }
                }
            }
            #endregion
            #region MAGAZYNY
            foreach (DataRow Wiersz in DaneSymfonia.Tables[1].Rows)
            {

                Pisak.WriteLine("Magazyn{");
                // The warehouse code is the numeric id after conversion by Int2Int.
                Pisak.WriteLine("	kod =" + Narzedzia.WalkaZNullami.Int2Int(Wiersz["MAG_ID"]).ToString().Trim());
                Pisak.WriteLine("	nazwa =" + NormalizujTekst(Wiersz["MAG_Nazwa"]).Trim());
                Pisak.WriteLine("}");
                DodajIloscLinii(4);
                if (IloscLinii > this.MaksymalnaIloscLiniiSymfonia)
                {
                    //ma przeskoczyc na 2 plik i dalej jedziemy
                    if (!OtworzNowyPlik())
                    {
                        return false;
                    }
                }
            }
            #endregion
            #region DOKUMENTY
            // State carried across the rows of table 2: the open document's id, kind and
            // settlement data. It is flushed when the next document starts or after the loop ends.
            long IDPoprzedniego = 0;
            byte DORID = 0;
            string OpisPoprzedniego = "";
            int KONID = 0;
            bool CzySaPierwszymDokumentem = true;
            string RejestrPlatnosci = "BANK";
            // Sentinel a thousand years back, below ZapisRozrachunek's year cutoff, meaning no
            // settlement row has been seen yet.
            DateTime DataRozrachunkuMax = DateTime.Today.AddYears(-1000),DataPlatnosci=DateTime.Today;

            string FormaPlatnosci="";
            decimal KwotaMaxRozrachunku = 0;

            foreach (DataRow Wiersz in DaneSymfonia.Tables[2].Rows)
            {
                // A new identifier starts a new document. The first row of each document supplies
                // every header field, and later rows add only Zapis blocks.
                if (Narzedzia.WalkaZNullami.Long2Long(Wiersz["UnikalnyIdentyfikator"]) != IDPoprzedniego)
                {

                    // The previous document is finished before the new header is written, so its
                    // registers and settlement follow all of its Zapis blocks.
                    if (!CzySaPierwszymDokumentem)
                    {
                        //wstawiam rejestry vat
                        this.ZapisRejestruVAT(IDPoprzedniego, DaneSymfonia.Tables[3], DORID);
                        this.ZapisRozrachunek(DataRozrachunkuMax, KwotaMaxRozrachunku, FormaPlatnosci,DataRozrachunkuMax);

                        Pisak.WriteLine("}");
                        //sprawdzam ilosc linii
                        if (IloscLinii > this.MaksymalnaIloscLiniiSymfonia)
                        {
                            //ma przeskoczyc na 2 plik i dalej jedziemy
                            if (!OtworzNowyPlik())
                            {
                                return false;
                            }
                        }
                    }

                    // These are reset so the new document doesn't inherit the previous one's
                    // settlement data.
                    FormaPlatnosci = "";
                    KwotaMaxRozrachunku = 0;
                    DataRozrachunkuMax = DateTime.Today.AddYears(-1000);
                                        
                    IDPoprzedniego = Narzedzia.WalkaZNullami.Long2Long(Wiersz["UnikalnyIdentyfikator"]);                    
                    CzySaPierwszymDokumentem = false;
                    DORID = Narzedzia.WalkaZNullami.Byte2Byte(Wiersz["DORID"]);
                    Pisak.WriteLine("Dokument{");
                    Pisak.WriteLine("	anulowany =0");
                    // The kind depends on DORID: 200 or 202 gives "zakupu"; 21, 23, 25, 201 or 203
                    // gives "sprzedaży"; 101 to 112 gives "kasowy"; anything else gives
                    // "magazynowy". For example, 105 gives "kasowy" and 150 gives "magazynowy".
                    Pisak.WriteLine("	rodzaj_dok =" + ((DORID == 200 || DORID == 202) ?
                        "zakupu" :
                        (DORID == 21 || DORID == 23 || DORID == 25 || DORID == 201 || DORID == 203 ?
                        "sprzedaży" :
                        (DORID > 100 && DORID < 113 ? "kasowy" : "magazynowy")))
                        );

                    Pisak.WriteLine("	id =" + Narzedzia.WalkaZNullami.Long2Long(Wiersz["UnikalnyIdentyfikator"]).ToString().Trim());
                    Pisak.WriteLine("	kwota =" + Narzedzia.WalkaZNullami.Decimal2Decimal(Wiersz["KwotaDokumentu"]));
                    Pisak.WriteLine("	dozaplaty =" + Narzedzia.WalkaZNullami.Decimal2Decimal(Wiersz["KwotaDokumentu"]));
                    Pisak.WriteLine("	rozrachunek =" + Narzedzia.WalkaZNullami.Decimal2Decimal(Wiersz["KwotaDokumentu"]));
                    Pisak.WriteLine("	obsluguj jak =" + NormalizujTekst(Wiersz["KodDokumentu"]));
                    Pisak.WriteLine("	symbol FK =" + NormalizujTekst(Wiersz["KodDokumentu"]));
                    DodajIloscLinii(9);
                    // Cash documents, DORID 101 to 112, also get the cash account and zero
                    // balances.
                    if ((DORID > 100 && DORID < 113))
                    {
                        Pisak.WriteLine("	KontoKasy =" + NormalizujTekst(Wiersz["KontoKasy"]));
                        Pisak.WriteLine("	SaldoPRK=0");
                        Pisak.WriteLine("	SaldoZRK=0");
                        DodajIloscLinii(3);
                    }

                    //2012.12.20
                    if (DORID == 203 || DORID == 202)
                    {
                        Pisak.WriteLine("	NazwaKor =" + NormalizujTekst(Wiersz["OpisDokumentuKorygowanego"]));
                        Pisak.WriteLine("	DataKor =" + KonwersjaDatySymfonia(Wiersz["DataKor"]));
                    }

                    Pisak.WriteLine("	data =" + KonwersjaDatySymfonia(Wiersz["DataDokumentu"]));

                    Pisak.WriteLine("	datasp =" + KonwersjaDatySymfonia(Wiersz["DataSprzedazy"]));

                    OpisPoprzedniego = NormalizujTekst(Wiersz["OpisSymfonia"]);
                    Pisak.WriteLine("	opis =" + OpisPoprzedniego);

                    Pisak.WriteLine("	opis fk=" + OpisPoprzedniego);
                    Pisak.WriteLine("	datarej =" + KonwersjaDatySymfonia(Wiersz["DataWplywu"]));

                    //'2011.12.21
                    if (DORID == 200 || DORID == 202)
                    {
                        Pisak.WriteLine("	Datawpl =" + KonwersjaDatySymfonia(Wiersz["DataWplywu"]));
                    }


                    Pisak.WriteLine("	FK nazwa =" + NormalizujTekst(Wiersz["PelnyNrDokumentu"]));
                    Pisak.WriteLine("	kod =" + NormalizujTekst(Wiersz["PelnyNrDokumentu"]));
                    Pisak.WriteLine("	naliczenie_VAT = 0");
                    // FPTID 1 selects KASA; any other value, including a null converted by
                    // Int2Int, selects BANK.
                    if (Narzedzia.WalkaZNullami.Int2Int(Wiersz["FPTID"]) == 1)
                    {
                        RejestrPlatnosci = "KASA";
                    }
                    else
                    {
                        RejestrPlatnosci = "BANK";
                    }
                    Pisak.WriteLine("   rejestr_platnosci = " + RejestrPlatnosci);
                    Pisak.WriteLine("   forma_platnosci ="+NormalizujTekst(Wiersz["FPLNazwa"]));
                    
                    KONID = Narzedzia.WalkaZNullami.Int2Int(Wiersz["KONID"]);
                    DodajIloscLinii(10);
                    // A counterparty block is written only when a contractor id is set and DORID
                    // isn't 21. DORID 1, 2, 200 and 202 label it as the seller, and all others
                    // label it as the buyer.
                    if (DORID != 21 && KONID > 0)
                    {
                        Pisak.WriteLine("   " + ((DORID == 1 || DORID == 2 || DORID == 200 || DORID == 202) ? "Dane sprzedawcy{" : "Dane nabywcy{"));
                        Pisak.WriteLine("		khid =" + KONID.ToString().Trim());
                        //nowe nazewnictwo DF// 
                        Pisak.WriteLine("		fk_ident =" + KONID.ToString().Trim());
                        Pisak.WriteLine("		khnip =" + NormalizujTekst(Wiersz["KONNIP"]));
                        Pisak.WriteLine("		jpk_v7 =" + NormalizujTekst(Wiersz["GTU"]));
                        Pisak.WriteLine("	}");
                        DodajIloscLinii(6);
                    }
                    // DORID 21 always gets a seller block that points at the company's fixed id
                    // and tax number from the header, whatever KONID holds.
                    if (DORID == 21)
                    {
                        Pisak.WriteLine("       Dane sprzedawcy{");
                        Pisak.WriteLine("		khid = -1199895893");
                        //nowe nazewnictwo DF// 
                        Pisak.WriteLine("		fk_ident = -1199895893");
                        Pisak.WriteLine("		khnip =" + Narzedzia.Parametry.FirmaNIP.Trim());
                        Pisak.WriteLine("		jpk_v7 =" + NormalizujTekst(Wiersz["GTU"]));
                        Pisak.WriteLine("	}");
                        DodajIloscLinii(6);
                    }
                }
                // Settlement data comes from every row flagged CzyRozrachunek, not only the first.
                // The date is the later of the payment due date and the document date. Each
                // flagged row overwrites it, so the last flagged row decides. The amount keeps the
                // largest value seen: rows of 100 and 250 leave 250.
                if (Narzedzia.WalkaZNullami.Bool2Bool(Wiersz["CzyRozrachunek"]))
                {
                    DataPlatnosci = Narzedzia.WalkaZNullami.DateTime2DateTime(Wiersz["TerminPlatnosci"]);
                    ////2012.12.21
                    
                    if (DataPlatnosci >= Narzedzia.WalkaZNullami.DateTime2DateTime(Wiersz["DataDokumentu"]))
                    {
                        DataRozrachunkuMax = DataPlatnosci;
                    }
                    else
                    {
                        DataRozrachunkuMax = Narzedzia.WalkaZNullami.DateTime2DateTime(Wiersz["DataDokumentu"]);
                    }

                    if (Narzedzia.WalkaZNullami.Decimal2Decimal(Wiersz["Kwota"]) > KwotaMaxRozrachunku)
                    {
                        KwotaMaxRozrachunku = Narzedzia.WalkaZNullami.Decimal2Decimal(Wiersz["Kwota"]);
                    }

                    FormaPlatnosci = NormalizujTekst(Wiersz["FPLNazwa"]);
                }

                // The setting is read again for each row. A value of "1" uses the row's own
                // description column; otherwise the warehouse name and SSPNazwa are joined with a
                // space.
                string OpisNaPozycji = (Narzedzia.Semafory._WartoscSemafora("SymfDataFV") == "1") ? NormalizujTekst(Wiersz["OpisSymfonia"]) : (NormalizujTekst(Wiersz["MAGNazwa"]) + " " + NormalizujTekst(Wiersz["SSPNazwa"]));
                
                Pisak.WriteLine("	Zapis{");
                // A true CzyPoStronieWN posts to WN; anything else posts to MA.
                Pisak.WriteLine("		strona =" + (Narzedzia.WalkaZNullami.Bool2Bool(Wiersz["CzyPoStronieWN"]) ? "WN" : "MA"));
                Pisak.WriteLine("		kwota =" + Narzedzia.SqlKonw.Dec(Narzedzia.WalkaZNullami.Decimal2Decimal(Wiersz["Kwota"])));
                Pisak.WriteLine("		konto =" + NormalizujTekst(Wiersz["Konto"]));
                Pisak.WriteLine("		IdDlaRozliczen =" + Narzedzia.WalkaZNullami.Int2Int(Wiersz["IDRozrachunku"]));
                Pisak.WriteLine("		opis =" + OpisNaPozycji);
                Pisak.WriteLine("		NumerDok =" + NormalizujTekst(Wiersz["PelnyNrDokumentu"]));
                Pisak.WriteLine("		pozycja = " + Narzedzia.WalkaZNullami.Int2Int(Wiersz["Pozycja"]).ToString().Trim());
                Pisak.WriteLine("		TypRozb = "+Narzedzia.WalkaZNullami.Int2Int(Wiersz["TypRozb"]).ToString().Trim());
                Pisak.WriteLine("		ZapisRownolegly ="+ Narzedzia.WalkaZNullami.Int2Int(Wiersz["CzyKsiegowanieRownolegle"]).ToString().Trim());

                
                Pisak.WriteLine("	}");

                DodajIloscLinii(11);
            }
            //wpis rejestrow dla ostatniego dokumentu
            if (!CzySaPierwszymDokumentem)
            {
                this.ZapisRejestruVAT(IDPoprzedniego, DaneSymfonia.Tables[3],DORID);
                this.ZapisRozrachunek(DataRozrachunkuMax, KwotaMaxRozrachunku, FormaPlatnosci,DataRozrachunkuMax);
                Pisak.WriteLine("}");
            }
            #endregion

            // The writer is closed only on this success path.
            Pisak.Close();
            return true;
        }
    }
    //2012.12.10.
    //Nowy wspoilny standard BDF
    //bez dodatkow
    public class ExportFKBDF : ExportFKAbstrakcyjna
    {
        /// <summary>
        /// Loads the data through a new connection object rather than the inherited one. Success
        /// requires a first table with at least one row, so an empty result returns false.
        /// </summary>
        public override bool PobierzDane(string Magazyny, string Kasy, string Dokumenty, string Daty
            , bool CzyWszystkie, string DodatkowyParametr)
        {
            
            dsWynik = SQLDostep.SqlKomendy.PobranieDanychFKUproszczoneBDF(new Narzedzia.SqlPolaczenie(), Magazyny, Kasy, Dokumenty, Daty, CzyWszystkie);

            if (dsWynik != null && dsWynik != null && dsWynik.Tables.Count > 0 && dsWynik.Tables[0].Rows.Count > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Builds the whole XML in memory, with one exportfk element per row of the first table,
        /// then writes it in a single call that replaces any existing file at Sciezka. Values come
        /// from each column's ToString, so dates and numbers follow the current culture's
        /// formatting.
        /// </summary>
        public override bool ZapiszWyniki(string Sciezka)
        {
            System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
            // The root element dane receives one child element for each row.
            xmlDocument.LoadXml("<?xml version='1.0' encoding='windows-1250'?><dane></dane>");

            System.Xml.XmlNode Plik = xmlDocument.DocumentElement;

            foreach (DataRow Wpis in dsWynik.Tables[0].Rows)
            {
                System.Xml.XmlElement Dok = xmlDocument.CreateElement("exportfk");

                Plik.AppendChild(Dok);
                System.Xml.XmlElement data = xmlDocument.CreateElement("data");
                data.InnerText = Wpis["data"].ToString().Trim();
                Dok.AppendChild(data);

                

                System.Xml.XmlElement nr_dok = xmlDocument.CreateElement("nr_dok");
                nr_dok.InnerText = Wpis["nr_dok"].ToString().Trim();
                Dok.AppendChild(nr_dok);

                System.Xml.XmlElement kwota = xmlDocument.CreateElement("kwota");
                // A decimal comma is turned into a dot, so "12,50" becomes "12.50".
                kwota.InnerText = Wpis["kwota"].ToString().Replace(',','.').Trim();
                Dok.AppendChild(kwota);

                System.Xml.XmlElement dok = xmlDocument.CreateElement("dok");
                dok.InnerText = Wpis["dok"].ToString().Trim();
                Dok.AppendChild(dok);

                System.Xml.XmlElement typdok = xmlDocument.CreateElement("typdok");
                typdok.InnerText = Wpis["typdok"].ToString().Trim();
                Dok.AppendChild(typdok);

                System.Xml.XmlElement magazyn = xmlDocument.CreateElement("magazyn");
                magazyn.InnerText = Wpis["magazyn"].ToString().Trim();
                Dok.AppendChild(magazyn);

                System.Xml.XmlElement opis = xmlDocument.CreateElement("opis");
                opis.InnerText = Wpis["opis"].ToString().Trim();
                Dok.AppendChild(opis);


                System.Xml.XmlElement id = xmlDocument.CreateElement("id");
                id.InnerText = Wpis["id"].ToString().Trim();
                Dok.AppendChild(id);

                // An empty przyczynarw leaves the element out. The test uses the untrimmed text,
                // so a whitespace-only value still writes an empty element.
                if (Wpis["przyczynarw"].ToString().Length > 0)
                {
                    System.Xml.XmlElement przyczynarw = xmlDocument.CreateElement("przyczynarw");
                    przyczynarw.InnerText = Wpis["przyczynarw"].ToString().Trim();
                    Dok.AppendChild(przyczynarw);
                }

                // The six contractor elements are written only when kontrah is non-empty;
                // otherwise Nip, the addresses, nazwa and skrot are left out even when they hold
                // data.
                if (Wpis["kontrah"].ToString().Length > 0)
                {
                    //wlasciwy kontrahent na fakturze - inne dane
                    System.Xml.XmlElement kontrah = xmlDocument.CreateElement("kontrah");
                    kontrah.InnerText = Wpis["kontrah"].ToString().Trim();
                    Dok.AppendChild(kontrah);

                    System.Xml.XmlElement Nip = xmlDocument.CreateElement("Nip");
                    Nip.InnerText = Wpis["Nip"].ToString().Trim();
                    Dok.AppendChild(Nip);

                    System.Xml.XmlElement adres1 = xmlDocument.CreateElement("adres1");
                    adres1.InnerText = Wpis["adres1"].ToString().Trim();
                    Dok.AppendChild(adres1);

                    
                    System.Xml.XmlElement adres2 = xmlDocument.CreateElement("adres2");
                    adres2.InnerText = Wpis["adres2"].ToString().Trim();
                    Dok.AppendChild(adres2);

                    
                    System.Xml.XmlElement nazwa = xmlDocument.CreateElement("nazwa");
                    nazwa.InnerText = Wpis["nazwa"].ToString().Trim();
                    Dok.AppendChild(nazwa);

                    
                    System.Xml.XmlElement skrot = xmlDocument.CreateElement("skrot");
                    skrot.InnerText = Wpis["skrot"].ToString().Trim();
                    Dok.AppendChild(skrot);
                }

                

                // Mag2 is written unless its text is exactly "0". A null column converts to an
                // empty string and so still adds an empty mag2 element.
                if (Wpis["Mag2"].ToString() != "0")
                {
                    System.Xml.XmlElement mag2 = xmlDocument.CreateElement("mag2");
                    mag2.InnerText = Wpis["Mag2"].ToString().Trim();
                    Dok.AppendChild(mag2);
                }
            }

            string Zawartosc = xmlDocument.OuterXml.ToString();

            // File.WriteAllText replaces any existing content, and the text is encoded with the
            // platform default encoding.
            System.IO.File.WriteAllText(Sciezka, Zawartosc, Encoding.Default);
            
            return true;
        }

        /// <summary>
        /// Data set kept between PobierzDane and ZapiszWyniki.
        /// </summary>
        DataSet dsWynik = new DataSet();
    }
}
