// Stand-in for the PRMaster automation server (Roger's access-control software, an out-of-process COM server
// on Windows). It keeps PRMaster's own database as one XML file in the server's <tables> format
// (PRMASTER_BAZA environment variable, else PRMaster.xml beside this assembly): operators (table Operators:
// Name, Password), groups (Groups), users and their cards (Users, 'Transponder Codes', as AddNewUser sends them).
// Only the members DriverZamkaRoger calls do work; the rest throw NotImplementedException.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Xml;

namespace PRMaster
{
    public class SerwerPRMaster : PRMasterAutomation
    {
        private static readonly Regex m_rxSelect = new Regex(@"^\s*select\s+\*\s+from\s+('(?<t>[^']+)'|(?<t>\w+))(\s+where\s+(?<w>.+?))?\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex m_rxDelete = new Regex(@"^\s*delete\s+from\s+('(?<t>[^']+)'|(?<t>\w+))(\s+where\s+(?<w>.+?))?\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex m_rxWarunek = new Regex(@"^\s*(?<p>\w+)\s*(?<o><>|>=|<=|=|>|<)\s*('(?<v>(?:[^']|'')*)'|(?<v>\S+))\s*$");
        private static readonly Regex m_rxAnd = new Regex(@"\s+and\s+", RegexOptions.IgnoreCase);

        private readonly string m_strPlikBazy;
        private readonly XmlDocument m_Baza = new XmlDocument();
        private PRMasterStateEnum m_Stan = PRMasterStateEnum.StateIdle;
        private bool m_bZalogowany;

        /// <summary>
        /// Called by the ole32 stand-in's CoCreateInstance: the server object's IUnknown for this server's CLSID, else zero.
        /// </summary>
        public static IntPtr Utworz(Guid p_Clsid)
        {
            if (p_Clsid != typeof(PRMasterAutomationClass).GUID) return IntPtr.Zero;
            return Marshal.GetIUnknownForObject(new SerwerPRMaster());
        }

        public SerwerPRMaster()
        {
            m_strPlikBazy = Environment.GetEnvironmentVariable("PRMASTER_BAZA");
            if (String.IsNullOrEmpty(m_strPlikBazy))
                m_strPlikBazy = Path.Combine(Path.GetDirectoryName(typeof(SerwerPRMaster).Assembly.Location), "PRMaster.xml");
            if (File.Exists(m_strPlikBazy)) m_Baza.Load(m_strPlikBazy);
            else m_Baza.LoadXml("<tables />");
        }

        #region Baza

        private XmlElement Tabela(string p_strNazwa, bool p_bUtworz)
        {
            foreach (XmlElement t in m_Baza.DocumentElement.SelectNodes("table"))
                if (String.Equals(t.GetAttribute("name"), p_strNazwa, StringComparison.OrdinalIgnoreCase)) return t;
            if (!p_bUtworz) return null;
            XmlElement nowa = m_Baza.CreateElement("table");
            nowa.SetAttribute("name", p_strNazwa);
            nowa.AppendChild(m_Baza.CreateElement("fields"));
            nowa.AppendChild(m_Baza.CreateElement("rows"));
            m_Baza.DocumentElement.AppendChild(nowa);
            return nowa;
        }

        private static List<string> Pola(XmlElement p_Tabela)
        {
            return p_Tabela.SelectNodes("fields/field").Cast<XmlElement>().Select(f => f.GetAttribute("name")).ToList();
        }

        private static List<XmlElement> Wiersze(XmlElement p_Tabela)
        {
            return p_Tabela.SelectNodes("rows/row").Cast<XmlElement>().ToList();
        }

        private static string Wartosc(XmlElement p_Tabela, XmlElement p_Wiersz, string p_strPole)
        {
            int i = Pola(p_Tabela).FindIndex(p => String.Equals(p, p_strPole, StringComparison.OrdinalIgnoreCase));
            if (i < 0) throw new ArgumentException("Unknown field " + p_strPole + " in table " + p_Tabela.GetAttribute("name"));
            XmlNodeList f = p_Wiersz.SelectNodes("f");
            return i < f.Count ? f[i].InnerText : "null";
        }

        /// <summary>
        /// Conditions joined by AND: Field = 'text', Field = 5, Field > 0 (numbers compared as numbers, text ignoring case).
        /// </summary>
        private static bool Spelnia(XmlElement p_Tabela, XmlElement p_Wiersz, string p_strWhere)
        {
            if (String.IsNullOrEmpty(p_strWhere)) return true;
            foreach (string w in m_rxAnd.Split(p_strWhere))
            {
                Match m = m_rxWarunek.Match(w);
                if (!m.Success) throw new ArgumentException("Invalid condition: " + w);
                string wartosc = Wartosc(p_Tabela, p_Wiersz, m.Groups["p"].Value).Trim();
                string wzor = m.Groups["v"].Value.Replace("''", "'");
                decimal a, b;
                bool liczby = Decimal.TryParse(wartosc, NumberStyles.Number, CultureInfo.InvariantCulture, out a)
                    & Decimal.TryParse(wzor, NumberStyles.Number, CultureInfo.InvariantCulture, out b);
                int por = liczby ? a.CompareTo(b) : String.Compare(wartosc, wzor, StringComparison.OrdinalIgnoreCase);
                bool ok;
                switch (m.Groups["o"].Value)
                {
                    case "=": ok = por == 0; break;
                    case "<>": ok = por != 0; break;
                    case ">": ok = liczby && por > 0; break;
                    case "<": ok = liczby && por < 0; break;
                    case ">=": ok = liczby && por >= 0; break;
                    default: ok = liczby && por <= 0; break;
                }
                if (!ok) return false;
            }
            return true;
        }

        /// <summary>
        /// The answer in the server's format: &lt;tables&gt;&lt;table name&gt;&lt;fields/&gt;&lt;rows/&gt;&lt;/table&gt;&lt;/tables&gt;.
        /// </summary>
        private string Wynik(string p_strTabela, Func<XmlElement, bool> p_Filtr)
        {
            XmlDocument wynik = new XmlDocument();
            XmlElement tables = wynik.CreateElement("tables");
            wynik.AppendChild(tables);
            XmlElement tabela = Tabela(p_strTabela, false);
            if (tabela == null)
            {
                XmlElement pusta = wynik.CreateElement("table");
                pusta.SetAttribute("name", p_strTabela);
                pusta.AppendChild(wynik.CreateElement("fields"));
                pusta.AppendChild(wynik.CreateElement("rows"));
                tables.AppendChild(pusta);
                return wynik.OuterXml;
            }
            XmlElement kopia = (XmlElement)tables.AppendChild(wynik.ImportNode(tabela, true));
            XmlNode rows = kopia.SelectSingleNode("rows");
            List<XmlElement> wiersze = Wiersze(tabela);
            XmlNodeList kopie = rows.SelectNodes("row");
            for (int i = kopie.Count - 1; i >= 0; i--)
                if (!p_Filtr(wiersze[i])) rows.RemoveChild(kopie[i]);
            return wynik.OuterXml;
        }

        private void Usun(XmlElement p_Tabela, Func<XmlElement, bool> p_Filtr)
        {
            if (p_Tabela == null) return;
            foreach (XmlElement w in Wiersze(p_Tabela))
                if (p_Filtr(w)) w.ParentNode.RemoveChild(w);
        }

        private void Zapisz()
        {
            m_Baza.Save(m_strPlikBazy);
        }

        private void SprawdzZalogowanie()
        {
            if (!m_bZalogowany) throw new InvalidOperationException("Operator not logged in");
        }

        private static int Nastepny(XmlElement p_Tabela, string p_strPole)
        {
            int max = 0;
            if (Pola(p_Tabela).Contains(p_strPole))
                foreach (XmlElement w in Wiersze(p_Tabela))
                {
                    int v;
                    if (Int32.TryParse(Wartosc(p_Tabela, w, p_strPole), out v) && v > max) max = v;
                }
            return max + 1;
        }

        #endregion

        #region Wywoływane przez DriverZamkaRoger

        public bool Login(string @operator, string password)
        {
            XmlElement operatorzy = Tabela("Operators", false);
            m_bZalogowany = operatorzy != null && Wiersze(operatorzy).Any(w =>
                Wartosc(operatorzy, w, "Name") == @operator && Wartosc(operatorzy, w, "Password") == password);
            return m_bZalogowany;
        }

        public void Logout()
        {
            m_bZalogowany = false;
        }

        /// <summary>
        /// Always StateIdle in this stub, because StartMonitoring throws and only StopMonitoring
        /// sets the state; the real server reports the state it is in.
        /// </summary>
        public PRMasterStateEnum GetPRMasterState()
        {
            return m_Stan;
        }

        public void StopMonitoring()
        {
            m_Stan = PRMasterStateEnum.StateIdle;
        }

        /// <summary>
        /// Only "select * from" a table, with an optional where clause of Field op value conditions
        /// joined by AND, is understood. Any other statement, such as one with a column list, OR or
        /// a join, throws ArgumentException here, while the real server runs it against its
        /// database.
        /// </summary>
        public string ExecuteSelectSQL(string sql)
        {
            SprawdzZalogowanie();
            Match m = m_rxSelect.Match(sql);
            if (!m.Success) throw new ArgumentException("Unsupported SQL: " + sql);
            XmlElement tabela = Tabela(m.Groups["t"].Value, false);
            return Wynik(m.Groups["t"].Value, w => Spelnia(tabela, w, m.Groups["w"].Value));
        }

        /// <summary>
        /// Only DELETE statements are accepted here, so an INSERT or UPDATE throws
        /// ArgumentException. After each delete the whole XML file is written again, even when no
        /// row matched.
        /// </summary>
        public void ExecuteChangeSQL(string sql)
        {
            SprawdzZalogowanie();
            Match m = m_rxDelete.Match(sql);
            if (!m.Success) throw new ArgumentException("Unsupported SQL: " + sql);
            XmlElement tabela = Tabela(m.Groups["t"].Value, false);
            Usun(tabela, w => Spelnia(tabela, w, m.Groups["w"].Value));
            Zapisz();
        }

        public string GetUserXml(string userGUID)
        {
            SprawdzZalogowanie();
            XmlElement users = Tabela("Users", false);
            return Wynik("Users", w => Wartosc(users, w, "GUID") == userGUID);
        }

        public string GetGroupXml(int groupID)
        {
            SprawdzZalogowanie();
            XmlElement groups = Tabela("Groups", false);
            return Wynik("Groups", w => Wartosc(groups, w, "GroupID").Trim() == groupID.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Adds the user of the Users table of the xml with a new UserID and GUID; the rows of its other tables
        /// ('Transponder Codes'...) are bound to that user. Returns the GUID.
        /// </summary>
        public string AddNewUser(UserTypesEnum userType, string xml, out int userID)
        {
            SprawdzZalogowanie();
            XmlDocument dane = new XmlDocument();
            dane.LoadXml(xml);
            XmlElement users = Tabela("Users", true);
            userID = 0;
            string guid = "{" + Guid.NewGuid().ToString().ToUpperInvariant() + "}";
            foreach (XmlElement t in dane.DocumentElement.SelectNodes("table"))
            {
                string nazwa = t.GetAttribute("name");
                XmlElement tabela = Tabela(nazwa, true);
                if (Pola(tabela).Count == 0)
                    tabela.ReplaceChild(m_Baza.ImportNode(t.SelectSingleNode("fields"), true), tabela.SelectSingleNode("fields"));
                List<string> pola = Pola(tabela);
                List<string> polaDanych = Pola(t);
                foreach (XmlElement w in Wiersze(t))
                {
                    XmlNodeList f = w.SelectNodes("f");
                    Dictionary<string, string> wartosci = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    for (int i = 0; i < polaDanych.Count && i < f.Count; i++) wartosci[polaDanych[i]] = f[i].InnerText;
                    if (nazwa == "Users")
                    {
                        userID = Nastepny(tabela, "UserID");
                        wartosci["UserID"] = userID.ToString(CultureInfo.InvariantCulture);
                        wartosci["GUID"] = guid;
                    }
                    else
                    {
                        wartosci["UserGUID"] = guid;
                        wartosci["UserID"] = userID.ToString(CultureInfo.InvariantCulture);
                        if (wartosci.ContainsKey("TransCodeID")) wartosci["TransCodeID"] = Nastepny(tabela, "TransCodeID").ToString(CultureInfo.InvariantCulture);
                    }
                    XmlElement wiersz = m_Baza.CreateElement("row");
                    foreach (string p in pola)
                    {
                        XmlElement e = m_Baza.CreateElement("f");
                        string v;
                        e.InnerText = wartosci.TryGetValue(p, out v) ? v : "null";
                        wiersz.AppendChild(e);
                    }
                    tabela.SelectSingleNode("rows").AppendChild(wiersz);
                }
            }
            Zapisz();
            return guid;
        }

        /// <summary>
        /// Deletes the user and the cards bound to it.
        /// </summary>
        public void DeleteUser(string userGUID)
        {
            SprawdzZalogowanie();
            XmlElement users = Tabela("Users", false);
            XmlElement karty = Tabela("Transponder Codes", false);
            Usun(users, w => Wartosc(users, w, "GUID") == userGUID);
            Usun(karty, w => Wartosc(karty, w, "UserGUID") == userGUID);
            Zapisz();
        }

        /// <summary>
        /// This stand-in has no controllers to send to: it checks the user exists and reports nothing sent.
        /// </summary>
        public string SendUserConfigToSystem(string userGUID, EventsBuffersAction bufferAction)
        {
            SprawdzZalogowanie();
            XmlElement users = Tabela("Users", false);
            if (users == null || !Wiersze(users).Any(w => Wartosc(users, w, "GUID") == userGUID))
                throw new ArgumentException("Unknown user " + userGUID);
            return "";
        }

        #endregion

        #region Niewywoływane

        public string GetPRMasterVersion() { throw new NotImplementedException(); }
        public void CreateNewConfig() { throw new NotImplementedException(); }
        public void ImportFromXmlFile(string fileName, FileTypesEnum fileType) { throw new NotImplementedException(); }
        public void ExportToXmlFile(string fileName, FileTypesEnum fileType) { throw new NotImplementedException(); }
        public string GetGroupsXml() { throw new NotImplementedException(); }
        public int AddNewGroup(string xml) { throw new NotImplementedException(); }
        public void UpdateGroup(int groupID, string xml) { throw new NotImplementedException(); }
        public void DeleteGroup(int groupID) { throw new NotImplementedException(); }
        public string GetUsersXml() { throw new NotImplementedException(); }
        public void UpdateUser(string userGUID, string xml) { throw new NotImplementedException(); }
        public void DeleteAllUsers() { throw new NotImplementedException(); }
        public string GetSchedulesXml() { throw new NotImplementedException(); }
        public string GetScheduleXml(int scheduleID) { throw new NotImplementedException(); }
        public int AddNewSchedule(ScheduleTypesEnum scheduleType, string xml) { throw new NotImplementedException(); }
        public void UpdateSchedule(int scheduleID, string xml) { throw new NotImplementedException(); }
        public void DeleteSchedule(int scheduleID) { throw new NotImplementedException(); }
        public string GetZonesXml() { throw new NotImplementedException(); }
        public string GetZoneXml(int zoneID) { throw new NotImplementedException(); }
        public int AddNewZone(string xml) { throw new NotImplementedException(); }
        public void UpdateZone(int zoneID, string xml) { throw new NotImplementedException(); }
        public void DeleteZone(int zoneID) { throw new NotImplementedException(); }
        public string GetNetworksXml() { throw new NotImplementedException(); }
        public string GetNetworkXml(int networkID) { throw new NotImplementedException(); }
        public int AddNewNetwork(string xml) { throw new NotImplementedException(); }
        public void UpdateNetwork(int networkID, string xml) { throw new NotImplementedException(); }
        public void DeleteNetwork(int networkID) { throw new NotImplementedException(); }
        public string SendConfigToNetwork(int networkID, EventsBuffersAction bufferAction) { throw new NotImplementedException(); }
        public string GetControllersXml() { throw new NotImplementedException(); }
        public string GetControllerXml(int controllerID) { throw new NotImplementedException(); }
        public void UpdateController(int controllerID, string xml) { throw new NotImplementedException(); }
        public void DeleteController(int controllerID) { throw new NotImplementedException(); }
        public string SendConfigToController(int controllerID, EventsBuffersAction bufferAction) { throw new NotImplementedException(); }
        public string GetEventsHistoryPeriodXml(DateTime fromDate, DateTime toDate) { throw new NotImplementedException(); }
        public string ExecuteControllerCommand(ControllerCommandsEnum command, int controllerID) { throw new NotImplementedException(); }
        public string ExecuteZoneCommand(ZoneCommandsEnum command, int zoneID) { throw new NotImplementedException(); }
        public string ExecuteSystemCommand(SystemCommandsEnum command) { throw new NotImplementedException(); }
        public void ImportFromZIPFile(string fileName, string zipPassword) { throw new NotImplementedException(); }
        public void ExportToZIPFile(string fileName, bool includeConfigurationFile, bool includeEventsHistoryFile, string zipPassword) { throw new NotImplementedException(); }
        public void StartMonitoring() { throw new NotImplementedException(); }
        public string GetDBTableXml(DBTableNamesEnum tableName, string filter) { throw new NotImplementedException(); }
        public string GetEventsHistoryXml(string filter) { throw new NotImplementedException(); }
        public string SendConfigToSystem(EventsBuffersAction bufferAction) { throw new NotImplementedException(); }
        public string EncodeString(string str) { throw new NotImplementedException(); }
        public void StartReadingCardCode(int controllerID) { throw new NotImplementedException(); }
        public void StopReadingCardCode() { throw new NotImplementedException(); }
        public int ExecuteChangeSQL2(string sql) { throw new NotImplementedException(); }
        public string SendUserConfigToController(string userGUID, int controllerID, EventsBuffersAction bufferAction) { throw new NotImplementedException(); }

        #endregion
    }
}
