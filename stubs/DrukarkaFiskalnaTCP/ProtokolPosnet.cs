// Stand-in part: the new POSNET protocol as the printer answers it (driver DFProtokolPOSNET). A frame is
// STX, "mnemonic TAB (name value TAB)...", '#', the CRC-16 (polynomial 0x1021, start 0) of the text before '#' as four
// hex digits, ETX; parameter names are two letters. The answer has the same form, with the mnemonic without its '!'
// and the result fields; an error is the field "?code" (codes of the driver's table: 2008 total differs from the sum,
// 2035 rates changed with non-zero day totals, 2038 a receipt or non-fiscal printout (formstart...formend) is open,
// 2041 receipt of zero, 2063 bad checksum or parameter, 2064 no receipt or printout open, 2102 inactive rate,
// 382 daily report of an empty day, 2507 unknown command).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Sockets;
using System.Text;

namespace DrukarkaFiskalnaTCP
{
    public static class ProtokolPosnet
    {
        private const byte STX = 0x02, ETX = 0x03;

        //rozkazy bez wyniku, które drukarka tylko potwierdza (wyświetlacz, szuflada, stopka, płatność, wydruki niefiskalne)
        private static readonly string[] m_tab_strPotwierdzane =
        {
            "dsptxt", "opendrwr", "trpayment", "trnipset", "trftrln", "trftrend", "rtcset", "formbarcode2d", "qrcode",
            "periodicrepbydates", "ecprndoc"
        };

        public static void Obsluz(NetworkStream p_Strumien, PamiecFiskalna p_Pamiec)
        {
            List<byte> bufor = new List<byte>();
            byte[] porcja = new byte[4096];
            int n;
            while ((n = p_Strumien.Read(porcja, 0, porcja.Length)) > 0)
            {
                bufor.AddRange(porcja.Take(n));
                int start, koniec;
                while ((start = bufor.IndexOf(STX)) >= 0 && (koniec = bufor.IndexOf(ETX, start)) > 0)
                {
                    string ramka = Encoding.ASCII.GetString(bufor.Skip(start + 1).Take(koniec - start - 1).ToArray());
                    bufor.RemoveRange(0, koniec + 1);
                    string odpowiedz;
                    lock (p_Pamiec) odpowiedz = Wykonaj(ramka, p_Pamiec);
                    byte[] wynik = Ramka(odpowiedz);
                    p_Strumien.Write(wynik, 0, wynik.Length);
                }
            }
        }

        public static ushort Crc(byte[] p_Dane)
        {
            ushort crc = 0;
            foreach (byte b in p_Dane)
            {
                crc ^= (ushort)(b << 8);
                for (int i = 0; i < 8; i++)
                    crc = (crc & 0x8000) != 0 ? (ushort)((crc << 1) ^ 0x1021) : (ushort)(crc << 1);
            }
            return crc;
        }

        private static byte[] Ramka(string p_strTekst)
        {
            byte[] tekst = Encoding.ASCII.GetBytes(p_strTekst);
            List<byte> ramka = new List<byte> { STX };
            ramka.AddRange(tekst);
            ramka.AddRange(Encoding.ASCII.GetBytes("#" + Crc(tekst).ToString("X4")));
            ramka.Add(ETX);
            return ramka.ToArray();
        }

        private static string Wykonaj(string p_strRamka, PamiecFiskalna p_Pamiec)
        {
            int hash = p_strRamka.LastIndexOf('#');
            string tekst = hash < 0 ? p_strRamka : p_strRamka.Substring(0, hash);
            string[] pola = tekst.Split('\t');
            string mnemonik = pola[0].TrimStart('!');
            if (hash < 0 || p_strRamka.Substring(hash + 1) != Crc(Encoding.ASCII.GetBytes(tekst)).ToString("X4"))
                return Odpowiedz(mnemonik, "?2063");
            Dictionary<string, string> par = new Dictionary<string, string>();
            foreach (string pole in pola.Skip(1).Where(p => p.Length >= 2 && p[0] != '@'))
                par[pole.Substring(0, 2)] = pole.Substring(2);

            switch (mnemonik)
            {
                // sdev, sprn, sid and stot give fixed answers (ds0, pr0, one name and version,
                // cn0), so no device or paper error ever shows; a real printer reports its actual
                // state and firmware.
                case "sdev": return Odpowiedz(mnemonik, "ds0");
                case "sprn": return Odpowiedz(mnemonik, "pr0");
                case "sid": return Odpowiedz(mnemonik, "nmPOSNET", "vr1.00");
                case "scomm": return Odpowiedz(mnemonik, "nu" + p_Pamiec.NumerUnikatowy);
                case "stot": return Odpowiedz(mnemonik, "pn" + p_Pamiec.IloscParagonow, "cn0");
                case "trinit":
                    if (p_Pamiec.CzyOtwartyParagon) return Odpowiedz(mnemonik, "?2038");
                    p_Pamiec.OtworzParagon();
                    return Odpowiedz(mnemonik);
                case "trline":
                    {
                        if (!p_Pamiec.CzyOtwartyParagon) return Odpowiedz(mnemonik, "?2064");
                        int stawka;
                        decimal cena, ilosc, rabat = 0;
                        if (!par.ContainsKey("na") || !int.TryParse(Wartosc(par, "vt"), out stawka) || !Liczba(Wartosc(par, "pr"), out cena)
                            || !Liczba(Wartosc(par, "il"), out ilosc) || (par.ContainsKey("rw") && !Liczba(par["rw"], out rabat)))
                            return Odpowiedz(mnemonik, "?2063");
                        if (!p_Pamiec.CzyStawkaAktywna(stawka)) return Odpowiedz(mnemonik, "?2102");
                        p_Pamiec.DodajPozycje(par["na"], ilosc, cena / 100, stawka, par.ContainsKey("rw") && Wartosc(par, "rd") == "T" ? rabat / 100 : 0);
                        return Odpowiedz(mnemonik);
                    }
                case "trend":
                    {
                        if (!p_Pamiec.CzyOtwartyParagon) return Odpowiedz(mnemonik, "?2064");
                        decimal total;
                        if (!Liczba(Wartosc(par, "to"), out total)) return Odpowiedz(mnemonik, "?2063");
                        if (p_Pamiec.SumaParagonu == 0) return Odpowiedz(mnemonik, "?2041");
                        if (total != p_Pamiec.SumaParagonu * 100) return Odpowiedz(mnemonik, "?2008");
                        p_Pamiec.ZamknijParagon(string.Empty);
                        return Odpowiedz(mnemonik);
                    }
                case "prncancel":
                    p_Pamiec.AnulujParagon(string.Empty);
                    p_Pamiec.ZamknijWydrukNiefiskalny(false);
                    return Odpowiedz(mnemonik);
                case "formstart":
                    if (p_Pamiec.CzyOtwartyParagon || p_Pamiec.CzyOtwartyWydrukNiefiskalny) return Odpowiedz(mnemonik, "?2038");
                    p_Pamiec.OtworzWydrukNiefiskalny();
                    return Odpowiedz(mnemonik);
                case "formline":
                    if (!p_Pamiec.CzyOtwartyWydrukNiefiskalny) return Odpowiedz(mnemonik, "?2064");
                    p_Pamiec.DodajLinieNiefiskalna(Wartosc(par, "s1"));
                    return Odpowiedz(mnemonik);
                case "formend":
                    if (!p_Pamiec.CzyOtwartyWydrukNiefiskalny) return Odpowiedz(mnemonik, "?2064");
                    p_Pamiec.ZamknijWydrukNiefiskalny(true);
                    return Odpowiedz(mnemonik);
                case "dailyrep":
                    {
                        if (p_Pamiec.CzyOtwartyParagon) return Odpowiedz(mnemonik, "?2038");
                        DateTime data;
                        if (!DateTime.TryParseExact(Wartosc(par, "da"), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out data))
                            data = DateTime.Today;
                        return p_Pamiec.RaportDobowy(data) ? Odpowiedz(mnemonik) : Odpowiedz(mnemonik, "?382");
                    }
                case "vatset":
                    {
                        if (!p_Pamiec.CzySumyDoboweZerowe) return Odpowiedz(mnemonik, "?2035");
                        for (int i = 0; i < 7; i++)
                        {
                            decimal procent;
                            if (!Liczba(Wartosc(par, "v" + char.ToLower(PamiecFiskalna.LITERY[i])), out procent)) continue;
                            p_Pamiec.UstawStawke(i, procent > 100 ? (decimal?)null : procent);
                        }
                        return Odpowiedz(mnemonik);
                    }
                default:
                    return m_tab_strPotwierdzane.Contains(mnemonik) ? Odpowiedz(mnemonik) : Odpowiedz(mnemonik, "?2507");
            }
        }

        private static string Odpowiedz(string p_strMnemonik, params string[] p_tab_strPola)
        {
            StringBuilder tekst = new StringBuilder(p_strMnemonik).Append('\t');
            foreach (string pole in p_tab_strPola) tekst.Append(pole).Append('\t');
            return tekst.ToString();
        }

        private static string Wartosc(Dictionary<string, string> p_Parametry, string p_strNazwa)
        {
            string wartosc;
            return p_Parametry.TryGetValue(p_strNazwa, out wartosc) ? wartosc : string.Empty;
        }

        private static bool Liczba(string p_strTekst, out decimal p_Liczba)
        {
            return decimal.TryParse(p_strTekst, NumberStyles.Number, CultureInfo.InvariantCulture, out p_Liczba);
        }
    }
}
