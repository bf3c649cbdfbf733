// Stand-in for the ePoints loyalty service (EpointsWebIntegrationService at ws.e-points.net), which ZalveTo.Przekazywanie's
// PrzekazywanieTransakcjiEpointsWebIntegrationService calls; its address is fixed in the code, so a test points
// that name here. It answers the three XML actions the code posts to .../EpointsWebIntegrationService/<action>
// (root <action>Input with one element per value, answer <action>Output likewise), from what it is sent:
//   InitializeSettings (CountryID, OwnerID, StationID): a session token for the station it was made with;
//   EnrollmentAction (card holder data, Token): enrols the holder or updates the one of that e-mail address,
//     answers its CardholderID;
//   RewardingAction (Amount, CardholderID, CountryID, InvoiceNo, StationID, Token): credits the points to the
//     holder, answers a TransactionID and ActionHTML.
// A wrong station, token or holder answers Result false with ErrorDesc.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace UslugiHttp
{
    public class Epoints : SerwerHttp
    {
        public class Posiadacz
        {
            public string CardholderID, Nazwa, Email, Telefon, Adres, Plec, DataUrodzenia;
            public int Punkty;
        }

        public class Nagroda
        {
            public string CardholderID, InvoiceNo;
            public int Punkty;
        }

        readonly string m_CountryID, m_OwnerID, m_StationID;
        readonly HashSet<string> m_Tokeny = new HashSet<string>();
        readonly List<Posiadacz> m_Posiadacze = new List<Posiadacz>();
        readonly List<Nagroda> m_Nagrody = new List<Nagroda>();
        readonly List<string> m_Akcje = new List<string>();

        public Epoints(string p_CountryID, string p_OwnerID, string p_StationID)
        {
            m_CountryID = p_CountryID;
            m_OwnerID = p_OwnerID;
            m_StationID = p_StationID;
        }

        public Posiadacz[] Posiadacze { get { lock (this) return m_Posiadacze.ToArray(); } }

        public Nagroda[] Nagrody { get { lock (this) return m_Nagrody.ToArray(); } }

        /// <summary>The actions called, in order.</summary>
        public string[] Akcje { get { lock (this) return m_Akcje.ToArray(); } }

        /// <summary>Enrols a holder before the test, as if an earlier bill had; returns its CardholderID.</summary>
        public string DodajPosiadacza(string p_Nazwa, string p_Email)
        {
            lock (this)
            {
                Posiadacz p = new Posiadacz { CardholderID = NowyID(), Nazwa = p_Nazwa, Email = p_Email };
                m_Posiadacze.Add(p);
                return p.CardholderID;
            }
        }

        string NowyID() { return "EP" + (100001 + m_Posiadacze.Count).ToString(); }

        protected override Odpowiedz Obsluz(Zadanie p_Zadanie)
        {
            string akcja = p_Zadanie.Sciezka.TrimEnd('/').Split('/').Last();
            if (p_Zadanie.Metoda != "POST" || !p_Zadanie.Sciezka.Contains("/EpointsWebIntegrationService/"))
                return new Odpowiedz(404, "text/plain", "Not found");
            Dictionary<string, string> we;
            try
            {
                XElement xml = XElement.Parse(p_Zadanie.Tresc);
                if (xml.Name.LocalName != akcja + "Input") return new Odpowiedz(400, "text/plain", "Bad root element");
                we = xml.Elements().ToDictionary(e => e.Name.LocalName, e => e.Value);
            }
            catch (Exception ex)
            {
                return new Odpowiedz(400, "text/plain", ex.Message);
            }
            m_Akcje.Add(akcja);
            Dictionary<string, string> wy;
            switch (akcja)
            {
                case "InitializeSettings": wy = InitializeSettings(we); break;
                case "EnrollmentAction": wy = EnrollmentAction(we); break;
                case "RewardingAction": wy = RewardingAction(we); break;
                default: return new Odpowiedz(404, "text/plain", "Unknown action " + akcja);
            }
            return new Odpowiedz(200, "text/xml", new XElement(akcja + "Output", wy.Select(p => new XElement(p.Key, p.Value))).ToString());
        }

        static string Wartosc(Dictionary<string, string> p_We, string p_Klucz)
        {
            string s;
            return p_We.TryGetValue(p_Klucz, out s) ? s : "";
        }

        static Dictionary<string, string> Blad(string p_Opis)
        {
            return new Dictionary<string, string> { { "Result", "false" }, { "ErrorDesc", p_Opis } };
        }

        Dictionary<string, string> InitializeSettings(Dictionary<string, string> p_We)
        {
            if (Wartosc(p_We, "CountryID") != m_CountryID || Wartosc(p_We, "OwnerID") != m_OwnerID || Wartosc(p_We, "StationID") != m_StationID)
                return Blad("Unknown station");
            string token = Guid.NewGuid().ToString("N");
            m_Tokeny.Add(token);
            return new Dictionary<string, string> { { "Result", "true" }, { "ErrorDesc", "" }, { "Token", token } };
        }

        Dictionary<string, string> EnrollmentAction(Dictionary<string, string> p_We)
        {
            if (!m_Tokeny.Contains(Wartosc(p_We, "Token"))) return Blad("Invalid token");
            if (Wartosc(p_We, "CountryID") != m_CountryID) return Blad("Unknown country");
            string email = Wartosc(p_We, "EmailAddress"), nazwa = Wartosc(p_We, "CardHolderName");
            if (email.Length == 0 || nazwa.Length == 0) return Blad("Card holder name and e-mail address are required");
            Posiadacz p = m_Posiadacze.FirstOrDefault(x => string.Equals(x.Email, email, StringComparison.OrdinalIgnoreCase));
            if (p == null)
            {
                p = new Posiadacz { CardholderID = NowyID(), Email = email };
                m_Posiadacze.Add(p);
            }
            p.Nazwa = nazwa;
            p.Telefon = Wartosc(p_We, "MobileNo");
            p.Adres = Wartosc(p_We, "Address");
            p.Plec = Wartosc(p_We, "Gender");
            p.DataUrodzenia = Wartosc(p_We, "Dateofbirth");
            return new Dictionary<string, string> { { "Result", "true" }, { "ErrorDesc", "" }, { "CardholderID", p.CardholderID } };
        }

        Dictionary<string, string> RewardingAction(Dictionary<string, string> p_We)
        {
            if (!m_Tokeny.Contains(Wartosc(p_We, "Token"))) return Blad("Invalid token");
            if (Wartosc(p_We, "CountryID") != m_CountryID || Wartosc(p_We, "StationID") != m_StationID) return Blad("Unknown station");
            Posiadacz p = m_Posiadacze.FirstOrDefault(x => x.CardholderID == Wartosc(p_We, "CardholderID"));
            if (p == null) return Blad("Unknown card holder");
            int punkty;
            if (!int.TryParse(Wartosc(p_We, "Amount"), out punkty)) return Blad("Invalid amount");
            p.Punkty += punkty;
            m_Nagrody.Add(new Nagroda { CardholderID = p.CardholderID, InvoiceNo = Wartosc(p_We, "InvoiceNo"), Punkty = punkty });
            return new Dictionary<string, string> {
                { "Result", "true" }, { "ErrorDesc", "" }, { "TransactionID", m_Nagrody.Count.ToString() },
                { "ActionHTML", string.Format("<p>{0}: {1} points, balance {2}</p>", p.Nazwa, punkty, p.Punkty) } };
        }
    }
}
