/*
 * Runs one command against the Roger lock software through its PRMaster automation object and
 * leaves a text result in Wynik. The caller fills the public properties and shows the form. The
 * designer's timer then fires once, and its handler connects, brings PRMaster to the idle state
 * and logs in. It finds which user holds Karta; then Rozkaz 1 reads that guest's details, 2 binds
 * the card to a new user in the group named Pokoj, and 3 removes the card and its user. Results
 * beginning with "||" mark success and other text is an error message; after login, a finally
 * block logs out and closes the form.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using PRMaster;
using System.Xml;
using System.Threading;
namespace DriverZamkaRoger
{
    public partial class FrmDriver : Form
    {
        /// <summary>
        /// Created by class id on the timer tick; every later PRMaster call in this form goes
        /// through it.
        /// </summary>
        private PRMasterAutomation ObiektKomunikacji;
        /// <summary>
        /// Operator name sent to PRMaster's Login together with m_Haslo before any card work.
        /// </summary>
        private string m_User;
        private string m_Haslo;
        /// <summary>
        /// Room text: in command 2 it names the group searched for and is also written as the new
        /// user's LastName.
        /// </summary>
        private string m_Pokoj;
        /// <summary>
        /// Card code, matched against the Code column of 'Transponder Codes' and, in command 2,
        /// written as the new card row's Code.
        /// </summary>
        private string m_Karta;
        /// <summary>
        /// Outcome text the caller reads after the form closes. It stays unset when a step ends
        /// through Blad.Obsluz or when Rozkaz matches no command.
        /// </summary>
        private string m_Wynik;
        /// <summary>
        /// With m_DataDo, the card's activity period, written in command 2 as ActivitySince and
        /// ActivityUntil with ActivityPeriodOn set to True.
        /// </summary>
        private DateTime m_DataOd;
        private DateTime m_DataDo;
        /// <summary>
        /// Command number: 1 reads the guest, 2 writes the card, 3 clears it. Any other value only
        /// logs in and out and leaves m_Wynik unset.
        /// </summary>
        private byte m_Rozkaz;

        public byte Rozkaz
        {
            get { return m_Rozkaz; }
            set { m_Rozkaz = value; }
        }

        public string Wynik
        {
            get { return m_Wynik; }
            set { m_Wynik = value; }
        }

        public DateTime DataDo
        {
            get { return m_DataDo; }
            set { m_DataDo = value; }
        }

        public DateTime DataOd
        {
            get { return m_DataOd; }
            set { m_DataOd = value; }
        }

        public string Karta
        {
            get { return m_Karta; }
            set { m_Karta = value; }
        }

        public string Pokoj
        {
            get { return m_Pokoj; }
            set { m_Pokoj = value; }
        }

        public string Haslo
        {
            get { return m_Haslo; }
            set { m_Haslo = value; }
        }

        public string User
        {
            get { return m_User; }
            set { m_User = value; }
        }

        /// <summary>
        /// When true, each raw XML answer from PRMaster is written to the log before it is read.
        /// </summary>
        public bool CzyDebug { get; set; }
        /// <summary>
        /// InitializeComponent starts Zegar already enabled with a 300 ms interval, so the work
        /// begins once the form's message loop runs and no further call is needed. The properties
        /// must be set before that first tick.
        /// </summary>
        public FrmDriver()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Parses a PRMaster XML answer. On a parse error it reports through Blad.Obsluz and
        /// returns an empty document, which has no child nodes, instead of throwing.
        /// </summary>
        private XmlDocument Przetworz(string Tekst)
        {
            var wynik=new XmlDocument();
            try
            {
                wynik.LoadXml(Tekst);
            }
            catch (Exception ex)
            {
                Blad.Obsluz(ex, true);
                return new XmlDocument();
            }
            return wynik;
        }

        /// <summary>
        /// Doubles every apostrophe so the value can sit inside a quoted SQL literal; for example
        /// A'B becomes A''B. Null is returned unchanged.
        /// </summary>
        private static string Zabezpiecz(string Tekst)
        {
            return Tekst == null ? Tekst : Tekst.Replace("'", "''");
        }

        /// <summary>
        /// Does the whole job in one pass on the UI thread. Exits before login close the form
        /// directly, while every exit after login passes through the finally block that logs out.
        /// </summary>
        private void Zegar_Tick(object sender, EventArgs e)
        {
            // Stopped first so the handler runs only once for this form, even though the steps
            // below may block for many seconds.
            Zegar.Enabled = false;
            try
            {
                // Any failure to create the COM object ends the run with a message in m_Wynik. No
                // login has happened yet, so there is no logout.
                ObiektKomunikacji = (PRMasterAutomation)Activator.CreateInstance(Type.GetTypeFromCLSID(Guid.Parse("51DF19CC-6DC3-4E59-B198-F9F499ACE047")));
            }
            catch (Exception)
            {
                m_Wynik =
                    "Roger LOCK software (PRMaster) doesn't work | Oprogramowanie zamków ROGER (PRMAster) nie pracuje";
                // Each failure message is written to the log as well as left in m_Wynik.
                Logowanie.ZapiszDoLogu(m_Wynik);
                Close();
                return;
            }
            // If PRMaster is monitoring, it is asked to stop and then polled up to 10 times at 2 s
            // intervals, so the wait lasts at most about 20 s before the idle check below decides.
            if (ObiektKomunikacji.GetPRMasterState() == PRMasterStateEnum.StateMonitoring)
            {
                ObiektKomunikacji.StopMonitoring();
                int Ile = 10;
                while (Ile > 0 && ObiektKomunikacji.GetPRMasterState() == PRMasterStateEnum.StateMonitoring)
                {
                    Ile--;
                    Thread.Sleep(2000);
                }
            }
            // Login and card changes are attempted only from the idle state. A PRMaster still
            // monitoring after the wait, or in any other state, ends the run here.
            if (ObiektKomunikacji.GetPRMasterState() != PRMasterStateEnum.StateIdle)
            {
                m_Wynik = "PRMaster not in iddle state | Program obsługi kart nie w stanie wolnym";
                Logowanie.ZapiszDoLogu(m_Wynik);
                Close();
                return;
            }
            // A false return ends the run. This exit is outside the try/finally, so Logout is not
            // called.
            if (!ObiektKomunikacji.Login(User, Haslo))
            {
                m_Wynik = "Logging error | Błąd logowania";
                Logowanie.ZapiszDoLogu(m_Wynik);
               Close();
                return;
            }
            Logowanie.ZapiszDoLogu("Zalogowano poprawnie");
            // From here on, the finally block logs out and closes on every return path, including
            // the early returns after failed queries.
            try
            {
                string UserGUID = "";
                XmlDocument Odp;
                try
                {
                    // Only rows with UserID above zero count as a holder of the card. A query
                    // error is reported through Blad.Obsluz and the run ends with m_Wynik unset.
                    Odp =
                        Przetworz(
                            ObiektKomunikacji.ExecuteSelectSQL("Select * from  'Transponder Codes' where Code='" + Zabezpiecz(Karta) +
                                                               "' and UserID >0"));
                }
                catch (Exception ex)
                {
                    Blad.Obsluz(ex, true);
                    return;
                }
                if (CzyDebug)
                {
                    Logowanie.ZapiszDoLogu("xmldocument1: " + Odp.OuterXml);
                }
                // The result is read by position: root, first table, second child (rows). A rows
                // element with no children means no user holds this card, and UserGUID then stays
                // empty.
                if (Odp.ChildNodes[0].ChildNodes[0].ChildNodes[1].ChildNodes.Count > 0)
                {
                    // Column 1 of the first row is taken as the holder's GUID; if several rows
                    // match, the others are ignored.
                    UserGUID = Odp.ChildNodes[0].ChildNodes[0].ChildNodes[1].ChildNodes[0].ChildNodes[1].InnerText;
                }
                // These fixed values are handed to AddNewUser and SendUserConfigToSystem in
                // commands 2 and 3.
                var UserTyp = PRMaster.UserTypesEnum.Normal;
                var AkcjaBufora = EventsBuffersAction.None;
                // Filled from the user's record in command 1 or from the group lookup in command
                // 2; null until then.
                string GrupaID = null;
                switch (Rozkaz)
                {
                    // Reads the guest on this card. Each not-found step sets its own message and
                    // returns, so the caller can tell which lookup failed.
                    case 1:
                        if (UserGUID.Trim().Length > 0)
                        {
                            XmlDocument xml = Przetworz(ObiektKomunikacji.GetUserXml(UserGUID));
                            if (CzyDebug)
                            {
                                Logowanie.ZapiszDoLogu("Xml usera: " + xml.OuterXml);
                            }
                            if (xml.ChildNodes[0].ChildNodes[0].ChildNodes[1].ChildNodes.Count > 0)
                            {
                                try
                                {
                                    // Column 6 of the user row sits where GroupID stands in the
                                    // Users field list written by command 2. If the row has fewer
                                    // than seven columns, the indexer yields null and the
                                    // resulting NullReferenceException leaves GrupaID null, which
                                    // TryParse below rejects.
                                    GrupaID =
                                        xml.ChildNodes[0].ChildNodes[0].ChildNodes[1].ChildNodes[0].ChildNodes[6].
                                            InnerText.Trim();
                                }
                                catch (NullReferenceException)
                                {
                                    //ignorujemy wyjątek
                                }
                                int NumerGrupy = 0;
                                if (int.TryParse(GrupaID, out NumerGrupy))
                                {
                                    // The group record is fetched by its number only to take its
                                    // column 1 text for the result.
                                    XmlDocument XGrupa = Przetworz(ObiektKomunikacji.GetGroupXml(NumerGrupy));
                                    if (CzyDebug)
                                    {
                                        Logowanie.ZapiszDoLogu("Xml grupy: " + XGrupa.OuterXml);
                                    }
                                    if (XGrupa.ChildNodes[0].ChildNodes[0].ChildNodes[1].ChildNodes.Count > 0)
                                    {
                                        // Builds the success text from user columns 2, 3, 16 and
                                        // 17, which in the Users field order of command 2 are
                                        // FirstName, LastName, ActivitySince and ActivityUntil.
                                        // For a card written by command 2 for room 101, this gives
                                        // ||Gosc Hotelowy 101|, then the group's column 1, then
                                        // the two period values, joined by |.
                                        m_Wynik = "||" +
                                                  xml.ChildNodes[0].ChildNodes[0].ChildNodes[1].ChildNodes[0].
                                                      ChildNodes[2].InnerText.Trim() + " " +
                                                  xml.ChildNodes[0].ChildNodes[0].ChildNodes[1].ChildNodes[0].
                                                      ChildNodes[3].InnerText.Trim() + "|" +
                                                  XGrupa.ChildNodes[0].ChildNodes[0].ChildNodes[1].ChildNodes[0].
                                                      ChildNodes[1].InnerText.Trim() + "|" +
                                                  xml.ChildNodes[0].ChildNodes[0].ChildNodes[1].ChildNodes[0].
                                                      ChildNodes[16].InnerText.Trim() + "|" +
                                                  xml.ChildNodes[0].ChildNodes[0].ChildNodes[1].ChildNodes[0].
                                                      ChildNodes[17].InnerText.Trim();
                                        return;
                                    }
                                    // The group number parsed, but PRMaster returned no row for
                                    // it.
                                    m_Wynik = "Brak opisu grupy";
                                    return;
                                }
                                // Column 6 was missing or not an integer.
                                m_Wynik = "Błąd konwersji numeru grupy";
                                return;
                            }
                            // The card lookup found a GUID, but the user record had no rows.
                            m_Wynik = "Nie znaleziono gościa";
                            return;
                        }
                        // No user with UserID above zero holds this card.
                        m_Wynik = "Brak gościa";
                        return;
                    case 2: //Generujemy kartę
                        //Szukmay ID grupy
                        XmlDocument opis;
                        try
                        {
                            // The target group is the one whose Name equals Pokoj; only GroupID
                            // above zero counts.
                            opis = Przetworz(ObiektKomunikacji.ExecuteSelectSQL("Select * from Groups where Name='" + Zabezpiecz(Pokoj) +
                                                                  "' and GroupID > 0"));
                        }
                        catch (Exception ex)
                        {
                            Blad.Obsluz(ex, true);
                            return;
                        }
                        if (CzyDebug)
                        {
                            Logowanie.ZapiszDoLogu("xml_group: " + opis.OuterXml);
                        }
                        // Any exception while walking the answer, such as indexing an empty
                        // document from Przetworz, ends the run with its message logged.
                        try
                        {
                            if (opis.ChildNodes[0].ChildNodes[0].ChildNodes[1].ChildNodes.Count > 0)
                            {
                                // Column 0 of the first matching row is taken as the group ID.
                                // With no rows, GrupaID stays null and the check below stops the
                                // run.
                                GrupaID = opis.ChildNodes[0].ChildNodes[0].ChildNodes[1].ChildNodes[0].ChildNodes[0].InnerText;
                            }
                        }
                        catch (Exception ex)
                        {
                            m_Wynik = "Błąd pobierania ID grupy, "+ex.Message;
                            Logowanie.ZapiszDoLogu(m_Wynik);
                            return;
                        }
                        if (String.IsNullOrEmpty(GrupaID))
                        {
                            m_Wynik = "Nie znaleziono grupy o nazwie " + Pokoj;
                            Logowanie.ZapiszDoLogu(m_Wynik);
                            return;
                        }
                        //najpierw czyścimy karte
                        if (UserGUID.Length > 0)
                        {
                            // The user already holding the card, if any, is deleted before a new
                            // one is added, so the card is written afresh rather than updated.
                            ObiektKomunikacji.DeleteUser(UserGUID);
                        }
                        string n = "\r\n";
                        // Import document in PRMaster's table layout, with n as the line break.
                        // Each row lists one f element per field in the same order, so a field
                        // added or removed here needs its value added or removed at the same
                        // position. The Users row carries Pokoj as LastName, GrupaID as GroupID,
                        // and DataOd and DataDo in yyyy-MM-ddTHH:mm:ss form as ActivitySince and
                        // ActivityUntil. The 'Transponder Codes' row carries Karta, and the
                        // keyboard and fingerprint tables are sent with fields but no rows.
                        string Tekst = "<tables>" + n +
                                       "<table name=\"Users\">" + n +
                                       "<fields>" + n +
                                       "<field name=\"UserID\" type=\"Integer\" />" + n +
                                       "<field name=\"GUID\" type=\"String\" />" + n +
                                       "<field name=\"FirstName\" type=\"String\" />" + n +
                                       "<field name=\"LastName\" type=\"String\" />" + n +
                                       "<field name=\"Evidence\" type=\"String\" />" + n +
                                       "<field name=\"Status\" type=\"Integer\" />" + n +
                                       "<field name=\"GroupID\" type=\"Integer\" />" + n +
                                       "<field name=\"Official\" type=\"Boolean\" />" + n +
                                       "<field name=\"Active\" type=\"Boolean\" />" + n +
                                       "<field name=\"Photo\" type=\"Graphic\" />" + n +
                                       "<field name=\"PhotoFileName\" type=\"String\" />" + n +
                                       "<field name=\"Custom1\" type=\"String\" />" + n +
                                       "<field name=\"Custom2\" type=\"String\" />" + n +
                                       "<field name=\"Custom3\" type=\"String\" />" + n +
                                       "<field name=\"Custom4\" type=\"String\" />" + n +
                                       "<field name=\"ActivityPeriodOn\" type=\"Boolean\" />" + n +
                                       "<field name=\"ActivitySince\" type=\"DateTime\" />" + n +
                                       "<field name=\"ActivityUntil\" type=\"DateTime\" />" + n +
                                       "<field name=\"UserFlags\" type=\"Integer\" />" + n +
                                       "<field name=\"Deleted\" type=\"Boolean\" />" + n +
                                       "<field name=\"Term0ScheduleID\" type=\"Integer\" />" + n +
                                       "<field name=\"Term1ScheduleID\" type=\"Integer\" />" + n +
                                       "<field name=\"LastLoginDate\" type=\"Date\" />" + n +
                                       "<field name=\"LastLoginTime\" type=\"Time\" />" + n +
                                       "<field name=\"LastLoginReaderID\" type=\"Integer\" />" + n +
                                       "<field name=\"LastLoginEditedByOperator\" type=\"Boolean\" />" + n +
                                       "<field name=\"LastLoginDoorType\" type=\"Integer\" />" + n +
                                       "<field name=\"LastZoneID\" type=\"Integer\" />" + n +
                                       "<field name=\"ActiveSinceLimit\" type=\"Boolean\" />" + n +
                                       "<field name=\"ActiveUntilLimit\" type=\"Boolean\" />" + n +
                                       "<field name=\"HotelGuest\" type=\"Boolean\" />" + n +
                                       "<field name=\"HotelRoomID\" type=\"Integer\" />" + n +
                                       "<field name=\"GuestID\" type=\"Integer\" />" + n +
                                       "</fields>" + n +
                                       "<rows>" + n +
                                       "<row>" + n +
                                       "<f>-1</f>" + n +
                                       "<f>{999999}</f>" + n +
                                       "<f>Gosc Hotelowy</f>" + n +
                                       "<f>" + Pokoj + "</f>" + n +
                                       "<f>null</f>" + n +
                                       "<f>48</f>" + n +
                                       "<f>" + GrupaID + "</f>" + n +
                                       "<f>False</f>" + n +
                                       "<f>True</f>" + n +
                                       "<f>null</f>" + n +
                                       "<f>null</f>" + n +
                                       "<f>null</f>" + n +
                                       "<f>null</f>" + n +
                                       "<f>null</f>" + n +
                                       "<f>null</f>" + n +
                                       "<f>True</f>" + n +
                                       "<f>" + DataOd.ToString("yyyy-MM-ddTHH:mm:ss") + "</f>" + n +
                                       "<f>" + DataDo.ToString("yyyy-MM-ddTHH:mm:ss") + "</f>" + n +
                                       "<f>0</f>" + n +
                                       "<f>False</f>" + n +
                                       "<f>null</f>" + n +
                                       "<f>null</f>" + n +
                                       "<f>2013-03-26</f>" + n +
                                       "<f>14:14:40</f>" + n +
                                       "<f>0</f>" + n +
                                       "<f>False</f>" + n +
                                       "<f>32</f>" + n +
                                       "<f>1</f>" + n +
                                       "<f>False</f>" + n +
                                       "<f>False</f>" + n +
                                       "<f>False</f>" + n +
                                       "<f>-1</f>" + n +
                                       "<f>-1</f>" + n +
                                       "</row>" + n +
                                       "</rows>" + n +
                                       "</table>" + n +
                                       "<table name=\"Transponder Codes\">" + n +
                                       "<fields>" + n +
                                       "<field name=\"Code\" type=\"String\" />" + n +
                                       "<field name=\"UserGUID\" type=\"String\" />" + n +
                                       "<field name=\"UserID\" type=\"Integer\" />" + n +
                                       "<field name=\"TransCodeID\" type=\"AutoInc\" />" + n +
                                       "<field name=\"UniqueNum\" type=\"Integer\" />" + n +
                                       "</fields>" + n +
                                       "<rows>" + n +
                                       "<row>" + n +
                                       "<f>" + Karta + "</f>" + n +
                                       "<f>{99999}</f>" + n +
                                       "<f>-1</f>" + n +
                                       "<f>0</f>" + n +
                                       "<f>0</f>" + n +
                                       "</row>" + n +
                                       "</rows>" + n +
                                       "</table>" + n +
                                       "<table name=\"Keyboard Codes\">" + n +
                                       "<fields>" + n +
                                       "<field name=\"UserID\" type=\"Integer\" />" + n +
                                       "<field name=\"UserGUID\" type=\"String\" />" + n +
                                       "<field name=\"Code\" type=\"String\" />" + n +
                                       "</fields>" + n +
                                       "</table>" + n +
                                       "<table name=\"FingerprintTemplates\">" + n +
                                       "<fields>" + n +
                                       "<field name=\"UserGUID\" type=\"String\" />" + n +
                                       "<field name=\"FingerprintTemplate\" type=\"Memo\" />" + n +
                                       "<field name=\"FingerIdx\" type=\"SmallInt\" />" + n +
                                       "</fields>" + n +
                                       "</table>" + n +
                                       "</tables>" + n;
                        int NoweID;
                        // AddNewUser reports the new record's numeric id through NoweID. Only a
                        // value above zero is treated as stored; otherwise the run ends with Błąd
                        // zapisu.
                        ObiektKomunikacji.AddNewUser(UserTyp, Tekst, out NoweID);
                        if (NoweID > 0)
                        {
                            Logowanie.ZapiszDoLogu("UserID=" + NoweID.ToString());
                            try
                            {
                                // The new user is read back by its numeric id so that UserGUID holds
                                // the value from the second column, which is what the later calls
                                // take.
                                Odp =
                                    Przetworz(
                                        ObiektKomunikacji.ExecuteSelectSQL("Select * from  Users where Deleted=False and UserID=" +
                                                                           NoweID.ToString()));
                            }
                            catch (Exception ex)
                            {
                                Blad.Obsluz(ex, true);
                                return;
                            }
                            if (CzyDebug)
                            {
                                Logowanie.ZapiszDoLogu("xmldocument2: " + Odp.OuterXml);
                            }
                            // If the read-back finds no row, UserGUID keeps whatever the card
                            // lookup gave it earlier, possibly empty.
                            if (Odp.ChildNodes[0].ChildNodes[0].ChildNodes[1].ChildNodes.Count > 0)
                            {
                                UserGUID = Odp.ChildNodes[0].ChildNodes[0].ChildNodes[1].ChildNodes[0].ChildNodes[1].InnerText;
                            }
                            // Sends the user to the lock system up to three times. Success sets
                            // Ile to -1 to leave the loop, so Ile is 0 only when all three tries
                            // threw. Fail, fail, fail counts 2, 1, 0, while success on the second
                            // try leaves -1.
                            int Ile = 3;
                            while (Ile > 0)
                            {
                                bool Blad = false;
                                Ile--;
                                try
                                {
                                    ObiektKomunikacji.SendUserConfigToSystem(UserGUID, AkcjaBufora);
                                }
                                catch (Exception)
                                {
                                    Blad = true;
                                }
                                if (!Blad) { Ile = -1; }
                            }
                            if (Ile == 0)
                            {
                                // After three failed sends, the new user stays stored in PRMaster,
                                // but the result reports an error.
                                m_Wynik = "Błąd wysyłania konfiguracji do systemu";
                                Logowanie.ZapiszDoLogu(m_Wynik);
                                return;
                            }
                            // The || prefix marks success for the caller.
                            m_Wynik = "||Zapis OK";
                            return;
                        }
                        Logowanie.ZapiszDoLogu("Błąd zapisu");
                        m_Wynik = "Błąd zapisu";
                        return;
                    case 3:

                        //Kasujemy dane z karty
                        try
                        {
                            // The card row is removed by code whoever holds it. A query error ends
                            // the run with m_Wynik unset.
                            ObiektKomunikacji.ExecuteChangeSQL("delete from  'Transponder Codes' where Code='" + Zabezpiecz(Karta) + "'");
                        }
                        catch (Exception ex)
                        {
                            Blad.Obsluz(ex, true);
                            return;
                        }
                        if (UserGUID.Length > 0)
                        {
                            // If a user held the card, the change is sent with the same three-try
                            // loop as in command 2. The user record is deleted only after a
                            // successful send, so a failed send keeps the user.
                            int Ile = 3;
                            while (Ile > 0)
                            {
                                bool Blad = false;
                                Ile--;
                                try
                                {
                                    ObiektKomunikacji.SendUserConfigToSystem(UserGUID, AkcjaBufora);
                                }
                                catch (Exception)
                                {
                                    Blad = true;
                                }
                                if (!Blad) { Ile = -1; }
                            }
                            if (Ile == 0)
                            {
                                m_Wynik = "Błąd wysyłania konfiguracji do systemu";
                                Logowanie.ZapiszDoLogu(m_Wynik);
                                return;
                            }
                            ObiektKomunikacji.DeleteUser(UserGUID);
                            m_Wynik = "||Usunięto";
                            return;
                        }
                        // No holder was found; the card row has still been deleted above.
                        m_Wynik = "Brak gościa";
                        return;
                }
            }
            finally
            {
                // Runs on every path after a successful login, including exceptions thrown by
                // PRMaster calls inside the switch.
                ObiektKomunikacji.Logout();
                Logowanie.ZapiszDoLogu("Wylogowano");
                // Close is skipped when the form is already being or has been disposed.
                if (!Disposing && !IsDisposed)
                {
                    Close();
                }
            }
        }
    }
}
