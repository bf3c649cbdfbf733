// Stand-in for the HTTP fiscal service that DFWirtualnaKasaFiskalna (DrukarkaFiskalna) prints through, on
// loopback. Start: mono KasaFiskalnaHTTP.exe <port, 0 = any free> <record file> [unique number]; it prints the port on
// its first output line and serves http://127.0.0.1:<port>/API/print, the address the driver takes from the connection
// setting "127.0.0.1:<port>/API/print". It stops when its standard input closes.
//   GET  /API/print                    -> {"message": "<unique number>"} (the service's greeting, read as the status)
//   POST /API/print/print              receipt JSON (positions with productName, quantity, priceFinal, vatLetter,
//                                      returnPack; total; documentNumber) -> {"receiptNumber": n}; 400 when total is not
//                                      the sum of the positions or a position has an inactive rate
//   POST /API/print/createDailyReport  {"date": "yyyy-MM-dd"} -> {"message": ...}
// Receipts and reports go to the record file as the TCP printer stand-in writes them (PamiecFiskalna); returnable
// packaging (returnPack) is a deposit, outside the fiscal receipt.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using DrukarkaFiskalnaTCP;
using Newtonsoft.Json.Linq;

namespace KasaFiskalnaHTTP
{
    public static class SerwisKasy
    {
        private const string SCIEZKA = "/API/print";

        public static void Main(string[] args)
        {
            int port = int.Parse(args[0]);
            if (port == 0)
            {
                TcpListener wolny = new TcpListener(IPAddress.Loopback, 0);
                wolny.Start();
                port = ((IPEndPoint)wolny.LocalEndpoint).Port;
                wolny.Stop();
            }
            PamiecFiskalna pamiec = new PamiecFiskalna(args[1], args.Length > 2 ? args[2] : "WKF00000001");
            HttpListener serwer = new HttpListener();
            serwer.Prefixes.Add("http://127.0.0.1:" + port + SCIEZKA + "/");
            serwer.Start();
            Console.WriteLine(port);
            Console.Out.Flush();
            new Thread(() => { while (Console.In.Read() >= 0) { } Environment.Exit(0); }) { IsBackground = true }.Start();
            while (true)
            {
                HttpListenerContext kontekst = serwer.GetContext();
                int kod = 200;
                JObject odpowiedz;
                try
                {
                    lock (pamiec) odpowiedz = Wykonaj(kontekst.Request, pamiec, ref kod);
                }
                catch (Exception ex)
                {
                    kod = 400;
                    odpowiedz = new JObject { ["message"] = ex.Message };
                }
                byte[] tresc = Encoding.UTF8.GetBytes(odpowiedz.ToString());
                kontekst.Response.StatusCode = kod;
                kontekst.Response.ContentType = "application/json; charset=utf-8";
                kontekst.Response.ContentLength64 = tresc.Length;
                kontekst.Response.OutputStream.Write(tresc, 0, tresc.Length);
                kontekst.Response.Close();
            }
        }

        private static JObject Wykonaj(HttpListenerRequest p_Zadanie, PamiecFiskalna p_Pamiec, ref int p_iKod)
        {
            string sciezka = p_Zadanie.Url.AbsolutePath.TrimEnd('/');
            if (p_Zadanie.HttpMethod == "GET" && sciezka == SCIEZKA)
                return new JObject { ["message"] = p_Pamiec.NumerUnikatowy };
            JObject tresc = p_Zadanie.HttpMethod == "POST" ? JObject.Parse(new StreamReader(p_Zadanie.InputStream, Encoding.UTF8).ReadToEnd()) : null;
            if (tresc != null && sciezka == SCIEZKA + "/print")
            {
                JObject[] pozycje = tresc["positions"].Children<JObject>().ToArray();
                decimal suma = pozycje.Sum(p => Math.Round((decimal)p["quantity"] * (decimal)p["priceFinal"], 2, MidpointRounding.AwayFromZero));
                if (suma != (decimal)tresc["total"])
                    return Blad(ref p_iKod, "Suma pozycji " + PamiecFiskalna.Kwota(suma) + " różna od total " + PamiecFiskalna.Kwota((decimal)tresc["total"]));
                JObject nieaktywna = pozycje.FirstOrDefault(p => !(bool)p["returnPack"] && Stawka(p, p_Pamiec) < 0);
                if (nieaktywna != null)
                    return Blad(ref p_iKod, "Nieaktywna stawka " + (string)nieaktywna["vatLetter"]);
                p_Pamiec.OtworzParagon();
                foreach (JObject p in pozycje.Where(p => !(bool)p["returnPack"]))
                    p_Pamiec.DodajPozycje((string)p["productName"], (decimal)p["quantity"], (decimal)p["priceFinal"], Stawka(p, p_Pamiec), 0);
                return new JObject { ["receiptNumber"] = p_Pamiec.ZamknijParagon((string)tresc["documentNumber"]) };
            }
            if (tresc != null && sciezka == SCIEZKA + "/createDailyReport")
            {
                DateTime data;
                if (!DateTime.TryParseExact((string)tresc["date"], "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out data))
                    data = DateTime.Today;
                return new JObject { ["message"] = p_Pamiec.RaportDobowy(data) ? "Raport dobowy wykonany" : "Raport zerowy - brak sprzedaży" };
            }
            p_iKod = 404;
            return new JObject { ["message"] = "Nieznane żądanie " + p_Zadanie.HttpMethod + " " + sciezka };
        }

        /// <summary>Index of the position's rate letter, -1 when the letter names no active rate.</summary>
        private static int Stawka(JObject p_Pozycja, PamiecFiskalna p_Pamiec)
        {
            string litera = (string)p_Pozycja["vatLetter"] ?? string.Empty;
            int stawka = litera.Length == 1 ? PamiecFiskalna.LITERY.IndexOf(litera, StringComparison.Ordinal) : -1;
            return p_Pamiec.CzyStawkaAktywna(stawka) ? stawka : -1;
        }

        private static JObject Blad(ref int p_iKod, string p_strKomunikat)
        {
            p_iKod = 400;
            return new JObject { ["message"] = p_strKomunikat };
        }
    }
}
