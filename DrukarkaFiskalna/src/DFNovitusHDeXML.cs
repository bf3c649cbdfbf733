/*
 * Drives a fiscal receipt printer that accepts XML packets, over TCP or a serial port. Each
 * operation calls PoczatekDokumentu to start a fresh "pakiet" document in ObiektXML and Glowny. It
 * appends one or more command elements and hands the document to KomendaNovitus, which encodes it,
 * sends it in chunks and, when asked, collects and parses the reply into OdpowiedzXML. A receipt
 * runs through WydrukujParagonOnline: the header reads the sales totalizers into Totalizery, each
 * line goes out as its own packet, and the summary sends payments, closes the receipt, rereads the
 * totalizers and checks that they grew by the receipt total. UstawKomunikacje picks the transport
 * and reads the version, unique number and status that other methods rely on.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml;

namespace DrukarkaFiskalna
{
    public class DFNovitusHDeXML: DF
    {
        /// <summary>
        /// Sales totals keyed by the "nazwa" attribute of each node in the printer's
        /// device-information reply. OdczytajTotalizery and OdczytajInformacje add or overwrite
        /// entries and never remove any, so the list keeps its last values between calls. The
        /// receipt summary compares the list's sum before and after closing.
        /// </summary>
        protected SortedList<string, decimal> Totalizery = new SortedList<string, decimal>();
        /// <summary>
        /// Request being built. PoczatekDokumentu replaces it with a new document, so anything
        /// appended before that call is dropped. KomendaNovitus sends its whole InnerXml.
        /// </summary>
        protected XmlDocument ObiektXML;
        /// <summary>
        /// Parsed reply of the last KomendaNovitus(true) call. KomendaNovitus sets it to null at
        /// its start, so it stays null after a send-only call or when no reply could be parsed.
        /// </summary>
        protected XmlDocument OdpowiedzXML;
        /// <summary>
        /// Root "pakiet" element of ObiektXML, to which commands are appended. It must come from
        /// the same PoczatekDokumentu call as the current ObiektXML, or the appended commands are
        /// not sent.
        /// </summary>
        protected XmlNode Glowny;

        /// <summary>
        /// Asks for a printout from protected memory. Both "od" and "do" carry Numer, so the range
        /// is that single document, and "rodzaj" selects receipt or invoice. NumerUnikatowy is the
        /// value last read by OdczytajInformacje. No reply is awaited, so true only means the
        /// packet was sent.
        /// </summary>
        public override bool WydrukKopiiDokumentuZPamieciFiskalnej(int Numer, bool CzyParagon,
         DateTime Od, DateTime Do)
        {
            if (!PoczatekDokumentu())
            {
                return false;
            }

            var Polecenie = ObiektXML.CreateElement("raport");
            Polecenie.InnerText = string.Empty;
            var Atrybut = ObiektXML.CreateAttribute("typ");
            Atrybut.Value = "pamiec_chroniona";
            Polecenie.Attributes.Append(Atrybut);

            Atrybut = ObiektXML.CreateAttribute("od");
            Atrybut.Value = Numer.ToString();
            Polecenie.Attributes.Append(Atrybut);

            Atrybut = ObiektXML.CreateAttribute("do");
            Atrybut.Value = Numer.ToString();
            Polecenie.Attributes.Append(Atrybut);

            Atrybut = ObiektXML.CreateAttribute("rodzaj");
            Atrybut.Value = CzyParagon ? "paragon" : "faktura";
            Polecenie.Attributes.Append(Atrybut);

            Atrybut = ObiektXML.CreateAttribute("numer_unikatowy");
            Atrybut.Value = NumerUnikatowy;
            Polecenie.Attributes.Append(Atrybut);

            Glowny.AppendChild(Polecenie);

            return KomendaNovitus(false);
        }

        /// <summary>
        /// Packaging is printed separately and packaging-only documents are allowed; both overrides
        /// return a fixed true.
        /// </summary>
        protected override bool CzyOsobnoDrukowacOpakowania
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Fixed TCP timing overrides: 200 here, 50 for the transmission gap and 100 for completing
        /// a reply.
        /// </summary>
        protected override int DomyslnyCzasOczekiwaniaTCP
        {
            get { return 200; }
        }

        public override int IloscLinijekDlaParagonuOnLine
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// True when WersjaDrukarki, taken from the version reply in OdczytajInformacje, contains
        /// ONLINE in any letter case. WydrukujDuzyNumerWnetrze chooses its space encoding from
        /// this.
        /// </summary>
        public bool CzyOnline
        {
            get
            { return WersjaDrukarki.ToUpper().Contains("ONLINE"); }
        }

        public override int MaksymalnaDlugoscDuzegoNumerka
        {
            get
            {
                return 9;
            }
        }

        protected override bool CzyMozliwaObslugaSamychOpakowan
        {
            get
            {
                return true;
        }
        }

        protected override int MozliwaPrzerwaWTransmisjiTCPMilisekund
        {
            get
            {
                return 50;
            }
        }

        public override int CzasOczekiwaniaNaSkompletowanieOdpowiedziWMs
        {
            get
            {
                return 100;
            }
        }

        public override string NazwaDrukarki()
        {
            return "Novitus HDe XML " + WersjaDrukarki;
        }

        /// <summary>
        /// Starts a new request by replacing ObiektXML with an empty document whose root is
        /// "pakiet" and pointing Glowny at that root. It always returns true; every caller still
        /// checks the result before appending commands.
        /// </summary>
        protected bool PoczatekDokumentu()
        {
            ObiektXML = new XmlDocument();
            Glowny = ObiektXML.CreateElement("pakiet");
            Glowny.InnerText = string.Empty;
            ObiektXML.AppendChild(Glowny);

            return true;
        }

        /// <summary>
        /// Prints a QR code as a non-fiscal printout without its header. The printout holds one
        /// "linia" of type qr_kod with Kod passed through StringNieDluzszyNiz at limit 120, and it
        /// is sent without awaiting a reply.
        /// </summary>
        public override bool WydrukujKODQR(string Kod)
        {
            if (!PoczatekDokumentu())
            {
                return false;
            }

            var Polecenie = ObiektXML.CreateElement("wydruk_niefiskalny");
            Polecenie.InnerText = string.Empty;
            var Atrybut = ObiektXML.CreateAttribute("naglowek_wydruku_niefiskalnego");
            Atrybut.Value = "nie";
            Polecenie.Attributes.Append(Atrybut);

            XmlNode dd = null;

            dd = ObiektXML.CreateElement("linia");
            Atrybut = ObiektXML.CreateAttribute("typ");
            Atrybut.Value = "qr_kod";
            dd.Attributes.Append(Atrybut);
            dd.InnerText = StringNieDluzszyNiz(Kod, 120);

            Polecenie.AppendChild(dd);

            Glowny.AppendChild(Polecenie);

            return KomendaNovitus(false);
        }

        /// <summary>
        /// Builds the card-payment confirmation as plain lines and prints it through
        /// WydrukNiefiskalny, so spaces become "&amp;#32;" unless the semaphore turns that off. The
        /// three customer-name fields together form the card-number line.
        /// </summary>
        protected override bool WydrukPotwierdzeniaKK(bool CzyOryginal)
        {
            List<string> Dane = new List<string>();
            
            Dane.Add("MID" + DaneParagonu.MID);
            Dane.Add("TID" + DaneParagonu.TID);
            Dane.Add("");
            Dane.Add("RACHUNEK NR " + DaneParagonu.NumerRachunku);
            Dane.Add("");
            Dane.Add("KARTA NR " + DaneParagonu.NazwaKlienta1 + " " + DaneParagonu.NazwaKlienta2 + " "+
                DaneParagonu.NazwaKlienta3);
            Dane.Add("");
            Dane.Add("KOD AUTORYZACJI " + DaneParagonu.KodAutoryzacji);
            Dane.Add("");
            // N2 formats with the current culture, so the amount prints with group separators and
            // exactly two decimals.
            Dane.Add("KWOTA " + DaneParagonu.KwotaNaKarcie.ToString("N2"));
            Dane.Add("");

            // Contains is case-sensitive, so only an upper-case PIN in SposobAutoryzacjiTransakcji
            // prints PIN ZGODNY. Any other authorisation gets two blank lines and a signature
            // line.
            if (DaneParagonu.SposobAutoryzacjiTransakcji.Contains("PIN"))
            {
                Dane.Add("PIN ZGODNY");
                
            }else
            {
                Dane.Add("");
                Dane.Add("");
                Dane.Add("Podpis :............................................");
            }

            return WydrukNiefiskalny(Dane);

        }

        /// <summary>
        /// Prints a receipt as a chain of separate packets: the header (which also records the
        /// starting totalizers), one packet per line, then the summary, whose result is returned. A
        /// header or line failure cancels the receipt on the printer and returns false.
        /// </summary>
        protected override bool WydrukujParagonOnline()
        {
            if (!WydrukujNaglowekParagonu())
            {
                AnulujParagon();
                return false;
            }

            // Element is passed by reference to WydrukujLinijkeParagonu, which in this class
            // leaves it unchanged.
            int Element = 1;
            for (int i = 0; i < DaneParagonu.Linijki.Count; i++)
            {
                ZapiszDoLogu("Linijka paragonu " + DaneParagonu.Linijki[i].NazwaTowaru + " " + DaneParagonu.Linijki[i].Ilosc.ToString() + " " +
                    DaneParagonu.Linijki[i].CenaBrutto.ToString() + " " + DaneParagonu.Linijki[i].StawkaVAT.ToString());
                if (WydrukujLinijkeParagonu(i, ref Element) != EnumWynikLinijki.Poprawnie)
                {
                    // The ERRLN prefix marks, in the message sent to WyslijKomunikatBledu, that
                    // the failure happened in the line loop.
                    KomunikatBledu = "ERRLN " + KomunikatBledu;
                    WyslijKomunikatBledu(KomunikatBledu);
                    AnulujParagon();
                    // After cancelling, a serial port that is still open is closed after a 200 ms
                    // pause. A close error is only reported, and false is returned either way.
                    if (PortRS != null)
                    {
                        try
                        {
                            if (PortRS.IsOpen)
                            {
                                Thread.Sleep(200);
                                PortRS.Close();
                            }
                        }
                        catch (Exception ex)
                        {
                            WyslijKomunikatBledu(ex.Message);
                        }
                    }
                    return false;
                }
            } // for i

            return WydrukujPodsumowanieParagonu();
        }

        protected override bool CzyPytacOStatusWTrakcieDruku
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Tells whether the bytes received so far form a complete reply. They must decode as UTF-8
        /// into well-formed XML, and the document's first child node must have a name containing
        /// PAKIET in any case. A partial reply fails to parse, which keeps the read loops in
        /// KomendaNovitus reading.
        /// </summary>
        protected bool SprawdzOdpowiedz(byte[] Odowiedz)
        {
            XmlDocument XML;
            string sOdpowiedz = System.Text.Encoding.UTF8.GetString(Odowiedz);
            try
            {
                XML = new XmlDocument();
                XML.LoadXml(sOdpowiedz);
            }
            catch (Exception)
            {
                return false;
            }

            if (!XML.HasChildNodes)
            {
                return false;
            }

            if (XML.ChildNodes[0].Name.ToUpper().Contains("PAKIET"))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Sends the current ObiektXML and, when CzyOdpowiedz is true, reads the reply into
        /// OdpowiedzXML. It returns false when there is no transport or no document, when a send
        /// fails, when the serial port cannot be opened, when no reply arrives or when the reply is
        /// not XML. With CzyOdpowiedz false it returns true once every chunk is sent.
        /// KomunikatBledu receives the reason for open, receive and parse failures.
        /// </summary>
        protected bool KomendaNovitus(bool CzyOdpowiedz)
        {
            OdpowiedzXML = null;

            if ((!CzyPolaczenieEthernet) && (PortRS == null))
            {
                return false;
            }

            // Up to 10 read attempts. An empty read or a reply that is still incomplete each uses
            // one attempt and waits 100 ms before the next read.
            int IloscProb = 10;
            int DlugoscFragmentu;
            bool CzyUstawisc = false;
            // Set only when this call opened the serial port, so the port is closed afterwards
            // only in that case and a port that was already open stays open.
            bool CzyPortRsZamknac = false;

            byte[] Wyslij = new byte[0];
            byte[] Bufor = new byte[0];
            byte[] OdbiorZrealizowany = new byte[0];
            // Chunk size in bytes. Example: a 4500-byte request goes out as 2000, 2000 and 500
            // bytes, with a 1500 ms pause before the second and the third chunk.
            int Ilosc = 2000;

            if (ObiektXML == null)
            {return false;}

            // InnerXml escapes the "&" of text like "&#32;" as "&amp;#32;", and only that sequence
            // is turned back into "&#32;", so the printer gets a real character reference. The request is
            // encoded in code page 1250, while the reply below is read as UTF-8.
            Wyslij = System.Text.Encoding.GetEncoding(1250).GetBytes(ObiektXML.InnerXml.Replace("&amp;#32;", "&#32;"));
            // A send failure in any chunk returns false at once, and the chunks before it have
            // already gone out.
            for (int i = 0; i < Wyslij.Length;)
            {
                if (i > 0)
                {Thread.Sleep(1500);}

                // The chunk length is the smaller of 2000 and the bytes that remain.
                DlugoscFragmentu = Wyslij.Length - i >= Ilosc ? Ilosc : Wyslij.Length - i;
                Bufor = new byte[DlugoscFragmentu];

                for (int j = i; j < i + DlugoscFragmentu; j++)
                {
                    Bufor[j - i] = Wyslij[j];
                }

                // A 10 ms pause comes before each TCP chunk, and the serial branch below waits 50
                // ms before each chunk.
                if (CzyPolaczenieEthernet)
                { Thread.Sleep(10);}

                if (CzyPolaczenieEthernet)
                {
                    // A failed TCP send drops the connection through Rozlacz before returning
                    // false.
                    if (!WyslijKomunikatTCP(Bufor))
                    {
                        Rozlacz();
                        return false;
                    }
                }
                else
                {
                    // The port is opened here if needed. An open failure appends the exception
                    // text to KomunikatBledu and returns before anything is sent.
                    if (!PortRS.IsOpen)
                    {
                        CzyPortRsZamknac = true;
                        try { PortRS.Open(); }
                        catch (Exception ex)
                        {
                            KomunikatBledu += ex.Message;
                            WyslijKomunikatBledu(KomunikatBledu);
                            return false;
                        }
                    }
                    Thread.Sleep(50);
                    // After a failed serial send the port is closed again, after a 200 ms pause,
                    // only if this call opened it.
                    if (!WyslijRS(Bufor))
                    {
                        if (PortRS.IsOpen)
                        {
                            if (CzyPortRsZamknac)
                            {
                                try
                                {
                                    Thread.Sleep(200);
                                    PortRS.Close();
                                }
                                catch (Exception ex)
                                {
                                    WyslijKomunikatBledu(ex.Message);
                                    KomunikatBledu = ex.Message;
                                }
                            }
                        }

                        return false;
                    }
                }


                // Advancing by the full chunk size is enough: after the last, shorter chunk, i
                // passes Wyslij.Length and the loop ends.
                i += Ilosc;

            } //for i

            // Received bytes pile up in OdbiorZrealizowany because a reply may arrive in several
            // pieces. SprawdzOdpowiedz is rerun on the whole buffer after each piece.
            OdbiorZrealizowany = new byte[0];
            if (CzyPolaczenieEthernet)
            {
                if (CzyOdpowiedz)
                {
                    while (((!CzyUstawisc) && (IloscProb > 0)))
                    {
                        Bufor = new byte[0];
                        Bufor = OdczytajOdpowiedzTCP(80);
                        // A reported loss of the TCP link ends the loop at once by using up the
                        // remaining attempts.
                        if (CzyBrakKomunikacjiTCP)
                        {
                            IloscProb = 0;
                        }
                        else
                            if (Bufor.Length < 1)
                        {
                            IloscProb--;
                            Thread.Sleep(100);
                        }
                        else
                        {
                            OdbiorZrealizowany = SumaTabel(OdbiorZrealizowany, Bufor);
                            if (SprawdzOdpowiedz(OdbiorZrealizowany))
                            {
                                CzyUstawisc = true;
                            }
                            else
                            {
                                IloscProb--;
                                Thread.Sleep(100);
                            }
                        }
                    } // while
                } // if
            } //
            else
            {
                if (CzyOdpowiedz)
                {
                    while (((!CzyUstawisc) && (IloscProb > 0)))
                    {
                        Wyslij = new byte[0];
                        // The serial branch reuses Wyslij as its receive buffer, since the request
                        // bytes are no longer needed once every chunk is sent.
                        Wyslij = OdbierzRS(0);
                        if (Wyslij.Length < 1)
                        {
                            IloscProb--;
                            Thread.Sleep(100);
                        }
                        else
                        {
                            OdbiorZrealizowany = SumaTabel(OdbiorZrealizowany, Wyslij);
                            if (SprawdzOdpowiedz(OdbiorZrealizowany))
                            {
                                CzyUstawisc = true;
                            }
                            else
                            {
                                IloscProb--;
                                Thread.Sleep(100);
                            }
                        }

                    } // while

                } // if CzyOdpowiedz
                // The serial port is released here whether or not a reply was awaited, but only
                // when this call opened it.
                if (PortRS.IsOpen)
                {
                    if (CzyPortRsZamknac)
                    {
                        try
                        {
                            Thread.Sleep(200);
                            PortRS.Close();
                        }
                        catch (Exception ex)
                        {
                            WyslijKomunikatBledu(ex.Message);
                            KomunikatBledu = ex.Message;
                        } //
                    }
                }
            } //Else

            // Send-only calls return here, leaving OdpowiedzXML null.
            if (!CzyOdpowiedz)
            {
                return true;
            }

            // Whatever was received is parsed below even if SprawdzOdpowiedz never accepted it.
            // After the tenth attempt, such a reply ends either as a parse error, with the raw
            // text in KomunikatBledu, or as a parsed document whose first node lacks PAKIET.
            if (OdbiorZrealizowany.Length < 1)
            {
                KomunikatBledu = "Brak odpowiedzi drukarki";
                return false;
            }
            string OdpowiedzStr = System.Text.Encoding.UTF8.GetString(OdbiorZrealizowany);
            try
            {
                OdpowiedzXML = new XmlDocument();
                OdpowiedzXML.LoadXml(OdpowiedzStr);
            }
            catch (Exception ex)
            {
                KomunikatBledu = "Błąd odczytu odpowiedzi XML " + ex.Message + "\n\r" + OdpowiedzStr;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sends a "dle_pl" status request and checks the attributes of the first element inside
        /// the reply's first node. Online must be "tak", and brak_papieru and blad_urzadzenia must
        /// be "nie". A failing check sets KomunikatBledu and returns false at once. An absent
        /// attribute is not checked, and a reply with no inner element counts as success.
        /// </summary>
        public  override bool OdczytajStatusSzybko()
        {
            if (!PoczatekDokumentu())
            {
                return false;
            }

            var Polecenie = ObiektXML.CreateElement("dle_pl");
            Polecenie.InnerText = string.Empty;
            Glowny.AppendChild(Polecenie);

            if (!KomendaNovitus(true))
            {
                return false;
            }

            if (OdpowiedzXML == null)
                return false;

            if (OdpowiedzXML.ChildNodes.Count > 0)
            {
                if (OdpowiedzXML.ChildNodes[0].ChildNodes.Count > 0)
                {
                    foreach (XmlAttribute Atrybut in OdpowiedzXML.ChildNodes[0].ChildNodes[0].Attributes)
                    {
                        switch (Atrybut.Name)
                        {
                            case "online":
                                {
                                    if (Atrybut.Value != "tak")
                                    {KomunikatBledu = "Drukarka nie jest w trybie on-line"; return false;}
                                    break;
                                }
                            case "brak_papieru":
                                {
                                    if (Atrybut.Value != "nie")
                                        {KomunikatBledu = "Brak papieru"; return false;}
                                    break;
                                }
                            case "blad_urzadzenia":
                                {
                                    if (Atrybut.Value != "nie")
                                        {KomunikatBledu = "Błąd urządzenia"; return false; }
                                    break;
                                }
                        }// switch
                    } //foreach
                }
            }
            return true;
        }

        /// <summary>
        /// Chooses the transport from Parametry after trimming and upper-casing it, then queries
        /// the printer. OdczytajInformacje fills NumerUnikatowy, WersjaDrukarki and Totalizery, and
        /// OdczytajStatusSzybko checks the printer's state; the results of both queries are ignored
        /// here.
        /// </summary>
        public override void UstawKomunikacje(string Parametry, byte pNumerZwolnionejStawkiVAT)
        {
            NumerZwolnionejStawkiVAT = pNumerZwolnionejStawkiVAT;
            Parametry = Parametry.Trim().ToUpper();
            // Text with COM anywhere in it selects the serial port; any other text is read as host
            // and port.
            if (!Parametry.Contains("COM"))
            {
                CzyPolaczenieEthernet = true;
                PortRS = null;
                string[] AdresIPIPort;
                // Host and port may be separated by a comma, pipe, semicolon or colon. Example:
                // "PRINTER;7000" gives AdresIP "PRINTER" and Port 7000, while "PRINTER" alone or
                // "PRINTER:X" gives the default port 6001.
                AdresIPIPort = Parametry.Split(new char[] { ',', '|', ';', ':' });
                try
                {
                    AdresIP = AdresIPIPort[0].Trim();
                    if (AdresIPIPort.Length > 1)
                    {
                        if (!int.TryParse(AdresIPIPort[1].Trim(), out Port))
                            Port = 6001;
                    }
                    else
                        Port = 6001;
                }
                catch (Exception) { };
            }
            else
            {
                CzyPolaczenieEthernet = false;

                // An existing SerialPort object is kept and reconfigured by UstawPortRS instead of
                // being replaced.
                if(PortRS==null)
                    PortRS = new SerialPort();

                UstawPortRS(Parametry);
            }
            OdczytajInformacje();
            OdczytajStatusSzybko();
        }

        /// <summary>
        /// Prints the lines of X as a non-fiscal printout without its header, each line in font 1
        /// and not inverted, and sends it without awaiting a reply.
        /// </summary>
        protected override bool WydrukujDuzyNumerWnetrze(List<string> X, string NR)
        {
            if (!PoczatekDokumentu())
            {
                return false;
            }

            var Polecenie = ObiektXML.CreateElement("wydruk_niefiskalny");
            Polecenie.InnerText = string.Empty;
            var Atrybut = ObiektXML.CreateAttribute("naglowek_wydruku_niefiskalnego");
            Atrybut.Value = "nie";
            Polecenie.Attributes.Append(Atrybut);
            XmlNode dd = null;
            string Tekst;

            foreach (string Element in X)
            {
                // Non-online models get spaces as the ESC character (0x1B). Online models get them
                // as a "&#32;" reference, which KomendaNovitus restores from its escaped form. In
                // both cases '#' becomes 'Ö'.
                if (!CzyOnline)
                {
                    Tekst = Element.Replace(" ", "\x1B");
                    Tekst = Tekst.Replace("#", "Ö");
                }
                else
                {
                    Tekst = Element.Replace("#", "Ö");
                    Tekst = Tekst.Replace(" ", "&#32;");


                }
                dd = ObiektXML.CreateElement("linia");

                dd.InnerText = Tekst;

                Atrybut = ObiektXML.CreateAttribute("numer_czcionki");
                Atrybut.Value = "1";
                dd.Attributes.Append(Atrybut);

                Atrybut = ObiektXML.CreateAttribute("negatyw");
                Atrybut.Value = "nie";
                dd.Attributes.Append(Atrybut);



                Polecenie.AppendChild(dd);
            }
            Glowny.AppendChild(Polecenie);

            return KomendaNovitus(false);
        }

        /// <summary>
        /// Shows text on the display. The text is split at '\n', blank lines are skipped, and each
        /// remaining line is cut into pieces of at most 20 characters that fill attributes linia_1
        /// to linia_8 in order. Pieces past the eighth are dropped and unused slots are sent empty.
        /// Example: a 25-character line followed by a 3-character line gives linia_1 with 20
        /// characters, linia_2 with 5, linia_3 with 3, and linia_4 to linia_8 empty. Send failures
        /// are not reported.
        /// </summary>
        public override void WyslanieDoWyswietlacza(string TekstDoWyslania)
        {
            if (!PoczatekDokumentu())
            {
                {return;}
            }

            var Polecenie = ObiektXML.CreateElement("sterowanie");
            Polecenie.InnerText = string.Empty;
            var Atrybut = ObiektXML.CreateAttribute("akcja");
            Atrybut.Value = "wyswietlanie";
            Polecenie.Attributes.Append(Atrybut);

            string[] Linijki = TekstDoWyslania.Split(new char[] { '\n' });
            List<string> NoweLinijki = new List<string>();
            int Dlugosc = 0;
            int Koniec = 0;
            string Nowa = string.Empty;

            foreach (string Linijka in Linijki)
            {
                // A line of only whitespace is skipped, but a kept line keeps its own spaces, and
                // a '\r' left by "\r\n" stays in the text.
                if (Linijka.Trim().Length > 0)
                {
                    for (Dlugosc = 0; Dlugosc < Linijka.Length; Dlugosc += 20)
                    {
                        Koniec = Dlugosc + 20;
                        if (Koniec > Linijka.Length)
                            Koniec = Linijka.Length;
                        Nowa = Linijka.Substring(Dlugosc, Koniec - Dlugosc);
                        NoweLinijki.Add(Nowa);
                    }
                }
            }

            // Dlugosc is reused here as the 1-based slot number.
            for (Dlugosc = 1; Dlugosc < 9; Dlugosc++)
            {
                Atrybut = ObiektXML.CreateAttribute("linia_" + Dlugosc.ToString().Trim());

                if (NoweLinijki.Count >= Dlugosc)
                {
                    Atrybut.Value = NoweLinijki[Dlugosc-1];
                }
                else
                    Atrybut.Value = string.Empty;
                Polecenie.Attributes.Append(Atrybut);
            }

            Glowny.AppendChild(Polecenie);

            KomendaNovitus(false);
        }

        /// <summary>
        /// Prints an order slip through WydrukNiefiskalny: a title line, then each receipt line's
        /// unnormalised product name, trimmed.
        /// </summary>
        public override bool WydrukujZamowienie()
        {
            List<string> Dane = new List<string>();
            Dane.Add("Zamówienie");
            foreach (RozkazDFLinijka Linijka in DaneParagonu.Linijki)
            {
                Dane.Add(Linijka.NazwaTowaruBezNormalizacji.Trim());
            }
            return WydrukNiefiskalny(Dane);
        }



        /// <summary>
        /// Maps a payment-method name to the printer's payment type by upper-case substring tests.
        /// The tests run in order and a later match overrides an earlier one, so currency beats
        /// card, card beats transfer, and the voucher words come last. Examples: "Karta Visa" gives
        /// karta, "Przelew EUR" gives waluta_obca, "BON" gives voucher and "VOUCHER" gives bon. A
        /// name that matches nothing stays gotowka.
        /// </summary>
        protected string NazwaFpDlaDF(string NazwaZSystemu)
        {
            NazwaZSystemu = NazwaZSystemu.ToUpper().Trim();
            string Wynik = "gotowka";

            if ((NazwaZSystemu.Contains("PRZELEW")) ||
                (NazwaZSystemu.Contains("BLIK")) ||
                (NazwaZSystemu.Contains("KONTO"))
                )
            {
                Wynik = "przelew";
            }

            if ((NazwaZSystemu.Contains("KART")) ||
                (NazwaZSystemu.Contains("CARD")) ||
                (NazwaZSystemu.Contains("VISA")) ||
                (NazwaZSystemu.Contains("DINN")) ||
                (NazwaZSystemu.Contains("ELAVON")) ||
                (NazwaZSystemu.Contains("FIRST"))
                )
            {
                Wynik = "karta";
            }

            if ((NazwaZSystemu.Contains("EUR")) ||
                (NazwaZSystemu.Contains("SEK")) ||
                (NazwaZSystemu.Contains("DKK")) ||
                (NazwaZSystemu.Contains("NOK")) ||
                (NazwaZSystemu.Contains("USD")) ||
                (NazwaZSystemu.Contains("WALUT"))
                )
            {
                Wynik = "waluta_obca";
            }

            if ((NazwaZSystemu.Contains("BON")) ||
                (NazwaZSystemu.Contains("TALON"))
                )
            {
                Wynik = "voucher";
            }

            if (NazwaZSystemu.Contains("VOUCHER"))
            {
                Wynik = "bon";
            }


            return Wynik;
        }

        /// <summary>
        /// Finishes a receipt in two packets, payments first and then the closing command, and
        /// checks the result against the printer's totalizers. It returns true only when the
        /// totalizers read after closing exceed those saved by WydrukujNaglowekParagonu by exactly
        /// SumaP. The results of both sends are ignored, so a failed send shows up only through
        /// this comparison.
        /// </summary>
        protected override bool WydrukujPodsumowanieParagonu()
        {
            if (!PoczatekDokumentu())
            {
                return false;
            }

            XmlNode dd = null;

            // SumaP, the total without deposits, is the receipt amount declared at closing and
            // checked against the totalizers. Suma, the full total, is the payment amount unless a
            // split is parsed below.
            decimal SumaP = SumaDokumentuBezKaucji();

            decimal Suma = SumaDokumentu();
            decimal RoznicaWKwotach = 0;

            // With a second payment form, the first form's amount is read from the number at the
            // end of FormaPlatnosci, and the rest of the full total goes to DrugaFormaPlatnosci.
            // Example: a total of 120.00 and FormaPlatnosci "KARTA 50.00" give 50.00 by card and
            // 70.00 by the second form.
            if (DaneParagonu.DrugaFormaPlatnosci.Length > 0)
            {
                string Tekst = string.Empty;
                int i;
                // Scans back from the end over digits and dots. i stops on the first other
                // character, which Substring keeps and Trim removes when it is a space.
                for (i =  DaneParagonu.FormaPlatnosci.Length - 1; i>=0; i-- )
                {
                    if (((DaneParagonu.FormaPlatnosci[i] >= '0') &&
                        (DaneParagonu.FormaPlatnosci[i] <= '9')) ||
                        (DaneParagonu.FormaPlatnosci[i] == '.'))
                        continue;

                    break;
                }

                Tekst = DaneParagonu.FormaPlatnosci.Substring(i).Trim();

                // The dot becomes a comma before parsing with the current culture. If no number is
                // found, as with "KARTA", the whole total goes to the first form and no second
                // payment element is added.
                if (decimal.TryParse(Tekst.Replace('.', ','), out Suma))
                {
                    RoznicaWKwotach = SumaDokumentu() - Suma;
                }
                else
                    Suma = SumaDokumentu();
            }

            dd = ObiektXML.CreateElement("platnosc");
            dd.InnerText = string.Empty;

            var Atrybut = ObiektXML.CreateAttribute("typ");
            // The type is derived from the full FormaPlatnosci text, amount included.
            Atrybut.Value = NazwaFpDlaDF(DaneParagonu.FormaPlatnosci);
            dd.Attributes.Append(Atrybut);

            Atrybut = ObiektXML.CreateAttribute("akcja");
            Atrybut.Value = "dodaj";
            dd.Attributes.Append(Atrybut);

            Atrybut = ObiektXML.CreateAttribute("wartosc");
            Atrybut.Value = Narzedzia.SqlKonw.Dec(Suma);
            dd.Attributes.Append(Atrybut);

            Atrybut = ObiektXML.CreateAttribute("kurs");
            Atrybut.Value = "1";
            dd.Attributes.Append(Atrybut);

            Atrybut = ObiektXML.CreateAttribute("tryb");
            Atrybut.Value = "platnosc";
            dd.Attributes.Append(Atrybut);

            Glowny.AppendChild(dd);

            // A second payment is sent only when the difference is non-zero. The difference is
            // negative when the parsed amount exceeds the total.
            if (RoznicaWKwotach != 0)
            {
                //FormaPlatnosci 2
                dd = ObiektXML.CreateElement("platnosc");
                dd.InnerText = string.Empty;

                Atrybut = ObiektXML.CreateAttribute("typ");
                Atrybut.Value = NazwaFpDlaDF(DaneParagonu.DrugaFormaPlatnosci);
                dd.Attributes.Append(Atrybut);

                Atrybut = ObiektXML.CreateAttribute("akcja");
                Atrybut.Value = "dodaj";
                dd.Attributes.Append(Atrybut);

                Atrybut = ObiektXML.CreateAttribute("wartosc");
                Atrybut.Value = Narzedzia.SqlKonw.Dec(RoznicaWKwotach);
                dd.Attributes.Append(Atrybut);

                Atrybut = ObiektXML.CreateAttribute("kurs");
                Atrybut.Value = "1";
                dd.Attributes.Append(Atrybut);

                Atrybut = ObiektXML.CreateAttribute("tryb");
                Atrybut.Value = "platnosc";
                dd.Attributes.Append(Atrybut);

                Glowny.AppendChild(dd);
            }

            // Payments go out as their own packet before the close command is built in a fresh
            // document.
            KomendaNovitus(false);

            if (!PoczatekDokumentu())
            {
                return false;
            }

            // Suma2 starts as the sum of Totalizery as last read; within WydrukujParagonOnline
            // that read is the one made by the receipt header.
            decimal Suma2 = 0;

            foreach (decimal Wartosc in Totalizery.Values)
            {
                Suma2 += Wartosc;
            }



            dd = ObiektXML.CreateElement("paragon");

            Atrybut = ObiektXML.CreateAttribute("akcja");

            dd.InnerText = string.Empty;
            Atrybut = ObiektXML.CreateAttribute("akcja");
            Atrybut.Value = "zamknij";
            dd.Attributes.Append(Atrybut);

            Atrybut = ObiektXML.CreateAttribute("numer_systemowy");
            Atrybut.Value = DaneParagonu.NumerRachunku;
            dd.Attributes.Append(Atrybut);

            Atrybut = ObiektXML.CreateAttribute("numer_kasy");
            Atrybut.Value = Narzedzia.Parametry.SSP_Nr.ToString().Trim();
            dd.Attributes.Append(Atrybut);

            Atrybut = ObiektXML.CreateAttribute("kasjer");
            // The cashier name goes through StringNieDluzszyNiz at limit 30.
            Atrybut.Value = StringNieDluzszyNiz(DaneParagonu.Operator, 30);
            dd.Attributes.Append(Atrybut);

            Atrybut = ObiektXML.CreateAttribute("kwota");
            Atrybut.Value = Narzedzia.SqlKonw.Dec(SumaP);
            dd.Attributes.Append(Atrybut);

            // The "nip" attribute is added only when the buyer's NIP is not blank.
            if (DaneParagonu.NIP.Trim().Length > 0)
            {
                Atrybut = ObiektXML.CreateAttribute("nip");
                Atrybut.Value = DaneParagonu.NIP.Trim();
                dd.Attributes.Append(Atrybut);
            }

            // Each payment text is printed on the receipt as a non-fiscal line with identifier 11,
            // one line for each payment form given.
            XmlNode ee = ObiektXML.CreateElement("linia_niefiskalna");
            Atrybut = ObiektXML.CreateAttribute("typ");
            Atrybut.Value = "linia";
            ee.Attributes.Append(Atrybut);

            Atrybut = ObiektXML.CreateAttribute("identyfikator");
            Atrybut.Value = "11";
            ee.Attributes.Append(Atrybut);

            Atrybut = ObiektXML.CreateAttribute("wartosc");
            Atrybut.Value = DaneParagonu.FormaPlatnosci.Trim();
            ee.Attributes.Append(Atrybut);

            dd.AppendChild(ee);

            if (DaneParagonu.DrugaFormaPlatnosci.Length > 0)
            {
                ee = ObiektXML.CreateElement("linia_niefiskalna");
                Atrybut = ObiektXML.CreateAttribute("typ");
                Atrybut.Value = "linia";
                ee.Attributes.Append(Atrybut);

                Atrybut = ObiektXML.CreateAttribute("identyfikator");
                Atrybut.Value = "11";
                ee.Attributes.Append(Atrybut);

                Atrybut = ObiektXML.CreateAttribute("wartosc");
                Atrybut.Value = DaneParagonu.DrugaFormaPlatnosci.Trim();
                ee.Attributes.Append(Atrybut);

                dd.AppendChild(ee);
            }





            Glowny.AppendChild(dd);

            KomendaNovitus(false);

            // After a 100 ms pause the totalizers are reread. This loop runs OdczytajTotalizery at
            // most four times and stops at the first success, and the true argument also stores
            // the last receipt number in DaneParagonu.NumerWydrukuFiskalnego.
            Thread.Sleep(100);

            int IlProb;
            for (IlProb = 3; ((!OdczytajTotalizery(true)) && (IlProb > 0)); IlProb--) ;


            foreach (decimal Wartosc in Totalizery.Values)
            {
                Suma2 -= Wartosc;
            }

            // Suma2 is now before minus after, so the test is whether after minus before equals
            // SumaP. Example: 1000.00 before, SumaP 25.50 and 1025.50 after give -25.50 + 25.50 =
            // 0 and true. If every reread failed, Totalizery is unchanged, Suma2 is 0, and only a
            // zero SumaP passes.
            if ((Suma2 + SumaP) == 0)
            {
                return true;
            }


            return false;
        }

        /// <summary>
        /// Invoices are sent whole by WydrukujPodsumowanieFaktury, so this header step sends
        /// nothing and reports success.
        /// </summary>
        protected override bool WydrukujNaglowekFaktury()
        {
            return true;
        }

        /// <summary>
        /// Reads the totalizers first, so that Totalizery holds the baseline the summary compares
        /// against, then opens a receipt in online mode with the pharmacy flag off. If that read
        /// fails, the method returns false before the receipt is opened.
        /// </summary>
        protected override bool WydrukujNaglowekParagonu()
        {
            if (!OdczytajTotalizery(false))
            {
                return false;
            }

            decimal SumaSprzedaży = 0;
            foreach (decimal Wartosc in Totalizery.Values)
            {
                SumaSprzedaży += Wartosc;
            }

            if (!PoczatekDokumentu())
            {
                return false;
            }


            XmlNode dd = ObiektXML.CreateElement("paragon");
            dd.InnerText = string.Empty;

            XmlAttribute Atrybut = ObiektXML.CreateAttribute("akcja");
            Atrybut.Value = "poczatek";
            dd.Attributes.Append(Atrybut);

            Atrybut = ObiektXML.CreateAttribute("tryb");
            Atrybut.Value = "online";
            dd.Attributes.Append(Atrybut);

            Atrybut = ObiektXML.CreateAttribute("apteczny");
            Atrybut.Value = "nie";
            dd.Attributes.Append(Atrybut);

            Glowny.AppendChild(dd);

            return KomendaNovitus(false);

        }

        /// <summary>
        /// Invoice lines are sent by WydrukujPodsumowanieFaktury, so this step sends nothing and
        /// reports success.
        /// </summary>
        protected override bool WydrukujLinijkeFaktury(int NumerLinijki)
        {
            return true;
        }


        /// <summary>
        /// Sends one receipt line as its own packet: a sale "pozycja" for ordinary goods, or a
        /// "kaucja" deposit element for returnable packaging. An index past the end of Linijki is
        /// logged and reported as Innyblad, as is a failed send.
        /// </summary>
        protected override EnumWynikLinijki WydrukujLinijkeParagonu(int NumerLinijki, ref int NumerLinijkiParagonu)
        {
            RozkazDFLinijka LinijkaParagonu;
            if (DaneParagonu.Linijki.Count > NumerLinijki)
            {
                LinijkaParagonu = DaneParagonu.Linijki[NumerLinijki];
            }
            else
            {
                ZapiszDoLogu("Brak linijki paragonu o numerze " + NumerLinijki.ToString());
                return EnumWynikLinijki.Innyblad;
            }

            if (!PoczatekDokumentu())
            {
                return EnumWynikLinijki.Innyblad;
            }

            XmlNode dd = ObiektXML.CreateElement("pozycja");
            dd.InnerText = string.Empty;

            XmlAttribute Atrybut = ObiektXML.CreateAttribute("akcja");

            string Litera = "A";

            bool Postojak = (!LinijkaParagonu.CzyOpakowanieZwrotne);

            // VAT numbers 1 to 7 map to letters A to G; any other number falls back to A.
            if (Postojak)
            {
                switch (LinijkaParagonu.StawkaVAT)
                {
                    case 1:
                        Litera = "A";
                        break;
                    case 2:
                        Litera = "B";
                        break;
                    case 3:
                        Litera = "C";
                        break;
                    case 4:
                        Litera = "D";
                        break;
                    case 5:
                        Litera = "E";
                        break;
                    case 6:
                        Litera = "F";
                        break;
                    case 7:
                        Litera = "G";
                        break;
                    default:
                        Litera = "A";
                        break;
                }

                string OpisRabatu = string.Empty;
                // A discount is described only when the base price is above the gross price.
                // Example: base 10.00, gross 8.00 and quantity 3 give an amount of 3 × 2.00 = 6.00
                // PLN and a ratio of 2/10 = 0.2, which ZaokraglijKwote rounds before it is
                // multiplied by 100 for the percent. A zero base price skips the percent and so
                // avoids dividing by zero.
                if (LinijkaParagonu.CenaPodstawowa > LinijkaParagonu.CenaBrutto)
                {
                    OpisRabatu = "Rabat " + 
                        Narzedzia.Kwota2String.KwotaWPostaciString(Narzedzia.ZaokraglanieLiczb.ZaokraglijKwote(LinijkaParagonu.Ilosc  * 
                        (LinijkaParagonu.CenaPodstawowa - LinijkaParagonu.CenaBrutto))) + " PLN ";

                    if (LinijkaParagonu.CenaPodstawowa > 0)
                    {
                        OpisRabatu += Narzedzia.Kwota2String.KwotaWPostaciString(
                            Narzedzia.ZaokraglanieLiczb.ZaokraglijKwote((LinijkaParagonu.CenaPodstawowa - LinijkaParagonu.CenaBrutto ) /
                            LinijkaParagonu.CenaPodstawowa) * 100) + "%";
                    }
                }


            // The VAT letter is put before the name unless CzyKontrolaSchodkaPodatkowego is set.
            // Prefix and name together go through StringNieDluzszyNiz at limit 38.
            Atrybut = ObiektXML.CreateAttribute("nazwa");
                Atrybut.Value = StringNieDluzszyNiz((Narzedzia.Parametry.CzyKontrolaSchodkaPodatkowego ? string.Empty : Litera) +
                    LinijkaParagonu.NazwaTowaru.Trim(), 38);
                        dd.Attributes.Append(Atrybut);

          
            Atrybut = ObiektXML.CreateAttribute("ilosc");
            Atrybut.Value = Narzedzia.SqlKonw.Dec(LinijkaParagonu.Ilosc);
            dd.Attributes.Append(Atrybut);

            Atrybut = ObiektXML.CreateAttribute("jednostka");
            Atrybut.Value = LinijkaParagonu.JM;
            dd.Attributes.Append(Atrybut);

            Atrybut = ObiektXML.CreateAttribute("stawka");
            Atrybut.Value = Litera;
            dd.Attributes.Append(Atrybut);

            Atrybut = ObiektXML.CreateAttribute("cena");
            Atrybut.Value = Narzedzia.SqlKonw.Dec(LinijkaParagonu.CenaBrutto);
            dd.Attributes.Append(Atrybut);

            // recepta, oplata and plu are sent as empty attributes.
            Atrybut = ObiektXML.CreateAttribute("recepta");
            Atrybut.Value = string.Empty;
            dd.Attributes.Append(Atrybut);

            Atrybut = ObiektXML.CreateAttribute("oplata");
            Atrybut.Value = string.Empty;
            dd.Attributes.Append(Atrybut);

            Atrybut = ObiektXML.CreateAttribute("plu");
            Atrybut.Value = string.Empty;
            dd.Attributes.Append(Atrybut);

            Atrybut = ObiektXML.CreateAttribute("opis");
            Atrybut.Value = OpisRabatu.Trim();
            dd.Attributes.Append(Atrybut);

            Atrybut = ObiektXML.CreateAttribute("akcja");
            Atrybut.Value = "sprzedaz";
            dd.Attributes.Append(Atrybut);

            Glowny.AppendChild(dd);
            }
            else
            {
                dd = ObiektXML.CreateElement("kaucja");
                dd.InnerText = string.Empty;

                Atrybut = ObiektXML.CreateAttribute("akcja");
                Atrybut.Value = "sprzedaz";
                dd.Attributes.Append(Atrybut);

                Atrybut = ObiektXML.CreateAttribute("cena");
                Atrybut.Value = Narzedzia.SqlKonw.Dec(LinijkaParagonu.CenaBrutto);
                dd.Attributes.Append(Atrybut);

                Atrybut = ObiektXML.CreateAttribute("typ");
                // A positive quantity means a deposit taken, and zero or negative means a deposit
                // returned. The quantity is sent as its absolute value, so -2 becomes zwrocona
                // with ilosc 2.
                if (LinijkaParagonu.Ilosc > 0)
                {
                    Atrybut.Value = "pobrana";
                }
                else
                {
                    Atrybut.Value = "zwrocona";
                }

                dd.Attributes.Append(Atrybut);

                Atrybut = ObiektXML.CreateAttribute("ilosc");
                Atrybut.Value = Narzedzia.SqlKonw.Dec(Math.Abs(LinijkaParagonu.Ilosc));
                dd.Attributes.Append(Atrybut);

                Glowny.AppendChild(dd);
            }

            if (KomendaNovitus(false))
            {
                return EnumWynikLinijki.Poprawnie;
            }

            return EnumWynikLinijki.Innyblad;
        }

        /// <summary>
        /// Programs the VAT rates with one "stawka" per entry of StawkiVAT. Each is named by
        /// VAT_Nr, with 1 to 7 as A to G and any other number as A. It holds "wolny" for an exempt
        /// rate, or else the percentage rounded to a whole number, so 23.00 becomes 23%. The
        /// command is stamped with the current time to the minute.
        /// </summary>
        protected override bool WyslanieStawekVAT()
        {
            if (!PoczatekDokumentu())
            {
                return false;
            }

            XmlNode dd = ObiektXML.CreateElement("stawki_ptu");
            dd.InnerText = string.Empty;

            XmlAttribute Atrybut = ObiektXML.CreateAttribute("akcja");
            Atrybut.Value = "ustaw";
            dd.Attributes.Append(Atrybut);

            Atrybut = ObiektXML.CreateAttribute("numer_kasy");
            Atrybut.Value = Narzedzia.Parametry.SSP_Nr.ToString().Trim();
            dd.Attributes.Append(Atrybut);

            Atrybut = ObiektXML.CreateAttribute("data");
            Atrybut.Value = DateTime.Now.ToString("dd-MM-yyyy HH:mm");
            dd.Attributes.Append(Atrybut);

            XmlNode ff;
            int Numer = 0;
            Decimal Stawka = 0;
            bool CzyZwolniona = false;
            foreach (OpisStawkiVAT Stawki in StawkiVAT)
            {
                Numer = Stawki.VAT_Nr;
                Stawka=Stawki.VAT_Procent;
                CzyZwolniona = Stawki.VAT_CzyZwolniona;

                ff = ObiektXML.CreateElement("stawka");
                ff.InnerText = string.Empty;

                Atrybut = ObiektXML.CreateAttribute("nazwa");
                switch (Numer)
                {
                    case 1:
                        Atrybut.Value = "A";
                        break;
                    case 2:
                        Atrybut.Value = "B";
                        break;
                    case 3:
                        Atrybut.Value = "C";
                        break;
                    case 4:
                        Atrybut.Value = "D";
                        break;
                    case 5:
                        Atrybut.Value = "E";
                        break;
                    case 6:
                        Atrybut.Value = "F";
                        break;
                    case 7:
                        Atrybut.Value = "G";
                        break;
                    default:
                        Atrybut.Value = "A";
                        break;
                }
                ff.Attributes.Append(Atrybut);

                if (CzyZwolniona)
                {
                    ff.InnerText = "wolny";
                }else
                {
                    ff.InnerText = Stawka.ToString("f0") + "%";
                }

                dd.AppendChild(ff);
            }

            Glowny.AppendChild(dd);

            return KomendaNovitus(false);
        }

        /// <summary>
        /// Requests the daily report for today's date in dd-MM-yyyy; no reply is awaited.
        /// </summary>
        public override bool RaportDobowy()
        {
            if (!PoczatekDokumentu())
            {
                return false;
            }


            var Polecenie = ObiektXML.CreateElement("raport");
            Polecenie.InnerText = string.Empty;
            var Atrybut = ObiektXML.CreateAttribute("typ");
            Atrybut.Value = "dobowy";
            Polecenie.Attributes.Append(Atrybut);

            Atrybut = ObiektXML.CreateAttribute("data");
            Atrybut.Value = DateTime.Today.ToString("dd-MM-yyyy");
            Polecenie.Attributes.Append(Atrybut);

            Glowny.AppendChild(Polecenie);

            return KomendaNovitus(false);
        }

        /// <summary>
        /// Sends a cancel for the open receipt without checking the send result. It returns early
        /// without sending only if PoczatekDokumentu fails.
        /// </summary>
        protected override void AnulujParagon()
        {
            if (!PoczatekDokumentu())
            { return; }

            XmlNode dd = ObiektXML.CreateElement("paragon");
            dd.InnerText = string.Empty;

            XmlAttribute Atrybut = ObiektXML.CreateAttribute("akcja");
            Atrybut.Value = "anuluj";
            dd.Attributes.Append(Atrybut);

            Glowny.AppendChild(dd);

            KomendaNovitus(false);

        }

        /// <summary>
        /// Sends a whole invoice in one packet: the opening "faktura" with buyer lines, one
        /// "pozycja" per receipt line, and the closing "faktura", whose kwota is the sum of the
        /// lines' Wartosc. Unlike receipt lines, item names here always carry the VAT letter
        /// prefix, every unit is "szt", and no deposit elements are made.
        /// </summary>
        protected override bool WydrukujPodsumowanieFaktury()
        {
            if (!PoczatekDokumentu())
            {
                return false;
            }

            var Polecenie = ObiektXML.CreateElement("faktura");
            Polecenie.InnerText = string.Empty;

            var Atrybut = ObiektXML.CreateAttribute("akcja");
            Atrybut.Value = "poczatek";
            Polecenie.Attributes.Append(Atrybut);

            Atrybut = ObiektXML.CreateAttribute("numer");
            Atrybut.Value = DaneParagonu.NumerFaktury.Trim();
            Polecenie.Attributes.Append(Atrybut);

            Atrybut = ObiektXML.CreateAttribute("nip");
            Atrybut.Value = string.Empty;
            Polecenie.Attributes.Append(Atrybut);

            Atrybut = ObiektXML.CreateAttribute("opis");
            Atrybut.Value = "obie";
            Polecenie.Attributes.Append(Atrybut);

            Atrybut = ObiektXML.CreateAttribute("nazwa_platnosci");
            // Both payment forms go into one text separated by a space, so with no second form a
            // trailing space remains.
            Atrybut.Value = DaneParagonu.FormaPlatnosci.Trim() + " " + DaneParagonu.DrugaFormaPlatnosci.Trim();
            Polecenie.Attributes.Append(Atrybut);

            Atrybut = ObiektXML.CreateAttribute("data_platnosci");
            Atrybut.Value = DaneParagonu.Termin.ToString("dd-MM-yyyy");
            Polecenie.Attributes.Append(Atrybut);

            Atrybut = ObiektXML.CreateAttribute("odbiorca");
            Atrybut.Value = string.Empty;
            Polecenie.Attributes.Append(Atrybut);

            Atrybut = ObiektXML.CreateAttribute("wystawiajacy");
            Atrybut.Value = string.Empty;
            Polecenie.Attributes.Append(Atrybut);

            Atrybut = ObiektXML.CreateAttribute("ilosc_kopii");
            Atrybut.Value = "0";
            Polecenie.Attributes.Append(Atrybut);

            Atrybut = ObiektXML.CreateAttribute("marginesy");
            Atrybut.Value = "tak";
            Polecenie.Attributes.Append(Atrybut);

            Atrybut = ObiektXML.CreateAttribute("miejsce_na_podpis");
            Atrybut.Value = "tak";
            Polecenie.Attributes.Append(Atrybut);

            Atrybut = ObiektXML.CreateAttribute("opcje_nazwy_kupujacego");
            Atrybut.Value = "informacja";
            Polecenie.Attributes.Append(Atrybut);

            Atrybut = ObiektXML.CreateAttribute("opcje_nazwy_sprzedajacego");
            Atrybut.Value = "brak";
            Polecenie.Attributes.Append(Atrybut);

            Atrybut = ObiektXML.CreateAttribute("zaplacono");
            Atrybut.Value = "";
            Polecenie.Attributes.Append(Atrybut);

            Atrybut = ObiektXML.CreateAttribute("data_sprzedazy");
            Atrybut.Value = DaneParagonu.DataWystawienia.ToString("dd-MM-yyyy");
            Polecenie.Attributes.Append(Atrybut);

            // The first customer-name line is always added. The second and third names, street,
            // city and a "NIP " line follow only when they are not blank.
            var cc = ObiektXML.CreateElement("klient");
            cc.InnerText = string.Empty;
            cc.InnerText = DaneParagonu.NazwaKlienta1;
            Polecenie.AppendChild(cc);
            
            if (DaneParagonu.NazwaKlienta2.Trim().Length > 0)
            {
                cc = ObiektXML.CreateElement("klient");
                cc.InnerText = DaneParagonu.NazwaKlienta2;
                Polecenie.AppendChild(cc);
            }
            if (DaneParagonu.NazwaKlienta3.Trim().Length > 0)
            {
                cc = ObiektXML.CreateElement("klient");
                cc.InnerText = DaneParagonu.NazwaKlienta3;
                Polecenie.AppendChild(cc);
            }
            if (DaneParagonu.Ulica.Trim().Length > 0)
            {
                cc = ObiektXML.CreateElement("klient");
                cc.InnerText = DaneParagonu.Ulica;
                Polecenie.AppendChild(cc);
            }
            if (DaneParagonu.Miasto.Trim().Length > 0)
            {
                cc = ObiektXML.CreateElement("klient");
                cc.InnerText = DaneParagonu.Miasto;
                Polecenie.AppendChild(cc);
            }
            if (DaneParagonu.NIP.Trim().Length > 0)
            {
                cc = ObiektXML.CreateElement("klient");
                cc.InnerText = "NIP " + DaneParagonu.NIP;
                Polecenie.AppendChild(cc);
            }
            
            Glowny.AppendChild(Polecenie);

            Decimal Sprzedaż = 0;
            string Opis = "A";

            foreach (RozkazDFLinijka Pozycja in DaneParagonu.Linijki)
            {
                switch (Pozycja.StawkaVAT)
                {
                    case 1:
                        Opis = "A";
                        break;
                    case 2:
                        Opis = "B";
                        break;
                    case 3:
                        Opis = "C";
                        break;
                    case 4:
                        Opis = "D";
                        break;
                    case 5:
                        Opis = "E";
                        break;
                    case 6:
                        Opis = "F";
                        break;
                    case 7:
                        Opis = "G";
                        break;
                    default:
                        Opis = "A";
                        break;
                }
                // The closing kwota is the sum of each line's Wartosc.
                Sprzedaż += Pozycja.Wartosc;

                Polecenie = ObiektXML.CreateElement("pozycja");

                Polecenie.InnerText = string.Empty;

                Atrybut = ObiektXML.CreateAttribute("nazwa");
                Atrybut.Value = StringNieDluzszyNiz(Opis + Pozycja.NazwaTowaru.Trim(), 38);
                Polecenie.Attributes.Append(Atrybut);

                Atrybut = ObiektXML.CreateAttribute("ilosc");
                Atrybut.Value = Narzedzia.SqlKonw.Dec(Pozycja.Ilosc);
                Polecenie.Attributes.Append(Atrybut);

                Atrybut = ObiektXML.CreateAttribute("jednostka");
                Atrybut.Value = "szt";
                Polecenie.Attributes.Append(Atrybut);

                Atrybut = ObiektXML.CreateAttribute("stawka");
                Atrybut.Value = Opis;
                Polecenie.Attributes.Append(Atrybut);

                Atrybut = ObiektXML.CreateAttribute("cena");
                Atrybut.Value = Narzedzia.SqlKonw.Dec(Pozycja.CenaBrutto);
                Polecenie.Attributes.Append(Atrybut);

                Atrybut = ObiektXML.CreateAttribute("recepta");
                Atrybut.Value = string.Empty;
                Polecenie.Attributes.Append(Atrybut);

                Atrybut = ObiektXML.CreateAttribute("oplata");
                Atrybut.Value = string.Empty;
                Polecenie.Attributes.Append(Atrybut);

                Atrybut = ObiektXML.CreateAttribute("plu");
                Atrybut.Value = string.Empty;
                Polecenie.Attributes.Append(Atrybut);

                Atrybut = ObiektXML.CreateAttribute("opis");
                Atrybut.Value = string.Empty;
                Polecenie.Attributes.Append(Atrybut);

                Atrybut = ObiektXML.CreateAttribute("akcja");
                Atrybut.Value = "sprzedaz";
                Polecenie.Attributes.Append(Atrybut);

                Glowny.AppendChild(Polecenie);
            }

            Polecenie = ObiektXML.CreateElement("faktura");
            Polecenie.InnerText = string.Empty;

            Atrybut = ObiektXML.CreateAttribute("akcja");
            Atrybut.Value = "zamknij";
            Polecenie.Attributes.Append(Atrybut);

            Atrybut = ObiektXML.CreateAttribute("kwota");
            Atrybut.Value = Narzedzia.SqlKonw.Dec(Sprzedaż);
            Polecenie.Attributes.Append(Atrybut);

            Atrybut = ObiektXML.CreateAttribute("numer_systemowy");
            Atrybut.Value = DaneParagonu.NumerRachunku;
            Polecenie.Attributes.Append(Atrybut);

            Atrybut = ObiektXML.CreateAttribute("numer_kasy");
            Atrybut.Value = Narzedzia.Parametry.SSP_Nr.ToString().Trim();
            Polecenie.Attributes.Append(Atrybut);

            Atrybut = ObiektXML.CreateAttribute("kasjer");
            Atrybut.Value = "";
            Polecenie.Attributes.Append(Atrybut);

            Glowny.AppendChild(Polecenie);

            if (!KomendaNovitus(false))
            {
                return false;
            }
            return true;

        }

        /// <summary>
        /// Requests a full periodic report from OdDnia to DoDnia, both in dd-MM-yyyy, tagged with
        /// the till number SSP_Nr.
        /// </summary>
        protected override bool RaportOkresowy(DateTime OdDnia, DateTime DoDnia)
        {
            if (!PoczatekDokumentu())
            {
                return false;
            }

            XmlNode dd = ObiektXML.CreateElement("raport");
            dd.InnerText = string.Empty;

            XmlAttribute Atrybut = ObiektXML.CreateAttribute("typ");
            Atrybut.Value = "okresowy";
            dd.Attributes.Append(Atrybut);

            Atrybut = ObiektXML.CreateAttribute("od");
            Atrybut.Value = OdDnia.ToString("dd-MM-yyyy");
            dd.Attributes.Append(Atrybut);

            Atrybut = ObiektXML.CreateAttribute("do");
            Atrybut.Value = DoDnia.ToString("dd-MM-yyyy");
            dd.Attributes.Append(Atrybut);

            Atrybut = ObiektXML.CreateAttribute("numer_kasy");
            Atrybut.Value = Narzedzia.Parametry.SSP_Nr.ToString().Trim();
            dd.Attributes.Append(Atrybut);

            Atrybut = ObiektXML.CreateAttribute("rodzaj");
            Atrybut.Value = "pelny";
            dd.Attributes.Append(Atrybut);

            Glowny.AppendChild(dd);

            return KomendaNovitus(false);
        }

        /// <summary>
        /// Opens the cash drawer with a "sterowanie" command; no reply is awaited.
        /// </summary>
        public override bool OtwarcieSzuflady()
        {
            if (!PoczatekDokumentu())
            {
                return false;
            }

            XmlNode dd = ObiektXML.CreateElement("sterowanie");
            dd.InnerText = string.Empty;

            XmlAttribute Atrybut = ObiektXML.CreateAttribute("akcja");
            Atrybut.Value = "szuflada";
            dd.Attributes.Append(Atrybut);

            Glowny.AppendChild(dd);

            return KomendaNovitus(false);

        }

        /// <summary>
        /// Prints an end-of-shift report from DaneParagonu.Linijki as plain text. Consecutive lines
        /// with the same NazwaTowaru share one heading under a dashed separator. Each line then
        /// prints its PKWiU text, or "Otwarte rachunki" when that is blank, followed by a value
        /// line when its price or quantity is positive.
        /// </summary>
        protected override bool RaportKoncaZmiany()
        {
            List<string> Dane = new List<string>();
            Dane.Add("Raport końca zmiany");

            string Poprzedni = "";
            foreach (RozkazDFLinijka Linijka in DaneParagonu.Linijki)
            {
                if (Linijka.NazwaTowaru != Poprzedni)
                {
                    Dane.Add("-------------------------");
                    Dane.Add(Linijka.NazwaTowaru);
                    Poprzedni = Linijka.NazwaTowaru;
                }
                Dane.Add(Linijka.PKWiU.Trim().Length == 0 ? "Otwarte rachunki" : Linijka.PKWiU.Trim());
                // Math.Round on a decimal rounds halves to even, so a quantity of 2.5 prints as 2
                // and 3.5 as 4.
                if ((Linijka.CenaBrutto > 0) || (Linijka.Ilosc > 0))
                    Dane.Add("Wart." + Narzedzia.SqlKonw.Dec(Linijka.CenaBrutto).Trim() +
                        " il.r." + (Math.Round(Linijka.Ilosc, 0)).ToString().Trim());
            }
            return  WydrukNiefiskalny(Dane);
        }

        /// <summary>
        /// Sends the given lines as a non-fiscal printout without its header, one "linia" per
        /// entry, and does not await a reply.
        /// </summary>
        protected bool WydrukNiefiskalny(List<string> Linijki)
        {
            if (!PoczatekDokumentu())
            {
                return false;
            }

            bool Modyfikowac = true;
            // Semaphore value "1" turns off the space-to-"&#32;" replacement. Lines are then
            // trimmed, so their leading and trailing spaces are lost.
            if (Narzedzia.Semafory._WartoscSemafora("DF.NOVITUSXML.INNERTRIM") == "1")
            {
                Modyfikowac = false;
            }


            XmlNode dd = ObiektXML.CreateElement("wydruk_niefiskalny");
            dd.InnerText = string.Empty;

            XmlAttribute Atrybut = ObiektXML.CreateAttribute("naglowek_wydruku_niefiskalnego");
            Atrybut.Value = "nie";
            dd.Attributes.Append(Atrybut);

            XmlNode ee = null;
            string Tekst;

            foreach (string Linijka in Linijki)
            {

                Tekst = Linijka;
                // With the replacement on, spaces are already "&#32;" text, so the Trim below
                // keeps the line's leading and trailing spaces.
                if (Modyfikowac)
                    Tekst = Tekst.Replace(" ", "&#32;");

                ee = ObiektXML.CreateElement("linia");
                ee.InnerText = Tekst.Trim();
                
                
                dd.AppendChild(ee);
            }
            



            Glowny.AppendChild(dd);

            return KomendaNovitus(false);
        }

        /// <summary>
        /// Sets the printer clock with a "zegar" command that carries DateTime.Now to the minute as
        /// dd-MM-yyyy HH:mm.
        /// </summary>
        protected override bool UstawCzas(DateTime Czas)
        {
            if (!PoczatekDokumentu())
            {
                return false;
            }

            XmlNode dd = ObiektXML.CreateElement("zegar");
            dd.InnerText = string.Empty;

            XmlAttribute Atrybut = ObiektXML.CreateAttribute("data");
            Atrybut.Value = DateTime.Now.ToString("dd-MM-yyyy HH:mm");
            dd.Attributes.Append(Atrybut);
            
            Glowny.AppendChild(dd);

            return KomendaNovitus(false);
        }

   

        /// <summary>
        /// Requests device information, with every listed attribute sent as "?", and waits for the
        /// reply. Each child of the reply's first inner element that has a "nazwa" attribute and
        /// numeric text is stored in Totalizery under that name. When CzyZapisNumeruParagonu is
        /// true, it also copies numer_ostatniego_paragonu from an "informacja" element into
        /// DaneParagonu.NumerWydrukuFiskalnego. It returns false only when the exchange fails; a
        /// reply without those elements still returns true.
        /// </summary>
        private bool OdczytajTotalizery(bool CzyZapisNumeruParagonu)
        { 
            if (!PoczatekDokumentu())
            {
                return false;
            }

            XmlNode dd = ObiektXML.CreateElement("informacja");
            dd.InnerText = string.Empty;

            XmlAttribute Atrybut = ObiektXML.CreateAttribute("akcja");
            Atrybut.Value = "urzadzenie";
            dd.Attributes.Append(Atrybut);

            Atrybut = ObiektXML.CreateAttribute("typ");
            Atrybut.Value = "paragon";
            dd.Attributes.Append(Atrybut);

            Atrybut = ObiektXML.CreateAttribute("ostatni_blad");
            Atrybut.Value = "?";
            dd.Attributes.Append(Atrybut);

            Atrybut = ObiektXML.CreateAttribute("zafiskalizowana");
            Atrybut.Value = "?";
            dd.Attributes.Append(Atrybut);

            Atrybut = ObiektXML.CreateAttribute("ostatnia_transakcja");
            Atrybut.Value = "?";
            dd.Attributes.Append(Atrybut);

            Atrybut = ObiektXML.CreateAttribute("ostatnia_transakcja_bledna");
            Atrybut.Value = "?";
            dd.Attributes.Append(Atrybut);

            Atrybut = ObiektXML.CreateAttribute("ilosc_zerowan_pamieci");
            Atrybut.Value = "?";
            dd.Attributes.Append(Atrybut);

            Atrybut = ObiektXML.CreateAttribute("data");
            Atrybut.Value = "?";
            dd.Attributes.Append(Atrybut);

            Atrybut = ObiektXML.CreateAttribute("ilosc_paragonow");
            Atrybut.Value = "?";
            dd.Attributes.Append(Atrybut);

            Atrybut = ObiektXML.CreateAttribute("gotowka");
            Atrybut.Value = "?";
            dd.Attributes.Append(Atrybut);

            Atrybut = ObiektXML.CreateAttribute("numer_unikatowy");
            Atrybut.Value = "?";
            dd.Attributes.Append(Atrybut);

            Atrybut = ObiektXML.CreateAttribute("numer_ostatniego_paragonu");
            Atrybut.Value = "?";
            dd.Attributes.Append(Atrybut);

            Atrybut = ObiektXML.CreateAttribute("numer_ostatniej_faktury");
            Atrybut.Value = "?";
            dd.Attributes.Append(Atrybut);

            Atrybut = ObiektXML.CreateAttribute("numer_ostatniego_wydruku");
            Atrybut.Value = "?";
            dd.Attributes.Append(Atrybut);

            Glowny.AppendChild(dd);

            if (!KomendaNovitus(true))
            {
                return false;
            }

            if (OdpowiedzXML.ChildNodes.Count > 0)
            {
                if (OdpowiedzXML.ChildNodes[0].ChildNodes.Count > 0)
                {
                    string Nazwa = string.Empty;
                    decimal Wartosc = 0;

                    if (CzyZapisNumeruParagonu)
                    {
                        foreach (XmlNode nn in OdpowiedzXML.ChildNodes[0].ChildNodes)
                        {
                            // The element-name test ignores case, but the attribute name in the
                            // switch must match exactly.
                            if (nn.Name.ToLower() == "informacja")
                            {
                                foreach (XmlAttribute zzz in nn.Attributes)
                                {
                                    switch (zzz.Name)
                                    {
                                        case "numer_ostatniego_paragonu":
                                            int Numer = 0;
                                            if (int.TryParse(zzz.Value.Trim(), out Numer))
                                                DaneParagonu.NumerWydrukuFiskalnego = Numer;
                                            break;
                                    }
                                }
                            }
                        }
                    }

                    foreach (XmlNode nn in OdpowiedzXML.ChildNodes[0].ChildNodes[0].ChildNodes)
                    {
                        Nazwa = string.Empty;
                        foreach (XmlAttribute zzz in nn.Attributes)
                        {
                            switch (zzz.Name)
                            {
                                case "nazwa":
                                    Nazwa = zzz.Value;
                                    break;
                            }
                        }// foreach atrybut

                        if ((Nazwa.Length > 0) &&
                      decimal.TryParse(nn.InnerText.Replace(".", Narzedzia.DaneStale.KROPKA), out Wartosc))
                        {
                            if (!Totalizery.ContainsKey(Nazwa))
                            {
                                Totalizery.Add(Nazwa, Wartosc);
                            }
                            else
                            {
                                Totalizery[Nazwa] = Wartosc;
                            }
                        }
                    }//foreach

                }
            }
    

            return true;
        }


  

        /// <summary>
        /// Runs two exchanges. The first, a device-information request, sets NumerUnikatowy and
        /// refreshes Totalizery; the second, a version request, sets WersjaDrukarki, which
        /// CzyOnline reads. It returns NumerUnikatowy, or an empty string if either exchange fails;
        /// when only the second fails, the values from the first stay stored.
        /// </summary>
        public override string OdczytajInformacje()
        {
            if (!PoczatekDokumentu())
            {
                return string.Empty;
            }

            XmlNode dd = ObiektXML.CreateElement("informacja");
            dd.InnerText = string.Empty;

            XmlAttribute Atrybut = ObiektXML.CreateAttribute("akcja");
            Atrybut.Value = "urzadzenie";
            dd.Attributes.Append(Atrybut);

            Atrybut = ObiektXML.CreateAttribute("typ");
            Atrybut.Value = "paragon";
            dd.Attributes.Append(Atrybut);

            Atrybut = ObiektXML.CreateAttribute("ostatni_blad");
            Atrybut.Value = "?";
            dd.Attributes.Append(Atrybut);

            Atrybut = ObiektXML.CreateAttribute("zafiskalizowana");
            Atrybut.Value = "?";
            dd.Attributes.Append(Atrybut);

            Atrybut = ObiektXML.CreateAttribute("ostatnia_transakcja");
            Atrybut.Value = "?";
            dd.Attributes.Append(Atrybut);

            Atrybut = ObiektXML.CreateAttribute("ostatnia_transakcja_bledna");
            Atrybut.Value = "?";
            dd.Attributes.Append(Atrybut);

            Atrybut = ObiektXML.CreateAttribute("ilosc_zerowan_pamieci");
            Atrybut.Value = "?";
            dd.Attributes.Append(Atrybut);

            Atrybut = ObiektXML.CreateAttribute("data");
            Atrybut.Value = "?";
            dd.Attributes.Append(Atrybut);

            Atrybut = ObiektXML.CreateAttribute("ilosc_paragonow");
            Atrybut.Value = "?";
            dd.Attributes.Append(Atrybut);

            Atrybut = ObiektXML.CreateAttribute("gotowka");
            Atrybut.Value = "?";
            dd.Attributes.Append(Atrybut);

            Atrybut = ObiektXML.CreateAttribute("numer_unikatowy");
            Atrybut.Value = "?";
            dd.Attributes.Append(Atrybut);

            Atrybut = ObiektXML.CreateAttribute("numer_ostatniego_paragonu");
            Atrybut.Value = "?";
            dd.Attributes.Append(Atrybut);

            Atrybut = ObiektXML.CreateAttribute("numer_ostatniej_faktury");
            Atrybut.Value = "?";
            dd.Attributes.Append(Atrybut);

            Atrybut = ObiektXML.CreateAttribute("numer_ostatniego_wydruku");
            Atrybut.Value = "?";
            dd.Attributes.Append(Atrybut);

            Glowny.AppendChild(dd);

            if (!KomendaNovitus(true))
            {
                return string.Empty;
            }

            if (OdpowiedzXML.ChildNodes.Count > 0)
            {
                if (OdpowiedzXML.ChildNodes[0].ChildNodes.Count > 0)
                {
                    
                    // Only numer_unikatowy is taken from the attributes of the first inner
                    // element.
                    foreach (XmlAttribute zzz in OdpowiedzXML.ChildNodes[0].ChildNodes[0].Attributes)
                            {
                                switch (zzz.Name)
                                {
                                    case "numer_unikatowy":
                                        NumerUnikatowy = zzz.Value;
                                        break;
                                }
                            }


                    string Nazwa;
                    decimal Wartosc;

                    Nazwa = string.Empty;
                    Wartosc = 0;
                    // Same totalizer parsing as in OdczytajTotalizery, which keeps Totalizery
                    // current from the first connection on.
                    foreach (XmlNode nn in OdpowiedzXML.ChildNodes[0].ChildNodes[0].ChildNodes)
                    {
                        Nazwa = string.Empty;
                        foreach (XmlAttribute zzz in nn.Attributes)
                        {
                            switch (zzz.Name)
                            {
                                case "nazwa":
                                    Nazwa = zzz.Value;
                                    break;
                            }
                        }

                        if ((Nazwa.Length > 0) &&
                      decimal.TryParse(nn.InnerText.Replace(".", Narzedzia.DaneStale.KROPKA), out Wartosc))
                        {
                            if (!Totalizery.ContainsKey(Nazwa))
                            {
                                Totalizery.Add(Nazwa, Wartosc);
                            }
                            else
                            {
                                Totalizery[Nazwa] = Wartosc;
                            }
                        }
                    }//foreach

                }
            }

            // A fresh document is needed because the previous request is still in ObiektXML and
            // would otherwise be sent again.
            if (!PoczatekDokumentu())
            {
                return string.Empty;
            }

            dd = ObiektXML.CreateElement("informacja");
            dd.InnerText = string.Empty;

            Atrybut = ObiektXML.CreateAttribute("akcja");
            Atrybut.Value = "wersja";
            dd.Attributes.Append(Atrybut);

            Atrybut = ObiektXML.CreateAttribute("wersja");
            Atrybut.Value = string.Empty;
            dd.Attributes.Append(Atrybut);

            Atrybut = ObiektXML.CreateAttribute("data");
            Atrybut.Value = string.Empty;
            dd.Attributes.Append(Atrybut);


            Glowny.AppendChild(dd);

            if (!KomendaNovitus(true))
            {
                return string.Empty;
            }

            if (OdpowiedzXML.ChildNodes.Count > 0)
            {
                if (OdpowiedzXML.ChildNodes[0].ChildNodes.Count > 0)
                {
                    foreach (XmlAttribute zzz in OdpowiedzXML.ChildNodes[0].ChildNodes[0].Attributes)
                    {
                        switch (zzz.Name)
                        {
                            case "wersja":
                                WersjaDrukarki = zzz.Value;
                                break;
                        }
                    }

                } //
            } //


            return NumerUnikatowy;
        }

        /// <summary>
        /// Returns true without contacting the printer.
        /// </summary>
        public override bool KopiaPamieci()
        {
            return true;
        }
    }
}
