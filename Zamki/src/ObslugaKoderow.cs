/*
 * Runs a single worker thread that polls a database table of lock-encoder commands, hands each one
 * to the CISA lock driver and writes the driver's reply back to the same row. Callers queue
 * commands with Dodaj. Start creates the thread only for a supported lock type, and Stop raises a
 * flag and waits for the loop to report that it has finished. The thread, the stop and activity
 * flags, the pause and the database connection are static, so all callers share one worker. Log
 * text goes out through the WyslijLog event, and a helper parses serial-port settings from a
 * comma-separated string.
 */
#region Using

using System;
using System.Data;
using System.Diagnostics;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using DrukarkaFiskalna;
using Kontrolki;
using Narzedzia;
using SQLDostep;

#endregion

namespace Zamki
{
    /// <summary>
    /// Statyczna klasa wątku obsługującego koderowanie zamków
    /// </summary>
    public static class ObslugaKoderow
    {
        #region Statyczne Metody Publiczne

        public const char Separator = '|';

        public static event ObslugaKoderowLog WyslijLog;

        private static Thread Watek;

        /// <summary>
        /// Globalna właściwość informująca o statusie wątku aktywności
        /// </summary>
        private static bool CzyAktywny = false;

        /// <summary>
        /// Set by Stop and read by the worker loop, which exits after its current pass once it sees
        /// true; Start clears it before creating the thread.
        /// </summary>
        private static bool CzyStop = false;

        /// <summary>
        /// Obiekt do połączeń bazodanowych
        /// </summary>
        private static SqlPolaczenie _Polaczenie = new SqlPolaczenie();

        /// <summary>
        /// One connection object shared by Dodaj, Zapisz and the worker thread.
        /// </summary>
        public static SqlPolaczenie Polaczenie
        {
            get { return ObslugaKoderow._Polaczenie; }
        }

        /// <summary>
        /// Ilość pauzy pomiędzy wątkami
        /// </summary>
        private static Int32 _Pause = 2000; // 2 sekundy

        public static Int32 Pause
        {
            get { return ObslugaKoderow._Pause; }
            // Values under 200 ms are raised to 200, so a setting of 0 still gives a 200 ms sleep
            // between polls.
            set { ObslugaKoderow._Pause = value < 200 ? 200 : value; }
        }

        /// <summary>
        /// True when the effective application type is one of five modes; the switched type is used
        /// unless it is Nieznana, in which case the starting type counts.
        /// </summary>
        private static Boolean CzyWykonac
        {
            get
            {
                EnumRodzajAplikacji l = DaneStale.RodzajAplikacjiPoPrzelaczeniu != EnumRodzajAplikacji.Nieznana
                                            ? DaneStale.RodzajAplikacjiPoPrzelaczeniu
                                            : DaneStale.RodzajAplikacji;
                return l == EnumRodzajAplikacji.ObslugaZamkow || l == EnumRodzajAplikacji.ObslugaTowarow ||
                       l == EnumRodzajAplikacji.Pos || l == EnumRodzajAplikacji.Chef || l == EnumRodzajAplikacji.Hotel;
            }
        }

        /// <summary>
        /// Queues a command for the worker by storing its type, as a byte, and its text data
        /// through POZ_Dodaj; the Int64 result of that call is returned unchanged.
        /// </summary>
        public static Int64 Dodaj(EnumRozkazyPOZ Typ, String Dane)
        {
            if (Debugger.IsAttached) Loguj(String.Format("Adding request information for #{0} with parameters {1}", Typ, Dane));
            Byte id = (Byte) Typ;
            return SqlKomendy.POZ_Dodaj(Polaczenie, id, Dane);
        }

        /// <summary>
        /// Stores the reply for a processed command; success is logged only under a debugger,
        /// failure always, and the result tells whether POZ_Zapisz succeeded.
        /// </summary>
        private static Boolean Zapisz(Int64 Id, String Odpowiedz)
        {
            if (SqlKomendy.POZ_Zapisz(Polaczenie, Id, Odpowiedz))
            {
                if (Debugger.IsAttached) Loguj(String.Format("Updated information for command id {0} data {1}", Id, Odpowiedz));
                return true;
            }
            else
            {
                Loguj(String.Format("Error updating information for command id {0}", Id));
                return false;
            }
        }

        /// <summary>
        /// Metoda wątku pobierająca polecenia z bazydanowej tabeli Poleceń do Zamków
        /// </summary>
        private static void PoleceniaKoderow()
        {
            ZamekBazowa z = null;

            // Only a CISA installation whose instance reports itself as master gets a lock object;
            // anything else returns here, so the thread ends without ever setting CzyAktywny.
            switch ((EnumRodzajZamka)Parametry.ZATID)
            {
                case EnumRodzajZamka.CISA:
                    if (ZamekCISA.Instance.CzyMaster)
                        z = ZamekCISA.Instance;
                    break;
            }
            if (z == null) return;

            Loguj("Thread successfully started");

            // An optional semaphore value overrides the default pause; a non-numeric value parses
            // to 0 and the setter raises it to 200 ms.
            String t = Semafory._WartoscSemafora("ObslugaKoderowPause");
            if (!String.IsNullOrEmpty(t))
            {
                Int32 n;
                Int32.TryParse(t, out n);
                Pause = n;
            }

            CzyAktywny = true;
            while (!CzyStop && !GlownaPetla._Stop)
            {
                // The worker waits here, without reading commands, until the effective application
                // type is lock or goods handling, or a module that starts it (POS, Chef, Hotel), or
                // until it is stopped. A switched type takes precedence over the starting one.
                if (!CzyWykonac)
                {
                    Thread.Sleep(1000);
                    continue;
                }
                switch ((EnumRodzajZamka)Parametry.ZATID)
                {
                    case EnumRodzajZamka.CISA:
                        // Each pass reads the pending rows and executes them in the order
                        // returned, saving one reply per row.
                        DataSet result = SqlKomendy.POZ_PobierzDane(Polaczenie);
                        if (result != null && result.Tables.Count > 0)
                        {
                            foreach (DataRow row in result.Tables[0].Rows)
                            {
                                Int64 Id = WalkaZNullami.Long2Long(row["POZ_ID"]);
                                Byte Typ = WalkaZNullami.Byte2Byte(row["POZ_Typ"]);
                                String Dane = WalkaZNullami.String2String(row["POZ_Dane"]).Trim();
                                EnumRozkazyPOZ Rozkaz = (EnumRozkazyPOZ) Typ;

                                Loguj(String.Format("Received data to execute with {0} #{1} {2}", Id, Typ, Dane));
                                // The driver call runs synchronously on this thread, so a slow
                                // lock operation delays every later row in the batch.
                                String Odpowiedz = ZamekCISA.Instance.Wykonaj(Rozkaz, Dane);
                                if (Odpowiedz.Length == 0) break; // poincja zapisu odpowiedzi, jeśli nie ma odpowiedzi to powinien spróbować ponownie później
                                Zapisz(Id, Odpowiedz);
                            }
                        }
                        break;
                }
                // The pause follows every pass, including one that did work, so the table is read
                // at most once per Pause interval.
                Thread.Sleep(Pause);
            }
            // Cleared on loop exit so that Stop can end its wait.
            CzyAktywny = false;
        }

        /// <summary>
        /// Startuje nowy wątek obsługi koderów
        /// </summary>
        public static void Start()
        {
            if (Watek != null) return; // już wystartował wcześniej, nie wystartowuj ponownie.
            if (Parametry.ZATID == 0) return;

            // poniżej obsługiwany rodzaj zamków przez mechanizm wątku obsługi 
            Byte[] cats =
                {
                    (Byte)EnumRodzajZamka.CISA
                };
            // Only the lock types listed in cats get a worker; any other ZATID returns without
            // creating a thread.
            if (!cats.Contains(Parametry.ZATID)) return;

            CzyStop = false;
            Watek = new Thread(PoleceniaKoderow);
            Watek.Name = "ObslugaKoderowZamkowHotelowych";
            // As a foreground thread it keeps the process alive until its loop exits, so CzyStop
            // or GlownaPetla._Stop must end it.
            Watek.IsBackground = false;
            Watek.Priority = ThreadPriority.BelowNormal;
            Watek.Start();
        }

        /// <summary>
        /// Zatrzymuje istniejący wątek obsługi koderów
        /// </summary>
        public static void Stop()
        {
            CzyStop = true;
            if (Watek == null) return;
            // Polls CzyAktywny instead of joining the thread, and returns after the wait even if
            // the worker is still running.
            Int32 count = 50;
            while (CzyAktywny && count > 0) // daje 10 sekund danemu wątkowi na normalnie zakończyć
            {
                count--;
                Thread.Sleep(200);
            }
        }

        #endregion

        #region Prywatne

        /// <summary>
        /// Prefixes every message with the class name before raising WyslijLog; with no subscriber
        /// the message is dropped.
        /// </summary>
        private static void Loguj(String Tekst)
        {
            if (WyslijLog != null) 
                WyslijLog(String.Format("ObslugaKoderow -> {0}", Tekst));
        }

        #endregion

        #region Parsing

        /// <summary>
        /// COM1,9600,8,None,1
        /// </summary>
        /// <param name="StringPolaczenia"></param>
        /// <param name="NazwaPortu"></param>
        /// <param name="Predkosc"></param>
        /// <param name="Parzystosc"></param>
        /// <param name="DataBity"></param>
        /// <param name="StopBity"></param>
        public static void ParseParametryPolaczenia(String StringPolaczenia, out String NazwaPortu, out Int32 Predkosc,
                                                     out Parity Parzystosc, out Int32 DataBity, out StopBits StopBity)
        {
            // Defaults are 9600 baud, 8 data bits, no parity and one stop bit, and they stay in
            // effect for any field the string does not supply; the port name stays null.
            NazwaPortu = null;
            Predkosc = 9600;
            Parzystosc = Parity.None;
            DataBity = 8;
            StopBity = StopBits.One;

            if (String.IsNullOrEmpty(StringPolaczenia)) return;
            // Empty fields are removed, so positions shift: "COM1,,9600" yields a speed of 9600
            // from index 1.
            String[] tmp_Param = StringPolaczenia.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            try
            {
                // Fields are read in order and any exception is swallowed, so fields parsed before
                // a failure keep their values: "com3,19200" gives COM3 and 19200, then index 2 is
                // missing and the rest stay at their defaults.
                NazwaPortu = tmp_Param[0].Trim().ToUpper();
                Predkosc = Int32.Parse(tmp_Param[1]);
                DataBity = Int32.Parse(tmp_Param[2]);
                String[] tmp_Parys = Enum.GetNames(typeof(Parity));
                // Parity is matched by its first character only, and the match is case sensitive:
                // "N" or "None" give None and "E" gives Even, while "even" throws and parity stays
                // None.
                String tmp_Parys_str = tmp_Parys.First(x => x.First() == tmp_Param[3].First());
                Parzystosc = (Parity)Enum.Parse(typeof(Parity), tmp_Parys_str);
                // Unrecognized stop-bit text leaves the default of one stop bit.
                switch (tmp_Param[4])
                {
                    case "1": StopBity = StopBits.One; break;
                    case "1,5":
                    case "1.5": StopBity = StopBits.OnePointFive; break;
                    case "2": StopBity = StopBits.Two; break;
                }
            }
            catch { }
        }
        #endregion
    }
}
