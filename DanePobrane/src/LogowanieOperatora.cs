/*
 * Signs operators in and out and checks their rights through one shared instance obtained from
 * Get. The Zaloguj overloads fetch an operator row by credentials, ID or fingerprint and hand it
 * to ObslugaLogowania, which fills the static ZalogowanyUzytkownik, loads lists and rights and
 * raises eventZalogowano; the ZalogujBezPrzelaczania overloads only verify and return an ID. Both
 * paths feed a failed-attempt counter that raises eventBledneLogowanie at a configured limit.
 * CzyMozeSkorzystacZUprawnienia reads the signed-in rights, using a static per-operator cache of
 * confirmed rights and the Autoryzuj dialogs when a right needs confirmation.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms; 

using Bazowe; 
using SQLDostep;
using Narzedzia;

using Licencja; 

namespace DanePobrane
{
    public class LogowanieOperatora
    {
        /// <summary>
        /// Results of GenerujKodDoLogowania: the generated code and the chosen operator's ID. Both
        /// are reset to 0 at the start of each call, so 0 means no code was produced by the last
        /// call.
        /// </summary>
        public static int m_iKODLogowaniaZdalnego = 0;
        public static int m_iWybranyPracownikLogowaniaZdalnego = 0;
        public static int m_iIloscProbLogowaniaZdalnego = 0;

        /// <summary>
        /// lista uprawnieñ, które w ci¹gu jednego cyklu s¹ ju¿ autoryzowane przez konkretnego operatora (nie trzeba znowu pytaæ o autoryzacjê)
        /// </summary>
        public static SortedList<int, List<EnumUprawnienia>> UprawnieniaJuzAutoryzowane = new SortedList<int, List<EnumUprawnienia>>();


        /// <summary>
        /// Creates the operator's list on first use, then adds the right only if it is missing, so
        /// each list stays free of duplicates however often the same right is recorded.
        /// </summary>
        public static void DopiszUprawnienie(int OPRID, EnumUprawnienia Uprawnienie)
        {
            List<EnumUprawnienia> Lista;
            if (!UprawnieniaJuzAutoryzowane.TryGetValue(OPRID, out Lista))
            {
                Lista = new List<EnumUprawnienia>();
                UprawnieniaJuzAutoryzowane.Add(OPRID, Lista); 
            }
            if (!Lista.Contains(Uprawnienie))
            {
                Lista.Add(Uprawnienie); 
            }
        }

        /// <summary>
        /// Returns true only when the operator has a list in UprawnieniaJuzAutoryzowane and that
        /// list holds the right; an operator with no entry yields false.
        /// CzyMozeSkorzystacZUprawnienia uses this to skip the confirmation dialog for the
        /// signed-in operator.
        /// </summary>
        public static bool CzyPracownikJuzAutoryzowalUprawnienie(int OPRID, EnumUprawnienia Uprawnienie)
        {
            List<EnumUprawnienia> Lista;
            if (!UprawnieniaJuzAutoryzowane.TryGetValue(OPRID, out Lista))
            {
                return false;
            }
            if (! Lista.Contains(Uprawnienie))
            {
                return false;
            }
            return true; 
        }


        /// <summary>
        /// eventBledneLogowanie is raised from the _IloscNieudanychProb setter, eventZalogowano at
        /// the end of a full sign-in, eventWylogowano by Wyloguj, and
        /// eventWybranoPulpitBezLogowania with the desktop ID as its sender.
        /// </summary>
        public event EventHandler eventZalogowano;
        public event EventHandler eventBledneLogowanie;
        public event EventHandler eventWylogowano;
        public event EventHandler eventWybranoPulpitBezLogowania;
        /// <summary>
        /// Starts true, so the first read of _SprawdzINF reports that the check is due; it is
        /// re-armed by UstawSprawdzenieINF, by a successful full sign-in and by the semaphore
        /// change event.
        /// </summary>
        bool m_bSprawdzINF = true;
        /// <summary>
        /// Flaga okreœla czy ju¿ sprawdzanie INF by³o czy nie ewentualnie trzeba zacz¹æ od tego zacz¹æ 
        /// </summary>
        public bool _SprawdzINF
        {
            // Read-once getter: reading consumes the flag, so of two reads after it is armed the
            // first returns true and the second false. Because reading has this side effect, any
            // extra read elsewhere would swallow a pending check.
            get
            {
                if (m_bSprawdzINF)
                {
                    m_bSprawdzINF = false;
                    return true;
                }
                return false; 
            }
        }

        public void UstawSprawdzenieINF()
        {
            m_bSprawdzINF = true;
        }


        /// <summary>
        /// Lets the user pick an operator, looks that operator up by the picked name and asks
        /// PolaczenieZS4HCentrum for a code based on the operator's e-mail. Returns the operator
        /// ID, or 0 when the dialog is not confirmed with OK or no row comes back; the code itself
        /// is left in m_iKODLogowaniaZdalnego.
        /// </summary>
        public static int GenerujKodDoLogowania()
        {
            m_iKODLogowaniaZdalnego = 0;
            m_iWybranyPracownikLogowaniaZdalnego = 0; 

            FrmWybierzOperatora f = new FrmWybierzOperatora();
            if (f.Pokaz()== DialogResult.OK)
            {
                string strNazwa = f.Wybrany;

                System.Data.DataSet ds = SQLDostep.SqlKomendy.PObierzDaneOperatoraDoLogowaniaZdalnego(new SqlPolaczenie(),strNazwa);

                // All three checks must pass before Rows[0] is read; an empty result leaves both
                // statics at the 0 set above.
                if( ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    m_iWybranyPracownikLogowaniaZdalnego = WalkaZNullami.Int2Int(ds.Tables[0].Rows[0]["OPR_ID"]);

                    PolaczenieZS4HCentrum polczenieZS4HCentrum = new PolaczenieZS4HCentrum();
                    m_iKODLogowaniaZdalnego = polczenieZS4HCentrum.WygenerujKOD(WalkaZNullami.String2String((ds.Tables[0].Rows[0]["OPR_EMAIL"])));
                }
            }
            return m_iWybranyPracownikLogowaniaZdalnego; 
        }


        #region Singleton
        /// <summary>
        /// Single shared instance; the constructor is protected so callers go through Get, which
        /// creates the instance on its first call and returns the same one afterwards.
        /// </summary>
        protected static LogowanieOperatora m_LogowanieOperatora = null; 
        public static LogowanieOperatora Get()
        {
            if( m_LogowanieOperatora == null)
            {
                m_LogowanieOperatora = new LogowanieOperatora();
            }
            return m_LogowanieOperatora;
        }

        /// <summary>
        /// Subscribes to the static INF change event, so any change re-arms m_bSprawdzINF and the
        /// next read of _SprawdzINF returns true.
        /// </summary>
        protected LogowanieOperatora()
        {
            ObslugaSemafora.eventZmianaINF += ObslugaSemafora_eventZmianaINF;
        }
        #endregion Singleton

        /// <summary>
        /// Clears the failure counter and the exceeded flag; once the limit has been reached the
        /// flag stays true until this runs.
        /// </summary>
        public void Start()
        {
            m_iIloscNieudanychProb = 0;
            m_bCzyPrzekroczonoDopuszczalnaIloscProb = false;
        }


        #region Operator, który podpisa³ dany dokument
           
        /// <summary>
        /// Identyfikator operatora, który ostatnio autoryzowa³
        /// </summary>
        int m_OPRIDAutoryzowal = 0;
        /// <summary>
        /// Plain read/write holder for the ID of the operator who last authorised.
        /// </summary>
        public int _OPRIDAutoryzowal
        {
            get
            {
                return m_OPRIDAutoryzowal; 
            }
            set
            {
                m_OPRIDAutoryzowal = value; 
            }
        }

        #endregion Operator, który podpisa³ dany dokument

        #region Obserwacja nieudanych Prób logowania
        /// <summary>
        /// Ilsoæ nieudanych logowañ do systemu 
        /// </summary>
        int m_iIloscNieudanychProb = 0;
        /// <summary>
        /// Private counter whose setter enforces the limit from Parametry.IloscBlednychLogowan.
        /// Example with a limit of 3: two failures leave 2; the third assigns 3, which meets the
        /// limit, so the count goes back to 0, the exceeded flag is set and eventBledneLogowanie
        /// fires. The test runs on every assignment, including the reset to 0 after a success, so
        /// with a limit of 0 or below every assignment fires the event.
        /// </summary>
        private int _IloscNieudanychProb
        {
            get
            {
                return m_iIloscNieudanychProb;
            }
            set
            {
                // The limit is read afresh on each assignment rather than kept in this class.
                int iIloscDopuszczalnychBlednychLogowan = Narzedzia.Parametry.IloscBlednychLogowan;
                m_iIloscNieudanychProb = value;
                if ((m_iIloscNieudanychProb >= iIloscDopuszczalnychBlednychLogowan))
                {
                    m_iIloscNieudanychProb = 0;
                    m_bCzyPrzekroczonoDopuszczalnaIloscProb = true;                  
                    if (eventBledneLogowanie != null)
                        eventBledneLogowanie(this, new EventArgs());
                }
            }
        }

        bool m_bCzyPrzekroczonoDopuszczalnaIloscProb = false;
        /// <summary>
        /// Read-only view of the flag; it is set by the counter setter and cleared by Start.
        /// </summary>
        public bool _CzyPrzekroczonoDopuszczalnaIloscProb
        {
            get
            {
                return m_bCzyPrzekroczonoDopuszczalnaIloscProb;
            }
        }
        #endregion Obserwacja nieudanych Prób logowania 


        /// <summary>
        /// Wylogowuje operatora Ustawia w ZalogowanyUzytkownik ID nadane indeks nowego obiektu ustawiany na -1
        /// </summary>
        public void Wyloguj()
        {
            // -1 marks that no operator is signed in; ObslugaLogowania compares against it to
            // decide whether a failure must sign someone out.
            ZalogowanyUzytkownik.IDPracownika = -1;
            ZalogowanyUzytkownik.Imie = string.Empty;
            ZalogowanyUzytkownik.Nazwisko = string.Empty;
            ZalogowanyUzytkownik.JezykaID = 0;
            ZalogowanyUzytkownik.JezykNazwa = string.Empty;
            ZalogowanyUzytkownik.ListaUprawnien = new ListaUprawnien();
            
             // Configuration is re-read after the user fields are cleared, mirroring
             // ObslugaLogowania, which re-reads it after filling them.
             OdczytKonfiguracji.OdczytajKonfiguracje();

            // Raised last, after the user state and configuration have been reset.
            if (eventWylogowano != null)
                eventWylogowano(this, new EventArgs());
        }


        /// <summary>
        /// Weryfikuje identyfikator pracownika
        /// </summary>
        /// <returns>identyfikator zalogowanego pracownika je¿eli nie uda siê zalogowaæ zwróca wartoœæ ujemn¹</returns>
        public int ZalogujBezPrzelaczania(string strLogin, string strHaslo, string strKarta, int iPIN)
        {
            // Checks credentials only: it updates the failure counter but leaves
            // ZalogowanyUzytkownik, the rights and eventZalogowano untouched, so whoever is signed
            // in stays signed in.
            int iZwracanaWartoscIDPracownika = 0;

            SqlPolaczenie p_sqlPolaczenie = new SqlPolaczenie();

            System.Data.DataSet dsZalogowanyPracownik = SQLDostep.SqlKomendy.Zaloguj(p_sqlPolaczenie, strLogin, strHaslo, strKarta, iPIN);
            // A null set or an empty first table counts as one failed attempt.
            if (dsZalogowanyPracownik == null || dsZalogowanyPracownik.Tables[0].Rows.Count == 0)
            {
                _IloscNieudanychProb++;
                return -1;
            }
            else
            {
                System.Data.DataRow drZalogowanyPracownik = dsZalogowanyPracownik.Tables[0].Rows[0];
                // A returned row with a negative OPR_ID also counts as a failure, so the query can
                // report a rejection through the ID as well as by returning no row.
                if ((int)drZalogowanyPracownik["OPR_ID"] < 0)
                {
                    _IloscNieudanychProb++;
                    return -1;
                }

                iZwracanaWartoscIDPracownika = (int)drZalogowanyPracownik["OPR_ID"];

                // A success resets the counter through the setter.
                _IloscNieudanychProb = 0;
            }

            return iZwracanaWartoscIDPracownika;
        }


        /// <summary>
        /// Weryfikuje identyfikator pracownika
        /// </summary>
        /// <param name="OPRID">identyfikator pracownika</param>
        /// <returns>identyfikator zalogowanego pracownika je¿eli nie uda siê zalogowaæ zwróca wartoœæ ujemn¹</returns>
        public int ZalogujBezPrzelaczania(int OPRID)
        {
            // Same check as the credential overload but by operator ID; on success OPRID is
            // replaced by the ID from the returned row.
            SqlPolaczenie p_sqlPolaczenie = new SqlPolaczenie();

            System.Data.DataSet dsZalogowanyPracownik = SQLDostep.SqlKomendy.Zaloguj(p_sqlPolaczenie, OPRID);
            if (dsZalogowanyPracownik == null || dsZalogowanyPracownik.Tables[0].Rows.Count == 0)
            {
                _IloscNieudanychProb++;
                return -1;
            }
            else
            {
                System.Data.DataRow drZalogowanyPracownik = dsZalogowanyPracownik.Tables[0].Rows[0];
                if ((int)drZalogowanyPracownik["OPR_ID"] < 0)
                {
                    _IloscNieudanychProb++;
                    return -1;
                }

                OPRID = (int)drZalogowanyPracownik["OPR_ID"];

                _IloscNieudanychProb = 0;
            }

            return OPRID;
        }


        /// <summary>
        /// Weryfikuje identyfikator pracownika  wczytany z czytnika odcisku palca 
        /// </summary>
        /// <returns>identyfikator zalogowanego pracownika je¿eli nie uda siê zalogowaæ zwróca wartoœæ ujemn¹</returns>
        public int ZalogujBezPrzelaczania()
        {
            // Fingerprint variant: an exception from the reader or a negative ID returns -1
            // without touching the failure counter; only the ID lookup that follows can count a
            // failure.
            int OPRID = -1;
            try
            {
                OPRID = PobranieOdciskowPalcow.SprawdzOdciskPalca(Narzedzia.Parametry.SSPID, true);
            }
            catch
            {
                return -1;
            }
            if (OPRID < 0)
            {
                return -1;
            }
            return ZalogujBezPrzelaczania(OPRID);
        }


        /// <summary>
        /// Raises eventWybranoPulpitBezLogowania with PULID boxed as the sender, so handlers read
        /// the desktop ID from sender. Returns false when no handler is attached, telling the
        /// caller nothing acted on the request.
        /// </summary>
        public bool WywolajPulpitBezLogowania(int PULID)
        {
            if (eventWybranoPulpitBezLogowania != null)
            {
                eventWybranoPulpitBezLogowania(PULID, EventArgs.Empty);
                return true; 
            }
            return false; 
        }

        /// <summary>
        /// Maps the numeric level read from the database: 0 and 1 give eBrak, 2
        /// eWymagajPotwierdzenia, 3 ePelny, 4 eSuper; any other value, for example 5 or -1, falls
        /// to eBrak.
        /// </summary>
        public EnumMocUprawnien PoziomUprawnieniaDlaOperatora(int OPRID, EnumUprawnienia Uprawnienie)
        {
            int Moc = SqlKomendy.PoziomUprawnieniaDlaOperatora(new SqlPolaczenie(), OPRID, (int)Uprawnienie);
            EnumMocUprawnien mocUprawnienia;
            switch (Moc)
            {
                case 0: mocUprawnienia = EnumMocUprawnien.eBrak; break;
                case 1: mocUprawnienia = EnumMocUprawnien.eBrak; break;
                case 2: mocUprawnienia = EnumMocUprawnien.eWymagajPotwierdzenia; break;
                case 3: mocUprawnienia = EnumMocUprawnien.ePelny; break;
                case 4: mocUprawnienia = EnumMocUprawnien.eSuper; break;
                default: mocUprawnienia = EnumMocUprawnien.eBrak; break;
            }
            return mocUprawnienia;
        }

        /// <summary>
        /// Weryfikuje identyfikator pracownika i ustawia strukturê zalogowanego operatora
        /// </summary>
        /// <param name="p_iOPRID">identyfikator pracownika</param>
        /// <returns>identyfikator zalogowanego pracownika je¿eli nie uda siê zalogowaæ zwróca wartoœæ ujemn¹</returns>
        public int Zaloguj(int p_iOPRID)
        { 
            // Full sign-in by ID: unlike ZalogujBezPrzelaczania, the row goes to ObslugaLogowania,
            // which replaces the signed-in operator.
            SqlPolaczenie p_sqlPolaczenie = new SqlPolaczenie();

            System.Data.DataSet dsZalogowanyPracownik = SQLDostep.SqlKomendy.Zaloguj(p_sqlPolaczenie, p_iOPRID);

            return ObslugaLogowania(dsZalogowanyPracownik);
        }


        /// <summary>
        /// Weryfikuje identyfikator pracownika wczytany za pomoca czytnika odcisku palca 
        /// </summary>
        /// <returns>identyfikator zalogowanego pracownika je¿eli nie uda siê zalogowaæ zwróca wartoœæ ujemn¹</returns>
        public int Zaloguj()
        {
            // Fingerprint sign-in: a reader exception or a negative ID signs the current operator
            // out and returns -1 without counting a failed attempt; otherwise the ID goes through
            // Zaloguj(int).
            int iOPRID = -1;
            try
            {
                iOPRID = PobranieOdciskowPalcow.SprawdzOdciskPalca(Narzedzia.Parametry.SSPID, true);
            }
            catch
            {
                Wyloguj();
                return -1;
            }
            if (iOPRID < 0)
            {
                Wyloguj();
                return -1;
            }
            return Zaloguj(iOPRID);
        }
        /// <summary>
        /// Weryfikuje identyfikator pracownika i ustawia strukturê zalogowanego operatora
        /// </summary>
        /// <param name="p_strKarta">numer karty operatora</param>
        /// <param name="p_iPIN">kod PIN (liczba czterocyfrowa)</param>
        /// <returns>identyfikator zalogowanego pracownika je¿eli nie uda siê zalogowaæ zwróca wartoœæ ujemn¹</returns>
        public int Zaloguj(string p_strLogin, string p_strHaslo, string p_strKarta, int p_iPIN)
        {
            // Credential variant of the full sign-in; all Zaloguj routes share ObslugaLogowania.
            SqlPolaczenie p_sqlPolaczenie = new SqlPolaczenie();
            System.Data.DataSet dsZalogowanyPracownik = SQLDostep.SqlKomendy.Zaloguj(p_sqlPolaczenie, p_strLogin, p_strHaslo, p_strKarta, p_iPIN);

            return ObslugaLogowania(dsZalogowanyPracownik);
        }


        /// <summary>
        /// Turns a login result into the signed-in state. An empty result, a negative ID or a null
        /// rights set counts as a failure, signs out any operator still marked as signed in and
        /// returns -1. On success it fills ZalogowanyUzytkownik, re-reads configuration, loads
        /// warehouses, stations, contractor groups and rights, resets the counter, re-arms the INF
        /// check, raises eventZalogowano and returns the operator ID. The station check and the
        /// later queries depend on the ID stored first.
        /// </summary>
        int ObslugaLogowania(System.Data.DataSet p_dsZalogowanyPracownik)
        {
            if (p_dsZalogowanyPracownik == null || p_dsZalogowanyPracownik.Tables[0].Rows.Count == 0)
            {
                _IloscNieudanychProb++;

                // Signing out only when someone is marked as signed in avoids a needless
                // configuration read and eventWylogowano when nobody was.
                if (ZalogowanyUzytkownik.IDPracownika != -1)
                {
                    Wyloguj();
                }
                return -1;
            }
            else
            {
                System.Data.DataRow drZalogowanyPracownik = p_dsZalogowanyPracownik.Tables[0].Rows[0];
                if ((int)drZalogowanyPracownik["OPR_ID"] < 0)
                {
                    _IloscNieudanychProb++;

                    if (ZalogowanyUzytkownik.IDPracownika != -1)
                    {
                        Wyloguj();
                    }
                    return -1;
                }


                // The user fields are set before the till and rights checks, so a -1 returned
                // further down signs out to clear this ID from ZalogowanyUzytkownik.
                ZalogowanyUzytkownik.IDPracownika = WalkaZNullami.Int2Int(drZalogowanyPracownik["OPR_ID"]);
                ZalogowanyUzytkownik.Imie = WalkaZNullami.String2String(drZalogowanyPracownik["OPR_Imie"]);
                ZalogowanyUzytkownik.Nazwisko = WalkaZNullami.String2String(drZalogowanyPracownik["OPR_Nazwisko"]);
                ZalogowanyUzytkownik.JezykaID = WalkaZNullami.Byte2Byte(drZalogowanyPracownik["OPR_JEZID"]);
                ZalogowanyUzytkownik.JezykNazwa = WalkaZNullami.String2String(drZalogowanyPracownik["JEZ_Skrot"]);
                // If reading any of these three columns throws, all three fall back to empty text
                // or 0, overwriting any value already assigned inside the block.
                try
                {
                    ZalogowanyUzytkownik.Email = WalkaZNullami.String2String(drZalogowanyPracownik["OPR_Email"]);
                    ZalogowanyUzytkownik.Telefon = WalkaZNullami.String2String(drZalogowanyPracownik["OPR_Telefon"]);
                    ZalogowanyUzytkownik.OPR_OPGID = WalkaZNullami.Int2Int(drZalogowanyPracownik["OPR_OPGID"]);
                }
                catch
                {
                    ZalogowanyUzytkownik.OPR_OPGID = 0;
                    ZalogowanyUzytkownik.Email = "";
                    ZalogowanyUzytkownik.Telefon = "";
                }
                




                // Configuration is re-read now that the operator fields are set.
                OdczytKonfiguracji.OdczytajKonfiguracje();

                //Chcemy odczytaæ uprawnienia do kontrahnetów wiêc aby to zrobiæ wystarczy odczytaæ wszystkie zwracaj¹ invalidData jeœli operator nei mo¿e ich edytowaæ 
                SQLDostep.Bufor.KON_Kontrahenci_Dla_Operatora_DataOdczytu = DateTime.Now.AddYears(-20);

                SqlPolaczenie p_sqlPolaczenie = new SqlPolaczenie();

                // && binds tighter than ||, so the test is POSManager running as CHEF, or API
                // mode; only in those modes is the station assignment checked.
                if ((Narzedzia.DaneStale.RodzajAplikacji == Kontrolki.EnumRodzajAplikacji.POSManager && Narzedzia.DaneStale.RodzajAplikacjiPoPrzelaczeniu == Kontrolki.EnumRodzajAplikacji.CHEF) ||
                    (Narzedzia.DaneStale.RodzajAplikacjiPoPrzelaczeniu == Kontrolki.EnumRodzajAplikacji.API))
                { 
                    if (!SQLDostep.SqlKomendy.CzyOperatorPrzypisanyDoStanowiska(p_sqlPolaczenie, Narzedzia.Parametry.SSPID, 
                        ZalogowanyUzytkownik.IDPracownika, Narzedzia.Parametry.LOKID))
                    {
                        using (FrmPOSDialog frmPOSDialog = new FrmPOSDialog(Napisy.Napis("Operator nie jest przypisany do tego stanowiska sprzedaży"),
                            Napisy.Napis("OK"), FrmPOSDialog.MessageIcon.Stop))
                        {
                            frmPOSDialog.ShowDialog();
                        }
                        // This return skips the failure counter; signing out clears the fields
                        // set above.
                        Wyloguj();
                        return -1;
                    }
                }

                // The lists are queried with the OPR_ID read straight from the row, the same ID
                // stored in ZalogowanyUzytkownik above.
                ZalogowanyUzytkownik.ListaMagazynowDlaOperatora = SQLDostep.SqlKomendy.ListaMagazynowDlaOperatora(p_sqlPolaczenie, (int)drZalogowanyPracownik["OPR_ID"]);
                DanePobraneKlasa._CzyPokazywacGospodarkeMagazynowa = SQLDostep.SqlKomendy.fnLOK_CzyPokazywacGospodarkeMagazynowa(p_sqlPolaczenie, ZalogowanyUzytkownik.IDPracownika);
                ZalogowanyUzytkownik.ListaStanowiskSprzedazyDlaOperatora = SQLDostep.SqlKomendy.ListaStanowiskSprzedazyDlaOperatora(p_sqlPolaczenie, (int)drZalogowanyPracownik["OPR_ID"]);


                // The negation of the mode test above: contractor groups are loaded only outside
                // POSManager-as-CHEF and API modes.
                if (!(Narzedzia.DaneStale.RodzajAplikacji == Kontrolki.EnumRodzajAplikacji.POSManager &&
                    Narzedzia.DaneStale.RodzajAplikacjiPoPrzelaczeniu == Kontrolki.EnumRodzajAplikacji.CHEF) &&
                    Narzedzia.DaneStale.RodzajAplikacjiPoPrzelaczeniu != Kontrolki.EnumRodzajAplikacji.API)
                    {
                    ZalogowanyUzytkownik.ListaGrupKontrahentowDlaOperatora = SQLDostep.SqlKomendy.ListaGrupKontrahentowDlaOperatora(p_sqlPolaczenie, (int)drZalogowanyPracownik["OPR_ID"]);
                }

                // A null rights set is treated as a failed attempt; an empty table passes and
                // leaves the operator with no rights.
                System.Data.DataSet dsUprawnienia = SQLDostep.SqlKomendy.ListaUprawnien(p_sqlPolaczenie, (int)drZalogowanyPracownik["OPR_ID"]);
                if (dsUprawnienia == null)
                {
                    _IloscNieudanychProb++;

                    if (ZalogowanyUzytkownik.IDPracownika != -1)
                    {
                        Wyloguj();
                    }
                    return -1;
                }
             // A fresh list replaces the previous operator's rights before it is filled.
             ZalogowanyUzytkownik.ListaUprawnien = new ListaUprawnien();

                for (int i = 0; i < dsUprawnienia.Tables[0].Rows.Count; i++)
                {
                    System.Data.DataRow drUpr = dsUprawnienia.Tables[0].Rows[i];

                    // Each row gives a right number in Nr and a level in Moc, converted to int and
                    // cast directly to the enums.
                    Uprawnienie uprawnienie = new Uprawnienie((EnumUprawnienia)System.Convert.ToInt32(drUpr["Nr"]),
                                                              (EnumMocUprawnien)System.Convert.ToInt32(drUpr["Moc"]));

                    ZalogowanyUzytkownik.ListaUprawnien.DodajUprawnienie(uprawnienie);
                }

                // The counter reset and the INF re-arm happen only after every check has passed,
                // just before eventZalogowano, so handlers see a fully loaded operator.
                _IloscNieudanychProb = 0;

                m_bSprawdzINF = true;
                if (eventZalogowano != null)
                    eventZalogowano(this, new EventArgs());

                return ZalogowanyUzytkownik.IDPracownika;
            }
        }

        /// <summary>
        /// Hands document lDSR_ID to the operator identified by the given credentials through one
        /// command. A SQLDostepException shows its description and yields 0; otherwise the
        /// command's result is returned.
        /// </summary>
        public int PrzekazRachunek(long lDSR_ID, string strLogin, string strHaslo, string strKarta, int iPIN)
        {
            int iWynik = 0;
            SqlPolaczenie p_sqlPolaczenie = new SqlPolaczenie();

            try
            {
                iWynik = SQLDostep.SqlKomendy.DSR_PrzekazOperatorowiZPotwierdzeniem(p_sqlPolaczenie, lDSR_ID, strLogin, strHaslo, strKarta, iPIN);
            }
            catch (SQLDostep.SQLDostepException e)
            {
                MBoxPOSChef.Show(e._Opis, MessageBoxIcon.Error);
            }
            return iWynik;
        }

        public int Podpisz(string p_strOpisEkranu, long IDDokumentuDoPodpisu, string OpisDokumentuDoPodpisu)
        {
            List<EnumUprawnienia> p_listaKoniecznychUprawnien = new List<EnumUprawnienia>();
            p_listaKoniecznychUprawnien.Add(EnumUprawnienia.POSPodpiszKelnerowi);
            
            int iWynik = 0;

            // Same mode test as in Autoryzuj; in these modes signing is skipped and 0 is returned
            // without any dialog.
            if (Narzedzia.DaneStale.RodzajAplikacji == Kontrolki.EnumRodzajAplikacji.POSManager &&
                Narzedzia.DaneStale.RodzajAplikacjiPoPrzelaczeniu == Kontrolki.EnumRodzajAplikacji.CHEF ||
                Narzedzia.DaneStale.RodzajAplikacjiPoPrzelaczeniu == Kontrolki.EnumRodzajAplikacji.API)
            {
                return 0;
            }

            // POSPodpiszKelnerowi is passed as both the required and the sufficient list.
            FrmLogowanie frmPOSLogowanie = new FrmLogowanie(EnumTrybLogowania.ePOSPodpisujePracownika, p_strOpisEkranu,
                                                                    p_listaKoniecznychUprawnien, p_listaKoniecznychUprawnien,
                                                                    IDDokumentuDoPodpisu, string.Empty, OpisDokumentuDoPodpisu);
            frmPOSLogowanie.ShowDialog();
            // The chosen operator ID is returned only when the form reports success; a cancel
            // gives 0, so 0 means the document was not signed.
            if (frmPOSLogowanie.Wynik)
                iWynik = frmPOSLogowanie.WybranyOperator;
            else
                iWynik = 0;

            // Disposed explicitly because a form shown with ShowDialog stays alive after closing,
            // which is what lets Wynik and WybranyOperator be read above.
            frmPOSLogowanie.Dispose();
            return iWynik;
        }

        /// <summary>
        /// Wywo³uje formê logowania w trybie autoryzacja
        /// </summary>
        /// <param name="p_listaKoniecznychUprawnien">Lista uprawnieñ koniecznych</param>
        /// <param name="p_lIDDokumentu">Identyfikator autoryzowanego dokumentu</param>
        /// <param name="p_strOpisEkranu">Opis ekranu z którego wywo³ano formê Autoryzuj</param>
        /// <returns>W przypadku powodzenia zwraca True.</returns>
        public bool Autoryzuj(List<EnumUprawnienia> p_listaKoniecznychUprawnien, 
                                List<EnumUprawnienia> p_listaWystarczajacychUprawnien, 
                                long p_lIDDokumentu, long p_lIDLinijkiDokumentu, string p_strOpisEkranu, string p_strTabelaDlaLOG)
        {
            bool bWynik = false;
            
            //Jeœli lecimy w trybie POS Chef&POS Manager to wywo³ujemy formê podaj kod redniony
            if (Narzedzia.DaneStale.RodzajAplikacji == Kontrolki.EnumRodzajAplikacji.POSManager &&
                Narzedzia.DaneStale.RodzajAplikacjiPoPrzelaczeniu == Kontrolki.EnumRodzajAplikacji.CHEF ||
                Narzedzia.DaneStale.RodzajAplikacjiPoPrzelaczeniu == Kontrolki.EnumRodzajAplikacji.API)
            {
                // Full-screen POS dialog; p_lIDLinijkiDokumentu reaches only this branch, since
                // the other form takes no line ID.
                FrmPOSLogowanie frmPOSLogowanie = new FrmPOSLogowanie();
                frmPOSLogowanie.WindowState = FormWindowState.Maximized;

                // The card-reading flag is true only while this dialog is open and is cleared as
                // soon as it closes.
                Parametry.CzyMamyMomentCzytaniaKarty = true;

                frmPOSLogowanie.Start(EnumTrybLogowania.eAutoryzuj, p_strOpisEkranu, p_listaKoniecznychUprawnien,
                                                p_listaWystarczajacychUprawnien, p_lIDDokumentu, p_lIDLinijkiDokumentu, p_strTabelaDlaLOG);
                frmPOSLogowanie.BringToFront();

                frmPOSLogowanie.ShowDialog();

                Parametry.CzyMamyMomentCzytaniaKarty = false;

                // Wynik is read before Dispose, because the form must not be used after disposal.
                bWynik = frmPOSLogowanie.Wynik;

                frmPOSLogowanie.Dispose();
            }
            else
            {
                FrmLogowanie frmLogowanie = new FrmLogowanie(EnumTrybLogowania.eAutoryzuj, p_strOpisEkranu, p_listaKoniecznychUprawnien,
                                                                        p_listaWystarczajacychUprawnien, p_lIDDokumentu, p_strTabelaDlaLOG, String.Empty);
                frmLogowanie.BringToFront();
                frmLogowanie.ShowDialog();

                bWynik = frmLogowanie.Wynik;
                frmLogowanie.Dispose();
            }

            return bWynik;
        }

        /// <summary>
        /// Wywo³uje formê logowania w trybie autoryzacja
        /// </summary>
        /// <param name="p_enumUprawnienie">Uprawnienie wymagane do autoryzacji</param>
        /// <param name="p_lIDDokumentu">Identyfikator autoryzowanego dokumentu</param>
        /// <param name="p_strOpisEkranu">Opis ekranu z którego wywo³ano formê Autoryzuj</param>
        /// <returns>W przypadku powodzenia zwraca True.</returns>
        public bool Autoryzuj(EnumUprawnienia p_enumUprawnienie, long p_lIDDokumentu, string p_strOpisEkranu)
        {
            List<EnumUprawnienia> p_listaKoniecznychUprawnien = new List<EnumUprawnienia>();
            p_listaKoniecznychUprawnien.Add(p_enumUprawnienie);

           return Autoryzuj(p_listaKoniecznychUprawnien, new List<EnumUprawnienia>(), p_lIDDokumentu, 0, p_strOpisEkranu, string.Empty);
        }

        public bool Autoryzuj(EnumUprawnienia p_enumUprawnienie)
        {
            // Shortest form: document ID 0 and an empty screen description.
            return Autoryzuj(p_enumUprawnienie, 0, string.Empty);
        }



        public bool CzyMozeSkorzystacZUprawnienia(EnumUprawnienia p_enumUprawnienieDoSprawdzenia, string p_strOpisUprawnienieniaBezTlumaczenia, bool p_bCzyKorzystamyZAutoryzacji)
        {
            // Same check without the missing-right message.
            return CzyMozeSkorzystacZUprawnienia(p_enumUprawnienieDoSprawdzenia, p_strOpisUprawnienieniaBezTlumaczenia, p_bCzyKorzystamyZAutoryzacji, false); 
        }



        /// <summary>
        /// Sprawdza czy operator mo¿e korzystaæ z uprawnienia. 
        /// </summary>
        /// <param name="p_enumUprawnienieDoSprawdzenia">Uprawnienie z ENUM-a</param>
        /// <param name="p_strOpisUprawnienieniaBezTlumaczenia">Napis opisuj¹cy uprawnieni, 
        ///  ten napis zostanie przet³umaczony na 3 jêzyki poprzez wywo³anie NKJ</param>
        /// <param name="p_bCzyKorzystamyZAutoryzacji">Jeœli parametr ten ma wartoœæ True to mo¿liwoœæ autoryzowania danej operacji do póki operator tego nie zrobi. Je¿eli wartoœæ False operator nie bêdzie móg³ dokonaæ autoryzacji w ramach wywo³ania funkcji CzyMozeSkorzystacZUprawnienia. Jeœli przyjmuje wartoœæ True funkcja zwróci True po dokonaniu autoryzacji.</param>
        /// <param name="p_bCzyKomunikatOBrakuUprawnienia">Jeœli ten parametr jest ustawiony na wartoœæ true i nie ma uprawnienia funkcja wyœwietli komunikat "Brak uprawnienia"</param>
        /// <returns>True jeœli operator mo¿e skorzystaæ z uprawnienia</returns>
        public bool CzyMozeSkorzystacZUprawnienia(EnumUprawnienia p_enumUprawnienieDoSprawdzenia, string p_strOpisUprawnienieniaBezTlumaczenia, bool p_bCzyKorzystamyZAutoryzacji, bool p_bCzyKomunikatOBrakuUprawnienia)
        {
            // The description is translated once up front and reused for both the confirmation
            // dialog and the denial message.
            p_strOpisUprawnienieniaBezTlumaczenia = Napisy.Napis(p_strOpisUprawnienieniaBezTlumaczenia);
            bool bCzyMozeSkorzystac = false;
            // Decision by level: ePelny or eSuper pass; eWymagajPotwierdzenia passes if this
            // operator already confirmed the right, otherwise shows the Autoryzuj dialog when
            // authorisation is allowed, otherwise fails; any other level fails. Example:
            // eWymagajPotwierdzenia, not cached, with p_bCzyKorzystamyZAutoryzacji false gives
            // false with no dialog.
            EnumMocUprawnien enumMocUprawnien = ZalogowanyUzytkownik.ListaUprawnien.JakaMocUprawnienia(p_enumUprawnienieDoSprawdzenia);
            if (enumMocUprawnien == EnumMocUprawnien.ePelny || enumMocUprawnien == EnumMocUprawnien.eSuper)
            {
                bCzyMozeSkorzystac = true;
            }
            else
            {
                if (enumMocUprawnien == EnumMocUprawnien.eWymagajPotwierdzenia)
                {
                    if (CzyPracownikJuzAutoryzowalUprawnienie(ZalogowanyUzytkownik.IDPracownika, p_enumUprawnienieDoSprawdzenia))
                    {
                        bCzyMozeSkorzystac = true;
                    }
                    else if(p_bCzyKorzystamyZAutoryzacji)
                    {
                        // Goes through the singleton rather than this instance and passes document
                        // ID 0.
                        bCzyMozeSkorzystac = Get().Autoryzuj(p_enumUprawnienieDoSprawdzenia, 0, p_strOpisUprawnienieniaBezTlumaczenia);
                    }
                    else
                    {
                        bCzyMozeSkorzystac = false;
                    }
                }
                else if (enumMocUprawnien == EnumMocUprawnien.eBrak)
                {
                    bCzyMozeSkorzystac = false;
                }
            }
            // The message appears only on denial and only when requested; the result is returned
            // either way.
            if( ! bCzyMozeSkorzystac)
            {
                if (p_bCzyKomunikatOBrakuUprawnienia)
                {
                    MBoxPOSChef.Show(p_strOpisUprawnienieniaBezTlumaczenia + "\r\n\r\n" + Napisy.Napis("Brak uprawnienia"), MessageBoxIcon.Stop);
                }
            }
            return bCzyMozeSkorzystac;
        }

        #region Obs³uga obserwowania zmiany N³KojenoœciKont

        /// <summary>
        /// Handler attached in the constructor; it re-arms the read-once flag so the next
        /// _SprawdzINF read returns true.
        /// </summary>
        private void ObslugaSemafora_eventZmianaINF(object sender, EventArgs e)
        {
            m_bSprawdzINF = true; 
        }
        #endregion Obs³uga obserwowania zmiany N³KojenoœciKont


    }
}
