/*
 * Drives a fiscal receipt printer through a text command protocol, over TCP or a serial port, as
 * the DF subclass that supplies the commands for receipts, invoices, non-fiscal printouts,
 * reports, clock and VAT setup. Commands are sent through the KomendaPosnet overloads, except the
 * serial DLE probe used while choosing a handshake. The string overload Mazovia-encodes the text
 * and can wrap it as ESC, 'P', command, checksum, ESC, backslash; both overloads pick the
 * transport from CzyPolaczenieEthernet and PortRS. Results are mostly confirmed afterwards by
 * OdczytajStatusSzybko or OdczytajENQ, which parse the printer's reply into BladWykonaniaRozkazu,
 * and many TCP exchanges end with Rozlacz. UstawKomunikacje has to run first: it chooses the
 * transport, probes serial handshakes with DLE and calls OdczytajInformacje, which fills
 * WersjaDrukarki, TypDrukarki, NumerUnikatowy and OznaczenieStawkiZwolnionej, the values that
 * later receipt-line and summary code branches on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Narzedzia;

namespace DrukarkaFiskalna
{
    /// <summary>
    /// Several methods test this object against DFOptimusWikingTermik and DFEpsonTMT801FV with
    /// 'is', so those branches only run when the runtime object is of one of those types.
    /// </summary>
    public class DFPosnetThermal : DF
    {
        /// <summary>
        /// Prints the strings in X as a non-fiscal printout: an opening command, one line per
        /// entry, a status check, then the closing command. NR is not read here. A failed start or
        /// line returns false at once with a note in KomunikatBledu. A failed status check only
        /// appends a note, and the result then depends on the closing command alone.
        /// </summary>
        protected override bool WydrukujDuzyNumerWnetrze(List<string> X, string NR)
        {
            // The opening command is "0;" plus the printout kind and the terminator. With the
            // defaults here (kind 3, terminator ";0 $w") it becomes "0;3;0 $w", and subclasses
            // that override either property change it.
            string komendae = "0;" + RodzajWydrukuNieFiskalnego.ToString().Trim() + KoniecKomendyPoczatkuWydrukuNiefiskalnego;
            if (!KomendaPosnet(komendae, true))
            {
                KomunikatBledu += "Błąd startu wydruku dużego numerka";
                return false;
            }
            foreach (var dl in X)
            {
                // Each entry is padded with dots to 40 characters before LinijkaNiefiskalna passes
                // it through StringNieDluzszyNiz with 25. Short entries therefore print trailing
                // dots, and an empty entry becomes 40 dots, which the blank-text check there does
                // not skip.
                if (!LinijkaNiefiskalna(dl.PadRight(40, '.'), RodzajWydrukuNieFiskalnego, NumerLinijkiWydrukuNieFiskalnego))
                {
                    KomunikatBledu += "Błąd linijki wydruku dużego numerka";
                    return false;
                }
            }
            // A failed status read does not stop the sequence: the closing command below is still
            // sent, and only its result is returned.
            if (!OdczytajStatusSzybko())
            {
                KomunikatBledu += "Błąd podsumowania wydruku dużego numerka";
            }
            return KomendaPosnet(KomendaKoncaRaportuNiefiskalnego, true);
        }
        /// <summary>
        /// Określa czy w drukarkach istnieje pytanie o status i konkretnie czy wyświetlać informację o bledzie
        /// </summary>
        protected virtual bool CzyInformacjeOPytaniuOStatus { get { return true; } }
        /// <summary>
        /// Określa symbol konca komendy wydruku niefiskalnego
        /// </summary>
        protected virtual string KoniecKomendyPoczatkuWydrukuNiefiskalnego { get { return ";0 $w"; } }
        /// <summary>
        /// Określa zawartość komendy zakończenia wydruku niefiskalnego
        /// </summary>
        protected virtual string KomendaKoncaRaportuNiefiskalnego
        {
            // Closing command for non-fiscal printouts. With kind 3 it reads "1;3;0;1$w" followed
            // by the dashed text and three ENTER sequences. WydrukujDuzyNumerWnetrze,
            // WydrukujZamowienie and RaportKoncaZmiany finish with it, and each sends it with the
            // extension.
            get { return "1;" + RodzajWydrukuNieFiskalnego.ToString().Trim() + ";0;1$w ----------- ----------" + DaneStale.ENTER +
                                DaneStale.ENTER +
                                DaneStale.ENTER;
            } 
        }
        /// <summary>
        /// Określa rodzaj wydruku niefiskalnego
        /// </summary>
        protected virtual byte RodzajWydrukuNieFiskalnego { get { return 3; } }
        /// <summary>
        /// Określa numer lini wydruku niefiskalnego
        /// </summary>
        protected virtual byte NumerLinijkiWydrukuNieFiskalnego { get { return 0; } }
        /// <summary>
        /// Zwraca maksymalna ilosc linii jaką może zawierac paragon
        /// </summary>
        public override int MaksymalnaDlugoscParagonu { get { return 150; } }
//--------------------------------------------------------------------------
//--------------------------------------------------------------------------
//--------         Konstrukcja i ogolne metody klasy
//--------------------------------------------------------------------------
//--------------------------------------------------------------------------
        /// <summary>
        /// Wysyłka bitowego komunikatu do drukarki posnet
        /// </summary>
        /// <param name="TrescKomendy"></param>
        /// <returns></returns>
        protected bool KomendaPosnet(byte[] TrescKomendy)
        {
            // Raw overload: sends the bytes exactly as given, with no Mazovia encoding and no ESC
            // P framing. Callers that send single control bytes (DLE, ENQ, CAN) or a frame they
            // built themselves use this overload. Over TCP a failed send calls Rozlacz; over
            // serial a missing PortRS returns false without sending.
            bool wynik = false;
            //Komunikacja za pomocą Ethernetu
            if (CzyPolaczenieEthernet == true)
            {
                wynik = WyslijKomunikatTCP(TrescKomendy);
                if (!wynik)
                {
                    Rozlacz();
                }
            }
            else
            {
                if (PortRS == null) return false;
                wynik = WyslijRS(TrescKomendy);
            }
            return wynik;            
        }
        /// <summary>
        /// Wysyłka rozkazu z opcjonalnym dodaniem rozszerzenia (ESC P ... suma ESC \)
        /// </summary>
        /// <param name="TrescKomendy"></param>
        /// <param name="CzyDodacRozszerzenieRozkazu"></param>
        /// <returns></returns>
        protected bool KomendaPosnet(string TrescKomendy, bool CzyDodacRozszerzenieRozkazu)
        {
            //przekodowanie stringa na mazovie
            byte[] WiadomoscBajty = Narzedzia.Kodowanie.Mazovia(TrescKomendy);
            // With the extension the frame is ESC, 'P', the command text, the checksum from
            // SumaKontrolna.CC, ESC and a backslash. The checksum is computed over the Mazovia
            // bytes of the bare command, before ESC P is added, and the whole frame is then
            // encoded again. Without the extension the command is sent encoded but unframed, so
            // callers that build their own ESC P frame pass false.
            if (CzyDodacRozszerzenieRozkazu == true)
            {
                // dodanie sumy i otacznie <esc> \<esc> P do rodzaju wydruku
                WiadomoscBajty = Narzedzia.Kodowanie.Mazovia(DaneStale.ESC + "P" + TrescKomendy + SumaKontrolna.CC( WiadomoscBajty ) + DaneStale.ESC + @"\");
            }
            // Transport handling matches the byte overload: a TCP failure calls Rozlacz, and
            // serial without a PortRS returns false.
            bool wynik = false;
            //Komunikacja za pomocą Ethernetu
            if (CzyPolaczenieEthernet == true)
            {
                wynik = WyslijKomunikatTCP(WiadomoscBajty);
                if (!wynik)
                {
                    Rozlacz();
                }
            }
            else
            {
                // Komunikacja za portu szeregowego
                if (PortRS == null) return false;
                wynik = WyslijRS(WiadomoscBajty);
            }
            return wynik;
        }
        /// <summary>
        /// Procedura odczytuje z szesnastu pól odpowiedzi drukarki na pytanie $s tylko i wyłącznie numerZwolnionejStawkiVAT
        /// </summary>
        /// <param name="OdpowiedzDrukarki"></param>
        protected virtual void OdczytajStawkeZwolniona(string[] OdpowiedzDrukarki)
        {
            // Scans the split status reply from field 9 onward and maps the first field equal to
            // 100, the value WyslanieStawekVAT sends for an exempt rate, to a letter: field 9
            // gives 'A', 10 gives 'B', and so on up to 15 for 'G'. The scan stops at the first
            // field without a dot. A 100 found at index 16 or later matches no case and leaves
            // OznaczenieStawkiZwolnionej as it was. Example: fields 9 to 11 holding '23.00',
            // '8.00', '100.00' set 'C'.
            for (int i = 9; i < OdpowiedzDrukarki.Length; i++)
            {
                // Kończy szukanie jak nie ma numerów opisanych . (kropką)
                if (!OdpowiedzDrukarki[i].Contains(".")) return;
                // The dot is replaced by the first character of DaneStale.KROPKA, so the decimal
                // parse uses the separator that constant holds rather than the reply's fixed dot.
                if (WalkaZNullami.Decimal2Decimal(OdpowiedzDrukarki[i].Replace('.', DaneStale.KROPKA[0])) == 100)
                {
                    switch (i)
                    {
                        case 9:
                            OznaczenieStawkiZwolnionej = 'A';
                            return;
                        case 10:
                            OznaczenieStawkiZwolnionej = 'B';
                            return;
                        case 11:
                            OznaczenieStawkiZwolnionej = 'C';
                            return;
                        case 12:
                            OznaczenieStawkiZwolnionej = 'D';
                            return;
                        case 13:
                            OznaczenieStawkiZwolnionej = 'E';
                            return;
                        case 14:
                            OznaczenieStawkiZwolnionej = 'F';
                            return;
                        case 15:
                            OznaczenieStawkiZwolnionej = 'G';
                            return;
                        default:
                            return;
                    }//switch (i) 
                }
            }//for
        }//OdczytajStawkeZwolniona
        /// <summary>
        /// Różnice wprowadzania stawek Plus 300 020 010 007 005
        /// </summary>
        /// <returns></returns>
        protected override bool WyslanieStawekVAT()
        {        
            // Seven rate slots start at 101, which is the value sent for any slot that no
            // StawkiVAT entry fills. Each entry lands in slot VAT_Nr minus 1, so VAT_Nr 1 fills
            // slot 0 and numbers outside 1..7 are ignored. An exempt entry is stored as 100
            // whatever its percent. Example: Nr 1 at 23, Nr 2 at 8 and an exempt Nr 7 give 23, 8,
            // 101, 101, 101, 101, 100.
            decimal[] Stawki = new decimal[7] { 101, 101, 101, 101, 101, 101, 101 };
            int numer_stawki = 0;
            decimal stawka = 0;
            bool czyzwolniona=false;
            for (int i = 0; i < Stawki.Length; i++)
            {
                Stawki[i] = 101;
            }
            foreach (var vat in StawkiVAT)
            {
                numer_stawki = vat.VAT_Nr-1;// Nr 0 = Zw , 1= a, 2= b
                stawka = vat.VAT_Procent;
                czyzwolniona = vat.VAT_CzyZwolniona;
                if (czyzwolniona) stawka = 100;
                // A later entry with the same VAT_Nr overwrites an earlier one, because only the
                // last assignment to a slot survives.
                if ((numer_stawki >= 0) && (numer_stawki < Stawki.Length)) Stawki[numer_stawki] = stawka;
            }
            DateTime dzis = DateTime.Today;
            // Header of the rate-setting command: '7;', then today's year minus 2000, month and
            // day, each unpadded, then '$p '. The seven rates follow as KonwersjaDecimal values,
            // each ended by '/', and the fixed '01', ENTER, '01' tail closes the command.
            string WiadomoscDoWyslania = "7;" + (dzis.Year - 2000).ToString().Trim() + ";" + dzis.Month.ToString().Trim() + ";" + dzis.Day.ToString().Trim() + "$p ";
            for (int i = 0; i < Stawki.Length; i++)
            {
                WiadomoscDoWyslania += KonwersjaDecimal(Stawki[i]) + "/";
            }
            WiadomoscDoWyslania += "01" + DaneStale.ENTER + "01";
            // Only the send result is checked. No status query follows, so a rate set the printer
            // rejects is not reported by this method.
            if (!KomendaPosnet(WiadomoscDoWyslania, true)) return false;
            return true;
        }//WyslanieStawekVat

        /// <summary>
        /// Reports success without contacting the printer.
        /// </summary>
        public override bool KopiaPamieci()
        {
            return true;
        }

        /// <summary>
        /// Anuluje aktualny paragon, tylko paragon - bez raportów
        /// </summary>
        protected override void AnulujParagon()
        {
            //Rozkaz 0x18 - anulowanie bieżącego paragonu – anuluje to co obsługujący wpisał do buforu
            byte[] RozkazBajty = new byte[1];
            // Cancelling takes two steps: the single byte 0x18 (CAN in ASCII) sent raw, then the
            // framed '0$e' command. A failure at either send returns silently. A failed status
            // check only adds a note to KomunikatBledu, and WyslijKomunikatBledu announces the
            // cancellation only when all three steps passed.
            RozkazBajty[0] = 0x18;
            if (!KomendaPosnet(RozkazBajty)) return;

            //Rozkaz #e - anuluje paragon
            if (!KomendaPosnet("0$e", true)) return;
            if (!OdczytajStatusSzybko())
            {
                KomunikatBledu += "Błąd anulowania paragonu";
                return;
            }
            WyslijKomunikatBledu("Anulowano paragon");
        }
        /// <summary>
        /// The name includes WersjaDrukarki, which OdczytajInformacje fills from the '#v' reply.
        /// </summary>
        public override string NazwaDrukarki()
        {
            return "Posnet Thermal " + WersjaDrukarki;
        }
        /// <summary>
        /// Identification sequence: open the serial port if needed, confirm the printer with DLE,
        /// send '1#e', reset the connection, query status with '23#s', query the version with '#v',
        /// then close. Failures up to the reset report through WyslijKomunikatBledu and return an
        /// error text (an empty one for a missing port). Failed sends of the two queries return an
        /// empty string. On success it returns both replies joined by ENTER and may set
        /// NumerUnikatowy, BladWykonaniaRozkazu, WersjaDrukarki, TypDrukarki and
        /// OznaczenieStawkiZwolnionej.
        /// </summary>
        public override string OdczytajInformacje()
        {
           

            // Only the serial transport is opened here; over TCP nothing is prepared before the
            // DLE check.
            if (CzyPolaczenieEthernet == false)
            {
                if (PortRS == null)
                {
                  WyslijKomunikatBledu("Brak definicji portu szeregowego");
                  return "";
                }
                if (!PortRS.IsOpen)
                {
                    try
                    {
                        PortRS.Open();
                    }
                    catch (Exception p_ex)
                    {
                        WyslijKomunikatBledu(p_ex.Message);
                        return "Błąd otwarcia portu";
                    }
                }                                
            }
            //-------------------------------------------------------------
            // Próbujemy połączyć się z drukarką
            if (!OdczytajDLE())
            {
                // A failed DLE releases the connection before returning the error text. TCP uses
                // Rozlacz; serial closes the port after a 200 ms pause, and an exception from
                // closing is only reported.
                if (CzyPolaczenieEthernet == true)
                {
                    Rozlacz();
                }
                else
                {
                    try
                    {
                        System.Threading.Thread.Sleep(200);
                        PortRS.Close();
                    }
                    catch (Exception p_ex)
                    {
                      WyslijKomunikatBledu(p_ex.Message);
                    }
                }
                WyslijKomunikatBledu("Błąd odczytu DLE");
                return "Błąd odczytu DLE";
            }
            // Mamy połączenie tworzymy opcje obsługi drukarki
            if (!KomendaPosnet("1#e", true))
            {
                // A failed '1#e' send is handled the same way as a DLE failure, with its own error
                // text.
                if (CzyPolaczenieEthernet == true)
                {
                    Rozlacz();
                }
                else
                {
                    try
                    {
                        System.Threading.Thread.Sleep(200);
                        PortRS.Close();
                    }
                    catch (Exception p_ex)
                    {
                        WyslijKomunikatBledu(p_ex.Message);
                    }
                }
               WyslijKomunikatBledu("Błąd ustawienia trybu obsługi błedów");
               return "Błąd ustawienia trybu obsługi błedów";
            }            
            //-------------------------------------------------------------
            // Jestesmy właczeni - otrzymalismy odpowiedź co ustawiliśmy         
            //----------------------------------------------------------------            
            if (CzyPolaczenieEthernet == true)
            {
                // Between setup and the queries the connection is closed and, for serial, reopened
                // at once. A failed reopen reports the exception and returns 'Błąd otwarcia
                // portu'.
                Rozlacz();
            }
            else
            {
                try
                {
                    // Zamykamy port otwierany wcześniej do DLE
                    System.Threading.Thread.Sleep(200);
                    PortRS.Close();
                }
                catch (Exception p_ex)
                {
                    WyslijKomunikatBledu(p_ex.Message);
                }
                try
                {
                    // Otwieramy port ponownie
                    PortRS.Open();
                }
                catch (Exception p_ex)
                {
                    WyslijKomunikatBledu(p_ex.Message);
                    return "Błąd otwarcia portu";
                }
            }            
            //-------------------------------------------------------------
            // Druga część - odczytujemy u drukarki status i numer unikatowy
            if (!KomendaPosnet(DaneStale.ESC + "P23#s" + DaneStale.ESC + @"\",false))
            {
                // The '23#s' query is framed by hand and sent without the automatic extension, so
                // no checksum is added. If the send fails, the method closes or disconnects and
                // returns an empty string without reporting an error.
                if (CzyPolaczenieEthernet == true)
                {
                    Rozlacz();
                }
                else 
                {
                    System.Threading.Thread.Sleep(200);
                    PortRS.Close();
                }
                return string.Empty;
            }
            // A 50 ms pause precedes the read. The serial read is called with 6 and the TCP read
            // with 250, the same pair the other status reads in this class use.
            System.Threading.Thread.Sleep(50);
            //----------------------------------------------------
            byte[] WiadomoscBajty = CzyPolaczenieEthernet ? OdczytajOdpowiedzTCP(250) : OdbierzRS(6);
            //----------------------------------------------------
            string OdpowiedzDrukarki = System.Text.Encoding.UTF8.GetString(WiadomoscBajty);
            // The reply is decoded as UTF-8. After the five leading characters are dropped, it is
            // split on both ';' and '/' into one flat array: index 0 holds the error number and
            // the last entry holds the unique number.
            if (OdpowiedzDrukarki.Length > 6)
            {
                // Usunięcie rozszerzenia i sumy kontrolnej
                OdpowiedzDrukarki = OdpowiedzDrukarki.Substring(5);

                string[] OdpowiedzDrukarkiSplit = OdpowiedzDrukarki.Split(new char[] { ';', '/' });
                // The exempt-rate scan and the error parse need more than ten fields. Shorter
                // replies are only logged, and only when CzyInformacjeOPytaniuOStatus is true;
                // NumerUnikatowy and BladWykonaniaRozkazu then keep the values they already had.
                if (OdpowiedzDrukarkiSplit.Length > 10)
                {
                    OdczytajStawkeZwolniona(OdpowiedzDrukarkiSplit);
                    try
                    {
                        // Int2Int reads the leading field as the printer's error number. Any
                        // exception sets 255, so the check below reports an error.
                        BladWykonaniaRozkazu = WalkaZNullami.Int2Int( OdpowiedzDrukarkiSplit[0].Trim() );                        
                    }
                    catch (Exception p_ex)
                    {
                        WyslijKomunikatBledu("Konwersja BLAD 1" + p_ex.Message);
                        BladWykonaniaRozkazu = 255;
                    }

                    if (BladWykonaniaRozkazu > 0)
                    {
                        WyslijKomunikatBledu("Bład drukarki numer " + BladWykonaniaRozkazu.ToString());
                    }
                    // Ostatnie pole zawiera numer unikalny
                    string NumerDrukarki = OdpowiedzDrukarkiSplit[OdpowiedzDrukarkiSplit.Length - 1].Trim();
                    // The unique number is the last field with its last DaneStale.ESC marker,
                    // everything after it and the two characters before it removed. When no marker
                    // is found, or it is the first character, the cut starts two characters from
                    // the end. Example: 'ABC1234XY' followed by ESC and a backslash gives
                    // 'ABC1234'.
                    if (NumerDrukarki.Length > 3)
                    {
                        int  IndexEscape = NumerDrukarki.LastIndexOf(DaneStale.ESC);
                        if (IndexEscape <= 0) IndexEscape = NumerDrukarki.Length;
                        NumerUnikatowy =  NumerDrukarki.Substring(0,IndexEscape-2).Trim()  ;
                    }
                }
                else if (CzyInformacjeOPytaniuOStatus) ZapiszDoLogu("Zbyt krótka odpowiedź na pytanie o status " + OdpowiedzDrukarki);
            }
            else if (CzyInformacjeOPytaniuOStatus) ZapiszDoLogu("Brak odpowiedzi na pytanie o status " + OdpowiedzDrukarki);
            // The '#v' version query is also framed by hand with no checksum. If the send fails,
            // the method disconnects or closes and returns an empty string, with a message only
            // when CzyInformacjeOPytaniuOStatus is true.
            System.Threading.Thread.Sleep(50);
            // Sprawdzamy w trzeciej odsłonie wersje drukarki zmieniony został status aby móc odczytać wersje
            if (!KomendaPosnet(DaneStale.ESC + "P#v" + DaneStale.ESC + @"\", false))
            {
                System.Threading.Thread.Sleep(200);
                if (CzyPolaczenieEthernet == true)
                {
                    Rozlacz();
                }
                else
                {
                    PortRS.Close();
                }
                if (CzyInformacjeOPytaniuOStatus) WyslijKomunikatBledu("Brak odpowiedzi na pytanie o status");
                return string.Empty;
            }
            System.Threading.Thread.Sleep(50);
            //--------------------------------------------------------------------
            WiadomoscBajty = CzyPolaczenieEthernet ? OdczytajOdpowiedzTCP(250) : OdbierzRS(6);
            //--------------------------------------------------------------------
            string WersjaDrukarkiStr = System.Text.Encoding.UTF8.GetString(WiadomoscBajty);
            // After its five leading characters the version reply is split on '/'. The part before
            // the first '/' becomes TypDrukarki, and the second part minus its last two characters
            // becomes WersjaDrukarki. Example: 'XYZ/1.02.3' followed by two trailing characters
            // gives TypDrukarki 'XYZ' and WersjaDrukarki '1.02.3'. A reply without a second part
            // longer than two characters leaves both unchanged.
            if (WersjaDrukarkiStr.Length > 5)
            {
                // Usunięcie rozszerzenia i sumy kontrolnej
                WersjaDrukarkiStr = WersjaDrukarkiStr.Substring(5);
                string[] OdpowiedzDrukarkiSplit = WersjaDrukarkiStr.Split(new char[] { '/' });
                if (OdpowiedzDrukarkiSplit.Length > 1 && OdpowiedzDrukarkiSplit[1].Length > 2)
                {
                    OdpowiedzDrukarkiSplit[1] = OdpowiedzDrukarkiSplit[1].Substring(0, OdpowiedzDrukarkiSplit[1].Length - 2);
                    WersjaDrukarki = OdpowiedzDrukarkiSplit[1].Trim();
                    TypDrukarki = OdpowiedzDrukarkiSplit[0];
                }
            }
            // The connection is released before returning, and the returned text holds both
            // replies even when parsing them found nothing usable.
            System.Threading.Thread.Sleep(200);
            if (CzyPolaczenieEthernet == true)
            {
                Rozlacz();
            }
            else
            {
                PortRS.Close();
            }
            return OdpowiedzDrukarki + DaneStale.ENTER + WersjaDrukarkiStr;
        }
        protected override bool WydrukujLinijkeFaktury(int NumerLinijki)
        {
            int NumerLinijkiParagonu=NumerLinijki +1;
            if (WydrukujLinijkeParagonu(NumerLinijki,ref NumerLinijkiParagonu) == EnumWynikLinijki.Poprawnie)
            {
                return true;
            }
            return false;

        }
        /// <summary>
        /// Builds one sale command for DaneParagonu.Linijki[NumerLinijki], sends it framed and then
        /// confirms it with ENQ. The result is Poprawnie when ENQ shows no error, SchodekPodatkowy
        /// when the error read during ENQ is 18 (a wrong or inactive PTU rate in PodajOpisBledu),
        /// and Innyblad otherwise, including when the index is past the end of the list.
        /// NumerLinijkiParagonu is the number printed on the line; it advances for normal sale
        /// lines but not for returnable-packaging lines.
        /// </summary>
        protected override EnumWynikLinijki WydrukujLinijkeParagonu(int NumerLinijki, ref int NumerLinijkiParagonu)
        {
            RozkazDFLinijka linia;
            if (DaneParagonu.Linijki.Count > NumerLinijki)
            {
                linia = DaneParagonu.Linijki[NumerLinijki];
            }
            else
            {
                ZapiszDoLogu("Brak linijki paragonu o numerze " + NumerLinijki.ToString());
                return EnumWynikLinijki.Innyblad;
            }
            string KomendaDoWyslania = string.Empty;                        
            // The item name goes through StringNieDluzszyNiz with 38, the same limit
            // SprawdzBazeTowarowa uses.
            string NazwaTowaru = StringNieDluzszyNiz( linia.NazwaTowaru.Trim(),38);
            //---------------------------------------
            // obługa zwrotu opakowania
            //---------------------------------------
            bool CzyZwrotOpakowania = linia.CzyOpakowanieZwrotne &&
                (!(this is DFOptimusWikingTermik) &&
                 !((WersjaDrukarki ?? "").Trim().StartsWith("1.01", StringComparison.Ordinal)) &&
                 !((WersjaDrukarki ?? "").Trim().StartsWith("1.02", StringComparison.Ordinal)) &&
                 !((WersjaDrukarki ?? "").Trim().StartsWith("39", StringComparison.Ordinal))
                 || TypDrukarki.ToUpper().Contains("TEMO"));
            // The flag above groups as: the line is returnable packaging AND (not
            // DFOptimusWikingTermik and the version does not start with '1.01', '1.02' or '39', OR
            // TypDrukarki contains 'TEMO'), because && binds tighter than ||. A TEMO type
            // therefore enables the packaging command even on those versions, but a non-packaging
            // line never takes it. When the flag is false, a packaging line is printed as an
            // ordinary sale.
            if (CzyZwrotOpakowania)
            {
                // A positive quantity selects '6$d ' and a zero or negative quantity selects '10$d
                // '. The value sent is WartoscDodatnia followed by '/'. The DFEpsonTMT801FV branch
                // only drops the trailing space.
                KomendaDoWyslania = (linia.Ilosc > 0 ? "6$d " : "10$d ");
                if (this is DFEpsonTMT801FV)
                {
                    KomendaDoWyslania = KomendaDoWyslania.Trim();
                }
                KomendaDoWyslania +=  KonwersjaDecimal(linia.WartoscDodatnia) + "/";                    
            }//CzyOpakowanieZwrotne
            else
            {
                //-----------------------------------------------
                // Normalna obsługa linii paragonu
                //-----------------------------------------------
                decimal CenaPrzedUpustem = linia.CenaBrutto;            
                // The list price CenaPodstawowa is used only when it is positive and above
                // CenaBrutto. Otherwise roznica is forced to 0 and the line prints without a
                // discount, even if CenaPodstawowa is lower than CenaBrutto.
                decimal roznica = linia.CenaPodstawowa - linia.CenaBrutto;
                if (roznica > 0 && linia.CenaPodstawowa >0) // Różnica większa od 0 oznacza pokazanie ceny bez rabatu w linijce
                {
                    CenaPrzedUpustem = linia.CenaPodstawowa;                // Cena podstawowa
                }
                else roznica = 0;
                //---------------------------
                // Jest bez Rabatu
                //--------------------------
                if (roznica == 0)
                {
                    // Plain line format: number, '$l', name, ENTER, quantity with three decimals,
                    // ENTER, then rate letter, unit price and value, each ended by '/'. The letter
                    // comes from StawkaVAT, so a rate number outside 1..7 prints as 'A'.
                    KomendaDoWyslania = NumerLinijkiParagonu.ToString().Trim() + "$l" +
                                        NazwaTowaru + DaneStale.ENTER +
                                        KonwersjaDecimal(linia.Ilosc,3) + DaneStale.ENTER;

                    KomendaDoWyslania += StawkaVAT(linia.StawkaVAT) + "/" +
                                        KonwersjaDecimal(linia.CenaBrutto) + "/" +
                                        KonwersjaDecimal(linia.Wartosc) + "/";
                }
                else
                {
                    //--------------------------
                    // Jest z rabatem
                    //-------------------------
                    KomendaDoWyslania = NumerLinijkiParagonu.ToString().Trim() + ";1$l" +
                                    NazwaTowaru + DaneStale.ENTER +
                                    KonwersjaDecimal(linia.Ilosc,3) + DaneStale.ENTER;

                    // The discount format adds ';1' after the line number. It sends the list
                    // price, quantity times list price rounded to two places, and
                    // WartoscPodstawowa minus Wartosc as the discount. Example: list price 10.00,
                    // CenaBrutto 8.00, quantity 3, WartoscPodstawowa 30.00 and Wartosc 24.00 give
                    // 10.00, 30.00 and a discount of 6.00.
                    KomendaDoWyslania += StawkaVAT(linia.StawkaVAT) + "/" +
                                         KonwersjaDecimal(CenaPrzedUpustem) + "/" +
                                         KonwersjaDecimal(ZaokraglanieLiczb.ZaokraglijDoIloscMiejsc(CenaPrzedUpustem * linia.Ilosc, 2)) + "/";
                    
                    KomendaDoWyslania += KonwersjaDecimal(linia.WartoscPodstawowa - linia.Wartosc) + "/";
                }
                // Only ordinary lines advance the counter, and the ref parameter carries the next
                // number back to the caller.
                NumerLinijkiParagonu++;
            }
            //-----------------------------------------------
            // Teraz wykonanie koment                                    
            //----------------------------------------------
            if (KomendaPosnet(KomendaDoWyslania, true))
            {
                // ENQ decides success. When it fails, OdczytajENQ has already tried to read the
                // error number into BladWykonaniaRozkazu. Code 18 becomes SchodekPodatkowy for the
                // caller, and any other code becomes Innyblad.
                if (OdczytajENQ()) return EnumWynikLinijki.Poprawnie;
                if (BladWykonaniaRozkazu == 18) // W tym miejscu odpowiedź na pytanie i błąd oznacza decyzje odnośnie parentonu fiskalnego
                {
                    return EnumWynikLinijki.SchodekPodatkowy;
                }
            }
            return EnumWynikLinijki.Innyblad;
        }

        /// <summary>
        /// Invoice header: the line count from DaneParagonu.Linijki, ';0;1 $h ', then invoice
        /// number, customer name, street, city and NIP. These are cut by StringNieDluzszyNiz to 15,
        /// 29, 30, 28 and 20 and each is ended by ENTER. Backslashes in the invoice number become
        /// underscores. Only the send is checked.
        /// </summary>
        protected override bool WydrukujNaglowekFaktury()
        {
            string KomendaDoWyslania;
            int ileLinii = DaneParagonu.Linijki.Count;
            KomendaDoWyslania = ileLinii.ToString().Trim() + ";0;1" + 
                                 " $h " + StringNieDluzszyNiz(DaneParagonu.NumerFaktury.Replace('\\','_'), 15) + DaneStale.ENTER +
                                 StringNieDluzszyNiz(DaneParagonu.NazwaKlienta1,29) + DaneStale.ENTER +
                                 StringNieDluzszyNiz(DaneParagonu.Ulica,30) + DaneStale.ENTER +
                                 StringNieDluzszyNiz(DaneParagonu.Miasto,28) + DaneStale.ENTER +
                                 StringNieDluzszyNiz(DaneParagonu.NIP,20)+ DaneStale.ENTER;            
                                                                
            return KomendaPosnet( KomendaDoWyslania,true);
        }

        /// <summary>
        /// Periodic report from OdDnia to DoDnia. Each date is sent as year minus 2000, month and
        /// day separated by ';', followed by ';0 #o'. No status read follows, so the result is only
        /// whether the framed send succeeded.
        /// </summary>
        protected override bool RaportOkresowy(DateTime OdDnia, DateTime DoDnia)
        {
            string KomendaDoWyslania =  (OdDnia.Year - 2000).ToString().Trim() + ";" + OdDnia.Month.ToString().Trim() + ";" + OdDnia.Day.ToString().Trim() + ";" +
                                        (DoDnia.Year - 2000).ToString().Trim() + ";" + DoDnia.Month.ToString().Trim() + ";" + DoDnia.Day.ToString().Trim() +
                                        ";0" + " #o";
            if (!KomendaPosnet(KomendaDoWyslania, true)) return false;
            return true;
        }
        // nagłówek paragonu fiskalnego - drukarki posnet
        protected override bool WydrukujNaglowekParagonu()
        {
            // Opens a fiscal receipt with '0;1$h#', the trimmed receipt number and ENTER; a blank
            // number is replaced by eight zeros.
            string numerRachunku = DaneParagonu.NumerRachunku.Trim();
            if (numerRachunku.Length == 0) numerRachunku = "00000000";

            return KomendaPosnet("0;1$h#" + numerRachunku + DaneStale.ENTER, true);
        }
        /// <summary>
        /// Invoice summary: '1;0$e111', ENTER, then the document total twice, each ended by '/'.
        /// Success requires both the send and the status read that follows.
        /// </summary>
        protected override bool WydrukujPodsumowanieFaktury()
        {
            decimal sumadokumentu = SumaDokumentu();
            string KomendaDoWyslania = "1;0$e111" + DaneStale.ENTER +
                                               KonwersjaDecimal(sumadokumentu) + "/" +
                                               KonwersjaDecimal(sumadokumentu) + "/"; 
            if (!KomendaPosnet(KomendaDoWyslania, true))
            {
                return false;
            }
            return OdczytajStatusSzybko();
        }

        /// <summary>
        /// Closes a fiscal receipt in one of two formats and then reads the status. Without
        /// WersjaDrukarki it fails at once, because the format choice below reads the version text.
        /// A paid amount below the total is raised to the total, so the amount sent is never less
        /// than SumaDokumentu.
        /// </summary>
        protected override bool WydrukujPodsumowanieParagonu()
        {
            string KomendaDoWyslania=String.Empty;            
            string FormaPlatnosci = StringNieDluzszyNiz(DaneParagonu.FormaPlatnosci,15);
            string Firma = StringNieDluzszyNiz(DaneParagonu.Operator,16);
            decimal zaplacono = DaneParagonu.KwotaZaplacona;
            decimal sumaKaucjiWplaconych = SumaKaucjiWplaconych();
            decimal sumaKaucjiWyplaconych = SumaKaucjiWyplaconych();
            decimal SumaParagonu = SumaDokumentu();
            if (zaplacono < SumaParagonu)
            {
                zaplacono = SumaParagonu;
            }
            string NumerParagonu = StringNieDluzszyNiz(DaneParagonu.NumerRachunku,30);
            if (WersjaDrukarki == null || WersjaDrukarki.Trim().Length == 0)
            {
                KomunikatBledu = "Brak definicji wersji drukarki";
                return false;
            }

            bool CzyKrotkiePodsumowanie = (this is DFOptimusWikingTermik ||
                WersjaDrukarki.Trim().StartsWith("1.01", StringComparison.Ordinal) || 
                 WersjaDrukarki.Trim().StartsWith("1.02", StringComparison.Ordinal) ||
                 WersjaDrukarki.Trim().StartsWith("39", StringComparison.Ordinal)
                 ) &&
                 !TypDrukarki.ToUpper().Contains("TEMO") && Semafory._WartoscSemafora("PosnetStopkaFP").Length == 0;
            // The short summary is chosen for DFOptimusWikingTermik or for versions starting with
            // '1.01', '1.02' or '39'. It is not chosen when TypDrukarki contains 'TEMO' or the
            // PosnetStopkaFP semaphore has a value. It sends only the paid amount and the total,
            // so deposits, operator, receipt number and payment form are left out.
            if (CzyKrotkiePodsumowanie)
            {
                KomendaDoWyslania = "1;0$e111" + DaneStale.ENTER +
                                KonwersjaDecimal(zaplacono) + "/" +
                                KonwersjaDecimal(SumaParagonu) + "/";
            }
            else
            {
                // Poniżej standardowe podsumowanie paragonu tzn. wszystkie wersje drukarki ale w modelu 39xx nie używane

                KomendaDoWyslania = "1" + ";0;1;0;0;" + (sumaKaucjiWplaconych > 0 ? "1;" : "0;") + (sumaKaucjiWyplaconych > 0 ? "1;" : "0;") + "1;1;" +
                                    (zaplacono > SumaParagonu ? "0;0;" : "0;0;");

                // In the long summary, the flags before '3$y' mark whether deposits taken and
                // deposits returned are present. Each deposit kind present adds two '1' ENTER
                // pairs here and its amount at the end. The text fields follow: operator (16),
                // receipt number (30), 'KASA ' with Parametry.SSP_Nr, and payment form (15).
                KomendaDoWyslania += "3$y001" + DaneStale.ENTER + 
                                     Firma + DaneStale.ENTER +
                                     NumerParagonu + DaneStale.ENTER +
                                     "KASA " + Narzedzia.Parametry.SSP_Nr.ToString().Trim() + DaneStale.ENTER + 
                                     FormaPlatnosci + DaneStale.ENTER +
                                     (sumaKaucjiWplaconych > 0 ? "1" + DaneStale.ENTER + "1" + DaneStale.ENTER : "");
                KomendaDoWyslania += (sumaKaucjiWyplaconych > 0 ? "1" + DaneStale.ENTER + "1" + DaneStale.ENTER : "");
                // Example: total 50.00, deposits taken 5.00 and returned 0 give flags '1;0;'. The
                // first amount is 50.00, or 45.00 for DFEpsonTMT801FV (total minus taken plus
                // returned). The second is 55.00 (total plus taken minus returned). The paid
                // amount follows twice, for example 60.00/60.00/0/, and then 5.00 for the deposit
                // taken.
                KomendaDoWyslania += KonwersjaDecimal(this is DFEpsonTMT801FV ? SumaParagonu - sumaKaucjiWplaconych + sumaKaucjiWyplaconych : SumaParagonu) + "/" +
                                     KonwersjaDecimal(SumaParagonu + sumaKaucjiWplaconych - sumaKaucjiWyplaconych) + "/0/";
                KomendaDoWyslania += KonwersjaDecimal(zaplacono) + "/" + KonwersjaDecimal(zaplacono) + "/0/";
                KomendaDoWyslania += sumaKaucjiWplaconych > 0 ? KonwersjaDecimal(sumaKaucjiWplaconych) + "/" : "";
                KomendaDoWyslania += sumaKaucjiWyplaconych > 0 ? KonwersjaDecimal(sumaKaucjiWyplaconych) + "/" : "";
            }


            if (!KomendaPosnet(KomendaDoWyslania, true))
            {
                return false;
            }
            // A failed status read after the summary is fatal only for DFEpsonTMT801FV. For other
            // types it is reported and the summary still counts as printed.
            if (!OdczytajStatusSzybko())
            {
                if (this is DFEpsonTMT801FV) return false;
                WyslijKomunikatBledu("Możliwy bład drukarki");
            }
            return true;
        }
/// <summary>
/// Procedura odczytuje stan DLE jak istnieje DLE w buforze to wychodzi z true co informuje, że można kontynuować wysyłanie info do drukarki.
/// Uwaga - dla drukarek sfiskalizowanych skutkuje zablokowaniem klawiatury (komenda #e)
/// </summary>
/// <returns></returns>
        protected virtual bool OdczytajDLE()
        {
            
            // With Parametry.CzySzybkiWydrukParagonow set, the printer is assumed ready and
            // nothing is sent. Otherwise DLE (0x10) is sent up to five times until some reply
            // arrives. Only a first byte of 0x74 counts as ready; any other byte ends the retries
            // and returns false. Over TCP the connection is dropped after the loop and on a send
            // failure.
            if (Narzedzia.Parametry.CzySzybkiWydrukParagonow)
            {
                return true;
            }
            
            // licznik-- > 0 tests the value before decrementing, so the loop body runs at most
            // five times.
            int licznik = 5;
            byte[] RozkazBajty = new byte[1];
            byte[] WiadomoscBajty = new byte[0];
            RozkazBajty[0] = 0x10;
            // Drukarki Posnet czasami zwlekają z odpowiedzią na DLE, dlatego sprawdzamy 5 razy !!!!
            while ((licznik-- > 0) && (WiadomoscBajty.Length == 0))
            {
                if (!KomendaPosnet(RozkazBajty))
                {
                    if (CzyPolaczenieEthernet == true)
                    {
                        Rozlacz();
                    }
                    return false;
                }
                //Odczytujemy odpowiedz
                if (CzyPolaczenieEthernet == true)
                {
                    WiadomoscBajty = OdczytajOdpowiedzTCP(250);
                }
                else
                {
                    WiadomoscBajty = OdbierzRS(1);
                }
            }
            if (CzyPolaczenieEthernet == true)
            {
                Rozlacz();
            }
            if (WiadomoscBajty.Length == 0)
            {
                KomunikatBledu = "Brak odpowiedzi na pytanie DLE";
                return false;
            }
            if (WiadomoscBajty[0] == 0x74)  //t  stan normalny
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Sends ENQ (0x05) up to ten times, sleeping 300 ms after each empty reply, then tests bit
        /// 2 (mask 0x04) of the first reply byte. If the bit is set, the result is success. If it
        /// is clear, the method sends a '0#s' status query, reads the error number into
        /// BladWykonaniaRozkazu and returns false with that number added to KomunikatBledu.
        /// Example: 0x06 has the bit set and passes; 0x02 does not and triggers the status read.
        /// </summary>
        protected virtual bool OdczytajENQ()
        {
            byte[] RozkazBajty = new byte[1];
            RozkazBajty[0] = 0x05;
            byte[] WiadomoscBajty;
            int licznik = 10;
            WiadomoscBajty = new byte[0];
            while ((licznik-- > 0) && (WiadomoscBajty.Length == 0))
            {
                if (!KomendaPosnet(RozkazBajty))
                {
                    if (CzyPolaczenieEthernet == true)
                    {
                        Rozlacz();
                    }
                    KomunikatBledu = "Błąd wysyłki pytanie ENQ";
                    return false;
                }

                // Odczytujemy odpowiedz

                if (CzyPolaczenieEthernet == true)
                {
                    WiadomoscBajty = OdczytajOdpowiedzTCP(250);
                }
                else
                {
                    WiadomoscBajty = OdbierzRS(1);
                }
                if (WiadomoscBajty.Length == 0)
                {
                    System.Threading.Thread.Sleep(300);
                }
            }

            if (WiadomoscBajty.Length == 0)
            {
                KomunikatBledu = "Brak odpowiedzi na pytanie ENQ";
                return false;
            }
            Byte b = WiadomoscBajty[0];
            byte b2 = (byte)(b & 0x4);    // Sprawdzamy stan trzeciego bitu od końca
                                                                   
            if (b2 != 0x4)
            {//nie ma czwórki
                KomunikatBledu += "Odpowiedź na ENQ " + ((int)b).ToString() + DaneStale.ENTER;

                if (!KomendaPosnet(DaneStale.ESC + "P0#s" + DaneStale.ESC + @"\", false))
                {
                    return false;
                }
                System.Threading.Thread.Sleep(50);

                // Unlike OdczytajStatusSzybko, this read neither opens a closed serial port nor
                // disconnects afterwards.
                WiadomoscBajty = CzyPolaczenieEthernet ? OdczytajOdpowiedzTCP(250) : OdbierzRS(6);

                // Odczytujemy odpowiedz
                string OdpowiedzDrukarki = System.Text.Encoding.UTF8.GetString(WiadomoscBajty);
                // The error number is updated only when the reply is longer than five characters,
                // has more than ten fields and its last field is longer than three characters. A
                // reply of five characters or fewer sets 0xfa (250). A longer reply with too few
                // fields keeps the previous value, which then appears in the message.
                if (OdpowiedzDrukarki.Length > 5)
                {
                    OdpowiedzDrukarki = OdpowiedzDrukarki.Substring(5);
                    string[] OdpowiedzDrukarkiSplit = OdpowiedzDrukarki.Split(new char[] { ';', '/' });
                    if (OdpowiedzDrukarkiSplit.Length > 10)
                    {
                        if (OdpowiedzDrukarkiSplit[OdpowiedzDrukarkiSplit.Length - 1].Length > 3)
                        {
                            try
                            {
                                BladWykonaniaRozkazu = WalkaZNullami.Int2Int(OdpowiedzDrukarkiSplit[0].Trim());                                
                            }
                            catch (Exception p_ex)
                            {
                                WyslijKomunikatBledu( p_ex.Message);
                                BladWykonaniaRozkazu = 255;
                            }
                        }
                    }
                }
                else
                {
                    BladWykonaniaRozkazu = 0xfa;
                }
                KomunikatBledu += " Odpowiedź na pytanie ENQ oznacza błąd.Odczytany numer błędu " + BladWykonaniaRozkazu.ToString();
                return false;
            }
            return true;
        }



        /// <summary>
        /// Sends a framed '0#s' status query without checksum, reads the reply and returns true
        /// only when BladWykonaniaRozkazu ends up 0. A serial port found closed is opened for the
        /// query and closed again after 200 ms; a port that was already open stays open. Over TCP
        /// it disconnects after the read and on a failed send.
        /// </summary>
        public override bool OdczytajStatusSzybko()
        {
            bool portzamknieto = false;
            if (CzyPolaczenieEthernet == false)
            {
                if (PortRS == null)
                {
                    return false;
                }
                if (!PortRS.IsOpen)
                {
                    portzamknieto = true;
                    try
                    {
                        PortRS.Open();
                    }
                    catch (Exception p_ex)
                    {
                        KomunikatBledu = p_ex.Message;
                        return false;
                    }
                }                
            }
            if (!KomendaPosnet(DaneStale.ESC + "P0#s" + DaneStale.ESC + @"\",false))
            {
                KomunikatBledu = "Błąd wysyłki pytania o status #s";
                if (CzyPolaczenieEthernet == false)
                {
                    if (portzamknieto)
                    {
                        try
                        {
                            System.Threading.Thread.Sleep(200);
                            PortRS.Close();
                        }
                        catch (Exception p_ex)
                        {
                            KomunikatBledu += p_ex.Message;
                        }
                    }
                }
                else
                {
                    Rozlacz();
                }
                return false;
            }
            System.Threading.Thread.Sleep(50);
            //--------------------------------------------------------------------
            byte[] WiadomoscBajty = CzyPolaczenieEthernet ? OdczytajOdpowiedzTCP(250) : OdbierzRS(6);

            //--------------------------------------------------------------------
            if (CzyPolaczenieEthernet == true)
            {
                Rozlacz();
            }
            else
            {
                if (portzamknieto)
                {
                    try
                    {
                        System.Threading.Thread.Sleep(200);
                        PortRS.Close();
                    }
                    catch (Exception p_ex)
                    {
                        KomunikatBledu += p_ex.Message;
                    }
                }
            }

            // Odczytujemy odpowiedz
            string OdpowiedzDrukarki = System.Text.Encoding.UTF8.GetString(WiadomoscBajty);
            // The error number is updated only when there are more than three fields and the last
            // field is longer than three characters; otherwise the earlier value of
            // BladWykonaniaRozkazu decides the result. A reply of five characters or fewer sets
            // 250 and reports it. Example: a leading field of '0' returns true, and '23' returns
            // false.
            if (OdpowiedzDrukarki.Length > 5)
            {
                OdpowiedzDrukarki = OdpowiedzDrukarki.Substring(5);
                string[] OdpowiedzDrukarkiSplit = OdpowiedzDrukarki.Split(new char[] { ';', '/' });
                if (OdpowiedzDrukarkiSplit.Length > 3)
                {
                    if (OdpowiedzDrukarkiSplit[OdpowiedzDrukarkiSplit.Length - 1].Length > 3)
                    {
                        try
                        {
                            BladWykonaniaRozkazu = WalkaZNullami.Int2Int(OdpowiedzDrukarkiSplit[0].Trim());                            
                        }
                        catch (Exception p_ex)
                        {
                            WyslijKomunikatBledu( p_ex.Message);
                            BladWykonaniaRozkazu = 255;
                        }
                    }
                }
            }
            else
            {
                WyslijKomunikatBledu( "Brak odpowiedzi na pytanie o status #s");
                BladWykonaniaRozkazu = 250;
            }
            if (BladWykonaniaRozkazu > 0)
            {
                return false;
            }
            return true;
        }




        /// <summary>
        /// Prints one line of a non-fiscal printout: kind and line number, ';$w 1', ENTER, the text
        /// passed through StringNieDluzszyNiz with 25, and ENTER, sent framed with a checksum.
        /// Blank or whitespace-only text returns true without sending, so an empty Operator or Opis
        /// just skips its line.
        /// </summary>
        public virtual bool LinijkaNiefiskalna(string Tresc, byte RodzajWydruku, byte NumerLinijki)
        {
            if (Tresc.Trim().Length == 0) return true;
            string komenda = RodzajWydruku.ToString().Trim() + ";" +
                                        NumerLinijki.ToString().Trim() + ";$w 1" + DaneStale.ENTER +
                                        StringNieDluzszyNiz(Tresc, 25) + DaneStale.ENTER;
            return KomendaPosnet(komenda, true);
        }

        /// <summary>
        /// Prints an order with the same open, line, status and close sequence as
        /// WydrukujDuzyNumerWnetrze: operator, description, then NazwaTowaruBezNormalizacji of each
        /// line. The first failing line stops the printout without sending the closing command.
        /// </summary>
        public override bool WydrukujZamowienie()
        {
            string KomendaDoWyslania;
            KomendaDoWyslania = "0;" + RodzajWydrukuNieFiskalnego.ToString().Trim() + KoniecKomendyPoczatkuWydrukuNiefiskalnego;
            if (!KomendaPosnet(KomendaDoWyslania, true))
            {
                KomunikatBledu += "Błąd startu zamówienia";
                return false;
            }
            // Teraz wydrukujemy nagłówek
            if (!LinijkaNiefiskalna(DaneParagonu.Operator, RodzajWydrukuNieFiskalnego, NumerLinijkiWydrukuNieFiskalnego))
            {
                KomunikatBledu += "Błąd nagłowka zamówienia";
                return false;
            }
            if (!LinijkaNiefiskalna(DaneParagonu.Opis, RodzajWydrukuNieFiskalnego, NumerLinijkiWydrukuNieFiskalnego))
            {
                KomunikatBledu += "Błąd nagłowka zamówienia";
                return false;
            }
            foreach (var linijka in DaneParagonu.Linijki)
            {
                if (!LinijkaNiefiskalna(linijka.NazwaTowaruBezNormalizacji, RodzajWydrukuNieFiskalnego,
                                        NumerLinijkiWydrukuNieFiskalnego))
                {
                    KomunikatBledu += "Błąd linijki zamówienia";
                    return false;
                }
            }
            if (!OdczytajStatusSzybko())
            {
                KomunikatBledu += "Błąd podsumowania zamówienia";
            }
            return KomendaPosnet(KomendaKoncaRaportuNiefiskalnego, true);
        }
        /// <summary>
        /// Ustawia drukarke na RS
        /// </summary>
        /// <returns>
        /// True gdy udało się nawiązać połączenie
        /// </returns>
        protected bool SprawdzDLEPrzyUstawieniuHandShake()
        {
            // Serial-only DLE probe used while choosing a handshake. It writes DLE through
            // WyslijRS directly, bypassing KomendaPosnet and the fast-print shortcut in
            // OdczytajDLE, up to five times. An empty reply or a first byte other than 0x74 tries
            // again, while a write failure ends the probe at once with false.
            int licznik = 5;
            byte[] RozkazBajty = new byte[1];
            RozkazBajty[0] = 0x10;
            // Drukarki Posnet czasami zwlekają z odpowiedzią na DLE, dlatego sprawdzamy 5 razy !!!!
            while (licznik-- > 0)
            {
                if (!WyslijRS(RozkazBajty))
                {
                    return false;
                }
                //Odczytujemy odpowiedz
                byte[] WiadomoscBajty = OdbierzRS(1);
                if (WiadomoscBajty.Length == 0)
                {
                    KomunikatBledu = "Brak odpowiedzi na pytanie DLE";
                    continue;
                }
                if (WiadomoscBajty[0] == 0x74) //t  stan normalny
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Funkcja ustawinia parametry drukarki w zależności od tego czy jest połączenie RS lub TCP.
        /// UWAGA : dla RS Ustala parametry i prawidłowość wykonanych parametrów przez sprawdzenie DLE
        /// </summary>
        /// <param name="Parametry"></param>
        /// <param name="pNumerZwolnionejStawkiVAT"></param>
        public override void UstawKomunikacje(string Parametry, byte pNumerZwolnionejStawkiVAT)
        {
            // Chooses the transport from the parameter string, then identifies the printer through
            // OdczytajInformacje. Text without 'COM' after upper-casing means TCP. The text is
            // split on ',', '|', ';' or ':'; the first part becomes AdresIP and the second becomes
            // the port, defaulting to 50001 when missing or not an integer. Example: 'HOST:1234'
            // gives 'HOST' and 1234, while 'HOST' alone gives 50001.
            NumerZwolnionejStawkiVAT = pNumerZwolnionejStawkiVAT;
            Parametry = Parametry.Trim().ToUpper();
            if (Parametry.Contains("COM") == false)
            {
                CzyPolaczenieEthernet = true;
                PortRS = null;
                string[] Argumenty = Parametry.Split(new char[] { ',', '|', ';', ':' });
                try
                {
                    AdresIP = Argumenty[0].Trim();
                    if (Argumenty.Length > 1)
                    {
                        if (!Int32.TryParse(Argumenty[1].Trim(), out Port))
                        {
                            Port = 50001;
                        }
                    }
                    else
                    {
                        Port = 50001;
                    }
                }
                catch (Exception)
                {

                }
            }
            else
            {
                //--------------------------------------
                // Połączenie szeregowe
                //-------------------------------------
                if (PortRS == null) PortRS = new System.IO.Ports.SerialPort();
                // For serial, UstawPortRS applies the settings from the string, then handshakes
                // are tried in the order XOnXOff, RequestToSend, RequestToSendXOnXOff, None, each
                // probed with DLE on a freshly opened port. The port ends closed and keeps the
                // first handshake that answered. If none answered it keeps None and KomunikatBledu
                // holds an error. Exceptions, such as a port that cannot open, are swallowed and
                // leave the handshake at the step reached.
                UstawPortRS(Parametry);
                PortRS.Handshake = System.IO.Ports.Handshake.XOnXOff;            
                try
                {
                    PortRS.Open();
                    if (!SprawdzDLEPrzyUstawieniuHandShake())
                    {
                        // Nie było odpowiedzi !!!!
                        PortRS.Close();
                        PortRS.Handshake = System.IO.Ports.Handshake.RequestToSend;
                        PortRS.Open();
                        if (!SprawdzDLEPrzyUstawieniuHandShake())
                        {

                            PortRS.Close();
                            PortRS.Handshake = System.IO.Ports.Handshake.RequestToSendXOnXOff;
                            PortRS.Open();
                            if (!SprawdzDLEPrzyUstawieniuHandShake())
                            {
                                PortRS.Close();
                                PortRS.Handshake = System.IO.Ports.Handshake.None;
                                PortRS.Open();
                                // Teraz zadne z ustawień nie opowiedziało
                                if (!SprawdzDLEPrzyUstawieniuHandShake())
                                {
                                    KomunikatBledu = "Brak odczytu DLE przy ustawieniu parametrów portu";
                                }
                                PortRS.Close();
                            }
                            else
                            {
                                // Przy ustawieniu RTS/XOnXOff była odpowiedź
                                PortRS.Close();
                            }
                        }
                        else
                        {
                            PortRS.Close();
                        }
                    }
                    else
                    {
                        PortRS.Close();
                    }
                }
                catch (Exception)
                {
                }//catch
            }
            // Runs for both transports, even after a failed probe, so version, type, unique number
            // and exempt-rate letter are refreshed on each call.
            OdczytajInformacje();
        }
        /// <summary>
        /// The drawer command '1$d' is built as a complete ESC P frame without checksum and sent
        /// through the raw overload. After 25 ms the result comes from OdczytajStatusSzybko.
        /// </summary>
        public override bool OtwarcieSzuflady()
        {
            byte[] WiadomoscBajty = Narzedzia.Kodowanie.Mazovia(DaneStale.ESC + "P1$d" + DaneStale.ESC + @"\");
            if (!KomendaPosnet(WiadomoscBajty))
            {
                return false;
            }
            System.Threading.Thread.Sleep(25);
            return OdczytajStatusSzybko();
        }

        /// <summary>
        /// Daily report: '1;', today's year minus 2000, month and day, then ' #r'. After a
        /// successful send the thread sleeps four seconds and returns true without a status read.
        /// </summary>
        public override bool RaportDobowy()
        {
            DateTime dzis = DateTime.Today;
            string KomendaDoWyslania = "1;" + (dzis.Year - 2000).ToString().Trim() + ";" + dzis.Month.ToString().Trim() + ";" + dzis.Day.ToString().Trim() + " #r";
            if (!KomendaPosnet(KomendaDoWyslania, true)) return false;
            // Drukuj raport trwa dłużej dlatego czekamy, aby nie wysyłać kolejnych nie wiadomo jak długo
            System.Threading.Thread.Sleep(4000);
            return true;
        }

        /// <summary>
        /// Sends the text as a '2$d' frame without checksum through the raw overload and then waits
        /// 25 ms. A failed send just returns, since the method has no result.
        /// </summary>
        public override void WyslanieDoWyswietlacza(string TekstDoWyslania)
        {
            // Wysłanie tekstu pzygotowanego do wyświetlenia na wyświetlaczu
            byte[] WiadomoscBajty = Narzedzia.Kodowanie.Mazovia(DaneStale.ESC + "P2$d" + TekstDoWyslania + DaneStale.ESC + @"\");
            if (!KomendaPosnet(WiadomoscBajty))
            {
                return;
            }
            System.Threading.Thread.Sleep(25);
        }

        /// <summary>
        /// Prints a shift-end report as a non-fiscal printout: title, current date and time, then
        /// DaneParagonu.Linijki grouped by consecutive NazwaTowaru. Each new name prints a dashed
        /// line and the name. Each row then prints its PKWiU, or 'Otwarte rachunki' when PKWiU is
        /// blank, plus a value line when price or quantity is positive. Example: rows named X, X, Y
        /// print headers for X and Y only.
        /// </summary>
        protected override bool RaportKoncaZmiany()
        {
            string KomendaDoWyslania;
            KomendaDoWyslania = "0;" + RodzajWydrukuNieFiskalnego.ToString().Trim() + KoniecKomendyPoczatkuWydrukuNiefiskalnego;
            if (!KomendaPosnet(KomendaDoWyslania, true))
            {
                KomunikatBledu += "Błąd startu raportu końca zmiany";
                return false;
            }
            // Teraz wydrukujemy nagłówek
            if (!LinijkaNiefiskalna("RAPORT KOŃCOWY", RodzajWydrukuNieFiskalnego, NumerLinijkiWydrukuNieFiskalnego))
            {
                KomunikatBledu += "Błąd nagłowka raportu końcowego";
                return false;
            }
            if (!LinijkaNiefiskalna(DateTime.Now.ToString(), RodzajWydrukuNieFiskalnego, NumerLinijkiWydrukuNieFiskalnego))
            {
                KomunikatBledu += "Błąd nagłowka raportu";
                return false;
            }
            // Because the group starts empty, the first row prints its header unless its own
            // NazwaTowaru is empty.
            string grupa = "";
            foreach (var linijka in DaneParagonu.Linijki)
            {
                if (linijka.NazwaTowaru != grupa)
                {
                    if (!LinijkaNiefiskalna("-------------------------", RodzajWydrukuNieFiskalnego,
                                        NumerLinijkiWydrukuNieFiskalnego))
                    {
                        KomunikatBledu += "Błąd linijki raportu";
                        return false;
                    }
                    if (!LinijkaNiefiskalna(linijka.NazwaTowaru, RodzajWydrukuNieFiskalnego,
                                            NumerLinijkiWydrukuNieFiskalnego))
                    {
                        KomunikatBledu += "Błąd linijki raportu";
                        return false;
                    }
                    grupa = linijka.NazwaTowaru;
                }
                if (!LinijkaNiefiskalna(linijka.PKWiU.Trim().Length == 0 ? "Otwarte rachunki" : linijka.PKWiU.Trim(), RodzajWydrukuNieFiskalnego,
                                            NumerLinijkiWydrukuNieFiskalnego))
                {
                    KomunikatBledu += "Błąd linijki raportu";
                    return false;
                }
                if (linijka.CenaBrutto > 0 || linijka.Ilosc > 0)
                {
                    // The value line is 'Wart.' with CenaBrutto formatted by SqlKonw.Dec, then '
                    // il.r.' with Ilosc rounded to a whole number. Math.Round uses its default
                    // midpoint rule here, so 2.5 becomes 2 and 3.5 becomes 4.
                    if (!LinijkaNiefiskalna("Wart." + Narzedzia.SqlKonw.Dec(linijka.CenaBrutto).Trim() + " il.r." + ((int)
                        Math.Round(linijka.Ilosc, 0)).ToString().Trim(),
                                            RodzajWydrukuNieFiskalnego,
                                            NumerLinijkiWydrukuNieFiskalnego))
                    {
                        KomunikatBledu += "Błąd linijki raportu";
                        return false;
                    }
                }
            }
            if (!OdczytajStatusSzybko())
            {
                KomunikatBledu += "Błąd podsumowania raportu";
            }
            return KomendaPosnet(KomendaKoncaRaportuNiefiskalnego, true);
        }

        /// <summary>
        /// Letter of the exempt VAT rate. It is 'G' until OdczytajStawkeZwolniona finds a field
        /// equal to 100 in the status reply read by OdczytajInformacje.
        /// </summary>
        protected char OznaczenieStawkiZwolnionej = 'G';              // Format drukarek Temo

        /// <summary>
        /// Konwertuje stawkę VAT na stringa posnetowego
        /// </summary>
        /// <param name="NumerStawki"></param>
        /// <returns></returns>
        protected char StawkaVAT(byte NumerStawki)
        {
            // Maps rate numbers 1 to 7 to the letters 'A' to 'G'. Any other number, including 0,
            // falls back to 'A'. SprawdzBazeTowarowa reverses this mapping when the printer
            // answers with a letter.
            switch (NumerStawki)
            {
                case 1:
                    return 'A';
                case 2:
                    return 'B';
                case 3:
                    return 'C';
                case 4:
                    return 'D';
                case 5:
                    return 'E';
                case 6:
                    return 'F';
                case 7:
                    return 'G';
                default:
                    return 'A';
            }
        }

        /// <summary>
        /// Queries the printer's stored rate for a name with '$g' and returns the name, prefixed
        /// with the requested rate's value when the printer reports a lower rate. Versions
        /// containing '39.', or a set 'DFNieWykonuj$g' semaphore, use the base implementation
        /// instead. Send failures and empty replies return the name as passed through
        /// StringNieDluzszyNiz with 38.
        /// </summary>
        protected override string SprawdzBazeTowarowa(string Nazwa, byte Stawka)
        {
            Nazwa = StringNieDluzszyNiz(Nazwa,38);
            if (WersjaDrukarki.Contains("39.") || Semafory._WartoscSemafora("DFNieWykonuj$g").Length > 0)
            {
                // Wykonuje w wiadomość tekstową
                return base.SprawdzBazeTowarowa(Nazwa, Stawka);
            }
            
            string KomendaDoWyslania = "$g" +
                                        Nazwa + DaneStale.ENTER + StawkaVAT(Stawka) + "/";
            if (!KomendaPosnet(KomendaDoWyslania, true)) return Nazwa;

            // The serial read here is called with 0, where the status reads use 6.
            byte[] WiadomoscBajty = CzyPolaczenieEthernet ? OdczytajOdpowiedzTCP(250) : OdbierzRS(0);
            if (WiadomoscBajty.Length == 0)
            {
                if (CzyPolaczenieEthernet == true)
                {
                    Rozlacz();
                }
                return Nazwa;
            }

            // Odczytujemy odpowiedz
            string Odpowiedz = System.Text.Encoding.UTF8.GetString(WiadomoscBajty);
            // The reply is examined only when it is longer than six characters, has more than two
            // fields and has a positive first field. Field 1 is then compared with the requested
            // rate, either as a number or as a letter.
            if (Odpowiedz.Length > 6)
            {
                // Usunięcie rozszerzenia i sumy kontrolnej
                Odpowiedz = Odpowiedz.Substring(5);

                string[] OdpowiedzDrukarkiSplit = Odpowiedz.Split(new char[] { ';', '/' });
                if (OdpowiedzDrukarkiSplit.Length > 2)
                {
                    if (WalkaZNullami.Int2Int(OdpowiedzDrukarkiSplit[0]) > 0)
                    {
                        // Obsługuje tylko forma numeryczna bok formatu dla Temo nie jest w pełni zdefiniowany bok i format A B C nie mogą przyjść 1 (tylko dla VW i 39xx)
                        if (lzstring.IsNumeric(OdpowiedzDrukarkiSplit[1].Replace('.', DaneStale.KROPKA[0])))
                        {
                            decimal odczyt = WalkaZNullami.Decimal2Decimal(OdpowiedzDrukarkiSplit[1].Replace('.', DaneStale.KROPKA[0]));

                            // For a numeric answer, if the requested rate's value exceeds the
                            // number read, Decimal2StringKrotko of that value is put in front of
                            // the name and the result is cut to 38 characters. Example: a
                            // requested rate worth 23 and a read of 8 prefix the name; a read of
                            // 23 or more leaves it unchanged.
                            if (WartoscStawki(Stawka) > odczyt)
                            {
                                Nazwa = Decimal2StringKrotko(WartoscStawki(Stawka)) + Nazwa;
                                if (Nazwa.Length > 38) Nazwa = Nazwa.Substring(0, 38);
                            }
                        }
                        else
                        {
                            // Sprawdzamy wersje z Posnet literową. Uwaga - Temo inny format literowy co już w metodzie StawkaVAT rozwiązane
                            byte odczyt = 0;
                            // For a letter answer, 'A' to 'G' become 1 to 7 and any other letter
                            // leaves 0. The name is prefixed only when the requested rate number
                            // is below the number read, so an unknown letter never changes the
                            // name. Example: requesting rate 1 when the printer answers 'B' (2)
                            // prefixes the name.
                            switch (OdpowiedzDrukarkiSplit[1][0])
                            {
                                case 'A':
                                    odczyt = 1;
                                    break;
                                case 'B':
                                    odczyt = 2;
                                    break;                  
                                    case 'C':
                                    odczyt = 3;
                                    break;                                        
                                                            
                                    case 'D':
                                    odczyt = 4;
                                    break;                                        
                                                            
                                    case 'E':
                                    odczyt = 5;
                                    break;                                        
                                                            
                                    case 'F':
                                    odczyt = 6;
                                    break;                                        
                                                            
                                    case 'G':
                                    odczyt = 7;
                                    break;                                        
                            }                                                                                                  
                            if (Stawka < odczyt)
                            {
                                Nazwa = Decimal2StringKrotko(WartoscStawki(Stawka)) + Nazwa;
                                if (Nazwa.Length > 38) Nazwa = Nazwa.Substring(0, 38 );
                            }
                        }    
                    }
                }
            }
            return Nazwa;
        }

        /// <summary>
        /// Sets the printer clock towards Czas, but by less than an hour per call. It reads the
        /// printer's hour and minute with '0#c'; when the whole-hour part of the difference is
        /// non-zero, it sends the printer time plus or minus 59 minutes instead. It then sends the
        /// clock command and the framed '3$d'. TCP is disconnected only on failure.
        /// </summary>
        protected override bool UstawCzas(DateTime Czas)
        {
            bool portzamknieto = false;
            // Over serial the port is opened only when it is closed, and portzamknieto records
            // that, so only a port opened here is closed again after 200 ms.
            if (CzyPolaczenieEthernet == false && (!PortRS.IsOpen))
            {
                try
                {
                    PortRS.Open();
                    portzamknieto = true;
                }
                catch (Exception p_ex)
                {
                    KomunikatBledu = p_ex.Message;
                    return false;
                }
            }

            // odczytujemy bieżącą datę drukarki
            string KomendaDoWyslania = DaneStale.ESC + "P0#c" + DaneStale.ESC + @"\";
            // The clock read is built as a full ESC P frame without checksum and sent through the
            // raw overload.
            byte[] WiadomoscBajty = Narzedzia.Kodowanie.Mazovia(KomendaDoWyslania);
            if (!KomendaPosnet(WiadomoscBajty))
            {
                if (CzyPolaczenieEthernet == true)
                {
                    Rozlacz();
                }
                else
                {
                    if (portzamknieto)
                    {
                        System.Threading.Thread.Sleep(200);
                        PortRS.Close();
                    }
                }
                return false;
            }
            // Odczytujemy odpowiedz
            DateTime CzasDrukarki = DateTime.Today;
            // CzasDrukarki is today's date plus the printer's hour and minute from fields 3 and 4,
            // with seconds at zero. A reply of six characters or fewer makes it equal to Czas, so
            // the requested time is sent unchanged.
            string odpowiedz = System.Text.Encoding.UTF8.GetString( CzyPolaczenieEthernet ? OdczytajOdpowiedzTCP(250) : OdbierzRS(6));
            if (odpowiedz.Length > 6 && odpowiedz != null)
            {
                // Usunięcie rozszerzenia i sumy kontrolnej
                odpowiedz = odpowiedz.Substring(5);
                string[] OdpowiedzDrukarkiSplit = odpowiedz.Split(new char[] { ';', '/' });
                CzasDrukarki = CzasDrukarki.AddHours(WalkaZNullami.Int2Int(OdpowiedzDrukarkiSplit[3]));
                CzasDrukarki = CzasDrukarki.AddMinutes(WalkaZNullami.Int2Int(OdpowiedzDrukarkiSplit[4]));
            }
            else
            {
                CzasDrukarki = Czas;
            }
            // Example: with the printer at 10:00, Czas 11:30 gives Hours 1 and 10:59 is sent. Czas
            // 10:45 gives Hours 0 and is sent unchanged. Czas 08:30 gives Hours -1 and 09:01 is
            // sent.
            TimeSpan roznica = Czas.Subtract(CzasDrukarki);
            if (Math.Abs(roznica.Hours) > 0)
            {
                // Był inna godzina więc trzeba to jakoś potwierdzić - może włączony letni?
                if (roznica.Hours > 0)
                {
                    Czas = CzasDrukarki.AddMinutes(59);
                }
                else
                {
                    Czas = CzasDrukarki.AddMinutes(-59);
                }
            }

            // The time command is year minus 2000, month, day, hour, minute and second separated
            // by ';', then ' $c1', ENTER, '1' and ENTER, sent framed with a checksum.
            KomendaDoWyslania = (Czas.Year - 2000).ToString().Trim() + ";" + Czas.Month.ToString().Trim() + ";" +
                                Czas.Day.ToString().Trim() + ";" + Czas.Hour.ToString().Trim() + ";" +
                                Czas.Minute.ToString().Trim() + ";" + Czas.Second.ToString().Trim() +
                                " $c1" + DaneStale.ENTER + "1" + DaneStale.ENTER;
            if (!KomendaPosnet(KomendaDoWyslania, true))
            {
                if (CzyPolaczenieEthernet == true)
                {
                    Rozlacz();
                }
                else
                {
                    if (portzamknieto)
                    {
                        System.Threading.Thread.Sleep(200);
                        PortRS.Close();
                    }
                }
                return false;
            }
            // '3$d' is sent after the clock command, and only whether its send succeeds is
            // checked.
            KomendaDoWyslania = "3$d";
            if (!KomendaPosnet(KomendaDoWyslania, true))
            {
                if (CzyPolaczenieEthernet == true)
                {
                    Rozlacz();
                }
                else
                {
                    if (portzamknieto)
                    {
                        System.Threading.Thread.Sleep(200);
                        PortRS.Close();
                    }
                }
                return false;
            }
            if (portzamknieto == true && CzyPolaczenieEthernet == false)
            {
                System.Threading.Thread.Sleep(200);
                PortRS.Close();
            }
            return true;
        }

        /// <summary>
        /// Translates a printer error number, as stored in BladWykonaniaRozkazu, into a Polish
        /// description. Codes without a case, such as 0, 10 or 12, return an empty string.
        /// WydrukujLinijkeParagonu treats code 18 separately, turning it into SchodekPodatkowy.
        /// </summary>
        protected override string PodajOpisBledu(int p_iKodBledu)
        {
            string bledy = string.Empty;

            switch (p_iKodBledu)
            {
                case 01:
                    {
                        bledy = "nie zainicjalizowany zegar RTC";
                        break;
                    }
                case 02:
                    {
                        bledy = "błąd bajtu kontrolnego";
                        break;
                    }
                case 03:
                    {
                        bledy = "zła ilość parametrów";
                        break;
                    }
                case 04:
                    {
                        bledy = "błąd danych";
                        break;
                    }
                case 05:
                    {
                        bledy = "błąd wykonania (zapisu) do zegara RTC lub błąd odczytu zegara RTC";
                        break;
                    }
                case 06:
                    {
                        bledy = "błąd odczytu totalizerów, błąd operacji z pamięcią fiskalną";
                        break;
                    }
                case 07:
                    {
                        bledy = "data wcześniejsza od daty ostatniego zapisu w pamięci fiskalnej";
                        break;
                    }
                case 08:
                    {
                        bledy = "błąd operacji - niezerowe totalizery";
                        break;
                    }
                case 09:
                    {
                        bledy = "błąd operacji I/O";
                        break;
                    }
                case 11:
                    {
                        bledy = "zła ilość wartości PTU, błąd liczby lub próba zdefiniowania takich samych stawek jakie są w pamięci fiskalnej drukarki";
                        break;
                    }
                case 13:
                    {
                        bledy = "próba fiskalizacji sfiskalizowanego urządzenia";
                        break;
                    }
                case 14:
                    {
                        bledy = "próba przesłania do RAM nagłówka dla urządzenia sfiskalizowanego";
                        break;
                    }
                case 15:
                    {
                        bledy = "błąd w dodatkowych liniach nagłówka";
                        break;
                    }
                case 16:
                    {
                        bledy = "błędna nazwa";
                        break;
                    }
                case 17:
                    {
                        bledy = "błędne oznaczenie ilości";
                        break;
                    }
                case 18:
                    {
                        bledy = "błędne oznaczenie stawki PTU (lub brak) lub próba sprzedaży w stawce nieaktywnej";
                        break;
                    }
                case 19:
                    {
                        bledy = "błąd wartości CENA (lub brak)";
                        break;
                    }
                case 20:
                    {
                        bledy = "błąd wartości BRUTTO lub RABAT lub ilość x cena != wartość";
                        break;
                    }
                case 21:
                    {
                        bledy = "sekwencja odebrana przez drukarkę przy wyłączonym trybie transakcji";
                        break;
                    }
                case 22:
                    {
                        bledy = "błąd operacji STORNO lub błąd operacji z rabatem np. wartość towaru po uwzględnieniu rabatu wychodzi ujemna";
                        break;
                    }
                case 23:
                    {
                        bledy = "błędna liczba rekordów (linii) paragonu";
                        break;
                    }
                case 24:
                    {
                        bledy = "przepełnienie bufora drukarki";
                        break;
                    }
                case 25:
                    {
                        bledy = "błędny kod terminala/ kasjera (zła długość lub format), lub błędna treść dodatkowych linii";
                        break;
                    }
                case 26:
                    {
                        bledy = "błąd kwoty WPLATA";
                        break;
                    }
                case 27:
                    {
                        bledy = "błędna suma całkowita TOTAL lub błędna kwota RABAT";
                        break;
                    }
                case 28:
                    {
                        bledy = "przepełnienie totalizera (max 2.684.354,56)";
                        break;
                    }
                case 29:
                    {
                        bledy = "żądanie zakończenia trybu transakcji, w momencie kiedy nie został on jeszcze włączony";
                        break;
                    }
                case 30:
                    {
                        bledy = "błąd kwoty WPŁATA (syntaktyka)";
                        break;
                    }
                case 31:
                    {
                        bledy ="nadmiar dodawania (przekroczenie zakresu gotówki w kasie)";
                        break;
                    }
                case 32:
                    {
                        bledy = "wartość po odjęciu staje się ujemna";
                        break;
                    }
                case 33:
                    {
                        bledy = "błąd napisu <zmiana> lub <kasjer> lub <numer> lub <kaucja>";
                        break;
                    }
                case 34:
                    {
                        bledy = "błąd jednej z kwot lub pozostałych napisów";
                        break;
                    }
                case 35:
                    {
                        bledy = "zerowy stan totalizerów";
                        break;
                    }
                case 36:
                    {
                        bledy = "już istnieje zapis o tej dacie";
                        break;
                    }
                case 37:
                    {
                        bledy = "operacja przerwana z klawiatury (przed rozpoczęciem drukowania)";
                        break;
                    }
                case 38:
                    {
                        bledy = "błąd nazwy";
                        break;
                    }
                case 39:
                    {
                        bledy = "błąd oznaczenia PTU";
                        break;
                    }
                case 40:
                    {
                        bledy = "brak w pamięci RAM nagłówka lub błąd blokujący tryb fiskalny (ERR, CLR, FULL)";
                        break;
                    }
                case 41:
                    {
                        bledy = "błąd napisu <numer_kasy> (za długi lub zawierający błędne znaki)";
                        break;
                    }
                case 42:
                    {
                        bledy = "błąd napisu <numer_kasjera>";
                        break;
                    }
                case 43:
                    {
                        bledy = "błąd napisu <numer_par>";
                        break;
                    }

                case 44:
                    {
                        bledy = "błąd napisu <kontrahent>";
                        break;
                    }

                case 45:
                    {
                        bledy = "błąd napisu <terminal>";
                        break;
                    }

                case 46:
                    {
                        bledy = "błąd napisu <nazwa_karty>";
                        break;
                    }

                case 47:
                    {
                        bledy = "błąd napisu <numer_karty>";
                        break;
                    }
                case 48:
                    {
                        bledy = "błąd napisu <data_m>";
                        break;
                    }
                case 49:
                    {
                        bledy = "błąd napisu <data_r>";
                        break;
                    }

                case 50:
                    {
                        bledy = "błąd napisu <kod_autoryz>";
                        break;
                    }

                case 51:
                    {
                        bledy = "błąd wartości <kwota>";
                        break;
                    }
            }
            return bledy;
        }        
    }

}
