/*
 * Drives a fiscal printer that speaks the POSNET text protocol, over either a serial port or a TCP
 * link. Each operation fills a DSKomenda with parameter rows. KomendaProtokolPOSNET encodes them
 * through KonwertujParametr, frames and sends the command, polls until ETX arrives and splits the
 * reply into fields, and OdczytajBladPosnet then pulls out any device error code. The document
 * methods chain commands in the order the device expects: a start command, the lines, then an end
 * command, and most of them send prncancel through AnulujParagon when a step fails. The shared
 * DataSetKomendy field is rebuilt before every command, while NumerBleduMechanizmuDrukujacego,
 * BladWykonaniaRozkazu, CzyWydrukOnline and CzyMozeDrukowacNIP carry state from one call to the
 * next.
 */
using System;
using System.Data;
using System.Linq;
using Narzedzia;
using System.Text;
using System.Windows.Forms;

namespace DrukarkaFiskalna
{
    /// <summary>
    /// Overrides the hooks of the DF base class for this protocol, and every override ends in one
    /// or more KomendaProtokolPOSNET calls. CzyPolaczenieEthernet decides on each call whether
    /// PortRS is checked, opened or closed at all. On a TCP link every port step is skipped, and
    /// the command goes through WyslijKomunikatTCP and OdczytajOdpowiedzTCP instead.
    /// </summary>
    public class DFProtokolPOSNET : DF
    {
        /// <summary>
        /// Starts true for each instance and is cleared when a trnipset command gets no matching
        /// reply. Nothing in this class sets it back. After one such failure, every later receipt
        /// printed through the same object gets its NIP as a footer line in
        /// WydrukujPodsumowanieParagonu instead of through trnipset.
        /// </summary>
        protected bool CzyMozeDrukowacNIP = true;

        /// <summary>
        /// Shared by every method in the class and replaced with a new DSKomenda before each
        /// command is built. Helpers such as LinijkaPotwierdzeniaKK, LinijkaZamowienia and
        /// AnulujParagon replace it too. A caller that has started adding rows must therefore
        /// finish and send its own command before calling any of them, or its rows are lost.
        /// </summary>
        protected DSKomenda DataSetKomendy = new DSKomenda();

        /// <summary>
        /// An empty array marks the status frame as not yet built. RozkazStanuDrukarki fills it on
        /// first read and returns the same array from then on.
        /// </summary>
        private byte[] m_RozkazStanuDrukarki = new byte[0];

        /// <summary>
        /// Returns true for every instance of this protocol class.
        /// </summary>
        protected override bool CzyDopisywacTekstyDoLogu
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// The raw status frame, built on first use. It is cached because BladMechanizmuDrukujacego
        /// sends it without going through KomendaProtokolPOSNET.
        /// </summary>
        public virtual byte[] RozkazStanuDrukarki
        {
            get
            {
                // A zero length is the only test, so the frame is built once per instance and the
                // same array reference is handed out on every later read.
                if (m_RozkazStanuDrukarki.Length == 0)
                {
                    // The bytes follow the layout that KomendaProtokolPOSNET builds: STX, the
                    // command text ending in TAB, '#', four checksum bytes and ETX. Because they
                    // are fixed here, the status query skips the parameter encoding and checksum
                    // steps. That lets BladMechanizmuDrukujacego send it even from inside a
                    // KomendaProtokolPOSNET call without recursing.
                    m_RozkazStanuDrukarki = new byte[] { 0x02, (byte)'!', (byte)'s', (byte)'p', (byte)'r', (byte)'n', 0x09, (byte)'#', (byte)'C', (byte)'E', (byte)'E', (byte)'D', 0x03 };
                }
                return m_RozkazStanuDrukarki;
            }
        }

        /// <summary>
        /// Online receipts are turned off when globally blocked or on POSPAY models. Otherwise the
        /// limit is 50 lines.
        /// </summary>
        public override int IloscLinijekDlaParagonuOnLine
        {
            get
            {
                // TypDrukarki is overwritten by OdczytajInformacje from the sid reply, so the
                // POSPAY test reflects the model the device reported once that call has run.
                // Before that it holds whatever value it already had.
                if (Narzedzia.Parametry.CzyBlokadaParagonowOnline || TypDrukarki.Contains("POSPAY"))
                {
                    return 0;
                }
                return 50;
            }
        }


        /// <summary>
        /// Set by WydrukujNaglowekNormalnegoParagonu from its argument and read only on the serial
        /// path of KomendaProtokolPOSNET, where it picks the pause before each send. After a
        /// successful online receipt it stays true until the next header call, so any command sent
        /// in between also gets the short pause.
        /// </summary>
        bool CzyWydrukOnline = false;

        /// <summary>
        /// Prints a card-payment slip as a non-fiscal form: formstart, a fixed sequence of formline
        /// calls, then formend. The first failing step cancels the document, closes the port if
        /// this method opened it, and returns false, so the later steps are never sent.
        /// </summary>
        protected override bool WydrukPotwierdzeniaKK(bool CzyOryginal)
        {
            // Records whether this method opened the serial port itself. While the port stays
            // open, each KomendaProtokolPOSNET call sees IsOpen true and leaves the port alone.
            // The whole form therefore goes out over one open connection, which this method closes
            // at its end or at the first failure.
            bool NaWlasnaReke;
            NaWlasnaReke = false;
            // On a TCP link the port is never checked, opened or closed in this method. Every
            // close block below is guarded by the same test.
            if (!CzyPolaczenieEthernet)
            {
                // A missing port fails at once, and no error message is sent.
                if (PortRS == null) return false; //brak portu do wydruku

                if (!PortRS.IsOpen)
                {
                    NaWlasnaReke = true;
                    try
                    {
                        // Opening here means the commands below find the port open. Without it,
                        // each command would open the port and close it again after a 200 ms
                        // pause, once for every form line.
                        PortRS.Open();
                    }
                    catch (Exception Ex)
                    {
                        // The exception text is appended to whatever KomunikatBledu already held,
                        // and the combined text is reported.
                        KomunikatBledu += Ex.Message;
                        WyslijKomunikatBledu(KomunikatBledu);
                        return false;
                    }
                }
            }


            // A fresh set, so no rows left from an earlier command go out with formstart.
            DataSetKomendy = new DSKomenda();

            string[] WynikWykonaniaOdOtrzymanegoObiektu = new string[0];
            WynikWykonaniaOdOtrzymanegoObiektu = new string[0];
            // The same form number 22 is sent with formstart, with every formline from
            // LinijkaPotwierdzeniaKK and with formend. Changing it means changing all three
            // places.
            DataSetKomendy.Parametry.AddParametryRow("fn", Narzedzia.DaneStale.LiczbaCalkowita, "", 0, 22, false, DateTime.Today, false);

            // The form header is 8 for a normal slip, 10 for pre-authorisation and 5 for a
            // refusal. A refusal wins when both flags are set because it is checked last.
            int TypDokumentu = 8;
            if (DaneParagonu.CzyPreAutoryzacja) TypDokumentu = 10;
            if (DaneParagonu.CzyOdmowa) TypDokumentu = 5;

            // fh carries the document type chosen above and is sent only with formstart, not with
            // the lines or formend.
            DataSetKomendy.Parametry.AddParametryRow("fh", Narzedzia.DaneStale.LiczbaCalkowita, "", 0, TypDokumentu, false, DateTime.Today, false);
            // A budget of 0 leaves the base 120 polling rounds about 80 ms apart, so formstart
            // waits roughly ten seconds at most for ETX.
            if (!KomendaProtokolPOSNET("formstart", DataSetKomendy, ref WynikWykonaniaOdOtrzymanegoObiektu,0))
            {
                WyslijKomunikatBledu("Błąd startu potwierdzenia kk ogólny");
                // AnulujParagon sends prncancel while the port is still open, so the cancel goes
                // out over the same connection before the close below.
                AnulujParagon();
                // The nested ifs close the port only on a serial link, only when it is open and
                // only when this method opened it. A port the caller opened stays open for the
                // caller.
                if (!CzyPolaczenieEthernet)
                    if (PortRS.IsOpen)
                    {
                        if (NaWlasnaReke)
                        {
                            try
                            {
                                // Every close in this class is preceded by the same 200 ms pause.
                                System.Threading.Thread.Sleep(200);
                                PortRS.Close();
                            }
                            catch (Exception Ex)
                            {
                                WyslijKomunikatBledu(Ex.Message);
                                KomunikatBledu += Ex.Message;
                                // A failed close is reported and appended to KomunikatBledu, and
                                // the method returns false in that case as well.
                                return false;
                            }
                        }
                    }
                return false;
            }
            // A reply with the right mnemonic only proves the command was answered. The device
            // reports its own rejection in a field starting with '?', and OdczytajBladPosnet turns
            // that into a number. Only 0 lets the form continue.
            BladWykonaniaRozkazu = OdczytajBladPosnet(WynikWykonaniaOdOtrzymanegoObiektu);
            if (BladWykonaniaRozkazu != 0)
            {
                AnulujParagon();
                WyslijKomunikatBledu("Błąd startu potwierdzenia kk numer " + BladWykonaniaRozkazu.ToString().Trim());
                if (!CzyPolaczenieEthernet)
                    if (PortRS.IsOpen)
                    {
                        if (NaWlasnaReke)
                        {
                            try
                            {
                                System.Threading.Thread.Sleep(200);
                                PortRS.Close();
                            }
                            catch (Exception Ex)
                            {
                                WyslijKomunikatBledu(Ex.Message);
                                KomunikatBledu += Ex.Message;
                                return false;
                            }
                        }
                    }
                return false;
            }

            if (!LinijkaPotwierdzeniaKK(4, new System.Collections.Generic.List<string>() { DaneParagonu.TID, DaneParagonu.MID })) //MID
            {
                AnulujParagon();
                if (!CzyPolaczenieEthernet)
                    if (PortRS.IsOpen)
                    {
                        if (NaWlasnaReke)
                        {
                            try
                            {
                                System.Threading.Thread.Sleep(200);
                                PortRS.Close();
                            }
                            catch (Exception Ex)
                            {
                                WyslijKomunikatBledu(Ex.Message);
                                KomunikatBledu += Ex.Message;
                                return false;
                            }
                        }
                    }
                return false;
            }

            if (!LinijkaPotwierdzeniaKK(0, new System.Collections.Generic.List<string>() { Narzedzia.Parametry.SSP_Nr.ToString(), DaneParagonu.OPRID.ToString() }))
            {
                AnulujParagon();
                if (!CzyPolaczenieEthernet)
                    if (PortRS.IsOpen)
                    {
                        if (NaWlasnaReke)
                        {
                            try
                            {
                                System.Threading.Thread.Sleep(200);
                                PortRS.Close();
                            }
                            catch (Exception Ex)
                            {
                                WyslijKomunikatBledu(Ex.Message);
                                KomunikatBledu += Ex.Message;
                                return false;
                            }
                        }
                    }
                return false;
            }

            if (!LinijkaPotwierdzeniaKK(1, new System.Collections.Generic.List<string>() { DaneParagonu.NumerRachunku }))
            {
                AnulujParagon();
                if (!CzyPolaczenieEthernet)
                    if (PortRS.IsOpen)
                    {
                        if (NaWlasnaReke)
                        {
                            try
                            {
                                System.Threading.Thread.Sleep(200);
                                PortRS.Close();
                            }
                            catch (Exception Ex)
                            {
                                WyslijKomunikatBledu(Ex.Message);
                                KomunikatBledu += Ex.Message;
                                return false;
                            }
                        }
                    }
                return false;
            }

            if (DaneParagonu.NumerTransakcjiZTerminala.Length > 0)
            {
                if (!LinijkaPotwierdzeniaKK(2, new System.Collections.Generic.List<string>() { DaneParagonu.NumerTransakcjiZTerminala }))
                {
                    AnulujParagon();
                    if (!CzyPolaczenieEthernet)
                        if (PortRS.IsOpen)
                        {
                            if (NaWlasnaReke)
                            {
                                try
                                {
                                    System.Threading.Thread.Sleep(200);
                                    PortRS.Close();
                                }
                                catch (Exception Ex)
                                {
                                    WyslijKomunikatBledu(Ex.Message);
                                    KomunikatBledu += Ex.Message;
                                    return false;
                                }
                            }
                        }
                    return false;
                }
            }

            if (DaneParagonu.NazwaKartyKredytowej.Length > 0)
            {
                if (!LinijkaPotwierdzeniaKK(8, new System.Collections.Generic.List<string>() { DaneParagonu.NazwaKartyKredytowej }))
                {
                    AnulujParagon();
                    if (!CzyPolaczenieEthernet)
                        if (PortRS.IsOpen)
                        {
                            if (NaWlasnaReke)
                            {
                                try
                                {
                                    System.Threading.Thread.Sleep(200);
                                    PortRS.Close();
                                }
                                catch (Exception Ex)
                                {
                                    WyslijKomunikatBledu(Ex.Message);
                                    KomunikatBledu += Ex.Message;
                                    return false;
                                }
                            }
                        }
                    return false;
                }
            }

            if (DaneParagonu.AID.Length > 0)
            {
                if (!LinijkaPotwierdzeniaKK(36, new System.Collections.Generic.List<string>() { DaneParagonu.AID }))
                {
                    AnulujParagon();
                    if (!CzyPolaczenieEthernet)
                        if (PortRS.IsOpen)
                        {
                            if (NaWlasnaReke)
                            {
                                try
                                {
                                    System.Threading.Thread.Sleep(200);
                                    PortRS.Close();
                                }
                                catch (Exception Ex)
                                {
                                    WyslijKomunikatBledu(Ex.Message);
                                    KomunikatBledu += Ex.Message;
                                    return false;
                                }
                            }
                        }
                    return false;
                }
            }

            {
                // The trimmed first customer name is the first of three LF-joined parts. A blank
                // name still reaches the device as "0" through LinijkaPotwierdzeniaKK.
                string logo = DaneParagonu.NazwaKlienta1.Trim();
                if (!LinijkaPotwierdzeniaKK(9, new System.Collections.Generic.List<string>() { logo, "XX",
            "XX"
                }))
                {
                    AnulujParagon();
                    if (!CzyPolaczenieEthernet)
                        if (PortRS.IsOpen)
                        {
                            if (NaWlasnaReke)
                            {
                                try
                                {
                                    System.Threading.Thread.Sleep(200);
                                    PortRS.Close();
                                }
                                catch (Exception Ex)
                                {
                                    WyslijKomunikatBledu(Ex.Message);
                                    KomunikatBledu += Ex.Message;
                                    return false;
                                }
                            }
                        }
                    return false;
                }

                if (DaneParagonu.TrybOdczytuKarty.Length > 0)
                {
                    if (!LinijkaPotwierdzeniaKK(14, new System.Collections.Generic.List<string>() { "ODCZYT: " + DaneParagonu.TrybOdczytuKarty }))
                    {
                        AnulujParagon();
                        if (!CzyPolaczenieEthernet)
                            if (PortRS.IsOpen)
                            {
                                if (NaWlasnaReke)
                                {
                                    try
                                    {
                                        System.Threading.Thread.Sleep(200);
                                        PortRS.Close();
                                    }
                                    catch (Exception Ex)
                                    {
                                        WyslijKomunikatBledu(Ex.Message);
                                        KomunikatBledu += Ex.Message;
                                        return false;
                                    }
                                }
                            }
                        return false;
                    }
                }
                if (DaneParagonu.UniewaznienieDotyczyTransakcji.Length > 0)
                {
                    // The amount text is taken from KwotaTransakcji exactly as supplied, so its
                    // format on paper depends on the caller.
                    if (!LinijkaPotwierdzeniaKK(14, new System.Collections.Generic.List<string>() { "Unieważnienie : PLN " + DaneParagonu.KwotaTransakcji }))
                    {
                        AnulujParagon();
                        if (!CzyPolaczenieEthernet)
                            if (PortRS.IsOpen)
                            {
                                if (NaWlasnaReke)
                                {
                                    try
                                    {
                                        System.Threading.Thread.Sleep(200);
                                        PortRS.Close();
                                    }
                                    catch (Exception Ex)
                                    {
                                        WyslijKomunikatBledu(Ex.Message);
                                        KomunikatBledu += Ex.Message;
                                        return false;
                                    }
                                }
                            }
                        return false;
                    }
                    if (!LinijkaPotwierdzeniaKK(14, new System.Collections.Generic.List<string>() { "Dotyczy :" + DaneParagonu.UniewaznienieDotyczyTransakcji }))
                    {
                        AnulujParagon();
                        if (!CzyPolaczenieEthernet)
                            if (PortRS.IsOpen)
                            {
                                if (NaWlasnaReke)
                                {
                                    try
                                    {
                                        System.Threading.Thread.Sleep(200);
                                        PortRS.Close();
                                    }
                                    catch (Exception Ex)
                                    {
                                        WyslijKomunikatBledu(Ex.Message);
                                        KomunikatBledu += Ex.Message;
                                        return false;
                                    }
                                }
                            }
                        return false;
                    }
                }
                else
                {
                    // Line 10 or 11 carries the amount depending on whether this is a card sale. A
                    // voided transaction prints its two lines instead.
                    if (!LinijkaPotwierdzeniaKK((byte)(DaneParagonu.CzySprzedazNaKarteKredytowa ? 10 : 11), new System.Collections.Generic.List<string>() { DaneParagonu.KwotaTransakcji }))
                    {
                        AnulujParagon();
                        if (!CzyPolaczenieEthernet)
                            if (PortRS.IsOpen)
                            {
                                if (NaWlasnaReke)
                                {
                                    try
                                    {
                                        System.Threading.Thread.Sleep(200);
                                        PortRS.Close();
                                    }
                                    catch (Exception Ex)
                                    {
                                        WyslijKomunikatBledu(Ex.Message);
                                        KomunikatBledu += Ex.Message;
                                        return false;
                                    }
                                }
                            }
                        return false;
                    }
                }
                // The line is sent when an authoriser other than "BRAK" is set, or when a
                // processing mode exists. With no authoriser and mode "X" the text is "AUTOR: /X".
                // With "BRAK" and no mode nothing is printed, and with "BRAK" and mode "X" the
                // text is "AUTOR: BRAK/X".
                if ((DaneParagonu.PodmiotRealizujacyAutoryzacje.Length > 0 && DaneParagonu.PodmiotRealizujacyAutoryzacje != "BRAK") || DaneParagonu.TrybPrzetwarzania.Length > 0)
                {
                    if (!LinijkaPotwierdzeniaKK(14, new System.Collections.Generic.List<string>() { "AUTOR: " + DaneParagonu.PodmiotRealizujacyAutoryzacje + "/" + DaneParagonu.TrybPrzetwarzania }))
                    {
                        AnulujParagon();
                        if (!CzyPolaczenieEthernet)
                            if (PortRS.IsOpen)
                            {
                                if (NaWlasnaReke)
                                {
                                    try
                                    {
                                        System.Threading.Thread.Sleep(200);
                                        PortRS.Close();
                                    }
                                    catch (Exception Ex)
                                    {
                                        WyslijKomunikatBledu(Ex.Message);
                                        KomunikatBledu += Ex.Message;
                                        return false;
                                    }
                                }
                            }
                        return false;
                    }
                }
                if (DaneParagonu.Kryptogram.Length > 0)
                {
                    if (!LinijkaPotwierdzeniaKK(14, new System.Collections.Generic.List<string>() { "KRYP: " + DaneParagonu.Kryptogram }))
                    {
                        AnulujParagon();
                        if (!CzyPolaczenieEthernet)
                            if (PortRS.IsOpen)
                            {
                                if (NaWlasnaReke)
                                {
                                    try
                                    {
                                        System.Threading.Thread.Sleep(200);
                                        PortRS.Close();
                                    }
                                    catch (Exception Ex)
                                    {
                                        WyslijKomunikatBledu(Ex.Message);
                                        KomunikatBledu += Ex.Message;
                                        return false;
                                    }
                                }
                            }
                        return false;
                    }
                }
                if (DaneParagonu.KodAutoryzacji.Length > 0)
                {
                    if (!LinijkaPotwierdzeniaKK(17, new System.Collections.Generic.List<string>() { DaneParagonu.KodAutoryzacji }))
                    {
                        AnulujParagon();
                        if (!CzyPolaczenieEthernet)
                            if (PortRS.IsOpen)
                            {
                                if (NaWlasnaReke)
                                {
                                    try
                                    {
                                        System.Threading.Thread.Sleep(200);
                                        PortRS.Close();
                                    }
                                    catch (Exception Ex)
                                    {
                                        WyslijKomunikatBledu(Ex.Message);
                                        KomunikatBledu += Ex.Message;
                                        return false;
                                    }
                                }
                            }
                        return false;
                    }
                }

                // A refused transaction prints a fixed text in place of the closing amount and
                // skips every PIN and signature line in the else branch.
                if (DaneParagonu.CzyOdmowa)
                {
                    if (!LinijkaPotwierdzeniaKK(14, new System.Collections.Generic.List<string>() { "Transakcja odrzucona" }))
                    {
                        AnulujParagon();
                        if (!CzyPolaczenieEthernet)
                            if (PortRS.IsOpen)
                            {
                                if (NaWlasnaReke)
                                {
                                    try
                                    {
                                        System.Threading.Thread.Sleep(200);
                                        PortRS.Close();
                                    }
                                    catch (Exception Ex)
                                    {
                                        WyslijKomunikatBledu(Ex.Message);
                                        KomunikatBledu += Ex.Message;
                                        return false;
                                    }
                                }
                            }
                        return false;
                    }
                }
                else
                {
                    if (!LinijkaPotwierdzeniaKK((byte)(DaneParagonu.CzySprzedazNaKarteKredytowa ? 21 : 22), new System.Collections.Generic.List<string>() { DaneParagonu.KwotaTransakcji }))
                    {
                        AnulujParagon();
                        if (!CzyPolaczenieEthernet)
                            if (PortRS.IsOpen)
                            {
                                if (NaWlasnaReke)
                                {
                                    try
                                    {
                                        System.Threading.Thread.Sleep(200);
                                        PortRS.Close();
                                    }
                                    catch (Exception Ex)
                                    {
                                        WyslijKomunikatBledu(Ex.Message);
                                        KomunikatBledu += Ex.Message;
                                        return false;
                                    }
                                }
                            }
                        return false;
                    }
                    // A PIN transaction prints line 24. Otherwise, unless the method says "BRAK",
                    // lines 25 and 26 go only on an original slip that is not a void.
                    if (DaneParagonu.SposobAutoryzacjiTransakcji.Contains("PIN"))
                    {
                        if (!LinijkaPotwierdzeniaKK(24, new System.Collections.Generic.List<string>() { }))
                        {
                            AnulujParagon();
                            if (!CzyPolaczenieEthernet)
                                if (PortRS.IsOpen)
                                {
                                    if (NaWlasnaReke)
                                    {
                                        try
                                        {
                                            System.Threading.Thread.Sleep(200);
                                            PortRS.Close();
                                        }
                                        catch (Exception Ex)
                                        {
                                            WyslijKomunikatBledu(Ex.Message);
                                            KomunikatBledu += Ex.Message;
                                            return false;
                                        }
                                    }
                                }
                            return false;
                        }
                    }
                    else if (!DaneParagonu.SposobAutoryzacjiTransakcji.Contains("BRAK"))
                    {
                        // Only an original slip for a transaction that is not a void gets these
                        // two lines. A copy, or a void under a non-PIN method, prints neither.
                        if (CzyOryginal && DaneParagonu.UniewaznienieDotyczyTransakcji.Length == 0)
                        {

                            if (!LinijkaPotwierdzeniaKK(25, new System.Collections.Generic.List<string>() { }))
                            {
                                AnulujParagon();
                                if (!CzyPolaczenieEthernet)
                                    if (PortRS.IsOpen)
                                    {
                                        if (NaWlasnaReke)
                                        {
                                            try
                                            {
                                                System.Threading.Thread.Sleep(200);
                                                PortRS.Close();
                                            }
                                            catch (Exception Ex)
                                            {
                                                WyslijKomunikatBledu(Ex.Message);
                                                KomunikatBledu += Ex.Message;
                                                return false;
                                            }
                                        }
                                    }
                                return false;
                            }
                            if (!LinijkaPotwierdzeniaKK(26, new System.Collections.Generic.List<string>() { }))
                            {
                                AnulujParagon();
                                if (!CzyPolaczenieEthernet)
                                    if (PortRS.IsOpen)
                                    {
                                        if (NaWlasnaReke)
                                        {
                                            try
                                            {
                                                System.Threading.Thread.Sleep(200);
                                                PortRS.Close();
                                            }
                                            catch (Exception Ex)
                                            {
                                                WyslijKomunikatBledu(Ex.Message);
                                                KomunikatBledu += Ex.Message;
                                                return false;
                                            }
                                        }
                                    }
                                return false;
                            }
                        }
                    }
                }

                // Line 29 ends an original slip and line 30 ends a copy.
                if (!LinijkaPotwierdzeniaKK((byte)(CzyOryginal ? 29 : 30), new System.Collections.Generic.List<string>() { }))
                {
                    AnulujParagon();
                    if (!CzyPolaczenieEthernet)
                        if (PortRS.IsOpen)
                        {
                            if (NaWlasnaReke)
                            {
                                try
                                {
                                    System.Threading.Thread.Sleep(200);
                                    PortRS.Close();
                                }
                                catch (Exception Ex)
                                {
                                    WyslijKomunikatBledu(Ex.Message);
                                    KomunikatBledu += Ex.Message;
                                    return false;
                                }
                            }
                        }
                    return false;
                }



                // LinijkaPotwierdzeniaKK replaced the shared DataSetKomendy with its own rows, so
                // formend needs a new set built here before its parameter is added.
                DataSetKomendy = new DSKomenda();

                WynikWykonaniaOdOtrzymanegoObiektu = new string[0];
                WynikWykonaniaOdOtrzymanegoObiektu = new string[0];
                // Form 22 again, matching formstart and every formline.
                DataSetKomendy.Parametry.AddParametryRow("fn", Narzedzia.DaneStale.LiczbaCalkowita, "", 0, 22, false, DateTime.Today, false);
                // formend closes the form that formstart opened. A failure here still sends
                // prncancel and returns false, like every earlier step.
                if (!KomendaProtokolPOSNET("formend", DataSetKomendy, ref WynikWykonaniaOdOtrzymanegoObiektu,0))
                {

                    AnulujParagon();
                    WyslijKomunikatBledu("Błąd końca potwierdzenia ogólny");
                    if (!CzyPolaczenieEthernet)
                        if (PortRS.IsOpen)
                        {
                            if (NaWlasnaReke)
                            {
                                try
                                {
                                    System.Threading.Thread.Sleep(200);
                                    PortRS.Close();
                                }
                                catch (Exception Ex)
                                {
                                    WyslijKomunikatBledu(Ex.Message);
                                    KomunikatBledu += Ex.Message;
                                    return false;
                                }
                            }
                        }
                    return false;
                }
                // As after formstart, the reply is checked for a '?' error field even though the
                // mnemonic matched.
                BladWykonaniaRozkazu = OdczytajBladPosnet(WynikWykonaniaOdOtrzymanegoObiektu);
                if (BladWykonaniaRozkazu != 0)
                {
                    AnulujParagon();
                    WyslijKomunikatBledu("Błąd końca zamówienia numer " + BladWykonaniaRozkazu.ToString().Trim());
                    if (!CzyPolaczenieEthernet)
                        if (PortRS.IsOpen)
                        {
                            if (NaWlasnaReke)
                            {
                                try
                                {
                                    System.Threading.Thread.Sleep(200);
                                    PortRS.Close();
                                }
                                catch (Exception Ex)
                                {
                                    WyslijKomunikatBledu(Ex.Message);
                                    KomunikatBledu += Ex.Message;
                                    return false;
                                }
                            }
                        }
                    return false;
                }
                // The success path closes the port under the same three conditions as the failure
                // paths.
                if (!CzyPolaczenieEthernet)
                    if (PortRS.IsOpen)
                    {
                        if (NaWlasnaReke)
                        {
                            try
                            {
                                System.Threading.Thread.Sleep(200);
                                PortRS.Close();
                            }
                            catch (Exception Ex)
                            {
                                WyslijKomunikatBledu(Ex.Message);
                                KomunikatBledu += Ex.Message;
                                return false;
                            }
                        }
                    }
                // Reached only after formstart, every chosen form line and formend were all
                // accepted without an error field.
                return true;
            }

        }

        /// <summary>
        /// Reprints a range made of a single document: both number bounds are Numer, and the dates
        /// run from the start of Od to Do at 23:59.
        /// </summary>
        public override bool WydrukKopiiDokumentuZPamieciFiskalnej(int Numer, bool CzyParagon, DateTime Od, DateTime Do)
        {
            // A new set, so only the five rows below are sent with ecprndoc.
            DataSetKomendy = new DSKomenda();
            // ty is 0 for a receipt and 1 for any other document kind.
            DataSetKomendy.Parametry.AddParametryRow("ty", Narzedzia.DaneStale.LiczbaCalkowita, "", 0, CzyParagon ? 0 : 1, false, DateTime.MinValue, false);
            DataSetKomendy.Parametry.AddParametryRow("fn", Narzedzia.DaneStale.LiczbaCalkowita, "", 0, Numer, false, DateTime.MinValue, false);
            DataSetKomendy.Parametry.AddParametryRow("tn", Narzedzia.DaneStale.LiczbaCalkowita, "", 0, Numer, false, DateTime.MinValue, false);
            // The true flag makes KonwertujParametr send the date with a time part as
            // yyyy-MM-dd,HH:mm. Od.Date has a zero time, so the range starts at 00:00.
            DataSetKomendy.Parametry.AddParametryRow("fd", Narzedzia.DaneStale.Data, "", 0, 0, false, Od.Date, true);
            // The time part of Do is dropped before the minutes are added. A Do taken in the
            // middle of the afternoon still ends at 23:59 of its own day.
            DataSetKomendy.Parametry.AddParametryRow("td", Narzedzia.DaneStale.Data, "", 0, 0, false, Do.Date.AddMinutes(1440 - 1), true);
            string[] WynikWykonaniaOdOtrzymanegoObiektu = new string[0];
            // Only the transport result decides the outcome. The reply's error field is not
            // parsed, so a reply carrying a device error still returns true.
            if (!KomendaProtokolPOSNET("ecprndoc", DataSetKomendy, ref WynikWykonaniaOdOtrzymanegoObiektu,0))
            {
                WyslijKomunikatBledu("Błąd wydruku kopii paragonu");
                return false;
            }
            return true;
        }
        /// <summary>
        /// Opens an online receipt, sends each line, checks the mechanism, then runs the summary. A
        /// failed line cancels the receipt and closes the serial port, even one the caller opened.
        /// </summary>
        protected override bool WydrukujParagonOnline()
        {
            // Passing true makes the header send bm=T and sets CzyWydrukOnline, which shortens the
            // pause before every following serial send.
            if (!WydrukujNaglowekNormalnegoParagonu(true))
            {
                // Cleared on this failure path, so a failed online header does not leave the short
                // pause in force for later commands.
                CzyWydrukOnline = false;
                AnulujParagon();
                return false;
            }
            // Passed by ref as the receipt line counter. The override in this class neither reads
            // nor writes it, so it stays 1 here.
            int NumerLinijkiParagonu = 1;
            // Starts at 0 because it indexes DaneParagonu.Linijki. It goes up only after a line
            // succeeds.
            int NumerLinijkiVatu = 0;
            foreach (RozkazDFLinijka LinijkaPar in DaneParagonu.Linijki)
            {
                // Each line is logged before it is sent, so the last logged line is the one that
                // failed when the loop stops.
                ZapiszDoLogu("Linijka paragonu " + LinijkaPar.NazwaTowaru + " " + LinijkaPar.Ilosc.ToString() + " " + LinijkaPar.CenaBrutto.ToString() + " " + LinijkaPar.StawkaVAT.ToString());
                // The loop counter is passed as the index into DaneParagonu.Linijki, so lines are
                // sent in list order.
                if (WydrukujLinijkeParagonu(NumerLinijkiVatu, ref NumerLinijkiParagonu) != EnumWynikLinijki.Poprawnie)
                {
                    // ERRLN is put in front of whatever KomunikatBledu already holds, and the
                    // combined text is reported.
                    KomunikatBledu = "ERRLN " + KomunikatBledu;
                    WyslijKomunikatBledu(KomunikatBledu);
                    AnulujParagon();
                    // The test is only on PortRS, not on CzyPolaczenieEthernet. A port object that
                    // is open alongside a TCP link is closed here too.
                    if (PortRS != null)
                    {
                        try
                        {
                            if (PortRS.IsOpen)
                            {
                                System.Threading.Thread.Sleep(200);
                                PortRS.Close();
                            }
                        }
                        catch (Exception ex)
                        {
                            // A close failure is reported but does not change the result, which is
                            // already false.
                            WyslijKomunikatBledu(ex.Message);
                        }
                    }
                    return false;
                }
                NumerLinijkiVatu++;
            }
            // All lines are sent before the mechanism status is read. A non-zero "pr" value
            // cancels the receipt before any payment or total is sent.
            if (!OdczytajStatusDrukarki())
            {
                AnulujParagon();
                return false;
            }
            // The receipt's result is whatever the summary returns. That is true even when some
            // footer commands after trend failed.
            return WydrukujPodsumowanieParagonu();
        }
        /// <summary>
        /// Returns true for every instance of this protocol class.
        /// </summary>
        protected override bool CzyMozliwaObslugaSamychOpakowan
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Returns false for every instance of this protocol class.
        /// </summary>
        protected override bool CzyPytacOStatusWTrakcieDruku
        {
            get
            {
                return false;
            }
        }

        private string KonwertujToken(short Wartosc)
        {
            string Odpowiedz = Wartosc.ToString().Trim();
            for (; Odpowiedz.Length < 4; Odpowiedz = "0" + Odpowiedz)
            {
            }
            if (Odpowiedz.Length > 4)
            {
                Odpowiedz = Odpowiedz.Substring(0, 4);
            }
            return "@" + Odpowiedz + Narzedzia.DaneStale.TAB;
        }

        /// <summary>
        /// Both dates go out without a time part because the last flag is false, so whole days
        /// bound the report.
        /// </summary>
        protected override bool RaportOkresowy(DateTime OdDnia, DateTime DoDnia)
        {
            DataSetKomendy = new DSKomenda();
            DataSetKomendy.Parametry.AddParametryRow("fd", Narzedzia.DaneStale.Data, "", 0, 0, false, OdDnia, false);
            DataSetKomendy.Parametry.AddParametryRow("td", Narzedzia.DaneStale.Data, "", 0, 0, false, DoDnia, false);
            string[] WynikWykonaniaOdOtrzymanegoObiektu = new string[0];
            // A budget of 0 leaves the base 120 rounds. Only the transport result is checked, not
            // an error field in the reply.
            if (!KomendaProtokolPOSNET("periodicrepbydates", DataSetKomendy, ref WynikWykonaniaOdOtrzymanegoObiektu,0))
            {
                WyslijKomunikatBledu("Błąd wydruku raportu okresowego");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Programs VAT slots va to vg from StawkiVAT. An exempt rate is sent as 100 and any slot
        /// with no rate is sent as 101. Only numbers 1 to 7 map to a slot, and others are skipped.
        /// </summary>
        protected override bool WyslanieStawekVAT()
        {
            // Collects the slot numbers already filled from StawkiVAT, so the second loop knows
            // which of the seven slots still need the 101 value.
            System.Collections.Generic.List<int> NumeryWyslanychStawek = new System.Collections.Generic.List<int>();
            DataSetKomendy = new DSKomenda();
            // The da row carries the current date and time, with the time part included because of
            // the true flag.
            DataSetKomendy.Parametry.AddParametryRow("da", Narzedzia.DaneStale.Data, "", 0, 0, false, DateTime.Now, true);
            byte NrVAT = 0;
            decimal Stawka = 0;
            bool CzyZwolniona = false;
            string Identyfikator = "";
            foreach (OpisStawkiVAT stawka in StawkiVAT)
            {
                NrVAT = stawka.VAT_Nr;
                Stawka = stawka.VAT_Procent;
                CzyZwolniona = stawka.VAT_CzyZwolniona;
                // An exempt rate is sent as 100 in place of its percentage.
                if (CzyZwolniona) Stawka = 100;
                // A VAT_Nr outside 1 to 7, 0 included, leaves Identyfikator empty, and that rate
                // is dropped without a message.
                switch (NrVAT)
                {
                    case 1:
                        Identyfikator = "va";

                        break;
                    case 2:
                        Identyfikator = "vb";
                        break;
                    case 3:
                        Identyfikator = "vc";
                        break;
                    case 4:
                        Identyfikator = "vd";
                        break;
                    case 5:
                        Identyfikator = "ve";
                        break;
                    case 6:
                        Identyfikator = "vf";
                        break;
                    case 7:
                        Identyfikator = "vg";
                        break;
                    default:
                        Identyfikator = "";
                        break;
                }
                // Two entries with the same VAT_Nr both add a row under the same mnemonic, and
                // both numbers go into the list.
                if (Identyfikator.Trim().Length > 0)
                {
                    NumeryWyslanychStawek.Add(NrVAT);
                    // The rate goes through the integer branch of KonwertujParametr. 23 is sent as
                    // "23" and 5.5 as "5.500", and an exempt rate has already become 100.
                    DataSetKomendy.Parametry.AddParametryRow(Identyfikator, Narzedzia.DaneStale.LiczbaCalkowita, "", 0, Stawka, false, DateTime.Now, true);
                }
            }
            // Every one of the seven slots must be sent. Unused ones get 101, which the code uses
            // for a slot that is not in use.
            for (int IloscStawek = 1; IloscStawek < 8; IloscStawek++)
            {
                // Slots already sent are skipped, so every mnemonic from va to vg appears at least
                // once in the frame.
                if (!NumeryWyslanychStawek.Contains(IloscStawek))
                {
                    switch (IloscStawek)
                    {
                        case 1:
                            Identyfikator = "va";

                            break;
                        case 2:
                            Identyfikator = "vb";
                            break;
                        case 3:
                            Identyfikator = "vc";
                            break;
                        case 4:
                            Identyfikator = "vd";
                            break;
                        case 5:
                            Identyfikator = "ve";
                            break;
                        case 6:
                            Identyfikator = "vf";
                            break;
                        case 7:
                            Identyfikator = "vg";
                            break;
                        default:
                            Identyfikator = "";
                            break;
                    }
                    // The loop only runs from 1 to 7, so the empty default of the switch above is
                    // never taken here.
                    DataSetKomendy.Parametry.AddParametryRow(Identyfikator, Narzedzia.DaneStale.LiczbaCalkowita, "", 0, 101, false, DateTime.Now, true);
                }
            }
            string[] WynikWykonaniaOdOtrzymanegoObiektu = new string[0];
            // A budget of 50 adds nothing after integer division by 80, so vatset gets the base
            // 120 rounds.
            if (!KomendaProtokolPOSNET("vatset", DataSetKomendy, ref WynikWykonaniaOdOtrzymanegoObiektu,50))
            {
                WyslijKomunikatBledu("Błąd wysłania stawek VAT");
                return false;
            }
            // A reply that matched the mnemonic can still carry a device error, which is read
            // here.
            BladWykonaniaRozkazu = OdczytajBladPosnet(WynikWykonaniaOdOtrzymanegoObiektu);
            if (BladWykonaniaRozkazu != 0)
            {
                // Error 2035 gets its own message. The device table calls it non-zero totalizers,
                // which this method reports as a missing daily report.
                if (BladWykonaniaRozkazu == 2035)
                {
                    WyslijKomunikatBledu("Brak raportu dobowego ");
                }
                else
                {
                    WyslijKomunikatBledu("Błąd programowania stawek VAT numer " + BladWykonaniaRozkazu.ToString().Trim());
                }
                return false;
            }
            return true;

        }

        /// <summary>
        /// Turns one row into mnemonic, value and TAB. A whole number goes out as a plain integer
        /// and a fraction goes out with 3 decimals, so 1.5 becomes "1.500". An unknown type is
        /// treated as text, and text is cut to DlugoscTekstu with diacritics removed.
        /// </summary>
        private string KonwertujParametr(DSKomenda.ParametryRow Linijka)
        {
            // Each parameter starts with its mnemonic, and the value follows it directly with no
            // separator.
            string Odpowiedz = Linijka.Mnemonik.ToString();
            byte[] bufor = null;
            switch (Linijka.TypDanych)
            {
                // text
                case Narzedzia.DaneStale.Napis: //napis
                // The default label shares the text branch, so any type code not listed below is
                // encoded as text.
                default:

                    // The text is cut to DlugoscTekstu first and then passed through
                    // GetBezOgonkow. The bytes it returns are turned back into a string with
                    // UTF-8, and the frame builder later encodes that string as ASCII.
                    bufor = Narzedzia.Kodowanie.GetBezOgonkow(StringNieDluzszyNiz(Linijka.Tekst, Linijka.DlugoscTekstu));
                    Odpowiedz += System.Text.ASCIIEncoding.UTF8.GetString(bufor);
                    break;
                case Narzedzia.DaneStale.LiczbaCalkowita: //liczba
                    // Amounts are passed in grosze already multiplied by 100, so for prices this
                    // branch normally applies. Quantities such as 0.25 fall to the decimal branch.
                    if (System.Math.Floor(Linijka.Liczba) == Linijka.Liczba)
                    {
                        // Convert.ToInt32 on a decimal throws OverflowException above the int
                        // range. A price of 12.34 passed as 1234 goes out as "1234", and -200 goes
                        // out as "-200".
                        Odpowiedz += System.Convert.ToInt32(Linijka.Liczba).ToString().Trim();
                    }
                    else
                    {
                        Odpowiedz += KonwersjaDecimal(Linijka.Liczba, 3);
                    }
                    break;
                case Narzedzia.DaneStale.LiczbaLogiczna: //logiczna

                    // Booleans go out as one letter, T for true and N for false.
                    Odpowiedz += Linijka.WartoscLogiczna ? "T" : "N";
                    break;
                case Narzedzia.DaneStale.Data: //data
                    // CzyDataZCzasem picks the layout. The comma between date and time is part of
                    // the format string.
                    if (Linijka.CzyDataZCzasem)
                    {
                        Odpowiedz += Linijka.Data.ToString("yyyy-MM-dd,HH:mm");
                    }
                    else
                    {
                        Odpowiedz += Linijka.Data.ToString("yyyy-MM-dd");
                    }
                    break;
            }
            // Each value ends in TAB, the same character the reply split uses as its separator.
            return Odpowiedz + Narzedzia.DaneStale.TAB;
        }

        /// <summary>
        /// Builds one frame, sends it over TCP or serial, waits for the ETX byte and splits the
        /// reply into fields on TAB and '#'. Returns false when there is no port, the send fails,
        /// the reply is shorter than 8 bytes on serial, a print-mechanism error is read after a
        /// timeout, or the first field is not the command mnemonic.
        /// </summary>
        protected bool KomendaProtokolPOSNET(string MnemonikRozkazu, DSKomenda ParametryPolecenia, ref string[] TrescOdpowiedziDrukarki, int p_iCzasWykonaniaMilisekund)
        {
            // A TCP link needs no port object, so the null check applies only to serial. This
            // failure sends no message.
            if (!CzyPolaczenieEthernet)
            {
                if (PortRS == null)
                {
                    //Rozkaz nie wykonany - brak komunikacji
                    return false;
                }
            }
            // Set only when this method opens the serial port itself.
            bool NaWlasnaReke = false;
            byte[] NowyBufor = new byte[0];
            byte[] Bufor1 = new byte[0];
            // The command text starts with the mnemonic and a TAB. A "!" prefix stays in the text
            // sent and is stripped only when the reply is compared.
            string PrefiksKomendy = MnemonikRozkazu + Narzedzia.DaneStale.TAB;
            // Parameters are appended in the order their rows were added, so the order of the
            // AddParametryRow calls is the order in the frame.
            foreach (DSKomenda.ParametryRow LinijkaParam in ParametryPolecenia.Parametry.Rows)
            {
                PrefiksKomendy += KonwertujParametr(LinijkaParam);

            }
            // Tokens follow all parameters, each as '@', four digits and TAB from KonwertujToken.
            foreach (DSKomenda.TokenyRow LinijkaToken in ParametryPolecenia.Tokeny.Rows)
            {
                PrefiksKomendy += KonwertujToken(LinijkaToken.Token);
            }
            // The frame is STX, the ASCII command text, '#', four checksum bytes and ETX, so its
            // length is the text length plus 7. For "prncancel" plus a TAB (10 characters) the
            // frame is 17 bytes.
            byte[] liczby = ASCIIEncoding.ASCII.GetBytes(PrefiksKomendy);
            // The checksum is taken over the command text only, without STX, '#' or ETX. Four
            // bytes of its result are copied into the frame below.
            byte[] _crc32 = Crc16.ObliczCRC(liczby);
            // The array is sized from the string length while the bytes come from ASCII encoding.
            // The two lengths are equal only because ASCII gives one byte per character.
            Byte[] WsyRozkaz = new Byte[(7 + PrefiksKomendy.Length)];
            // STX, byte 2, opens the frame.
            WsyRozkaz[0] = 0x02;
            for (int i = 0; i < PrefiksKomendy.Length; i += 1)
            {
                WsyRozkaz[i + 1] = liczby[i];
            }
            // 0x23 is '#', which separates the command text from the checksum.
            WsyRozkaz[PrefiksKomendy.Length + 1] = 0x23;
            WsyRozkaz[PrefiksKomendy.Length + 2] = _crc32[0];
            WsyRozkaz[PrefiksKomendy.Length + 3] = _crc32[1];
            WsyRozkaz[PrefiksKomendy.Length + 4] = _crc32[2];
            WsyRozkaz[PrefiksKomendy.Length + 5] = _crc32[3];
            // ETX, byte 3, closes the frame. The reply loops below wait for the same byte.
            WsyRozkaz[PrefiksKomendy.Length + 6] = 0x03;

            // Also used as the pause in milliseconds between polls, 80 ms.
            int iIloscProb = 80;
            // Base polling rounds granted to every command whatever the caller passes.
            int DodatkowyCasNaBMP = 120;
            // Cleared at the start of every command, so a caller testing it after a call sees only
            // that call's result.
            NumerBleduMechanizmuDrukujacego = 0;
            // The loop budget counts polling rounds, not milliseconds. The base is 120 rounds,
            // plus the caller's value divided by the 80 ms sleep. For 10000 that is 120 + 125 =
            // 245 rounds of about 80 ms each.
            int iCzasWykonaniaMilisekund = DodatkowyCasNaBMP + p_iCzasWykonaniaMilisekund/ iIloscProb;

            // Becomes true once an ETX byte has been seen in the collected reply.
            bool wyszedlem = false;
            if (CzyPolaczenieEthernet)
            {
                // When the TCP send fails nothing is read. NowyBufor stays empty, and the method
                // returns false further down without a message of its own.
                if (WyslijKomunikatTCP(WsyRozkaz))
                {
                    // A short pause before the first TCP read.
                    System.Threading.Thread.Sleep(25);
                    do
                    {
                        wyszedlem = false;
                        iCzasWykonaniaMilisekund--;
                        // Each chunk read is appended to NowyBufor, so a reply split over several
                        // reads is rebuilt in order.
                        Bufor1 = OdczytajOdpowiedzTCP(10);
                        if (Bufor1.Length > 0)
                        {
                            NowyBufor = SumaTabel(NowyBufor, Bufor1);
                        }

                        // Byte 3 is ETX, so a reply counts as complete once that byte arrives in
                        // any chunk.
                        wyszedlem = CzyTablicaBajtowZawieraZnak(NowyBufor, 3);
                        if (!wyszedlem)
                        {
                            System.Threading.Thread.Sleep(iIloscProb);
                        }
                        // A dropped TCP link zeroes the budget so the loop ends at once instead of
                        // waiting out every round.
                        if (CzyBrakKomunikacjiTCP)
                        {
                            iCzasWykonaniaMilisekund = 0;
                        }
                    } while ( iCzasWykonaniaMilisekund > 0 && !wyszedlem);
                    // With no ETX after the last round, the status query fills
                    // NumerBleduMechanizmuDrukujacego. QR and summary callers read it to tell a
                    // mechanism fault from a plain failure.
                    if (!wyszedlem)
                    {
                        // On TCP the method then goes on to parse whatever arrived. A partial
                        // reply without ETX can therefore still pass the mnemonic check below.
                        NumerBleduMechanizmuDrukujacego = BladMechanizmuDrukujacego();
                    }
                }
            }
            else
            {


                // NaWlasnaReke records that this method opened the port, so it closes only a port
                // it opened itself and leaves one opened by the caller alone.
                if (!PortRS.IsOpen)
                {
                    // Marks that this call opened the port, so the close blocks below may close
                    // it.
                    NaWlasnaReke = true;
                    try
                    {
                        // An open failure appends the exception text to KomunikatBledu, reports it
                        // and returns false before anything is sent.
                        PortRS.Open();
                    }
                    catch (Exception Ex)
                    {
                        KomunikatBledu += Ex.Message;
                        WyslijKomunikatBledu(KomunikatBledu);
                        return false;
                    }
                }
                // Online receipts wait a shorter time before each command to keep per-line
                // throughput up.
                if (CzyWydrukOnline)
                {
                    System.Threading.Thread.Sleep(5);
                }
                else
                {
                    System.Threading.Thread.Sleep(50);
                }
                // A failed send is reported with KomunikatBledu appended. A port this call opened
                // is closed before returning false.
                if (!WyslijRS(WsyRozkaz))
                {
                    WyslijKomunikatBledu("Bład wysyłania rozkazu "+ KomunikatBledu);
                    if (PortRS.IsOpen)
                    {
                        if (NaWlasnaReke)
                        {
                            try
                            {
                                System.Threading.Thread.Sleep(200);
                                PortRS.Close();
                            }
                            catch (Exception Ex)
                            {
                                WyslijKomunikatBledu(Ex.Message);
                            }
                        }
                    }
                    return false;
                }

                // A fixed 100 ms wait comes before the first read on serial, on top of the pause
                // before the send.
                System.Threading.Thread.Sleep(100);
                // Reset so only bytes received after this send are collected.
                NowyBufor = new byte[0];
                do
                {

                    // The read size passed is 8. Bytes collect across rounds until ETX appears or
                    // the budget runs out.
                    Bufor1 = OdbierzRS(8);
                    NowyBufor = SumaTabel(NowyBufor, Bufor1);
                    iCzasWykonaniaMilisekund--;
                    wyszedlem = false;
                    // The test looks for byte 3 anywhere in the collected bytes, not only at the
                    // end.
                    wyszedlem = CzyTablicaBajtowZawieraZnak(NowyBufor, 3);
                    if (!wyszedlem)
                    {
                        System.Threading.Thread.Sleep(iIloscProb);
                    }


                }
                while (iCzasWykonaniaMilisekund > 0 && !wyszedlem);
                // After a timeout the status query runs. Its sentinels 999, 997 and 996 are all
                // above 0, so each counts as a failure in the test below.
                if (!wyszedlem)
                {
                    NumerBleduMechanizmuDrukujacego = BladMechanizmuDrukujacego();
                }
                // On the serial path a reply shorter than 8 bytes, or any mechanism error, counts
                // as no answer. The TCP path has no such length check.
                if (NowyBufor.Length < 8 || NumerBleduMechanizmuDrukujacego > 0)
                {
                    // KomunikatBledu is replaced here, not appended to, so any earlier text in it
                    // is lost.
                    KomunikatBledu = "Brak odpowiedzi drukarki";
                    
                    if (PortRS.IsOpen)
                    {
                        if (NaWlasnaReke)
                        {
                            try
                            {
                                System.Threading.Thread.Sleep(200);
                                PortRS.Close();
                            }
                            catch (Exception Ex)
                            {
                                KomunikatBledu += Ex.Message;
                            }
                        }
                    }
                    // Reported after the close attempt, so a close failure becomes part of the
                    // same message.
                    WyslijKomunikatBledu(KomunikatBledu);
                    return false;

                }
                // On success the port is closed only if this call opened it. A caller that opened
                // it keeps it open for its next command.
                if (PortRS.IsOpen)
                {
                    if (NaWlasnaReke)
                    {
                        try
                        {
                            System.Threading.Thread.Sleep(200);
                            PortRS.Close();
                        }
                        catch (Exception Ex)
                        {
                            WyslijKomunikatBledu(Ex.Message);
                            KomunikatBledu += Ex.Message;
                            // A close failure turns a command that was answered into a false
                            // result.
                            return false;
                        }
                    }
                }
            }
            // Will hold the reply text between the framing bytes.
            string PrzekazywaneDane = String.Empty;
            if (NowyBufor.Length > 0)
            {
                // When the reply starts with STX, both STX and the final byte are dropped.
                // Otherwise only the final byte is dropped.
                if (NowyBufor[0] == DaneStale.STX)
                {
                    // The byte dropped at the end is simply the last one received. That is ETX
                    // when nothing followed it in the final chunk.
                    PrzekazywaneDane = System.Text.Encoding.UTF8.GetString(NowyBufor, 1, NowyBufor.Length - 2);
                }
                else
                {
                    PrzekazywaneDane = System.Text.Encoding.UTF8.GetString(NowyBufor, 0, NowyBufor.Length - 1);
                }
            }
            else
            {
                // An empty reply fails here without a message.
                return false;
            }
            // The checksum after '#' becomes the last field, and the empty text between the final
            // TAB and '#' becomes the one before it. "cmd\tab1\t#XXXX" splits into "cmd", "ab1",
            // "" and "XXXX". That is why OdczytajInformacje reads the third field from the end.
            TrescOdpowiedziDrukarki = PrzekazywaneDane.Split(new char[] { Narzedzia.DaneStale.TAB, '#' });
            // Commands sent as "!name" are answered as "name", so the '!' is stripped before
            // comparing.
            if (TrescOdpowiedziDrukarki[0] != MnemonikRozkazu.Replace("!", String.Empty))
            {
                // The mismatch text is appended to KomunikatBledu and includes the whole reply.
                KomunikatBledu += "Nieprawidłowa odpowiedź drukarki zamiast "
                    + MnemonikRozkazu
                    + " otrzymano "
                    + PrzekazywaneDane;
                WyslijKomunikatBledu(KomunikatBledu);
                return false;
            }
            // True means the reply matched the command. Device errors inside it are left for the
            // caller to read.
            return true;
        }

        /// <summary>
        /// Returns true without sending anything to the device.
        /// </summary>
        public override bool KopiaPamieci()
        {
            return true;
        }
        /// <summary>
        /// Sends prncancel. A failure is reported but not returned, so callers carry on with their
        /// own error path.
        /// </summary>
        protected override void AnulujParagon()
        {
            // Replaces the shared DataSetKomendy, so any rows a caller had built are gone after
            // this call.
            DataSetKomendy = new DSKomenda();
            string[] WynikWykonaniaOdOtrzymanegoObiektu = new string[0];
            // prncancel has no parameters, and its budget of 10 leaves the base 120 rounds.
            if (!KomendaProtokolPOSNET("prncancel", DataSetKomendy, ref WynikWykonaniaOdOtrzymanegoObiektu, 10))
            {
                WyslijKomunikatBledu("Błąd anulowania wydruku");
            }


        }

        /// <summary>
        /// Returns TypDrukarki when it is set, which OdczytajInformacje does from sid. Otherwise a
        /// fixed protocol label is returned.
        /// </summary>
        public override string NazwaDrukarki()
        {
            if (TypDrukarki.Length>0)
            {
                return TypDrukarki;
            }
            else
            {
                return "Protokół POSNET (Nowy)";
            }
        }

        /// <summary>
        /// Wraps display text by inserting LF after every 19 characters since the last LF. The
        /// field is cut to 80 characters.
        /// </summary>
        public override void WyslanieDoWyswietlacza(string TekstDoWyslania)
        {
            DataSetKomendy = new DSKomenda();
            // Collects the input with LF characters inserted for wrapping.
            string LinijkaBazowa = string.Empty;
            int DlugoscLinii = 0;
            {
                for (int i = 0; i < TekstDoWyslania.Length; i++)
                {
                    // Every character, LF included, is copied before the wrap test, so an inserted
                    // LF comes right after the nineteenth character.
                    LinijkaBazowa += TekstDoWyslania[i];

                    if (TekstDoWyslania[i] == DaneStale.LF)
                    {
                        DlugoscLinii = 0;
                    }
                    else
                    {
                        DlugoscLinii++;
                    }
                    // A 40-character text with no LF gets an LF after its 19th and 38th
                    // characters, 42 characters in all. An LF already in the text restarts the
                    // count.
                    if (DlugoscLinii == 19)
                    {
                        LinijkaBazowa += DaneStale.LF;
                        DlugoscLinii = 0;
                    }
                }
            }

            // The id value is sent as the text "0" with a length limit of 1.
            DataSetKomendy.Parametry.AddParametryRow("id", Narzedzia.DaneStale.Napis, "0", 1, 0, false, DateTime.Now, false);

            // 80 is the limit KonwertujParametr applies, counting the inserted LF characters, so a
            // long wrapped text loses its end.
            DataSetKomendy.Parametry.AddParametryRow("st", Narzedzia.DaneStale.Napis, LinijkaBazowa, 80, 0, false, DateTime.Now, false);
            string[] WynikWykonaniaOdOtrzymanegoObiektu = new string[0];
            // Only a transport failure is reported. The reply's error field is not read.
            if (!KomendaProtokolPOSNET("dsptxt", DataSetKomendy, ref WynikWykonaniaOdOtrzymanegoObiektu,10))
            {
                WyslijKomunikatBledu("Błąd wysyłki tekstu do wyświetlacza");
            }
        }

        /// <summary>
        /// Checks status first. sid gives the model and version, dropping the 2-character field
        /// prefix, and scomm gives the unique number from the third field from the end. Returns
        /// every field joined with '/', or empty on failure.
        /// </summary>
        public override String OdczytajInformacje()
        {
            
            // A failed quick status ends the method before sid, so TypDrukarki and WersjaDrukarki
            // keep their earlier values.
            if (!OdczytajStatusSzybko())
            {
                WyslijKomunikatBledu("Bład odczytu statusu drukarki fiskalnej");
                return String.Empty;
            }
            ZapiszDoLogu("Koniec odczytu statusu");
            DataSetKomendy = new DSKomenda();
            string[] WynikWykonaniaOdOtrzymanegoObiektu = new string[0];
            // Defaults that stay in place when sid fails or returns too few fields.
            WersjaDrukarki = "1.01";
            TypDrukarki = "Posnet protokół POSNET";
            if (KomendaProtokolPOSNET("sid", DataSetKomendy, ref WynikWykonaniaOdOtrzymanegoObiektu,10))
            {
                if (WynikWykonaniaOdOtrzymanegoObiektu.Length > 1)
                {
                    // Field 1 holds the model after a two-character prefix. A field of two
                    // characters or fewer is kept as it is.
                    TypDrukarki = WynikWykonaniaOdOtrzymanegoObiektu[1];
                    if (TypDrukarki.Length > 2)
                    {
                        TypDrukarki = TypDrukarki.Substring(2);
                    }
                }
                if (WynikWykonaniaOdOtrzymanegoObiektu.Length > 2)
                {
                    // Field 2 is handled the same way for the version.
                    WersjaDrukarki = WynikWykonaniaOdOtrzymanegoObiektu[2];
                    if (WersjaDrukarki.Length > 2)
                    {
                        WersjaDrukarki = WersjaDrukarki.Substring(2);
                    }
                }
            }

            DataSetKomendy = new DSKomenda();
            WynikWykonaniaOdOtrzymanegoObiektu = new string[0];
            // A failed scomm returns empty even when sid succeeded, and the model read from sid
            // stays set.
            if (!KomendaProtokolPOSNET("scomm", DataSetKomendy, ref WynikWykonaniaOdOtrzymanegoObiektu,10))
            {
                return string.Empty;
            }
            // The version read from sid is overwritten here.
            WersjaDrukarki = "1.01";
            if (WynikWykonaniaOdOtrzymanegoObiektu.Length > 2)
            {
                // Substring(2, length - 2) removes the same two-character prefix from the third
                // field from the end. A field shorter than two characters makes Substring throw.
                NumerUnikatowy = WynikWykonaniaOdOtrzymanegoObiektu[WynikWykonaniaOdOtrzymanegoObiektu.Length - 3].Substring(2, WynikWykonaniaOdOtrzymanegoObiektu[WynikWykonaniaOdOtrzymanegoObiektu.Length - 3].Length - 2);
            }

            string Odp = string.Empty;
            // Every field is joined, the mnemonic and checksum fields included, with a '/' after
            // each one, the last included.
            for (int i = 0; i < WynikWykonaniaOdOtrzymanegoObiektu.Length; i++)
            {
                Odp = Odp + WynikWykonaniaOdOtrzymanegoObiektu[i].Trim() + "/";
            }

            return Odp;
        }

        protected override bool WydrukujLinijkeFaktury(int NumerLinijki)
        {
            DataSetKomendy = new DSKomenda();
            string[] WynikWykonaniaOdOtrzymanegoObiektu = new string[0];
            RozkazDFLinijka AktualnaLinijka;
            // An index past the end is logged and fails without contacting the device.
            if (DaneParagonu.Linijki.Count > NumerLinijki)
            {
                AktualnaLinijka = DaneParagonu.Linijki[NumerLinijki];
            }
            else
            {
                ZapiszDoLogu("Brak linijki faktury o numerze " + NumerLinijki.ToString());
                return false;
            }

            // The name is cut to 40 characters, and KonwertujParametr strips its diacritics.
            DataSetKomendy.Parametry.AddParametryRow("na", Narzedzia.DaneStale.Napis, AktualnaLinijka.NazwaTowaru, 40, 0, false, DateTime.Now, false);
            // The device rates are zero-based while StawkaVAT starts at 1, hence the minus 1.
            DataSetKomendy.Parametry.AddParametryRow("vt", Narzedzia.DaneStale.LiczbaCalkowita, "", 0, AktualnaLinijka.StawkaVAT - 1, false, DateTime.Now, false);
            // The gross price is multiplied by 100 into grosze, so 12.34 goes out as "1234".
            DataSetKomendy.Parametry.AddParametryRow("pr", Narzedzia.DaneStale.LiczbaCalkowita, "", 0, AktualnaLinijka.CenaBrutto * 100, false, DateTime.Now, false);
            // Quantity is sent unscaled. 2 goes out as "2" and 0.5 as "0.500".
            DataSetKomendy.Parametry.AddParametryRow("il", Narzedzia.DaneStale.LiczbaCalkowita, "", 0, AktualnaLinijka.Ilosc, false, DateTime.Now, false);
            if (!KomendaProtokolPOSNET("trline", DataSetKomendy, ref WynikWykonaniaOdOtrzymanegoObiektu, 10))
            {
                WyslijKomunikatBledu("Błąd wydruku linijki faktury ogólny");
                return false;
            }
            BladWykonaniaRozkazu = OdczytajBladPosnet(WynikWykonaniaOdOtrzymanegoObiektu);
            if (BladWykonaniaRozkazu == 0)// Na drukarce polega wykonecna instrukcja - nie ma błędu
            {
                return true;
            }
            else
            {
                WyslijKomunikatBledu("Błąd wydruku linijki faktury " + BladWykonaniaRozkazu.ToString().Trim());
                return false;
            }
        }

        /// <summary>
        /// Sends one receipt line. Advances use tradvance, returnable packaging uses trpack, and
        /// everything else uses trline. A discount is sent only when the rounded difference from
        /// the base price is more than 1 grosz.
        /// </summary>
        protected override EnumWynikLinijki WydrukujLinijkeParagonu(int NumerLinijki, ref int NumerLinijkiParagonu)
        {
            DataSetKomendy = new DSKomenda();
            string[] WynikWykonaniaOdOtrzymanegoObiektu = new string[0];
            RozkazDFLinijka AktualnaLinijka;
            // Same bounds check as for invoice lines. The index comes from the caller's loop over
            // DaneParagonu.Linijki.
            if (DaneParagonu.Linijki.Count > NumerLinijki)
            {
                AktualnaLinijka = DaneParagonu.Linijki[NumerLinijki];
            }
            else
            {
                ZapiszDoLogu("Brak linijki paragonu o numerze " + NumerLinijki.ToString());
                return EnumWynikLinijki.Innyblad;
            }
            // Starts as the actual gross price and is swapped for the base price only when a
            // discount is sent.
            decimal CenaLinijki = AktualnaLinijka.CenaBrutto;
            // The discount is in grosze, taken from the rounded totals at base and actual price.
            // For base 10.00, price 9.00 and quantity 2 it is 2000 - 1800 = 200.
            decimal RabatZaokraglony = ZaokraglanieLiczb.ZaokraglijDoInt(AktualnaLinijka.CenaPodstawowa 
                * AktualnaLinijka.Ilosc * 100) - ZaokraglanieLiczb.ZaokraglijDoInt(AktualnaLinijka.CenaBrutto * AktualnaLinijka.Ilosc * 100);
            // Advance lines use tradvance only when advances are not being compensated. Otherwise
            // an advance is sent like any other line.
            if (!CzyKompensataZaliczek && AktualnaLinijka.CzyZaliczka)
            {
                DataSetKomendy.Parametry.AddParametryRow("vt", Narzedzia.DaneStale.LiczbaCalkowita, "", 0, AktualnaLinijka.StawkaVAT - 1, false, DateTime.Now, false);
                // pr and wa both carry the line price in grosze. No name or quantity is sent for
                // an advance.
                DataSetKomendy.Parametry.AddParametryRow("pr", Narzedzia.DaneStale.LiczbaCalkowita, "", 0, CenaLinijki * 100, false, DateTime.Now, false);
                DataSetKomendy.Parametry.AddParametryRow("wa", Narzedzia.DaneStale.LiczbaCalkowita, "", 0, CenaLinijki * 100, false, DateTime.Now, false);
                if (!KomendaProtokolPOSNET("tradvance", DataSetKomendy, ref WynikWykonaniaOdOtrzymanegoObiektu, 10))
                {
                    WyslijKomunikatBledu("Błąd wydruku linijki paragonu zaliczki ogólny");
                    return EnumWynikLinijki.Innyblad;
                }
            }
            else
            {
                if (!AktualnaLinijka.CzyOpakowanieZwrotne)
                {
                    // A discount of 1 grosz or less is treated as rounding noise and zeroed, so
                    // the line prints at the actual price with no discount field.
                    if (RabatZaokraglony > 1 && AktualnaLinijka.CenaPodstawowa > 0)
                    {
                        // With a discount the device gets the undiscounted price plus rw. A base
                        // of 10.00 gives pr 1000, and rw 200 on 2 units brings the line to 1800.
                        CenaLinijki = AktualnaLinijka.CenaPodstawowa;
                    }
                    else
                    {
                        // This also zeroes a negative difference, where the actual price is above
                        // the base price, so no markup is ever sent.
                        RabatZaokraglony = 0;
                    }
                    DataSetKomendy.Parametry.AddParametryRow("na", Narzedzia.DaneStale.Napis, AktualnaLinijka.NazwaTowaru, 40, 0, false, DateTime.Now, false);
                    DataSetKomendy.Parametry.AddParametryRow("vt", Narzedzia.DaneStale.LiczbaCalkowita, "", 0, AktualnaLinijka.StawkaVAT - 1, false, DateTime.Now, false);
                    DataSetKomendy.Parametry.AddParametryRow("pr", Narzedzia.DaneStale.LiczbaCalkowita, "", 0, CenaLinijki * 100, false, DateTime.Now, false);
                    DataSetKomendy.Parametry.AddParametryRow("il", Narzedzia.DaneStale.LiczbaCalkowita, "", 0, AktualnaLinijka.Ilosc, false, DateTime.Now, false);
                    if (RabatZaokraglony > 0)
                    {
                        // rd=T goes with rw, and both rows are added only when a discount remains.
                        DataSetKomendy.Parametry.AddParametryRow("rd", Narzedzia.DaneStale.LiczbaLogiczna, "", 0, 0, true, DateTime.Now, false);
                        DataSetKomendy.Parametry.AddParametryRow("rw", Narzedzia.DaneStale.LiczbaCalkowita, "", 0, RabatZaokraglony, false, DateTime.Now, false);
                    }
                    if (!KomendaProtokolPOSNET("trline", DataSetKomendy, ref WynikWykonaniaOdOtrzymanegoObiektu, 10))
                    {
                        WyslijKomunikatBledu("Błąd wydruku linijki paragonu ogólny");
                        return EnumWynikLinijki.Innyblad;
                    }
                }
                else
                {
                    // Packaging lines carry no name or VAT rate, only the price in grosze, the
                    // quantity and the sign flag.
                    DataSetKomendy.Parametry.AddParametryRow("pr", Narzedzia.DaneStale.LiczbaCalkowita, "", 0, AktualnaLinijka.CenaBrutto * 100, false, DateTime.Now, false);
                    DataSetKomendy.Parametry.AddParametryRow("il", Narzedzia.DaneStale.LiczbaCalkowita, "", 0, Math.Abs(AktualnaLinijka.Ilosc), false, DateTime.Now, false);
                    // Packaging quantity goes as an absolute value. A negative one is marked by
                    // ne=T.
                    if (AktualnaLinijka.Ilosc<0)
                    {
                        DataSetKomendy.Parametry.AddParametryRow("ne", Narzedzia.DaneStale.LiczbaLogiczna, "", 0, 0, true, DateTime.Now, false);
                    }
                    else
                    {
                        DataSetKomendy.Parametry.AddParametryRow("ne", Narzedzia.DaneStale.LiczbaLogiczna, "", 0, 0, false, DateTime.Now, false);
                    }
                    if (!KomendaProtokolPOSNET("trpack", DataSetKomendy, ref WynikWykonaniaOdOtrzymanegoObiektu, 10))
                    {
                        WyslijKomunikatBledu("Błąd wydruku linijki paragonu ogólny");
                        return EnumWynikLinijki.Innyblad;
                    }
                }

            }

            // All three branches end in this error check on the reply.
            BladWykonaniaRozkazu = OdczytajBladPosnet(WynikWykonaniaOdOtrzymanegoObiektu);
            if (BladWykonaniaRozkazu == 0)// Na drukarce polega wykonecna instrukcja - nie ma błędu
            {
                return EnumWynikLinijki.Poprawnie;
            }
            else
            {
                WyslijKomunikatBledu("Błąd wydruku linijki paragonu " + BladWykonaniaRozkazu.ToString().Trim());
                return EnumWynikLinijki.Innyblad;
            }
        }

        /// <summary>
        /// Returns the number that follows '?' in field 1 once any field starts with '?', and 0
        /// when no field does. It always reads field 1 whatever field held the '?'. A number that
        /// does not parse becomes 9999, and so does an exception from a reply with fewer than two
        /// fields.
        /// </summary>
        protected int OdczytajBladPosnet(string[] OdpowiedzPosneta)
        {
            // Stays 0 when no field starts with '?'.
            int iKodBledu = 0;
            for (int LP = 0; LP < OdpowiedzPosneta.Length; LP++)
            {
                // Empty fields are skipped. The split in KomendaProtokolPOSNET yields one before
                // the checksum.
                if (OdpowiedzPosneta[LP].Length > 0 && OdpowiedzPosneta[LP].Substring(0, 1) == "?")
                {
                    try
                    {
                        // For the fields "trline" and "?2060" the text after '?' is "2060", so the
                        // result is 2060.
                        iKodBledu = Convert.ToInt32(OdpowiedzPosneta[1].Substring(1, OdpowiedzPosneta[1].Length - 1));
                    }
                    catch
                    {
                        iKodBledu = 9999;
                    }
                    // Only the first field starting with '?' is acted on.
                    break;
                }
            }
            return iKodBledu;
        }

        /// <summary>
        /// Opens an invoice. Four address parts are folded into three lines of at most 38
        /// characters, joining whichever pair is shorter.
        /// </summary>
        protected override bool WydrukujNaglowekFaktury()
        {
            DataSetKomendy = new DSKomenda();
            string[] WynikWykonaniaOdOtrzymanegoObiektu = new string[0];
            // The invoice number is cut to 15 characters and the NIP below to 20.
            DataSetKomendy.Parametry.AddParametryRow("nb", Narzedzia.DaneStale.Napis, DaneParagonu.NumerFaktury, 15, 0, false, DateTime.Now, false);
            DataSetKomendy.Parametry.AddParametryRow("ni", Narzedzia.DaneStale.Napis, DaneParagonu.NIP, 20, 0, false, DateTime.Now, false);
            string LinijkaKorygowana = string.Empty;
            // Counts the non-empty name and address parts to choose between the two layouts below.
            int LiniiNaglowka = 0;
            if (DaneParagonu.NazwaKlienta1.Length > 0)
            {
                LiniiNaglowka++;
            }
            if (DaneParagonu.NazwaKlienta2.Length > 0)
            {
                LiniiNaglowka++;
            }
            if (DaneParagonu.Ulica.Length > 0)
            {
                LiniiNaglowka++;
            }
            if (DaneParagonu.Miasto.Length > 0)
            {
                LiniiNaglowka++;
            }
            // More than three means all four parts are present.
            if (LiniiNaglowka > 3)
            {
                string Pierwsza = DaneParagonu.NazwaKlienta1 + " " + DaneParagonu.NazwaKlienta2;
                string Druga = DaneParagonu.Ulica + " " + DaneParagonu.Miasto;
                // Names of 10 and 8 characters give a 19-character pair, and a street of 20 with a
                // city of 10 gives 31. The names then share one line, and this layout has no
                // trailing LF.
                if (Pierwsza.Length <= Druga.Length)
                {
                    LinijkaKorygowana = StringNieDluzszyNiz(Pierwsza, 38) + DaneStale.LF +
                                        StringNieDluzszyNiz(DaneParagonu.Ulica, 38) + DaneStale.LF +
                                        StringNieDluzszyNiz(DaneParagonu.Miasto, 38);
                }
                else
                {
                    LinijkaKorygowana = StringNieDluzszyNiz(DaneParagonu.NazwaKlienta1, 38) + DaneStale.LF +
                                        StringNieDluzszyNiz(DaneParagonu.NazwaKlienta2, 38) + DaneStale.LF +
                                        StringNieDluzszyNiz(Druga, 38);
                }
            }
            else
            {
                // Each part that is present is cut to 38 characters and followed by LF.
                LinijkaKorygowana = (DaneParagonu.NazwaKlienta1.Length > 0 ? StringNieDluzszyNiz(DaneParagonu.NazwaKlienta1, 38) + DaneStale.LF : "") +
                            (DaneParagonu.NazwaKlienta2.Length > 0 ? StringNieDluzszyNiz(DaneParagonu.NazwaKlienta2, 38) + DaneStale.LF : "") +
                            (DaneParagonu.Ulica.Length > 0 ? StringNieDluzszyNiz(DaneParagonu.Ulica, 38) + DaneStale.LF : "") +
                            (DaneParagonu.Miasto.Length > 0 ? StringNieDluzszyNiz(DaneParagonu.Miasto, 38) + DaneStale.LF : "");
                // With exactly three lines the trailing LF is dropped. Fewer lines keep it.
                if (LiniiNaglowka == 3)
                {
                    LinijkaKorygowana = LinijkaKorygowana.Substring(0, LinijkaKorygowana.Length - 1);
                }
            }

            // The whole block is limited to 120 characters, LF characters included.
            DataSetKomendy.Parametry.AddParametryRow("na", Narzedzia.DaneStale.Napis, LinijkaKorygowana, 120, 0, false, DateTime.Now, false);

            // The issue date goes out without a time part.
            DataSetKomendy.Parametry.AddParametryRow("pd", Narzedzia.DaneStale.Data, "", 0, 0, false, DaneParagonu.DataWystawienia, false);
            DataSetKomendy.Parametry.AddParametryRow("pt", Narzedzia.DaneStale.Napis, DaneParagonu.FormaPlatnosci, 20, 0, false, DateTime.Now, false);
            // A budget of 10 leaves the base 120 rounds.
            if (!KomendaProtokolPOSNET("trfvinit", DataSetKomendy, ref WynikWykonaniaOdOtrzymanegoObiektu, 10))
            {
                WyslijKomunikatBledu("Błąd wydruku nagłówka faktury ogólny");
                return false;
            }
            BladWykonaniaRozkazu = OdczytajBladPosnet(WynikWykonaniaOdOtrzymanegoObiektu);
            if (BladWykonaniaRozkazu == 0)// Na drukarce polega wykonecna instrukcja - nie ma błędu
            {
                return true;
            }
            else
            {
                WyslijKomunikatBledu("Błąd wydruku nagłówka faktury numer" + BladWykonaniaRozkazu.ToString().Trim());
                return false;
            }
        }

        /// <summary>
        /// Sets the QR payload (el 2, px 4), then prints it through form 9. When a mechanism error
        /// is already set, a failed step does not stop the sequence.
        /// </summary>
        public override bool WydrukujKODQR(String Kod)
        {
            // Same port ownership pattern as the other form methods, so nested commands keep the
            // port open.
            bool NaWlasnaReke = false;
            if(!CzyPolaczenieEthernet)
            {
                if (PortRS == null) return false; //brak portu do wydruku

                if (!PortRS.IsOpen)
                {
                    NaWlasnaReke = true;
                    try
                    {
                        PortRS.Open();
                    }
                    catch (Exception Ex)
                    {
                        KomunikatBledu += Ex.Message;
                        WyslijKomunikatBledu(KomunikatBledu);
                        return false;
                    }
                }
            }
            // One form number shared by formstart, formbarcode2d and formend below.
            int ndokumentu = 9;

            DataSetKomendy = new DSKomenda();

            string[] WynikWykonaniaOdOtrzymanegoObiektu = new string[0];
            WynikWykonaniaOdOtrzymanegoObiektu = new string[0];
            DataSetKomendy.Parametry.AddParametryRow("el", Narzedzia.DaneStale.LiczbaCalkowita, "", 0, 2, false, DateTime.Now, false);
            DataSetKomendy.Parametry.AddParametryRow("px", Narzedzia.DaneStale.LiczbaCalkowita, "", 0, 4, false, DateTime.Now, false);
            // The QR text may be up to 3160 characters before KonwertujParametr cuts it.
            DataSetKomendy.Parametry.AddParametryRow("tx", Narzedzia.DaneStale.Napis, Kod, 3160, 0, false, DateTime.Now, false);
            // A failed qrcode command cancels the document and returns, so formstart is not
            // sent.
            if (!KomendaProtokolPOSNET("qrcode", DataSetKomendy, ref WynikWykonaniaOdOtrzymanegoObiektu, 10) && NumerBleduMechanizmuDrukujacego == 0)
            {
                WyslijKomunikatBledu("Błąd przygotowania QRCode");
                AnulujParagon();
                if (!CzyPolaczenieEthernet)
                    if (PortRS.IsOpen)
                    {
                        if (NaWlasnaReke)
                        {
                            try
                            {
                                System.Threading.Thread.Sleep(200);
                                PortRS.Close();
                            }
                            catch (Exception Ex)
                            {
                                WyslijKomunikatBledu(Ex.Message);
                                KomunikatBledu += Ex.Message;
                                return false;
                            }
                        }
                    }
                return false;
            }
            DataSetKomendy = new DSKomenda();
            DataSetKomendy.Parametry.AddParametryRow("fn", Narzedzia.DaneStale.LiczbaCalkowita, "", 0, ndokumentu, false, DateTime.Today, false);
            // With a mechanism error already recorded, a failed formstart falls through to the
            // reply check. That check is skipped when the reply is empty.
            if (!KomendaProtokolPOSNET("formstart", DataSetKomendy, ref WynikWykonaniaOdOtrzymanegoObiektu,0) && NumerBleduMechanizmuDrukujacego == 0)
            {
                WyslijKomunikatBledu("Błąd startu wydruk qr code ogólny");
                AnulujParagon();
                if (!CzyPolaczenieEthernet)
                    if (PortRS.IsOpen)
                    {
                        if (NaWlasnaReke)
                        {
                            try
                            {
                                System.Threading.Thread.Sleep(200);
                                PortRS.Close();
                            }
                            catch (Exception Ex)
                            {
                                WyslijKomunikatBledu(Ex.Message);
                                KomunikatBledu += Ex.Message;
                                return false;
                            }
                        }
                    }
                return false;
            }
            // An empty reply, as after a mechanism timeout, skips the error parse.
            if (WynikWykonaniaOdOtrzymanegoObiektu.Length > 0)
            {
                BladWykonaniaRozkazu = OdczytajBladPosnet(WynikWykonaniaOdOtrzymanegoObiektu);
                if (BladWykonaniaRozkazu != 0)
                {
                    AnulujParagon();
                    WyslijKomunikatBledu("Błąd startu qrcode numer " + BladWykonaniaRozkazu.ToString().Trim());
                    if (!CzyPolaczenieEthernet)
                        if (PortRS.IsOpen)
                        {
                            if (NaWlasnaReke)
                            {
                                try
                                {
                                    System.Threading.Thread.Sleep(200);
                                    PortRS.Close();
                                }
                                catch (Exception Ex)
                                {
                                    WyslijKomunikatBledu(Ex.Message);
                                    KomunikatBledu += Ex.Message;
                                    return false;
                                }
                            }
                        }
                    return false;
                }
            }


            // A new set, so formstart's rows are not sent again with formbarcode2d.
            DataSetKomendy = new DSKomenda();

            WynikWykonaniaOdOtrzymanegoObiektu = new string[0];
            DataSetKomendy.Parametry.AddParametryRow("fn", Narzedzia.DaneStale.LiczbaCalkowita, "", 0, ndokumentu, false, DateTime.Today, false);
            // formbarcode2d is sent with the same form number and no QR text of its own. The text
            // goes only with the earlier qrcode command.
            if (!KomendaProtokolPOSNET("formbarcode2d", DataSetKomendy, ref WynikWykonaniaOdOtrzymanegoObiektu,0) && NumerBleduMechanizmuDrukujacego == 0)
            {
                AnulujParagon();
                WyslijKomunikatBledu("Błąd końca zamówienia ogólny");
                if (!CzyPolaczenieEthernet)
                    if (PortRS.IsOpen)
                    {
                        if (NaWlasnaReke)
                        {
                            try
                            {
                                System.Threading.Thread.Sleep(200);
                                PortRS.Close();
                            }
                            catch (Exception Ex)
                            {
                                WyslijKomunikatBledu(Ex.Message);
                                KomunikatBledu += Ex.Message;
                                return false;
                            }
                        }
                    }
                return false;
            }
            if (WynikWykonaniaOdOtrzymanegoObiektu.Length > 0)
            {
                BladWykonaniaRozkazu = OdczytajBladPosnet(WynikWykonaniaOdOtrzymanegoObiektu);
                if (BladWykonaniaRozkazu != 0)
                {
                    AnulujParagon();
                    WyslijKomunikatBledu("Błąd wydruku Qr code " + BladWykonaniaRozkazu.ToString().Trim());
                    if (!CzyPolaczenieEthernet)
                        if (PortRS.IsOpen)
                        {
                            if (NaWlasnaReke)
                            {
                                try
                                {
                                    System.Threading.Thread.Sleep(200);
                                    PortRS.Close();
                                }
                                catch (Exception Ex)
                                {
                                    WyslijKomunikatBledu(Ex.Message);
                                    KomunikatBledu += Ex.Message;
                                    return false;
                                }
                            }
                        }
                    return false;
                }
            }


            DataSetKomendy = new DSKomenda();

            WynikWykonaniaOdOtrzymanegoObiektu = new string[0];
            DataSetKomendy.Parametry.AddParametryRow("fn", Narzedzia.DaneStale.LiczbaCalkowita, "", 0, ndokumentu, false, DateTime.Today, false);
            // formend with form 9 closes the form that formstart opened.
            if (!KomendaProtokolPOSNET("formend", DataSetKomendy, ref WynikWykonaniaOdOtrzymanegoObiektu,0) && NumerBleduMechanizmuDrukujacego == 0)
            {
                AnulujParagon();
                WyslijKomunikatBledu("Błąd końca zamówienia ogólny");
                if (!CzyPolaczenieEthernet)
                    if (PortRS.IsOpen)
                    {
                        if (NaWlasnaReke)
                        {
                            try
                            {
                                System.Threading.Thread.Sleep(200);
                                PortRS.Close();
                            }
                            catch (Exception Ex)
                            {
                                WyslijKomunikatBledu(Ex.Message);
                                KomunikatBledu += Ex.Message;
                                return false;
                            }
                        }
                    }
                return false;
            }
            if (WynikWykonaniaOdOtrzymanegoObiektu.Length > 0)
            {
                BladWykonaniaRozkazu = OdczytajBladPosnet(WynikWykonaniaOdOtrzymanegoObiektu);
                if (BladWykonaniaRozkazu != 0)
                {
                    AnulujParagon();
                    WyslijKomunikatBledu("Błąd końca zamówienia numer " + BladWykonaniaRozkazu.ToString().Trim());
                    if (!CzyPolaczenieEthernet)
                        if (PortRS.IsOpen)
                        {
                            if (NaWlasnaReke)
                            {
                                try
                                {
                                    System.Threading.Thread.Sleep(200);
                                    PortRS.Close();
                                }
                                catch (Exception Ex)
                                {
                                    WyslijKomunikatBledu(Ex.Message);
                                    KomunikatBledu += Ex.Message;
                                    return false;
                                }
                            }
                        }
                    return false;
                }
            }

            if (!CzyPolaczenieEthernet)
                if (PortRS.IsOpen)
                {
                    if (NaWlasnaReke)
                    {
                        try
                        {
                            System.Threading.Thread.Sleep(200);
                            PortRS.Close();
                        }
                        catch (Exception Ex)
                        {
                            WyslijKomunikatBledu(Ex.Message);
                            KomunikatBledu += Ex.Message;
                            return false;
                        }
                    }
                }
            // Also reached when a step failed with a recorded mechanism error and an empty reply.
            return true;
        }


        /// <summary>
        /// Sends trinit with bm set for online mode. The online flag is kept for the timing in
        /// KomendaProtokolPOSNET. DataSetKomendy is reset before the parameter is added.
        /// </summary>
        private bool WydrukujNaglowekNormalnegoParagonu(bool CzyOnline)
        {
            // Stored before any command, so the trinit send itself already uses the matching
            // pause.
            CzyWydrukOnline = CzyOnline;
            DataSetKomendy = new DSKomenda();
            string[] WynikWykonaniaOdOtrzymanegoObiektu = new string[0];
            // bm is T for an online receipt and N otherwise.
            DataSetKomendy.Parametry.AddParametryRow("bm", Narzedzia.DaneStale.LiczbaLogiczna, "", 0, 0, CzyOnline, DateTime.Now, false);
            if (!KomendaProtokolPOSNET("trinit", DataSetKomendy, ref WynikWykonaniaOdOtrzymanegoObiektu, 10))

            {
                WyslijKomunikatBledu("Błąd wydruku nagłówka paragonu ogólny");
                return false;
            }
            BladWykonaniaRozkazu = OdczytajBladPosnet(WynikWykonaniaOdOtrzymanegoObiektu);
            if (BladWykonaniaRozkazu == 0)// Na drukarce polega wykonecna instrukcja - nie ma błędu
            {
                // A refused trnipset clears CzyMozeDrukowacNIP, so the summary prints the NIP as a
                // footer line. The flag is never set back to true here.
                if (!Narzedzia.Parametry.CzyParagonyZOszukanymNipem)
                {
                    string StrNIP = (DaneParagonu.NIP).Trim();
                    // NIPs of 5 characters or fewer are ignored.
                    if (StrNIP.Length > 5)
                    {
                        DataSetKomendy = new DSKomenda();
                        WynikWykonaniaOdOtrzymanegoObiektu = new string[0];
                        // The length limit equals the NIP's own length, so the NIP is sent whole.
                        DataSetKomendy.Parametry.AddParametryRow("ni", Narzedzia.DaneStale.Napis, StrNIP, StrNIP.Length, 0, false, DateTime.Now, false);
                        // Only a transport failure clears the flag. A '?' error in the reply
                        // leaves it set.
                        if (!KomendaProtokolPOSNET("trnipset", DataSetKomendy, ref WynikWykonaniaOdOtrzymanegoObiektu, 10))
                        {
                            CzyMozeDrukowacNIP = false;
                        }
                    }
                }

                // A failed trnipset does not fail the header.
                return true;
            }
            else
            {
                WyslijKomunikatBledu("Błąd wydruku nagłówka paragonu " + BladWykonaniaRozkazu.ToString().Trim());
                return false;
            }
        }
        protected override bool WydrukujNaglowekParagonu()
        {
            // Receipts with any normal line use trinit with bm=N. Only receipts made of packaging
            // alone use trpackinit.
            if (!CzyZawieraTylkoOpakowaniaZwrotne)
            {
                // This call also sets CzyWydrukOnline back to false.
                return WydrukujNaglowekNormalnegoParagonu(false);
            }
            DataSetKomendy = new DSKomenda();
            string[] WynikWykonaniaOdOtrzymanegoObiektu = new string[0];
            // trpackinit has no parameters and gets the base 120 rounds.
            if (!KomendaProtokolPOSNET("trpackinit", DataSetKomendy, ref WynikWykonaniaOdOtrzymanegoObiektu, 0))
            {
                WyslijKomunikatBledu("Błąd wydruku nagłówka paragonu ogólny");
                return false;
            }
            BladWykonaniaRozkazu = OdczytajBladPosnet(WynikWykonaniaOdOtrzymanegoObiektu);
            if (BladWykonaniaRozkazu == 0)// Na drukarce polega wykonecna instrukcja - nie ma błędu
            {
                // Same NIP handling as in the normal header, but with a budget of 0.
                if (!Narzedzia.Parametry.CzyParagonyZOszukanymNipem)
                {
                    string StrNIP = (DaneParagonu.NIP).Trim();
                    if (StrNIP.Length > 5)
                    {
                        DataSetKomendy = new DSKomenda();
                        WynikWykonaniaOdOtrzymanegoObiektu = new string[0];
                        DataSetKomendy.Parametry.AddParametryRow("ni", Narzedzia.DaneStale.Napis, StrNIP, StrNIP.Length, 0, false, DateTime.Now, false);
                        if (!KomendaProtokolPOSNET("trnipset", DataSetKomendy, ref WynikWykonaniaOdOtrzymanegoObiektu, 0))
                        {
                            CzyMozeDrukowacNIP = false;
                        }
                    }
                }
                return true;
            }
            else
            {
                WyslijKomunikatBledu("Błąd wydruku nagłówka paragonu " + BladWykonaniaRozkazu.ToString().Trim());
                return false;
            }
        }

        protected override bool WydrukujPodsumowanieFaktury()
        {
            string[] WynikWykonaniaOdOtrzymanegoObiektu = new string[0];
            // The document sum is scaled to grosze, so 45.60 becomes 4560.
            decimal SumaParagonu = SumaDokumentu() * 100;
            DataSetKomendy = new DSKomenda();
            WynikWykonaniaOdOtrzymanegoObiektu = new string[0];
            DataSetKomendy.Parametry.AddParametryRow("to", Narzedzia.DaneStale.LiczbaCalkowita, "", 0, SumaParagonu, false, DateTime.Now, false);
            // fe is T for invoices, while the receipt summary sends N.
            DataSetKomendy.Parametry.AddParametryRow("fe", Narzedzia.DaneStale.LiczbaLogiczna, "", 0, 0, true, DateTime.Now, false);
            // 1000 divided by 80 adds 12 rounds, 132 in all. When a mechanism error is recorded, a
            // failed trend falls through to the reply check.
            if (!KomendaProtokolPOSNET("trend", DataSetKomendy, ref WynikWykonaniaOdOtrzymanegoObiektu, 1000) && NumerBleduMechanizmuDrukujacego == 0)
            {

                WyslijKomunikatBledu("Błąd wydruku podsumowania faktury ogólny");
                return false;
            }
            if (WynikWykonaniaOdOtrzymanegoObiektu.Length > 0)
            {
                BladWykonaniaRozkazu = OdczytajBladPosnet(WynikWykonaniaOdOtrzymanegoObiektu);
                if (BladWykonaniaRozkazu != 0)
                {
                    WyslijKomunikatBledu("Błąd wydruku podsumowania faktury numer " + BladWykonaniaRozkazu.ToString().Trim());
                    return false;
                }
            }
            // Also reached when trend timed out with a recorded mechanism error and an empty
            // reply.
            return true;
        }
        /// <summary>
        /// Finishes a receipt. It reads totalizers to predict the fiscal number, sends payments,
        /// trend, footer lines and trftrend. Most failures after trend are only logged, and the
        /// receipt still counts as printed.
        /// </summary>
        protected override bool WydrukujPodsumowanieParagonu()
        {
            string[] WynikWykonaniaOdOtrzymanegoObiektu = new string[0];
            DataSetKomendy = new DSKomenda();
            // stot is read first. Without its reply the method returns false before any payment is
            // sent.
            if (!KomendaProtokolPOSNET("stot", DataSetKomendy, ref WynikWykonaniaOdOtrzymanegoObiektu, 0))
            {
                ZapiszDoLogu("Błąd podsumowania - odczyt totalizerów");
                return false;
            }
            int Paragony = 0;
            int KorektyParagonu = 0;
            for (int i = 0; i < WynikWykonaniaOdOtrzymanegoObiektu.Count(); i++)
            {
                // The test is Contains, so any field with "pn" anywhere matches. A later match
                // overwrites an earlier one, and a failed parse leaves 0.
                if (WynikWykonaniaOdOtrzymanegoObiektu[i].Contains("pn"))
                {
                    int.TryParse(WynikWykonaniaOdOtrzymanegoObiektu[i].Trim().Substring(2), out Paragony);
                }
                if (WynikWykonaniaOdOtrzymanegoObiektu[i].Contains("cn"))
                {
                    int.TryParse(WynikWykonaniaOdOtrzymanegoObiektu[i].Trim().Substring(2), out KorektyParagonu);
                }
            }
            // Predicted number of this receipt, equal to receipts plus corrections plus 1. With pn
            // 41 and cn 2 it is 44.
            DaneParagonu.NumerWydrukuFiskalnego = Paragony+1+ KorektyParagonu;
            DataSetKomendy = new DSKomenda();
            WynikWykonaniaOdOtrzymanegoObiektu = new string[0];
            // All amounts below are in grosze.
            decimal SumaParagonu = SumaDokumentu() * 100;
            decimal SumaKaucjiWyplaconych = this.SumaKaucjiWyplaconych() * 100;
            decimal SumaKaucjiWplaconych = this.SumaKaucjiWplaconych() * 100;
            decimal Zaplacono = DaneParagonu.KwotaZaplacona * 100;
            // Amounts are in grosze. Paying 50.00 on a 43.20 total gives Pozostalo = 5000 - 4320 =
            // 680 change.
            decimal Pozostalo = Zaplacono - SumaParagonu;
            decimal KartaKredytowa = 0;
            // Set when the payment name is too long for the payment line.
            bool CzyMlaska = false;
            // The terminal-card branch runs only on a POSPAY device whose KtoraFPJestKK is
            // positive. All other cases use the cash and other-payment path.
            if (!TypDrukarki.Contains("POSPAY") || DaneParagonu.KtoraFPJestKK <= 0)
            {
                // Overpayment is sent as two trpayment calls: the full amount paid, then the
                // change with re=T.
                if (Pozostalo > 0)
                {
                    // ty 0 with the full amount paid and re=N, the first of the two payments.
                    DataSetKomendy.Parametry.AddParametryRow("ty", Narzedzia.DaneStale.LiczbaCalkowita, "", 0, 0, false, DateTime.Now, false);
                    DataSetKomendy.Parametry.AddParametryRow("wa", Narzedzia.DaneStale.LiczbaCalkowita, "", 0, Zaplacono, false, DateTime.Now, false);
                    DataSetKomendy.Parametry.AddParametryRow("na", Narzedzia.DaneStale.Napis, DaneParagonu.FormaPlatnosci, 25, 0, false, DateTime.Now, false);
                    DataSetKomendy.Parametry.AddParametryRow("re", Narzedzia.DaneStale.LiczbaLogiczna, "", 0, 0, false, DateTime.Now, false);
                    // Payment failures are only logged, and the summary carries on to trend.
                    if (!KomendaProtokolPOSNET("trpayment", DataSetKomendy, ref WynikWykonaniaOdOtrzymanegoObiektu, 0))
                    {
                        ZapiszDoLogu("Błąd wydruku wpłaty reszty");
                    }
                    if (WynikWykonaniaOdOtrzymanegoObiektu.Length > 0)
                    {
                        BladWykonaniaRozkazu = OdczytajBladPosnet(WynikWykonaniaOdOtrzymanegoObiektu);
                        if (BladWykonaniaRozkazu != 0)
                        {
                            ZapiszDoLogu("Błąd wydruku wpłaty " + BladWykonaniaRozkazu.ToString().Trim());
                        }
                    }
                    DataSetKomendy = new DSKomenda();
                    WynikWykonaniaOdOtrzymanegoObiektu = new string[0];
                    DataSetKomendy.Parametry.AddParametryRow("ty", Narzedzia.DaneStale.LiczbaCalkowita, "", 0, 0, false, DateTime.Now, false);
                    // The change in grosze, sent with re=T.
                    DataSetKomendy.Parametry.AddParametryRow("wa", Narzedzia.DaneStale.LiczbaCalkowita, "", 0, Pozostalo, false, DateTime.Now, false);
                    DataSetKomendy.Parametry.AddParametryRow("na", Narzedzia.DaneStale.Napis, DaneParagonu.FormaPlatnosci, 25, 0, false, DateTime.Now, false);
                    DataSetKomendy.Parametry.AddParametryRow("re", Narzedzia.DaneStale.LiczbaLogiczna, "", 0, 0, true, DateTime.Now, false);
                    if (!KomendaProtokolPOSNET("trpayment", DataSetKomendy, ref WynikWykonaniaOdOtrzymanegoObiektu,0))
                    {
                        ZapiszDoLogu("Błąd wydruku wpłaty reszty");
                    }
                    if (WynikWykonaniaOdOtrzymanegoObiektu.Length > 0)
                    {
                        BladWykonaniaRozkazu = OdczytajBladPosnet(WynikWykonaniaOdOtrzymanegoObiektu);
                        if (BladWykonaniaRozkazu != 0)
                        {
                            ZapiszDoLogu("Błąd wydruku wpłaty " + BladWykonaniaRozkazu.ToString().Trim());
                        }
                    }
                }
                else
                {
                    // With no second form the name ends in a space, so "X" becomes "X ".
                    string NazwaFP = DaneParagonu.FormaPlatnosci.Trim() + " " + DaneParagonu.DrugaFormaPlatnosci.Trim();
                    // ty 6 with the document total. In this branch the amount paid is not above
                    // the total.
                    DataSetKomendy.Parametry.AddParametryRow("ty", Narzedzia.DaneStale.LiczbaCalkowita, "", 0, (byte)6, false, DateTime.Now, false);
                    DataSetKomendy.Parametry.AddParametryRow("wa", Narzedzia.DaneStale.LiczbaCalkowita, "", 0, SumaParagonu, false, DateTime.Now, false);
                    // A payment name longer than 25 characters prints as a placeholder, and
                    // CzyMlaska adds the full text later as a footer line.
                    if (NazwaFP.Length > 25)
                    {
                        DataSetKomendy.Parametry.AddParametryRow("na", Narzedzia.DaneStale.Napis, "Opis poniżej", 25, 0, false, DateTime.Now, false);
                        CzyMlaska = true;
                    }
                    else
                    {
                        DataSetKomendy.Parametry.AddParametryRow("na", Narzedzia.DaneStale.Napis, NazwaFP, 25, 0, false, DateTime.Now, false);
                    }
                    DataSetKomendy.Parametry.AddParametryRow("re", Narzedzia.DaneStale.LiczbaLogiczna, "", 0, 0, false, DateTime.Now, false);
                    // Only the transport result is logged in this branch. The reply's error field
                    // is not read.
                    if (!KomendaProtokolPOSNET("trpayment", DataSetKomendy, ref WynikWykonaniaOdOtrzymanegoObiektu, 0))
                    {
                        ZapiszDoLogu("Błąd wydruku wpłaty");
                    }
                }
            }
            else
            {
                decimal KwotaFP = 0;
                string TekstFP = string.Empty;
                int Pozycja = 0;
                // The ones digit of KtoraFPJestKK marks the first payment form as card and the
                // tens digit marks the second. Each amount is the trailing number of the name,
                // with '.' read as ','. "Karta 12.50" gives 12,50.
                if (DaneParagonu.KtoraFPJestKK % 10 > 0)
                {
                    TekstFP = DaneParagonu.FormaPlatnosci.Trim();
                    // Starts at the last character and walks back over digits, dots and commas.
                    Pozycja = TekstFP.Length - 1;
                    // The scan stops at index 0, so a name made only of digits loses its first
                    // character.
                    while (Pozycja > 0 && ((TekstFP[Pozycja] >= '0' && TekstFP[Pozycja] <= '9') || TekstFP[Pozycja] == '.' || TekstFP[Pozycja] == ','))
                    {
                        Pozycja--;
                    }
                    TekstFP = TekstFP.Substring(Pozycja + 1).Trim().Replace('.', ',');
                    if (decimal.TryParse(TekstFP, out KwotaFP))
                    {
                        KartaKredytowa += KwotaFP;
                    }
                }
                // A KtoraFPJestKK of 1 uses only the first form, 10 only the second and 11 both.
                if (DaneParagonu.KtoraFPJestKK >= 10)
                {
                    TekstFP = DaneParagonu.DrugaFormaPlatnosci.Trim();
                    Pozycja = TekstFP.Length - 1;
                    while (Pozycja > 0 && ((TekstFP[Pozycja] >= '0' && TekstFP[Pozycja] <= '9') || TekstFP[Pozycja] == '.' || TekstFP[Pozycja] == ','))
                    {
                        Pozycja--;
                    }
                    TekstFP = TekstFP.Substring(Pozycja + 1).Trim().Replace('.', ',');
                    if (decimal.TryParse(TekstFP, out KwotaFP))
                    {
                        KartaKredytowa += KwotaFP;
                    }
                }
                // The card amounts are summed first and scaled once, so 30 and 12,50 give 4250.
                KartaKredytowa *= 100;
                if (KartaKredytowa > 0)
                {
                    // ty 2 with a fixed name marks the card part of the payment.
                    DataSetKomendy.Parametry.AddParametryRow("ty", Narzedzia.DaneStale.LiczbaCalkowita, "", 0, 2, false, DateTime.Now, false);
                    DataSetKomendy.Parametry.AddParametryRow("wa", Narzedzia.DaneStale.LiczbaCalkowita, "", 0, KartaKredytowa, false, DateTime.Now, false);
                    DataSetKomendy.Parametry.AddParametryRow("na", Narzedzia.DaneStale.Napis, "autoryzowana w terminalu", 25, 0, false, DateTime.Now, false);
                    DataSetKomendy.Parametry.AddParametryRow("re", Narzedzia.DaneStale.LiczbaLogiczna, "", 0, 0, false, DateTime.Now, false);
                    if (!KomendaProtokolPOSNET("trpayment", DataSetKomendy, ref WynikWykonaniaOdOtrzymanegoObiektu, 20))
                    {
                        ZapiszDoLogu("Błąd wydruku wpłaty kartą");
                    }
                    // The reply is parsed even after a transport failure, and an empty array
                    // parses to 0.
                    BladWykonaniaRozkazu = OdczytajBladPosnet(WynikWykonaniaOdOtrzymanegoObiektu);
                    if (BladWykonaniaRozkazu != 0)
                    {
                        ZapiszDoLogu("Błąd wydruku wpłaty kartą " + BladWykonaniaRozkazu.ToString().Trim());
                        // Returning here leaves trend unsent.
                        return false;
                    }
                    // Whatever the card leaves unpaid, after deposits paid in and paid back, goes
                    // as a type 0 payment.
                    decimal ResztaDoZaplaty = SumaParagonu - SumaKaucjiWplaconych + SumaKaucjiWyplaconych - KartaKredytowa;
                    // A total of 10000 with a card amount of 6000 and no deposits leaves 4000,
                    // sent as ty 0 with no name.
                    if (ResztaDoZaplaty > 0)
                    {
                        DataSetKomendy = new DSKomenda();
                        WynikWykonaniaOdOtrzymanegoObiektu = new string[0];
                        DataSetKomendy.Parametry.AddParametryRow("ty", Narzedzia.DaneStale.LiczbaCalkowita, "", 0, 0, false, DateTime.Now, false);
                        DataSetKomendy.Parametry.AddParametryRow("wa", Narzedzia.DaneStale.LiczbaCalkowita, "", 0, ResztaDoZaplaty, false, DateTime.Now, false);
                        DataSetKomendy.Parametry.AddParametryRow("re", Narzedzia.DaneStale.LiczbaLogiczna, "", 0, 0, false, DateTime.Now, false);
                        if (!KomendaProtokolPOSNET("trpayment", DataSetKomendy, ref WynikWykonaniaOdOtrzymanegoObiektu, 20))
                        {
                            ZapiszDoLogu("Błąd wydruku dodatkowej płatności kartą");
                        }
                        BladWykonaniaRozkazu = OdczytajBladPosnet(WynikWykonaniaOdOtrzymanegoObiektu);
                        if (BladWykonaniaRozkazu != 0)
                        {
                            ZapiszDoLogu("Błąd wydruku wpłaty kartą " + BladWykonaniaRozkazu.ToString().Trim());
                            return false;
                        }
                    }
                }
            }

            DataSetKomendy = new DSKomenda();
            WynikWykonaniaOdOtrzymanegoObiektu = new string[0];
            // The total sent equals the document sum minus deposits paid in plus deposits paid
            // back, all in grosze.
            DataSetKomendy.Parametry.AddParametryRow("to", Narzedzia.DaneStale.LiczbaCalkowita, "", 0, SumaParagonu - SumaKaucjiWplaconych + SumaKaucjiWyplaconych, false, DateTime.Now, false);
            // op carries deposits paid in and om deposits paid back, both in grosze.
            DataSetKomendy.Parametry.AddParametryRow("op", Narzedzia.DaneStale.LiczbaCalkowita, "", 0, SumaKaucjiWplaconych, false, DateTime.Now, false);
            DataSetKomendy.Parametry.AddParametryRow("om", Narzedzia.DaneStale.LiczbaCalkowita, "", 0, SumaKaucjiWyplaconych, false, DateTime.Now, false);
            // fe is N here, where the invoice summary sends T.
            DataSetKomendy.Parametry.AddParametryRow("fe", Narzedzia.DaneStale.LiczbaLogiczna, "", 0, 0, false, DateTime.Now, false);
            if (Pozostalo > 0)
            {
                // With change, fp is the amount paid and re is the change, for example 5000 and
                // 680.
                DataSetKomendy.Parametry.AddParametryRow("fp", Narzedzia.DaneStale.LiczbaCalkowita, "", 0, Zaplacono, false, DateTime.Now, false);
                DataSetKomendy.Parametry.AddParametryRow("re", Narzedzia.DaneStale.LiczbaCalkowita, "", 0, Pozostalo, false, DateTime.Now, false);
            }
            else
            {
                // Without change, fp equals the document total.
                DataSetKomendy.Parametry.AddParametryRow("fp", Narzedzia.DaneStale.LiczbaCalkowita, "", 0, SumaParagonu, false, DateTime.Now, false);
            }
            if (KartaKredytowa> 0)
            {
                // On the card path a second fp row with the net total is added, so the frame
                // carries fp twice.
                DataSetKomendy.Parametry.AddParametryRow("fp", Narzedzia.DaneStale.LiczbaCalkowita, "", 0, SumaParagonu - SumaKaucjiWplaconych + SumaKaucjiWyplaconych, false, DateTime.Now, false);
            }

            // A mechanism error found during trend does not fail the receipt, because the paper
            // may already be printed.
            if (!KomendaProtokolPOSNET("trend", DataSetKomendy, ref WynikWykonaniaOdOtrzymanegoObiektu, 0) && NumerBleduMechanizmuDrukujacego == 0)
            {
                // The reply is parsed even when empty, and then the code reported is 0.
                BladWykonaniaRozkazu = OdczytajBladPosnet(WynikWykonaniaOdOtrzymanegoObiektu);
                WyslijKomunikatBledu("Błąd wydruku podsumowania paragonu " + BladWykonaniaRozkazu.ToString().Trim());
                return false;
            }
            // An error field after a matching reply fails the receipt at this point.
            if (WynikWykonaniaOdOtrzymanegoObiektu.Length > 0)
            {
                BladWykonaniaRozkazu = OdczytajBladPosnet(WynikWykonaniaOdOtrzymanegoObiektu);
                if (BladWykonaniaRozkazu != 0)
                {
                    WyslijKomunikatBledu("Błąd wydruku podsumowania paragonu " + BladWykonaniaRozkazu.ToString().Trim());
                    return false;
                }
            }
            DataSetKomendy = new DSKomenda();
            WynikWykonaniaOdOtrzymanegoObiektu = new string[0];
            int iLP123 = 0;
            // One footer line for each returnable packaging line, in receipt order.
            foreach (RozkazDFLinijka LinijkaPar in DaneParagonu.Linijki.Where(X => X.CzyOpakowanieZwrotne))
            {
                iLP123++;
                DataSetKomendy = new DSKomenda();
                // The name sent is only the running count 1, 2, 3.
                DataSetKomendy.Parametry.AddParametryRow("na", Narzedzia.DaneStale.Napis, iLP123.ToString(), 40, 0, false, DateTime.Now, false);
                DataSetKomendy.Parametry.AddParametryRow("pr", Narzedzia.DaneStale.LiczbaCalkowita, "", 0, LinijkaPar.CenaBrutto * 100, false, DateTime.Now, false);
                DataSetKomendy.Parametry.AddParametryRow("il", Narzedzia.DaneStale.LiczbaCalkowita, "", 0, Math.Abs(LinijkaPar.Ilosc), false, DateTime.Now, false);
                if (LinijkaPar.Ilosc < 0)
                {
                    DataSetKomendy.Parametry.AddParametryRow("ne", Narzedzia.DaneStale.LiczbaLogiczna, "", 0, 0, true, DateTime.Now, false);
                }
                else
                {
                    DataSetKomendy.Parametry.AddParametryRow("ne", Narzedzia.DaneStale.LiczbaLogiczna, "", 0, 0, false, DateTime.Now, false);
                }
                // Failures are logged and the loop goes on to the next packaging line.
                if (!KomendaProtokolPOSNET("trpackprnend", DataSetKomendy, ref WynikWykonaniaOdOtrzymanegoObiektu, 0))
                {
                    ZapiszDoLogu("Błąd wydruku informacji o opakowaniach zwrotnych w stopce");
                }
                
            }

            DataSetKomendy = new DSKomenda();
            WynikWykonaniaOdOtrzymanegoObiektu = new string[0];
            // id 0 carries the bill number, cut to 39 characters.
            DataSetKomendy.Parametry.AddParametryRow("id", Narzedzia.DaneStale.LiczbaCalkowita, "", 0, 0, false, DateTime.Now, false);
            DataSetKomendy.Parametry.AddParametryRow("na", Narzedzia.DaneStale.Napis, DaneParagonu.NumerRachunku, 39, 0, false, DateTime.Now, false);
            if (!KomendaProtokolPOSNET("trftrln", DataSetKomendy, ref WynikWykonaniaOdOtrzymanegoObiektu, 0))
            {
                ZapiszDoLogu("Błąd wydruku informacji o numerze paragonu ogólny");
            }
            // Parsed whether or not the command was answered. An empty reply gives 0.
            BladWykonaniaRozkazu = OdczytajBladPosnet(WynikWykonaniaOdOtrzymanegoObiektu);
            if (BladWykonaniaRozkazu != 0)
            {
                ZapiszDoLogu("Błąd wydruku informacji o numerze paragonu numer " + BladWykonaniaRozkazu.ToString().Trim());
            }
                // Needs a non-empty promo text as well as the semaphore.
                if (Narzedzia.Parametry.PAR_TekstReklamowyNaDF.Trim().Length > 0 )
            {
                int LiniaTekst=0;
                // The promo footer prints only when the DF.Posnet.trftrlnid semaphore parses to a
                // positive line id.
                if (int.TryParse(Narzedzia.Semafory._WartoscSemafora("DF.Posnet.trftrlnid"),out LiniaTekst))
                {
                    if (LiniaTekst>0)
                    {
                        DataSetKomendy = new DSKomenda();
                        WynikWykonaniaOdOtrzymanegoObiektu = new string[0];
                        DataSetKomendy.Parametry.AddParametryRow("id", Narzedzia.DaneStale.LiczbaCalkowita, "", 0, LiniaTekst, false, DateTime.Now, false);
                        // The text is cut to 39 here and again inside KonwertujParametr.
                        DataSetKomendy.Parametry.AddParametryRow("na", Narzedzia.DaneStale.Napis, StringNieDluzszyNiz(Narzedzia.Parametry.PAR_TekstReklamowyNaDF.Trim(), 39), 39, 0, false, DateTime.Now, false);
                        if (!KomendaProtokolPOSNET("trftrln", DataSetKomendy, ref WynikWykonaniaOdOtrzymanegoObiektu, 0))
                        {
                            ZapiszDoLogu("Błąd wydruku tekstu reklamowego ogólny");
                        }
                        BladWykonaniaRozkazu = OdczytajBladPosnet(WynikWykonaniaOdOtrzymanegoObiektu);
                        if (BladWykonaniaRozkazu != 0)
                        {
                            ZapiszDoLogu("Błąd wydruku tekstu reklamowego numer " + BladWykonaniaRozkazu.ToString().Trim());
                        }
                    }
                }
            }
            if(CzyMlaska)
            {
                DataSetKomendy = new DSKomenda();
                WynikWykonaniaOdOtrzymanegoObiektu = new string[0];
                // id 11 carries the full payment name, cut to 39 characters.
                DataSetKomendy.Parametry.AddParametryRow("id", Narzedzia.DaneStale.LiczbaCalkowita, "", 0, 11, false, DateTime.Now, false);
                DataSetKomendy.Parametry.AddParametryRow("na", Narzedzia.DaneStale.Napis, DaneParagonu.FormaPlatnosci, 39, 0, false, DateTime.Now, false);
                if (!KomendaProtokolPOSNET("trftrln", DataSetKomendy, ref WynikWykonaniaOdOtrzymanegoObiektu, 0))
                {
                    ZapiszDoLogu("Błąd wydruku informacji o formie płatności ogólny");
                }
            }
            // The NIP goes in the footer only when trnipset was not used or was refused.
            if (DaneParagonu.NIP.Trim().Length > 5)
            {
                // Printed when NIP printing on the receipt is off globally or trnipset failed
                // earlier.
                if (Narzedzia.Parametry.CzyParagonyZOszukanymNipem || !CzyMozeDrukowacNIP)
                {
                    DataSetKomendy = new DSKomenda();
                    WynikWykonaniaOdOtrzymanegoObiektu = new string[0];
                    // id 25. "NIP " plus a 10-digit NIP is 14 characters and fits, while a
                    // 13-character NIP with dashes keeps only its first 11.
                    DataSetKomendy.Parametry.AddParametryRow("id", Narzedzia.DaneStale.LiczbaCalkowita, "", 0, 25, false, DateTime.Now, false);
                    DataSetKomendy.Parametry.AddParametryRow("na", Narzedzia.DaneStale.Napis,
                        StringNieDluzszyNiz("NIP " + DaneParagonu.NIP, 15)
                        , 39, 0, false, DateTime.Now, false);
                    if (!KomendaProtokolPOSNET("trftrln", DataSetKomendy, ref WynikWykonaniaOdOtrzymanegoObiektu, 0))
                    {
                        ZapiszDoLogu("Błąd wydruku informacji o formie płatności ogólny");
                    }
                }
            }
            // The second form is printed only when it differs from the first and only together
            // with the long-name placeholder.
            if (DaneParagonu.DrugaFormaPlatnosci.Trim().Length>0 && DaneParagonu.DrugaFormaPlatnosci.Trim()!= DaneParagonu.FormaPlatnosci.Trim())
            {
                if (CzyMlaska)
                {
                    DataSetKomendy = new DSKomenda();
                    WynikWykonaniaOdOtrzymanegoObiektu = new string[0];
                    // id 33 carries the second payment name.
                    DataSetKomendy.Parametry.AddParametryRow("id", Narzedzia.DaneStale.LiczbaCalkowita, "", 0, 33, false, DateTime.Now, false);
                    DataSetKomendy.Parametry.AddParametryRow("na", Narzedzia.DaneStale.Napis, DaneParagonu.DrugaFormaPlatnosci, 39, 0, false, DateTime.Now, false);
                    if (!KomendaProtokolPOSNET("trftrln", DataSetKomendy, ref WynikWykonaniaOdOtrzymanegoObiektu, 0))
                    {
                        ZapiszDoLogu("Błąd wydruku informacji o formie płatności ogólny");
                    }
                }
            }
            // This reads only the last footer reply that was kept, which may belong to an earlier
            // command if the later blocks were skipped.
            BladWykonaniaRozkazu = OdczytajBladPosnet(WynikWykonaniaOdOtrzymanegoObiektu);
            if (BladWykonaniaRozkazu != 0)
            {
                ZapiszDoLogu("Błąd wydruku informacji o numerze paragonu numer " + BladWykonaniaRozkazu.ToString().Trim());
            }
            DataSetKomendy = new DSKomenda();
            WynikWykonaniaOdOtrzymanegoObiektu = new string[0];
            // id 4 carries the operator name.
            DataSetKomendy.Parametry.AddParametryRow("id", Narzedzia.DaneStale.LiczbaCalkowita, "", 0, 4, false, DateTime.Now, false);
            DataSetKomendy.Parametry.AddParametryRow("na", Narzedzia.DaneStale.Napis, DaneParagonu.Operator, 39, 0, false, DateTime.Now, false);
            if (!KomendaProtokolPOSNET("trftrln", DataSetKomendy, ref WynikWykonaniaOdOtrzymanegoObiektu, 0))
            {
                ZapiszDoLogu("Błąd wydruku informacji o numerze paragonu ogólny");
            }
            BladWykonaniaRozkazu = OdczytajBladPosnet(WynikWykonaniaOdOtrzymanegoObiektu);
            if (BladWykonaniaRozkazu != 0)
            {
                ZapiszDoLogu("Błąd wydruku informacji o numerze paragonu numer " + BladWykonaniaRozkazu.ToString().Trim());
            }


            DataSetKomendy = new DSKomenda();
            WynikWykonaniaOdOtrzymanegoObiektu = new string[0];
            // trftrend ends the footer. Any failure is only logged.
            if (!KomendaProtokolPOSNET("trftrend", DataSetKomendy, ref WynikWykonaniaOdOtrzymanegoObiektu, 0))
            {
                ZapiszDoLogu("Błąd wydruku końca fiskalnego paragonu ogólny");
            }
            if (WynikWykonaniaOdOtrzymanegoObiektu.Length > 0)
            {
                BladWykonaniaRozkazu = OdczytajBladPosnet(WynikWykonaniaOdOtrzymanegoObiektu);
                if (BladWykonaniaRozkazu != 0)
                {
                    ZapiszDoLogu("Bład zakończenia paragonu " + BladWykonaniaRozkazu.ToString().Trim() + " zigonorowany");
                }
            }
            // trend was accepted by now, so later footer failures do not change the result.
            return true;
        }

        /// <summary>
        /// Sends the raw status frame and reads the print-mechanism error digit. The codes 999, 997
        /// and 996 are sentinels for send failure, no reply and bad header, so callers cannot
        /// mistake them for device digits.
        /// </summary>
        public int BladMechanizmuDrukujacego()
        {
            byte[] Bufor;
            // At most five reads are tried.
            int NoBajtow = 5;
            if (CzyPolaczenieEthernet)
            {
                // The cached frame is sent as it is, and no parameters or checksum are built here.
                if (WyslijKomunikatTCP(RozkazStanuDrukarki))
                {
                    System.Threading.Thread.Sleep(5);
                    do
                    {
                        // Each read replaces Bufor instead of adding to it, so bytes from separate
                        // reads are never combined.
                        Bufor = OdczytajOdpowiedzTCP(16);
                        // The TCP loop stops at 8 bytes, but the check below needs 15, so a reply
                        // of 8 to 14 bytes returns 997.
                        if (Bufor.Length >= 8)
                        {
                            break;
                        }
                        NoBajtow--;
                        System.Threading.Thread.Sleep(10);
                    } while (NoBajtow > 0);
                }
                else
                {
                    // 999 stands for a failed send on both links.
                    return 999;
                }
            }
            else
            {
                if (!WyslijRS(RozkazStanuDrukarki))
                {
                    return 999; //nie wyslano komendy
                }
                System.Threading.Thread.Sleep(10);
                Bufor = new byte[0];
                // On serial the loop leaves on a 12-byte read, but the check that follows needs 15
                // bytes, so a read of 12 to 14 bytes still returns 997. Up to 5 attempts are made,
                // 10 ms apart.
                while (Bufor.Length < 15 && NoBajtow > 0)
                {
                    Bufor = OdbierzRS(16);
                    if (Bufor.Length >= 12)
                    {
                        break;
                    }
                    NoBajtow--;
                    System.Threading.Thread.Sleep(10);
                }
            }
            if (Bufor.Length < 15)
            {
                return 997;// nie odebrano odpowiedzi
            }
            // The first six bytes must be STX, "sprn" and TAB. Anything else gives 996.
            if (Bufor[0] == 2 &&
                Bufor[1] == 115 && //s
                Bufor[2] == 112 && //p
                Bufor[3] == 114 && //r
                Bufor[4] == 110 && //n
                Bufor[5] == 9 //Tabulator
               )
            {
                // The error is one ASCII digit at offset 8, so byte '3' gives 3.
                return Bufor[8] - 48;// Zwracamy numer błędu drukarki
            }
            else
            {
                return 996;//nie poprawna odpowiedź
            }
        }
        /// <summary>
        /// Returns false on any non-zero device or printer status field, or when "peT" appears.
        /// Each query is tried twice before giving up.
        /// </summary>
        public override bool OdczytajStatusSzybko()
        {
            //Próbuje odczytać błąd modułu drukarki
            DataSetKomendy = new DSKomenda();
            string[] WynikWykonaniaOdOtrzymanegoObiektu = new string[0];

            // The reply to "!sdev" is compared as "sdev". A budget of 30 leaves the base 120
            // rounds.
            if (!KomendaProtokolPOSNET("!sdev", DataSetKomendy, ref WynikWykonaniaOdOtrzymanegoObiektu, 30))
            {
                // The array is cleared before the second try, so no partial reply is kept.
                WynikWykonaniaOdOtrzymanegoObiektu = new string[0];
                if (!KomendaProtokolPOSNET("!sdev", DataSetKomendy, ref WynikWykonaniaOdOtrzymanegoObiektu, 30))
                {
                    return false;
                }
            }
            int iLP = 0;
            // Both tests run on each field, and the first field that fails either one ends the
            // method.
            for (iLP =0;iLP< WynikWykonaniaOdOtrzymanegoObiektu.Length; iLP++ )
            {
                // A "ds" field with no '0' anywhere counts as an error, so a value like "ds10"
                // still passes.
                if (WynikWykonaniaOdOtrzymanegoObiektu[iLP].StartsWith("ds") && !WynikWykonaniaOdOtrzymanegoObiektu[iLP].Contains("0"))
                {
                    return false;
                }
                if(WynikWykonaniaOdOtrzymanegoObiektu[iLP].Contains("peT"))
                {
                    return false;
                }
            }

            DataSetKomendy = new DSKomenda();
           WynikWykonaniaOdOtrzymanegoObiektu = new string[0];
            // The printer query is sent only after the device fields pass.
            if (!KomendaProtokolPOSNET("!sprn", DataSetKomendy, ref WynikWykonaniaOdOtrzymanegoObiektu, 30))
            {
                WynikWykonaniaOdOtrzymanegoObiektu = new string[0];
                if (!KomendaProtokolPOSNET("!sprn", DataSetKomendy, ref WynikWykonaniaOdOtrzymanegoObiektu, 30))
                {
                    ZapiszDoLogu("Błąd Odczytu statusu mechanizmu drukującego");
                    return false;
                }
            }

            string linijka = string.Empty;
            for (iLP = 0; iLP < WynikWykonaniaOdOtrzymanegoObiektu.Length; iLP++)
            {
                linijka = WynikWykonaniaOdOtrzymanegoObiektu[iLP].Trim();
                // The same no-zero rule as for "ds" fields, applied to trimmed "pr" fields.
                if (linijka.StartsWith("pr") && !linijka.Contains("0"))
                {
                    ZapiszDoLogu("Błąd mechanizmu drukującego ->" + linijka);
                    return false;
                }
            }


            // True only when both queries were answered and no field failed.
            return true;
        }

        /// <summary>
        /// Reads the "pr" field of !sprn. 99 means the field was missing and 98 means it did not
        /// parse, so both fail.
        /// </summary>
        public virtual bool OdczytajStatusDrukarki()
        {
            //Sprawdzanie błędu modułu drukarkowego
            DataSetKomendy = new DSKomenda();
            string[] WynikWykonaniaOdOtrzymanegoObiektu = new string[0];
            // Only one attempt here, unlike OdczytajStatusSzybko.
            if (!KomendaProtokolPOSNET("!sprn", DataSetKomendy, ref WynikWykonaniaOdOtrzymanegoObiektu, 30))
            {
                return false;
            }

            BladWykonaniaRozkazu = 99;
            for (int iLP = 0; iLP < WynikWykonaniaOdOtrzymanegoObiektu.Length; iLP++)
            {
                if (WynikWykonaniaOdOtrzymanegoObiektu[iLP].Trim().StartsWith("pr"))
                {
                    // "pr0" parses to 0 and passes, while "pr3" parses to 3 and is reported.
                    if (!int.TryParse(WynikWykonaniaOdOtrzymanegoObiektu[iLP].Substring(2),out BladWykonaniaRozkazu))
                    {
                        BladWykonaniaRozkazu = 98;
                    }
                    // Only the first "pr" field is read.
                    break;
                }
            }
            if (BladWykonaniaRozkazu > 0)
            {
                WyslijKomunikatBledu("Błąd mechanizmu drukującego " + BladWykonaniaRozkazu.ToString().Trim());
                return false;
            }
            return true;
        }

        /// <summary>
        /// Prints one line of the card-slip form (fn 22) with the given line number. Blank values
        /// are replaced by "0" so the device still gets a field, and several values are joined with
        /// LF. With an empty list the s1 field is left out.
        /// </summary>
        protected bool LinijkaPotwierdzeniaKK(byte NumerLinijki, System.Collections.Generic.List<string> TrescLinijki)
        {
            string[] WynikWykonaniaOdOtrzymanegoObiektu = new string[0];
            string calaTresc = string.Empty;
            for (int i = 0; i < TrescLinijki.Count; i++)
            {
                // Blanks are replaced in the caller's own list.
                if (TrescLinijki[i].Trim().Length == 0) TrescLinijki[i] = "0";
            }
            if (TrescLinijki.Count > 0)
            {
                calaTresc = TrescLinijki[0];
            }

            if (TrescLinijki.Count > 0)
            {
                // Each part after the first is preceded by LF, so "a", "b", "c" become "a", LF,
                // "b", LF, "c".
                for (int i = 1; i < TrescLinijki.Count; i++)
                {
                    calaTresc += Narzedzia.DaneStale.LF;
                    calaTresc += TrescLinijki[i];
                }
            }
            DataSetKomendy = new DSKomenda();
            calaTresc = calaTresc.Trim();
            if (calaTresc.Length>0)
            {
                // The limit equals the text's length, so the whole text is sent.
                DataSetKomendy.Parametry.AddParametryRow("s1", Narzedzia.DaneStale.Napis, calaTresc, calaTresc.Length, 0, false, DateTime.Today, false);
            }
            DataSetKomendy.Parametry.AddParametryRow("fn", Narzedzia.DaneStale.LiczbaCalkowita, "", 0, 22, false, DateTime.Today, false);
            // fl carries the caller's form line number.
            DataSetKomendy.Parametry.AddParametryRow("fl", Narzedzia.DaneStale.LiczbaCalkowita, "", 0, NumerLinijki, false, DateTime.Today, false);
            // A budget of 0 gives the base 120 rounds.
            if (!KomendaProtokolPOSNET("formline", DataSetKomendy, ref WynikWykonaniaOdOtrzymanegoObiektu, 0))
            {
                WyslijKomunikatBledu("Błąd linijki potwierdzenia KK ogólny");
                return false;
            }
            BladWykonaniaRozkazu = OdczytajBladPosnet(WynikWykonaniaOdOtrzymanegoObiektu);
            if (BladWykonaniaRozkazu == 0)// Na drukarce polega wykonecna instrukcja - nie ma błędu
            {
                return true;
            }
            else
            {
                WyslijKomunikatBledu("Błąd linijki potwierdzenia KK numer " + BladWykonaniaRozkazu.ToString().Trim());
                return false;
            }
        }

        /// <summary>
        /// Prints one line of order form 42 after removing control characters. An empty line is
        /// skipped and counts as a success. NumerLinijki is not used, and every line goes as form
        /// line 19.
        /// </summary>
        private bool LinijkaZamowienia(string Tresc, int NumerLinijki)
        {
            DataSetKomendy = new DSKomenda();
            string[] WynikWykonaniaOdOtrzymanegoObiektu = new string[0];
            WynikWykonaniaOdOtrzymanegoObiektu = new string[0];
            string linijka = string.Empty;
            char znak;
            string Szukaj = Tresc.Trim();
            for (int i = 0; i < Szukaj.Length; i++)
            {
                znak = Szukaj[i];
                // Characters below space, such as TAB, LF and CR, are dropped. Letters with
                // diacritics are kept here, and KonwertujParametr strips them later.
                if (znak >= ' ')
                {
                    linijka = linijka + znak;
                }
            }
            Tresc = linijka;
             if (Tresc.Length == 0)
            {
                return true;
            }
            // Cut to 40 characters.
            DataSetKomendy.Parametry.AddParametryRow("s1", Narzedzia.DaneStale.Napis, Tresc.Trim(), 40, 0, false, DateTime.Today, false);
            DataSetKomendy.Parametry.AddParametryRow("fn", Narzedzia.DaneStale.LiczbaCalkowita, "", 0, 42, false, DateTime.Today, false);
            DataSetKomendy.Parametry.AddParametryRow("fl", Narzedzia.DaneStale.LiczbaCalkowita, "", 0, 19, false, DateTime.Today, false);
            if (!KomendaProtokolPOSNET("formline", DataSetKomendy, ref WynikWykonaniaOdOtrzymanegoObiektu, 0))
            {
                WyslijKomunikatBledu("Błąd linijki zamówienia ogólny");
                return false;
            }
            BladWykonaniaRozkazu = OdczytajBladPosnet(WynikWykonaniaOdOtrzymanegoObiektu);
            if (BladWykonaniaRozkazu == 0)// Na drukarce polega wykonecna instrukcja - nie ma błędu
            {
                return true;
            }
            else
            {
                WyslijKomunikatBledu("Błąd linijki zamówienia numer " + BladWykonaniaRozkazu.ToString().Trim());
                return false;
            }
        }

        /// <summary>
        /// Prints an order: operator, description, then each item name. The first failure cancels
        /// the document and closes a port this method opened.
        /// </summary>
        public override bool WydrukujZamowienie()
        {
            bool NaWlasnaReke = false;
            if (!CzyPolaczenieEthernet)
            {
                if (PortRS == null) return false; //brak portu do wydruku

                if (!PortRS.IsOpen)
                {
                    NaWlasnaReke = true;
                    try
                    {
                        PortRS.Open();
                    }
                    catch (Exception Ex)
                    {
                        KomunikatBledu += Ex.Message;
                        WyslijKomunikatBledu(KomunikatBledu);
                        return false;
                    }
                }
            }
            

            DataSetKomendy = new DSKomenda();

            string[] WynikWykonaniaOdOtrzymanegoObiektu = new string[0];
            WynikWykonaniaOdOtrzymanegoObiektu = new string[0];
            // Form 42 is used by formstart, by every LinijkaZamowienia line and by formend.
            DataSetKomendy.Parametry.AddParametryRow("fn", Narzedzia.DaneStale.LiczbaCalkowita, "", 0, 42, false, DateTime.Today, false);
            if (!KomendaProtokolPOSNET("formstart", DataSetKomendy, ref WynikWykonaniaOdOtrzymanegoObiektu, 0))
            {
                WyslijKomunikatBledu("Błąd startu zamówienia ogólny");
                AnulujParagon();
                if (!CzyPolaczenieEthernet)
                if (PortRS.IsOpen)
                {
                    if (NaWlasnaReke)
                    {
                        try
                        {
                            System.Threading.Thread.Sleep(200);
                            PortRS.Close();
                        }
                        catch (Exception Ex)
                        {
                            WyslijKomunikatBledu(Ex.Message);
                            KomunikatBledu += Ex.Message;
                            return false;
                        }
                    }
                }
                return false;
            }
            BladWykonaniaRozkazu = OdczytajBladPosnet(WynikWykonaniaOdOtrzymanegoObiektu);
            if (BladWykonaniaRozkazu != 0)
            {
                AnulujParagon();
                WyslijKomunikatBledu("Błąd startu zamówienia numer " + BladWykonaniaRozkazu.ToString().Trim());
                if (!CzyPolaczenieEthernet)
                    if (PortRS.IsOpen)
                    {
                        if (NaWlasnaReke)
                        {
                            try
                            {
                                System.Threading.Thread.Sleep(200);
                                PortRS.Close();
                            }
                            catch (Exception Ex)
                            {
                                WyslijKomunikatBledu(Ex.Message);
                                KomunikatBledu += Ex.Message;
                                return false;
                            }
                        }
                    }
                return false;
            }
            // Operator first, then the description. An empty one is skipped by LinijkaZamowienia
            // without failing.
            if (!LinijkaZamowienia((DaneParagonu.Operator).Trim(), 0))
            {
                AnulujParagon();
                if (!CzyPolaczenieEthernet)
                    if (PortRS.IsOpen)
                    {
                        if (NaWlasnaReke)
                        {
                            try
                            {
                                System.Threading.Thread.Sleep(200);
                                PortRS.Close();
                            }
                            catch (Exception Ex)
                            {
                                WyslijKomunikatBledu(Ex.Message);
                                KomunikatBledu += Ex.Message;
                                return false;
                            }
                        }
                    }
                return false;
            }
            if (!LinijkaZamowienia((DaneParagonu.Opis).Trim(), 1))
            {
                AnulujParagon();
                if (!CzyPolaczenieEthernet)
                    if (PortRS.IsOpen)
                    {
                        if (NaWlasnaReke)
                        {
                            try
                            {
                                System.Threading.Thread.Sleep(200);
                                PortRS.Close();
                            }
                            catch (Exception Ex)
                            {
                                WyslijKomunikatBledu(Ex.Message);
                                KomunikatBledu += Ex.Message;
                                return false;
                            }
                        }
                    }
                return false;
            }
            foreach (RozkazDFLinijka LinijkaPar in DaneParagonu.Linijki)
            {
                // Uses the name without normalisation, trimmed and then filtered of control
                // characters.
                if (!LinijkaZamowienia((LinijkaPar.NazwaTowaruBezNormalizacji).Trim(), 4))
                {
                    AnulujParagon();
                    if (!CzyPolaczenieEthernet)
                        if (PortRS.IsOpen)
                        {
                            if (NaWlasnaReke)
                            {
                                try
                                {
                                    System.Threading.Thread.Sleep(200);
                                    PortRS.Close();
                                }
                                catch (Exception Ex)
                                {
                                    WyslijKomunikatBledu(Ex.Message);
                                    KomunikatBledu += Ex.Message;
                                    return false;
                                }
                            }
                        }
                    return false;
                }
            }

            DataSetKomendy = new DSKomenda();

            WynikWykonaniaOdOtrzymanegoObiektu = new string[0];
            DataSetKomendy.Parametry.AddParametryRow("fn", Narzedzia.DaneStale.LiczbaCalkowita, "", 0, 42, false, DateTime.Today, false);
            if (!KomendaProtokolPOSNET("formend", DataSetKomendy, ref WynikWykonaniaOdOtrzymanegoObiektu, 0))
            {
                AnulujParagon();
                WyslijKomunikatBledu("Błąd końca zamówienia ogólny");
                if (!CzyPolaczenieEthernet)
                    if (PortRS.IsOpen)
                    {
                        if (NaWlasnaReke)
                        {
                            try
                            {
                                System.Threading.Thread.Sleep(200);
                                PortRS.Close();
                            }
                            catch (Exception Ex)
                            {
                                WyslijKomunikatBledu(Ex.Message);
                                KomunikatBledu += Ex.Message;
                                return false;
                            }
                        }
                    }
                return false;
            }
            BladWykonaniaRozkazu = OdczytajBladPosnet(WynikWykonaniaOdOtrzymanegoObiektu);
            if (BladWykonaniaRozkazu != 0)
            {
                AnulujParagon();
                WyslijKomunikatBledu("Błąd końca zamówienia numer " + BladWykonaniaRozkazu.ToString().Trim());
                if (!CzyPolaczenieEthernet)
                    if (PortRS.IsOpen)
                    {
                        if (NaWlasnaReke)
                        {
                            try
                            {
                                System.Threading.Thread.Sleep(200);
                                PortRS.Close();
                            }
                            catch (Exception Ex)
                            {
                                WyslijKomunikatBledu(Ex.Message);
                                KomunikatBledu += Ex.Message;
                                return false;
                            }
                        }
                    }
                return false;
            }

            if (!CzyPolaczenieEthernet)
                if (PortRS.IsOpen)
                {
                    if (NaWlasnaReke)
                    {
                        try
                        {
                            System.Threading.Thread.Sleep(200);
                            PortRS.Close();
                        }
                        catch (Exception Ex)
                        {
                            WyslijKomunikatBledu(Ex.Message);
                            KomunikatBledu += Ex.Message;
                            return false;
                        }
                    }
                }
            // True only when formstart, all lines and formend were accepted.
            return true;
        }


        /// <summary>
        /// Prints the shift report on order form 42. A new item name starts a new group with a
        /// separator line. Line failures return without cancelling the open form.
        /// </summary>
        protected override bool RaportKoncaZmiany()
        {
            DataSetKomendy = new DSKomenda();
            string[] WynikWykonaniaOdOtrzymanegoObiektu = new string[0];
            // Starts empty, so the first item opens a group unless its name is empty.
            string Poprzedni = "";
            WynikWykonaniaOdOtrzymanegoObiektu = new string[0];
            DataSetKomendy.Parametry.AddParametryRow("fn", Narzedzia.DaneStale.LiczbaCalkowita, "", 0, 42, false, DateTime.Today, false);
            if (!KomendaProtokolPOSNET("formstart", DataSetKomendy, ref WynikWykonaniaOdOtrzymanegoObiektu, 0))
            {

                WyslijKomunikatBledu("Błąd startu zamówienia ogólny");
                AnulujParagon();
                // Only a formstart or formend failure sends prncancel.
                return false;
            }
            if (!LinijkaZamowienia("RAPORT KOŃCOWY", 4))
            {
                KomunikatBledu += "Błąd nagłowka raportu końcowego";
                return false;
            }
            // The current date and time in the default format of the current culture.
            if (!LinijkaZamowienia(DateTime.Now.ToString(), 4))
            {
                KomunikatBledu += "Błąd nagłowka raportu";
                return false;
            }
            foreach (RozkazDFLinijka LinijkaPar in DaneParagonu.Linijki)
            {
                if (LinijkaPar.NazwaTowaru != Poprzedni)
                {
                    if (!LinijkaZamowienia("-------------------------", 4))
                    {
                        KomunikatBledu += "Błąd linijki raportu";
                        return false;
                    }
                    if (!LinijkaZamowienia(LinijkaPar.NazwaTowaru, 4))
                    {
                        KomunikatBledu += "Błąd linijki raportu";
                        return false;
                    }
                    Poprzedni = LinijkaPar.NazwaTowaru;
                }

                // An empty PKWiU prints a fixed label in its place.
                if (!LinijkaZamowienia(LinijkaPar.PKWiU.Trim().Length == 0 ? "Otwarte rachunki" : LinijkaPar.PKWiU.Trim(), 4))
                {
                    KomunikatBledu += "Błąd linijki raportu";
                    return false;
                }

                // A line with neither a positive price nor a positive quantity gets no value line.
                if (LinijkaPar.CenaBrutto > 0 || LinijkaPar.Ilosc > 0)
                {
                    // The quantity is rounded to a whole number with Math.Round, which rounds
                    // halves to even, so 2.5 prints 2 and 3.5 prints 4.
                    if (!LinijkaZamowienia("Wart." + SqlKonw.Dec(LinijkaPar.CenaBrutto).Trim() + " il.r." + ((int)Math.Round(LinijkaPar.Ilosc, 0)).ToString().Trim(), 4))
                    {
                        KomunikatBledu += "Błąd linijki raportu";
                        return false;
                    }
                }
            }

            DataSetKomendy = new DSKomenda();

            WynikWykonaniaOdOtrzymanegoObiektu = new string[0];
            DataSetKomendy.Parametry.AddParametryRow("fn", Narzedzia.DaneStale.LiczbaCalkowita, "", 0, 42, false, DateTime.Today, false);
            if (!KomendaProtokolPOSNET("formend", DataSetKomendy, ref WynikWykonaniaOdOtrzymanegoObiektu, 0))
            {
                AnulujParagon();
                WyslijKomunikatBledu("Błąd końca raportu zmiany ogólny");
                return false;
            }
            BladWykonaniaRozkazu = OdczytajBladPosnet(WynikWykonaniaOdOtrzymanegoObiektu);
            if (BladWykonaniaRozkazu != 0)
            {
                AnulujParagon();
                WyslijKomunikatBledu("Błąd końca raportu zmiany numer " + BladWykonaniaRozkazu.ToString().Trim());
                return false;
            }
            return true;
        }

        /// <summary>
        /// Creates the serial port when needed, sets XON/XOFF handshake, waits 250 ms, then reads
        /// device info.
        /// </summary>
        public override void UstawKomunikacje(string Parametry, byte pNumerZwolnionejStawkiVAT)
        {
            // The port object is created even for TCP setups, before UstawPortRS reads the
            // parameters.
            if (PortRS == null) PortRS = new System.IO.Ports.SerialPort();
            // Stored before any device call.
            NumerZwolnionejStawkiVAT = pNumerZwolnionejStawkiVAT;
            if (UstawPortRS(Parametry))
            {
                if (PortRS != null)
                {
                    // XON/XOFF is set on the port that UstawPortRS has configured.
                    PortRS.Handshake = System.IO.Ports.Handshake.XOnXOff;
                    System.Threading.Thread.Sleep(250);
                }
                ZapiszDoLogu("Start odczytywania parametrów drukarki");
                // Device info is read only when UstawPortRS reported success.
                OdczytajInformacje();
                ZapiszDoLogu("Koniec odczytywania parametrów drukarki");
            }
        }

        public override bool OtwarcieSzuflady()
        {
            DataSetKomendy = new DSKomenda();
            string[] WynikWykonaniaOdOtrzymanegoObiektu = new string[0];
            WynikWykonaniaOdOtrzymanegoObiektu = new string[0];
            // opendrwr has no parameters. Both a transport failure and a device error fail the
            // call.
            if (!KomendaProtokolPOSNET("opendrwr", DataSetKomendy, ref WynikWykonaniaOdOtrzymanegoObiektu, 0))
            {
                WyslijKomunikatBledu("Błąd otwarcia szuflady ogólny");
                return false;
            }
            BladWykonaniaRozkazu = OdczytajBladPosnet(WynikWykonaniaOdOtrzymanegoObiektu);
            if (BladWykonaniaRozkazu != 0)
            {
                WyslijKomunikatBledu("Błąd otwarcia szuflady numer " + BladWykonaniaRozkazu.ToString().Trim());
                return false;
            }
            return true;
        }

        /// <summary>
        /// Daily report with a long 10000 budget. The error named by semaphore PosnetRDNotErr, or
        /// 382 when it is missing or not positive, counts as success.
        /// </summary>
        public override bool RaportDobowy()
        {
            DataSetKomendy = new DSKomenda();
            string[] WynikWykonaniaOdOtrzymanegoObiektu = new string[0];
            WynikWykonaniaOdOtrzymanegoObiektu = new string[0];
            // Sends today's date without a time part.
            DataSetKomendy.Parametry.AddParametryRow("da", Narzedzia.DaneStale.Data, "", 0, 0, false, DateTime.Today, false);
            if (!KomendaProtokolPOSNET("dailyrep", DataSetKomendy, ref WynikWykonaniaOdOtrzymanegoObiektu,10000))
            {
                WyslijKomunikatBledu("Błąd wydruku raportu dobowego ogólny");
                return false;
            }

            BladWykonaniaRozkazu = OdczytajBladPosnet(WynikWykonaniaOdOtrzymanegoObiektu);
            if (BladWykonaniaRozkazu != 0)
            {
                int kodnotrr = 382;
                // A failed parse resets kodnotrr to 0, and the check below sets it back to 382.
                int.TryParse(Narzedzia.Semafory._WartoscSemafora("PosnetRDNotErr"), out kodnotrr);
                if (kodnotrr <= 0)
                {
                    kodnotrr = 382;
                }
                // A reply of ?382 with the semaphore unset equals the default, so the report
                // counts as done. Any other code fails.
                if (BladWykonaniaRozkazu != kodnotrr)
                {
                    WyslijKomunikatBledu("Błąd wydruku raportu dobowego numer " + BladWykonaniaRozkazu.ToString().Trim());
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Looks the item up in the device database. When the rate stored there is lower than the
        /// requested one, the new rate value is put in front of the name, so it differs from the
        /// stored entry. The result is cut to 38 characters.
        /// </summary>
        protected override string SprawdzBazeTowarowa(string Nazwa, byte Stawka)
        {
            DataSetKomendy = new DSKomenda();
            // vt gets the rate number as given, without the minus 1 that the sale lines apply.
            DataSetKomendy.Parametry.AddParametryRow("vt", Narzedzia.DaneStale.LiczbaCalkowita, "", 0, Stawka, false, DateTime.Today, false);
            DataSetKomendy.Parametry.AddParametryRow("na", Narzedzia.DaneStale.Napis, Nazwa, 40, 0, false, DateTime.Today, false);
            string[] WynikWykonaniaOdOtrzymanegoObiektu = new string[0];
            // A failed lookup returns an empty string, not the name.
            if (!KomendaProtokolPOSNET("dbchkplu", DataSetKomendy, ref WynikWykonaniaOdOtrzymanegoObiektu, 25))
            {
                return String.Empty;
            }
            // With fewer than five fields the name is returned unchanged.
            if (WynikWykonaniaOdOtrzymanegoObiektu.Length > 4)
            {
                // When the third character of field 2 is "N", the comparison is skipped.
                if (WynikWykonaniaOdOtrzymanegoObiektu[2].Substring(2, 1) != "N")
                {
                    // Field 1 after its prefix, with a comma turned into the first character of
                    // KROPKA.
                    decimal Wartosc = Narzedzia.WalkaZNullami.Decimal2Decimal(WynikWykonaniaOdOtrzymanegoObiektu[1].Substring(2).Replace(',', DaneStale.KROPKA[0]));
                    // A stored rate of 100 or more is treated as 0, so any real rate is higher and
                    // the name gets the prefix.
                    if (Wartosc >= 100)
                    {
                        Wartosc = 0;
                    }
                    // A requested 23 against a stored 8 is higher, so the text form of 23 is put
                    // in front of the name.
                    if (WartoscStawki(Stawka) > Wartosc)
                    {
                        Nazwa = Decimal2StringKrotko(WartoscStawki(Stawka)) + Nazwa;
                        if (Nazwa.Length > 38)
                        {
                            Nazwa = Nazwa.Substring(0, 38);
                        }
                    }
                }
            }
            // Without a prefix the name is returned uncut.
            return Nazwa;
        }

        protected override bool UstawCzas(DateTime Czas)
        {
            DataSetKomendy = new DSKomenda();
            // The time part is included because of the true flag.
            DataSetKomendy.Parametry.AddParametryRow("da", Narzedzia.DaneStale.Data, "", 0, 0, false, Czas, true);
            string[] WynikWykonaniaOdOtrzymanegoObiektu = new string[0];
            // Returns the transport result. A device error in the reply is not read.
            return KomendaProtokolPOSNET("rtcset", DataSetKomendy, ref WynikWykonaniaOdOtrzymanegoObiektu,0);
        }

        /// <summary>
        /// Maps device error codes to Polish messages. Codes not listed return an empty string.
        /// </summary>
        protected override string PodajOpisBledu(int p_iKodBledu)
        {
            string NowaZawartosc = string.Empty;
            // Text lookup for a device error number, such as the value OdczytajBladPosnet returns.
            switch (p_iKodBledu)
            {
            case 10:
                    NowaZawartosc = "błąd nietypowy - rezygnacja, przerwanie funkcji";
                    break;
                // 50 to 56 share one text.
                case 50:
                    NowaZawartosc = "Błąd wykonywania operacji przez kasę.";
                    break;
                case 51:
                    NowaZawartosc = "Błąd wykonywania operacji przez kasę.";
                    break;
                case 52:
                    NowaZawartosc = "Błąd wykonywania operacji przez kasę.";
                    break;
                case 53:
                    NowaZawartosc = "Błąd wykonywania operacji przez kasę.";
                    break;
                case 54:
                    NowaZawartosc = "Błąd wykonywania operacji przez kasę.";
                    break;
                case 55:
                    NowaZawartosc = "Błąd wykonywania operacji przez kasę.";
                    break;
                case 56:
                    NowaZawartosc = "Błąd wykonywania operacji przez kasę.";
                    break;
                case 323:
                    NowaZawartosc = "Funkcja zablokowana w konfiguracji";
                    break;
                case 360:
                    NowaZawartosc = "znaleziono zworę serwisową";
                    break;
                case 361:
                    NowaZawartosc = "nie znaleziono zwory";
                    break;
                case 362: 
                    NowaZawartosc = "błąd weryfikacji danych klucza";
                    break;
                case 363:
                    NowaZawartosc = "upłynął czas na odpowiedź od klucza";
                    break;
                // 382 is the code that RaportDobowy accepts by default.
                case 382:
                    NowaZawartosc = "próba wykonania raportu zerowego";
                    break;
                case 383:
                    NowaZawartosc = "Brak raportu dobowego.";
                    break;
                case 384:
                    NowaZawartosc = "Brak rekordu w pamięci.";
                    break;
                case 400:
                    NowaZawartosc = "błędna wartość";
                    break;
                case 404:
                    NowaZawartosc = "Wprowadzono nieprawidłowy błąd kontrolny";
                    break;
                case 460: 
                    NowaZawartosc = "błąd zegara w trybie fiskalnym";
                    break;
                case 461: 
                    NowaZawartosc = "błąd zegara w trybie niefiskalnym";
                    break;
                case 480:   
                    NowaZawartosc = "drukarka już autoryzowana, bezterminowo";
                    break;
                case 481:
                    NowaZawartosc = "nie rozpoczęto jeszcze autoryzacji";
                    break;
                case 482:
                    NowaZawartosc = "kod już wprowadzony";
                    break;
                case 483:
                    NowaZawartosc = "próba wprowadzenia błędnych wartości";
                    break;
                case 484:
                    NowaZawartosc = "minął czas pracy kasy, sprzedaż zablokowana";
                    break;
                case 485:
                    NowaZawartosc = "błędny kod autoryzacji";
                    break;
                case 486:
                    NowaZawartosc = "Blokada autoryzacji. Wprowadź kod z klawiatury.";
                    break;
                case 487:
                    NowaZawartosc = "Użyto już maksymalnej liczby kodów";
                    break;
                case 500:
                    NowaZawartosc = "przepełnienie statystyki minimalnej";
                    break;
                case 501:
                    NowaZawartosc = "przepełnienie statystyki maksymalnej";
                    break;
                case 502:
                    NowaZawartosc = "Przepełnienie stanu kasy";
                    break;
                case 503:
                    NowaZawartosc = "Wartość stanu kasy po wypłacie staje się ujemna (przyjmuje się stan zerowy kasy)";
                    break;
                case 700:
                    NowaZawartosc = "błędny adres IP";
                    break;
                case 701:
                    NowaZawartosc = "błąd numeru tonu";
                    break;
                case 702:
                    NowaZawartosc = "błąd długości impulsu szuflady";
                    break;
                case 703:
                    NowaZawartosc = "błąd stawki VAT";
                    break;
                case 704:
                    NowaZawartosc = "błąd czasu wylogowania";
                    break;
                case 705:
                    NowaZawartosc = "błąd czasu uśpienia";
                    break;
                case 706:
                    NowaZawartosc = "błąd czasu wyłączenia";
                    break;
                case 713:
                    NowaZawartosc = "Błędne parametry konfiguracji";
                    break;
                case 714:
                    NowaZawartosc = "błędna wartość kontrastu wyświetlacza";
                    break;
                case 715:
                    NowaZawartosc = "błędna wartość podświetlenia wyświetlacza";
                    break;
                case 716: 
                    NowaZawartosc = "błędna wartość czasu zaniku podświetlenia";
                    break;
                case 717:
                    NowaZawartosc = "za długa linia nagłówka albo stopki";
                    break;
                case 718:
                    NowaZawartosc = "błędna konfiguracja komunikacji";
                    break;
                case 719:
                    NowaZawartosc = "błędna konfiguracja protokołu kom.";
                    break;
                case 720:
                    NowaZawartosc = "błędny identyfikator portu";
                    break;
                case 721:
                    NowaZawartosc = "błędny numer tekstu reklamowego";
                    break;
                case 722:
                    NowaZawartosc = "podany czas wychodzi poza wymagany zakres";
                    break;
                case 723:
                    NowaZawartosc = "podana data/czas niepoprawne";
                    break;
                case 724:
                    NowaZawartosc = "inna godzina w różnicach czasowych 0<=>23";
                    break;
                case 726:
                    NowaZawartosc = "błędna zawartość tekstu w linii wyświetlacza";
                    break;
                case 727:
                    NowaZawartosc = "błędna wartość dla przewijania na wyświetlaczu";
                    break;
                case 728:
                    NowaZawartosc = "błędna konfiguracja portu";
                    break;
                case 729:
                    NowaZawartosc = "błędna konfiguracja monitora transakcji";
                    break;
                case 738:
                    NowaZawartosc = "Nieprawidłowa konfiguracja Ethernetu";
                    break;
                case 739:
                    NowaZawartosc = "Nieprawidłowy typ wyświetlacza";
                    break;
                case 740:
                    NowaZawartosc = "Dla tego typu wyświetlacza nie można ustawić czasu zaniku podświetlenia";
                    break;
                case 820:
                    NowaZawartosc = "negatywny wynik testu";
                    break;
                case 821:
                    NowaZawartosc = "Brak testowanej opcji w konfiguracji";
                    break;
                case 857:
                    NowaZawartosc = "brak pamięci na inicjalizację bazy drukarkowej";
                    break;
              case 1000: 
                    NowaZawartosc = "błąd fatalny modułu fiskalnego.";
                        break;
            case 1001:
                    NowaZawartosc = "wypięta pamięć fiskalna";
                        break;
                case 1002:
                    NowaZawartosc = "błąd zapisu";
                        break;
                case 1003:
                    NowaZawartosc = "błąd nie ujęty w specyfikacji bios";
                        break;
                case 1004:
                    NowaZawartosc = "błędne sumy kontrolne";
                    break;
                case 1005:
                    NowaZawartosc = "błąd w pierwszym bloku kontrolnym";
                        break;
                case 1006:
                    NowaZawartosc = "błąd w drugim bloku kontrolnym";
                        break;
                case 1007:
                    NowaZawartosc = "błędny id rekordu";
                        break;
                case 1008:
                    NowaZawartosc = "błąd inicjalizacji adresu startowego";
                        break;
                case 1009:
                    NowaZawartosc = "adres startowy zainicjalizowany";
                        break;
                case 1010:
                    NowaZawartosc = "numer unikatowy już zapisany";
                        break;
                case 1011:
                    NowaZawartosc = "brak numeru w trybie fiskalnym";
                        break;
                case 1012:
                    NowaZawartosc = "błąd zapisu numeru unikatowego";
                        break;
                case 1013:
                    NowaZawartosc = "przepełnienie numerów unikatowych";
                        break;
                case 1014:
                    NowaZawartosc = "błędny język w numerze unikatowym";
                        break;
                case 1015:
                    NowaZawartosc = "więcej niż jeden NIP";
                        break;
                case 1016:
                    NowaZawartosc = "drukarka w trybie do odczytu bez rekordu fiskalizacji";
                        break;
                case 1017:
                    NowaZawartosc = "przekroczono liczbę zerowań RAM";
                        break;
                case 1018:
                    NowaZawartosc = "przekroczono liczbę raportów dobowych";
                        break;
                case 1019:
                    NowaZawartosc = "błąd weryfikacji numeru unikatowego";
                        break;
                case 1020:
                    NowaZawartosc = "błąd weryfikacji statystyk z RD.";
                        break;
                case 1021:
                    NowaZawartosc = "błąd odczytu danych z NVR do weryfikacji FM";
                        break;
                case 1022:
                    NowaZawartosc = "błąd zapisu danych z NVR do weryfikacji FM";
                        break;
                case 1023:
                    NowaZawartosc = "pamięć fiskalna jest mała 1Mb zamiast 2Mb";
                        break;
                case 1024:
                    NowaZawartosc = "nie zainicjalizowany obszar danych w pamięci fiskalnej";
                        break;
                case 1025:
                    NowaZawartosc = "błędny format numeru unikatowego";
                        break;
                case 1026:
                    NowaZawartosc = "za dużo błędnych bloków w FM";
                        break;
                case 1027:
                    NowaZawartosc = "błąd oznaczenia błędnego bloku";
                        break;
                case 1028:
                    NowaZawartosc = "rekord w pamięci fiskalnej nie istnieje - obszar pusty";
                        break;
                case 1029:
                    NowaZawartosc = "rekord w pamięci fiskalnej z datą późniejszą od poprzedniego";
                        break;
                case 1030:
                    NowaZawartosc = "błąd odczytu skrótu raportu dobowego.";
                        break;
                case 1031:
                    NowaZawartosc = "błąd zapisu skrótu raportu dobowego.";
                        break;
                case 1032:
                    NowaZawartosc = "błąd odczytu informacji o weryfikacji skrótu raportu dobowego.";
                        break;
                case 1033:
                    NowaZawartosc = "błąd zapisu informacji o weryfikacji skrótu raportu dobowego.";
                        break;
                case 1034:
                    NowaZawartosc = "błąd odczytu etykiety nośnika.";
                        break;
                case 1035:
                    NowaZawartosc = "błąd zapisu etykiety nośnika.";
                        break;
                case 1036:
                    NowaZawartosc = "niezgodność danych kopii elektronicznej.";
                        break;
                case 1037:
                    NowaZawartosc = "błędne dane w obszarze bitów faktur, brak ciągłości, zaplątany gdzieś bit lub podobne";
                        break;
                case 1038:
                    NowaZawartosc = "błąd w obszarze faktur. Obszar nie jest pusty.";
                        break;
                case 1039:
                    NowaZawartosc = "brak miejsca na nowe faktury";
                        break;
                case 1040:
                    NowaZawartosc = "Suma faktur z raportów dobowych jest większa od licznika faktur.";
                        break;
                case 1950:
                    NowaZawartosc = "przekroczony zakres totalizerów paragonu.";
                        break;
                case 1951:
                    NowaZawartosc = "wpłata formą płatności przekracza max. wpłatę.";
                        break;
                case 1952:
                    NowaZawartosc = "suma form płatności przekracza max. wpłatę.";
                        break;
                case 1953:
                    NowaZawartosc = "formy płatności pokrywają już do zapłaty.";
                        break;
                case 1954: 
                    NowaZawartosc = "wpłata reszty przekracza max. wpłatę.";
                        break;
                // 1955 repeats the text of 1952.
                case 1955:
                    NowaZawartosc = "suma form płatności przekracza max. wpłatę.";
                        break;
                case 1956:
                    NowaZawartosc = "przekroczony zakres total.";
                        break;
                case 1957:
                    NowaZawartosc = "przekroczony maksymalny zakres paragonu.";
                        break;
                case 1958:
                    NowaZawartosc = "przekroczony zakres wartości opakowań.";
                        break;
                case 1959:
                    NowaZawartosc = "przekroczony zakres wartości opakowań przy stornowaniu.";
                        break;
                case 1961:
                    NowaZawartosc = "wpłata reszty zbyt duża";
                        break;
                case 1962:
                    NowaZawartosc = "wpłata formą płatności wartości 0";
                        break;
                case 1980:
                    NowaZawartosc = "przekroczony zakres kwoty bazowej rabatu/narzutu";
                        break;
                case 1981:
                    NowaZawartosc = "przekroczony zakres kwoty po rabacie / narzucie";
                        break;
                case 1982:
                    NowaZawartosc = "błąd obliczania rabatu/narzutu";
                        break;
                case 1983:
                    NowaZawartosc = "wartość bazowa ujemna lub równa 0";
                        break;
                case 1984:
                    NowaZawartosc = "wartość rabatu/narzutu zerowa";
                        break;
                case 1985:
                    NowaZawartosc = "wartość po rabacie ujemna lub równa 0";
                        break;
                case 1990:
                    NowaZawartosc = "Niedozwolone stornowanie towaru. Błędny stan transakcji.";
                        break;
                case 1991:
                    NowaZawartosc = "Niedozwolony rabat/narzut. Błędny stan transakcji.";
                        break;
                case 2000:
                    NowaZawartosc = "błąd pola VAT.";
                        break;
                case 2002:
                    NowaZawartosc = "brak nagłówka";
                        break;
                case 2003: 
                    NowaZawartosc = "zaprogramowany nagłówek";
                        break;
                case 2004:
                    NowaZawartosc = "brak aktywnych stawek VAT.";
                        break;
                case 2005:
                    NowaZawartosc = "brak trybu transakcji.";
                        break;
                case 2006:
                    NowaZawartosc = "błąd pola cena ( cena <= 0 )";
                        break;
                case 2007: 
                    NowaZawartosc = "błąd pola ilość ( ilość <= 0 )";
                        break;
                case 2008: 
                    NowaZawartosc = "błąd kwoty total";
                        break;
                case 2009: 
                    NowaZawartosc = "błąd kwoty total, równa zero";
                        break;
                case 2010:
                    NowaZawartosc = "przekroczony zakres totalizerów dobowych.";
                        break;
                case 2021:
                    NowaZawartosc = "próba ponownego ustawienia zegara.";
                        break;
                case 2022:
                    NowaZawartosc = "zbyt duża różnica dat";
                        break;
                case 2023:
                    NowaZawartosc = "różnica większa niż godzina w trybie użytkownika w trybie fiskalnym.";
                        break;
                case 2024:
                    NowaZawartosc = "zły format daty (np. 13 miesiąc )";
                        break;
                case 2025:
                    NowaZawartosc = "data wcześniejsza od ostatniego zapisu do modułu";
                        break;
                case 2026:
                    NowaZawartosc = "błąd zegara.";
                        break;
                case 2027:
                    NowaZawartosc = "przekroczono maksymalną liczbę zmian stawek VAT";
                        break;
                case 2028:
                    NowaZawartosc = "próba zdefiniowana identycznych stawek VAT";
                        break;
                case 2029:
                    NowaZawartosc = "błędne wartości stawek VAT";
                        break;
                case 2030:
                    NowaZawartosc = "próba zdefiniowania stawek VAT wszystkich nieaktywnych";
                        break;
                case 2031:
                    NowaZawartosc = "błąd pola NIP.";
                        break;
                case 2032:
                    NowaZawartosc = "błąd numeru unikatowego pamięci fiskalnej.";
                        break;
                case 2033:
                    NowaZawartosc = "urządzenie w trybie fiskalnym.";
                        break;
                case 2034:
                    NowaZawartosc = "urządzenie w trybie niefiskalnym.";
                        break;
                // 2035 is the code for which WyslanieStawekVAT reports its own message.
                case 2035:
                    NowaZawartosc = "niezerowe totalizery.";
                        break;
                case 2036:
                    NowaZawartosc = "urządzenie w stanie tylko do odczytu.";
                        break;
                case 2037:
                    NowaZawartosc = "urządzenie nie jest w stanie tylko do odczytu.";
                        break;
                case 2038:
                    NowaZawartosc = "urządzenie w trybie transakcji.";
                        break;
                case 2039:
                    NowaZawartosc = "zerowe totalizery.";
                        break;
                case 2040:
                    NowaZawartosc = "Błąd obliczeń walut, przepełnienie przy mnożeniu lub dzieleniu.";
                        break;
                case 2041:
                    NowaZawartosc = "próba zakończenia pozytywnego paragonu z wartością 0";
                        break;
                case 2042:
                    NowaZawartosc = "błędy format daty początkowej";
                        break;
                case 2043:
                    NowaZawartosc = "błędy format daty końcowej";
                        break;
                case 2044:
                    NowaZawartosc = "próba wykonania raportu miesięcznego w danym miesiącu";
                        break;
                case 2045: 
                    NowaZawartosc = "data początkowa późniejsza od bieżącej daty";
                        break;
                case 2046:
                    NowaZawartosc = "data końcowa wcześniejsza od daty fiskalizacji";
                        break;
                case 2047:
                    NowaZawartosc = "numer początkowy lub końcowy równy zero";
                        break;
                case 2048:
                    NowaZawartosc = "numer początkowy większy od numeru końcowego";
                        break;
                case 2049:
                    NowaZawartosc = "numer raportu zbyt duży";
                        break;
                case 2050:
                    NowaZawartosc = "data początkowa późniejsza od daty końcowej";
                        break;
                case 2051:
                    NowaZawartosc = "brak pamięci w buforze tekstów.";
                        break;
                case 2052:
                    NowaZawartosc = "brak pamięci w buforze transakcji";
                        break;
                case 2054:
                    NowaZawartosc = "Formy płatności nie pokrywają kwoty do zapłaty lub reszty.";
                        break;
                case 2055:
                    NowaZawartosc = "błędna linia";
                        break;
                case 2057:
                    NowaZawartosc = "przekroczony rozmiar lub przekroczona liczba znaków formatujących";
                        break;
                case 2058:
                    NowaZawartosc = "błędna liczba linii.";
                        break;
                case 2060:
                    NowaZawartosc = "błędny stan transakcji";
                        break;
                case 2062:
                    NowaZawartosc = "jest wydrukowana część jakiegoś dokumentu";
                        break;
                case 2063:
                    NowaZawartosc = "błąd parametru";
                        break;
                case 2064:
                    NowaZawartosc = "brak rozpoczęcia wydruku lub transakcji.";
                        break;
                case 2067:
                    NowaZawartosc = "błąd ustawień konfiguracyjnych wydruków / drukarki";
                        break;
                case 2070:
                    NowaZawartosc = "Data przeglądu wcześniejsza od systemowej";
                        break;
                case 2101:
                    NowaZawartosc = "Zapełnienie bazy";
                        break;
                case 2102:
                    NowaZawartosc = "Stawka nieaktywna";
                        break;
                case 2103:
                    NowaZawartosc = "Nieprawidłowa stawka VAT";
                        break;
                case 2104:
                    NowaZawartosc = "Błąd nazwy";
                        break;
                case 2105:
                    NowaZawartosc = "Błąd przypisania stawki";
                        break;
                case 2106:
                    NowaZawartosc = "Zablokowany";
                        break;
                case 2107:
                    NowaZawartosc = "Nie znaleziono w bazie drukarkowej";
                        break;
                case 2108:
                    NowaZawartosc = "baza nie jest zapełniona";
                        break;
                case 2501:
                    NowaZawartosc = "Błędny identyfikator raportu";
                        break;
                case 2502:
                    NowaZawartosc = "Błędny identyfikator linii raportu";
                        break;
                case 2503:
                    NowaZawartosc = "Błędny identyfikator nagłówka raportu";
                        break;
                case 2504:
                    NowaZawartosc = "Zbyt mało parametrów raportu";
                        break;
                case 2505:
                    NowaZawartosc = "Raport nie rozpoczęty";
                        break;
                case 2506:
                    NowaZawartosc = "Raport rozpoczęty";
                        break;
                case 2507:
                    NowaZawartosc = "Błędny identyfikator komendy";
                        break;
                case 2521:
                    NowaZawartosc = "Raport już rozpoczęty";
                        break;
                case 2522:
                    NowaZawartosc = "Raport nie rozpoczęty";
                        break;
                case 2523:
                    NowaZawartosc = "Błędna stawka VAT";
                        break;
                case 2532:
                    NowaZawartosc = "Błędna liczba kopii faktur";
                        break;
                case 2533:
                    NowaZawartosc = "Pusty numer faktury";
                        break;
                case 2600:
                    NowaZawartosc = "Błędny typ rabatu/narzutu";
                        break;
                case 2601:
                    NowaZawartosc = "wartość rabatu/narzutu spoza zakresu";
                        break;
                case 2701:
                    NowaZawartosc = "Błąd identyfikatora stawki podatkowej.";
                        break;
                case 2702:
                    NowaZawartosc = "Błędny identyfikator dodatkowej stopki.";
                        break;
                case 2703:
                    NowaZawartosc = "Przekroczona liczba dodatkowych stopek.";
                        break;
                case 2704:
                    NowaZawartosc = "Zbyt słaby akumulator.";
                        break;
                case 2705:
                    NowaZawartosc = "Błędny identyfikator typu formy płatności.";
                        break;
                case 2710:
                    NowaZawartosc = "Usługa o podanym identyfikatorze nie jest uruchomiona.";
                        break;
                case 2801:
                    NowaZawartosc = "Błąd weryfikacji wartości rabatu/narzutu";
                        break;
                case 2802:
                    NowaZawartosc = "Błąd weryfikacji wartości linii sprzedaży";
                        break;
                case 2803:
                    NowaZawartosc = "Błąd weryfikacji wartości opakowania";
                        break;
                case 2804:
                    NowaZawartosc = "Błąd weryfikacji wartości formy płatności";
                        break;
                case 2805:
                    NowaZawartosc = "Błąd weryfikacji wartości fiskalnej";
                        break;
                case 2806:
                    NowaZawartosc = "Błąd weryfikacji wartości opakowań dodatnich";
                        break;
                case 2807:
                    NowaZawartosc = "Błąd weryfikacji wartości opakowań ujemnych";
                        break;
                case 2808:
                    NowaZawartosc = "Błąd weryfikacji wartości wpłaconych form płatności";
                        break;
                case 2809:
                    NowaZawartosc = "Błąd weryfikacji wartości reszt";
                        break;
                case 2851:
                    NowaZawartosc = "Błąd stornowania, błędna ilość";
                        break;
                case 2852:
                    NowaZawartosc = "Błąd stornowania, błędna wartość";
                        break;
                case 2900:
                    NowaZawartosc = "Stan kopii elektronicznej nie pozwala na wydrukowanie tego dokumentu.";
                        break;
                case 2903:
                    NowaZawartosc = "Pamięć podręczna kopii elektronicznej zawiera zbyt dużą ilość danych.";
                        break;
                case 2911:
                    NowaZawartosc = "Brak pliku na nośniku.";
                        break;
                case 2913:
                    NowaZawartosc = "Nieprawidłowy wynik testu.";
                        break;
                case 3051:
                    NowaZawartosc = "Nie można zmienić 2 raz waluty ewidencyjnej po RD.";
                        break;
                case 3052:
                    NowaZawartosc = "Próba ustawienia już ustawionej waluty.";
                        break;
                case 3053:
                    NowaZawartosc = "Błędna nazwa waluty.";
                        break;
                case 3054:
                    NowaZawartosc = "Automatyczna zmiana waluty.";
                        break;
                case 3055:
                    NowaZawartosc = "Błędna wartość przelicznika kursu.";
                        break;

            }
            return NowaZawartosc;
        }

    }
}
