/*
 * Holds process-wide configuration as static state. Each setting is a private static field with an
 * initializer default, exposed through a public static property, and most properties simply store
 * and return that field. A minority get their value elsewhere: some consult
 * Semafory._WartoscSemafora on every read and let a non-empty result override the field, others
 * read it once and cache it behind a sentinel such as 0, -1, 255 or an empty string, and a few
 * test for marker files in Application.StartupPath. Read-only flags are derived from groups of
 * other fields, and several copy-printout identifiers fall back to their base setting while left
 * at 0. Only the card-reading flag takes a lock; every other field is read and written without
 * synchronization, so a reader sees whatever the last setter stored.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Drawing.Printing;
using System.IO;
using System.Net.Mail;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;

namespace Narzedzia
{
    /// <summary>
    /// Being static, there is one copy of every setting per application domain; nothing here resets
    /// fields, so a value persists until a setter overwrites it or a lazy getter replaces its
    /// sentinel.
    /// </summary>
    public static class Parametry
    {
        /// <summary>
        /// The flag is encoded in the string itself, non-empty meaning true. The string object
        /// currently held here is also the object both accessors lock on.
        /// </summary>
        private static string m_CzyMamyMomentCzytaniaKarty = string.Empty;
        /// <summary>
        /// Both accessors capture the current string in sema before entering Monitor and call Exit
        /// on that same captured object, so each Enter pairs with its own Exit even if the setter
        /// swaps the field meanwhile. Because the setter alternates the field between "1" and
        /// String.Empty, which object gets locked depends on the state at the moment an accessor
        /// begins.
        /// </summary>
        public static bool CzyMamyMomentCzytaniaKarty
        {
            get
            {
                // lockTaken starts false and Monitor.Enter sets it to true only once the lock is
                // held, which lets the finally block know whether an Exit is owed.
                var lockTaken = false;
                var sema = m_CzyMamyMomentCzytaniaKarty;
                try
                {
                    // The ref overload of Monitor.Enter guarantees lockTaken reflects acquisition
                    // even if an exception interrupts the call.
                    Monitor.Enter(sema, ref lockTaken);
                    // Length > 0 maps the stored string back to a bool: "1" gives true and
                    // String.Empty gives false.
                    return m_CzyMamyMomentCzytaniaKarty.Length > 0;
                }
                finally
                {
                    // Exit must target sema rather than the field, because the field may now hold
                    // a different string than the one entered.
                    if (lockTaken)
                        Monitor.Exit(sema);
                }
            }
            set
            {
                // Same guarded pattern as the getter: capture, enter, mutate, release the captured
                // object.
                var lockTaken = false;
                var sema = m_CzyMamyMomentCzytaniaKarty;
                try
                {
                    Monitor.Enter(sema, ref lockTaken);
                    // true stores "1", false stores String.Empty; later accessors will lock on the
                    // new string, while this accessor still releases the one it entered.
                    m_CzyMamyMomentCzytaniaKarty = value ? "1" : String.Empty;
                }
                finally
                {
                    if (lockTaken)
                        Monitor.Exit(sema);
                }
            }
        }

        /// <summary>
        /// The settings from here through PAR_AdresSerweraDowozu share one prefix and are plain
        /// stores with no validation, so whatever a caller assigns, null included for the strings,
        /// comes back unchanged.
        /// </summary>
        private static int m_PAR_IDKlientaDowozu = 0;
        /// <summary>
        /// int id, 0 until assigned; the getter adds no lookup or fallback.
        /// </summary>
        public static int PAR_IDKlientaDowozu
        {
            get
            {
                return m_PAR_IDKlientaDowozu;
            }
            set
            {
                m_PAR_IDKlientaDowozu = value;
            }
        }

        /// <summary>
        /// A byte, so only 0 to 255 can be stored; 0 is the initial value.
        /// </summary>
        private static byte m_PAR_RodzajSystemuDowozu = 0;
        public static byte PAR_RodzajSystemuDowozu
        {
            get
            {
                return m_PAR_RodzajSystemuDowozu;
            }
            set
            {
                m_PAR_RodzajSystemuDowozu = value;
            }
        }

        /// <summary>
        /// Free-form parameter text, empty until assigned; nothing here parses or splits it.
        /// </summary>
        private static string m_PAR_ParametrySystemuDowozu = string.Empty;
        public static string PAR_ParametrySystemuDowozu
        {
            get
            {
                return m_PAR_ParametrySystemuDowozu;
            }
            set
            {
                m_PAR_ParametrySystemuDowozu = value;
            }
        }

        /// <summary>
        /// Stored verbatim with no trimming; surrounding spaces reach the caller unchanged.
        /// </summary>
        private static string m_PAR_KluczSerweraDowozu = string.Empty;
        public static string PAR_KluczSerweraDowozu
        {
            get
            {
                return m_PAR_KluczSerweraDowozu;
            }
            set
            {
                m_PAR_KluczSerweraDowozu = value;
            }
        }

        /// <summary>
        /// Empty until assigned; no format check is made on the address text.
        /// </summary>
        private static string m_PAR_AdresSerweraDowozu = string.Empty;
        public static string PAR_AdresSerweraDowozu
        {
            get
            {
                return m_PAR_AdresSerweraDowozu;
            }
            set
            {
                m_PAR_AdresSerweraDowozu = value;
            }
        }

        /// <summary>
        /// Fallback height, used only while the StandardowaWysokoscKontrolki semaphore is absent or
        /// empty.
        /// </summary>
        private static int m_iPAR_StandardowaWysokoscKontrolki = 26;
        /// <summary>
        /// The semaphore wins on every read: when its text is non-empty it is converted with
        /// Convert.ToInt32, so a value like "28" returns 28 and anything assigned through the
        /// setter is ignored while the semaphore stays set. Non-numeric text such as "abc" makes
        /// Convert.ToInt32 throw FormatException out of this getter.
        /// </summary>
        public static int PAR_StandardowaWysokoscKontrolki
        {
            get
            {
                // The semaphore is looked up twice per read, once for the emptiness test and once
                // for the conversion.
                if( !string.IsNullOrEmpty( Semafory._WartoscSemafora( "StandardowaWysokoscKontrolki" ) ) )
                {
                    return Convert.ToInt32( Semafory._WartoscSemafora( "StandardowaWysokoscKontrolki" ) );
                }
                // Reached only when the semaphore is null or empty; returns 26 unless a setter
                // changed the field.
                return m_iPAR_StandardowaWysokoscKontrolki;
            }
            set
            {
                // Stores the fallback only; it takes effect just while no semaphore value is
                // present.
                m_iPAR_StandardowaWysokoscKontrolki = value;
            }
        }

        /// <summary>
        /// 0 doubles as the not-yet-loaded marker for the getter below.
        /// </summary>
        private static int m_iPAR_NazwyNaWyswietlaczu = 0;
        /// <summary>
        /// Lazy load: a read that finds the field at 0 resolves it, and later reads return the
        /// cached value. A stored 0, whether assigned directly or produced by a failed parse, sends
        /// the next read through the load again.
        /// </summary>
        public static int PAR_NazwyNaWyswietlaczu
        {
            get
            {
                if (m_iPAR_NazwyNaWyswietlaczu == 0)
                {
                    // 1 is the value kept when the semaphore is empty; setting it first also
                    // leaves the field non-zero, so an empty semaphore is looked up only once.
                    m_iPAR_NazwyNaWyswietlaczu = 1;
                    if (Semafory._WartoscSemafora("NazwyNaWyswietlaczu").Length > 0)
                    {
                        string strSemafor = Semafory._WartoscSemafora("NazwyNaWyswietlaczu");
                        // int.TryParse writes 0 into the field when parsing fails, so "x" yields 0
                        // now and a fresh load on the next read, while "3" yields 3 and stays
                        // cached.
                        int.TryParse(strSemafor, out m_iPAR_NazwyNaWyswietlaczu);
                    }
                }
                return m_iPAR_NazwyNaWyswietlaczu;
            }
            set
            {
                // Assigning 0 here re-arms the lazy load for the next read.
                m_iPAR_NazwyNaWyswietlaczu = value;
            }
        }
        /// <summary>
        /// Defaults to 999; the setter accepts any int, negatives included, with no clamping.
        /// </summary>
        private static int m_MaksymalnaIloscGosciDoRachunku = 999;
        /// <summary>
        /// Plain store; the limit is only as strict as the value a caller last assigned.
        /// </summary>
        public static int MaksymalnaIloscGosciDoRachunku
        {
            get
            {
                return m_MaksymalnaIloscGosciDoRachunku;
            }
            set
            {
                m_MaksymalnaIloscGosciDoRachunku = value;
            }
        }
        /// <summary>
        /// Starts at 0; nothing here maps the number to a code type.
        /// </summary>
        private static int m_PAR_TypKoduQR = 0;
        /// <summary>
        /// Plain int store with no range check.
        /// </summary>
        public static int PAR_TypKoduQR
        {
            get
            {
                return m_PAR_TypKoduQR;
            }
            set
            {
                m_PAR_TypKoduQR = value;
            }
        }

        /// <summary>
        /// Read-only and resolved once: the sentinel 255 in m_CzyPelnyLogSQL means not checked yet,
        /// and the single File.Exists result is cached as 1 or 0. Creating or deleting the marker
        /// file afterwards has no effect until the process restarts, and there is no setter to
        /// reset it.
        /// </summary>
        public static bool CzyPelnyLogSQL
        {
            get
            {
                if (m_CzyPelnyLogSQL == 255)
                {
                    // Application.StartupPath is the directory of the running executable, so the
                    // marker file is looked for beside the program, not in the working directory.
                    string sFullLogName = Path.Combine(Application.StartupPath, "SQLLogFull.sem");
                    // File.Exists returns false rather than throwing when the path is unreadable,
                    // so access problems read as full logging off.
                    if(File.Exists( sFullLogName ))
                    {
                        m_CzyPelnyLogSQL = 1;
                    }
                    else
                    {
                        m_CzyPelnyLogSQL = 0;
                    }
                }
                // Only 1 gives true; the sentinel never reaches this line because the block above
                // replaces it on first read.
                return (m_CzyPelnyLogSQL == 1);
            }
        }


        /// <summary>
        /// Declared after its property; static field initializers still run before any static
        /// member is used, so the getter sees 255 on its first call.
        /// </summary>
        private static byte m_CzyPelnyLogSQL = 255;
        /// <summary>
        /// Starts at -1; the property below returns it unchanged until assigned.
        /// </summary>
        private static int m_PAR_SygnalizacjaBrakuObslugiStolikaMinut = -1;

        /// <summary>
        /// Plain int store; callers see -1 until a value is set.
        /// </summary>
        public static int PAR_SygnalizacjaBrakuObslugiStolikaMinut
        {
            get
            {
                return m_PAR_SygnalizacjaBrakuObslugiStolikaMinut;
            }
            set
            {
                m_PAR_SygnalizacjaBrakuObslugiStolikaMinut = value;
            }
        }
        /// <summary>
        /// The next five settings share one prefix; the four strings start empty and are returned
        /// exactly as assigned.
        /// </summary>
        private static string m_PAR_LoyaltyPlantServer = string.Empty;
        public static string PAR_LoyaltyPlantServer
        {
            get
            {
                return m_PAR_LoyaltyPlantServer;
            }
            set
            {
                m_PAR_LoyaltyPlantServer = value;
            }
        }
        /// <summary>
        /// Version text kept as given, with no parsing or comparison here.
        /// </summary>
        private static string m_PAR_LoyaltyPlantWersja = string.Empty;
        public static string PAR_LoyaltyPlantWersja
        {
            get
            {
                return m_PAR_LoyaltyPlantWersja;
            }
            set
            {
                m_PAR_LoyaltyPlantWersja = value;
            }
        }
        /// <summary>
        /// Key text stored in memory as given; nothing here masks or encodes it.
        /// </summary>
        private static string m_PAR_LoyaltyPlantAPIKEY = string.Empty;
        public static string PAR_LoyaltyPlantAPIKEY
        {
            get
            {
                return m_PAR_LoyaltyPlantAPIKEY;
            }
            set
            {
                m_PAR_LoyaltyPlantAPIKEY = value;
            }
        }
        /// <summary>
        /// String identifier, empty until assigned.
        /// </summary>
        private static string m_PAR_LoyaltyPlantEstablishmentID = string.Empty;
        public static string PAR_LoyaltyPlantEstablishmentID
        {
            get
            {
                return m_PAR_LoyaltyPlantEstablishmentID;
            }
            set
            {
                m_PAR_LoyaltyPlantEstablishmentID = value;
            }
        }
        /// <summary>
        /// byte payment id for the same group, 0 until assigned.
        /// </summary>
        private static byte m_PAR_FPLIDLoyaltyPlant = 0;
        public static byte PAR_FPLIDLoyaltyPlant
        {
            get
            {
                return m_PAR_FPLIDLoyaltyPlant;
            }
            set
            {
                m_PAR_FPLIDLoyaltyPlant = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned; reading it has no side effects.
        /// </summary>
        private static bool m_CzyRysujemyKrzeslaNaDiagramieSali = false;
        public static bool CzyRysujemyKrzeslaNaDiagramieSali
        {
            get
            {
                return m_CzyRysujemyKrzeslaNaDiagramieSali;
            }
            set
            {
                m_CzyRysujemyKrzeslaNaDiagramieSali = value;
            }
        }
        /// <summary>
        /// Plain flag, false until assigned; nothing in this class reacts when it changes.
        /// </summary>
        private static bool m_bCzySchowalemEkranLogowania = false;
        public static bool CzySchowalemEkranLogowania
        {
            get
            {
                return m_bCzySchowalemEkranLogowania;
            }
            set
            {
                m_bCzySchowalemEkranLogowania = value;
            }
        }
        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_bCzyLogowanieAkcja = false;
        public static bool CzyLogowanieAkcja
        {
            get
            {
                return m_bCzyLogowanieAkcja;
            }
            set
            {
                m_bCzyLogowanieAkcja = value;
            }
        }
        /// <summary>
        /// A public field, not a property: assignments go straight to storage with no accessor in
        /// between.
        /// </summary>
        public static bool CzyMozliwaEdycjaKwotyNaFakturze = false;
        /// <summary>
        /// Another public field; it starts false and is read and written directly by callers.
        /// </summary>
        public static bool CzyBlokadaParagonowOnline = false;
        /// <summary>
        /// Backing fields for the pair of properties that follow, declared together above them.
        /// </summary>
        private static string m_PAR_ZewnetrznySystemBiletowParametry = string.Empty;
        private static int m_PAR_ZewnetrznySystemBiletow = 0;
        /// <summary>
        /// int store, 0 until assigned; PAR_ZewnetrznySystemBiletowParametry carries its
        /// accompanying text.
        /// </summary>
        public static int PAR_ZewnetrznySystemBiletow
        {
            get
            {
                return m_PAR_ZewnetrznySystemBiletow;
            }
            set
            {
                m_PAR_ZewnetrznySystemBiletow = value;
            }
        }
        /// <summary>
        /// String store, empty until assigned and returned verbatim.
        /// </summary>
        public static string PAR_ZewnetrznySystemBiletowParametry
        {
            get
            {
                return m_PAR_ZewnetrznySystemBiletowParametry;
            }
            set
            {
                m_PAR_ZewnetrznySystemBiletowParametry = value;
            }
        }
        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_CzyObslugujemyPowiazaniaGosciWHotelu = false;
        public static bool CzyObslugujemyPowiazaniaGosciWHotelu
        {
            get
            {
                return m_CzyObslugujemyPowiazaniaGosciWHotelu;
            }
            set
            {
                m_CzyObslugujemyPowiazaniaGosciWHotelu = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_CzyMamyTrasyDostaw = false;
        public static bool CzyMamyTrasyDostaw
        {
            get
            {
                return m_CzyMamyTrasyDostaw;
            }
            set
            {
                m_CzyMamyTrasyDostaw = value;
            }
        }




        private static bool m_CzyPokazywacMenuProdukcji = false;

        /// <summary>
        /// Evaluated on every read from the ShowProduction semaphore; only the exact text "1" gives
        /// true, so " 1" or "true" give false.
        /// </summary>
        public static bool CzyPokazywacMenuProdukcji
        {
            get
            {
                // The semaphore is re-read each time, so a change to it shows up on the next read
                // without a restart.
                return Semafory._WartoscSemafora("ShowProduction") == "1";
            }
            set
            {
                m_CzyPokazywacMenuProdukcji = value;
            }
        }
        /// <summary>
        /// An empty string marks the path as unresolved for the getter.
        /// </summary>
        private static string m_strSciezkaDoObrazkow = string.Empty;
        /// <summary>
        /// Resolved lazily on first read and then cached: the LOCALPATH4IMAGES semaphore if
        /// non-empty, otherwise an IMAGES folder under Katalogi.DaneAplikacji. Assigning
        /// string.Empty through the setter forces a fresh resolution on the next read.
        /// </summary>
        public static string SciezkaDoObrazkow
        {
            get
            {
                // Compared to string.Empty rather than IsNullOrEmpty, so a null assigned through
                // the setter skips resolution and is returned as null.
                if (m_strSciezkaDoObrazkow == string.Empty)
                {
                    if (Semafory._WartoscSemafora("LOCALPATH4IMAGES").Length > 0)
                    {
                        // The semaphore text is cached as is, with no trimming or existence check
                        // on the folder.
                        m_strSciezkaDoObrazkow = Semafory._WartoscSemafora("LOCALPATH4IMAGES");
                    }
                    else
                    {
                        // Path.Combine supplies the separator, so the result is the IMAGES folder
                        // beneath Katalogi.DaneAplikacji whether or not that value ends with one.
                        m_strSciezkaDoObrazkow = Path.Combine(Katalogi.DaneAplikacji, "IMAGES");
                    }
                }
                return m_strSciezkaDoObrazkow;
            }
            set
            {
                m_strSciezkaDoObrazkow = value;
            }
        }
        /// <summary>
        /// Empty means unresolved, as in the property below.
        /// </summary>
        private static string m_strPAR_PonLTyp = "";
        /// <summary>
        /// The first read takes the PonLTyp semaphore or, when it is empty, the fixed fallback
        /// "PIZZAONLINE", and caches the choice; a later change to the semaphore is not seen unless
        /// the setter resets the field to empty.
        /// </summary>
        public static string PonLTyp
        {
            get
            {
                if( m_strPAR_PonLTyp == string.Empty )
                {
                    if( Semafory._WartoscSemafora( "PonLTyp" ).Length > 0 )
                    {
                        m_strPAR_PonLTyp = Semafory._WartoscSemafora( "PonLTyp" );
                    }
                    else
                    {
                        m_strPAR_PonLTyp = "PIZZAONLINE";
                    }
                }
                return m_strPAR_PonLTyp;
            }
            set
            {
                m_strPAR_PonLTyp = value;
            }
        }

        /// <summary>
        /// 0 is both the default and the retry marker for the getter.
        /// </summary>
        private static byte m_byPAR_PonLFPLIDPlatnosciCC = 0;
        /// <summary>
        /// While the field is 0, every read re-checks the PonLFPLIDCC semaphore; once a non-zero id
        /// is stored it is returned without further lookups.
        /// </summary>
        public static byte PAR_PonLFPLIDPlatnosciCC
        {
            get
            {
                if( m_byPAR_PonLFPLIDPlatnosciCC == 0 && Semafory._WartoscSemafora( "PonLFPLIDCC" ).Length > 0 )
                {
                    string strSemafor = Semafory._WartoscSemafora( "PonLFPLIDCC" );
                    // byte.TryParse fails for non-numeric text or values outside 0 to 255 and then
                    // writes 0, so "300" or "abc" leave the field at 0 and the lookup repeats on
                    // the next read; "5" is cached as 5.
                    byte.TryParse( strSemafor, out m_byPAR_PonLFPLIDPlatnosciCC );
                }
                return m_byPAR_PonLFPLIDPlatnosciCC;
            }
            set
            {
                m_byPAR_PonLFPLIDPlatnosciCC = value;
            }
        }

        /// <summary>
        /// 0 again serves as both the default and the retry marker.
        /// </summary>
        private static byte m_byPAR_PonLFPLIDPlatnosciKredyt  = 0;
        /// <summary>
        /// Same retry-while-zero pattern as PAR_PonLFPLIDPlatnosciCC, keyed on the PonLFPLIDK
        /// semaphore.
        /// </summary>
        public static byte PAR_PonLFPLIDPlatnosciKredyt
        {
            get
            {
                if( m_byPAR_PonLFPLIDPlatnosciKredyt == 0 && Semafory._WartoscSemafora( "PonLFPLIDK" ).Length > 0 )
                {
                    string  strSemafor = Semafory._WartoscSemafora( "PonLFPLIDK" );
                    // A failed or out-of-range parse stores 0, so the semaphore is consulted again
                    // on the next read.
                    byte.TryParse( strSemafor, out m_byPAR_PonLFPLIDPlatnosciKredyt );
                }
                return m_byPAR_PonLFPLIDPlatnosciKredyt;
            }
            set
            {
                m_byPAR_PonLFPLIDPlatnosciKredyt = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_CzyPokazywacEdycjeSmieci = false;
        public static bool CzyPokazywacEdycjeSmieci
        {
            get
            {
                return m_CzyPokazywacEdycjeSmieci;
            }
            set
            {
                m_CzyPokazywacEdycjeSmieci = value;
            }
        }
        
        /// <summary>
        /// Empty means not loaded; the getter keeps retrying the semaphore while it stays empty.
        /// </summary>
        private static string m_strPAR_SaldaOnlineAdres = "";
        /// <summary>
        /// Loaded from the SaldaOnlineAdres semaphore while the field is empty. The emptiness test
        /// trims the semaphore, but the stored value is the untrimmed text, so " x " is cached with
        /// its spaces; a whitespace-only semaphore is skipped and re-checked on each read.
        /// </summary>
        public static string PAR_SaldaOnlineAdres
        {
            get
            {
                // Reads the field's Length directly, so a null assigned through the setter makes
                // this getter throw NullReferenceException.
                if( m_strPAR_SaldaOnlineAdres.Length == 0 && Semafory._WartoscSemafora( "SaldaOnlineAdres" ).Trim().Length > 0 )
                {
                    m_strPAR_SaldaOnlineAdres = Semafory._WartoscSemafora( "SaldaOnlineAdres" );
                }
                return m_strPAR_SaldaOnlineAdres;
            }
            set
            {
                m_strPAR_SaldaOnlineAdres = value;
            }
        }

        /// <summary>
        /// -1 marks the value as not yet loaded.
        /// </summary>
        private static int m_iPAR_PonLIloscMinutNaAktualizowanieOpoznieniaDowozow = -1;
        /// <summary>
        /// First read resolves the minutes from a semaphore and caches them; the -1 test is the
        /// only trigger, so a resolved 0 is also cached and the semaphore is consulted once per
        /// process unless the setter stores -1 again.
        /// </summary>
        public static int PAR_PonLIloscMinutNaAktualizowanieOpoznieniaDowozow
        {
            get
            {
                if( m_iPAR_PonLIloscMinutNaAktualizowanieOpoznieniaDowozow == -1 )
                {
                    // Setting 0 first guarantees the field leaves the -1 state even if the
                    // semaphore is missing.
                    m_iPAR_PonLIloscMinutNaAktualizowanieOpoznieniaDowozow = 0;
                    // TryParse writes 0 on failure, so a missing or non-numeric semaphore ends as
                    // 0; "15" ends as 15.
                    int.TryParse( Semafory._WartoscSemafora( "PonLIloscMinutNaAktualizowanieOpoznieniaDowozow" ), out m_iPAR_PonLIloscMinutNaAktualizowanieOpoznieniaDowozow );
                }
                return m_iPAR_PonLIloscMinutNaAktualizowanieOpoznieniaDowozow;
            }
            set
            {
                m_iPAR_PonLIloscMinutNaAktualizowanieOpoznieniaDowozow = value;
            }
        }

        /// <summary>
        /// Empty means not loaded, as for the address above.
        /// </summary>
        private static string m_strPAR_SaldaOnlineIdentyfikator = "";
        /// <summary>
        /// Same lazy pattern as PAR_SaldaOnlineAdres for the SaldaOnlineIdentyfikator semaphore;
        /// this value is one of the three tested by CzyMamySaldaOnline.
        /// </summary>
        public static string PAR_SaldaOnlineIdentyfikator
        {
            get
            {
                // The trimmed semaphore must be non-empty for a load; the stored text keeps any
                // spaces.
                if( m_strPAR_SaldaOnlineIdentyfikator.Length == 0 && Semafory._WartoscSemafora( "SaldaOnlineIdentyfikator" ).Trim().Length > 0 )
                {
                    m_strPAR_SaldaOnlineIdentyfikator = Semafory._WartoscSemafora( "SaldaOnlineIdentyfikator" );
                }
                return m_strPAR_SaldaOnlineIdentyfikator;
            }
            set
            {
                m_strPAR_SaldaOnlineIdentyfikator = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_CzyMamyAutoryzacjeTORVADOR = false;
        public static bool CzyMamyAutoryzacjeTORVADOR
        {
            get
            {
                return m_CzyMamyAutoryzacjeTORVADOR;
            }
            set
            {
                m_CzyMamyAutoryzacjeTORVADOR = value;
            }
        }
        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_CzyDrukujemyNumerekDoRachunku = false;

        public static bool CzyDrukujemyNumerekDoRachunku
        {
            get
            {
                return m_CzyDrukujemyNumerekDoRachunku;
            }
            set
            {
                m_CzyDrukujemyNumerekDoRachunku = value;
            }
        }
        /// <summary>
        /// Empty means not loaded, so the getter keeps trying the semaphore.
        /// </summary>
        private static string m_strPAR_SaldaOnlineKlucz = string.Empty;
        /// <summary>
        /// Third lazily loaded value of the same group, from the SaldaOnlineKlucz semaphore; the
        /// stored text is untrimmed.
        /// </summary>
        public static string PAR_SaldaOnlineKlucz
        {
            get
            {
                if( m_strPAR_SaldaOnlineKlucz.Length == 0 && Semafory._WartoscSemafora( "SaldaOnlineKlucz" ).Trim().Length > 0 )
                {
                    m_strPAR_SaldaOnlineKlucz = Semafory._WartoscSemafora( "SaldaOnlineKlucz" );
                }
                return m_strPAR_SaldaOnlineKlucz;
            }
            set
            {
                m_strPAR_SaldaOnlineKlucz = value;
            }
        }
        /// <summary>
        /// Backing fields for the properties that follow are declared together here; each starts
        /// empty, zero or false.
        /// </summary>
        private static string m_PAR_KluczYandex = string.Empty;
        private static int m_PAR_RodzajPrzywolywaczaKelnerow = 0;
        private static int m_PAR_RodzajPrzywolywaczaKlientow = 0;
        private static string m_PAR_PolaczeniePrzywolywaczaKelnerow = string.Empty;
        private static string m_PAR_PolaczeniePrzywolywaczaKlientow = string.Empty;
        private static bool m_PAR_CzySzczegoloweZapisyOperacjiNaKontrahentach = false;
        /// <summary>
        /// Starts empty; the UID property below adds no formatting or validation.
        /// </summary>
        private static string m_UID = string.Empty;
        /// <summary>
        /// The two type fields are bytes (0 to 255); their parameter strings sit in separate fields
        /// below.
        /// </summary>
        private static byte m_PAR_ZewnetrznySystemMonitorujacyRezerwacjeTyp = 0;
        private static byte m_PAR_ZewnetrznySystemMonitorujacyTransakcjeTyp = 0;
        private static string m_PAR_ZewnetrznySystemMonitorujacyRezerwacjeParametry = string.Empty;
        private static string m_PAR_ZewnetrznySystemMonitorujacyTransakcjeParametry = string.Empty;

        /// <summary>
        /// String store, empty until assigned.
        /// </summary>
        public static string PAR_KluczYandex
        {
            get
            {
                return m_PAR_KluczYandex;
            }
            set
            {
                m_PAR_KluczYandex = value;
            }
        }
        /// <summary>
        /// int store, 0 until assigned; it pairs with the connection string for the same device
        /// kind.
        /// </summary>
        public static int PAR_RodzajPrzywolywaczaKelnerow
        {
            get
            {
                return m_PAR_RodzajPrzywolywaczaKelnerow;
            }
            set
            {
                m_PAR_RodzajPrzywolywaczaKelnerow = value;
            }
        }
        /// <summary>
        /// int store, 0 until assigned.
        /// </summary>
        public static int PAR_RodzajPrzywolywaczaKlientow
        {
            get
            {
                return m_PAR_RodzajPrzywolywaczaKlientow;
            }
            set
            {
                m_PAR_RodzajPrzywolywaczaKlientow = value;
            }
        }
        /// <summary>
        /// Connection text kept verbatim; nothing here parses it.
        /// </summary>
        public static string PAR_PolaczeniePrzywolywaczaKelnerow
        {
            get
            {
                return m_PAR_PolaczeniePrzywolywaczaKelnerow;
            }
            set
            {
                m_PAR_PolaczeniePrzywolywaczaKelnerow = value;
            }
        }
        /// <summary>
        /// Connection text kept verbatim; nothing here parses it.
        /// </summary>
        public static string PAR_PolaczeniePrzywolywaczaKlientow
        {
            get
            {
                return m_PAR_PolaczeniePrzywolywaczaKlientow;
            }
            set
            {
                m_PAR_PolaczeniePrzywolywaczaKlientow = value;
            }
        }
        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        public static bool PAR_CzySzczegoloweZapisyOperacjiNaKontrahentach
        {
            get
            {
                return m_PAR_CzySzczegoloweZapisyOperacjiNaKontrahentach;
            }
            set
            {
                m_PAR_CzySzczegoloweZapisyOperacjiNaKontrahentach = value;
            }
        }
        /// <summary>
        /// Plain string store for the identifier kept in m_UID.
        /// </summary>
        public static string UID
        {
            get
            {
                return m_UID;
            }
            set
            {
                m_UID = value;
            }
        }
        /// <summary>
        /// byte type code, 0 until assigned.
        /// </summary>
        public static byte PAR_ZewnetrznySystemMonitorujacyRezerwacjeTyp
        {
            get
            {
                return m_PAR_ZewnetrznySystemMonitorujacyRezerwacjeTyp;
            }
            set
            {
                m_PAR_ZewnetrznySystemMonitorujacyRezerwacjeTyp = value;
            }
        }
        /// <summary>
        /// byte type code, 0 until assigned.
        /// </summary>
        public static byte PAR_ZewnetrznySystemMonitorujacyTransakcjeTyp
        {
            get
            {
                return m_PAR_ZewnetrznySystemMonitorujacyTransakcjeTyp;
            }
            set
            {
                m_PAR_ZewnetrznySystemMonitorujacyTransakcjeTyp = value;
            }
        }
        /// <summary>
        /// Parameter text, empty until assigned.
        /// </summary>
        public static string PAR_ZewnetrznySystemMonitorujacyRezerwacjeParametry
        {
            get
            {
                return m_PAR_ZewnetrznySystemMonitorujacyRezerwacjeParametry;
            }
            set
            {
                m_PAR_ZewnetrznySystemMonitorujacyRezerwacjeParametry = value;
            }
        }
        /// <summary>
        /// Parameter text, empty until assigned.
        /// </summary>
        public static string PAR_ZewnetrznySystemMonitorujacyTransakcjeParametry
        {
            get
            {
                return m_PAR_ZewnetrznySystemMonitorujacyTransakcjeParametry;
            }
            set
            {
                m_PAR_ZewnetrznySystemMonitorujacyTransakcjeParametry = value;
            }
        }

        /// <summary>
        /// Its backing field m_bPAR_CzyDrukowacPotwierdzenieWydaniaZaLimitZKarty is declared much
        /// further down; placement does not matter, since static fields are initialized before
        /// first use and it starts false.
        /// </summary>
        public static bool PAR_CzyDrukowacPotwierdzenieWydaniaZaLimitZKarty
        {
            get
            {
                return m_bPAR_CzyDrukowacPotwierdzenieWydaniaZaLimitZKarty;
            }
            set
            {
                m_bPAR_CzyDrukowacPotwierdzenieWydaniaZaLimitZKarty = value;
            }
        }
        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_PAR_CzyPytacORabatPrzyWydrukuRachunkuWstepnego = false;

        public static bool PAR_CzyPytacORabatPrzyWydrukuRachunkuWstepnego
        {
            get
            {
                return m_PAR_CzyPytacORabatPrzyWydrukuRachunkuWstepnego;
            }
            set
            {
                m_PAR_CzyPytacORabatPrzyWydrukuRachunkuWstepnego = value;
            }
        }

        /// <summary>
        /// byte kind, 0 until assigned.
        /// </summary>
        private static byte m_RodzajCzytnikaDokumentow = 0;

        public static byte RodzajCzytnikaDokumentow
        {
            get
            {
                return m_RodzajCzytnikaDokumentow;
            }
            set
            {
                m_RodzajCzytnikaDokumentow = value;
            }
        }


        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_CzyParagonyZOszukanymNipem = false;

        public static bool CzyParagonyZOszukanymNipem
        {
            get
            {
                return m_CzyParagonyZOszukanymNipem;
            }
            set
            {
                m_CzyParagonyZOszukanymNipem = value;
            }
        }
        /// <summary>
        /// Key text stored in memory as given, empty until assigned.
        /// </summary>
        private static string m_FacebookAPIKey = string.Empty;
        public static string FacebookAPIKey
        {
            get
            {
                return m_FacebookAPIKey;
            }
            set
            {
                m_FacebookAPIKey = value;
            }
        }
        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_CzyDuzaBazaKlientow = false;
        public static bool CzyDuzaBazaKlientow
        {
            get
            {
                return m_CzyDuzaBazaKlientow;
            }
            set
            {
                m_CzyDuzaBazaKlientow = value;
            }
        }
        /// <summary>
        /// The next four backing fields precede their properties; m_RodzajWysylkiNaPokoj starts at
        /// 0, which the setter never stores.
        /// </summary>
        private static byte m_RodzajWysylkiNaPokoj = 0;
        private static bool m_CzyUzywamWyjatkowArtykulowWRezerwacjach = false;
        private static bool m_PAR_CzyMozliwaRezerwacjaNakladajacaSieNaZakonczona = false;
        private static string m_Kamera = string.Empty;

        /// <summary>
        /// String store, empty until assigned.
        /// </summary>
        public static string Kamera
        {
            get
            {
                return m_Kamera;
            }
            set
            {
                m_Kamera = value;
            }
        }

        /// <summary>
        /// The setter coerces 0 to 1, so once anything has been assigned the getter never returns
        /// 0; before the first assignment it still returns the initial 0.
        /// </summary>
        public static byte RodzajWysylkiNaPokoj
        {
            get
            {
                return m_RodzajWysylkiNaPokoj;
            }
            set
            {
                m_RodzajWysylkiNaPokoj = value;
                // Example: assigning 0 stores 1, assigning 2 stores 2.
                if( m_RodzajWysylkiNaPokoj == 0 )
                {
                    m_RodzajWysylkiNaPokoj = 1;
                }
            }
        }
        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        public static bool CzyUzywamWyjatkowArtykulowWRezerwacjach
        {
            get
            {
                return m_CzyUzywamWyjatkowArtykulowWRezerwacjach;
            }
            set
            {
                m_CzyUzywamWyjatkowArtykulowWRezerwacjach = value;
            }
        }
        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        public static bool PAR_CzyMozliwaRezerwacjaNakladajacaSieNaZakonczona
        {
            get
            {
                return m_PAR_CzyMozliwaRezerwacjaNakladajacaSieNaZakonczona;
            }
            set
            {
                m_PAR_CzyMozliwaRezerwacjaNakladajacaSieNaZakonczona = value;
            }
        }

        /// <summary>
        /// A public mutable list shared by the whole process; callers add and remove entries
        /// directly, and nothing here locks, deduplicates or normalizes them.
        /// </summary>
        public static List<string> NipyWymagajaceDodatkowejKontroli = new List<string>();

        /// <summary>
        /// The PAR_RADNazwa* strings from here on are plain stores, all starting empty and returned
        /// exactly as assigned.
        /// </summary>
        private static string m_PAR_RADNazwaBilety = string.Empty;

        public static string PAR_RADNazwaBilety
        {
            get
            {
                return m_PAR_RADNazwaBilety;
            }
            set
            {
                m_PAR_RADNazwaBilety = value;
            }
        }

        /// <summary>
        /// Empty until assigned.
        /// </summary>
        private static string m_PAR_RADNazwaBony = string.Empty;

        public static string PAR_RADNazwaBony
        {
            get
            {
                return m_PAR_RADNazwaBony;
            }
            set
            {
                m_PAR_RADNazwaBony = value;
            }
        }
        /// <summary>
        /// Empty until assigned.
        /// </summary>
        private static string m_PAR_RADNazwaFaktura = string.Empty;

        public static string PAR_RADNazwaFaktura
        {
            get
            {
                return m_PAR_RADNazwaFaktura;
            }
            set
            {
                m_PAR_RADNazwaFaktura = value;
            }
        }

        /// <summary>
        /// Empty until assigned.
        /// </summary>
        private static string m_PAR_RADNazwaFakturaUproszczona = string.Empty;

        public static string PAR_RADNazwaFakturaUproszczona
        {
            get
            {
                return m_PAR_RADNazwaFakturaUproszczona;
            }
            set
            {
                m_PAR_RADNazwaFakturaUproszczona = value;
            }
        }
        /// <summary>
        /// Empty until assigned.
        /// </summary>
        private static string m_PAR_RADNazwaRachunek = string.Empty;

        public static string PAR_RADNazwaRachunek
        {
            get
            {
                return m_PAR_RADNazwaRachunek;
            }
            set
            {
                m_PAR_RADNazwaRachunek = value;
            }
        }

        /// <summary>
        /// Empty until assigned.
        /// </summary>
        private static string m_PAR_RADNazwaRachunekKopia = string.Empty;

        public static string PAR_RADNazwaRachunekKopia
        {
            get
            {
                return m_PAR_RADNazwaRachunekKopia;
            }
            set
            {
                m_PAR_RADNazwaRachunekKopia = value;
            }
        }

        /// <summary>
        /// Empty until assigned.
        /// </summary>
        private static string m_PAR_RADNazwaRachunekWstepny = string.Empty;

        public static string PAR_RADNazwaRachunekWstepny
        {
            get
            {
                return m_PAR_RADNazwaRachunekWstepny;
            }
            set
            {
                m_PAR_RADNazwaRachunekWstepny = value;
            }
        }

        /// <summary>
        /// Empty until assigned.
        /// </summary>
        private static string m_PAR_RADNazwaRachunekWynos = string.Empty;

        public static string PAR_RADNazwaRachunekWynos
        {
            get
            {
                return m_PAR_RADNazwaRachunekWynos;
            }
            set
            {
                m_PAR_RADNazwaRachunekWynos = value;
            }
        }

        /// <summary>
        /// Empty until assigned; unlike the numeric copy ids further down, it has no fallback to
        /// the non-copy name.
        /// </summary>
        private static string m_PAR_RADNazwaRachunekWynosKopia = string.Empty;

        public static string PAR_RADNazwaRachunekWynosKopia
        {
            get
            {
                return m_PAR_RADNazwaRachunekWynosKopia;
            }
            set
            {
                m_PAR_RADNazwaRachunekWynosKopia = value;
            }
        }
        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_PAR_CzyObslugaStatusowStolikow = false;

        public static bool PAR_CzyObslugaStatusowStolikow
        {
            get
            {
                return m_PAR_CzyObslugaStatusowStolikow;
            }
            set
            {
                m_PAR_CzyObslugaStatusowStolikow = value;
            }
        }

        /// <summary>
        /// A short, so values run from -32768 to 32767; 0 until assigned.
        /// </summary>
        private static short m_PAR_IloscMinutPrzedRezerwacjaStolika = 0;

        public static short PAR_IloscMinutPrzedRezerwacjaStolika
        {
            get
            {
                return m_PAR_IloscMinutPrzedRezerwacjaStolika;
            }
            set
            {
                m_PAR_IloscMinutPrzedRezerwacjaStolika = value;
            }
        }
        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_PAR_CzyKontrolaIlosciZwracanychPOS = false;

        public static bool PAR_CzyKontrolaIlosciZwracanychPOS
        {
            get
            {
                return m_PAR_CzyKontrolaIlosciZwracanychPOS;
            }
            set
            {
                m_PAR_CzyKontrolaIlosciZwracanychPOS = value;
            }
        }
        /// <summary>
        /// Code text kept verbatim, with no format check.
        /// </summary>
        private static string m_PAR_KodUrzeduSkarbowego = string.Empty;

        public static string PAR_KodUrzeduSkarbowego
        {
            get
            {
                return m_PAR_KodUrzeduSkarbowego;
            }
            set
            {
                m_PAR_KodUrzeduSkarbowego = value;
            }
        }
        /// <summary>
        /// int id, 0 until assigned.
        /// </summary>
        private static int m_PAR_CechaOpisujacaPunktDostawy = 0;

        public static int PAR_CechaOpisujacaPunktDostawy
        {
            get
            {
                return m_PAR_CechaOpisujacaPunktDostawy;
            }
            set
            {
                m_PAR_CechaOpisujacaPunktDostawy = value;
            }
        }
        /// <summary>
        /// int id, 0 until assigned.
        /// </summary>
        private static int m_PAR_CechaOpisujacaNaszNumerUDostawcy = 0;

        public static int PAR_CechaOpisujacaNaszNumerUDostawcy
        {
            get
            {
                return m_PAR_CechaOpisujacaNaszNumerUDostawcy;
            }
            set
            {
                m_PAR_CechaOpisujacaNaszNumerUDostawcy = value;
            }
        }
        /// <summary>
        /// int id, 0 until assigned.
        /// </summary>
        private static int m_PAR_CechaOpisujacaKodOdbiorcy = 0;

        public static int PAR_CechaOpisujacaKodOdbiorcy
        {
            get
            {
                return m_PAR_CechaOpisujacaKodOdbiorcy;
            }
            set
            {
                m_PAR_CechaOpisujacaKodOdbiorcy = value;
            }
        }
        /// <summary>
        /// Key text stored as given, empty until assigned.
        /// </summary>
        private static string m_PAR_KluczGoogleMaps = string.Empty;

        public static string PAR_KluczGoogleMaps
        {
            get
            {
                return m_PAR_KluczGoogleMaps;
            }
            set
            {
                m_PAR_KluczGoogleMaps = value;
            }
        }

        /// <summary>
        /// int id, 0 until assigned.
        /// </summary>
        private static int m_PAR_OBRIDLogo = 0;

        public static int PAR_OBRIDLogo
        {
            get
            {
                return m_PAR_OBRIDLogo;
            }
            set
            {
                m_PAR_OBRIDLogo = value;
            }
        }

        /// <summary>
        /// int kind, 0 until assigned.
        /// </summary>
        private static int m_PAR_RodzajCzytnikaLiniiPapilarnych = 0;

        public static int PAR_RodzajCzytnikaLiniiPapilarnych
        {
            get
            {
                return m_PAR_RodzajCzytnikaLiniiPapilarnych;
            }
            set
            {
                m_PAR_RodzajCzytnikaLiniiPapilarnych = value;
            }
        }

        /// <summary>
        /// String kept verbatim; no length or digit validation is done here.
        /// </summary>
        private static string m_PAR_FirmaILN = string.Empty;

        public static string PAR_FirmaILN
        {
            get
            {
                return m_PAR_FirmaILN;
            }
            set
            {
                m_PAR_FirmaILN = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_PAR_CzyZamowieniaSurowcowNaBazieCentralnej = false;

        public static bool PAR_CzyZamowieniaSurowcowNaBazieCentralnej
        {
            get
            {
                return m_PAR_CzyZamowieniaSurowcowNaBazieCentralnej;
            }
            set
            {
                m_PAR_CzyZamowieniaSurowcowNaBazieCentralnej = value;
            }
        }

        #region Parametry bankowości elektronicznej
        /// <summary>
        /// int kind for the banking group, 0 until assigned.
        /// </summary>
        private static int m_PAR_RodzajSystemuBankowego = 0;

        public static int PAR_RodzajSystemuBankowego
        {
            get
            {
                return m_PAR_RodzajSystemuBankowego;
            }
            set
            {
                m_PAR_RodzajSystemuBankowego = value;
            }
        }

        /// <summary>
        /// Directory text stored as given; nothing checks that the folder exists.
        /// </summary>
        private static string m_PAR_KatalogPlikowZBanku = string.Empty;

        public static string PAR_KatalogPlikowZBanku
        {
            get
            {
                return m_PAR_KatalogPlikowZBanku;
            }
            set
            {
                m_PAR_KatalogPlikowZBanku = value;
            }
        }
        #endregion

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_PAR_CzyZatwierdzanieZamowien = false;

        public static bool PAR_CzyZatwierdzanieZamowien
        {
            get
            {
                return m_PAR_CzyZatwierdzanieZamowien;
            }
            set
            {
                m_PAR_CzyZatwierdzanieZamowien = value;
            }
        }
        /// <summary>
        /// First of two decimal thresholds, both 0 by default; they are stored independently and no
        /// relation between Mala and Duza is checked here.
        /// </summary>
        private static decimal m_PAR_KwotaZamowieniaMala = 0;

        public static decimal PAR_KwotaZamowieniaMala
        {
            get
            {
                return m_PAR_KwotaZamowieniaMala;
            }
            set
            {
                m_PAR_KwotaZamowieniaMala = value;
            }
        }
        /// <summary>
        /// Second decimal threshold, 0 until assigned.
        /// </summary>
        private static decimal m_PAR_KwotaZamowieniaDuza = 0;

        public static decimal PAR_KwotaZamowieniaDuza
        {
            get
            {
                return m_PAR_KwotaZamowieniaDuza;
            }
            set
            {
                m_PAR_KwotaZamowieniaDuza = value;
            }
        }
        /// <summary>
        /// Directory text stored as given; no existence check.
        /// </summary>
        private static string m_PAR_KatalogPlikowZamowien = string.Empty;

        public static string PAR_KatalogPlikowZamowien
        {
            get
            {
                return m_PAR_KatalogPlikowZamowien;
            }
            set
            {
                m_PAR_KatalogPlikowZamowien = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_PAR_CzyKontrolaBezpieczenstwaHasla = false;

        public static bool PAR_CzyKontrolaBezpieczenstwaHasla
        {
            get
            {
                return m_PAR_CzyKontrolaBezpieczenstwaHasla;
            }
            set
            {
                m_PAR_CzyKontrolaBezpieczenstwaHasla = value;
            }
        }

        #region Parametry SMS
        /// <summary>
        /// int kind for the SMS group, 0 until assigned.
        /// </summary>
        private static int m_PAR_RodzajSystemuSMS = 0;

        public static int PAR_RodzajSystemuSMS
        {
            get
            {
                return m_PAR_RodzajSystemuSMS;
            }
            set
            {
                m_PAR_RodzajSystemuSMS = value;
            }
        }
        private static string m_PAR_SMSAPITelefonZwrotny = string.Empty;

        /// <summary>
        /// The getter trims on every read while the setter stores raw text, so " 123 " comes back
        /// as "123"; assigning null makes the getter throw NullReferenceException.
        /// </summary>
        public static string PAR_SMSAPITelefonZwrotny
        {
            get
            {
                return m_PAR_SMSAPITelefonZwrotny.Trim();
            }
            set
            {
                m_PAR_SMSAPITelefonZwrotny = value;
            }
        }
        /// <summary>
        /// Password text kept in memory as given, with no trimming.
        /// </summary>
        private static string m_PAR_SMSAPIHaslo = string.Empty;

        public static string PAR_SMSAPIHaslo
        {
            get
            {
                return m_PAR_SMSAPIHaslo;
            }
            set
            {
                m_PAR_SMSAPIHaslo = value;
            }
        }
        /// <summary>
        /// Name text returned exactly as assigned; unlike the phone number above, it is not
        /// trimmed.
        /// </summary>
        private static string m_PAR_SMSAPINazwaKlienta = string.Empty;

        public static string PAR_SMSAPINazwaKlienta
        {
            get
            {
                return m_PAR_SMSAPINazwaKlienta;
            }
            set
            {
                m_PAR_SMSAPINazwaKlienta = value;
            }
        }

        #endregion

        /// <summary>
        /// Stored flag, consulted only when the semaphore below does not force the result.
        /// </summary>
        private static bool m_bCzyInformowacOStanieGarmazerki = false;

        /// <summary>
        /// A StanGarmazerki semaphore of exactly "1" forces true on every read; otherwise the
        /// stored flag decides, so while the semaphore is "1" the setter cannot turn the feature
        /// off.
        /// </summary>
        public static bool PAR_CzyInformowacOStanieGarmazerki
        {
            get
            {
                if( Semafory._WartoscSemafora( "StanGarmazerki" ) == "1" )
                {
                    return true;
                }
                return m_bCzyInformowacOStanieGarmazerki;
            }
            set
            {
                m_bCzyInformowacOStanieGarmazerki = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_CzyOsobneParagonyNaKazdaStawkeVAT = false;
        public static bool CzyOsobneParagonyNaKazdaStawkeVAT
        {
            get
            {
                return m_CzyOsobneParagonyNaKazdaStawkeVAT;
            }
            set
            {
                m_CzyOsobneParagonyNaKazdaStawkeVAT = value;
            }
        }

        /// <summary>
        /// byte count, 6 by default; nothing here rejects 0.
        /// </summary>
        private static byte m_PAR_MaxIloscKolumnBonowania = 6;

        public static byte PAR_MaxIloscKolumnBonowania
        {
            get
            {
                return m_PAR_MaxIloscKolumnBonowania;
            }
            set
            {
                m_PAR_MaxIloscKolumnBonowania = value;
            }
        }
        /// <summary>
        /// byte count, 6 by default, independent of the column count.
        /// </summary>
        private static byte m_PAR_MaxIloscWierszyBonowania = 6;

        public static byte PAR_MaxIloscWierszyBonowania
        {
            get
            {
                return m_PAR_MaxIloscWierszyBonowania;
            }
            set
            {
                m_PAR_MaxIloscWierszyBonowania = value;
            }
        }

        //Semafor : okreslal czy w systemie jest logika zapytan ofertowych
        private static bool m_CzyMamyZapytaniaOfertowe = false;
        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        public static bool CzyMamyZapytaniaOfertowe
        {
            get
            {
                return m_CzyMamyZapytaniaOfertowe;
            }
            set
            {
                m_CzyMamyZapytaniaOfertowe = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_CzyPokazywacKlawiszPonownegoWydrukuKK = false;
        public static bool CzyPokazywacKlawiszPonownegoWydrukuKK
        {
            get
            {
                return m_CzyPokazywacKlawiszPonownegoWydrukuKK;
            }
            set
            {
                m_CzyPokazywacKlawiszPonownegoWydrukuKK = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_PAR_CzyBlokowacDokumentyKasoweBezZmiany = false;

        public static bool PAR_CzyBlokowacDokumentyKasoweBezZmiany
        {
            get
            {
                return m_PAR_CzyBlokowacDokumentyKasoweBezZmiany;
            }
            set
            {
                m_PAR_CzyBlokowacDokumentyKasoweBezZmiany = value;
            }
        }

        /// <summary>
        /// Address text stored as given; no format check.
        /// </summary>
        private static string m_PAR_FirmaMailDoFirmy = string.Empty;

        public static string PAR_FirmaMailDoFirmy
        {
            get
            {
                return m_PAR_FirmaMailDoFirmy;
            }
            set
            {
                m_PAR_FirmaMailDoFirmy = value;
            }
        }
        /// <summary>
        /// Phone text stored as given.
        /// </summary>
        private static string m_PAR_FirmaTelefon = string.Empty;

        public static string PAR_FirmaTelefon
        {
            get
            {
                return m_PAR_FirmaTelefon;
            }
            set
            {
                m_PAR_FirmaTelefon = value;
            }
        }

        /// <summary>
        /// Account text stored as given.
        /// </summary>
        private static string m_PAR_DodatkoweKontoBankowe = string.Empty;

        public static string PAR_DodatkoweKontoBankowe
        {
            get
            {
                return m_PAR_DodatkoweKontoBankowe;
            }
            set
            {
                m_PAR_DodatkoweKontoBankowe = value;
            }
        }
        //Id kategorii obj gości dla zywienia indywidualnego
        private static int m_PAR_KOGIDZywieniaIndywidualnego = 0;

        /// <summary>
        /// int id, 0 until assigned.
        /// </summary>
        public static int PAR_KOGIDZywieniaIndywidualnego
        {
            get
            {
                return m_PAR_KOGIDZywieniaIndywidualnego;
            }
            set
            {
                m_PAR_KOGIDZywieniaIndywidualnego = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_PAR_CzyIgnorowacZwrotyWRozchodzie = false;
        public static bool PAR_CzyIgnorowacZwrotyWRozchodzie
        {
            get
            {
                return m_PAR_CzyIgnorowacZwrotyWRozchodzie;
            }
            set
            {
                m_PAR_CzyIgnorowacZwrotyWRozchodzie = value;
            }
        }

        /// <summary>
        /// Parameter text, empty until assigned; nothing here parses it.
        /// </summary>
        private static string m_PAR_ParametryKomunikacjiZOgrzewaniem = string.Empty;
        public static string PAR_ParametryKomunikacjiZOgrzewaniem
        {
            get
            {
                return m_PAR_ParametryKomunikacjiZOgrzewaniem;
            }
            set
            {
                m_PAR_ParametryKomunikacjiZOgrzewaniem = value;
            }
        }

        /// <summary>
        /// byte type code, 0 until assigned.
        /// </summary>
        private static byte m_PAR_TypOgrzewaniaHotelowego = 0;
        public static byte PAR_TypOgrzewaniaHotelowego
        {
            get
            {
                return m_PAR_TypOgrzewaniaHotelowego;
            }
            set
            {
                m_PAR_TypOgrzewaniaHotelowego = value;
            }
        }

        /// <summary>
        /// int minutes, 0 until assigned; negative values are not rejected.
        /// </summary>
        private static int m_PAR_CzasNagrzaniaPokojuMinut = 0;
        public static int PAR_CzasNagrzaniaPokojuMinut
        {
            get
            {
                return m_PAR_CzasNagrzaniaPokojuMinut;
            }
            set
            {
                m_PAR_CzasNagrzaniaPokojuMinut = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_PAR_CzyKalkulacjaRozbioruWJednakowychCenach = false;
        public static bool PAR_CzyKalkulacjaRozbioruWJednakowychCenach
        {
            get
            {
                return m_PAR_CzyKalkulacjaRozbioruWJednakowychCenach;
            }
            set
            {
                m_PAR_CzyKalkulacjaRozbioruWJednakowychCenach = value;
            }
        }


        /// <summary>
        /// byte kind, 0 until assigned.
        /// </summary>
        private static byte m_byPAR_RodzajFakturSprzedazy = 0;

        public static byte PAR_RodzajFakturSprzedazy
        {
            get
            {
                return m_byPAR_RodzajFakturSprzedazy;
            }
            set
            {
                m_byPAR_RodzajFakturSprzedazy = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_PAR_CzyDostawyTylkoWCenachUzgodnionych = false;
        public static bool PAR_CzyDostawyTylkoWCenachUzgodnionych
        {
            get
            {
                return m_PAR_CzyDostawyTylkoWCenachUzgodnionych;
            }
            set
            {
                m_PAR_CzyDostawyTylkoWCenachUzgodnionych = value;
            }
        }

        /// <summary>
        /// A short id, 0 until assigned.
        /// </summary>
        private static short m_PAR_DOGIDSplatyKredytu = 0;

        public static short PAR_DOGIDSplatyKredytu
        {
            get
            {
                return m_PAR_DOGIDSplatyKredytu;
            }
            set
            {
                m_PAR_DOGIDSplatyKredytu = value;
            }
        }
        
        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_PAR_CzyZablokowacObliczanieSumRachunkowNaLiscie = false;
        public static bool PAR_CzyZablokowacObliczanieSumRachunkowNaLiscie
        {
            get
            {
                return m_PAR_CzyZablokowacObliczanieSumRachunkowNaLiscie;
            }
            set
            {
                m_PAR_CzyZablokowacObliczanieSumRachunkowNaLiscie = value;
            }
        }

        /// <summary>
        /// byte, 1 by default.
        /// </summary>
        private static byte m_PAR_DomeldowanieDoIlosciOsob = 1;
        public static byte PAR_DomeldowanieDoIlosciOsob
        {
            get
            {
                return m_PAR_DomeldowanieDoIlosciOsob;
            }
            set
            {
                m_PAR_DomeldowanieDoIlosciOsob = value;
            }
        }

        /// <summary>
        /// byte, 3 by default.
        /// </summary>
        private static byte m_PAR_DomyslnaIloscOsobWPokoju = 3;
        public static byte PAR_DomyslnaIloscOsobWPokoju
        {
            get
            {
                return m_PAR_DomyslnaIloscOsobWPokoju;
            }
            set
            {
                m_PAR_DomyslnaIloscOsobWPokoju = value;
            }
        }

        /// <summary>
        /// byte, 1 by default.
        /// </summary>
        private static byte m_PAR_WysylkaPotwRez = 1;
        public static byte PAR_WysylkaPotwRez
        {
            get
            {
                return m_PAR_WysylkaPotwRez;
            }
            set
            {
                m_PAR_WysylkaPotwRez = value;
            }
        }

        /// <summary>
        /// byte, 0 by default.
        /// </summary>
        private static byte m_PAR_OdswiezaniePokoi = 0;
        public static byte PAR_OdswiezaniePokoi
        {
            get
            {
                return m_PAR_OdswiezaniePokoi;
            }
            set
            {
                m_PAR_OdswiezaniePokoi = value;
            }
        }

        /// <summary>
        /// A short id, 0 until assigned.
        /// </summary>
        private static short m_PAR_StolikiSSGDlaHotelu = 0;
        public static short PAR_StolikiSSGDlaHotelu
        {
            get
            {
                return m_PAR_StolikiSSGDlaHotelu;
            }
            set
            {
                m_PAR_StolikiSSGDlaHotelu = value;
            }
        }

        /// <summary>
        /// byte, 1 by default.
        /// </summary>
        private static byte m_PAR_ZamykanieRachunkowDodanychDoGoscia = 1;
        public static byte PAR_ZamykanieRachunkowDodanychDoGoscia
        {
            get
            {
                return m_PAR_ZamykanieRachunkowDodanychDoGoscia;
            }
            set
            {
                m_PAR_ZamykanieRachunkowDodanychDoGoscia = value;
            }
        }

        private static bool m_PAR_AutomatyczneGenerowanieZadanHousKeepingu = false;
        /// <summary>
        /// The property and its backing field are spelled differently (HouseKeepingu versus
        /// HousKeepingu); search for both when tracing uses.
        /// </summary>
        public static bool PAR_AutomatyczneGenerowanieZadanHouseKeepingu
        {
            get
            {
                return m_PAR_AutomatyczneGenerowanieZadanHousKeepingu;
            }
            set
            {
                m_PAR_AutomatyczneGenerowanieZadanHousKeepingu = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_PAR_CzySprzatnieciePokojuPodlegaSkontrolowaniu = false;
        public static bool PAR_CzySprzatnieciePokojuPodlegaSkontrolowaniu
        {
            get
            {
                return m_PAR_CzySprzatnieciePokojuPodlegaSkontrolowaniu;
            }
            set
            {
                m_PAR_CzySprzatnieciePokojuPodlegaSkontrolowaniu = value;
            }
        }

        /// <summary>
        /// Despite its flag-like name this is a byte defaulting to 1, so it can carry more than two
        /// states.
        /// </summary>
        private static byte m_PAR_CzyWysylacSMSoNowejUsterce = 1;
        public static byte PAR_CzyWysylacSMSoNowejUsterce
        {
            get
            {
                return m_PAR_CzyWysylacSMSoNowejUsterce;
            }
            set
            {
                m_PAR_CzyWysylacSMSoNowejUsterce = value;
            }
        }
        /// <summary>
        /// Plain flag that starts true, unlike most flags here.
        /// </summary>
        private static bool m_PAR_AutomatyczneOdswiezanieDiagramuRezerwacji = true;
        public static bool PAR_AutomatyczneOdswiezanieDiagramuRezerwacji
        {
            get
            {
                return m_PAR_AutomatyczneOdswiezanieDiagramuRezerwacji;
            }
            set
            {
                m_PAR_AutomatyczneOdswiezanieDiagramuRezerwacji = value;
            }
        }

        /// <summary>
        /// Plain flag that starts true.
        /// </summary>
        private static bool m_PAR_NiewycenioneMiejscaWCeniePierwszego = true;
        public static bool PAR_NiewycenioneMiejscaWCeniePierwszego
        {
            get
            {
                return m_PAR_NiewycenioneMiejscaWCeniePierwszego;
            }
            set
            {
                m_PAR_NiewycenioneMiejscaWCeniePierwszego = value;
            }
        }
        
        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_PAR_CzyKontrolaWyzywieniaZaPomocaKart = false;
        public static bool PAR_CzyKontrolaWyzywieniaZaPomocaKart
        {
            get
            {
                return m_PAR_CzyKontrolaWyzywieniaZaPomocaKart;
            }
            set
            {
                m_PAR_CzyKontrolaWyzywieniaZaPomocaKart = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_PAR_CzyWymagacTypuPobytu = false;
        public static bool PAR_CzyWymagacTypuPobytu
        {
            get
            {
                return m_PAR_CzyWymagacTypuPobytu;
            }
            set
            {
                m_PAR_CzyWymagacTypuPobytu = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_PAR_CzyWymagacZrodlaRezerwacji = false;
        public static bool PAR_CzyWymagacZrodlaRezerwacji
        {
            get
            {
                return m_PAR_CzyWymagacZrodlaRezerwacji;
            }
            set
            {
                m_PAR_CzyWymagacZrodlaRezerwacji = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_PAR_CzyWymagacKanaluRezerwacji = false;
        public static bool PAR_CzyWymagacKanaluRezerwacji
        {
            get
            {
                return m_PAR_CzyWymagacKanaluRezerwacji;
            }
            set
            {
                m_PAR_CzyWymagacKanaluRezerwacji = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_PAR_CzyWymagacSegmentuRezerwacji = false;
        public static bool PAR_CzyWymagacSegmentuRezerwacji
        {
            get
            {
                return m_PAR_CzyWymagacSegmentuRezerwacji;
            }
            set
            {
                m_PAR_CzyWymagacSegmentuRezerwacji = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_PAR_TraktujAwarieJakoWolnePokoje = false;
        public static bool PAR_TraktujAwarieJakoWolnePokoje
        {
            get
            {
                return m_PAR_TraktujAwarieJakoWolnePokoje;
            }
            set
            {
                m_PAR_TraktujAwarieJakoWolnePokoje = value;
            }
        }

        /// <summary>
        /// Name text, empty until assigned.
        /// </summary>
        private static string m_PAR_NazwaWartosciPobytuZgodnaZCenaRezerwacji = String.Empty;
        public static string PAR_NazwaWartosciPobytuZgodnaZCenaRezerwacji
        {
            get
            {
                return m_PAR_NazwaWartosciPobytuZgodnaZCenaRezerwacji;
            }
            set
            {
                m_PAR_NazwaWartosciPobytuZgodnaZCenaRezerwacji = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_CzyMamyModulImportu = false;

        public static bool CzyMamyModulImportu
        {
            get
            {
                return m_CzyMamyModulImportu;
            }
            set
            {
                m_CzyMamyModulImportu = value;
            }
        }
        /// <summary>
        /// int id, 0 until assigned.
        /// </summary>
        private static int m_KONIDZamowienProdukcji = 0;

        public static int KONIDZamowienProdukcji
        {
            get
            {
                return m_KONIDZamowienProdukcji;
            }
            set
            {
                m_KONIDZamowienProdukcji = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_PAR_CzyZamiennikiUniwersalneDotyczaAsygnat = false;

        public static bool PAR_CzyZamiennikiUniwersalneDotyczaAsygnat
        {
            get
            {
                return m_PAR_CzyZamiennikiUniwersalneDotyczaAsygnat;
            }
            set
            {
                m_PAR_CzyZamiennikiUniwersalneDotyczaAsygnat = value;
            }
        }

        /// <summary>
        /// A short, 0 until assigned; negative values are accepted.
        /// </summary>
        private static short m_PAR_RezerwaCzasowaProgramowaniaZamkaKoniec = 0;

        public static short PAR_RezerwaCzasowaProgramowaniaZamkaKoniec
        {
            get
            {
                return m_PAR_RezerwaCzasowaProgramowaniaZamkaKoniec;
            }
            set
            {
                m_PAR_RezerwaCzasowaProgramowaniaZamkaKoniec = value;
            }
        }

        /// <summary>
        /// A short, 0 until assigned; stored independently of the Koniec value above.
        /// </summary>
        private static short m_PAR_RezerwaCzasowaProgramowaniaZamkaPoczatek = 0;

        public static short PAR_RezerwaCzasowaProgramowaniaZamkaPoczatek
        {
            get
            {
                return m_PAR_RezerwaCzasowaProgramowaniaZamkaPoczatek;
            }
            set
            {
                m_PAR_RezerwaCzasowaProgramowaniaZamkaPoczatek = value;
            }
        }
        //KONID znajdujący się w konfiguracji, określajacy kontrahenta od którego zostanie pobrna wzorcowe dane do stworzenia nowego kontrahenta w systemie incydentalnym
        private static int m_PAR_KONIDIncydentalnego = 0;
        /// <summary>
        /// int id, 0 until assigned.
        /// </summary>
        public static int PAR_KONIDIncydentalnego
        {
            get
            {
                return m_PAR_KONIDIncydentalnego;
            }
            set
            {
                m_PAR_KONIDIncydentalnego = value;
            }
        }

        //Podstawowy kod PKD(w formacie XX.XX) firmy
        private static string m_PAR_PKD = "";
        /// <summary>
        /// Stored exactly as given; nothing here enforces the XX.XX form the field comment names.
        /// </summary>
        public static string PAR_PKD
        {
            get
            {
                return m_PAR_PKD;
            }
            set
            {
                m_PAR_PKD = value;
            }
        }

        /// <summary>
        /// Stored flag, consulted only when the semaphore is empty.
        /// </summary>
        private static bool m_bPAR_CzyBlokowacPoBlednymBarcode = false;
        /// <summary>
        /// Any non-empty CzyBlokowacPoBlednymBarcode semaphore forces true, even "0"; only an empty
        /// semaphore lets the stored flag decide.
        /// </summary>
        public static bool PAR_CzyBlokowacPoBlednymBarcode
        {
            get
            {
                if( Semafory._WartoscSemafora( "CzyBlokowacPoBlednymBarcode" ).Length > 0 )
                {
                    return true;
                }
                return m_bPAR_CzyBlokowacPoBlednymBarcode;
            }
            set
            {
                m_bPAR_CzyBlokowacPoBlednymBarcode = value;
            }
        }


        /// <summary>
        /// byte count, 1 by default; 0 is not rejected.
        /// </summary>
        private static byte m_byPAR_IloscEgzemplarzyWydrukowMagazynowych = 1;

        public static byte PAR_IloscEgzemplarzyWydrukowMagazynowych
        {
            get
            {
                return m_byPAR_IloscEgzemplarzyWydrukowMagazynowych;
            }
            set
            {
                m_byPAR_IloscEgzemplarzyWydrukowMagazynowych = value;
            }
        }
        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_PAR_CzyZmianyZalogi = false;

        public static bool PAR_CzyZmianyZalogi
        {
            get
            {
                return m_PAR_CzyZmianyZalogi;
            }
            set
            {
                m_PAR_CzyZmianyZalogi = value;
            }
        }
        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_PAR_CzyRezerwacjeHostelowe = false;

        public static bool PAR_CzyRezerwacjeHostelowe
        {
            get
            {
                return m_PAR_CzyRezerwacjeHostelowe;
            }
            set
            {
                m_PAR_CzyRezerwacjeHostelowe = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_CzyMaProcesyProdukcyjne = false;
        public static bool CzyMaProcesyProdukcyjne
        {
            get
            {
                return m_CzyMaProcesyProdukcyjne;
            }
            set
            {
                m_CzyMaProcesyProdukcyjne = value;
            }
        }

        /// <summary>
        /// Backing field for CzyScalanieRachunkowPOSWHotelu despite its different name.
        /// </summary>
        private static bool m_CzyMamyAutomatyczneScalanie = false;
        /// <summary>
        /// Exposed under one name but stored in m_CzyMamyAutomatyczneScalanie; the two names
        /// differ.
        /// </summary>
        public static bool CzyScalanieRachunkowPOSWHotelu
        {
            get
            {
                return m_CzyMamyAutomatyczneScalanie;
            }
            set
            {
                m_CzyMamyAutomatyczneScalanie = value;
            }
        }

        /// <summary>
        /// byte, 1 by default.
        /// </summary>
        private static byte m_PAR_CoPokazywacNaDiagramieRezerwacji = 1;

        public static byte PAR_CoPokazywacNaDiagramieRezerwacji
        {
            get
            {
                return m_PAR_CoPokazywacNaDiagramieRezerwacji;
            }
            set
            {
                m_PAR_CoPokazywacNaDiagramieRezerwacji = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_PAR_CzySzczegoloweIlosciLudziWJP = false;
        public static bool PAR_CzySzczegoloweIlosciLudziWJP
        {
            get
            {
                return m_PAR_CzySzczegoloweIlosciLudziWJP;
            }
            set
            {
                m_PAR_CzySzczegoloweIlosciLudziWJP = value;
            }
        }

        /// <summary>
        /// Seven per-weekday flags follow; only Saturday and Sunday start true, and each can be
        /// changed independently.
        /// </summary>
        private static bool m_PAR_CzyPoniedzialekWeekend = false;

        public static bool PAR_CzyPoniedzialekWeekend
        {
            get
            {
                return m_PAR_CzyPoniedzialekWeekend;
            }
            set
            {
                m_PAR_CzyPoniedzialekWeekend = value;
            }
        }

        /// <summary>
        /// Weekday flag, false by default.
        /// </summary>
        private static bool m_PAR_CzyWtorekWeekend = false;

        public static bool PAR_CzyWtorekWeekend
        {
            get
            {
                return m_PAR_CzyWtorekWeekend;
            }
            set
            {
                m_PAR_CzyWtorekWeekend = value;
            }
        }

        /// <summary>
        /// Weekday flag, false by default.
        /// </summary>
        private static bool m_PAR_CzySrodaWeekend = false;

        public static bool PAR_CzySrodaWeekend
        {
            get
            {
                return m_PAR_CzySrodaWeekend;
            }
            set
            {
                m_PAR_CzySrodaWeekend = value;
            }
        }

        /// <summary>
        /// Weekday flag, false by default.
        /// </summary>
        private static bool m_PAR_CzyCzwartekWeekend = false;

        public static bool PAR_CzyCzwartekWeekend
        {
            get
            {
                return m_PAR_CzyCzwartekWeekend;
            }
            set
            {
                m_PAR_CzyCzwartekWeekend = value;
            }
        }

        /// <summary>
        /// Weekday flag, false by default.
        /// </summary>
        private static bool m_PAR_CzyPiatekWeekend = false;

        public static bool PAR_CzyPiatekWeekend
        {
            get
            {
                return m_PAR_CzyPiatekWeekend;
            }
            set
            {
                m_PAR_CzyPiatekWeekend = value;
            }
        }

        /// <summary>
        /// Starts true, like Sunday.
        /// </summary>
        private static bool m_PAR_CzySobotaWeekend = true;

        public static bool PAR_CzySobotaWeekend
        {
            get
            {
                return m_PAR_CzySobotaWeekend;
            }
            set
            {
                m_PAR_CzySobotaWeekend = value;
            }
        }

        /// <summary>
        /// Starts true, like Saturday.
        /// </summary>
        private static bool m_PAR_CzyNiedzielaWeekend = true;

        public static bool PAR_CzyNiedzielaWeekend
        {
            get
            {
                return m_PAR_CzyNiedzielaWeekend;
            }
            set
            {
                m_PAR_CzyNiedzielaWeekend = value;
            }
        }
        /// <summary>
        /// byte, 2 by default.
        /// </summary>
        private static byte m_PAR_DokladnoscPrezentacjiKalkulacji = 2;

        public static byte PAR_DokladnoscPrezentacjiKalkulacji
        {
            get
            {
                return m_PAR_DokladnoscPrezentacjiKalkulacji;
            }
            set
            {
                m_PAR_DokladnoscPrezentacjiKalkulacji = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_PAR_CzyParagonWgKolejnosci = false;

        public static bool PAR_CzyParagonWgKolejnosci
        {
            get
            {
                return m_PAR_CzyParagonWgKolejnosci;
            }
            set
            {
                m_PAR_CzyParagonWgKolejnosci = value;
            }
        }
        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_PAR_CzyVATZaleznyOdKasy = false;
        public static bool PAR_CzyVATZaleznyOdKasy
        {
            get
            {
                return m_PAR_CzyVATZaleznyOdKasy;
            }
            set
            {
                m_PAR_CzyVATZaleznyOdKasy = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_PAR_CzyGospodarkaMagazynowaWWalucie = false;
        public static bool PAR_CzyGospodarkaMagazynowaWWalucie
        {
            get
            {
                return m_PAR_CzyGospodarkaMagazynowaWWalucie;
            }
            set
            {
                m_PAR_CzyGospodarkaMagazynowaWWalucie = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_bPAR_CzyBlokowacPrzeliczanieRabatow = false;
        public static bool PAR_CzyBlokowacPrzeliczanieRabatow
        {
            get
            {
                return m_bPAR_CzyBlokowacPrzeliczanieRabatow;
            }
            set
            {
                m_bPAR_CzyBlokowacPrzeliczanieRabatow = value;
            }
        }
        /// <summary>
        /// byte, 0 by default.
        /// </summary>
        private static byte m_byPAR_KPDoFaktur = 0;

        public static byte PAR_KPDoFaktur
        {
            get
            {
                return m_byPAR_KPDoFaktur;
            }
            set
            {
                m_byPAR_KPDoFaktur = value;
            }
        }
        /// <summary>
        /// byte, 0 by default, independent of PAR_KPDoFaktur.
        /// </summary>
        private static byte m_byPAR_KPDoRachunkow = 0;

        public static byte PAR_KPDoRachunkow
        {
            get
            {
                return m_byPAR_KPDoRachunkow;
            }
            set
            {
                m_byPAR_KPDoRachunkow = value;
            }
        }

        /// <summary>
        /// The hide flag that CzyPokazywacOplateKlimatyczna checks alongside the article id.
        /// </summary>
        private static bool m_PAR_CzyUkrytaOplataKlimatyczna = false;

        public static bool PAR_CzyUkrytaOplataKlimatyczna
        {
            get
            {
                return m_PAR_CzyUkrytaOplataKlimatyczna;
            }
            set
            {
                m_PAR_CzyUkrytaOplataKlimatyczna = value;
            }
        }

        /// <summary>
        /// Derived on each read: true only when ARTIDOplataKlimatyczna is positive and the hide
        /// flag is off. Example: id 15 with the flag false gives true; id 0, a negative id, or the
        /// flag set to true gives false.
        /// </summary>
        public static bool CzyPokazywacOplateKlimatyczna
        {
            get
            {                
                // Reads the hide field directly and the id through its property; neither has
                // getter logic, so the result is the same either way.
                if( ( ARTIDOplataKlimatyczna > 0 ) && ( m_PAR_CzyUkrytaOplataKlimatyczna == false ) )
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_PAR_CzyRozszerzonaListaTowarow = false;

        public static bool PAR_CzyRozszerzonaListaTowarow
        {
            get
            {
                return m_PAR_CzyRozszerzonaListaTowarow;
            }
            set
            {
                m_PAR_CzyRozszerzonaListaTowarow = value;
            }
        }
        /// <summary>
        /// Empty triggers the built-in default in the getter.
        /// </summary>
        private static string m_strPAR_TekstReklamowyNaDF = string.Empty;

        /// <summary>
        /// An empty value is replaced on read by a fixed built-in text, which is then stored, so
        /// assigning string.Empty restores the default at the next read. Assigning null makes the
        /// Length check throw NullReferenceException.
        /// </summary>
        public static string PAR_TekstReklamowyNaDF
        {
            get
            {
                if( m_strPAR_TekstReklamowyNaDF.Length == 0 )
                {
                    m_strPAR_TekstReklamowyNaDF = "ZALTAREN System";
                }
                return m_strPAR_TekstReklamowyNaDF;
            }
            set
            {
                m_strPAR_TekstReklamowyNaDF = value;
            }
        }

        /// <summary>
        /// int id, 0 until assigned.
        /// </summary>
        private static int m_PAR_RADIDRaportFakturyUproszczonej = 0;
        public static int PAR_RADIDRaportFakturyUproszczonej
        {
            get
            {
                return m_PAR_RADIDRaportFakturyUproszczonej;
            }
            set
            {
                m_PAR_RADIDRaportFakturyUproszczonej = value;
            }
        }

        private static bool m_PAR_CzyNieUnikalnyKodKreskowy = false;
        /// <summary>
        /// Plain flag in compact accessor form; same behaviour as the others.
        /// </summary>
        public static bool PAR_CzyNieUnikalnyKodKreskowy
        {
            get { return m_PAR_CzyNieUnikalnyKodKreskowy; }
            set { m_PAR_CzyNieUnikalnyKodKreskowy = value; }
        }

        /// <summary>
        /// True when PAR_NazwaCechyR is non-empty; since the setter trims, a name made only of
        /// spaces counts as absent.
        /// </summary>
        public static bool CzyObslugujemyCecheR
        {
            get
            {
                if (PAR_NazwaCechyR.Length > 0)
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Same derivation for PAR_NazwaCechyP.
        /// </summary>
        public static bool CzyObslugujemyCecheP
        {
            get
            {
                if( PAR_NazwaCechyP.Length > 0 )
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Same derivation for PAR_NazwaCechyK.
        /// </summary>
        public static bool CzyObslugujemyCecheK
        {
            get
            {
                if( PAR_NazwaCechyK.Length > 0 )
                {
                    return true;
                }
                return false;
            }
        }


        /// <summary>
        /// Starts as "" so the derived CzyObslugujemyCecheR is false until a name is set.
        /// </summary>
        private static string m_PAR_NazwaCechyR = "";
        /// <summary>
        /// The setter trims before storing; assigning null throws NullReferenceException at
        /// value.Trim().
        /// </summary>
        public static string PAR_NazwaCechyR
        {
            get
            {
                return m_PAR_NazwaCechyR;
            }
            set
            {
                m_PAR_NazwaCechyR = value.Trim();
            }
        }

        private static string m_PAR_NazwaCechyP = "";
        /// <summary>
        /// Trimmed on set, as for PAR_NazwaCechyR; null throws there.
        /// </summary>
        public static string PAR_NazwaCechyP
        {
            get
            {
                return m_PAR_NazwaCechyP;
            }
            set
            {
                m_PAR_NazwaCechyP = value.Trim();
            }
        }

        private static string m_PAR_NazwaCechyK = "";//semafor : opisujemy za pomocą tej cechy kontrahenta czy ma opcje sprzedazy 
        /// <summary>
        /// Trimmed on set, so " X " is stored as "X"; null throws at Trim().
        /// </summary>
        public static string PAR_NazwaCechyK
        {
            get
            {
                return m_PAR_NazwaCechyK;
            }
            set
            {
                m_PAR_NazwaCechyK = value.Trim();
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_PAR_CzyMozliweWpisanieNumeruKartyZReki = false;
        public static bool PAR_CzyMozliweWpisanieNumeruKartyZReki
        {
            get
            {
                return m_PAR_CzyMozliweWpisanieNumeruKartyZReki;
            }
            set
            {
                m_PAR_CzyMozliweWpisanieNumeruKartyZReki = value;
            }
        }
        
        /// <summary>
        /// Plain flag that starts true.
        /// </summary>
        private static bool m_PAR_CzyPytacODaneKontrahenta = true;
        public static bool PAR_CzyPytacODaneKontrahenta
        {
            get
            {
                return m_PAR_CzyPytacODaneKontrahenta;
            }
            set
            {
                m_PAR_CzyPytacODaneKontrahenta = value;
            }
        }

        /// <summary>
        /// Derived: the firm code and station code below must both be non-empty after trimming;
        /// either one blank makes this false. It reads the fields, so a null stored in either
        /// throws here instead of returning false.
        /// </summary>
        public static bool CzyMamyPayback
        {
            get
            {
                if((m_PAR_PaybackKodFirmy.Trim().Length>0) && (m_PAR_PaybackKodStanowiska.Trim().Length>0))
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// One of the two codes required by CzyMamyPayback.
        /// </summary>
        private static string m_PAR_PaybackKodFirmy = string.Empty;
        public static string PAR_PaybackKodFirmy
        {
            get
            {
                return m_PAR_PaybackKodFirmy;
            }
            set
            {
                m_PAR_PaybackKodFirmy = value;
            }
        }
        /// <summary>
        /// The second code required by CzyMamyPayback.
        /// </summary>
        private static string m_PAR_PaybackKodStanowiska = string.Empty;
        public static string PAR_PaybackKodStanowiska
        {
            get
            {
                return m_PAR_PaybackKodStanowiska;
            }
            set
            {
                m_PAR_PaybackKodStanowiska = value;
            }
        }

        /// <summary>
        /// Not part of the CzyMamyPayback test; stored as given.
        /// </summary>
        private static string m_PAR_PaybackKodWysylki = string.Empty;
        public static string PAR_PaybackKodWysylki
        {
            get
            {
                return m_PAR_PaybackKodWysylki;
            }
            set
            {
                m_PAR_PaybackKodWysylki = value;
            }
        }

        /// <summary>
        /// Address text stored as given; no check is made here.
        /// </summary>
        private static string m_PAR_PaybackAdresFTP = string.Empty;
        public static string PAR_PaybackAdresFTP
        {
            get
            {
                return m_PAR_PaybackAdresFTP;
            }
            set
            {
                m_PAR_PaybackAdresFTP = value;
            }
        }
        /// <summary>
        /// User name text stored as given.
        /// </summary>
        private static string m_PAR_PaybackUzytkownikFTP = string.Empty;
        public static string PAR_PaybackUzytkownikFTP
        {
            get
            {
                return m_PAR_PaybackUzytkownikFTP;
            }
            set
            {
                m_PAR_PaybackUzytkownikFTP = value;
            }
        }
        /// <summary>
        /// Password text kept in memory as given.
        /// </summary>
        private static string m_PAR_PaybackHasloFTP = string.Empty;
        public static string PAR_PaybackHasloFTP
        {
            get
            {
                return m_PAR_PaybackHasloFTP;
            }
            set
            {
                m_PAR_PaybackHasloFTP = value;
            }
        }
        /// <summary>
        /// int days, 30 by default; no range check.
        /// </summary>
        private static int m_PAR_DlugoscOkresuLaczeniaRezerwacjiDni = 30;
        public static int PAR_DlugoscOkresuLaczeniaRezerwacjiDni
        {
            get
            {
                return m_PAR_DlugoscOkresuLaczeniaRezerwacjiDni;
            }
            set
            {
                m_PAR_DlugoscOkresuLaczeniaRezerwacjiDni = value;
            }
        }
        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_CzyWolnoWystawiacZeroweFakturyVATSprzedazy = false;
        public static bool CzyWolnoWystawiacZeroweFakturyVATSprzedazy
        {
            get
            {
                return m_CzyWolnoWystawiacZeroweFakturyVATSprzedazy;
            }
            set
            {
                m_CzyWolnoWystawiacZeroweFakturyVATSprzedazy = value;
            }
        }
        /// <summary>
        /// int, 0 until assigned.
        /// </summary>
        private static int m_PAR_NrDFRachunkuDoFaktury = 0;
        public static int PAR_NrDFRachunkuDoFaktury
        {
            get
            {
                return m_PAR_NrDFRachunkuDoFaktury;
            }
            set
            {
                m_PAR_NrDFRachunkuDoFaktury = value;
            }
        }
        private static bool m_PAR_CzyDopisywacKontaKontrahentom = false;//Semafor odpowiadajacy za to czy przy zmianachch/edycji kontrahenta ma byc edytowane lub dopisywane konto POS i konto domyslne kontrahenta
        public static bool PAR_CzyDopisywacKontaKontrahentom
        {
            get
            {
                return m_PAR_CzyDopisywacKontaKontrahentom;
            }
            set
            {
                m_PAR_CzyDopisywacKontaKontrahentom = value;
            }
        }
        /// <summary>
        /// Suffix text, empty until assigned; nothing here appends it.
        /// </summary>
        private static string m_PAR_DodatekDoIDkontrahentaPrzyWysylcedoFK = "";
        public static string PAR_DodatekDoIDkontrahentaPrzyWysylcedoFK
        {
            get
            {
                return m_PAR_DodatekDoIDkontrahentaPrzyWysylcedoFK;
            }
            set
            {
                m_PAR_DodatekDoIDkontrahentaPrzyWysylcedoFK = value;
            }
        }
        private static byte m_PAR_CzyOgraniczenieSprzedazyDoKATPrzypisanych = 0;//0-nigdy 1-zawsze 2-tak jesli jest
        /// <summary>
        /// The existing comment lists 0 to 2, but the byte setter accepts any value up to 255.
        /// </summary>
        public static byte PAR_CzyOgraniczenieSprzedazyDoKATPrzypisanych
        {
            get
            {
                return m_PAR_CzyOgraniczenieSprzedazyDoKATPrzypisanych;
            }
            set
            {
                m_PAR_CzyOgraniczenieSprzedazyDoKATPrzypisanych = value;
            }
        }

        /// <summary>
        /// Address text, empty until assigned.
        /// </summary>
        private static string m_MailDoKierownikaRecepcji = "";
        public static string MailDoKierownikaRecepcji
        {
            get
            {
                return m_MailDoKierownikaRecepcji;
            }
            set
            {
                m_MailDoKierownikaRecepcji = value;
            }
        }
        private static int m_iPAR_PytanieOPowodZwrotu = 0;//0-nie pytaj
                                                          //1-wstępny
        public static int PAR_PytanieOPowodZwrotu
        {
            get
            {
                return m_iPAR_PytanieOPowodZwrotu;
            }
            set
            {
                m_iPAR_PytanieOPowodZwrotu = value;
            }
        }
        private static int m_iPAR_PytanieOPowodStorna = 0;//0-nie pytaj
                                                          //1-wstępny
        public static int PAR_PytanieOPowodStorna
        {
            get
            {
                return m_iPAR_PytanieOPowodStorna;
            }
            set
            {
                m_iPAR_PytanieOPowodStorna = value;
            }
        }
        private static int m_iPAR_PytanieOPowodStornaCalosci = 0;//0-nie pytaj
                                                                 //1-wstępny
        public static int PAR_PytanieOPowodStornaCalosci
        {
            get
            {
                return m_iPAR_PytanieOPowodStornaCalosci;
            }
            set
            {
                m_iPAR_PytanieOPowodStornaCalosci = value;
            }
        }
        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_CzyZatwierdzanieZMPAutomatyczne = false;
        public static bool CzyZatwierdzanieZMPAutomatyczne
        {
            get
            {
                return m_CzyZatwierdzanieZMPAutomatyczne;
            }
            set
            {
                m_CzyZatwierdzanieZMPAutomatyczne = value;
            }
        }
        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_CzyZamowieniaProdukcjiWedlugJP = false;
        public static bool CzyZamowieniaProdukcjiWedlugJP
        {
            get
            {
                return m_CzyZamowieniaProdukcjiWedlugJP;
            }
            set
            {
                m_CzyZamowieniaProdukcjiWedlugJP = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_bPAR_CzyKontrolaStanuPrzyBonowaniu = false;
        public static bool PAR_CzyKontrolaStanuPrzyBonowaniu
        {
            get
            {
                return m_bPAR_CzyKontrolaStanuPrzyBonowaniu;
            }
            set
            {
                m_bPAR_CzyKontrolaStanuPrzyBonowaniu = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_PAR_CzyBlokowacWydrukMakrOtwartyOkres = false;

        public static bool PAR_CzyBlokowacWydrukMakrOtwartyOkres
        {
            get
            {
                return m_PAR_CzyBlokowacWydrukMakrOtwartyOkres;
            }
            set
            {
                m_PAR_CzyBlokowacWydrukMakrOtwartyOkres = value;
            }
        }
        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_PAR_CzyBlokowacPZZCenaZero = false;

        public static bool PAR_CzyBlokowacPZZCenaZero
        {
            get
            {
                return m_PAR_CzyBlokowacPZZCenaZero;
            }
            set
            {
                m_PAR_CzyBlokowacPZZCenaZero = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_PAR_CzyArtykulyWgLokalu = false;
        public static bool PAR_CzyArtykulyWgLokalu
        {
            get
            {
                return m_PAR_CzyArtykulyWgLokalu;
            }
            set
            {
                m_PAR_CzyArtykulyWgLokalu = value;
            }
        }

        /// <summary>
        /// Title text, empty until assigned.
        /// </summary>
        private static string m_PAR_TytulMailaPotwierdzajacegoRezerwacje = string.Empty;

        public static string PAR_TytulMailaPotwierdzajacegoRezerwacje
        {
            get
            {
                return m_PAR_TytulMailaPotwierdzajacegoRezerwacje;
            }
            set
            {
                m_PAR_TytulMailaPotwierdzajacegoRezerwacje = value;
            }
        }

        private static byte m_PAR_CzyPytacOParagonPoWystawieniuFaktury = 0;//0-nie pytać
                                                                           //1-tylko fiskalny
                                                                           //2-tylko niefiskalny
                                                                           //3-każdy
        public static byte PAR_CzyPytacOParagonPoWystawieniuFaktury
        {
            get
            {
                return m_PAR_CzyPytacOParagonPoWystawieniuFaktury;
            }
            set
            {
                m_PAR_CzyPytacOParagonPoWystawieniuFaktury = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_PAR_CzyStornowacWszystkieCzesciPizzy = false;

        public static bool PAR_CzyStornowacWszystkieCzesciPizzy
        {
            get
            {
                return m_PAR_CzyStornowacWszystkieCzesciPizzy;
            }
            set
            {
                m_PAR_CzyStornowacWszystkieCzesciPizzy = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_PAR_CzyStornowacDobonowaneAutomatycznie = false;

        public static bool PAR_CzyStornowacDobonowaneAutomatycznie
        {
            get
            {
                return m_PAR_CzyStornowacDobonowaneAutomatycznie;
            }
            set
            {
                m_PAR_CzyStornowacDobonowaneAutomatycznie = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_PAR_CzyMozliwaWielostanowiskowaEdycjaRezerwacji = false;

        public static bool PAR_CzyMozliwaWielostanowiskowaEdycjaRezerwacji
        {
            get
            {
                return m_PAR_CzyMozliwaWielostanowiskowaEdycjaRezerwacji;
            }
            set
            {
                m_PAR_CzyMozliwaWielostanowiskowaEdycjaRezerwacji = value;
            }
        }

        /// <summary>
        /// byte payment id, 0 until assigned; unlike the CC and credit ids above it has no
        /// semaphore lookup.
        /// </summary>
        private static byte m_byPAR_PonLFPLIDPlatnosciOnline = 0;
        public static byte PAR_PonLFPLIDPlatnosciOnline
        {
            get
            {
                return m_byPAR_PonLFPLIDPlatnosciOnline;
            }
            set
            {
                m_byPAR_PonLFPLIDPlatnosciOnline = value;
            }
        }

        /// <summary>
        /// int id, 0 until assigned.
        /// </summary>
        private static int m_iPAR_SSPIDPonL = 0;
        public static int PAR_SSPIDPonL
        {
            get
            {
                return m_iPAR_SSPIDPonL;
            }
            set
            {
                m_iPAR_SSPIDPonL = value;
            }
        }

        /// <summary>
        /// int day count, 0 until assigned.
        /// </summary>
        private static int m_iPAR_IloscDniDoObliczaniaObrotu = 0;
        public static int PAR_IloscDniDoObliczaniaObrotu
        {
            get
            {
                return m_iPAR_IloscDniDoObliczaniaObrotu;
            }
            set
            {
                m_iPAR_IloscDniDoObliczaniaObrotu = value;
            }
        }

        /// <summary>
        /// int month count, 0 until assigned, stored independently of the day count.
        /// </summary>
        private static int m_iPAR_IloscMiesiecyDoObliczaniaObrotu = 0;
        public static int PAR_IloscMiesiecyDoObliczaniaObrotu
        {
            get
            {
                return m_iPAR_IloscMiesiecyDoObliczaniaObrotu;
            }
            set
            {
                m_iPAR_IloscMiesiecyDoObliczaniaObrotu = value;
            }
        }
        
        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_bPAR_MailSerwerDisableSSL = false;
        public static bool PAR_MailSerwerDisableSSL
        {
            get
            {
                return m_bPAR_MailSerwerDisableSSL;
            }
            set
            {
                m_bPAR_MailSerwerDisableSSL = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_bPAR_CzyLaczycRachunkiPoBarCode = false;
        public static bool PAR_CzyLaczycRachunkiPoBarCode
        {
            get
            {
                return m_bPAR_CzyLaczycRachunkiPoBarCode;
            }
            set
            {
                m_bPAR_CzyLaczycRachunkiPoBarCode = value;
            }
        }

        /// <summary>
        /// int minutes, 0 until assigned.
        /// </summary>
        private static int m_iPAR_IleMinutOpoznieniaUkrywaRachunek = 0;
        public static int PAR_IleMinutOpoznieniaUkrywaRachunek
        {
            get
            {
                return m_iPAR_IleMinutOpoznieniaUkrywaRachunek;
            }
            set
            {
                m_iPAR_IleMinutOpoznieniaUkrywaRachunek = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_bPAR_CzyMeldowanieDoPracyWLokalu = false;
        public static bool PAR_CzyMeldowanieDoPracyWLokalu
        {
            get
            {
                return m_bPAR_CzyMeldowanieDoPracyWLokalu;
            }
            set
            {
                m_bPAR_CzyMeldowanieDoPracyWLokalu = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_bPAR_CzyKDSDwustanowy = false;

        public static bool PAR_CzyKDSDwustanowy
        {
            get
            {
                return m_bPAR_CzyKDSDwustanowy;
            }
            set
            {
                m_bPAR_CzyKDSDwustanowy = value;
            }
        }
        /// <summary>
        /// int, 60 by default; no lower bound is enforced.
        /// </summary>
        private static int m_iPAR_InterwalOdczytuCentrali = 60;

        public static int PAR_InterwalOdczytuCentrali
        {
            get
            {
                return m_iPAR_InterwalOdczytuCentrali;
            }
            set
            {
                m_iPAR_InterwalOdczytuCentrali = value;
            }
        }
        /// <summary>
        /// int, 60 by default; no lower bound is enforced.
        /// </summary>
        private static int m_iPAR_CzasOczekiwaniaNaOdpowiedzCentrali = 60;

        public static int PAR_CzasOczekiwaniaNaOdpowiedzCentrali
        {
            get
            {
                return m_iPAR_CzasOczekiwaniaNaOdpowiedzCentrali;
            }
            set
            {
                m_iPAR_CzasOczekiwaniaNaOdpowiedzCentrali = value;
            }
        }

        /// <summary>
        /// int size, 100 by default.
        /// </summary>
        private static int m_iPAR_WielkoscBuforaCentrali = 100;
        public static int PAR_WielkoscBuforaCentrali
        {
            get
            {
                return m_iPAR_WielkoscBuforaCentrali;
            }
            set
            {
                m_iPAR_WielkoscBuforaCentrali = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_bPAR_CzyIgnorowacBrakKierunkuRozchodu = false;
        public static bool PAR_CzyIgnorowacBrakKierunkuRozchodu
        {
            get
            {
                return m_bPAR_CzyIgnorowacBrakKierunkuRozchodu;
            }
            set
            {
                m_bPAR_CzyIgnorowacBrakKierunkuRozchodu = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_bPAR_CzyResztaNaParagonie = false;
        public static bool PAR_CzyResztaNaParagonie
        {
            get
            {
                return m_bPAR_CzyResztaNaParagonie;
            }
            set
            {
                m_bPAR_CzyResztaNaParagonie = value;
            }
        }
        /// <summary>
        /// int article id, 0 until assigned.
        /// </summary>
        private static int m_PAR_ARTIDZaliczkiHotelowej = 0;

        public static int PAR_ARTIDZaliczkiHotelowej
        {
            get
            {
                return m_PAR_ARTIDZaliczkiHotelowej;
            }
            set
            {
                m_PAR_ARTIDZaliczkiHotelowej = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_bPAR_CzyKierowcaWybieraTylkoKodem = false;

        public static bool PAR_CzyKierowcaWybieraTylkoKodem
        {
            get
            {
                return m_bPAR_CzyKierowcaWybieraTylkoKodem;
            }
            set
            {
                m_bPAR_CzyKierowcaWybieraTylkoKodem = value;
            }
        }
        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_bPAR_CzyPizzaDzielonaWCenieNajdrozszej = false;

        public static bool PAR_CzyPizzaDzielonaWCenieNajdrozszej
        {
            get
            {
                return m_bPAR_CzyPizzaDzielonaWCenieNajdrozszej;
            }
            set
            {
                m_bPAR_CzyPizzaDzielonaWCenieNajdrozszej = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_CzyZapisDziennikaRozchodu = false;
        public static bool CzyZapisDziennikaRozchodu
        {
            get
            {
                return m_CzyZapisDziennikaRozchodu;
            }
            set
            {
                m_CzyZapisDziennikaRozchodu = value;
            }
        }

        /// <summary>
        /// int id, 0 until assigned.
        /// </summary>
        private static int m_SSPIDSejfu = 0;
        public static int SSPIDSejfu
        {
            get
            {
                return m_SSPIDSejfu;
            }
            set
            {
                m_SSPIDSejfu = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_CzyHotelWieloobiektowy = false;
        public static bool CzyHotelWieloobiektowy
        {
            get
            {
                return m_CzyHotelWieloobiektowy;
            }
            set
            {
                m_CzyHotelWieloobiektowy = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_CzySaSystemyRezerwacjiInternetowej = false;
        public static bool CzySaSystemyRezerwacjiInternetowej
        {
            get
            {
                return m_CzySaSystemyRezerwacjiInternetowej;
            }
            set
            {
                m_CzySaSystemyRezerwacjiInternetowej = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_CzyMamySerwisCentral = false;
        public static bool CzyMamySerwisCentral
        {
            get
            {
                return m_CzyMamySerwisCentral;
            }
            set
            {
                m_CzyMamySerwisCentral = value;
            }
        }

        /// <summary>
        /// Derived: true only when JezykKlawiaturyEkranowej is exactly 1; it stores nothing of its
        /// own and follows that setting immediately.
        /// </summary>
        public static bool CzySzwecja
        {
            get
            {
                return ( JezykKlawiaturyEkranowej == 1 );
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_bPAR_CzyWydrukOlapBezKolorow = false;
        public static bool PAR_CzyWydrukOlapBezKolorow
        {
            get
            {
                return m_bPAR_CzyWydrukOlapBezKolorow;
            }
            set
            {
                m_bPAR_CzyWydrukOlapBezKolorow = value;
            }
        }
        /// <summary>
        /// byte type code, 0 until assigned.
        /// </summary>
        private static byte m_byPAR_TypSystemuPrzywolawczego = 0;
        public static byte PAR_TypSystemuPrzywolawczego
        {
            get
            {
                return m_byPAR_TypSystemuPrzywolawczego;
            }
            set
            {
                m_byPAR_TypSystemuPrzywolawczego = value;
            }
        }

        /// <summary>
        /// Connection text stored as given.
        /// </summary>
        private static string m_strPAR_PolaczenieSystemuPrzywolawczego = string.Empty;
        public static string PAR_PolaczenieSystemuPrzywolawczego
        {
            get
            {
                return m_strPAR_PolaczenieSystemuPrzywolawczego;
            }
            set
            {
                m_strPAR_PolaczenieSystemuPrzywolawczego = value;
            }
        }

        /// <summary>
        /// byte, 1 by default.
        /// </summary>
        private static byte m_byPAR_TypNaglowkaEkranuRachunku = 1;
        public static byte PAR_TypNaglowkaEkranuRachunku
        {
            get
            {
                return m_byPAR_TypNaglowkaEkranuRachunku;
            }
            set
            {
                m_byPAR_TypNaglowkaEkranuRachunku = value;
            }
        }
        
        /// <summary>
        /// byte, 4 by default; nothing here rejects 0 or 1.
        /// </summary>
        private static byte m_byPAR_MaksymalnyPodzialPizzy = 4;
        public static byte PAR_MaksymalnyPodzialPizzy
        {
            get
            {
                return m_byPAR_MaksymalnyPodzialPizzy;
            }
            set
            {
                m_byPAR_MaksymalnyPodzialPizzy = value;
            }
        }
        
        /// <summary>
        /// int id, 0 until assigned.
        /// </summary>
        private static int m_LOKIDSkladaniaZamowienProdukcji = 0;
        public static int LOKIDSkladaniaZamowienProdukcji
        {
            get
            {
                return m_LOKIDSkladaniaZamowienProdukcji;
            }
            set
            {
                m_LOKIDSkladaniaZamowienProdukcji = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_CzyZamowieniaProdukcjiNaBazieCentralnej = false;
        public static bool CzyZamowieniaProdukcjiNaBazieCentralnej
        {
            get
            {
                return m_CzyZamowieniaProdukcjiNaBazieCentralnej;
            }
            set
            {
                m_CzyZamowieniaProdukcjiNaBazieCentralnej = value;
            }
        }

        /// <summary>
        /// A positive value here is one half of the CzyPokazywacOplateKlimatyczna test.
        /// </summary>
        private static int m_ARTIDOplataKlimatyczna = 0;

        public static int ARTIDOplataKlimatyczna
        {
            get
            {
                return m_ARTIDOplataKlimatyczna;
            }
            set
            {
                m_ARTIDOplataKlimatyczna = value;
            }
        }

        /// <summary>
        /// int day value, 0 until assigned.
        /// </summary>
        private static int m_OdJakiegoDniaNaliczamyOplateKlimatyczna = 0;

        public static int OdJakiegoDniaNaliczamyOplateKlimatyczna
        {
            get
            {
                return m_OdJakiegoDniaNaliczamyOplateKlimatyczna;
            }
            set
            {
                m_OdJakiegoDniaNaliczamyOplateKlimatyczna = value;
            }
        }
        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_CzyOplataKlimatycznaOdDobyHotelowej = false;

        public static bool CzyOplataKlimatycznaOdDobyHotelowej
        {
            get
            {
                return m_CzyOplataKlimatycznaOdDobyHotelowej;
            }
            set
            {
                m_CzyOplataKlimatycznaOdDobyHotelowej = value;
            }
        }

        private static byte m_SposobPobieraniaTransferow = 1;//1-tylko aktualne dane 2-po prefiksach 3-zakres od.. do
        /// <summary>
        /// The byte accepts values beyond the three the field comment lists.
        /// </summary>
        public static byte SposobPobieraniaTransferow
        {
            get
            {
                return m_SposobPobieraniaTransferow;
            }
            set
            {
                m_SposobPobieraniaTransferow = value;
            }
        }
        private static byte m_SposobWysylaniaTransferow = 1;//1-tylko aktualne dane 2-wg Prefiksu
        /// <summary>
        /// As above, any byte is stored, not only 1 or 2.
        /// </summary>
        public static byte SposobWysylaniaTransferow
        {
            get
            {
                return m_SposobWysylaniaTransferow;
            }
            set
            {
                m_SposobWysylaniaTransferow = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_bPAR_CzyKontrolowacPoprawnoscNIP = false;
        public static bool PAR_CzyKontrolowacPoprawnoscNIP
        {
            get
            {
                return m_bPAR_CzyKontrolowacPoprawnoscNIP;
            }
            set
            {
                m_bPAR_CzyKontrolowacPoprawnoscNIP = value;
            }
        }

        /// <summary>
        /// Backing field for DomyslnaGrupaZywieniowa under a different name.
        /// </summary>
        private static int m_iPAR_ZGZIDDomyslna = 0;
        /// <summary>
        /// Exposed as DomyslnaGrupaZywieniowa while stored in m_iPAR_ZGZIDDomyslna.
        /// </summary>
        public static int DomyslnaGrupaZywieniowa
        {
            get
            {
                return m_iPAR_ZGZIDDomyslna;
            }
            set
            {
                m_iPAR_ZGZIDDomyslna = value;
            }
        }

        /// <summary>
        /// Plain flag that starts true.
        /// </summary>
        private static bool m_bCzyZawartosciNaKlawiszach = true;
        public static bool CzyZawartosciNaKlawiszach
        {
            get
            {
                return m_bCzyZawartosciNaKlawiszach;
            }
            set
            {
                m_bCzyZawartosciNaKlawiszach = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_CzyKontrolaSchodkaPodatkowego = false;

        public static bool CzyKontrolaSchodkaPodatkowego
        {
            get
            {
                return m_CzyKontrolaSchodkaPodatkowego;
            }
            set
            {
                m_CzyKontrolaSchodkaPodatkowego = value;
            }
        }
        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_bPAR_CzyKoniecznaGrupaDokumentow = false;

        public static bool PAR_CzyKoniecznaGrupaDokumentow
        {
            get
            {
                return m_bPAR_CzyKoniecznaGrupaDokumentow;
            }
            set
            {
                m_bPAR_CzyKoniecznaGrupaDokumentow = value;
            }
        }

        /// <summary>
        /// byte id, 0 until assigned.
        /// </summary>
        private static byte m_TORIDDomyslnyDlaHotelu = 0;
        public static byte TORIDDomyslnyDlaHotelu
        {
            get
            {
                return m_TORIDDomyslnyDlaHotelu;
            }
            set
            {
                m_TORIDDomyslnyDlaHotelu = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_bPAR_CzyZamowieniaOpoznioneGenerowacNatychmiast = false;
        public static bool PAR_CzyZamowieniaOpoznioneGenerowacNatychmiast
        {
            get
            {
                return m_bPAR_CzyZamowieniaOpoznioneGenerowacNatychmiast;
            }
            set
            {
                m_bPAR_CzyZamowieniaOpoznioneGenerowacNatychmiast = value;
            }
        }
        /// <summary>
        /// The four address parts from here on are plain strings starting as "".
        /// </summary>
        private static string m_PAR_FirmaPoczta = "";

        public static string PAR_FirmaPoczta
        {
            get
            {
                return m_PAR_FirmaPoczta;
            }
            set
            {
                m_PAR_FirmaPoczta = value;
            }
        }

        private static string m_PAR_FirmaGmina = "";

        public static string PAR_FirmaGmina
        {
            get
            {
                return m_PAR_FirmaGmina;
            }
            set
            {
                m_PAR_FirmaGmina = value;
            }
        }
        private static string m_PAR_FirmaPowiat = "";

        public static string PAR_FirmaPowiat
        {
            get
            {
                return m_PAR_FirmaPowiat;
            }
            set
            {
                m_PAR_FirmaPowiat = value;
            }
        }
        private static string m_PAR_FirmaWojewodztwo = "";

        public static string PAR_FirmaWojewodztwo
        {
            get
            {
                return m_PAR_FirmaWojewodztwo;
            }
            set
            {
                m_PAR_FirmaWojewodztwo = value;
            }
        }
        /// <summary>
        /// Twelve monthly flags follow, all false by default; CzyObiektCaloroczny needs every one
        /// of them true.
        /// </summary>
        private static bool m_CzyPracujeWStyczniu = false;

        public static bool CzyPracujeWStyczniu
        {
            get
            {
                return m_CzyPracujeWStyczniu;
            }
            set
            {
                m_CzyPracujeWStyczniu = value;
            }
        }
        private static bool m_CzyPracujeWLutym = false;

        public static bool CzyPracujeWLutym
        {
            get
            {
                return m_CzyPracujeWLutym;
            }
            set
            {
                m_CzyPracujeWLutym = value;
            }
        }
        private static bool m_CzyPracujeWMarcu = false;

        public static bool CzyPracujeWMarcu
        {
            get
            {
                return m_CzyPracujeWMarcu;
            }
            set
            {
                m_CzyPracujeWMarcu = value;
            }
        }
        private static bool m_CzyPracujeWKwietniu = false;

        public static bool CzyPracujeWKwietniu
        {
            get
            {
                return m_CzyPracujeWKwietniu;
            }
            set
            {
                m_CzyPracujeWKwietniu = value;
            }
        }
        private static bool m_CzyPracujeWMaju = false;

        public static bool CzyPracujeWMaju
        {
            get
            {
                return m_CzyPracujeWMaju;
            }
            set
            {
                m_CzyPracujeWMaju = value;
            }
        }
        private static bool m_CzyPracujeWCzerwcu = false;

        public static bool CzyPracujeWCzerwcu
        {
            get
            {
                return m_CzyPracujeWCzerwcu;
            }
            set
            {
                m_CzyPracujeWCzerwcu = value;
            }
        }
        private static bool m_CzyPracujeWLipcu = false;

        public static bool CzyPracujeWLipcu
        {
            get
            {
                return m_CzyPracujeWLipcu;
            }
            set
            {
                m_CzyPracujeWLipcu = value;
            }
        }
        private static bool m_CzyPracujeWSierpniu = false;

        public static bool CzyPracujeWSierpniu
        {
            get
            {
                return m_CzyPracujeWSierpniu;
            }
            set
            {
                m_CzyPracujeWSierpniu = value;
            }
        }
        private static bool m_CzyPracujeWeWrzesniu = false;

        public static bool CzyPracujeWeWrzesniu
        {
            get
            {
                return m_CzyPracujeWeWrzesniu;
            }
            set
            {
                m_CzyPracujeWeWrzesniu = value;
            }
        }
        private static bool m_CzyPracujeWPazdzierniku = false;

        public static bool CzyPracujeWPazdzierniku
        {
            get
            {
                return m_CzyPracujeWPazdzierniku;
            }
            set
            {
                m_CzyPracujeWPazdzierniku = value;
            }
        }
        private static bool m_CzyPracujeWListopadzie = false;

        public static bool CzyPracujeWListopadzie
        {
            get
            {
                return m_CzyPracujeWListopadzie;
            }
            set
            {
                m_CzyPracujeWListopadzie = value;
            }
        }
        private static bool m_CzyPracujeWGrudniu = false;

        public static bool CzyPracujeWGrudniu
        {
            get
            {
                return m_CzyPracujeWGrudniu;
            }
            set
            {
                m_CzyPracujeWGrudniu = value;
            }
        }
        /// <summary>
        /// Derived: true only if all twelve month flags are true, so a fresh process with no
        /// setters called reports false, and a single false month such as February makes the result
        /// false.
        /// </summary>
        public static bool CzyObiektCaloroczny
        {
            get
            {

                // Reads the fields directly; each comparison with true is equivalent to testing
                // the bool itself.
                if( ( m_CzyPracujeWGrudniu == true )
                    && ( m_CzyPracujeWListopadzie == true )
                    && ( m_CzyPracujeWPazdzierniku == true )
                    && ( m_CzyPracujeWeWrzesniu == true )
                    && ( m_CzyPracujeWSierpniu == true )
                    && ( m_CzyPracujeWLipcu == true ) 
                    && ( m_CzyPracujeWCzerwcu == true )
                    && ( m_CzyPracujeWMaju == true )
                    && ( m_CzyPracujeWKwietniu == true )
                    && ( m_CzyPracujeWMarcu == true )
                    && ( m_CzyPracujeWLutym == true )
                    && ( m_CzyPracujeWStyczniu == true) )
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// The four counts from here on are bytes (0 to 255), each 0 by default.
        /// </summary>
        private static byte m_PAR_iloscRestauracji = 0;

        public static byte PAR_iloscRestauracji
        {
            get
            {
                return m_PAR_iloscRestauracji;
            }
            set
            {
                m_PAR_iloscRestauracji = value;
            }
        }
        private static byte m_PAR_IloscBarow = 0;

        public static byte PAR_IloscBarow
        {
            get
            {
                return m_PAR_IloscBarow;
            }
            set
            {
                m_PAR_IloscBarow = value;
            }
        }

        private static byte m_PAR_IloscStolowek = 0;

        public static byte PAR_IloscStolowek
        {
            get
            {
                return m_PAR_IloscStolowek;
            }
            set
            {
                m_PAR_IloscStolowek = value;
            }
        }
        private static byte m_PAR_IloscPunktowGastronomicznych = 0;

        public static byte PAR_IloscPunktowGastronomicznych
        {
            get
            {
                return m_PAR_IloscPunktowGastronomicznych;
            }
            set
            {
                m_PAR_IloscPunktowGastronomicznych = value;
            }
        }

        /// <summary>
        /// int id, 0 until assigned.
        /// </summary>
        private static int m_PAR_ROBID = 0;

        public static int PAR_ROBID
        {
            get
            {
                return m_PAR_ROBID;
            }
            set
            {
                m_PAR_ROBID = value;
            }
        }
        /// <summary>
        /// int id, 0 until assigned.
        /// </summary>
        private static int m_PAR_KOHID = 0;

        public static int PAR_KOHID
        {
            get
            {
                return m_PAR_KOHID;
            }
            set
            {
                m_PAR_KOHID = value;
            }
        }
        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_PAR_CzyObiektSwiadczyUslugiHotelowe = false;

        public static bool PAR_CzyObiektSwiadczyUslugiHotelowe
        {
            get
            {
                return m_PAR_CzyObiektSwiadczyUslugiHotelowe;
            }
            set
            {
                m_PAR_CzyObiektSwiadczyUslugiHotelowe = value;
            }
        }

        /// <summary>
        /// Text stored as given, "" by default.
        /// </summary>
        private static string m_KategoriaObiektu = "";

        public static string KategoriaObiektu
        {
            get
            {
                return m_KategoriaObiektu;
            }
            set
            {
                m_KategoriaObiektu = value;
            }
        }

        /// <summary>
        /// Text stored as given, "" by default.
        /// </summary>
        private static string m_RodzajObiektu = "";

        public static string RodzajObiektu
        {
            get
            {
                return m_RodzajObiektu;
            }
            set
            {
                m_RodzajObiektu = value;
            }
        }
        //Semafor : jeżeli ustawione to system po uruchomieniu OTWIERA szufladę na drukarce fiskalnej
        private static bool m_CzyOtwarcieSzufladyPrzyOtwarciuZmiany = false;

        public static bool PAR_CzyOtwarcieSzufladyPrzyOtwarciuZmiany
        {
            get
            {
                return m_CzyOtwarcieSzufladyPrzyOtwarciuZmiany;
            }
            set
            {
                m_CzyOtwarcieSzufladyPrzyOtwarciuZmiany = value;
            }
        }

        /// <summary>
        /// int id, 0 until assigned.
        /// </summary>
        private static int m_iPAR_KOGIDDlaDelivery = 0;

        public static int PAR_KOGIDDlaDelivery
        {
            get
            {
                return m_iPAR_KOGIDDlaDelivery;
            }
            set
            {
                m_iPAR_KOGIDDlaDelivery = value;
            }
        }

        /// <summary>
        /// The two prefix bounds default to 21 and 29; they are stored separately and nothing here
        /// checks that Od is not above Do.
        /// </summary>
        private static short m_shoPAR_PrefiksWazonegoKoduKreskowegoOd = 21;

        public static short PAR_PrefiksWazonegoKoduKreskowegoOd
        {
            get
            {
                return m_shoPAR_PrefiksWazonegoKoduKreskowegoOd;
            }
            set
            {
                m_shoPAR_PrefiksWazonegoKoduKreskowegoOd = value;
            }
        }
        /// <summary>
        /// Upper bound of the pair, 29 by default.
        /// </summary>
        private static short m_shoPAR_PrefiksWazonegoKoduKreskowegoDo = 29;

        public static short PAR_PrefiksWazonegoKoduKreskowegoDo
        {
            get
            {
                return m_shoPAR_PrefiksWazonegoKoduKreskowegoDo;
            }
            set
            {
                m_shoPAR_PrefiksWazonegoKoduKreskowegoDo = value;
            }
        }
        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_czyZdefiniowanoZasobySPA = false;

        public static bool CzyZdefiniowanoZasobySPA
        {
            get
            {
                return m_czyZdefiniowanoZasobySPA;
            }
            set
            {
                m_czyZdefiniowanoZasobySPA = value;
            }
        }
        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_czyZdefiniowanoZasobyHotelowe = false;

        public static bool CzyZdefiniowanoZasobyHotelowe
        {
            get
            {
                return m_czyZdefiniowanoZasobyHotelowe;
            }
            set
            {
                m_czyZdefiniowanoZasobyHotelowe = value;
            }
        }

        /// <summary>
        /// byte id, 0 until assigned.
        /// </summary>
        private static byte m_PAR_SAUIDZewnetrznySystemHotelowyDlaSPA = 0;
        public static byte PAR_SAUIDZewnetrznySystemHotelowyDlaSPA
        {
            get
            {
                return m_PAR_SAUIDZewnetrznySystemHotelowyDlaSPA;
            }
            set
            {
                m_PAR_SAUIDZewnetrznySystemHotelowyDlaSPA = value;
            }
        }

        /// <summary>
        /// int id, 0 until assigned.
        /// </summary>
        private static int m_PAR_KONIDWzorKontrahentaZewnetrznegoHotelu = 0;
        public static int PAR_KONIDWzorKontrahentaZewnetrznegoHotelu
        {
            get
            {
                return m_PAR_KONIDWzorKontrahentaZewnetrznegoHotelu;
            }
            set
            {
                m_PAR_KONIDWzorKontrahentaZewnetrznegoHotelu = value;
            }
        }
        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_bPAR_CzyBilansowacDokumentKOPrzyZapisie = false;

        public static bool PAR_CzyBilansowacDokumentKOPrzyZapisie
        {
            get
            {
                return m_bPAR_CzyBilansowacDokumentKOPrzyZapisie;
            }
            set
            {
                m_bPAR_CzyBilansowacDokumentKOPrzyZapisie = value;
            }
        }

        private static byte m_byPAR_SposobDzialaniaPrzyBrakuSalda = 1;//0-pytanie , 1-natychmiast, 2-pytac czy natychmiast czy pozniej, prwdopodobnie natychmiast
        /// <summary>
        /// The byte setter does not restrict values to the 0 to 2 listed in the field comment.
        /// </summary>
        public static byte PAR_SposobDzialaniaPrzyBrakuSalda
        {
            get
            {
                return m_byPAR_SposobDzialaniaPrzyBrakuSalda;
            }
            set
            {
                m_byPAR_SposobDzialaniaPrzyBrakuSalda = value;
            }
        }
        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_bPAR_CzyIgnorowacWymuszenieTZR = false;

        public static bool PAR_CzyIgnorowacWymuszenieTZR
        {
            get
            {
                return m_bPAR_CzyIgnorowacWymuszenieTZR;
            }
            set
            {
                m_bPAR_CzyIgnorowacWymuszenieTZR = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_bPAR_CzyOpisyDoKuchniDlaSkladnikowZestawow = false;

        public static bool PAR_CzyOpisyDoKuchniDlaSkladnikowZestawow
        {
            get
            {
                return m_bPAR_CzyOpisyDoKuchniDlaSkladnikowZestawow;
            }
            set
            {
                m_bPAR_CzyOpisyDoKuchniDlaSkladnikowZestawow = value;
            }
        }
        /// <summary>
        /// byte, 1 by default.
        /// </summary>
        private static byte m_byPAR_PorzadekSkladnikowZestawuPoBonowaniu = 1;

        public static byte PAR_PorzadekSkladnikowZestawuPoBonowaniu
        {
            get
            {
                return m_byPAR_PorzadekSkladnikowZestawuPoBonowaniu;
            }
            set
            {
                m_byPAR_PorzadekSkladnikowZestawuPoBonowaniu = value;
            }
        }

        private static byte m_FPLIDDomyslnaDlaRachunkowZerowychWHotelu = 0;
        /// <summary>
        /// Semafor wymuszający działanie dla rachunków zerowych wstawionych
        /// przy zamknięciu meldunku w systemie hotelowym
        /// 0 - brak semafora i korzystamy z settingu hotelowego SPN
        /// >0 -korzysamy z tego id płatności dokumentów wstawionych
        /// </summary>
        public static byte FPLIDDomyslnaDlaRachunkowZerowychWHotelu
        {
            get
            {
                return m_FPLIDDomyslnaDlaRachunkowZerowychWHotelu;
            }
            set
            {
                m_FPLIDDomyslnaDlaRachunkowZerowychWHotelu = value;
            }
        }

        /// <summary>
        /// Wspólny semafor do pokazywania funkcji rachunków zerowychw =1 (allowinvoicenumber) i semaforem licznika rachunków (InvoiceCounter)
        /// </summary>
        private static bool m_CzyNaliczacRachunkiZeroweWHotelu = false;
        public static bool CzyNaliczacRachunkiZeroweWHotelu
        {
            get
            {
                return m_CzyNaliczacRachunkiZeroweWHotelu;
            }
            set
            {
                m_CzyNaliczacRachunkiZeroweWHotelu = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_bCzyUzywamyZdefiniowanychOpakowan = false;
        public static bool CzyUzywamyZdefiniowanychOpakowan
        {
            get
            {
                return m_bCzyUzywamyZdefiniowanychOpakowan;
            }
            set
            {
                m_bCzyUzywamyZdefiniowanychOpakowan = value;
            }
        }

        /// <summary>
        /// int article id, 0 until assigned.
        /// </summary>
        private static int m_iPAR_ARTIDArtykulKorekty = 0;
        public static int PAR_ARTIDArtykulKorekty
        {
            get
            {
                return m_iPAR_ARTIDArtykulKorekty;
            }
            set
            {
                m_iPAR_ARTIDArtykulKorekty = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_bPAR_CzyUkrywacCenyKatalogoweWPOS = false;
        public static bool PAR_CzyUkrywacCenyKatalogoweWPOS
        {
            get
            {
                return m_bPAR_CzyUkrywacCenyKatalogoweWPOS;
            }
            set
            {
                m_bPAR_CzyUkrywacCenyKatalogoweWPOS = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_bPAR_CzyPOSPytaOStanCentrale = false;
        public static bool PAR_CzyPOSPytaOStanCentrale
        {
            get
            {
                return m_bPAR_CzyPOSPytaOStanCentrale;
            }
            set
            {
                m_bPAR_CzyPOSPytaOStanCentrale = value;
            }
        }

        /// <summary>
        /// Zwraca True jezeli mamy ustawione wszystkie parametry połączenia z centralą
        /// </summary>
        public static bool _CzyPolaczenieZCentrala
        {
            get
            {
                // The test uses raw Length, not trimmed text, so a single space counts as present;
                // it reads the fields, so a null stored in any of the four makes this getter
                // throw.
                if( ( m_strPAR_PolaczenieZCentralaSerwer.Length > 0 ) && 
                    ( m_strPAR_PolaczenieZCentralaBaza.Length > 0 ) && 
                    ( m_strPAR_PolaczenieZCentralaLogin.Length > 0 ) && 
                    ( m_strPAR_PolaczenieZCentralaHaslo.Length > 0 ) )
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// One of the four values _CzyPolaczenieZCentrala requires.
        /// </summary>
        private static string m_strPAR_PolaczenieZCentralaSerwer = string.Empty;
        public static string PAR_PolaczenieZCentralaSerwer
        {
            get
            {
                return m_strPAR_PolaczenieZCentralaSerwer;
            }
            set
            {
                m_strPAR_PolaczenieZCentralaSerwer = value;
            }
        }
        /// <summary>
        /// One of the four values _CzyPolaczenieZCentrala requires.
        /// </summary>
        private static string m_strPAR_PolaczenieZCentralaBaza = string.Empty;
        public static string PAR_PolaczenieZCentralaBaza
        {
            get
            {
                return m_strPAR_PolaczenieZCentralaBaza;
            }
            set
            {
                m_strPAR_PolaczenieZCentralaBaza = value;
            }
        }
        /// <summary>
        /// One of the four values _CzyPolaczenieZCentrala requires.
        /// </summary>
        private static string m_strPAR_PolaczenieZCentralaLogin = string.Empty;
        public static string PAR_PolaczenieZCentralaLogin
        {
            get
            {
                return m_strPAR_PolaczenieZCentralaLogin;
            }
            set
            {
                m_strPAR_PolaczenieZCentralaLogin = value;
            }
        }
        /// <summary>
        /// Password text kept as given; the fourth value _CzyPolaczenieZCentrala requires.
        /// </summary>
        private static string m_strPAR_PolaczenieZCentralaHaslo = string.Empty;
        public static string PAR_PolaczenieZCentralaHaslo
        {
            get
            {
                return m_strPAR_PolaczenieZCentralaHaslo;
            }
            set
            {
                m_strPAR_PolaczenieZCentralaHaslo = value;
            }
        }

        /// <summary>
        /// Starts at 1, which already satisfies the setter's lower bound.
        /// </summary>
        private static int m_iPAR_InterwalOdbieraniaParagonow = 1;
        /// <summary>
        /// The setter clamps anything below 1 to 1: -5 and 0 both store 1, 7 stores 7, so the
        /// getter never returns less than 1.
        /// </summary>
        public static int PAR_InterwalOdbieraniaParagonow
        {
            get
            {
                return m_iPAR_InterwalOdbieraniaParagonow;
            }
            set
            {
                //Div by zero protection
                if( value < 1 )
                {
                    m_iPAR_InterwalOdbieraniaParagonow = 1;
                    return;
                }
                m_iPAR_InterwalOdbieraniaParagonow = value;
            }
        }

        /// <summary>
        /// The three alcohol-licence category ids start at 0 and are stored independently.
        /// </summary>
        private static int m_iPAR_KATIDKoncesjiAlkoholuNiskie = 0;
        public static int PAR_KATIDKoncesjiAlkoholuNiskie
        {
            get
            {
                return m_iPAR_KATIDKoncesjiAlkoholuNiskie;
            }
            set
            {
                m_iPAR_KATIDKoncesjiAlkoholuNiskie = value;
            }
        }

        /// <summary>
        /// int id, 0 until assigned.
        /// </summary>
        private static int m_iPAR_KATIDKoncesjiAlkoholuSrednie = 0;
        public static int PAR_KATIDKoncesjiAlkoholuSrednie
        {
            get
            {
                return m_iPAR_KATIDKoncesjiAlkoholuSrednie;
            }
            set
            {
                m_iPAR_KATIDKoncesjiAlkoholuSrednie = value;
            }
        }

        /// <summary>
        /// int id, 0 until assigned.
        /// </summary>
        private static int m_iPAR_KATIDKoncesjiAlkoholuWysokie = 0;
        public static int PAR_KATIDKoncesjiAlkoholuWysokie
        {
            get
            {
                return m_iPAR_KATIDKoncesjiAlkoholuWysokie;
            }
            set
            {
                m_iPAR_KATIDKoncesjiAlkoholuWysokie = value;
            }
        }

        private static byte m_byPAR_RodzajKDS = 1;//1.DevExpress 2.Tabela


        /// <summary>
        /// A non-empty FastFood semaphore forces 2 on every read regardless of the stored value;
        /// otherwise the stored value, 1 by default, is returned.
        /// </summary>
        public static byte PAR_RodzajKDS
        {
            get
            {
                if( Semafory._WartoscSemafora( "FastFood" ).Length > 0 )
                {
                    return 2;
                }
                return m_byPAR_RodzajKDS;
            }
            set
            {
                m_byPAR_RodzajKDS = value;
            }
        }
        /// <summary>
        /// Address text, empty until assigned.
        /// </summary>
        private static string m_strPAR_DomyslnyAdresDlaSprzedazyBezAdresu = string.Empty;

        public static string PAR_DomyslnyAdresDlaSprzedazyBezAdresu
        {
            get
            {
                return m_strPAR_DomyslnyAdresDlaSprzedazyBezAdresu;
            }
            set
            {
                m_strPAR_DomyslnyAdresDlaSprzedazyBezAdresu = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_bPAR_CzyPrzeniescKaseNaNowaZmiane = false;
        public static bool PAR_CzyPrzeniescKaseNaNowaZmiane
        {
            get
            {
                return m_bPAR_CzyPrzeniescKaseNaNowaZmiane;
            }
            set
            {
                m_bPAR_CzyPrzeniescKaseNaNowaZmiane = value;
            }
        }

        /// <summary>
        /// byte day count, 0 until assigned.
        /// </summary>
        private static byte m_DomyslnaIloscDniOpoznieniaECR = 0;

        public static byte DomyslnaIloscDniOpoznieniaECR
        {
            get
            {
                return m_DomyslnaIloscDniOpoznieniaECR;
            }
            set
            {
                m_DomyslnaIloscDniOpoznieniaECR = value;
            }
        }


        /// <summary>
        /// int, 0 until assigned; not linked to the end value below.
        /// </summary>
        private static int m_iPoczatekDobyHotelowej = 0;
        public static int PAR_PoczatekDobyHotelowej
        {
            get
            {
                return m_iPoczatekDobyHotelowej;
            }
            set
            {
                m_iPoczatekDobyHotelowej = value;
            }
        }

        /// <summary>
        /// int, 0 until assigned.
        /// </summary>
        private static int m_iKoniecDobyHotelowej = 0;
        public static int PAR_KoniecDobyHotelowej
        {
            get
            {
                return m_iKoniecDobyHotelowej;
            }
            set
            {
                m_iKoniecDobyHotelowej = value;
            }
        }

        /// <summary>
        /// The default is a fixed absolute directory; the setter replaces it with no existence
        /// check.
        /// </summary>
        private static string m_KatalogProgramuSerwisowegoZamkow = @"C:\Program Files\MF system\MF system";
        public static string PAR_KatalogProgramuSerwisowegoZamkow
        {
            get
            {
                return m_KatalogProgramuSerwisowegoZamkow;
            }
            set
            {
                m_KatalogProgramuSerwisowegoZamkow = value;
            }
        }
        /// <summary>
        /// byte, 3 by default.
        /// </summary>
        private static byte m_byPAR_DomyslnyInterwalRezerwacjiStolikow = 3;
        public static byte PAR_DomyslnyInterwalRezerwacjiStolikow
        {
            get
            {
                return m_byPAR_DomyslnyInterwalRezerwacjiStolikow;
            }
            set
            {
                m_byPAR_DomyslnyInterwalRezerwacjiStolikow = value;
            }
        }


        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_CzyKolorowacDostawy = false;
        public static bool CzyKolorowacDostawy
        {
            get
            {
                return m_CzyKolorowacDostawy;
            }
            set
            {
                m_CzyKolorowacDostawy = value;
            }
        }

        /// <summary>
        /// byte, 1 by default.
        /// </summary>
        private static byte m_byPAR_ZamkniecieZmianyBezRozliczenia = 1;

        public static byte PAR_ZamkniecieZmianyBezRozliczenia
        {
            get
            {
                return m_byPAR_ZamkniecieZmianyBezRozliczenia;
            }
            set
            {
                m_byPAR_ZamkniecieZmianyBezRozliczenia = value;
            }
        }

        /// <summary>
        /// byte payment id, 0 until assigned.
        /// </summary>
        private static byte m_byPAR_FPLIDResztyZBonow = 0;
        public static byte PAR_FPLIDResztyZBonow
        {
            get
            {
                return m_byPAR_FPLIDResztyZBonow;
            }
            set
            {
                m_byPAR_FPLIDResztyZBonow = value;
            }
        }

        /// <summary>
        /// int kind, 1 by default.
        /// </summary>
        private static int m_iPAR_RodzajListyBonowania = 1;
        public static int PAR_RodzajListyBonowania
        {
            get
            {
                return m_iPAR_RodzajListyBonowania;
            }
            set
            {
                m_iPAR_RodzajListyBonowania = value;
            }
        }
        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_bPAR_CzyKolorowacKolejnoscPodawania = false;
        public static bool PAR_CzyKolorowacKolejnoscPodawania
        {
            get
            {
                return m_bPAR_CzyKolorowacKolejnoscPodawania;
            }
            set
            {
                m_bPAR_CzyKolorowacKolejnoscPodawania = value;
            }
        }
        /// <summary>
        /// The four button-label flags from here on default to true, true for service date,
        /// operator and number, false for opening date.
        /// </summary>
        private static bool m_bPAR_CzyDataObslugiNaPrzyciskuRachunku = true;
        public static bool PAR_CzyDataObslugiNaPrzyciskuRachunku
        {
            get
            {
                return m_bPAR_CzyDataObslugiNaPrzyciskuRachunku;
            }
            set
            {
                m_bPAR_CzyDataObslugiNaPrzyciskuRachunku = value;
            }
        }
        private static bool m_bPAR_CzyDataOtwarciaNaPrzyciskuRachunku = false;
        public static bool PAR_CzyDataOtwarciaNaPrzyciskuRachunku
        {
            get
            {
                return m_bPAR_CzyDataOtwarciaNaPrzyciskuRachunku;
            }
            set
            {
                m_bPAR_CzyDataOtwarciaNaPrzyciskuRachunku = value;
            }
        }
        private static bool m_bPAR_CzyOperatorNaPrzyciskuRachunku = true;
        public static bool PAR_CzyOperatorNaPrzyciskuRachunku
        {
            get
            {
                return m_bPAR_CzyOperatorNaPrzyciskuRachunku;
            }
            set
            {
                m_bPAR_CzyOperatorNaPrzyciskuRachunku = value;
            }
        }
        private static bool m_bPAR_CzyNrRachunkuNaPrzyciskuRachunku = true;
        public static bool PAR_CzyNrRachunkuNaPrzyciskuRachunku
        {
            get
            {
                return m_bPAR_CzyNrRachunkuNaPrzyciskuRachunku;
            }
            set
            {
                m_bPAR_CzyNrRachunkuNaPrzyciskuRachunku = value;
            }
        }
        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_bPAR_CzyUkrywacSkladnikiZestawuPoBonowaniu = false;
        public static bool PAR_CzyUkrywacSkladnikiZestawuPoBonowaniu
        {
            get
            {
                return m_bPAR_CzyUkrywacSkladnikiZestawuPoBonowaniu;
            }
            set
            {
                m_bPAR_CzyUkrywacSkladnikiZestawuPoBonowaniu = value;
            }
        }
        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_bPAR_CzyUruchamiacPierwszyPrzyciskBonowania = false;
        public static bool PAR_CzyUruchamiacPierwszyPrzyciskBonowania
        {
            get
            {
                return m_bPAR_CzyUruchamiacPierwszyPrzyciskBonowania;
            }
            set
            {
                m_bPAR_CzyUruchamiacPierwszyPrzyciskBonowania = value;
            }
        }
        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_bPAR_CzyZerowacGarmazerkePrzyZamknieciuZmiany = false;
        public static bool PAR_CzyZerowacGarmazerkePrzyZamknieciuZmiany
        {
            get
            {
                return m_bPAR_CzyZerowacGarmazerkePrzyZamknieciuZmiany;
            }
            set
            {
                m_bPAR_CzyZerowacGarmazerkePrzyZamknieciuZmiany = value;
            }
        }

        private static int m_intPAR_RodzajEksportuKart = 0;//0-Brak . 1-Ponel . ...
        /// <summary>
        /// The int setter accepts any value, not only the codes the field comment lists.
        /// </summary>
        public static int PAR_RodzajEksportuKart
        {
            get
            {
                return m_intPAR_RodzajEksportuKart;
            }
            set
            {
                m_intPAR_RodzajEksportuKart = value;
            }
        }

        /// <summary>
        /// Exposed as CzasWylogowaniaZeSprzedazy; 0 until assigned.
        /// </summary>
        private static int m_intPAR_CzasWylogowaniaZeSprzedazy = 0;
        public static int CzasWylogowaniaZeSprzedazy
        {
            get
            {
                return m_intPAR_CzasWylogowaniaZeSprzedazy;
            }
            set
            {
                m_intPAR_CzasWylogowaniaZeSprzedazy = value;
            }
        }
        #region setting do filtrowania przycisków wg cen
        /// <summary>
        /// Starts true, so price filtering is on unless turned off.
        /// </summary>
        private static bool m_bCzyFiltrowacPrzyciskiWgCen = true;
        public static bool CzyFiltrowacPrzyciskiWgCen
        {
            get
            {
                return m_bCzyFiltrowacPrzyciskiWgCen;
            }
            set
            {
                m_bCzyFiltrowacPrzyciskiWgCen = value;
            }
        }
        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_bCzyUkrywacCenyZerowe = false;
        public static bool CzyUkrywacCenyZerowe
        {
            get
            {
                return m_bCzyUkrywacCenyZerowe;
            }
            set
            {
                m_bCzyUkrywacCenyZerowe = value;
            }
        }
        #endregion

        #region Setting do filtrowania przycisków wg garmazerki
        /// <summary>
        /// Despite its flag-like name this is a byte, 0 by default, so it can carry more than two
        /// states.
        /// </summary>
        private static byte m_byCzyFiltrowacPrzyciskiWgGarmazerki = 0;
        public static byte CzyFiltrowacPrzyciskiWgGarmazerki
        {
            get
            {
                return m_byCzyFiltrowacPrzyciskiWgGarmazerki;
            }
            set
            {
                m_byCzyFiltrowacPrzyciskiWgGarmazerki = value;
            }
        }
        /// <summary>
        /// Starts true.
        /// </summary>
        private static bool m_bCzyPokazywacStanGarmazerki = true;

        public static bool CzyPokazywacStanGarmazerki
        {
            get
            {
                return m_bCzyPokazywacStanGarmazerki;
            }
            set
            {
                m_bCzyPokazywacStanGarmazerki = value;
            }
        }
        #endregion
        /// <summary>
        /// Printer name text, empty until assigned.
        /// </summary>
        private static string m_strPAR_DrukarkaEtykiet = string.Empty;
        public static string DrukarkaEtykiet
        {
            get
            {
                return m_strPAR_DrukarkaEtykiet;
            }
            set
            {
                m_strPAR_DrukarkaEtykiet = value;
            }
        }

        /// <summary>
        /// Port text stored as given.
        /// </summary>
        private static string m_strPAR_PortProgramatoraZamkow = string.Empty;
        public static string PAR_PortProgramatoraZamkow
        {
            get
            {
                return m_strPAR_PortProgramatoraZamkow;
            }
            set
            {
                m_strPAR_PortProgramatoraZamkow = value;
            }
        }
        /// <summary>
        /// int, 0 until assigned.
        /// </summary>
        private static int m_iPAR_BadanieUnikalnosciNIP = 0;
        public static int PAR_BadanieUnikalnosciNIP
        {
            get
            {
                return m_iPAR_BadanieUnikalnosciNIP;
            }
            set
            {
                m_iPAR_BadanieUnikalnosciNIP = value;
            }
        }

        /// <summary>
        /// Backing field for PAR_CzyDrukowacPotwierdzenieWydaniaZaLimitZKarty, declared far from
        /// its property.
        /// </summary>
        private static bool m_bPAR_CzyDrukowacPotwierdzenieWydaniaZaLimitZKarty = false;

        /// <summary>
        /// int article id, 0 until assigned.
        /// </summary>
        private static int m_iPAR_ARTIDRejestrujacyGratis = 0;
        public static int PAR_ARTIDRejestrujacyGratis
        {
            get
            {
                return m_iPAR_ARTIDRejestrujacyGratis;
            }
            set
            {
                m_iPAR_ARTIDRejestrujacyGratis = value;
            }
        }
        /// <summary>
        /// Recipient text stored as given.
        /// </summary>
        private static string m_strPAR_AdresatSMS = string.Empty;
        public static string PAR_AdresatSMS
        {
            get
            {
                return m_strPAR_AdresatSMS;
            }
            set
            {
                m_strPAR_AdresatSMS = value;
            }
        }

        /// <summary>
        /// int id, 0 until assigned.
        /// </summary>
        private static int m_iPAR_UKSIDPreferowany = 0;

        public static int PAR_UKSIDPreferowany
        {
            get
            {
                return m_iPAR_UKSIDPreferowany;
            }
            set
            {
                m_iPAR_UKSIDPreferowany = value;
            }
        }

        /// <summary>
        /// int id, 2 by default rather than 0.
        /// </summary>
        private static int m_iKATIDDlaWplatyZISAK = 2;

        public static int KATIDDlaWplatyZISAK
        {
            get
            {
                return m_iKATIDDlaWplatyZISAK;
            }
            set
            {
                m_iKATIDDlaWplatyZISAK = value;
            }
        }

        /// <summary>
        /// int, 1 by default; nothing prevents 0 or negative values.
        /// </summary>
        private static int m_iIlePunktowKosztujeGrosz = 1;

        public static int IlePunktowKosztujeGrosz
        {
            get
            {
                return m_iIlePunktowKosztujeGrosz;
            }
            set
            {
                m_iIlePunktowKosztujeGrosz = value;
            }
        }

        /// <summary>
        /// int width, 460 by default.
        /// </summary>
        private static int m_iDrugiEkranSzerokoscTabeli = 460;

        public static int DrugiEkranSzerokoscTabeli
        {
            get
            {
                return m_iDrugiEkranSzerokoscTabeli;
            }
            set
            {
                m_iDrugiEkranSzerokoscTabeli = value;
            }
        }

        /// <summary>
        /// The getter maps a stored 0 back to 20, so 20 is effectively the value whenever none is
        /// set.
        /// </summary>
        private static int m_iDrugiEkranIloscWierszy = 20;

        /// <summary>
        /// Assigning 0 effectively restores the default: the field keeps 0 but every read returns
        /// 20; any other value, negatives included, is returned as stored.
        /// </summary>
        public static int DrugiEkranIloscWierszy
        {
            get
            {
                if(m_iDrugiEkranIloscWierszy == 0)
                {
                    return 20;//W przypadku rozdzielczości wertykalnej 800x480
                }
                return m_iDrugiEkranIloscWierszy;
            }
            set
            {
                m_iDrugiEkranIloscWierszy = value;
            }
        }
        /// <summary>
        /// The getter maps a stored 0 back to 17.
        /// </summary>
        private static int m_iDrugiEkranWielkoscCzcionki = 17;

        /// <summary>
        /// Same zero-means-default rule as DrugiEkranIloscWierszy, with 17 as the default.
        /// </summary>
        public static int DrugiEkranWielkoscCzcionki
        {
            get
            {
                if(m_iDrugiEkranWielkoscCzcionki == 0)
                {
                    return 17;//W przypadku rozdzielczości wertykalnej 800x480
                }
                return m_iDrugiEkranWielkoscCzcionki;
            }
            set
            {
                m_iDrugiEkranWielkoscCzcionki = value;
            }
        }

        /// <summary>
        /// int group id, 0 until assigned.
        /// </summary>
        private static int m_iGrupaKontrahentowDoOtwarciaRachunku = 0;

        public static int GrupaKontrahentowDoOtwarciaRachunku
        {
            get
            {
                return m_iGrupaKontrahentowDoOtwarciaRachunku;
            }
            set
            {
                m_iGrupaKontrahentowDoOtwarciaRachunku = value;
            }
        }

        private static byte m_byRodzajEkranuKontrahentowPOS = 1;
        //1-Tradycyjny przyrostowy
        //2-Tradycyjny z filtrami na poczatku
        //3-Tradycyjny z filtrami zawsze
        //4-Nowoczesny
        public static byte RodzajEkranuKontrahentowPOS
        {
            get
            {
                return m_byRodzajEkranuKontrahentowPOS;
            }
            set
            {
                m_byRodzajEkranuKontrahentowPOS = value;
            }
        }

        /// <summary>
        /// int group id, 0 until assigned.
        /// </summary>
        private static int m_iGrupaKontrahentowISAK = 0;

        public static int GrupaKontrahentowISAK
        {
            get
            {
                return m_iGrupaKontrahentowISAK;
            }
            set
            {
                m_iGrupaKontrahentowISAK = value;
            }
        }

        
        /// <summary>
        /// 0 means no copy-specific report, which triggers the fallback in the getter.
        /// </summary>
        private static int m_iRADIDRaportRachunkuKopii = 0;
        /// <summary>
        /// Copy report id with fallback: while this field is 0 the getter returns
        /// RADIDRaportRachunku instead. Example: copy 0 and base 12 gives 12; copy 14 gives 14
        /// whatever the base.
        /// </summary>
        public static int RADIDRaportRachunkuKopii
        {
            get
            {
                if(m_iRADIDRaportRachunkuKopii != 0)
                {
                    return m_iRADIDRaportRachunkuKopii;
                }
                return m_iRADIDRaportRachunku;
            }
            set
            {
                m_iRADIDRaportRachunkuKopii = value;
            }
        }

        /// <summary>
        /// 0 triggers fallback to RADIDRaportRachunkuWynos.
        /// </summary>
        private static int m_iRADIDRaportRachunkuWynosKopii = 0;

        /// <summary>
        /// Same fallback rule for the takeaway copy: 0 here returns RADIDRaportRachunkuWynos, any
        /// other value returns itself.
        /// </summary>
        public static int RADIDRaportRachunkuWynosKopii
        {
            get
            {
                if(m_iRADIDRaportRachunkuWynosKopii != 0)
                {
                    return m_iRADIDRaportRachunkuWynosKopii;
                }
                return m_iRADIDRaportRachunkuWynos;
            }
            set
            {
                m_iRADIDRaportRachunkuWynosKopii = value;
            }
        }

        /// <summary>
        /// Base text-printout id that PLKIDTxtWydrukRachunkuKopii falls back to; also tested by
        /// CzyPodlaczoneDrukarkiNiefiskalne.
        /// </summary>
        private static int m_iPLKIDTxtWydrukRachunku = 0;

        public static int PLKIDTxtWydrukRachunku
        {
            get
            {
                return m_iPLKIDTxtWydrukRachunku;
            }
            set
            {
                m_iPLKIDTxtWydrukRachunku = value;
            }
        }


        /// <summary>
        /// 0 triggers fallback to the base text-printout id.
        /// </summary>
        private static int m_iPLKIDTxtWydrukRachunkuKopii = 0;
        /// <summary>
        /// While this field is 0 the getter returns PLKIDTxtWydrukRachunku; example: copy 0 and
        /// base 3 gives 3.
        /// </summary>
        public static int PLKIDTxtWydrukRachunkuKopii
        {
            get
            {
                if(m_iPLKIDTxtWydrukRachunkuKopii != 0)
                {
                    return m_iPLKIDTxtWydrukRachunkuKopii;
                }
                return m_iPLKIDTxtWydrukRachunku;
            }
            set
            {
                m_iPLKIDTxtWydrukRachunkuKopii = value;
            }
        }

        /// <summary>
        /// Base takeaway text-printout id; the copy property below falls back to it.
        /// </summary>
        private static int m_iPLKIDTxtWydrukRachunkuWynos = 0;

        public static int PLKIDTxtWydrukRachunkuWynos
        {
            get
            {
                return m_iPLKIDTxtWydrukRachunkuWynos;
            }
            set
            {
                m_iPLKIDTxtWydrukRachunkuWynos = value;
            }
        }

        /// <summary>
        /// 0 triggers fallback to the takeaway base id.
        /// </summary>
        private static int m_iPLKIDTxtWydrukRachunkuWynosKopii = 0;
        /// <summary>
        /// Same fallback pattern: a non-zero stored value wins, otherwise
        /// PLKIDTxtWydrukRachunkuWynos is returned.
        /// </summary>
        public static int PLKIDTxtWydrukRachunkuWynosKopii
        {
            get
            {
                if (m_iPLKIDTxtWydrukRachunkuWynosKopii != 0)
                {
                    return m_iPLKIDTxtWydrukRachunkuWynosKopii;
                }
                return m_iPLKIDTxtWydrukRachunkuWynos;
            }
            set
            {
                m_iPLKIDTxtWydrukRachunkuWynosKopii = value;
            }
        }

        /// <summary>
        /// int id, 0 until assigned, with no fallback.
        /// </summary>
        private static int m_iPLKIDTxtWydrukRachunkuWstepnego = 0;

        public static int PLKIDTxtWydrukRachunkuWstepnego
        {
            get
            {
                return m_iPLKIDTxtWydrukRachunkuWstepnego;
            }
            set
            {
                m_iPLKIDTxtWydrukRachunkuWstepnego = value;
            }
        }


        /// <summary>
        /// When true, DrukarkaRachunkowTXT reports "DF" instead of the stored printer name.
        /// </summary>
        private static bool m_bCzyWydrukiRachunkuNaDF = false;

        public static bool CzyWydrukiRachunkuNaDF
        {
            get
            {
                return m_bCzyWydrukiRachunkuNaDF;
            }
            set
            {
                m_bCzyWydrukiRachunkuNaDF = value;
            }
        }


        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_bCzyWymuszajZamkniecieZmiany = false;

        public static bool CzyWymuszajZamkniecieZmiany
        {
            get
            {
                return m_bCzyWymuszajZamkniecieZmiany;
            }
            set
            {
                m_bCzyWymuszajZamkniecieZmiany = value;
            }
        }

        /// <summary>
        /// int count, 5 by default.
        /// </summary>
        private static int m_iIloscWidocznychZamknietychRachunkow = 5;

        public static int IloscWidocznychZamknietychRachunkow
        {
            get
            {
                return m_iIloscWidocznychZamknietychRachunkow;
            }
            set
            {
                m_iIloscWidocznychZamknietychRachunkow = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_bCzyUkrycDaneOsoboweWDelivery = false;

        public static bool CzyUkrycDaneOsoboweWDelivery
        {
            get
            {
                return m_bCzyUkrycDaneOsoboweWDelivery;
            }
            set
            {
                m_bCzyUkrycDaneOsoboweWDelivery = value;
            }
        }

        private static int m_iGodzinaZadaniaZamknieciaZmiany = 0; //Godzina automatycznego zamykania zmiany

        /// <summary>
        /// int, 0 until assigned; no 0 to 23 range check is made here.
        /// </summary>
        public static int GodzinaZadaniaZamknieciaZmiany
        {
            get
            {
                return m_iGodzinaZadaniaZamknieciaZmiany;
            }
            set
            {
                m_iGodzinaZadaniaZamknieciaZmiany = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_bCzyWyborRodzajuCenNaWZ = false;

        public static bool CzyWyborRodzajuCenNaWZ
        {
            get
            {
                return m_bCzyWyborRodzajuCenNaWZ;
            }
            set
            {
                m_bCzyWyborRodzajuCenNaWZ = value;
            }
        }

        //Semafor mówiący o tym że instalacja ma nazwy zamienione - obs i miano artykulu
        private static bool m_bCzyZamianaOBSzMIA = false;

        /// <summary>
        /// Re-evaluated on every read by testing for OBS2MIA.sem beside the executable; the result
        /// overwrites the field, so a value assigned through the setter is replaced on the next
        /// read.
        /// </summary>
        public static bool CzyZamianaOBSzMIA
        {
            get
            {
                // File.Exists returns false rather than throwing when the file cannot be checked,
                // so errors read as the feature being off.
                if(File.Exists( Path.Combine( Application.StartupPath, "OBS2MIA.sem" ) ))
                {
                    m_bCzyZamianaOBSzMIA = true;
                }
                else
                {
                    m_bCzyZamianaOBSzMIA = false;
                }
                return m_bCzyZamianaOBSzMIA;
            }
            set
            {
                m_bCzyZamianaOBSzMIA = value;
            }
        }

        /// <summary>
        /// int id, 0 until assigned.
        /// </summary>
        private static int m_CENIDPlanowanie = 0;

        public static int CENIDPlanowanie
        {
            get
            {
                return m_CENIDPlanowanie;
            }
            set
            {
                m_CENIDPlanowanie = value;
            }
        }

        /// <summary>
        /// byte id, 0 until assigned.
        /// </summary>
        private static byte m_byPAR_ZATID = 0;
        public static byte ZATID
        {
            get
            {
                return m_byPAR_ZATID;
            }
            set
            {
                m_byPAR_ZATID = value;
            }
        }

        /// <summary>
        /// Code text kept in memory as given.
        /// </summary>
        private static string m_strPAR_KodAutoryzacjiZamkow = string.Empty;
        public static string KodAutoryzacjiZamkow
        {
            get
            {
                return m_strPAR_KodAutoryzacjiZamkow;
            }
            set
            {
                m_strPAR_KodAutoryzacjiZamkow = value;
            }
        }

        /// <summary>
        /// byte day count, 0 until assigned.
        /// </summary>
        private static byte m_byPAR_IloscDniPlanowaniaWPOSOd = 0;

        public static byte IloscDniPlanowaniaWPOSOd
        {
            get
            {
                return m_byPAR_IloscDniPlanowaniaWPOSOd;
            }
            set
            {
                m_byPAR_IloscDniPlanowaniaWPOSOd = value;
            }
        }

        /// <summary>
        /// byte day count, 0 until assigned; not checked against the Od value.
        /// </summary>
        private static byte m_byPAR_IloscDniPlanowaniaWPOSDo = 0;

        public static byte IloscDniPlanowaniaWPOSDo
        {
            get
            {
                return m_byPAR_IloscDniPlanowaniaWPOSDo;
            }
            set
            {
                m_byPAR_IloscDniPlanowaniaWPOSDo = value;
            }
        }

        /// <summary>
        /// Starts true.
        /// </summary>
        private static bool m_bPAR_CzyWybranaFPNaEkranieZamknieciaRachunku = true;

        public static bool CzyWybranaFPNaEkranieZamknieciaRachunku
        {
            get
            {
                return m_bPAR_CzyWybranaFPNaEkranieZamknieciaRachunku;
            }
            set
            {
                m_bPAR_CzyWybranaFPNaEkranieZamknieciaRachunku = value;
            }
        }
        /// <summary>
        /// byte id, 0 until assigned.
        /// </summary>
        private static byte m_FDEID = 0;
        public static byte FDEID
        {
            get
            {
                return m_FDEID;
            }
            set
            {
                m_FDEID = value;
            }
        }




        private static bool m_CzySerwisCentral = false;

        /// <summary>
        /// Semafor specjalny mówią o tym że stanowisko jest ustawione jako kto z Serwisu ZALTAREN
        /// Powoduje to różne dodatkowe opcje dla serwisu, jak łączenie się za pomocą przycisków
        /// </summary>
        public static bool CzySerwisCentral
        {
            get
            {
                return m_CzySerwisCentral;
            }
            set
            {
                m_CzySerwisCentral = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_CzySaWagiProgramowalne = false;

        public static bool CzySaWagiProgramowalne
        {
            get
            {
                return m_CzySaWagiProgramowalne;
            }
            set
            {
                m_CzySaWagiProgramowalne = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_CzyAutomatycznyRozchodDokumentowSprzedazy = false;

        public static bool CzyAutomatycznyRozchodDokumentowSprzedazy
        {
            get
            {
                return m_CzyAutomatycznyRozchodDokumentowSprzedazy;
            }
            set
            {
                m_CzyAutomatycznyRozchodDokumentowSprzedazy = value;
            }
        }
        
        private static bool m_bPAR_CzyAutomatycznyRozchodPoZamknieciuZmiany = false;
        /// <summary>
        /// 1=automatyczny 0=inne semafory
        /// </summary>
        public static bool PAR_CzyAutomatycznyRozchodPoZamknieciuZmiany
        {
            get
            {
                return m_bPAR_CzyAutomatycznyRozchodPoZamknieciuZmiany;
            }
            set
            {
                m_bPAR_CzyAutomatycznyRozchodPoZamknieciuZmiany = value;
            }
        }


        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_CzyZablokowacWydrukRabatowNaDF = false;

        public static bool CzyZablokowacWydrukRabatowNaDF
        {
            get
            {
                return m_CzyZablokowacWydrukRabatowNaDF;
            }
            set
            {
                m_CzyZablokowacWydrukRabatowNaDF = value;
            }
        }        
        private static bool m_CzySaDaneMakrRaportow = false;

        /// <summary>
        /// Semafor ON=1 OFF=2(lub inna) definiujacy czy program ma wyciągać dane makr raportach
        /// Jezeli nie to oszczędzamy duże ilości wątków na additional services
        /// </summary>
        public static bool CzySaDaneMakrRaportow
        {
            get
            {
                return m_CzySaDaneMakrRaportow;
            }
            set
            {
                m_CzySaDaneMakrRaportow = value;
            }
        }
        private static bool m_CzySaDaneDoRaportuManagera = false;
        /// <summary>
        /// Semafor ON=1 OFF=2(lub inna) definiujacy czy program ma wyciągać dane podsumowujace dla codziennego raportu managera
        /// </summary>
        public static bool CzySaDaneDoRaportuManagera
        {
            get
            {
                return m_CzySaDaneDoRaportuManagera;
            }
            set
            {
                m_CzySaDaneDoRaportuManagera = value;
            }
        }

        private static bool m_CzyAutomatycznePytanieONumerGoscia = false;
        //Semafor definiujący czy przy wystawianiu rachunku proszę (automatycznie) kelnera aby zapytać gościa o to jaki nr pokoju i zamknąć rachunek na numer pokoju.
        //Używane na basenie SPA
        public static bool CzyAutomatycznePytanieONumerGoscia
        {
            get
            {
                return m_CzyAutomatycznePytanieONumerGoscia;
            }
            set
            {
                m_CzyAutomatycznePytanieONumerGoscia = value;
            }
        }

        private static bool m_CzyOsobneRachunkiZwrotow = false;
        //Semafor definiujący czy wszystkie parzgony zwrotow sa drukowane jako niefiskalane w ramach RachunkuZwrotu 
        public static bool CzyOsobneRachunkiZwrotow
        {
            get
            {
                return m_CzyOsobneRachunkiZwrotow;
            }
            set
            {
                m_CzyOsobneRachunkiZwrotow = value;
            }
        }

        /// <summary>
        /// Starts true.
        /// </summary>
        private static bool m_CzyDekady = true;
        public static bool CzyDekady
        {
            get
            {
                return m_CzyDekady;
            }
            set
            {
                m_CzyDekady = value;
            }
        }
        /// <summary>
        /// Directory text stored as given; no existence check.
        /// </summary>
        private static string m_KatalogTransferuDokumentow = string.Empty;

        public static string KatalogTransferuDokumentow
        {
            get
            {
                return m_KatalogTransferuDokumentow;
            }
            set
            {
                m_KatalogTransferuDokumentow = value;
            }
        }
        /// <summary>
        /// byte hour, 0 until assigned; not checked against GodzinaKoncowa.
        /// </summary>
        private static byte m_GodzinaStartowa = 0;

        public static byte GodzinaStartowa
        {
            get
            {
                return m_GodzinaStartowa;
            }
            set
            {
                m_GodzinaStartowa = value;
            }
        }
        /// <summary>
        /// byte hour, 0 until assigned.
        /// </summary>
        private static byte m_GodzinaKoncowa = 0;

        public static byte GodzinaKoncowa
        {
            get
            {
                return m_GodzinaKoncowa;
            }
            set
            {
                m_GodzinaKoncowa = value;
            }
        }


        /// <summary>
        /// Communication text stored as given.
        /// </summary>
        private static string m_INTKomunikacja = string.Empty;

        public static string INTKomunikacja
        {
            get
            {
                return m_INTKomunikacja;
            }
            set
            {
                m_INTKomunikacja = value;
            }
        }

        /// <summary>
        /// int id, 0 until assigned.
        /// </summary>
        private static int m_INTID = 0;

        public static int INTID
        {
            get
            {
                return m_INTID;
            }
            set
            {
                m_INTID = value;
            }
        }

        /// <summary>
        /// int id, 0 until assigned.
        /// </summary>
        private static int m_RCEID = 0;

        public static int RCEID
        {
            get
            {
                return m_RCEID;
            }
            set
            {
                m_RCEID = value;
            }
        }


        /// <summary>
        /// int id, 0 until assigned.
        /// </summary>
        private static int m_ROCIDPrzyjeciaZProdukcji = 0;

        public static int ROCIDPrzyjeciaZProdukcji
        {
            get
            {
                return m_ROCIDPrzyjeciaZProdukcji;
            }
            set
            {
                m_ROCIDPrzyjeciaZProdukcji = value;
            }
        }


        /// <summary>
        /// 30 by default; the getter guards against non-positive values.
        /// </summary>
        private static short m_NajmniejszaJednostkaGrafikaCzasu = 30;

        /// <summary>
        /// The getter clamps non-positive values to 1 without changing the field: a stored 0 or -10
        /// reads as 1, while the default 30 is returned as is.
        /// </summary>
        public static short NajmniejszaJednostkaGrafikaCzasu
        {
            get
            {
                if(m_NajmniejszaJednostkaGrafikaCzasu <= 0)
                {
                    return 1;
                }
                return m_NajmniejszaJednostkaGrafikaCzasu;
            }
            set
            {
                m_NajmniejszaJednostkaGrafikaCzasu = value;
            }
        }
        
        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_CzyObslugaBramek = false;

        public static bool CzyObslugaBramek
        {
            get
            {
                return m_CzyObslugaBramek;
            }
            set
            {
                m_CzyObslugaBramek = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_CzyObslugaSPA = false;

        public static bool CzyObslugaSPA
        {
            get
            {
                return m_CzyObslugaSPA;
            }
            set
            {
                m_CzyObslugaSPA = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_CzyRaportKoncaZmianyNaDF = false;

        public static bool CzyRaportKoncaZmianyNaDF
        {
            get
            {
                return m_CzyRaportKoncaZmianyNaDF;
            }
            set
            {
                m_CzyRaportKoncaZmianyNaDF = value;
            }
        }


        /// <summary>
        /// Parameter text, "" by default.
        /// </summary>
        private static string m_DodatkowyParametrFK = "";
        public static string DodatkowyParametrFK
        {
            get
            {
                return m_DodatkowyParametrFK;
            }
            set
            {
                m_DodatkowyParametrFK = value;
            }
        }


        /// <summary>
        /// int, 0 until assigned.
        /// </summary>
        private static int m_RCKNumer = 0;

        public static int RCKNumer
        {
            get
            {
                return m_RCKNumer;
            }
            set
            {
                m_RCKNumer = value;
            }
        }
        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_CzySzybkiWydrukParagonow = false;

        public static bool CzySzybkiWydrukParagonow
        {
            get
            {
                return m_CzySzybkiWydrukParagonow;
            }
            set
            {
                m_CzySzybkiWydrukParagonow = value;
            }
        }

        /// <summary>
        /// int id, 0 until assigned.
        /// </summary>
        private static int m_TSFID = 0;

        public static int TSFID
        {
            get
            {
                return m_TSFID;
            }
            set
            {
                m_TSFID = value;
            }
        }
        /// <summary>
        /// Communication text stored as given.
        /// </summary>
        private static string m_KomunikacjaZFK = string.Empty;

        public static string KomunikacjaZFK
        {
            get
            {
                return m_KomunikacjaZFK;
            }
            set
            {
                m_KomunikacjaZFK = value;
            }
        }

        /// <summary>
        /// byte count, 3 by default.
        /// </summary>
        private static byte m_IloscSegmentowFK = 3;

        public static byte IloscSegmentowFK
        {
            get
            {
                return m_IloscSegmentowFK;
            }
            set
            {
                m_IloscSegmentowFK = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_CzyFakturyNaDrukarceFiskalnej = false;

        public static bool CzyFakturyNaDrukarceFiskalnej
        {
            get
            {
                return m_CzyFakturyNaDrukarceFiskalnej;
            }
            set
            {
                m_CzyFakturyNaDrukarceFiskalnej = value;
            }
        }


        /// <summary>
        /// DFTID1 and DFTID2 drive CzyPodlaczoneDrukarkiFiskalne: either one above 0 makes it true.
        /// </summary>
        private static short m_sDFTID1 = 0;

        public static short DFTID1
        {
            get
            {
                return m_sDFTID1;
            }
            set
            {
                m_sDFTID1 = value;
            }
        }

        /// <summary>
        /// Second fiscal printer type id; see CzyPodlaczoneDrukarkiFiskalne.
        /// </summary>
        private static short m_sDFTID2 = 0;

        public static short DFTID2
        {
            get
            {
                return m_sDFTID2;
            }
            set
            {
                m_sDFTID2 = value;
            }
        }

        /// <summary>
        /// Connection text for the first device, stored as given.
        /// </summary>
        private static string m_sDF1Polaczenie = string.Empty;

        public static string DF1Polaczenie
        {
            get
            {
                return m_sDF1Polaczenie;
            }
            set
            {
                m_sDF1Polaczenie = value;
            }
        }

        /// <summary>
        /// Connection text for the second device, stored as given.
        /// </summary>
        private static string m_sDF2Polaczenie = string.Empty;

        public static string DF2Polaczenie
        {
            get
            {
                return m_sDF2Polaczenie;
            }
            set
            {
                m_sDF2Polaczenie = value;
            }
        }

        /// <summary>
        /// The identifiers and names from here through STA_Nazwa are plain stores, each starting at
        /// 0 or "".
        /// </summary>
        private static int m_iSTAID = 0;

        public static int STAID
        {
            get
            {
                return m_iSTAID;
            }
            set
            {
                m_iSTAID = value;
            }
        }

        /// <summary>
        /// int id, 0 until assigned.
        /// </summary>
        private static int m_iSSPID = 0;

        public static int SSPID
        {
            get
            {
                return m_iSSPID;
            }
            set
            {
                m_iSSPID = value;
            }
        }

        /// <summary>
        /// A short id, 0 until assigned.
        /// </summary>
        private static short m_sSSGID = 0;

        public static short SSGID
        {
            get
            {
                return m_sSSGID;
            }
            set
            {
                m_sSSGID = value;
            }
        }

        /// <summary>
        /// int id, 0 until assigned.
        /// </summary>
        private static int m_iLOKID = 0;

        public static int LOKID
        {
            get
            {
                return m_iLOKID;
            }
            set
            {
                m_iLOKID = value;
            }
        }

        /// <summary>
        /// A short id, 0 until assigned.
        /// </summary>
        private static short m_sLGRID = 0;

        public static short LGRID
        {
            get
            {
                return m_sLGRID;
            }
            set
            {
                m_sLGRID = value;
            }
        }


        private static int m_iLOK_Nr = 0;

        public static int LOK_Nr
        {
            get
            {
                return m_iLOK_Nr;
            }
            set
            {
                m_iLOK_Nr = value;
            }
        }

        private static string m_strLOK_Skrot = "";

        public static string LOK_Skrot
        {
            get
            {
                return m_strLOK_Skrot;
            }
            set
            {
                m_strLOK_Skrot = value;
            }
        }

        private static string m_strLOK_Nazwa = "";

        public static string LOK_Nazwa
        {
            get
            {
                return m_strLOK_Nazwa;
            }
            set
            {
                m_strLOK_Nazwa = value;
            }
        }

        private static int m_iSSG_Nr = 0;

        public static int SSG_Nr
        {
            get
            {
                return m_iSSG_Nr;
            }
            set
            {
                m_iSSG_Nr = value;
            }
        }

        private static string m_strSSG_Skrot = "";

        public static string SSG_Skrot
        {
            get
            {
                return m_strSSG_Skrot;
            }
            set
            {
                m_strSSG_Skrot = value;
            }
        }

        private static string m_strSSG_Nazwa = "";

        public static string SSG_Nazwa
        {
            get
            {
                return m_strSSG_Nazwa;
            }
            set
            {
                m_strSSG_Nazwa = value;
            }
        }

        private static int m_iSSP_Nr = 0;

        public static int SSP_Nr
        {
            get
            {
                return m_iSSP_Nr;
            }
            set
            {
                m_iSSP_Nr = value;
            }
        }

        private static string m_strSSP_Skrot = "";

        public static string SSP_Skrot
        {
            get
            {
                return m_strSSP_Skrot;
            }
            set
            {
                m_strSSP_Skrot = value;
            }
        }

        private static string m_strSSP_Nazwa = "";

        public static string SSP_Nazwa
        {
            get
            {
                return m_strSSP_Nazwa;
            }
            set
            {
                m_strSSP_Nazwa = value;
            }
        }

        private static int m_iSTA_Nr = 0;

        public static int STA_Nr
        {
            get
            {
                return m_iSTA_Nr;
            }
            set
            {
                m_iSTA_Nr = value;
            }
        }

        private static string m_strSTA_Skrot = "";

        public static string STA_Skrot
        {
            get
            {
                return m_strSTA_Skrot;
            }
            set
            {
                m_strSTA_Skrot = value;
            }
        }

        private static string m_strSTA_Nazwa = "";

        public static string STA_Nazwa
        {
            get
            {
                return m_strSTA_Nazwa;
            }
            set
            {
                m_strSTA_Nazwa = value;
            }
        }

        /// <summary>
        /// byte payment id, 0 until assigned.
        /// </summary>
        private static byte m_byFPL_IDDlaWyplatZKartKlientow = 0;
        public static byte FPL_IDDlaWyplatZKartKlientow
        {
            get
            {
                return m_byFPL_IDDlaWyplatZKartKlientow;
            }
            set
            {
                m_byFPL_IDDlaWyplatZKartKlientow = value;
            }
        }

        /// <summary>
        /// Name text, empty until assigned.
        /// </summary>
        private static string m_strDomyslnaNazwaUslugiNaFV = string.Empty;
        public static string DomyslnaNazwaUslugiNaFV
        {
            get
            {
                return m_strDomyslnaNazwaUslugiNaFV;
            }
            set
            {
                m_strDomyslnaNazwaUslugiNaFV = value;
            }
        }

        /// <summary>
        /// Second name text, empty until assigned.
        /// </summary>
        private static string m_strDomyslnaNazwa2UslugiNaFV = string.Empty;
        public static string DomyslnaNazwa2UslugiNaFV
        {
            get
            {
                return m_strDomyslnaNazwa2UslugiNaFV;
            }
            set
            {
                m_strDomyslnaNazwa2UslugiNaFV = value;
            }
        }

        /// <summary>
        /// Company data strings from here through FirmaOpisDoFaktury are plain stores with no
        /// format checks, each starting empty.
        /// </summary>
        private static string m_strFirmaNazwa1 = string.Empty;
        public static string FirmaNazwa1
        {
            get
            {
                return m_strFirmaNazwa1;
            }
            set
            {
                m_strFirmaNazwa1 = value;
            }
        }

        private static string m_strFirmaNazwa2 = string.Empty;
        public static string FirmaNazwa2
        {
            get
            {
                return m_strFirmaNazwa2;
            }
            set
            {
                m_strFirmaNazwa2 = value;
            }
        }

        private static string m_strFirmaNIP = string.Empty;
        public static string FirmaNIP
        {
            get
            {
                return m_strFirmaNIP;
            }
            set
            {
                m_strFirmaNIP = value;
            }
        }
        private static string m_strFirmaEuroNIP = string.Empty;
        public static string FirmaEuroNIP
        {
            get
            {
                return m_strFirmaEuroNIP;
            }
            set
            {
                m_strFirmaEuroNIP = value;
            }
        }

        private static string m_strFirmaREGON = string.Empty;
        public static string FirmaREGON
        {
            get
            {
                return m_strFirmaREGON;
            }
            set
            {
                m_strFirmaREGON = value;
            }
        }

        private static string m_strFirmaKodPocztowy = string.Empty;
        public static string FirmaKodPocztowy
        {
            get
            {
                return m_strFirmaKodPocztowy;
            }
            set
            {
                m_strFirmaKodPocztowy = value;
            }
        }

        private static string m_strFirmaMiejscowosc = string.Empty;
        public static string FirmaMiejscowosc
        {
            get
            {
                return m_strFirmaMiejscowosc;
            }
            set
            {
                m_strFirmaMiejscowosc = value;
            }
        }

        private static string m_strFirmaAdres = string.Empty;
        public static string FirmaAdres
        {
            get
            {
                return m_strFirmaAdres;
            }
            set
            {
                m_strFirmaAdres = value;
            }
        }

        private static string m_strFirmaBank = string.Empty;
        public static string FirmaBank
        {
            get
            {
                return m_strFirmaBank;
            }
            set
            {
                m_strFirmaBank = value;
            }
        }

        private static string m_strFirmaKontoBankowe = string.Empty;
        public static string FirmaKontoBankowe
        {
            get
            {
                return m_strFirmaKontoBankowe;
            }
            set
            {
                m_strFirmaKontoBankowe = value;
            }
        }

        private static string m_strFirmaKontoBankoweVAT = string.Empty;
        public static string FirmaKontoBankoweVAT
        {
            get
            {
                return m_strFirmaKontoBankoweVAT;
            }
            set
            {
                m_strFirmaKontoBankoweVAT = value;
            }
        }
        private static string m_strFirmaOpisDoFaktury = string.Empty;
        public static string FirmaOpisDoFaktury
        {
            get
            {
                return m_strFirmaOpisDoFaktury;
            }
            set
            {
                m_strFirmaOpisDoFaktury = value;
            }
        }
        /// <summary>
        /// int seconds, 0 until assigned; no minimum is enforced.
        /// </summary>
        private static int m_PAR_CzasOczekiwaniaNaOdpowiedzDF = 0;
        /// <summary>
        /// w Sekundach
        /// </summary>
        public static int PAR_CzasOczekiwaniaNaOdpowiedzDF
        {
            get
            {
                return m_PAR_CzasOczekiwaniaNaOdpowiedzDF;
            }
            set
            {
                m_PAR_CzasOczekiwaniaNaOdpowiedzDF = value;
            }
        }

        /// <summary>
        /// int, 1000 by default.
        /// </summary>
        private static int m_iCzasCzytaniaKarty = 1000;

        public static int CzasCzytaniaKarty
        {
            get
            {
                return m_iCzasCzytaniaKarty;
            }
            set
            {
                m_iCzasCzytaniaKarty = value;
            }
        }

        /// <summary>
        /// int minutes, 1440 by default.
        /// </summary>
        private static int m_iObslugaStolikaMaksymalnaIloscMinut = 1440;

        public static int ObslugaStolikaMaksymalnaIloscMinut
        {
            get
            {
                return m_iObslugaStolikaMaksymalnaIloscMinut;
            }
            set
            {
                m_iObslugaStolikaMaksymalnaIloscMinut = value;
            }
        }

        /// <summary>
        /// byte, 3 by default.
        /// </summary>
        private static byte m_byZamkniecieZmianyZOtwartymiRachunkami = 3;

        public static byte ZamkniecieZmianyZOtwartymiRachunkami
        {
            get
            {
                return m_byZamkniecieZmianyZOtwartymiRachunkami;
            }
            set
            {
                m_byZamkniecieZmianyZOtwartymiRachunkami = value;
            }
        }

        /// <summary>
        /// byte id, 0 until assigned.
        /// </summary>
        private static byte m_byNapiwkuNAPID = 0;

        public static byte NapiwkuNAPID
        {
            get
            {
                return m_byNapiwkuNAPID;
            }
            set
            {
                m_byNapiwkuNAPID = value;
            }
        }

        /// <summary>
        /// int article id, 0 until assigned.
        /// </summary>
        private static int m_iNapiwkuARTID = 0;

        public static int NapiwkuARTID
        {
            get
            {
                return m_iNapiwkuARTID;
            }
            set
            {
                m_iNapiwkuARTID = value;
            }
        }

        /// <summary>
        /// int id, 0 until assigned.
        /// </summary>
        private static int m_iNapiwkuFRBID = 0;

        public static int NapiwkuFRBID
        {
            get
            {
                return m_iNapiwkuFRBID;
            }
            set
            {
                m_iNapiwkuFRBID = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_bCzyStartSprzedazyNaGrafiku = false;

        public static bool CzyStartSprzedazyNaGrafiku
        {
            get
            {
                return m_bCzyStartSprzedazyNaGrafiku;
            }
            set
            {
                m_bCzyStartSprzedazyNaGrafiku = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_bCzySumowacRabaty = false;

        public static bool CzySumowacRabaty
        {
            get
            {
                return m_bCzySumowacRabaty;
            }
            set
            {
                m_bCzySumowacRabaty = value;
            }
        }

        /// <summary>
        /// byte copy count, 1 by default; 0 is not rejected.
        /// </summary>
        private static byte m_byIloscEgzemplarzyWydrukowRachunku = 1;

        public static byte IloscEgzemplarzyWydrukowRachunku
        {
            get
            {
                return m_byIloscEgzemplarzyWydrukowRachunku;
            }
            set
            {
                m_byIloscEgzemplarzyWydrukowRachunku = value;
            }
        }

        /// <summary>
        /// byte copy count, 1 by default.
        /// </summary>
        private static byte m_byIloscEgzemplarzyWydrukowFaktury = 1;

        public static byte IloscEgzemplarzyWydrukowFaktury
        {
            get
            {
                return m_byIloscEgzemplarzyWydrukowFaktury;
            }
            set
            {
                m_byIloscEgzemplarzyWydrukowFaktury = value;
            }
        }
        /// <summary>
        /// Graphical printer name; CzyPodlaczoneDrukarkiNiefiskalne checks it together with
        /// RADIDRaportRachunku.
        /// </summary>
        private static string m_strDrukarkaRachunkow = string.Empty;
        public static string DrukarkaRachunkow
        {
            get
            {
                return m_strDrukarkaRachunkow;
            }
            set
            {
                m_strDrukarkaRachunkow = value;
            }
        }

        /// <summary>
        /// Raw stored text-printer name; CzyPodlaczoneDrukarkiNiefiskalne reads this field
        /// directly.
        /// </summary>
        private static string m_strDrukarkaRachunkowTXT = string.Empty;
        /// <summary>
        /// While CzyWydrukiRachunkuNaDF is true the getter returns the literal "DF"; the stored
        /// name is kept and comes back once that flag is cleared.
        /// </summary>
        public static string DrukarkaRachunkowTXT
        {
            get
            {
                //Semafor wymuszajacy, drukowanie wszystkich rachunkow na DF zamiast na drukarkę
                if( m_bCzyWydrukiRachunkuNaDF == true )
                {
                    return "DF";
                }
                return m_strDrukarkaRachunkowTXT;
            }
            set
            {
                m_strDrukarkaRachunkowTXT = value;
            }
        }

        /// <summary>
        /// Printer name text stored as given.
        /// </summary>
        private static string m_strDrukarkaFaktur = string.Empty;
        public static string DrukarkaFaktur
        {
            get
            {
                return m_strDrukarkaFaktur;
            }
            set
            {
                m_strDrukarkaFaktur = value;
            }
        }

        /// <summary>
        /// Place text stored as given.
        /// </summary>
        private static string m_strMiejsceWystawianiaFaktur = string.Empty;
        public static string MiejsceWystawianiaFaktur
        {
            get
            {
                return m_strMiejsceWystawianiaFaktur;
            }
            set
            {
                m_strMiejsceWystawianiaFaktur = value;
            }
        }

        /// <summary>
        /// int id, 0 until assigned.
        /// </summary>
        private static int m_iFukcjaStartowaRachunkuFERID = 0;

        public static int FukcjaStartowaRachunkuFERID
        {
            get
            {
                return m_iFukcjaStartowaRachunkuFERID;
            }
            set
            {
                m_iFukcjaStartowaRachunkuFERID = value;
            }
        }


        /// <summary>
        /// -1 marks the value as not yet loaded.
        /// </summary>
        private static int m_iFunkcjaStartowaRachunkuFERIDPre = -1;
        /// <summary>
        /// Loaded once from a semaphore. The field is set to 0 before conversion, so non-numeric
        /// semaphore text makes Convert.ToInt32 throw FormatException out of this getter, and later
        /// reads return that 0 without retrying. An empty semaphore caches 0 on the first read.
        /// </summary>
        public static int FunkcjaStartowaRachunkuFERIDPre
        {
            get
            {
                if(m_iFunkcjaStartowaRachunkuFERIDPre == -1)
                {
                    m_iFunkcjaStartowaRachunkuFERIDPre = 0;
                    if(Semafory._WartoscSemafora( "FunkcjaStartowaRachunkuFERIDPre" ).Length > 0)
                    {
                        // Convert.ToInt32 accepts optional sign and surrounding whitespace, so "
                        // 12" gives 12.
                        m_iFunkcjaStartowaRachunkuFERIDPre = Convert.ToInt32( Semafory._WartoscSemafora( "FunkcjaStartowaRachunkuFERIDPre" ) );
                    }
                }
                return m_iFunkcjaStartowaRachunkuFERIDPre;
            }
            set
            {
                m_iFunkcjaStartowaRachunkuFERIDPre = value;
            }
        }


        /// <summary>
        /// -1 marks the value as not yet loaded.
        /// </summary>
        private static int m_iFunkcjaStartowaRachunkuFERIDPost = -1;
        /// <summary>
        /// Same load-once pattern as the Pre variant, keyed on the FunkcjaStartowaRachunkuFERIDPost
        /// semaphore.
        /// </summary>
        public static int FunkcjaStartowaRachunkuFERIDPost
        {
            get
            {
                if( m_iFunkcjaStartowaRachunkuFERIDPost == -1)
                {
                    m_iFunkcjaStartowaRachunkuFERIDPost = 0;
                    if( Semafory._WartoscSemafora( "FunkcjaStartowaRachunkuFERIDPost" ).Length > 0 )
                    {
                        m_iFunkcjaStartowaRachunkuFERIDPost = Convert.ToInt32( Semafory._WartoscSemafora( "FunkcjaStartowaRachunkuFERIDPost" ) );
                    }
                }
                return m_iFunkcjaStartowaRachunkuFERIDPost;
            }
            set
            {
                m_iFunkcjaStartowaRachunkuFERIDPost = value;
            }
        }



        /// <summary>
        /// int id, 8 by default rather than 0.
        /// </summary>
        private static int m_iFukcjaBonowaniaWPrawymDolnymRoguFERID = 8;

        public static int FukcjaBonowaniaWPrawymDolnymRoguFERID
        {
            get
            {
                return m_iFukcjaBonowaniaWPrawymDolnymRoguFERID;
            }
            set
            {
                m_iFukcjaBonowaniaWPrawymDolnymRoguFERID = value;
            }
        }

        /// <summary>
        /// Name text, empty until assigned.
        /// </summary>
        private static string m_strNazwaSkorkiProgramu = string.Empty;

        public static string NazwaSkorkiProgramu
        {
            get
            {
                return m_strNazwaSkorkiProgramu;
            }
            set
            {
                m_strNazwaSkorkiProgramu = value;
            }
        }


        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_bCzyRachunekGraficzny = false;

        public static bool CzyRachunekGraficzny
        {
            get
            {
                return m_bCzyRachunekGraficzny;
            }
            set
            {
                m_bCzyRachunekGraficzny = value;
            }
        }

        /// <summary>
        /// int id, 1 by default.
        /// </summary>
        private static int m_iKGRIDWplatNaKarty = 1;

        public static int KGRIDWplatNaKarty
        {
            get
            {
                return m_iKGRIDWplatNaKarty;
            }
            set
            {
                m_iKGRIDWplatNaKarty = value;
            }
        }


        #region Id Raportów
        /// <summary>
        /// Base report id that RADIDRaportRachunkuKopii falls back to;
        /// CzyPodlaczoneDrukarkiNiefiskalne also requires it non-zero for the graphical path.
        /// </summary>
        private static int m_iRADIDRaportRachunku = 0;

        public static int RADIDRaportRachunku
        {
            get
            {
                return m_iRADIDRaportRachunku;
            }
            set
            {
                m_iRADIDRaportRachunku = value;
            }
        }

        /// <summary>
        /// Base takeaway report id that RADIDRaportRachunkuWynosKopii falls back to.
        /// </summary>
        private static int m_iRADIDRaportRachunkuWynos = 0;

        public static int RADIDRaportRachunkuWynos
        {
            get
            {
                return m_iRADIDRaportRachunkuWynos;
            }
            set
            {
                m_iRADIDRaportRachunkuWynos = value;
            }
        }

        /// <summary>
        /// int id, 0 until assigned, with no fallback.
        /// </summary>
        private static int m_iRADIDRaportRachunkuWstepnego = 0;

        public static int RADIDRaportRachunkuWstepnego
        {
            get
            {
                return m_iRADIDRaportRachunkuWstepnego;
            }
            set
            {
                m_iRADIDRaportRachunkuWstepnego = value;
            }
        }
        /// <summary>
        /// int id, 0 until assigned.
        /// </summary>
        private static int m_iRADIDRaportFaktury = 0;

        public static int RADIDRaportFaktury
        {
            get
            {
                return m_iRADIDRaportFaktury;
            }
            set
            {
                m_iRADIDRaportFaktury = value;
            }
        }

        

        /// <summary>
        /// int kind, 0 until assigned.
        /// </summary>
        private static int m_iRodzajNazwyNaFakturze = 0;

        public static int RodzajNazwyNaFakturze
        {
            get
            {
                return m_iRodzajNazwyNaFakturze;
            }
            set
            {
                m_iRodzajNazwyNaFakturze = value;
            }
        }
        #endregion

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_czyZwrotJedynieDoDostarczyciela = false;

        public static bool CzyZwrotJedynieDoDostarczyciela
        {
            get
            {
                return m_czyZwrotJedynieDoDostarczyciela;
            }
            set
            {
                m_czyZwrotJedynieDoDostarczyciela = value;
            }
        }

        #region Podgląd faktur w POS
        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_bCzyPodgladFakturPOS = false;

        public static bool CzyPodgladFakturPOS
        {
            get
            {
                return m_bCzyPodgladFakturPOS;
            }
            set
            {
                m_bCzyPodgladFakturPOS = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_bPAR_CzyWysylkaEmailFakturPOS = false;

        public static bool PAR_CzyWysylkaEmailFakturPOS
        {
            get
            {
                return m_bPAR_CzyWysylkaEmailFakturPOS;
            }
            set
            {
                m_bPAR_CzyWysylkaEmailFakturPOS = value;
            }
        }
        #endregion


        /// <summary>
        /// byte id, 0 until assigned.
        /// </summary>
        private static byte m_bySMTID = 0;

        public static byte SMTID
        {
            get
            {
                return m_bySMTID;
            }
            set
            {
                m_bySMTID = value;
            }
        }

        /// <summary>
        /// URL text stored as given; no format check.
        /// </summary>
        private static string m_strURLDlaSMT = string.Empty;

        public static string URLDlaSMT
        {
            get
            {
                return m_strURLDlaSMT;
            }
            set
            {
                m_strURLDlaSMT = value;
            }
        }

        /// <summary>
        /// byte id, 0 until assigned.
        /// </summary>
        private static byte m_byTORIDSzybkiejSprzedazy = 0;

        public static byte TORIDSzybkiejSprzedazy
        {
            get
            {
                return m_byTORIDSzybkiejSprzedazy;
            }
            set
            {
                m_byTORIDSzybkiejSprzedazy = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_bCzyJednaReceptura = false;

        public static bool CzyJednaReceptura
        {
            get
            {
                return m_bCzyJednaReceptura;
            }
            set
            {
                m_bCzyJednaReceptura = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_bCzyJedenZestaw = false;

        public static bool CzyJedenZestaw
        {
            get
            {
                return m_bCzyJedenZestaw;
            }
            set
            {
                m_bCzyJedenZestaw = value;
            }
        }

        /// <summary>
        /// The ISAK* connection settings from here through ISAKPortAW are plain stores, strings
        /// empty and numbers 0 until assigned.
        /// </summary>
        private static string m_strISAKInstancja = string.Empty;

        public static string ISAKInstancja
        {
            get
            {
                return m_strISAKInstancja;
            }
            set
            {
                m_strISAKInstancja = value;
            }
        }

        private static int m_iISAKIDStanowiska = 0;

        public static int ISAKIDStanowiska
        {
            get
            {
                return m_iISAKIDStanowiska;
            }
            set
            {
                m_iISAKIDStanowiska = value;
            }
        }

        private static string m_strISAKLogin = string.Empty;

        public static string ISAKLogin
        {
            get
            {
                return m_strISAKLogin;
            }
            set
            {
                m_strISAKLogin = value;
            }
        }

        private static string m_strISAKHaslo = string.Empty;

        public static string ISAKHaslo
        {
            get
            {
                return m_strISAKHaslo;
            }
            set
            {
                m_strISAKHaslo = value;
            }
        }

        private static string m_strISAKADRESSerwera = string.Empty;

        public static string ISAKADRESSerwera
        {
            get
            {
                return m_strISAKADRESSerwera;
            }
            set
            {
                m_strISAKADRESSerwera = value;
            }
        }

        /// <summary>
        /// int port, 0 until assigned; no 1 to 65535 check here.
        /// </summary>
        private static int m_iISAKPort = 0;

        public static int ISAKPort
        {
            get
            {
                return m_iISAKPort;
            }
            set
            {
                m_iISAKPort = value;
            }
        }

        private static string m_strISAKInstancjaAW = string.Empty;

        public static string ISAKInstancjaAW
        {
            get
            {
                return m_strISAKInstancjaAW;
            }
            set
            {
                m_strISAKInstancjaAW = value;
            }
        }

        private static string m_strISAKADRESSerweraAW = string.Empty;

        public static string ISAKADRESSerweraAW
        {
            get
            {
                return m_strISAKADRESSerweraAW;
            }
            set
            {
                m_strISAKADRESSerweraAW = value;
            }
        }

        /// <summary>
        /// int port for the second endpoint, 0 until assigned.
        /// </summary>
        private static int m_iISAKPortAW = 0;

        public static int ISAKPortAW
        {
            get
            {
                return m_iISAKPortAW;
            }
            set
            {
                m_iISAKPortAW = value;
            }
        }

        /// <summary>
        /// int id, 0 until assigned.
        /// </summary>
        private static int m_iSystemZewnetrznyID = 0;

        public static int SystemZewnetrznyID
        {
            get
            {
                return m_iSystemZewnetrznyID;
            }
            set
            {
                m_iSystemZewnetrznyID = value;
            }
        }

        /// <summary>
        /// Communication text stored as given.
        /// </summary>
        private static string m_strSystemZewnetrznyKomunikacja = string.Empty;

        public static string SystemZewnetrznyKomunikacja
        {
            get
            {
                return m_strSystemZewnetrznyKomunikacja;
            }
            set
            {
                m_strSystemZewnetrznyKomunikacja = value;
            }
        }

        /// <summary>
        /// int id, 0 until assigned.
        /// </summary>
        private static int m_iSWP_ID = 0;

        public static int SWP_ID
        {
            get
            {
                return m_iSWP_ID;
            }
            set
            {
                m_iSWP_ID = value;
            }
        }

        /// <summary>
        /// int kind, 0 until assigned.
        /// </summary>
        private static int m_RodzajCzytnikaKart = 0;

        public static int RodzajCzytnikaKart
        {
            get
            {
                return m_RodzajCzytnikaKart;
            }
            set
            {
                m_RodzajCzytnikaKart = value;
            }
        }
        /// <summary>
        /// Connection text stored as given.
        /// </summary>
        private static string m_PolaczenieCzytnikaKart = string.Empty;

        public static string PolaczenieCzytnikaKart
        {
            get
            {
                return m_PolaczenieCzytnikaKart;
            }
            set
            {
                m_PolaczenieCzytnikaKart = value;
            }
        }

        /// <summary>
        /// Connection text stored as given.
        /// </summary>
        private static string m_PolaczenieCzytnikaKodowKreskowych = string.Empty;

        public static string PolaczenieCzytnikaKodowKreskowych
        {
            get
            {
                return m_PolaczenieCzytnikaKodowKreskowych;
            }
            set
            {
                m_PolaczenieCzytnikaKodowKreskowych = value;
            }
        }
        /// <summary>
        /// Values shorter than five characters are treated as unset by the getter.
        /// </summary>
        private static string m_PAR_MailDoSerwisu = string.Empty;
        /// <summary>
        /// Any stored value shorter than five characters, including the initial empty string, is
        /// replaced on read by a fixed fallback address; the field itself is left unchanged.
        /// Assigning null makes the Length check throw NullReferenceException.
        /// </summary>
        public static string PAR_MailDoSerwisu
        {
            get
            {
                if(m_PAR_MailDoSerwisu.Length < 5)
                {
                    return "serwis@service.example";
                }
                return m_PAR_MailDoSerwisu;
            }
            set
            {
                m_PAR_MailDoSerwisu = value;
            }
        }
        
        /// <summary>
        /// Directory text stored as given.
        /// </summary>
        private static string m_DomyslnyKatalogArchiwizacjiDanych = string.Empty;
        public static string DomyslnyKatalogArchiwizacjiDanych
        {
            get
            {
                return m_DomyslnyKatalogArchiwizacjiDanych;
            }
            set
            {
                m_DomyslnyKatalogArchiwizacjiDanych = value;
            }
        }

        /// <summary>
        /// int id, 0 until assigned.
        /// </summary>
        private static int m_iCENIDHappyHours = 0;

        public static int CENIDHappyHours
        {
            get
            {
                return m_iCENIDHappyHours;
            }
            set
            {
                m_iCENIDHappyHours = value;
            }
        }

        /// <summary>
        /// A short hour value, 0 until assigned; not checked against HappyHoursDoGodziny.
        /// </summary>
        private static short m_shoHappyHoursOdGodziny = 0;

        public static short HappyHoursOdGodziny
        {
            get
            {
                return m_shoHappyHoursOdGodziny;
            }
            set
            {
                m_shoHappyHoursOdGodziny = value;
            }
        }

        /// <summary>
        /// A short hour value, 0 until assigned.
        /// </summary>
        private static short m_shoHappyHoursDoGodziny = 0;

        public static short HappyHoursDoGodziny
        {
            get
            {
                return m_shoHappyHoursDoGodziny;
            }
            set
            {
                m_shoHappyHoursDoGodziny = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_bCzyCenyNaKlawiszach = false;

        public static bool CzyCenyNaKlawiszach
        {
            get
            {
                return m_bCzyCenyNaKlawiszach;
            }
            set
            {
                m_bCzyCenyNaKlawiszach = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_bCzyZdejmowanieZeStanuPartiami = false;

        public static bool CzyZdejmowanieZeStanuPartiami
        {
            get
            {
                return m_bCzyZdejmowanieZeStanuPartiami;
            }
            set
            {
                m_bCzyZdejmowanieZeStanuPartiami = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_bCzyPrzyjmowanieParagonow = false;

        public static bool CzyPrzyjmowanieParagonow
        {
            get
            {
                return m_bCzyPrzyjmowanieParagonow;
            }
            set
            {
                m_bCzyPrzyjmowanieParagonow = value;
            }
        }


        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_PAR_CzyDrukowacNaParagonieNazwiskoKelnera = false;
        public static bool PAR_CzyDrukowacNaParagonieNazwiskoKelnera
        {
            get
            {
                return m_PAR_CzyDrukowacNaParagonieNazwiskoKelnera;
            }
            set
            {
                m_PAR_CzyDrukowacNaParagonieNazwiskoKelnera = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_bCzyDrukowacNaParagonieNrTransakcji = false;

        public static bool CzyDrukowacNaParagonieNrTransakcji
        {
            get
            {
                return m_bCzyDrukowacNaParagonieNrTransakcji;
            }
            set
            {
                m_bCzyDrukowacNaParagonieNrTransakcji = value;
            }
        }


        /// <summary>
        /// Printer name text stored as given.
        /// </summary>
        private static string m_strDrukarkaBiletow = string.Empty;

        public static string DrukarkaBiletow
        {
            get
            {
                return m_strDrukarkaBiletow;
            }
            set
            {
                m_strDrukarkaBiletow = value;
            }
        }

        #region ID-ki raportów
        /// <summary>
        /// int report id, 0 until assigned.
        /// </summary>
        private static int m_iRADIDBilety = 0;

        public static int RADIDBilety
        {
            get
            {
                return m_iRADIDBilety;
            }
            set
            {
                m_iRADIDBilety = value;
            }
        }

        /// <summary>
        /// int report id, 0 until assigned.
        /// </summary>
        private static int m_iRADIDBony = 0;

        public static int RADIDBony
        {
            get
            {
                return m_iRADIDBony;
            }
            set
            {
                m_iRADIDBony = value;
            }
        }
        #endregion

        /// <summary>
        /// int count, 1 by default.
        /// </summary>
        private static int m_iIloscDozwolonychRachunkowWstepnych = 1;

        public static int IloscDozwolonychRachunkowWstepnych
        {
            get
            {
                return m_iIloscDozwolonychRachunkowWstepnych;
            }
            set
            {
                m_iIloscDozwolonychRachunkowWstepnych = value;
            }
        }
        
        /// <summary>
        /// The printer-name strings from here through DrukarkaRaportuFinansowego are plain stores
        /// starting empty.
        /// </summary>
        private static string m_strPAR_DrukarkaKPKW = string.Empty;
        public static string DrukarkaKPKW
        {
            get
            {
                return m_strPAR_DrukarkaKPKW;
            }
            set
            {
                m_strPAR_DrukarkaKPKW = value;
            }
        }
        
        private static string m_strPAR_DrukarkaRaportow = string.Empty;
        public static string DrukarkaRaportow
        {
            get
            {
                return m_strPAR_DrukarkaRaportow;
            }
            set
            {
                m_strPAR_DrukarkaRaportow = value;
            }
        }

        private static string m_strPAR_DrukarkaRaportowPOS = string.Empty;
        public static string DrukarkaRaportowPOS
        {
            get
            {
                return m_strPAR_DrukarkaRaportowPOS;
            }
            set
            {
                m_strPAR_DrukarkaRaportowPOS = value;
            }
        }

        private static string m_strPAR_DrukarkaRaportuFinansowego = string.Empty;
        public static string DrukarkaRaportuFinansowego
        {
            get
            {
                return m_strPAR_DrukarkaRaportuFinansowego;
            }
            set
            {
                m_strPAR_DrukarkaRaportuFinansowego = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_bPAR_CzyAutomatycznieWylogowywac = false;

        public static bool CzyAutomatycznieWylogowywac
        {
            get
            {
                return m_bPAR_CzyAutomatycznieWylogowywac;
            }
            set
            {
                m_bPAR_CzyAutomatycznieWylogowywac = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_bPAR_CzyPodpowiedziPol = false;
        public static bool CzyPodpowiedziPol
        {
            get
            {
                return m_bPAR_CzyPodpowiedziPol;
            }
            set
            {
                m_bPAR_CzyPodpowiedziPol = value;
            }
        }
        /// <summary>
        /// int days, 30 by default.
        /// </summary>
        private static int m_intPAR_IloscDniWsteczPrzyAnalizieZamowien = 30;

        public static int IloscDniWsteczPrzyAnalizieZamowien
        {
            get
            {
                return m_intPAR_IloscDniWsteczPrzyAnalizieZamowien;
            }
            set
            {
                m_intPAR_IloscDniWsteczPrzyAnalizieZamowien = value;
            }
        }
        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_bPAR_CzyPytanieOIloscGosci = false;

        public static bool CzyPytanieOIloscGosci
        {
            get
            {
                return m_bPAR_CzyPytanieOIloscGosci;
            }
            set
            {
                m_bPAR_CzyPytanieOIloscGosci = value;
            }
        }

        /// <summary>
        /// byte id, 0 until assigned.
        /// </summary>
        private static byte m_byPAR_CTTID = 0;

        public static byte CTTID
        {
            get
            {
                return m_byPAR_CTTID;
            }
            set
            {
                m_byPAR_CTTID = value;
            }
        }

        /// <summary>
        /// Address text stored as given.
        /// </summary>
        private static string m_strPAR_AdresCentraliTelefonicznej = "";

        public static string AdresCentraliTelefonicznej
        {
            get
            {
                return m_strPAR_AdresCentraliTelefonicznej;
            }
            set
            {
                m_strPAR_AdresCentraliTelefonicznej = value;
            }
        }

        /// <summary>
        /// Number text stored as given.
        /// </summary>
        private static string m_strPAR_NrTelefonuOdbierajacego = "";

        public static string NrTelefonuOdbierajacego
        {
            get
            {
                return m_strPAR_NrTelefonuOdbierajacego;
            }
            set
            {
                m_strPAR_NrTelefonuOdbierajacego = value;
            }
        }

        /// <summary>
        /// Password text kept in memory as given.
        /// </summary>
        private static string m_strPAR_HasloDoCentraliTelefonicznej = "";
        public static string HasloDoCentraliTelefonicznej
        {
            get
            {
                return m_strPAR_HasloDoCentraliTelefonicznej;
            }
            set
            {
                m_strPAR_HasloDoCentraliTelefonicznej = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_bPAR_CzyFunkcjeBonowaniaPoziomo = false;
        public static bool CzyFunkcjeBonowaniaPoziomo
        {
            get
            {
                return m_bPAR_CzyFunkcjeBonowaniaPoziomo;
            }
            set
            {
                m_bPAR_CzyFunkcjeBonowaniaPoziomo = value;
            }
        }

        /// <summary>
        /// int, 0 until assigned; nothing here rejects 0.
        /// </summary>
        private static int m_iPAR_InterwalOdbioruWiadomosci = 0;
        public static int InterwalOdbioruWiadomosci
        {
            get
            {
                return m_iPAR_InterwalOdbioruWiadomosci;
            }
            set
            {
                m_iPAR_InterwalOdbioruWiadomosci = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_bPAR_CzyKlawiszeWplatNaKPKW = false;

        public static bool CzyKlawiszeWplatNaKPKW
        {
            get
            {
                return m_bPAR_CzyKlawiszeWplatNaKPKW;
            }
            set
            {
                m_bPAR_CzyKlawiszeWplatNaKPKW = value;
            }
        }

        private static byte m_byPAR_DodatkowyEkranKwotyRachunku = 1;//0-Brak . 1-Duży tekst w pasku stanu na dole
        /// <summary>
        /// The byte setter accepts values beyond the two the field comment lists.
        /// </summary>
        public static byte DodatkowyEkranKwotyRachunku
        {
            get
            {
                return m_byPAR_DodatkowyEkranKwotyRachunku;
            }
            set
            {
                m_byPAR_DodatkowyEkranKwotyRachunku = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_bPAR_CzyRozchodNatychmiast = false;

        public static bool CzyRozchodNatychmiast
        {
            get
            {
                return m_bPAR_CzyRozchodNatychmiast;
            }
            set
            {
                m_bPAR_CzyRozchodNatychmiast = value;
            }
        }

        /// <summary>
        /// The value 1 is what CzySzwecja tests for.
        /// </summary>
        private static int m_iPAR_JezykKlawiaturyEkranowej = 0;

        /// <summary>
        /// Plain int store; changes to it are reflected by CzySzwecja immediately.
        /// </summary>
        public static int JezykKlawiaturyEkranowej
        {
            get
            {
                return m_iPAR_JezykKlawiaturyEkranowej;
            }
            set
            {
                m_iPAR_JezykKlawiaturyEkranowej = value;
            }
        }

        /// <summary>
        /// int id, 0 until assigned.
        /// </summary>
        private static int m_iPAR_WKTID = 0;

        public static int WKTID
        {
            get
            {
                return m_iPAR_WKTID;
            }
            set
            {
                m_iPAR_WKTID = value;
            }
        }

        /// <summary>
        /// Connection text stored as given.
        /// </summary>
        private static string m_strPAR_WKTPolaczenie = "";

        public static string WKTPolaczenie
        {
            get
            {
                return m_strPAR_WKTPolaczenie;
            }
            set
            {
                m_strPAR_WKTPolaczenie = value;
            }
        }

        /// <summary>
        /// Backing field for SortowanieArtykulow under a different name.
        /// </summary>
        private static int m_iPAR_SRTID = 0;

        /// <summary>
        /// Exposed as SortowanieArtykulow while stored in m_iPAR_SRTID.
        /// </summary>
        public static int SortowanieArtykulow
        {
            get
            {
                return m_iPAR_SRTID;
            }
            set
            {
                m_iPAR_SRTID = value;
            }
        }
        //0-Nie pytaj , 1-wstęp , 2-...
        private static byte m_bPAR_CzyJedenRachunekNaStolik = 0;

        /// <summary>
        /// A byte despite its flag-like name, so it can hold the several states the comment above
        /// lists.
        /// </summary>
        public static byte CzyJedenRachunekNaStolik
        {
            get
            {
                return m_bPAR_CzyJedenRachunekNaStolik;
            }
            set
            {
                m_bPAR_CzyJedenRachunekNaStolik = value;
            }
        }
        //semafor wymuszajaxcy wysylanie na okreslony numer drukarki , stosowany na stanowiksach ktore posiadaja kont.dr.fisk  zero-brak
        private static byte m_NumerDrukarkiFiskalnejWymuszanejNaTymStanowisku = 0;
        /// <summary>
        /// 0 until assigned; the byte setter does not validate the number.
        /// </summary>
        public static byte NumerDrukarkiFiskalnejWymuszanejNaTymStanowisku
        {
            get
            {
                return m_NumerDrukarkiFiskalnejWymuszanejNaTymStanowisku;
            }
            set
            {
                m_NumerDrukarkiFiskalnejWymuszanejNaTymStanowisku = value;
            }
        }

        private static byte m_byPAR_RodzajWymuszeniaStawkiVAT = 0;//0-Brak , 1-Stawka VAT wymuszana każdorazowo
        /// <summary>
        /// Any byte is accepted, not only the 0 and 1 the field comment names.
        /// </summary>
        public static byte RodzajWymuszeniaStawkiVAT
        {
            get
            {
                return m_byPAR_RodzajWymuszeniaStawkiVAT;
            }
            set
            {
                m_byPAR_RodzajWymuszeniaStawkiVAT = value;
            }
        }

        /// <summary>
        /// int id, 0 until assigned.
        /// </summary>
        private static int m_iPAR_KATIDGarmazerki = 0;

        public static int KATIDGarmazerki
        {
            get
            {
                return m_iPAR_KATIDGarmazerki;
            }
            set
            {
                m_iPAR_KATIDGarmazerki = value;
            }
        }

        /// <summary>
        /// Text stored as given, empty until assigned.
        /// </summary>
        private static string m_strPAR_TekstReklamowy1 = string.Empty;

        public static string TekstReklamowy1
        {
            get
            {
                return m_strPAR_TekstReklamowy1;
            }
            set
            {
                m_strPAR_TekstReklamowy1 = value;
            }
        }

        /// <summary>
        /// Text stored as given, empty until assigned.
        /// </summary>
        private static string m_strPAR_TekstReklamowy2 = string.Empty;

        public static string TekstReklamowy2
        {
            get
            {
                return m_strPAR_TekstReklamowy2;
            }
            set
            {
                m_strPAR_TekstReklamowy2 = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_bPAR_CzyZamkniecieZmianyWylogowuje = false;

        public static bool CzyZamkniecieZmianyWylogowuje
        {
            get
            {
                return m_bPAR_CzyZamkniecieZmianyWylogowuje;
            }
            set
            {
                m_bPAR_CzyZamkniecieZmianyWylogowuje = value;
            }
        }

        /// <summary>
        /// A byte despite its flag-like name, 0 by default.
        /// </summary>
        private static byte m_byPAR_CzyKPNaKoniecZmiany = 0;

        public static byte CzyKPNaKoniecZmiany
        {
            get
            {
                return m_byPAR_CzyKPNaKoniecZmiany;
            }
            set
            {
                m_byPAR_CzyKPNaKoniecZmiany = value;
            }
        }

        /// <summary>
        /// The mail settings from here through MailSerwerPortSMTP are plain stores; the strings
        /// start empty.
        /// </summary>
        private static string m_strPAR_MailAdres = string.Empty;

        public static string MailAdres
        {
            get
            {
                return m_strPAR_MailAdres;
            }
            set
            {
                m_strPAR_MailAdres = value;
            }
        }

        private static string m_strPAR_MailUzytkownik = string.Empty;

        public static string MailUzytkownik
        {
            get
            {
                return m_strPAR_MailUzytkownik;
            }
            set
            {
                m_strPAR_MailUzytkownik = value;
            }
        }

        private static string m_strPAR_MailHaslo = string.Empty;

        public static string MailHaslo
        {
            get
            {
                return m_strPAR_MailHaslo;
            }
            set
            {
                m_strPAR_MailHaslo = value;
            }
        }

        private static string m_strPAR_MailSerwerSMTP = string.Empty;
        public static string MailSerwerSMTP
        {
            get
            {
                return m_strPAR_MailSerwerSMTP;
            }
            set
            {
                m_strPAR_MailSerwerSMTP = value;
            }
        }

        /// <summary>
        /// A short, so ports above 32767 cannot be stored here; 0 until assigned.
        /// </summary>
        private static short m_sPAR_MailSerwerPortSMTP = 0;

        public static short MailSerwerPortSMTP
        {
            get
            {
                return m_sPAR_MailSerwerPortSMTP;
            }
            set
            {
                m_sPAR_MailSerwerPortSMTP = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_bPAR_ZamowieniaPoWejsciuWTotal = false;

        public static bool ZamowieniaPoWejsciuWTotal
        {
            get
            {
                return m_bPAR_ZamowieniaPoWejsciuWTotal;
            }
            set
            {
                m_bPAR_ZamowieniaPoWejsciuWTotal = value;
            }
        }

        /// <summary>
        /// Connection text, "" by default.
        /// </summary>
        private static string m_strPAR_PolaczenieModemu = "";

        public static string PolaczenieModemu
        {
            get
            {
                return m_strPAR_PolaczenieModemu;
            }
            set
            {
                m_strPAR_PolaczenieModemu = value;
            }
        }

        //ID stanowiska do raportu pzrypływu mocy obliczeniowej
        private static byte m_byPAR_MPKID = 0;

        /// <summary>
        /// Plain byte store, 0 until assigned.
        /// </summary>
        public static byte MPKID
        {
            get
            {
                return m_byPAR_MPKID;
            }
            set
            {
                m_byPAR_MPKID = value;
            }
        }

        private static int m_iPAR_InterwalProbKomunikacjiZMonitoringiem = 600;//ilość sekcunmiędzy próbami komunikacji z centralką

        /// <summary>
        /// Plain int store; 600 until assigned.
        /// </summary>
        public static int InterwalProbKomunikacjiZMonitoringiem
        {
            get
            {
                return m_iPAR_InterwalProbKomunikacjiZMonitoringiem;
            }
            set
            {
                m_iPAR_InterwalProbKomunikacjiZMonitoringiem = value;
            }
        }

        private static int m_iPAR_IloscProbKomunikacjiZMonitoringiem = 0;//ilość prób komunikacji z centralką po których zgłaszamy alarm

        /// <summary>
        /// Plain int store; 0 until assigned.
        /// </summary>
        public static int IloscProbKomunikacjiZMonitoringiem
        {
            get
            {
                return m_iPAR_IloscProbKomunikacjiZMonitoringiem;
            }
            set
            {
                m_iPAR_IloscProbKomunikacjiZMonitoringiem = value;
            }
        }

        /// <summary>
        /// int article id, 0 until assigned.
        /// </summary>
        private static int m_iPAR_ARTIDFiskalizacjiWplatySalda = 0;

        public static int ARTIDFiskalizacjiWplatySalda
        {
            get
            {
                return m_iPAR_ARTIDFiskalizacjiWplatySalda;
            }
            set
            {
                m_iPAR_ARTIDFiskalizacjiWplatySalda = value;
            }
        }

        /// <summary>
        /// Identifier text, "" by default.
        /// </summary>
        private static string m_strPAR_PonLIdentyfikator = "";

        public static string PonLIdentyfikator
        {
            get
            {
                return m_strPAR_PonLIdentyfikator;
            }
            set
            {
                m_strPAR_PonLIdentyfikator = value;
            }
        }

        /// <summary>
        /// Address text, "" by default.
        /// </summary>
        private static string m_strPAR_PonLAdres = "";

        public static string PonLAdres
        {
            get
            {
                return m_strPAR_PonLAdres;
            }
            set
            {
                m_strPAR_PonLAdres = value;
            }
        }

        /// <summary>
        /// Password text kept in memory as given.
        /// </summary>
        private static string m_strPAR_PonLAuthPasswd = string.Empty;

        public static string PAR_PonLAuthPasswd
        {
            get
            {
                return m_strPAR_PonLAuthPasswd;
            }
            set
            {
                m_strPAR_PonLAuthPasswd = value;
            }
        }
        /// <summary>
        /// Key text kept in memory as given.
        /// </summary>
        private static string m_strPAR_PonLAuthPrivKey = string.Empty;

        public static string PAR_PonLAuthPrivKey
        {
            get
            {
                return m_strPAR_PonLAuthPrivKey;
            }
            set
            {
                m_strPAR_PonLAuthPrivKey = value;
            }
        }
        
        /// <summary>
        /// int seconds, 5 by default; no lower bound is enforced.
        /// </summary>
        private static int m_iPAR_PonLCzasSnuWatkuSekund = 5;
        public static int PAR_PonLCzasSnuWatkuSekund
        {
            get
            {
                return m_iPAR_PonLCzasSnuWatkuSekund;
            }
            set
            {
                m_iPAR_PonLCzasSnuWatkuSekund = value;
            }
        }
        
        /// <summary>
        /// int minutes, 30 by default.
        /// </summary>
        private static int m_iPAR_PonLDomyslnyCzasDostawyMinut = 30;

        public static int PAR_PonLDomyslnyCzasDostawyMinut
        {
            get
            {
                return m_iPAR_PonLDomyslnyCzasDostawyMinut;
            }
            set
            {
                m_iPAR_PonLDomyslnyCzasDostawyMinut = value;
            }
        }

        /// <summary>
        /// int minutes, 30 by default.
        /// </summary>
        private static int m_intPAR_PonLMaksymalnyCzasOczekiwaniaZamowieniaMinut = 30;

        public static int PonLMaksymalnyCzasOczekiwaniaZamowieniaMinut
        {
            get
            {
                return m_intPAR_PonLMaksymalnyCzasOczekiwaniaZamowieniaMinut;
            }
            set
            {
                m_intPAR_PonLMaksymalnyCzasOczekiwaniaZamowieniaMinut = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_bPAR_PonLCzyUruchamiacAutomatycznie = false;

        public static bool PonLCzyUruchamiacAutomatycznie
        {
            get
            {
                return m_bPAR_PonLCzyUruchamiacAutomatycznie;
            }
            set
            {
                m_bPAR_PonLCzyUruchamiacAutomatycznie = value;
            }
        }

        /// <summary>
        /// byte, 3 by default.
        /// </summary>
        private static byte m_byPAR_OdblokowanieTelefonuPrzyMeldowaniu = 3;

        public static byte PAR_OdblokowanieTelefonuPrzyMeldowaniu
        {
            get
            {
                return m_byPAR_OdblokowanieTelefonuPrzyMeldowaniu;
            }
            set
            {
                m_byPAR_OdblokowanieTelefonuPrzyMeldowaniu = value;
            }
        }

        /// <summary>
        /// byte, 3 by default.
        /// </summary>
        private static byte m_byPAR_MeldowanieWBrudnymPokoju = 3;

        public static byte PAR_MeldowanieWBrudnymPokoju
        {
            get
            {
                return m_byPAR_MeldowanieWBrudnymPokoju;
            }
            set
            {
                m_byPAR_MeldowanieWBrudnymPokoju = value;
            }
        }

        /// <summary>
        /// byte, 3 by default.
        /// </summary>
        private static byte m_byPAR_ZablokowanieTelefonuPrzyWymeldowaniu = 3;

        public static byte PAR_ZablokowanieTelefonuPrzyWymeldowaniu
        {
            get
            {
                return m_byPAR_ZablokowanieTelefonuPrzyWymeldowaniu;
            }
            set
            {
                m_byPAR_ZablokowanieTelefonuPrzyWymeldowaniu = value;
            }
        }

        /// <summary>
        /// Mask text stored as given; nothing here expands it.
        /// </summary>
        private static string m_PAR_MaskaOpisuFakturyZRezerwacji = string.Empty;
        public static string PAR_MaskaOpisuFakturyZRezerwacji
        {
            get
            {
                return m_PAR_MaskaOpisuFakturyZRezerwacji;
            }
            set
            {
                m_PAR_MaskaOpisuFakturyZRezerwacji = value;
            }
        }

        private static byte m_PAR_ZmianaDatyMeldunkuPrzyWymeldowywaniu = 1;//0-nie zmieniaj  dat rezerwacji przy wymeldowaniu , 1-tak zmieniaj
        /// <summary>
        /// Any byte value is stored, not only the 0 and 1 the field comment lists.
        /// </summary>
        public static byte PAR_ZmianaDatyMeldunkuPrzyWymeldowywaniu
        {
            get
            {
                return m_PAR_ZmianaDatyMeldunkuPrzyWymeldowywaniu;
            }
            set
            {
                m_PAR_ZmianaDatyMeldunkuPrzyWymeldowywaniu = value;
            }
        }




        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_bPAR_CzyBezposredniaObslugaCzytnikaEAN = false;

        public static bool CzyBezposredniaObslugaCzytnikaEAN
        {
            get
            {
                return m_bPAR_CzyBezposredniaObslugaCzytnikaEAN;
            }
            set
            {
                m_bPAR_CzyBezposredniaObslugaCzytnikaEAN = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_bPAR_CzyDodawacKartePoOdczycieNowej = false;

        public static bool CzyDodawacKartePoOdczycieNowej
        {
            get
            {
                return m_bPAR_CzyDodawacKartePoOdczycieNowej;
            }
            set
            {
                m_bPAR_CzyDodawacKartePoOdczycieNowej = value;
            }
        }

        /// <summary>
        /// int id, 0 until assigned.
        /// </summary>
        private static int m_iPAR_KONIDWzorzecDlaNowychKlientow = 0;

        public static int KONIDWzorzecDlaNowychKlientow
        {
            get
            {
                return m_iPAR_KONIDWzorzecDlaNowychKlientow;
            }
            set
            {
                m_iPAR_KONIDWzorzecDlaNowychKlientow = value;
            }
        }

        private static int m_iPAR_DzielnikWartosciDlaPunktow = 0;//0 lub 1 wyłącza działanie ekranu punktów

        /// <summary>
        /// Plain int store; the setter does not reject negatives.
        /// </summary>
        public static int DzielnikWartosciDlaPunktow
        {
            get
            {
                return m_iPAR_DzielnikWartosciDlaPunktow;
            }
            set
            {
                m_iPAR_DzielnikWartosciDlaPunktow = value;
            }
        }

        /// <summary>
        /// byte copy count, 1 by default.
        /// </summary>
        private static byte m_byPAR_IloscEgzemplarzyWydrukowKB = 1;

        public static byte IloscEgzemplarzyWydrukowKB
        {
            get
            {
                return m_byPAR_IloscEgzemplarzyWydrukowKB;
            }
            set
            {
                m_byPAR_IloscEgzemplarzyWydrukowKB = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_bCzyPodlaczoneLicznikiAlkoholiDoStanowiska = false;

        public static bool CzyPodlaczoneLicznikiAlkoholiDoStanowiska
        {
            get
            {
                return m_bCzyPodlaczoneLicznikiAlkoholiDoStanowiska;
            }
            set
            {
                m_bCzyPodlaczoneLicznikiAlkoholiDoStanowiska = value;
            }
        }
        /// <summary>
        /// Plain flag, false until assigned, independent of the per-station flag above.
        /// </summary>
        private static bool m_bCzyPodlaczoneLicznikiAlkoholi = false;

        public static bool CzyPodlaczoneLicznikiAlkoholi
        {
            get
            {
                return m_bCzyPodlaczoneLicznikiAlkoholi;
            }
            set
            {
                m_bCzyPodlaczoneLicznikiAlkoholi = value;
            }
        }
        /// <summary>
        /// Derived: true when either fiscal printer type id, DFTID1 or DFTID2, is above 0; both at
        /// 0 or negative give false.
        /// </summary>
        public static bool CzyPodlaczoneDrukarkiFiskalne
        {
            get
            {
                return ( m_sDFTID1 > 0 || m_sDFTID2 > 0 );
            }
        }

        /// <summary>
        /// True when either path is complete: a graphical printer name with a non-zero
        /// RADIDRaportRachunku, or a text printer name with a non-zero PLKIDTxtWydrukRachunku. It
        /// reads the raw text-printer field, so the "DF" override from DrukarkaRachunkowTXT does
        /// not count. Example: a printer name with report id 0 and no text printer gives false.
        /// </summary>
        public static bool CzyPodlaczoneDrukarkiNiefiskalne
        {
            get
            {
                // Null stored in either printer-name field makes the Length checks throw;
                // short-circuit && means the id is examined only when the name is non-empty.
                if( ( m_strDrukarkaRachunkow.Length > 0 && m_iRADIDRaportRachunku != 0 ) || ( m_strDrukarkaRachunkowTXT.Length > 0 && m_iPLKIDTxtWydrukRachunku != 0 ) )
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// int kind, 1 by default.
        /// </summary>
        private static int m_iSposobBonowaniaArtykulow = 1;

        public static int SposobBonowaniaArtykulow
        {
            get
            {
                return m_iSposobBonowaniaArtykulow;
            }
            set
            {
                m_iSposobBonowaniaArtykulow = value;
            }
        }

        /// <summary>
        /// Constant midpoint rule: with AwayFromZero, Math.Round(2.5m,
        /// MidpointRounding.AwayFromZero) gives 3 and -2.5m gives -3, where the default ToEven
        /// would give 2 and -2.
        /// </summary>
        public static MidpointRounding RodzajZaokraglania
        {
            get
            {
                return MidpointRounding.AwayFromZero;
            }
        }
        /// <summary>
        /// Fixed at 3 with no setter, so this precision cannot be changed at run time.
        /// </summary>
        public static int IloscMiejscPoPrzecinku_IloscZawartosc
        {
            get
            {
                return 3;
            }
        }
        /// <summary>
        /// Starts true.
        /// </summary>
        private static bool m_bCzyGrafikiNaPrzyciskach = true;

        public static bool CzyGrafikiNaPrzyciskach
        {
            get
            {
                return m_bCzyGrafikiNaPrzyciskach;
            }
            set
            {
                m_bCzyGrafikiNaPrzyciskach = value;
            }
        }

        /// <summary>
        /// 2 by default; the getter may overwrite it from a semaphore.
        /// </summary>
        private static byte m_bySposobObslugiISAK = 2;

        /// <summary>
        /// When the ISAK semaphore is non-empty its value is converted with Convert.ToByte and
        /// written back into the field, so the override persists even after the semaphore is
        /// cleared. Non-numeric text or a number above 255 makes the getter throw.
        /// </summary>
        public static byte SposobObslugiISAK
        {
            get
            {
                if(Semafory._WartoscSemafora("ISAK").Length > 0)
                {
                    string sISAK = Semafory._WartoscSemafora("ISAK");
                    // The inner check repeats the outer one on the copy just read, so the
                    // conversion sees the same text that passed the test.
                    if(sISAK.Length > 0)
                    {
                        m_bySposobObslugiISAK = Convert.ToByte( sISAK );
                    }
                }
                return m_bySposobObslugiISAK;
            }
            set
            {
                m_bySposobObslugiISAK = value;
            }
        }


        /// <summary>
        /// Holds the last value set or copied from the semaphore.
        /// </summary>
        private static string m_PAR_RADNazwaRachunekZaliczkowyHotel = string.Empty;

        /// <summary>
        /// A non-empty RADNameAdvanceBill semaphore is copied into the field on every read,
        /// overriding anything the setter stored; once copied it remains even if the semaphore is
        /// later emptied.
        /// </summary>
        public static string PAR_RADNazwaRachunekZaliczkowyHotel
        {
            get
            {
                string strTemp = Semafory._WartoscSemafora( "RADNameAdvanceBill" );
                if( strTemp.Length > 0 )
                {
                    m_PAR_RADNazwaRachunekZaliczkowyHotel = strTemp;
                }
                return m_PAR_RADNazwaRachunekZaliczkowyHotel;
            }
            set
            {
                m_PAR_RADNazwaRachunekZaliczkowyHotel = value;
            }
        }

        
        /// <summary>
        /// int id, 0 until assigned.
        /// </summary>
        private static int m_IDOperatora = 0;

        public static int IDOperatora
        {
            get
            {
                return m_IDOperatora;
            }
            set
            {
                m_IDOperatora = value;
            }
        }

        /// <summary>
        /// Stanowiska na ktorych medlownik nie wiedzial o bonowaniu na obsluge stolika
        /// </summary>
        public static List<int> StanowiskaBonownikowPowiazane = new List<int>();


        /// <summary>
        /// Semafor blokujący dopisywanie pozycji w wartościach wyższych od tego limitu do ostatniego rachunku
        /// </summary>
        private static decimal m_decPAR_MaksymalnaWartoscPozycjiBonowania = 0m;
        /// <summary>
        /// 0 by default; stored as given, so a negative limit is accepted.
        /// </summary>
        public static decimal PAR_MaksymalnaWartoscPozycjiBonowania
        {
            get
            {
                return m_decPAR_MaksymalnaWartoscPozycjiBonowania;
            }
            set
            {
                m_decPAR_MaksymalnaWartoscPozycjiBonowania = value;
            }
        }
        /// <summary>
        /// Specjalny flag określajacy czy mamy do czynienia z systemem serwisowym - wymaganym do obsługi czytelników kroplomierzy.
        /// </summary>
        public static bool CzySerwis
        {
            get
            {
                // Two independent triggers, checked on every read: the Serwis.sem marker beside
                // the executable, then the srs semaphore.
                if(File.Exists( Path.Combine( Application.StartupPath, "Serwis.sem" ) ))
                {
                    return true;
                }
                // The semaphore counts only if it parses as an int above 0: "1" gives true, while
                // "0", "-3" or "abc" fall through to false.
                if(Semafory._WartoscSemafora( "srs" ).Length>0)
                {
                    int iTemp = 0;
                    if( int.TryParse(Semafory._WartoscSemafora("srs") , out iTemp ))
                    {
                        if( iTemp > 0 )
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Reads through the three lazy properties, so evaluating it also performs their first
        /// semaphore load. All three must be non-empty; only the address is trimmed again in this
        /// test.
        /// </summary>
        public static bool CzyMamySaldaOnline
        {
            get
            {
                if( ( PAR_SaldaOnlineAdres.Trim().Length > 0 ) && ( PAR_SaldaOnlineIdentyfikator.Length > 0 ) && ( PAR_SaldaOnlineKlucz.Length > 0 ) )
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// byte type, 0 until assigned.
        /// </summary>
        private static byte m_PAR_SzafkiBasenoweTyp = 0;
        public static byte PAR_SzafkiBasenoweTyp
        {
            get
            {
                return m_PAR_SzafkiBasenoweTyp;
            }
            set
            {
                m_PAR_SzafkiBasenoweTyp = value;
            }
        }
        /// <summary>
        /// Parameter text, empty until assigned.
        /// </summary>
        private static string m_PAR_SzafkiBasenoweParametry = string.Empty;

        public static string PAR_SzafkiBasenoweParametry
        {
            get
            {
                return m_PAR_SzafkiBasenoweParametry;
            }
            set
            {
                m_PAR_SzafkiBasenoweParametry = value;
            }
        }

        /// <summary>
        /// Parameter text, empty until assigned.
        /// </summary>
        private static string m_PAR_BramkiBasenoweParametry = string.Empty;

        public static string PAR_BramkiBasenoweParametry
        {
            get
            {
                return m_PAR_BramkiBasenoweParametry;
            }
            set
            {
                m_PAR_BramkiBasenoweParametry = value;
            }
        }
        /// <summary>
        /// The three credentials that follow are stored as given; all three must be non-empty for
        /// CzyObslugaUberEats.
        /// </summary>
        private static string _PAR_UberEatsClientId = string.Empty;

        public static string PAR_UberEatsClientId
        {
            get
            {
                return _PAR_UberEatsClientId;
            }
            set
            {
                _PAR_UberEatsClientId = value;
            }
        }
        /// <summary>
        /// Secret text kept in memory as given.
        /// </summary>
        private static string _PAR_UberEatsClientSecret = string.Empty;

        public static string PAR_UberEatsClientSecret
        {
            get
            {
                return _PAR_UberEatsClientSecret;
            }
            set
            {
                _PAR_UberEatsClientSecret = value;
            }
        }
        /// <summary>
        /// Store identifier text, empty until assigned.
        /// </summary>
        private static string _PAR_UberEatsStoreId = string.Empty;

        public static string PAR_UberEatsStoreId
        {
            get
            {
                return _PAR_UberEatsStoreId;
            }
            set
            {
                _PAR_UberEatsStoreId = value;
            }
        }

        /// <summary>
        /// Derived from the three credentials by Length only; a null stored in any of them makes
        /// this getter throw rather than return false.
        /// </summary>
        public static bool CzyObslugaUberEats
        {
            get
            {
                return ( PAR_UberEatsClientId.Length > 0 &&
                         PAR_UberEatsClientSecret.Length > 0 &&
                         PAR_UberEatsStoreId.Length > 0 );
            }
        }

        /// <summary>
        /// long value, 0 until assigned.
        /// </summary>
        private static long sesjaZALTARENCentrum = 0L;
        public static long SesjaZALTARENCentrum
        {
            get
            {
                return sesjaZALTARENCentrum;
            }
            set
            {
                sesjaZALTARENCentrum = value;
            }
        }

        private static int m_PULIDBezLogowania = -99999;
        public static int PULIDBezLogowania
        {
            get
            {
                return m_PULIDBezLogowania;
            }
            set
            {
                m_PULIDBezLogowania = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_czyMamyOpisyStorn = false;
        public static bool CzyMamyOpisyStorn
        {
            get
            {
                return m_czyMamyOpisyStorn;
            }
            set
            {
                m_czyMamyOpisyStorn = value;
            }
        }

        /// <summary>
        /// int kind, 0 until assigned.
        /// </summary>
        private static int m_RodzajSystemuParkingowego = 0;
        public static int RodzajSystemuParkingowego
        {
            get
            {
                return m_RodzajSystemuParkingowego;
            }
            set
            {
                m_RodzajSystemuParkingowego = value;
            }
        }

        /// <summary>
        /// Parameter text, empty until assigned.
        /// </summary>
        private static string m_ParametrySystemuParkingowego = string.Empty;
        public static string ParametrySystemuParkingowego
        {
            get
            {
                return m_ParametrySystemuParkingowego;
            }
            set
            {
                m_ParametrySystemuParkingowego = value;
            }
        }

        /// <summary>
        /// Connection text, empty until assigned.
        /// </summary>
        private static string m_PAR_PolaczenieBoneter = string.Empty;
        public static string PAR_PolaczenieBoneter
        {
            get
            {
                return m_PAR_PolaczenieBoneter;
            }
            set
            {
                m_PAR_PolaczenieBoneter = value;
            }
        }

        /// <summary>
        /// int count, 3 by default; nothing here rejects 0 or negatives.
        /// </summary>
        private static int m_IloscBlednychLogowan = 3;
        public static int IloscBlednychLogowan
        {
            get
            {
                return m_IloscBlednychLogowan;
            }
            set
            {
                m_IloscBlednychLogowan = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_CzyWpisywacIlosc1GdyMamyZaokraglenie = false;
        public static bool CzyWpisywacIlosc1GdyMamyZaokraglenie
        {
            get
            {
                return m_CzyWpisywacIlosc1GdyMamyZaokraglenie;
            }
            set
            {
                m_CzyWpisywacIlosc1GdyMamyZaokraglenie = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_CzyWpisywacIloscTowarowWazonychZKLawiatury = false;
        public static bool CzyWpisywacIloscTowarowWazonychZKLawiatury
        {
            get
            {
                return m_CzyWpisywacIloscTowarowWazonychZKLawiatury;
            }
            set
            {
                m_CzyWpisywacIloscTowarowWazonychZKLawiatury = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_CzyMamInneObiekty = false;
        public static bool CzyMamInneObiekty
        {
            get
            {
                return m_CzyMamInneObiekty;
            }
            set
            {
                m_CzyMamInneObiekty = value;
            }
        }

        /// <summary>
        /// One list instance created at class initialization and shared by all callers.
        /// </summary>
        private static List<int> m_ListaZablokowanychPolKontrahentow = new List<int>();
        /// <summary>
        /// Getter-only and returns the same list every time, so callers change its contents in
        /// place; the reference itself cannot be replaced from outside.
        /// </summary>
        public static List<int> ListaZablokowanychPolKontrahentow
        {
            get
            {
                return m_ListaZablokowanychPolKontrahentow;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_CzyZablokowacArtykulyZablokowaneWWZ = false;
        public static bool CzyZablokowacArtykulyZablokowaneWWZ
        {
            get
            {
                return m_CzyZablokowacArtykulyZablokowaneWWZ;
            }
            set
            {
                m_CzyZablokowacArtykulyZablokowaneWWZ = value;
            }
        }

        /// <summary>
        /// Identifier text, empty until assigned.
        /// </summary>
        private static string m_PAR_EspagoLinkGUID = string.Empty;
        public static string PAR_EspagoLinkGUID
        {
            get
            {
                return m_PAR_EspagoLinkGUID;
            }
            set
            {
                m_PAR_EspagoLinkGUID = value;
            }
        }

        /// <summary>
        /// Password text kept in memory as given.
        /// </summary>
        private static string m_PAR_EspagoLinkApiHaslo = string.Empty;
        public static string PAR_EspagoLinkApiHaslo
        {
            get
            {
                return m_PAR_EspagoLinkApiHaslo;
            }
            set
            {
                m_PAR_EspagoLinkApiHaslo = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_CzyUproszczonyOpisStolikaNaGrafiku = false;
        public static bool CzyUproszczonyOpisStolikaNaGrafiku
        {
            get
            {
                return m_CzyUproszczonyOpisStolikaNaGrafiku;
            }
            set
            {
                m_CzyUproszczonyOpisStolikaNaGrafiku = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_NotOpakowaniaMinus = false;
        public static bool NotOpakowaniaMinus
        {
            get
            {
                return m_NotOpakowaniaMinus;
            }
            set
            {
                m_NotOpakowaniaMinus = value;
            }
        }

        /// <summary>
        /// Starts true.
        /// </summary>
        private static bool m_CzyEnterNaKawiszachTowarow = true;
        public static bool CzyEnterNaKawiszachTowarow
        {
            get
            {
                return m_CzyEnterNaKawiszachTowarow;
            }
            set
            {
                m_CzyEnterNaKawiszachTowarow = value;
            }
        }

        /// <summary>
        /// Plain flag, false until assigned.
        /// </summary>
        private static bool m_CzyUkrywanieBlokujeBarcody = false;
        public static bool CzyUkrywanieBlokujeBarcody
        {
            get
            {
                return m_CzyUkrywanieBlokujeBarcody;
            }
            set
            {
                m_CzyUkrywanieBlokujeBarcody = value;
            }
        }
    }
}
