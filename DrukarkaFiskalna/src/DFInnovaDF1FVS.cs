/*
 * Drives an invoice-capable fiscal printer over the serial port, building on the DFPosnetThermal
 * base. It overrides the invoice header, line and summary commands, VAT rate programming and a
 * quick status query, all framed as text commands. It also keeps a cache of the printer's goods
 * database: OdczytajInformacje fills it once, and SprawdzBazeTowarowa reads it before a sale to
 * decide whether a goods name needs a rate prefix, sometimes adding the expected rate to a cached
 * entry. The query methods open the port themselves if it is closed and close it again afterwards.
 */
using Narzedzia;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Threading;

namespace DrukarkaFiskalna
{
    public class DFInnovaDF1FVS : DFPosnetThermal
    {
        /// <summary>
        /// Keyed by the trimmed, upper-cased goods name. It is filled only while empty, and
        /// SprawdzBazeTowarowa changes its elements in place by appending rates.
        /// </summary>
        protected SortedList<string, ElementBazyInnovaDF1> BazaTowarowa = new SortedList<string, ElementBazyInnovaDF1>();
        /// <summary>
        /// The non-fiscal print type is put between fixed fields, so type 5 gives "1;5;0 $w".
        /// </summary>
        protected override string KomendaKoncaRaportuNiefiskalnego { get { return "1;" + RodzajWydrukuNieFiskalnego.ToString().Trim() + ";0 $w"; } }
        public override string NazwaDrukarki() { return "INNOVA DF-1 FV"; }
        public override string OdczytajInformacje()
        {
            string Wynik = base.OdczytajInformacje();
            // A filled cache stops any new database query, so the printer is asked only until one
            // answer yields at least one entry; an empty answer leaves the cache empty and the
            // next call asks again.
            if (BazaTowarowa.Count > 0) return Wynik;
            bool IsOpenTimeAddon = false;
            // The port is closed again afterwards only when it was opened here, so a connection
            // held open by the caller stays open.
            if (!PortRS.IsOpen)
            {
                IsOpenTimeAddon = true;
                try { PortRS.Open(); }
                catch (Exception e) { KomunikatBledu = e.Message; return Wynik; }
            }
            if (!WyslijRS(DaneStale.ESC + "P0&c" + DaneStale.ESC + "\\"))
            {
                KomunikatBledu = "Błąd wysyłki pytania o bazę towarową &c";
                if (IsOpenTimeAddon)
                    try { Thread.Sleep(200); PortRS.Close(); }
                    catch (Exception e) { KomunikatBledu += e.Message; }
                return Wynik;
            }
            // The short pause gives the printer time to start answering before the read.
            Thread.Sleep(50);
            string Odpowiedz = Kodowanie.ZMazovii(OdbierzRS(0));
            if (IsOpenTimeAddon)
                try { Thread.Sleep(200); PortRS.Close(); }
                catch (Exception e) { KomunikatBledu += e.Message; }
            // The old cache is cleared only once an answer has been read, so a failed send keeps
            // the earlier entries.
            BazaTowarowa.Clear();
            ElementBazyInnovaDF1 Element = new ElementBazyInnovaDF1();
            if (Odpowiedz.Length > 0)
            {
                string[] Linie = Odpowiedz.Split(DaneStale.ENTER), LinieElement = new string[] { };
                if (Linie.Length > 0)
                {
                    for (int i = 0; i < Linie.Length; i++)
                    {
                        Element = new ElementBazyInnovaDF1();
                        // Each line holds tab-separated fields: name, a lock marker, then up to
                        // ten VAT rates in slots 0 to 9; lines with fewer than two fields are
                        // skipped.
                        LinieElement = Linie[i].Split(DaneStale.TAB);
                        if (LinieElement.Length > 1)
                        {
                            Element.Nazwa = LinieElement[0].Replace('\n', ' ').Trim().ToUpper();
                            // Only the marker "Z", in either case, marks the goods as locked,
                            // which SprawdzBazeTowarowa treats as always needing a prefix.
                            if (LinieElement.Length > 1) Element.CzyZablokowany = LinieElement[1].Trim().ToUpper() == "Z";
                            if (LinieElement.Length > 2) Element.StawkiVAT[0] = OdczytajStawkeInnowa(LinieElement[2]);
                            if (LinieElement.Length > 3) Element.StawkiVAT[1] = OdczytajStawkeInnowa(LinieElement[3]);
                            if (LinieElement.Length > 4) Element.StawkiVAT[2] = OdczytajStawkeInnowa(LinieElement[4]);
                            if (LinieElement.Length > 5) Element.StawkiVAT[3] = OdczytajStawkeInnowa(LinieElement[5]);
                            if (LinieElement.Length > 6) Element.StawkiVAT[4] = OdczytajStawkeInnowa(LinieElement[6]);
                            if (LinieElement.Length > 7) Element.StawkiVAT[5] = OdczytajStawkeInnowa(LinieElement[7]);
                            if (LinieElement.Length > 8) Element.StawkiVAT[6] = OdczytajStawkeInnowa(LinieElement[8]);
                            if (LinieElement.Length > 9) Element.StawkiVAT[7] = OdczytajStawkeInnowa(LinieElement[9]);
                            if (LinieElement.Length > 10) Element.StawkiVAT[8] = OdczytajStawkeInnowa(LinieElement[10]);
                            if (LinieElement.Length > 11) Element.StawkiVAT[9] = OdczytajStawkeInnowa(LinieElement[11]);
                            // Two printer lines with the same normalised name keep the later
                            // line's element in the cache.
                            if (Element.Nazwa.Trim().Length > 0) BazaTowarowa[Element.Nazwa] = Element;
                        }
                    }
                }
            }
            return Wynik;
        }
        /// <summary>
        /// Turns '.' into ',' before parsing, and returns -1 when the text cannot be parsed.
        /// Because -1 is not below -100, SprawdzBazeTowarowa counts it as a real rate, not an empty
        /// slot.
        /// </summary>
        private decimal OdczytajStawkeInnowa(string Stawka)
        {
            decimal Wynik = -1;
            if (decimal.TryParse(Stawka.Replace('.', ','), out Wynik)) return Wynik;
            else return -1;
        }
        public override bool OdczytajStatusSzybko()
        {
            if (PortRS == null) return false;
            bool IsOpenTimeAddon = false;
            if (!PortRS.IsOpen)
            {
                IsOpenTimeAddon = true;
                try { PortRS.Open(); }
                catch (Exception e) { KomunikatBledu = e.Message; return false; }
            }
            if (!WyslijRS(DaneStale.ESC + "P0#n" + DaneStale.ESC + "\\"))
            {
                KomunikatBledu = "Błąd wysyłki pytania o status #n";
                if (IsOpenTimeAddon)
                    try { Thread.Sleep(200); PortRS.Close(); }
                    catch (Exception e) { KomunikatBledu += e.Message; }
                return false;
            }
            Thread.Sleep(50);
            // The answer is decoded as UTF-8; at most six bytes are requested here.
            string Odpowiedz = System.Text.Encoding.UTF8.GetString(OdbierzRS(6));
            if (IsOpenTimeAddon)
                try { Thread.Sleep(200); PortRS.Close(); }
                catch (Exception e) { KomunikatBledu += e.Message; }
            string[] Linie;
            if (Odpowiedz.Length > 5)
            {
                // Everything after the first five characters, up to the next ESC, is read as the
                // error number; for example "abcde0" followed by ESC gives 0, which means success.
                Odpowiedz = Odpowiedz.Substring(5);
                Linie = Odpowiedz.Split(DaneStale.ESC);
                if (Linie.Length > 0)
                {
                    try { BladWykonaniaRozkazu = Convert.ToInt32(Linie[0]); }
                    catch (Exception e) { BladWykonaniaRozkazu = 250; KomunikatBledu = e.Message + " Przy konwersji komunikatu błędu z komendy #n"; }
                }
                else
                {
                    KomunikatBledu = "Brak odpowiedzi na pytanie o status #n";
                    BladWykonaniaRozkazu = 250;
                }
            }
            else
            {
                KomunikatBledu = "Brak odpowiedzi na pytanie o status #n";
                BladWykonaniaRozkazu = 250;
            }
            // Any non-zero number replaces the earlier message with the error number, which also
            // hides the parse message set above.
            if (BladWykonaniaRozkazu > 0)
            {
                KomunikatBledu = "Odczytany numer błędu " + BladWykonaniaRozkazu.ToString().Trim();
                return false;
            }
            return true;
        }
        protected override bool WydrukujNaglowekFaktury()
        {
            // Only digits and '-' survive, and the result is padded with '-' to 13 characters:
            // "1234567890" becomes "1234567890---", and "123_456_78_90" becomes "123-456-78-90".
            string PoleNip = DaneParagonu.NIP.Trim().Replace('_', '-');
            string Wynik = "0;0;1;0;0;0;0 $h";
            // The number is cut to 15 characters first and then stripped of every non-numeric
            // character, so "A/15/7" is sent as "157".
            string PoleNumerFaktury = StringNieDluzszyNiz(DaneParagonu.NumerFaktury.Replace('\\', '_'), 15).Trim();
            int IndeksZnaku = 0;
            while (IndeksZnaku < PoleNumerFaktury.Length)
            {
                if (!lzstring.IsNumeric(PoleNumerFaktury[IndeksZnaku]))
                    PoleNumerFaktury = PoleNumerFaktury.Remove(IndeksZnaku, 1).Trim();
                else
                    IndeksZnaku++;
            }
            IndeksZnaku = 0;
            while (IndeksZnaku < PoleNip.Length)
            {
                if (!lzstring.IsNumeric(PoleNip[IndeksZnaku]) && PoleNip[IndeksZnaku] != '-')
                    PoleNip = PoleNip.Remove(IndeksZnaku, 1).Trim();
                else
                    IndeksZnaku++;
            }
            PoleNip = PoleNip.PadRight(13, '-');
            // The header goes out as the fixed "$h" prefix followed by one ENTER-terminated line
            // each for the number, name, street, city and tax number.
            Wynik += PoleNumerFaktury.Trim() + DaneStale.ENTER;
            Wynik += StringNieDluzszyNiz(DaneParagonu.NazwaKlienta1, 45) + DaneStale.ENTER;
            Wynik += StringNieDluzszyNiz(DaneParagonu.Ulica, 45) + DaneStale.ENTER;
            Wynik += StringNieDluzszyNiz(DaneParagonu.Miasto, 45) + DaneStale.ENTER;
            Wynik += StringNieDluzszyNiz(PoleNip, 13) + DaneStale.ENTER;
            return KomendaPosnet(Wynik, true);
        }
        protected override bool WydrukujLinijkeFaktury(int NumerLinijki)
        {
            // NumerLinijki is zero-based, so at most 71 lines (indexes 0 to 70) reach the printer.
            if (NumerLinijki > 70)
            {
                ZapiszDoLogu("Zbyt długa faktura VAT");
                KomunikatBledu = "Faktura vat ma zbyt dużo pozycji";
                return false;
            }
            RozkazDFLinijka Linijka;
            if (DaneParagonu.Linijki.Count > NumerLinijki)
            {
                Linijka = DaneParagonu.Linijki[NumerLinijki];
            }
            else
            {
                ZapiszDoLogu("Brak linijki faktury o numerze " + NumerLinijki.ToString());
                return false;
            }
            string Wynik = string.Empty;
            string NazwaTowaru = StringNieDluzszyNiz(Linijka.NazwaTowaru.Trim(), 38);
            // The printer numbers lines from 1, so index 0 is sent as "1$l". The name is cut to 38
            // characters, the quantity goes on its own line, and then come rate, gross price and
            // value, each closed with '/'.
            Wynik = (NumerLinijki + 1).ToString().Trim() + "$l" + NazwaTowaru + DaneStale.ENTER;
            Wynik += SqlKonw.Dec(Linijka.Ilosc) + DaneStale.ENTER;
            Wynik += StawkaVAT(Linijka.StawkaVAT) + "/" + SqlKonw.Dec(Linijka.CenaBrutto) + "/";
            Wynik += SqlKonw.Dec(Linijka.Wartosc) + "/";
            return KomendaPosnet(Wynik, true);
        }
        protected override bool WydrukujPodsumowanieFaktury()
        {
            decimal Suma = SumaDokumentu();
            // The document total comes from SumaDokumentu over the collected lines, sent after the
            // fixed "$e999" closing fields.
            string Komenda = "1;0 $e999" + DaneStale.ENTER + "0/" + SqlKonw.Dec(Suma) + "/";
            if (!KomendaPosnet(Komenda, true)) return false;
            // A successfully sent summary still fails if the status query then reports an error
            // number.
            return OdczytajStatusSzybko();
        }
        protected override bool WyslanieStawekVAT()
        {
            decimal[] StawkiDrukarki = new decimal[7];
            int IndexWDrukarce = 0;
            decimal StawkaWDrukarce = 0;
            bool CzyZwolniony = false;
            // 101 marks a slot that no configured rate fills, and 100 marks an exempt rate, so
            // these two values can be told apart from real percentages.
            for (int i = 0; i < StawkiDrukarki.Length; i++) StawkiDrukarki[i] = 101;
            foreach (OpisStawkiVAT Pozycja in StawkiVAT)
            {
                IndexWDrukarce = Pozycja.VAT_Nr - 1;
                StawkaWDrukarce = Pozycja.VAT_Procent;
                CzyZwolniony = Pozycja.VAT_CzyZwolniona;
                if (CzyZwolniony) StawkaWDrukarce = 100;
                // VAT_Nr 1 to 7 maps to slots 0 to 6; other numbers are ignored, and a later entry
                // with the same number replaces an earlier one.
                if ((IndexWDrukarce >= 0) && (IndexWDrukarce < StawkiDrukarki.Length))
                    StawkiDrukarki[IndexWDrukarce] = StawkaWDrukarce;
            }
            string Rozkaz = "7;";
            for (byte i = 0; i < 7; i++)
            {
                if (i < StawkiDrukarki.Length)
                {
                    // Each slot gets one flag: 1 for unused, 2 for exempt, 0 for a percentage.
                    // With 23 in slot 0, 8 in slot 1 and slot 6 exempt, the flags read
                    // "7;0;0;1;1;1;1;2;".
                    if (StawkiDrukarki[i] > 100) Rozkaz += "1;";
                    else if (StawkiDrukarki[i] == 100) Rozkaz += "2;";
                    else Rozkaz += "0;";
                }
                else
                    Rozkaz += "1;";
            }
            Rozkaz += "$p ";
            for (byte i = 0; i < StawkiDrukarki.Length; i++)
            {
                // In the values part only real percentages are sent; unused and exempt slots both
                // send "0/".
                if (StawkiDrukarki[i] < 100)
                    Rozkaz = Rozkaz + KonwersjaDecimal(StawkiDrukarki[i]) + "/";
                else
                    Rozkaz += "0/";
            }
            return KomendaPosnet(Rozkaz, true);
        }
        protected override string SprawdzBazeTowarowa(string Nazwa, byte Stawka)
        {
            decimal StawkaOczekiwana = WartoscStawki(Stawka);
            ElementBazyInnovaDF1 Element = null;
            // A name missing from the cache is returned unchanged, as is any name when the cache
            // was never filled.
            if (!BazaTowarowa.TryGetValue(Nazwa.Trim().ToUpper(), out Element)) return Nazwa;
            // A locked entry always gets the short form of the expected rate in front of its name.
            if (Element.CzyZablokowany)
                return Decimal2StringKrotko(StawkaOczekiwana) + Nazwa;
            // Tracks the order of the stored rates: 0 for no change yet, 1 for only rises, 2 for
            // only falls, 3 for a rise followed by falls, and 9 for a fall followed by a rise,
            // which stops the scan.
            byte CzyKolejnoscDobra = 0;
            decimal OstatniaStawka = -1;
            for (byte i = 0; i < 10; i++)
            {
                // A value below -100 marks the first empty slot and ends the stored rates.
                if (Element.StawkiVAT[i] < -100) break;
                OstatniaStawka = Element.StawkiVAT[i];
                if (i > 0)
                {
                    if (Element.StawkiVAT[i] > Element.StawkiVAT[i - 1])
                        switch (CzyKolejnoscDobra)
                        {
                            case 0: case 1: CzyKolejnoscDobra = 1; break;
                            case 2: case 3: CzyKolejnoscDobra = 9; break;
                        }
                    if (Element.StawkiVAT[i] < Element.StawkiVAT[i - 1])
                        switch (CzyKolejnoscDobra)
                        {
                            case 0: case 2: CzyKolejnoscDobra = 2; break;
                            case 1: CzyKolejnoscDobra = 3; break;
                        }
                    if (CzyKolejnoscDobra == 9) break;
                }
            }
            if (CzyKolejnoscDobra == 9) return Decimal2StringKrotko(StawkaOczekiwana) + Nazwa;
            // If the newest stored rate differs from the expected one and the rates have ever
            // fallen, the name gets a prefix. Otherwise the expected rate goes into the first
            // empty slot and the name is returned unchanged. For example, with rates 5, 8, 23 and
            // expected 8, the 8 is stored in slot 3; a later call expecting 23 then sees state 3
            // and prefixes.
            if (OstatniaStawka != StawkaOczekiwana)
            {
                if ((CzyKolejnoscDobra == 2) || (CzyKolejnoscDobra == 3))
                    return Decimal2StringKrotko(StawkaOczekiwana) + Nazwa;
                // When all ten slots are filled, nothing is stored and the name is still returned
                // unchanged.
                for (byte i = 0; i < Element.StawkiVAT.Length; i++)
                    if (Element.StawkiVAT[i] < -100)
                    {
                        Element.StawkiVAT[i] = StawkaOczekiwana;
                        break;
                    }
            }
            return Nazwa;
        }
    }
}
