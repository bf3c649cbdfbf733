// Stand-in for the Espondi reservation API (v1.7.0), which ZalveTo.Przekazywanie's PrzekazywanieRezerwacjiEspondi posts to at
// the server address of its settings: form posts to /api/residence/in.json (new stay), change.json (changed stay)
// and out.json (checkout or cancellation) with an Access-Token header, answered in JSON from what they carry.
// A wrong token answers 401; a stay without reservation_id, or a change or checkout of an unknown one, 422.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace UslugiHttp
{
    public class Espondi : SerwerHttp
    {
        readonly string m_Token;
        readonly Dictionary<string, Dictionary<string, string>> m_Pobyty = new Dictionary<string, Dictionary<string, string>>();
        readonly List<string> m_Zadania = new List<string>();

        public Espondi(string p_Token)
        {
            m_Token = p_Token;
        }

        /// <summary>Requests received ("POST /api/residence/in.json"), in order.</summary>
        public string[] Zadania { get { lock (this) return m_Zadania.ToArray(); } }

        /// <summary>The stays checked in, by reservation_id, with the fields they were sent with.</summary>
        public Dictionary<string, Dictionary<string, string>> Pobyty { get { lock (this) return m_Pobyty.ToDictionary(p => p.Key, p => p.Value); } }

        protected override Odpowiedz Obsluz(Zadanie p_Zadanie)
        {
            m_Zadania.Add(p_Zadanie.Metoda + " " + p_Zadanie.Sciezka);
            string token;
            if (!p_Zadanie.Naglowki.TryGetValue("Access-Token", out token) || token != m_Token)
                return Json(401, "{\"status\":\"error\",\"message\":\"Invalid access token\"}");
            if (p_Zadanie.Metoda != "POST" || !p_Zadanie.Sciezka.StartsWith("/api/residence/"))
                return Json(404, "{\"status\":\"error\",\"message\":\"Not found\"}");

            Dictionary<string, string> pola = p_Zadanie.Tresc.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(p => p.Split(new[] { '=' }, 2))
                .ToDictionary(p => WebUtility.UrlDecode(p[0]), p => p.Length > 1 ? WebUtility.UrlDecode(p[1]) : "");
            string id;
            if (!pola.TryGetValue("reservation_id", out id) || id.Length == 0 || id == "0")
                return Json(422, "{\"status\":\"error\",\"message\":\"reservation_id is required\"}");

            switch (p_Zadanie.Sciezka)
            {
                case "/api/residence/in.json":
                    m_Pobyty[id] = pola;
                    break;
                case "/api/residence/change.json":
                    if (!m_Pobyty.ContainsKey(id)) return Json(422, "{\"status\":\"error\",\"message\":\"Unknown reservation " + id + "\"}");
                    m_Pobyty[id] = pola;
                    break;
                case "/api/residence/out.json":
                    if (!m_Pobyty.Remove(id)) return Json(422, "{\"status\":\"error\",\"message\":\"Unknown reservation " + id + "\"}");
                    break;
                default:
                    return Json(404, "{\"status\":\"error\",\"message\":\"Not found\"}");
            }
            return Json(200, "{\"status\":\"ok\",\"reservation_id\":" + id + "}");
        }

        static Odpowiedz Json(int p_Kod, string p_Tresc) { return new Odpowiedz(p_Kod, "application/json", p_Tresc); }
    }
}
