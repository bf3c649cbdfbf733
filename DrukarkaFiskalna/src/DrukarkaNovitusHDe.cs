/*
 * Adapts the POSNET thermal driver to the Novitus HDe printer by building its text commands and
 * passing each one to KomendaPosnet. It overrides non-fiscal lines, the quick status query, the
 * invoice header, lines and summary, and the VAT rate table. The status query works over the
 * serial port or over TCP depending on CzyPolaczenieEthernet, and it leaves its outcome in
 * BladWykonaniaRozkazu as well as returning it. Invoice commands are built from the shared
 * DaneParagonu: the header announces the line count, each line carries its 1-based index, and the
 * summary sends the document total.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.Data.Common;
using System.Threading;
using System.Collections.Generic;
using System.Net.Sockets;

namespace DrukarkaFiskalna
{
    public class DrukarkaNovitusHDe : DFPosnetThermal
    {
        /// <summary>
        /// True here, so returnable packaging is printed separately from the other lines.
        /// </summary>
        protected override bool CzyOsobnoDrukowacOpakowania
        {
            get
            {
                return true;
            }
        }

        public override string NazwaDrukarki()
        {
            return "Novitus HDe " + WersjaDrukarki;
        }

        protected override byte RodzajWydrukuNieFiskalnego
        {
            get
            {
                return (byte)200;
            }
        }

        protected override string KomendaKoncaRaportuNiefiskalnego
        {
            get
            {
                return base.KomendaKoncaRaportuNiefiskalnego;
            }
        }



        public override bool LinijkaNiefiskalna(string Tresc, byte RodzajWydruku, byte NumerLinijki)
        {

            // Blank text prints nothing but still counts as success, so empty lines do not abort a
            // report.
            if (Tresc.Trim().Length == 0)
            {
                return true;
            }

            // Example: RodzajWydruku 200, NumerLinijki 3 and text 'Total' give
            // '200;3;0;0;0;0;0$wTotal' followed by ENTER. The text first passes through
            // StringNieDluzszyNiz with a limit of 60.
            string Komenda = RodzajWydruku.ToString().Trim() + ";" + NumerLinijki.ToString().Trim() + ";0;0;0;0;0";
            Komenda += "$w" + StringNieDluzszyNiz(Tresc, 60) + Narzedzia.DaneStale.ENTER;

            return KomendaPosnet(Komenda, true);
        }

        protected override string KoniecKomendyPoczatkuWydrukuNiefiskalnego
        {
            get
            {
                return base.KoniecKomendyPoczatkuWydrukuNiefiskalnego;
            }
        }


        public override bool KopiaPamieci()
        {
            return base.KopiaPamieci();
        }

        public override bool OdczytajStatusSzybko()
        {
            // ZamknijPort records whether this call opened the serial port. Only a port opened
            // here is closed again, and a port that was already open stays open.
            bool ZamknijPort = false;
            if (!CzyPolaczenieEthernet)
            {
                if (PortRS == null)
                {
                    return false;
                }
                if (!PortRS.IsOpen)
                {
                    ZamknijPort = true;
                    try
                    {
                        PortRS.Open();
                    }
                    catch (Exception ex)
                    {
                        KomunikatBledu = ex.Message;
                        return false;
                    }
                }
            }

            // If the question cannot be sent, the port or TCP link is released the same way as
            // after a read. The method then returns false without changing BladWykonaniaRozkazu.
            if (!KomendaPosnet(Narzedzia.DaneStale.ESC + "P0#s" + Narzedzia.DaneStale.ESC + @"\", false))
            {
                KomunikatBledu = "Błąd wysyłki pytania o status #s";

                if (!CzyPolaczenieEthernet)
                {
                    if (ZamknijPort)
                    {
                        try
                        {
                            System.Threading.Thread.Sleep(200);
                            PortRS.Close();
                        }
                        catch (Exception ex)
                        {
                            KomunikatBledu += ex.Message;
                        }
                    }
                }
                else
                {
                    Rozlacz();
                }
                return false;
            }

            // A 50 ms pause separates the question from the read. TCP reads with 250 passed to
            // OdczytajOdpowiedzTCP, and serial reads with 6 passed to OdbierzRS.
            System.Threading.Thread.Sleep(50);

            byte[] Odp = CzyPolaczenieEthernet ? OdczytajOdpowiedzTCP(250) : OdbierzRS(6);
            string strOdp = System.Text.Encoding.UTF8.GetString(Odp);

            // The TCP link is always closed after the read, while the serial port is closed only
            // if this call opened it.
            if (CzyPolaczenieEthernet)
            {
                Rozlacz();
            }
            else if (ZamknijPort)
            {
                try
                {
                    System.Threading.Thread.Sleep(200);
                    PortRS.Close();
                }
                catch (Exception ex)
                {
                    KomunikatBledu += ex.Message;
                }
            }

            // The first five characters are dropped and the rest is split on ';' and '/'. With
            // more than three fields and a last field longer than three characters, the first
            // field becomes the error number. Example: a remainder '0;1;2;abcd' gives
            // BladWykonaniaRozkazu 0 and the method returns true. If the fields fail this check,
            // BladWykonaniaRozkazu keeps its earlier value and that value decides the result.
            if (strOdp.Length > 5)
            {
                strOdp = strOdp.Substring(5);
                string[] elementy = strOdp.Split(new char[] { ';', '/' });
                if (elementy.Length > 3
                    && elementy[elementy.Length - 1].Length > 3)
                {
                    try
                    {
                        BladWykonaniaRozkazu = Narzedzia.WalkaZNullami.Int2Int(elementy[0].Trim());
                    }
                    catch (Exception ex)
                    {
                        WyslijKomunikatBledu(ex.Message);
                        // An error field that cannot be converted is recorded as 255.
                        BladWykonaniaRozkazu = 255;
                    }
                }
            }
            else
            {
                // A reply of five characters or fewer is treated as no reply and recorded as 250.
                WyslijKomunikatBledu("Brak odpowiedzi na pytanie o status #s");
                BladWykonaniaRozkazu = 250;
            }

            // Any non-zero error number, including the 250 and 255 set above, gives false.
            if (BladWykonaniaRozkazu > 0)
            {
                return false;
            }

            return true;
        }

        protected override bool WydrukujNaglowekFaktury()
        {
            List<string> Dane = new List<string>();
            // The client name is word-wrapped into lines. A word is appended while the current
            // line plus the word stays below 44 characters; otherwise the current line is stored
            // and the word starts a new one. Example: words of 20 and 25 characters give ' ' plus
            // the first word, 21 characters. Then 21 + 25 = 46 is not below 44, so two lines are
            // stored. Each line that builds up from empty begins with a space.
            string LiniaNazwy = DaneParagonu.NazwaKlienta1 + " " + DaneParagonu.NazwaKlienta2 + " " + DaneParagonu.NazwaKlienta3;
            string[] Wyrazy = LiniaNazwy.Split(' ');
            string Sklejona = string.Empty;
            for (int i = 0; i < Wyrazy.Length; i++)
            {
                if ((Sklejona + Wyrazy[i]).Length < 44)
                {
                    Sklejona += " " + Wyrazy[i];
                }
                else
                {
                    Dane.Add(Sklejona);
                    Sklejona = Wyrazy[i];
                }
            }

            if (Sklejona.Length > 0)
            {
                Dane.Add(Sklejona);
            }


            // Street and then city are wrapped the same way, each starting a fresh line, so they
            // never share a line with the name or with each other.
            string LiniaAdresu = DaneParagonu.Ulica;
            Wyrazy = LiniaAdresu.Split(' ');
            Sklejona = string.Empty;
            for (int i = 0; i < Wyrazy.Length; i++)
            {
                if ((Sklejona + Wyrazy[i]).Length < 44)
                {
                    Sklejona += " " + Wyrazy[i];
                }
                else
                {
                    Dane.Add(Sklejona);
                    Sklejona = Wyrazy[i];
                }
            }

            if (Sklejona.Length > 0)
            {
                Dane.Add(Sklejona);
            }

            string LiniaMiejscowosci = DaneParagonu.Miasto;
            Wyrazy = LiniaMiejscowosci.Split(' ');
            Sklejona = string.Empty;
            for (int i = 0; i < Wyrazy.Length; i++)
            {
                if ((Sklejona + Wyrazy[i]).Length < 44)
                {
                    Sklejona += " " + Wyrazy[i];
                }
                else
                {
                    Dane.Add(Sklejona);
                    Sklejona = Wyrazy[i];
                }
            }

            if (Sklejona.Length > 0)
            {
                Dane.Add(Sklejona);
            }

            // More than five wrapped lines are discarded. Instead, all five fields are joined into
            // one string and cut into 44-character slices regardless of word boundaries, so 100
            // characters give slices of 44, 44 and 12.
            if (Dane.Count > 5)
            {
                Dane = new List<string>();
                string Linia = DaneParagonu.NazwaKlienta1.Trim() + " " + DaneParagonu.NazwaKlienta2.Trim() + " " + DaneParagonu.NazwaKlienta3.Trim() + " " + DaneParagonu.Ulica.Trim() + " " + DaneParagonu.Miasto.Trim();
                int Start = 0;
                int Koniec = 0;
                byte kBajtow = 44;
                while (Start < Linia.Length)
                {
                    if ((Linia.Length - Start) > kBajtow)
                    {
                        Koniec = kBajtow;
                    }
                    else
                    {
                        Koniec = Linia.Length - Start;
                    }
                    Dane.Add(Linia.Substring(Start, Koniec));
                    Start += Koniec;
                }
            }

            // At least three client lines are always sent, padded with empty strings.
            while (Dane.Count < 3)
            {
                Dane.Add(string.Empty);
            }


            string Komenda;
            // The header gives the invoice line count and the client line count. After '$h' comes
            // the invoice number, with backslashes changed to underscores and passed through
            // StringNieDluzszyNiz with 15.
            Komenda = DaneParagonu.Linijki.Count.ToString().Trim() + ";" + Dane.Count.ToString() + ";1;2;0;0;0;0;0;0;$h";
            Komenda += StringNieDluzszyNiz(DaneParagonu.NumerFaktury.Replace('\\', '_'), 15) + Narzedzia.DaneStale.ENTER;

            foreach (string dana in Dane)
            {
                Komenda += dana + Narzedzia.DaneStale.ENTER;
            }

            // The remaining fields follow in a fixed order, each ending with ENTER: NIP limited to
            // 20, issue date, payment form, an empty field, the operator limited to 16, and
            // finally '#9999'.
            Komenda += StringNieDluzszyNiz(DaneParagonu.NIP, 20) + Narzedzia.DaneStale.ENTER;
            Komenda += DaneParagonu.DataWystawienia.ToString() + Narzedzia.DaneStale.ENTER;
            Komenda += DaneParagonu.FormaPlatnosci.ToString() + Narzedzia.DaneStale.ENTER;
            Komenda += string.Empty + Narzedzia.DaneStale.ENTER;
            Komenda += StringNieDluzszyNiz(DaneParagonu.Operator, 16) + Narzedzia.DaneStale.ENTER;
            Komenda += "#9999" + Narzedzia.DaneStale.ENTER;

            return KomendaPosnet(Komenda, true);
        }

        protected override bool WydrukujLinijkeFaktury(int NumerLinijki)
        {
            RozkazDFLinijka Linijka;
            // An index past the end of Linijki is logged and fails without sending anything.
            if (DaneParagonu.Linijki.Count > NumerLinijki)
            {
                Linijka = DaneParagonu.Linijki[NumerLinijki];
            }
            else
            {
                ZapiszDoLogu("Brak linijki paragonu o numerze " + NumerLinijki.ToString());
                return false;
            }

            string Komenda = string.Empty;
            // The StawkaVAT result for the line's rate goes in front of the trimmed name, and the
            // whole is limited to 38 characters.
            string _Nazwa = StringNieDluzszyNiz(StawkaVAT(Linijka.StawkaVAT) + Linijka.NazwaTowaru.Trim(), 38);

            Komenda = (NumerLinijki + 1).ToString().Trim() + ";$l" + _Nazwa + Narzedzia.DaneStale.ENTER + KonwersjaDecimal(Linijka.Ilosc, 3) + Narzedzia.DaneStale.ENTER;
            Komenda += StawkaVAT(Linijka.StawkaVAT) + "/" + KonwersjaDecimal(Linijka.CenaBrutto) + "/" + KonwersjaDecimal(Linijka.Wartosc) + "/";


            if (!KomendaPosnet(Komenda, true))
            {
                return false;
            }

            return true;
        }

        protected override bool WydrukujPodsumowanieFaktury()
        {
            decimal Suma = SumaDokumentu();
            // The summary sends the SumaDokumentu total twice, with 'ZAPLACONO' as the payment
            // text and 0 as the last field.
            string Komenda = "1;0;0;0;0;1;1;1;1;$e01" + Narzedzia.DaneStale.ENTER + "ZAPLACONO" + Narzedzia.DaneStale.ENTER + Narzedzia.DaneStale.ENTER + Narzedzia.DaneStale.ENTER + KonwersjaDecimal(Suma) + "/" + KonwersjaDecimal(Suma) + "/0/";

            if (!KomendaPosnet(Komenda, true))
            {
                return false;
            }

            return true;
        }


        protected override bool WyslanieStawekVAT()
        {
            // All seven rate slots start at 101, so any slot that is not configured is sent as
            // 101. Each configured rate fills slot VAT_Nr - 1, and an exempt rate is sent as 100.
            // Numbers outside 1 to 7 are ignored. Example: rate number 2 at 8 percent sets slot 1
            // to 8.
            decimal[] Stawki = new decimal[7];
            int i = 0;
            decimal _Stawka = 0;

            bool CzyZwolniona = false;


            for (int x = 0; x < Stawki.Length; x++)
            {
                Stawki[x] = 101;
            }

            foreach (OpisStawkiVAT stawkaVAT in StawkiVAT)
            {
                i = stawkaVAT.VAT_Nr - 1;
                _Stawka = stawkaVAT.VAT_Procent;

                CzyZwolniona = stawkaVAT.VAT_CzyZwolniona;
                if (CzyZwolniona)
                {
                    _Stawka = 100;
                }

                if (i >= 0 && i < Stawki.Length)
                {
                    Stawki[i] = _Stawka;
                }
            }

            // The command is '7$p' followed by all seven converted values, each ending with '/'.
            string Komenda = "7$p";

            for (int x = 0; x < Stawki.Length; x++)
            {
                Komenda += (KonwersjaDecimal(Stawki[x]) + "/");
            }

            return KomendaPosnet(Komenda, true);
        }
    }
}
