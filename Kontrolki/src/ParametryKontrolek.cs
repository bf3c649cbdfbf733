/*
 * Holds process-wide settings for the controls in static members: four border and look-and-feel
 * style properties with fixed defaults, two application-kind fields, a public DateTime list and
 * many query methods. Each query method forwards to the IParametryKontrolek object given to Ustaw
 * and, while none has been given, returns a fixed fallback instead of throwing. All callers
 * therefore share one provider. Values read before Ustaw runs, or after Ustaw(null), are the
 * fallbacks rather than the provider's answers.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraEditors.Controls;
using DevExpress.LookAndFeel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using DevExpress.XtraScheduler.Drawing;
using DevExpress.Skins;
using DevExpress.Utils;

namespace Kontrolki
{
    public static class ParametryKontrolek
    {
        /// <summary>
        /// Plain get/set wrapper over m_BorderStyleF; the value starts as BorderStyles.Flat and is
        /// shared by every reader in the process.
        /// </summary>
        public static BorderStyles _BorderStyleF
        {
            get { return m_BorderStyleF; }
            set { m_BorderStyleF = value; }
        }

        public static BorderStyles _BorderStyleUF
        {
            get { return m_BorderStyleUF; }
            set { m_BorderStyleUF = value; }
        }

        /// <summary>
        /// Like the other three style properties, it has no checks, and any assignment takes effect
        /// for all later readers.
        /// </summary>
        public static LookAndFeelStyle _LookAndFeelStyleF
        {
            get { return m_LookAndFeelStyleF; }
            set { m_LookAndFeelStyleF = value; }
        }

        public static bool _XLookAndFeelStyleUF
        {
            get { return m_bXLookAndFeelStyleUF; }
            set { m_bXLookAndFeelStyleUF = value; }
        }

        /// <summary>
        /// Public static fields that both start at EnumRodzajAplikacji.Brak; this class only
        /// initialises them and never reads them.
        /// </summary>
        public static EnumRodzajAplikacji _RodzajAplikacji = EnumRodzajAplikacji.Brak;
        public static EnumRodzajAplikacji _RodzajAplikacjiPoPrzelaczeniu = EnumRodzajAplikacji.Brak;

        /// <summary>
        /// Returns false without a provider; otherwise the provider's answer is passed through
        /// unchanged.
        /// </summary>
        public static bool PAR_CzyMozliwaRezerwacjaNakladajacaSieNaZakonczona()
        {
            if (ParametryKontrolek._parametr == null)
                return false;
            else
                return ParametryKontrolek._parametr.PAR_CzyMozliwaRezerwacjaNakladajacaSieNaZakonczona();
        }


        public static bool CzyRezerwacjeHostelowe()
        {
            if (ParametryKontrolek._parametr == null)
                return false;
            else
                return ParametryKontrolek._parametr.CzyRezerwacjeHostelowe();
        }

        /// <summary>
        /// Falls back to 8 when no provider is set; the provider's value is returned as is, with no
        /// range check.
        /// </summary>
        public static int MaxIloscKolumnBonowania()
        {
            if (ParametryKontrolek._parametr == null)
                return 8;
            else
                return ParametryKontrolek._parametr.PAR_MaxIloscKolumnBonowania();
        }

        public static int MaxIloscWierszyBonowania()
        {
            if (ParametryKontrolek._parametr == null)
                return 8;
            else
                return ParametryKontrolek._parametr.PAR_MaxIloscWierszyBonowania();
        }

        /// <summary>
        /// The fallback is 1; otherwise the byte comes straight from the provider.
        /// </summary>
        public static byte CoPokazywacNaDiagramieRezerwacji()
        {
            if (ParametryKontrolek._parametr == null)
                return 1;
            else
                return ParametryKontrolek._parametr.CoPokazywacNaDiagramieRezerwacji();
        }

        /// <summary>
        /// The seven day methods from here to CzyNiedzielaWeekend share one pattern: each returns
        /// false when no provider is set, so before Ustaw all seven return false, and each asks the
        /// provider separately.
        /// </summary>
        public static bool CzyPoniedzialekWeekend()
        {
            if (ParametryKontrolek._parametr == null)
                return false;
            else
                return ParametryKontrolek._parametr.PAR_CzyPoniedzialekWeekend();
        }

        public static bool CzyWtorekWeekend()
        {
            if (ParametryKontrolek._parametr == null)
                return false;
            else
                return ParametryKontrolek._parametr.PAR_CzyWtorekWeekend();
        }

        public static bool CzySrodaWeekend()
        {
            if (ParametryKontrolek._parametr == null)
                return false;
            else
                return ParametryKontrolek._parametr.PAR_CzySrodaWeekend();
        }

        public static bool CzyCzwartekWeekend()
        {
            if (ParametryKontrolek._parametr == null)
                return false;
            else
                return ParametryKontrolek._parametr.PAR_CzyCzwartekWeekend();
        }

        public static bool CzyPiatekWeekend()
        {
            if (ParametryKontrolek._parametr == null)
                return false;
            else
                return ParametryKontrolek._parametr.PAR_CzyPiatekWeekend();
        }

        public static bool CzySobotaWeekend()
        {
            if (ParametryKontrolek._parametr == null)
                return false;
            else
                return ParametryKontrolek._parametr.PAR_CzySobotaWeekend();
        }

        public static bool CzyNiedzielaWeekend()
        {
            if (ParametryKontrolek._parametr == null)
                return false;
            else
                return ParametryKontrolek._parametr.PAR_CzyNiedzielaWeekend();
        }

        /// <summary>
        /// This method and the next two return string.Empty, not null, when no provider is set;
        /// whatever the provider returns is passed on unchanged.
        /// </summary>
        public static string PAR_NazwaCechyP()
        {
            if (ParametryKontrolek._parametr == null)
                return string.Empty;
            else
                return ParametryKontrolek._parametr.PAR_NazwaCechyP();
        }

        public static string PAR_NazwaCechyR()
        {
            if (ParametryKontrolek._parametr == null)
                return string.Empty;
            else
                return ParametryKontrolek._parametr.PAR_NazwaCechyR();
        }

        public static string PAR_NazwaCechyK()
        {
            if (ParametryKontrolek._parametr == null) return string.Empty; else return ParametryKontrolek._parametr.PAR_NazwaCechyK();
        }

        /// <summary>
        /// Backing fields for the style properties above. Static initialisers run before the class
        /// is first used, so these defaults apply even if no setter is ever called.
        /// </summary>
        private static BorderStyles m_BorderStyleF = BorderStyles.Flat;
        private static BorderStyles m_BorderStyleUF = BorderStyles.UltraFlat;
        private static DevExpress.LookAndFeel.LookAndFeelStyle m_LookAndFeelStyleF = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
        private static bool m_bXLookAndFeelStyleUF = false;

        /// <summary>
        /// Returns 0 without a provider; otherwise the provider's short is returned unchanged.
        /// </summary>
        public static short NajmniejszaJednostkaGrafikaCzasu()
        {
            if (ParametryKontrolek._parametr == null)
                return 0;
            else
                return ParametryKontrolek._parametr.NajmniejszaJednostkaGrafikaCzasu();
        }

        public static int JezykKlawiaturyNumer()
        {
            if (ParametryKontrolek._parametr == null)
                return 0;
            else
                return ParametryKontrolek._parametr.JezykKlawiaturyNumer();
        }

        /// <summary>
        /// Unlike the boolean methods above, the fallback here is true.
        /// </summary>
        public static bool CzyGrafikiNaPrzyciskach()
        {
            if (ParametryKontrolek._parametr == null)
                return true;
            else
                return ParametryKontrolek._parametr.CzyGrafikiNaPrzyciskach();
        }

        /// <summary>
        /// From here to WersjaProgramu, each string method falls back to string.Empty.
        /// </summary>
        public static string FirmaNazwa1()
        {
            if (ParametryKontrolek._parametr == null)
                return string.Empty;
            else
                return ParametryKontrolek._parametr.FirmaNazwa1();
        }

        public static string FirmaNazwa2()
        {
            if (ParametryKontrolek._parametr == null)
                return string.Empty;
            else
                return ParametryKontrolek._parametr.FirmaNazwa2();
        }

        public static string FirmaNIP()
        {
            if (ParametryKontrolek._parametr == null)
                return string.Empty;
            else
                return ParametryKontrolek._parametr.FirmaNIP();
        }

        public static string MiejsceWystawieniaFaktur()
        {
            if (ParametryKontrolek._parametr == null)
                return string.Empty;
            else
                return ParametryKontrolek._parametr.MiejsceWystawieniaFaktur();
        }

        public static string WersjaProgramu()
        {
            if (ParametryKontrolek._parametr == null)
                return string.Empty;
            else
                return ParametryKontrolek._parametr.WersjaProgramu();
        }

        /// <summary>
        /// The single shared provider. It stays null until Ustaw is called, and every method checks
        /// it on each call, so a later Ustaw changes results at once.
        /// </summary>
        private static IParametryKontrolek _parametr = null;

        /// <summary>
        /// Public, mutable and shared; nothing in this class adds to or reads it, so its contents
        /// depend only on other callers.
        /// </summary>
        public static List<DateTime> ListaSwiat = new List<DateTime>();

        /// <summary>
        /// Replaces the provider without checks; passing null makes every method return its
        /// fallback again.
        /// </summary>
        public static void Ustaw(IParametryKontrolek parametr)
        {
            ParametryKontrolek._parametr = parametr;
        }
    }
}
