/*
 * Drives a fiscal printer over a serial port or TCP by overriding the base thermal printer class
 * with its own command strings. It covers the VAT rate table, the end of a non-fiscal report, a
 * card payment confirmation printout and the receipt summary. Each builder assembles
 * semicolon-separated parameters, a '$' command code and a body of ENTER-separated text or
 * '/'-terminated amounts, then passes it to KomendaPosnet. OdczytajStatusSzybko runs a DLE then
 * ENQ handshake and is also called right after the receipt summary is sent. Methods that may open
 * the serial port themselves record that in a local flag that steers closing on their exit paths,
 * while TCP links are dropped with Rozlacz.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Narzedzia;
using System.IO.Ports;
using System.Threading;

namespace DrukarkaFiskalna
{
    public class DFEMARPrinto : DFPosnetThermal
    {
        public override String NazwaDrukarki() { return "EMAR Printo"; }
//9.40.91 poszła w jej wersji w produkcji
        protected override String KomendaKoncaRaportuNiefiskalnego
        {
            get
            {
                // Parameters are 1, the current RodzajWydrukuNieFiskalnego value trimmed, then 0,
                // followed by a $w body that prints a single dashed separator line ended by ENTER.
                return "1;" + this.RodzajWydrukuNieFiskalnego.ToString().Trim() + ";0;" +
                    "1$w ----------- ----------" + DaneStale.ENTER ;
            }
        }

        /// <summary>
        /// Fixed at true for this printer and for every subclass here that does not override it
        /// again.
        /// </summary>
        protected override bool CzyMozliwaObslugaSamychOpakowan
        {
            get { return true; }
        }

 
        /// <summary>
        /// Builds one command for seven rate slots: first a flag per slot after "7;", then after
        /// "$p " the rate values, each followed by '/'. Example: VAT_Nr 1 at 23, VAT_Nr 2 at 8 and
        /// VAT_Nr 7 exempt gives flags 7;1;1;0;0;0;0;2, then values 23 and 8 and five zeros, each
        /// formatted by KonwersjaDecimal.
        /// </summary>
        protected override bool WyslanieStawekVAT()
        {
            Decimal[] stawki = new Decimal[7];
            int stawkaNr = 0;
            Decimal stawkaProc = 0;
            bool zwolniona = false;

            for (int x = 0; x < stawki.Length; x++)
            {
                // 101 marks a slot that no rate filled, kept apart from 100, which marks an exempt
                // rate.
                stawki[x] = 101;
            }


            foreach (OpisStawkiVAT stawka  in this.StawkiVAT)
            {
                stawkaNr = stawka.VAT_Nr - 1;
                stawkaProc = stawka.VAT_Procent;
                zwolniona = stawka.VAT_CzyZwolniona;
                // An exempt rate is encoded as 100 whatever percent it carries.
                if (zwolniona) stawkaProc = 100;

                // VAT_Nr outside 1..7 is ignored; if two rates share a number, the later one in
                // StawkiVAT wins.
                if (stawkaNr >= 0 && stawkaNr < stawki.Length)
                    stawki[stawkaNr] = stawkaProc;
            }

            DateTime dataInPL = DateTime.Today;
            String komenda = "7;";
            for (int i = 0; i < stawki.Length; i++)
            {
                if (i > 0)
                {
                    komenda = komenda + ";";
                }
                // Flag 1 is a real rate below 100, 2 is an exempt slot (exactly 100), 0 is an
                // unused slot (101).
                if (stawki[i] < 100)
                {
                    komenda = komenda + "1";
                }
                else
                {
                    if (stawki[i] == 100)
                    {
                        komenda = komenda + "2";
                    }
                    else
                    {
                        komenda = komenda + "0";
                    }
                    // Exempt and unused slots are zeroed so that the value list below sends 0 for
                    // them, not 100 or 101.
                    stawki[i] = 0;
                }
            }
            komenda += "$p ";
            for (int i = 0; i < stawki.Length; i++)
            {
                komenda = komenda + KonwersjaDecimal(stawki[i]) + "/";
            }
            return KomendaPosnet(komenda , true);
        }

        /// <summary>
        /// Returns true when the printer answers both probes acceptably. DLE must get a reply whose
        /// first byte is 116. ENQ must get a status byte with bit value 4 set, or else a follow-up
        /// error query must yield error number 0. Every failure sets or appends to KomunikatBledu
        /// and returns false.
        /// </summary>
        public override bool OdczytajStatusSzybko()
        {
            bool zmuszoneOtwarcie = false;
            // Only the serial port is opened here; a TCP connection is handled by the send and
            // read helpers.
            if (!CzyPolaczenieEthernet && !PortRS.IsOpen)
            {
                zmuszoneOtwarcie = true;
                try
                {
                    PortRS.Open();
                }
                catch (Exception ex)
                {
                    // Overwrites any earlier message, unlike the later failure paths that append
                    // to it.
                    this.KomunikatBledu = ex.Message;
                    return false;
                }
            }

            Byte[] pytanie = new Byte[1];
            Byte[] odpowiedz = new Byte[0];

            // Wysyla pytanie o gotowoœæ (DLE)
            pytanie[0] = 16;
            // If the DLE byte cannot be sent, the serial port is closed here without checking
            // whether this method opened it.
            if (! KomendaPosnet(pytanie))
            {
                if (CzyPolaczenieEthernet)
                    Rozlacz();
                else
                {
                    try
                    {
                        Thread.Sleep(200);
                        PortRS.Close();
                    }
                    catch (Exception ex)
                    { this.KomunikatBledu += ex.Message; }
                }
                return false;
            }

            // Czeka na odpowiedŸ
            if (CzyPolaczenieEthernet)
                odpowiedz = this.OdczytajOdpowiedzTCP(250);
            else
                odpowiedz = this.OdbierzRS(0);
            // An empty buffer counts as no answer from the printer.
            if (odpowiedz.Length == 0)
            {
                this.KomunikatBledu = "Brak odpowiedzi na pytanie DLE";
                if (!CzyPolaczenieEthernet)
                {
                    try
                    {
                        Thread.Sleep(200);
                        PortRS.Close();
                    }
                    catch (Exception ex)
                    { this.KomunikatBledu += ex.Message; }
                }
                return false;
            }

            // Sprawdza, czy odpowiedŸ jest poprawna
            if (odpowiedz[0] != 116)
            {
                this.KomunikatBledu = "odpowiedź na pytanie DLE równa " + odpowiedz[0].ToString();
                if (!CzyPolaczenieEthernet)
                {
                    try
                    {
                        PortRS.Close();
                    }
                    catch (Exception ex)
                    { this.KomunikatBledu += ex.Message; }
                }
                else
                {
                    Rozlacz();
                }
                return false;
            }

            // Podtrzymuje (ENQ) - 0x05	005	Identyfikacja	<ENQ>
            pytanie[0] = 5;
            if (!KomendaPosnet(pytanie))
            {
                this.KomunikatBledu = "Błąd wysyłki pytanie ENQ";
                if (CzyPolaczenieEthernet) Rozlacz();
                else if (zmuszoneOtwarcie)
                {
                    try
                    {
                        Thread.Sleep(200);
                        PortRS.Close();
                    }
                    catch (Exception ex)
                    { this.KomunikatBledu += ex.Message; }
                }
                return false;
            }

            // Czeka na odpowiedŸ
            Thread.Sleep(300);
            // The ENQ reply is polled up to 10 times with a 300 ms pause after each empty read.
            // Together with the first 300 ms pause, that is roughly 3.3 s of sleeping before
            // giving up, plus the time each read takes.
            int licznik = 10;
            odpowiedz = new byte[0];
            while (licznik > 0 && odpowiedz.Length == 0)
            {
                if (CzyPolaczenieEthernet)
                    odpowiedz = this.OdczytajOdpowiedzTCP(250);
                else
                    odpowiedz = this.OdbierzRS(0);

                if (odpowiedz.Length == 0) //wer 1.09
                {
                    Thread.Sleep(300);
                    licznik--;
                }
            }

            if (odpowiedz.Length == 0)
            {
                this.KomunikatBledu = "Brak odpowiedzi na pytanie ENQ";
                if (CzyPolaczenieEthernet) Rozlacz();
                else if (zmuszoneOtwarcie)
                {
                    try
                    {
                        Thread.Sleep(200);
                        PortRS.Close();
                    }
                    catch (Exception ex)
                    { this.KomunikatBledu += ex.Message; }
                }
                return false;
            }
            // Sprawdza, czy odpowiedŸ jest poprawna
            Byte statusOperacji = odpowiedz[0];


            // A clear bit 4 does not fail at once: the printer is asked for its error number, and
            // only a nonzero or unreadable number makes the result false.
            if ((statusOperacji & 4) != 4)
            {
                this.KomunikatBledu += "Odpowiedź na ENQ " + statusOperacji.ToString() + DaneStale.ENTER;
                // The query is framed between two ESC characters and sent as text; its reply is
                // decoded as UTF-8 below.
                if (!KomendaPosnet(DaneStale.ESC + "P0#s" + DaneStale.ESC + "\\",false))
                {
                    if (CzyPolaczenieEthernet) Rozlacz();
                    else if (zmuszoneOtwarcie)
                    {
                        try
                        {
                            PortRS.Close();
                        }
                        catch (Exception ex)
                        { this.KomunikatBledu += ex.Message; }
                    }
                    return false;
                }
                Thread.Sleep(50);
                var odpowiedzRaw = (CzyPolaczenieEthernet ? this.OdczytajOdpowiedzTCP(250) : this.OdbierzRS(0));
                String odpowiedzStr = System.Text.UTF8Encoding.UTF8.GetString(odpowiedzRaw);
                // The first five characters are skipped and the rest is split on ';' and '/'. The
                // error number is the first field, and it is taken only if there are more than 10
                // fields and the last one is longer than 3 characters. Otherwise
                // BladWykonaniaRozkazu keeps whatever value it had before.
                if (odpowiedzStr.Length > 5)
                {
                    odpowiedzStr = odpowiedzStr.Substring(5);
                    String[] tabOdp = odpowiedzStr.Split(new char[] {';', '/'});
                    if ((tabOdp.Length > 10) && (tabOdp[tabOdp.Length - 1].Length > 3))
                    {
                        try
                        {
                            this.BladWykonaniaRozkazu = WalkaZNullami.Int2Int(tabOdp[0].Trim());
                        }
                        catch (Exception ex)
                        {
                            this.WyslijKomunikatBledu(ex.Message);
                            // 255 marks an error field that could not be converted.
                            BladWykonaniaRozkazu = 255;
                        }
                    }
                }
                else
                {
                    // 250 marks a reply of five characters or fewer.
                    BladWykonaniaRozkazu = 250;
                }
                // Appended even when the error number turns out to be 0 and the method returns
                // true, so the caller still sees this text.
                this.KomunikatBledu += " Odpowiedź na pytanie ENQ oznacza błąd." +
                    "Odczytany numer błędu " + BladWykonaniaRozkazu.ToString();
                if (CzyPolaczenieEthernet)
                    Rozlacz();
                else if (zmuszoneOtwarcie)
                {
                    try
                    {
                        Thread.Sleep(200);
                        PortRS.Close();
                    }
                    catch (Exception ex)
                    { this.KomunikatBledu += ex.Message; }
                }
                if (BladWykonaniaRozkazu != 0)
                {
                    return false;
                }
                else
                {
                    //jeœli jest b³¹d ENQ to jest ok
                    //dodane 02.03.2013
                    //ENQ w przypadku EMAR TEMPO zwraca co druga operacje 000030253
                    //w zwi¹zku z czym wyœwietla siê du¿o b³êdów
                    return true;
                }

            }
            else
            {
                if (CzyPolaczenieEthernet)
                    Rozlacz();
                else if (zmuszoneOtwarcie)
                {
                    // On the success path a failure to close the port turns the result into false.
                    try
                    {
                        Thread.Sleep(200);
                        PortRS.Close();
                    }
                    catch (Exception ex)
                    { this.KomunikatBledu += ex.Message; return false; }
                }
            }

            return true;
        }


        /// <summary>
        /// Sends a card payment confirmation as a list of 22;n commands that the printer fills in.
        /// When the authorisation code is longer than two characters, two copies are printed. The
        /// second copy repeats every field line and differs only in its closing 22;30 instead of
        /// 22;29. Both lists end with a 1;22;0;0 command carrying STA_Nr.
        /// </summary>
        protected override bool WydrukPotwierdzeniaKK(bool CzyOryginal)
        {
            bool zmuszoneOtwarcie = false;

            if (!CzyPolaczenieEthernet && ! PortRS.IsOpen)
            {
                zmuszoneOtwarcie = true;
                try
                {
                    PortRS.Open();
                }
                catch (Exception ex)
                {
                    this.KomunikatBledu = ex.Message;
                    return false;
                }
            }

            List<String> komendyrozkazu = new List<string>();
            List<String> wydrukPotwierdzeniaKK2 = new List<string>();

            // The opening variant is 4 when there is no authorisation code, 0 for a positive card
            // amount, and 3 otherwise. A one- or two-character code still picks 0 or 3 here but
            // takes the single-copy branch below.
            if ((this.DaneParagonu.KodAutoryzacji.Trim().Length == 0))
                komendyrozkazu.Add("0;22;4 $w");
            else if (this.DaneParagonu.KwotaNaKarcie > 0)
                komendyrozkazu.Add("0;22;0 $w");
            else
                komendyrozkazu.Add("0;22;3 $w");

            // Value 2 means two copies; it drops to 1 when the authorisation code is two
            // characters or shorter.
            Int32 liczbaWKomendzie = 2; //ile komend dlaegsoambulans albo zwyklyparagon

            komendyrozkazu.Add("22;0; $w" + Narzedzia.Parametry.SSP_Nr.ToString() + 
                DaneStale.ENTER + "001" + DaneStale.ENTER);

            komendyrozkazu.Add("22;1; $w" + this.DaneParagonu.NumerRachunku  +
                DaneStale.ENTER);

            komendyrozkazu.Add("22;2; $w" + this.DaneParagonu.NrTransakcji +
                DaneStale.ENTER);

            komendyrozkazu.Add("22;4; $w" + 
                this.DaneParagonu.TID + DaneStale.ENTER + 
                this.DaneParagonu.MID + DaneStale.ENTER);

            komendyrozkazu.Add("22;8; $w" + this.DaneParagonu.NazwaKartyKredytowej.Trim() + DaneStale.ENTER);
            // Prints NazwaKlienta1 whole, then NazwaKlienta2 limited to 2 by StringNieDluzszyNiz.
            // When NazwaKlienta2 is longer than 3 characters, its text from index 3 on follows,
            // again limited to 2, so the character at index 2 is never printed.
            komendyrozkazu.Add("22;9; $w" + this.DaneParagonu.NazwaKlienta1 + DaneStale.ENTER + 
                StringNieDluzszyNiz(this.DaneParagonu.NazwaKlienta2, 2) +
                DaneStale.ENTER +
                (this.DaneParagonu.NazwaKlienta2.Length > 3 ?
                    StringNieDluzszyNiz(this.DaneParagonu.NazwaKlienta2.Substring(3), 2) : "") +
                    DaneStale.ENTER);


            if ((this.DaneParagonu.KodAutoryzacji.Trim().Length > 2))
            {
                if (this.DaneParagonu.KwotaNaKarcie > 0)
                    komendyrozkazu.Add("22;10; $w" + SqlKonw.Dec(this.DaneParagonu.KwotaNaKarcie).PadRight(22, ' ') + DaneStale.ENTER);
                else
                    komendyrozkazu.Add("22;11; $w" + SqlKonw.Dec(-this.DaneParagonu.KwotaNaKarcie).PadRight(22, ' ') + DaneStale.ENTER);

                komendyrozkazu.Add("22;17;$w" + this.DaneParagonu.KodAutoryzacji + DaneStale.ENTER);

                if (this.DaneParagonu.KwotaNaKarcie > 0)
                    komendyrozkazu.Add("22;21;$w" + DaneStale.ENTER);
                else
                    komendyrozkazu.Add("22;22;$w" + DaneStale.ENTER);
                // The PIN line is chosen when SposobAutoryzacjiTransakcji contains "PIN";
                // otherwise the signature field 25 is added.
                if(this.DaneParagonu.SposobAutoryzacjiTransakcji.Contains("PIN"))
                    komendyrozkazu.Add("22;24;$w" + DaneStale.ENTER);
                else
                {
                    komendyrozkazu.Add("22;25;$w" + DaneStale.ENTER);
                    komendyrozkazu.Add("22;25;$w" + DaneStale.ENTER);
                    //wer 1.09
                }
            }
            else
            {
                // Without a usable authorisation code only one copy is printed, carrying just the
                // amount line.
                liczbaWKomendzie = 1;

                //wer 1.14.1
                if (this.DaneParagonu.KwotaNaKarcie > 0)
                    komendyrozkazu.Add("22;10; $w" + SqlKonw.Dec(this.DaneParagonu.KwotaNaKarcie).PadRight(22, ' ') + DaneStale.ENTER);
                else
                    komendyrozkazu.Add("22;11; $w" + SqlKonw.Dec(-this.DaneParagonu.KwotaNaKarcie).PadRight(22, ' ') + DaneStale.ENTER);

            }

            // The rate line is followed by the currency line, and both appear only when DCC_Kurs
            // is not blank.
            if (this.DaneParagonu.DCC_Kurs.Trim().Length > 0)
            {
                komendyrozkazu.Add("22;38; $w" + SqlKonw.Str(this.DaneParagonu.DCC_Kurs).PadRight(22, ' ') + DaneStale.ENTER);
                komendyrozkazu.Add("22;37; $w" + SqlKonw.Str(this.DaneParagonu.DCC_Waluta).PadRight(22, ' ') + DaneStale.ENTER);
            }
            // The description is trimmed and limited to 30 by StringNieDluzszyNiz.
            if (this.DaneParagonu.Opis.Trim().Length > 0)
                komendyrozkazu.Add("22;36; $w" + StringNieDluzszyNiz(this.DaneParagonu.Opis.Trim(), 30) + DaneStale.ENTER);

            //na ambulansie zawsze dwa potweirdzenia
            if (liczbaWKomendzie > 1)
            {
                // The copy is taken before any closing command is added, so both copies share
                // every field line.
                foreach (String linia in komendyrozkazu)
                {
                    wydrukPotwierdzeniaKK2.Add(linia);
                }
                komendyrozkazu.Add("22;29;$w" + DaneStale.ENTER); //rozkaz powoduj¹cy drukowanie 
                wydrukPotwierdzeniaKK2.Add("22;30;$w" + DaneStale.ENTER); //rozkaz powoduj¹cy drukowanie 
            }

            //wer1.14 dodanie rozkazu kazuj¹cego czekaæ na potwierdzenie przyjêcia transakcji
            komendyrozkazu.Add("1;22;0;0 $w" + Narzedzia.Parametry.STA_Nr.ToString() + DaneStale.ENTER);
            //wer1.14 wydruk na bie¿¹co jeœli dwa potwierdzenia w jednym wydruku
            if (liczbaWKomendzie > 1)
            {
                wydrukPotwierdzeniaKK2.Add("1;22;0;0 $w" + Narzedzia.Parametry.STA_Nr.ToString() + DaneStale.ENTER);
            }

            // Commands go out in list order; the first one the printer refuses stops the whole
            // printout, and the second copy is not sent.
            foreach (String komenda in komendyrozkazu)
            {
                if (!KomendaPosnet(komenda,true))
                {
                    if (zmuszoneOtwarcie)
                    {
                        if (CzyPolaczenieEthernet)
                            Rozlacz();
                        else
                        {
                            try
                            {
                                Thread.Sleep(200);
                                PortRS.Close();
                            }
                            catch (Exception ex)
                            { this.KomunikatBledu += ex.Message; }
                        }
                    }
                    return false;
                }
            }
            // The second copy is sent only after every command of the first list succeeded.
            if (liczbaWKomendzie > 1)
            {
                foreach (String komenda in wydrukPotwierdzeniaKK2)
                {
                    if (!KomendaPosnet(komenda,true))
                    {
                        if (CzyPolaczenieEthernet)
                            Rozlacz();
                        else if (zmuszoneOtwarcie)
                        {
                            try
                            {
                                Thread.Sleep(200);
                                PortRS.Close();
                            }
                            catch (Exception ex)
                            { this.KomunikatBledu += ex.Message; }
                        }
                        return false;
                    }
                }
            }

            // On success a TCP link is always dropped, while a serial port is closed only if this
            // method opened it.
            if (CzyPolaczenieEthernet)
                Rozlacz();
            else if (zmuszoneOtwarcie)
            {
                try
                {
                    Thread.Sleep(200);
                    PortRS.Close();
                }
                catch (Exception ex)
                { this.KomunikatBledu += ex.Message; }
            }

            return true; 
        }




        /// <summary>
        /// Sends the receipt closing command in one piece. Deposits paid and deposits returned each
        /// add a flag, a pair of "1" text lines and an amount field, and only when they are above
        /// zero. The net total removes deposits from the document sum unless the DFBezOpakowania
        /// semaphore is "1". Example: sum 100, deposits paid 5 and returned 2 give 100 - 5 + 2 =
        /// 97.
        /// </summary>
        protected override bool WydrukujPodsumowanieParagonu()
        {
            String komendy = String.Empty;
            String tekstFormaplatnosci = StringNieDluzszyNiz(this.DaneParagonu.FormaPlatnosci, 15);
            String operatorStr = StringNieDluzszyNiz(this.DaneParagonu.Operator, 16);
            Decimal wpl = this.DaneParagonu.KwotaZaplacona;
            Decimal kaucjaWplacona = this.SumaKaucjiWplaconych();
            Decimal kaucjaWyplacona = this.SumaKaucjiWyplaconych();
            Decimal sumaDokumentu = this.SumaDokumentu();
            Decimal netto = 0;
            if (Semafory._WartoscSemafora("DFBezOpakowania") != "1")
            {
                netto = sumaDokumentu - kaucjaWplacona + kaucjaWyplacona;
            }
            else
            {
                netto = sumaDokumentu;
            }
            // A paid amount below the document sum is raised to it, so a payment of 0 on a 45.00
            // document is sent as 45.00 in both amount fields.
            if (wpl < sumaDokumentu) //sumaDokukumentu to brutto bez rabatu
                wpl = sumaDokumentu;
            String nrParagonu = StringNieDluzszyNiz(this.DaneParagonu.NumerRachunku, 30);

            // This check runs before anything is sent, so a missing version leaves the printer
            // untouched.
            if (this.WersjaDrukarki == null || this.WersjaDrukarki.Trim().Length == 0)
            {
                this.KomunikatBledu = "Brak definicji wersji drukarki";
                return false;
            }
            komendy  = "1;0;1;0;0;"; // 1 linia
            // These two flags must stay in step with the deposit text pairs and amount fields
            // added further down, since all of them use the same deposit conditions.
            komendy += (kaucjaWplacona > 0 ? "1;" : "0;"); // 1 2linia
            komendy += (kaucjaWyplacona > 0 ? "1;" : "0;"); // 1 3linia
            komendy += "1;1;"; // dwie linie wolne
            komendy += (wpl > sumaDokumentu ? "0;0;" : "0;0;");
            komendy += "3;0$y001" + DaneStale.ENTER + operatorStr + DaneStale.ENTER + nrParagonu + DaneStale.ENTER;
 
            // The advertising text is cut to its first 42 characters.
            komendy += (Narzedzia.Parametry.PAR_TekstReklamowyNaDF.Length < 42 ? Narzedzia.Parametry.PAR_TekstReklamowyNaDF : Narzedzia.Parametry.PAR_TekstReklamowyNaDF.Substring(0, 42)) + DaneStale.ENTER;
              
            komendy += tekstFormaplatnosci + DaneStale.ENTER + 
 
                (kaucjaWplacona > 0 ? "1" + DaneStale.ENTER + "1" + DaneStale.ENTER : "") ;
            komendy += (kaucjaWyplacona > 0 ? "1" + DaneStale.ENTER + "1" + DaneStale.ENTER : "");

            // Amount order: net total, two zeros, the paid amount twice, a zero, then the deposit
            // paid and the deposit returned when each is present.
            komendy += KonwersjaDecimal(netto) + "/0/0/";
            komendy += KonwersjaDecimal(wpl) + "/" + KonwersjaDecimal(wpl) + "/0/";
            komendy +=  (kaucjaWplacona > 0 ? KonwersjaDecimal(kaucjaWplacona) + "/" : "");
            komendy +=  (kaucjaWyplacona > 0 ? KonwersjaDecimal(kaucjaWyplacona) + "/" : "");
       
            if (!this.KomendaPosnet(komendy, true))
            {
                return false;
            }
            //wer 1.14.1
            if (!this.OdczytajStatusSzybko())
            {
                 this.WyslijKomunikatBledu("Możliwy bład drukarki");
            }
            // Returns true once the summary command is accepted, even if the status check after it
            // failed; that failure only goes out through WyslijKomunikatBledu.
            return true;
        }

      



    }
}
