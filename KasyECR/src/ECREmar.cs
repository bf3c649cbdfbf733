/*
 * Drives an EMAR solo cash register over a serial port by wrapping each command in a frame with a
 * header, a running packet number and a checksum, sending it, and collecting the reply frames,
 * with acknowledgements when asked. KolejnyPakiet keeps the packet number in a file, so the
 * counter survives restarts and is shared by every instance using that file. Odczytaj, Wyzeruj,
 * Wyczysc and Zaprogramuj each call Test first, and Test also refreshes the register's unique
 * number. The base-handling methods then download existing entries with PobierzBaze, cut the reply
 * into fixed-size records keyed by entry number, and send delete or programming commands one at a
 * time, calling StatusKasy after each one. Zaprogramuj sends only entries that differ from what is
 * stored and then deletes the leftovers, Wyczysc deletes everything, and Odczytaj turns sales
 * records into rows of DaneOdczytane.Towary.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using Narzedzia;
using Kontrolki;
using SQLDostep;

namespace KasyECR
{
    /// <summary>
    /// Komunikacja z kasą Emar
    /// </summary>
    public class ECREmar : ECRAbstrakcyjna
    {
        /// <summary>
        /// Nazwa pliku przechowującego numer kolejnego pakietu do kasy.
        /// </summary>
        public string NazwaPliku
        {
            get
            {
                // The path is rebuilt on every access and lies in the per-user application data
                // folder, so each Windows user has a separate packet counter.
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "PakietEmarSolo.TXT");
            }
        }

        /// <summary>
        /// W tej kasie nie ma ograniczenia na długość nazwy towarów.
        /// </summary>
        protected override bool CzyUzupelniacNazwyKropkami { get { return false; } }

        /// <summary>
        /// Zwraca nazwę kasy.
        /// </summary>
        public override string NazwaTypuKasy()
        {
            return "EMAR solo";
        }

        /// <summary>
        /// Zwraca maksymalną długość nazwy towaru, kategorii towarowej lub form płatności w kasie.
        /// </summary>
        public override byte DlugoscNazwyTowaru()
        {
            // The name field of the product command in Zaprogramuj is 42 bytes wide, one more than
            // the 41 returned here.
            return 41;
        }

        /// <summary>
        /// Zwraca numer kolejnego pakietu do kasy.
        /// </summary>
        private int KolejnyPakiet()
        {
            // nNowyNumer stays 0 when the file is missing, unreadable or not numeric, so in each
            // of those cases the number handed out is 1.
            int nNowyNumer = 0;
            if (File.Exists(NazwaPliku))
            {
                string sAktualnyNumer = "0";
                StreamReader SR = null;
                try
                {
                    SR = new StreamReader(NazwaPliku);
                    sAktualnyNumer = SR.ReadToEnd();
                    SR.Close();
                }
                catch { sAktualnyNumer = "0"; }
                // Trimming removes a trailing newline or spaces from the file before the numeric
                // test.
                sAktualnyNumer = sAktualnyNumer.Trim();
                if (lzstring.IsNumeric(sAktualnyNumer))
                {
                    nNowyNumer = Convert.ToInt32(sAktualnyNumer.Trim());
                }
            }
            nNowyNumer++;
            // Numbers run from 1 to 32766. After 32766 has been handed out, the next call computes
            // 32767, which fails this test and restarts at 1. KomendaEmar adds 32768, so the value
            // put into the two-byte field stays between 32769 and 65534.
            if (nNowyNumer > 32766)
            {
                nNowyNumer = 1;
            }
            // The new number is written back before it is returned. A failed write is ignored, so
            // the file keeps the old value and the next call hands out the same number again.
            try
            {
                StreamWriter SW = new StreamWriter(NazwaPliku);
                SW.Write(nNowyNumer.ToString().Trim());
                SW.Close();
            }
            catch (Exception) {  }
            return nNowyNumer;
        }

        /// <summary>
        /// Wysyła polecenie do kasy i odbiera odpowiedź.
        /// </summary>
        /// <param name="KomendaBajty">Polecenie do kasy.</param>
        /// <param name="CzyOdebracOdpowiedz">Czy czekać na odpowiedź.</param>
        /// <param name="Odebrane">Odebrana z portu RS informacja.</param>
        /// <param name="CzyPotwierdzac">Czy wysyłać komunikaty typu ACK po odebraniu komunikatu od kasy.</param>
        /// <returns>false - wystąpił błąd</returns>
        protected bool KomendaEmar(byte[] KomendaBajty, bool CzyOdebracOdpowiedz, ref byte[] Odebrane, bool CzyPotwierdzac)
        {
            // Frame built below for an n-byte command: byte 0 is 0x02, byte 1 is 0x01, bytes 2–3
            // hold the total length n+8, bytes 4–5 hold the packet number plus 32768, bytes 6 to
            // n+5 hold the command, byte n+6 is the CC8 checksum and byte n+7 is 0x03.
            try
            {
                byte[] PierwszaTabela = null;
                byte[] DrugaTabela = null;
                // Odebrane is reset first, so on every failure path the caller gets an empty array
                // rather than data from an earlier call.
                Odebrane = new byte[0];
                if (PortRS == null) return false;
                PierwszaTabela = new byte[0];
                DrugaTabela = new byte[KomendaBajty.Length + 8];
                DrugaTabela[0] = 0x02;
                DrugaTabela[1] = 0x01;
                // The length field counts the whole frame, header and trailer included. For a
                // 3-byte command it is 11.
                PierwszaTabela = Narzedzia.KonwersjaNaBajty.ZamienNaBajtyWprost(DrugaTabela.Length, 2);
                DrugaTabela[2] = PierwszaTabela[0];
                DrugaTabela[3] = PierwszaTabela[1];
                // Every frame uses up a fresh packet number from the file, including each
                // acknowledgement sent in the receive loop.
                PierwszaTabela = Narzedzia.KonwersjaNaBajty.ZamienNaBajtyWprost(KolejnyPakiet() + 32768, 2);
                DrugaTabela[4] = PierwszaTabela[0];
                DrugaTabela[5] = PierwszaTabela[1];
                DrugaTabela[DrugaTabela.Length - 1] = 0x03;
                for (int i = 0; i < KomendaBajty.Length; i++) { DrugaTabela[i + 6] = KomendaBajty[i]; }
                // KomendaBajty is reused for the checksum input: frame bytes 1 through Length-3,
                // which is everything except the leading 0x02, the checksum slot and the trailing
                // 0x03. For an 11-byte frame that is bytes 1–8, eight bytes.
                KomendaBajty = new byte[DrugaTabela.Length - 3];
                for (int i = 0; i < DrugaTabela.Length - 3; i++) { KomendaBajty[i] = DrugaTabela[i + 1]; }
                // The checksum is computed only after the length and packet number are in place,
                // because both lie inside the span it covers.
                DrugaTabela[DrugaTabela.Length - 2] = DrukarkaFiskalna.SumaKontrolna.CC8(KomendaBajty);
                // The port is opened for each exchange and closed again on every exit, so no
                // connection stays open between commands.
                try { PortRS.Open(); }
                catch (Exception E)
                {
                    // After a failed open the port object is replaced with a fresh SerialPort. The
                    // port name, baud rate, framing and timeouts are carried over to that new object.
                    System.IO.Ports.SerialPort PortStary = PortRS;
                    PortRS = new System.IO.Ports.SerialPort(PortStary.PortName, PortStary.BaudRate, PortStary.Parity, PortStary.DataBits, PortStary.StopBits) { ReadTimeout = PortStary.ReadTimeout, WriteTimeout = PortStary.WriteTimeout };
                    WyslijKomunikat(Napisy.Napis("Błąd otwarcia portu komunikacyjnego")+" "+E.Message, 3);
                    return false;
                }
                if (!WyslijRS(DrugaTabela))
                {
                    WyslijKomunikat(Napisy.Napis("Błąd wysyłki komunikatu"), 3);
                    PortRS.Close();
                    return false;
                }
                if (!CzyOdebracOdpowiedz)
                {
                    PortRS.Close();
                    return true;
                }
                byte[] Potwierdzenie = new byte[0];
                bool Zerowa = true;
                // Zerowa stays true while more reply chunks are expected. A chunk shorter than 6
                // bytes ends the loop without being kept. A chunk whose byte 6 equals 65 is kept
                // and ends the loop. Any other chunk is kept and ends the loop only when its byte
                // 5 is above 127.
                while (Zerowa)
                {
                    DrugaTabela = OdbierzRS();
                    if (DrugaTabela.Length < 6)
                    {
                        Zerowa = false;
                    }
                    else if (DrugaTabela[6] == 65)
                    {
                        // Chunks are appended whole, headers and trailers included. Callers that
                        // slice Odebrane into records therefore find each record's payload
                        // starting at offset 6.
                        Odebrane = SumaTabel(Odebrane, DrugaTabela);
                        Zerowa = false;
                    }
                    else
                    {
                        Odebrane = SumaTabel(Odebrane, DrugaTabela);
                        if (DrugaTabela[5] > 127) { Zerowa = false; }
                    }
                    // An acknowledgement follows every chunk read, including a short one that has
                    // just ended the loop.
                    if (CzyPotwierdzac)
                    {
                        // Acknowledgement frame, 10 bytes: 0x02, 0x01, length 10, a fresh packet
                        // number plus 32768, 0x06, then 0x00 while more chunks are expected or
                        // 0x03 after the last one, then the checksum and 0x03.
                        Potwierdzenie = new byte[10];
                        Potwierdzenie[0] = 0x02;
                        Potwierdzenie[1] = 0x01;
                        PierwszaTabela = Narzedzia.KonwersjaNaBajty.ZamienNaBajtyWprost(10, 2);
                        Potwierdzenie[2] = PierwszaTabela[0];
                        Potwierdzenie[3] = PierwszaTabela[1];
                        PierwszaTabela = Narzedzia.KonwersjaNaBajty.ZamienNaBajtyWprost(KolejnyPakiet() + 32768, 2);
                        Potwierdzenie[4] = PierwszaTabela[0];
                        Potwierdzenie[5] = PierwszaTabela[1];
                        Potwierdzenie[6] = 0x06;//ACK
                        Potwierdzenie[7] = (byte)(Zerowa ? 0x00 : 0x03);
                        Potwierdzenie[9] = 0x03;
                        // The checksum span follows the same rule as for commands: bytes 1 to
                        // 10−3, i.e. bytes 1–7.
                        KomendaBajty = new byte[7];
                        for (int i = 0; i < 7; i++) { KomendaBajty[i] = Potwierdzenie[i + 1]; }
                        Potwierdzenie[8] = DrukarkaFiskalna.SumaKontrolna.CC8(KomendaBajty);
                        // The result of sending the acknowledgement is not checked; the loop reads
                        // the next chunk either way.
                        WyslijRS(Potwierdzenie);
                    }
                }
            }
            catch (Exception E) { WyslijKomunikat(E.Message, 3); return false; }
            finally
            {
                // This Close runs on every exit, including the early returns above.
                try { PortRS.Close(); }
                catch (Exception E) { WyslijKomunikat(E.Message, 3); }
            }
            // true means only that the exchange ran without an error. Callers check the length of
            // Odebrane to judge the reply.
            return true;
        }

        /// <summary>
        /// The port is built from OpisPolaczenia first. The four assignments below come after
        /// UstawPortRS, so 8 data bits, no parity, one stop bit and 115200 baud replace whatever it
        /// set for those properties.
        /// </summary>
        public ECREmar(int SSPID) : base(SSPID)
        {
            UstawPortRS(OpisPolaczenia.Trim());
            PortRS.Parity = System.IO.Ports.Parity.None;
            PortRS.DataBits = 8;
            PortRS.StopBits = System.IO.Ports.StopBits.One;
            PortRS.BaudRate = 115200;
        }

        protected override byte DlugoscNazwyUnikalnej()
        {
            // Unique names get the same 41-byte limit as product names.
            return DlugoscNazwyTowaru();
        }

        /// <summary>
        /// Pobiera bazę towarów, form płatności, grup towrowych  lub operatorów z kasy.
        /// </summary>
        /// <param name="Rodzaj">Kod polecenia pobrania bazy.</param>
        protected byte[] PobierzBaze(Byte Rodzaj)
        {
            // A download request is the base code followed by two zero bytes. It is sent with
            // acknowledgements on, so each reply chunk is confirmed before the next one is read.
            byte[] Komenda = new byte[3];
            byte[] Odebrane = new byte[0];
            Komenda[0] = Rodzaj;
            Komenda[1] = 0x00;
            Komenda[2] = 0x00;
            // An exchange that fails and one that succeeds with no data both end up as an empty
            // array here. Callers only parse when the length is above zero.
            if (!KomendaEmar(Komenda, true, ref Odebrane, true))
            {
                return new byte[0];
            }
            return Odebrane;
        }

        /// <summary>
        /// Sprawdza status kasy.
        /// </summary>
        /// <returns>0 - OK, 1 - powtarzaj do skutku, 2 - błąd</returns>
        private byte StatusKasy()
        {
            // The status query 0x51, 0x00 is sent without acknowledgements.
            byte[] Komenda = new byte[2];
            Komenda[0] = 0x51;
            Komenda[1] = 0x00;
            byte[] Odebrane = new byte[0];
            if (!KomendaEmar(Komenda, true, ref Odebrane, false))
            {
                return 2;
            }
            // The state is in reply byte 7, the second byte after the 6-byte header. A reply
            // shorter than 8 bytes has no such byte and counts as an error.
            if (Odebrane.Length < 8)
            {
                return 2;
            }
            // Every readable status reply costs a 200 ms pause before it is interpreted. This runs
            // once per command in the programming and deleting loops.
            System.Threading.Thread.Sleep(200);
            // 0x01 and 0x02 give 0. 0x00, 0x03 and 0x06 give 1. 0x04, 0x05 and 0x07 show a message
            // and fall through to 2, and any other value returns 2 silently. Callers in this class
            // handle 1 by waiting 500 ms and moving on, without resending the command.
            switch (Odebrane[7])
            {
                case 0x00:
                    WyslijKomunikat(Napisy.Napis("Kasa zajęta"), 3);
                    return 1;
                case 0x01:
                    return 0;
                case 0x02:
                    return 0;
                case 0x03:
                    WyslijKomunikat(Napisy.Napis("Kasa drukuje"), 1);
                    return 1;
                case 0x04:
                    WyslijKomunikat(Napisy.Napis("Pusta baza"), 3);
                    break;
                case 0x05:
                    WyslijKomunikat(Napisy.Napis("Test pamięci podręcznej"), 3);
                    break;
                case 0x06:
                    WyslijKomunikat(Napisy.Napis("Zerowa sprzedaż"), 1);
                    return 1;
                case 0x07:
                    WyslijKomunikat(Napisy.Napis("Kasa jest w trakcie sprzedaży"), 3);
                    break;
            }
            return 2;
        }

        /// <summary>
        /// Odczytuje utargi z towarów zaprogramowanych w kasie.
        /// </summary>
        public override bool Odczytaj()
        {
            if (PortRS == null) return false;
            if (!Test())
            {
                WyslijKomunikat(Napisy.Napis("Kasa nie odpowiada na próbę komunikacji"), 3);
                return false;
            }
            // The SQL data is loaded before the sales base is downloaded, and a failure stops the
            // read at this point.
            if (!PobierzDaneDoProgramowaniaKasy())
            {
                WyslijKomunikat(Napisy.Napis("Błąd pobierania danych z bazy SQL"), 3);
                return false;
            }
            SortedList<int, byte[]> Towary = new SortedList<int, byte[]>();
            byte[] Przycieta = new byte[0];
            byte[] Komenda = new byte[0];
            byte[] Odebrane = new byte[0];
            int Towar = 0;
            int RozmiarTowaru = 0;
            // The sales base 0x59 is cut into 62-byte records keyed by the Int16 at record bytes
            // 7–8. The SortedList therefore also orders them by that number.
            Odebrane = PobierzBaze(0x59);
            if (Odebrane.Length > 0)
            {
                //62 bajty
                RozmiarTowaru = 62;
                Towar = 0;
                // Only whole records are taken. With 130 bytes received, records 0 and 1 (bytes
                // 0–123) are used, because 3 × 62 = 186 exceeds 130, and the last 6 bytes are
                // dropped.
                while ((Towar + 1) * RozmiarTowaru <= Odebrane.Length)
                {
                    Przycieta = new byte[RozmiarTowaru];
                    for (int j = 0; j < RozmiarTowaru; j++) { Przycieta[j] = Odebrane[Towar * RozmiarTowaru + j]; }
                    // BitConverter reads the two bytes in the machine's byte order, which is
                    // little-endian on x86 and x64 Windows. A number seen twice would make
                    // SortedList.Add throw.
                    Towary.Add((int)System.BitConverter.ToInt16(new byte[] { Odebrane[Towar * RozmiarTowaru + 7], Odebrane[Towar * RozmiarTowaru + 8] }, 0), Przycieta);
                    Towar++;
                }
            }
            // The table is emptied and its changes accepted before rows are added, so afterwards
            // it holds only this read.
            DaneOdczytane.Towary.Clear();
            DaneOdczytane.Towary.AcceptChanges();
            foreach (byte[] RawData in Towary.Values)
            {
                //54-ro bajty w komunikacie USB (62)
                Komenda = new byte[54];
                // Komenda is the record payload, record bytes 6–59. Komenda[0] is set on its own
                // but takes the same byte the loop would copy.
                Komenda[0] = RawData[6];
                for (int i = 1; i < 54; i++) { Komenda[i] = RawData[i + 6]; }
                Przycieta = new byte[2];
                Przycieta[0] = Komenda[1];
                Przycieta[1] = Komenda[2];
                int Towar2 = System.BitConverter.ToInt16(Przycieta, 0);
                // Towar2 is the number read from the register, the same value as the SortedList
                // key. Towar1 is what PrzekodujTowar maps it to, and both go into the row.
                int Towar1 = PrzekodujTowar(Towar2);
                Przycieta = new byte[4];
                Przycieta[0] = Komenda[46];
                Przycieta[1] = Komenda[47];
                Przycieta[2] = Komenda[48];
                Przycieta[3] = Komenda[49];
                // Quantity is a signed 32-bit field with four decimal places at payload bytes
                // 46–49, so raw 25000 gives 2.5. Value, read below from bytes 50–53, has two
                // decimal places, so raw 1999 gives 19.99.
                decimal Ilosc = Convert.ToDecimal(System.BitConverter.ToInt32(Przycieta, 0)) / 10000;
                Przycieta = new byte[4];
                Przycieta[0] = Komenda[50];
                Przycieta[1] = Komenda[51];
                Przycieta[2] = Komenda[52];
                Przycieta[3] = Komenda[53];
                decimal Wartosc = Convert.ToDecimal(System.BitConverter.ToInt32(Przycieta, 0)) / 100;
                // A product with zero quantity gets no row, even if its value is not zero.
                if (Ilosc != 0)
                {
                    DaneOdczytane.Towary.AddTowaryRow(Towar2, Towar1, Ilosc, 0, Wartosc, 0, 0, 0,0,0);
                }
            }
            Towary.Clear();
            return true;
        }

        /// <summary>
        /// Sprawdza komunikację z kasą.
        /// </summary>
        public override bool Test()
        {
            // The info base 0x49 must return at least 120 bytes for the register to count as
            // answering.
            byte[] Odebrane = PobierzBaze(0x49);
            if (Odebrane.Length < 120) return false;
            // Thirteen bytes from offset 19, which are payload bytes 13–25, are decoded as UTF-8
            // into NumerUnikatowy.
            NumerUnikatowy = Encoding.UTF8.GetString(Odebrane, 19, 13);
            return true;
        }

        /// <summary>
        /// Zeruje wartości sprzedaży towarów.
        /// </summary>
        public override bool Wyzeruj()
        {
            if (PortRS == null) return false;
            if (!Test())
            {
                WyslijKomunikat(Napisy.Napis("Kasa nie odpowiada na próbę komunikacji"), 3);
                return false;
            }
            byte[] Komenda = new byte[0];
            byte[] Odebrane = new byte[0];
            Komenda = new byte[2];
            // The reply to 0xCB, 0x01 is not inspected; only the StatusKasy call that follows
            // decides the result.
            Komenda[0] = 0xCB;
            Komenda[1] = 0x01;
            if (!KomendaEmar(Komenda, true, ref Odebrane, false))
            {
                WyslijKomunikat(Napisy.Napis("Błąd kasowania wartości sprzedaży towarów"), 3);
                return false;
            }
            byte Powtorz = StatusKasy();
            // A busy status only delays the return by 500 ms, and the method still returns true.
            if (Powtorz == 0x01)
            {
                System.Threading.Thread.Sleep(500);
            }
            if (Powtorz == 0x02)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Usuwa bazę danych z kasy.
        /// </summary>
        public override bool Wyczysc()
        {
            if (PortRS == null) return false;
            if (!Test())
            {
                WyslijKomunikat(Napisy.Napis("Kasa nie odpowiada na próbę komunikacji"), 3);
                return false;
            }
            SortedList<int, byte[]> Towary = new SortedList<int, byte[]>();
            byte[] Przycieta = new byte[0];
            byte[] Komenda = new byte[0];
            byte[] Odebrane = new byte[0];
            byte Powtorz = 0x00;
            int Towar = 0;
            int RozmiarTowaru = 0;
            // The cashier base 0x4B comes in 256-byte records keyed by the single byte at offset
            // 7, the cashier number.
            Odebrane = PobierzBaze(0x4B);
            if (Odebrane.Length > 0)
            {
                //Towary w kasie - 256 bajtów
                RozmiarTowaru = 256;
                Towar = 0;
                while ((Towar + 1) * RozmiarTowaru <= Odebrane.Length)
                {
                    Przycieta = new byte[RozmiarTowaru];
                    for (int j = 0; j < RozmiarTowaru; j++) { Przycieta[j] = Odebrane[Towar * RozmiarTowaru + j]; }
                    Towary.Add((int)Odebrane[Towar * RozmiarTowaru + 7], Przycieta);
                    Towar++;
                }
            }
            foreach (byte[] RawData in Towary.Values)
            {
                //Usuwanie kelnera - 24 bajty
                Komenda = new byte[24];
                // The delete command 0x32 repeats the record's payload bytes 1–22 (record bytes
                // 7–28): the number followed by the 21-byte name, then a zero byte.
                Komenda[0] = 0x32;
                Komenda[23] = 0x00;
                for (int i = 1; i < 23; i++) { Komenda[i] = RawData[i + 6]; }
                // A failed delete is only reported and the run goes on. Only a StatusKasy result
                // of 2 stops it, and then the later phases are not run.
                if (!KomendaEmar(Komenda, true, ref Odebrane, false))
                {
                    WyslijKomunikat(Napisy.Napis("Błąd usuwania kasjera"), 3);
                }
                Powtorz = StatusKasy();
                if (Powtorz == 0x01)
                {
                    System.Threading.Thread.Sleep(500);
                }
                if (Powtorz == 0x02)
                {
                    return false;
                }
            }
            // Towary is cleared between phases so that keys from one base don't mix with the next.
            Towary.Clear();
            //Formy płatności
            Odebrane = PobierzBaze(0x46);
            if (Odebrane.Length > 0)
            {
                //Formy płatności - 36 bajtów
                RozmiarTowaru = 36;
                Towar = 0;
                while ((Towar + 1) * RozmiarTowaru <= Odebrane.Length)
                {
                    Przycieta = new byte[RozmiarTowaru];
                    for (int j = 0; j < RozmiarTowaru; j++) { Przycieta[j] = Odebrane[Towar * RozmiarTowaru + j]; }
                    Towary.Add((int)Odebrane[Towar * RozmiarTowaru + 7], Przycieta);
                    Towar++;
                }
            }
            foreach (byte[] RawData in Towary.Values)
            {
                //Usuwanie formy platnosci - 24 bajty
                Komenda = new byte[24];
                Komenda[0] = 0x33;
                Komenda[23] = 0x00;
                for (int i = 1; i < 23; i++) { Komenda[i] = RawData[i + 6]; }
                if (!KomendaEmar(Komenda, true, ref Odebrane, false))
                {
                    WyslijKomunikat(Napisy.Napis("Błąd usuwania formy płatności"), 3);
                }
                Powtorz = StatusKasy();
                if (Powtorz == 0x01)
                {
                    System.Threading.Thread.Sleep(500);
                }
                if (Powtorz == 0x02)
                {
                    return false;
                }
            }
            Towary.Clear();
            //Grupy towarowe
            Odebrane = PobierzBaze(0x47);
            if (Odebrane.Length > 0)
            {
                //Grupy towarowe - 35 bajtów
                RozmiarTowaru = 35;
                Towar = 0;
                while ((Towar + 1) * RozmiarTowaru <= Odebrane.Length)
                {
                    Przycieta = new byte[RozmiarTowaru];
                    for (int j = 0; j < RozmiarTowaru; j++) { Przycieta[j] = Odebrane[Towar * RozmiarTowaru + j]; }
                    Towary.Add((int)Odebrane[Towar * RozmiarTowaru + 7], Przycieta);
                    Towar++;
                }
            }
            foreach (byte[] RawData in Towary.Values)
            {
                //Usuwanie grupy - 24 bajty
                Komenda = new byte[24];
                Komenda[0] = 0x36;
                Komenda[23] = 0x00;
                for (int i = 1; i < 23; i++) { Komenda[i] = RawData[i + 6]; }
                if (!KomendaEmar(Komenda, true, ref Odebrane, false))
                {
                    WyslijKomunikat(Napisy.Napis("Błąd usuwania grupy towarowej"), 3);
                }
                Powtorz = StatusKasy();
                if (Powtorz == 0x01)
                {
                    System.Threading.Thread.Sleep(500);
                }
                if (Powtorz == 0x02)
                {
                    return false;
                }
            }
            Towary.Clear();
            //Teraz towary, bo w tej drukarce muszę kasować
            Odebrane = PobierzBaze(0x54);
            if (Odebrane.Length > 0)
            {
                //Towary - 90 bajtów
                RozmiarTowaru = 90;
                Towar = 0;
                while ((Towar + 1) * RozmiarTowaru <= Odebrane.Length)
                {
                    Przycieta = new byte[RozmiarTowaru];
                    for (int j = 0; j < RozmiarTowaru; j++) { Przycieta[j] = Odebrane[Towar * RozmiarTowaru + j]; }
                    Towary.Add((int)System.BitConverter.ToInt16(new byte[] { Odebrane[Towar * RozmiarTowaru + 7], Odebrane[Towar * RozmiarTowaru + 8] }, 0),Przycieta);
                    Towar++;
                }
            }
            foreach (byte[] RawData in Towary.Values)
            {
                //Usuwanie towaru - 46 bajtów
                Komenda = new byte[46];
                // The product delete 0x30 carries record bytes 7–50: the two-byte number and the
                // 42-byte name, followed by a zero byte.
                Komenda[0] = 0x30;
                Komenda[45] = 0x00;
                for (int i = 1; i < 45; i++) { Komenda[i] = RawData[i + 6]; }
                if (!KomendaEmar(Komenda, true, ref Odebrane, false))
                {
                    WyslijKomunikat(Napisy.Napis("Błąd usuwania towaru"), 3);
                }
                Powtorz = StatusKasy();
                if (Powtorz == 0x01)
                {
                    System.Threading.Thread.Sleep(500);
                }
                if (Powtorz == 0x02)
                {
                    return false;
                }
            }
            Towary.Clear();
            // true comes back once all four phases finish, even if some deletes failed on the way.
            return true;
        }

        /// <summary>
        /// Programuje towary, formy płatności i operatorów.
        /// </summary>
        public override bool Zaprogramuj()
        {
            if (PortRS ==null) return false;
            if (!Test())
            {
                WyslijKomunikat(Napisy.Napis("Kasa nie odpowiada na próbę komunikacji"),3);
                return false;
            }
            if (!PobierzDaneDoProgramowaniaKasy())
            {
                WyslijKomunikat(Napisy.Napis("Błąd pobierania danych z bazy SQL"), 3);
                return false;
            }
            SortedList<int, byte[]> Towary = new SortedList<int, byte[]>();
            byte[] Przycieta = new byte[0];
            byte[] Komenda = new byte[0];
            byte[] Odebrane = new byte[0];
            byte Powtorz = 0x00;
            bool Prog = true;
            int Towar = 0;
            int RozmiarTowaru = 0;
            // Same cashier download as in Wyczysc. Every record still left in Towary after the
            // programming loop is deleted from the register.
            Odebrane = PobierzBaze(0x4B);
            if (Odebrane.Length > 0)
            {
                //Towary w kasie - 256 bajtów
                RozmiarTowaru = 256;
                Towar = 0;
                while ((Towar + 1) * RozmiarTowaru <= Odebrane.Length)
                {
                    Przycieta = new byte[RozmiarTowaru];
                    for (int j = 0; j < RozmiarTowaru; j++) { Przycieta[j] = Odebrane[Towar * RozmiarTowaru + j]; }
                    Towary.Add((int)Odebrane[Towar * RozmiarTowaru + 7],Przycieta);
                    Towar++;
                }
            }
            byte StawkaVAT = 0;
            foreach (Aplikacja.DataSety.DaneDoKas.KelnerzyRow Kelner in DaneProgramowania.Kelnerzy)
            {
                //Programowanie kelnera
                if (Kelner.NumerKlucza <10)
                {
                    // Cashier command, 36 bytes: 0x4B, key number, 21-byte name, 4 PIN bytes,
                    // flags at 27–33 and two zero bytes. Cashiers with a key number of 10 or more
                    // are skipped with a message.
                    Komenda = new byte[36];
                    Komenda[0] = 0x4B;
                    Komenda[1] = (byte)Kelner.NumerKlucza;
                    Przycieta = Narzedzia.Kodowanie.WindowsEE(Kelner.Nazwisko);
                    // The encoded name is cut to 21 bytes, or padded with zeros when shorter.
                    for (int i = 0; i < 21; i++) { Komenda[i + 2] = i < Przycieta.Length ? Przycieta[i] : (byte)0x00; }
                    // Each PIN character becomes its ASCII digit (48 + value); a missing or
                    // non-digit character gives 0. PIN "12" yields 0x31, 0x32, 0x00, 0x00.
                    for (int i = 0; i < 4; i++)
                    {
                        StawkaVAT = 0;
                        if (Kelner.PIN.Length > i)
                        {
                            if (byte.TryParse(Kelner.PIN.Substring(i, 1), out StawkaVAT)) { StawkaVAT = (byte)(48 + StawkaVAT); }
                        }
                        Komenda[i + 23] = StawkaVAT;
                    }
                    // Kierownik fills bytes 27, 28 and 33, and Rabaty fills bytes 29 and 30.
                    Komenda[27] = (byte)(Kelner.Kierownik ? 0x01 : 0x00);
                    Komenda[28] = (byte)(Kelner.Kierownik ? 0x01 : 0x00);
                    Komenda[29] = (byte)(Kelner.Rabaty ? 0x01 : 0x00);
                    Komenda[30] = (byte)(Kelner.Rabaty ? 0x01 : 0x00);
                    Komenda[31] = (byte)(Kelner.StornoPoZamowieniu ? 0x01 : 0x00);
                    Komenda[32] = (byte)(Kelner.StronoPrzedZamowieniem ? 0x01 : 0x00);
                    Komenda[33] = (byte)(Kelner.Kierownik ? 0x01 : 0x00);
                    Komenda[34] = 0x00;
                    Komenda[35] = 0x00;
                    // Command bytes 1–26 are compared with record bytes 7–32, and flags 27–33 with
                    // record bytes 231–237, because the stored record keeps the flags further
                    // back. Bytes 34–35 are not compared. A cashier found on the register is
                    // removed from Towary whether or not it differs, so it is never deleted
                    // afterwards.
                    Prog = true;
                    //Sprawdzam czy taki kelner tam nie istnieje i czy się różni
                    if (Towary.TryGetValue(Kelner.NumerKlucza, out Przycieta))
                    {
                        Prog = false;
                        for (int i = 1; i < 27; i++) { if (Komenda[i] != Przycieta[i + 6]) { Prog = true; break; } }
                        if (!Prog) { for (int i = 0; i < 7; i++) { if (Komenda[i + 27] != Przycieta[i + 224 + 7]) { Prog = true; break; } } }
                        Towary.Remove(Kelner.NumerKlucza);
                    }
                    if (Prog)
                    {
                        Przycieta = new byte[0];
                        // A failed programming command ends the whole run at once, unlike a failed
                        // delete.
                        if (!KomendaEmar(Komenda, true, ref Przycieta, false))
                        {
                            WyslijKomunikat(Napisy.Napis("Błąd programowania kasjera") + " " + Kelner.Nazwisko, 3);
                            return false;
                        }
                        Powtorz = StatusKasy();
                        if (Powtorz == 0x01)
                        {
                            System.Threading.Thread.Sleep(500);
                        }
                        if (Powtorz == 0x02)
                        {
                            return false;
                        }
                    }
                }
                else { WyslijKomunikat(Napisy.Napis("Pominięto programowanie kasjera") + " " + Kelner.Nazwisko, 3); }
            }
            //Usuwanie keelnerów z kasy, których nie ma w bazie
            foreach (byte[] RawData in Towary.Values)
            {
                //Usuwanie kelnera - 24 bajty
                Komenda = new byte[24];
                Komenda[0] = 0x32;
                Komenda[23] = 0x00;
                for (int i = 1; i < 23; i++) { Komenda[i] = RawData[i + 6]; }
                if (!KomendaEmar(Komenda, true, ref Odebrane,false))
                {
                    WyslijKomunikat(Napisy.Napis("Błąd usuwania kasjera"), 3);
                }
                Powtorz = StatusKasy();
                if (Powtorz == 0x01) { System.Threading.Thread.Sleep(500); }
                if (Powtorz == 0x02)
                {
                    return false;
                }
            }
            Towary.Clear();
            //Formy płatności
            Odebrane = PobierzBaze(0x46);
            if (Odebrane.Length > 0)
            {
                //Formy płatności - 36 bajtów
                RozmiarTowaru = 36;
                Towar = 0;
                while ((Towar + 1) * RozmiarTowaru <= Odebrane.Length)
                {
                    Przycieta = new byte[RozmiarTowaru];
                    for (int j = 0; j < RozmiarTowaru; j++) { Przycieta[j] = Odebrane[Towar * RozmiarTowaru + j]; }
                    Towary.Add((int)Odebrane[Towar * RozmiarTowaru + 7], Przycieta);
                    Towar++;
                }
            }
            foreach (Aplikacja.DataSety.DaneDoKas.FormyPlatnosciRow Platnosc in DaneProgramowania.FormyPlatnosci)
            {
                //Programowanie formy płatności
                if (Platnosc.NumerNaKasie < 10)
                {
                    // Payment form command, 25 bytes: 0x46, number, 21-byte name, 0x05 and a zero
                    // byte. Forms numbered 10 or higher are skipped.
                    Komenda = new byte[25];
                    Komenda[0] = 0x46;
                    Komenda[1] = Platnosc.NumerNaKasie;
                    Przycieta = Narzedzia.Kodowanie.WindowsEE(Platnosc.Nazwa);
                    for (int i = 0; i < 21; i++) { Komenda[i + 2] = i < Przycieta.Length ? Przycieta[i] : (byte)0x00; }
                    Komenda[23] = 0x05; //Obsługa w walucie obcej
                    Komenda[24] = 0x00;
                    Prog = true;
                    //Sprawdzam czy taki towar tam nie istnieje i czy się różni
                    if (Towary.TryGetValue(Platnosc.NumerNaKasie, out Przycieta))
                    {
                        Prog = false;
                        // Only bytes 1–22, the number and name, are compared with record bytes
                        // 7–28. A form differing only in byte 23 is therefore not resent.
                        for (int i = 1; i < 23; i++) { if (Komenda[i] != Przycieta[i + 6]) { Prog = true; break; } }
                        Towary.Remove(Platnosc.NumerNaKasie);
                    }
                    if (Prog)
                    {
                        Przycieta = new byte[0];
                        if (!KomendaEmar(Komenda, true, ref Przycieta,false))
                        {
                            WyslijKomunikat(Napisy.Napis("Błąd programowania formy płatności") + " " + Platnosc.Nazwa, 3);
                            return false;
                        }
                        Powtorz = StatusKasy();
                        if (Powtorz == 0x01)
                        {
                            System.Threading.Thread.Sleep(500);
                        }
                        if (Powtorz == 0x02)
                        {
                            return false;
                        }
                    }
                }
                else { WyslijKomunikat(Napisy.Napis("Pominięto programowanie formy płatności") + " " + Platnosc.Nazwa, 3); }
            }
            foreach (byte[] RawData in Towary.Values)
            {
                //Usuwanie formy platnosci - 24 bajty
                Komenda = new byte[24];
                Komenda[0] = 0x33;
                Komenda[23] = 0x00;
                for (int i = 1; i < 23; i++) { Komenda[i] = RawData[i + 6]; }
                if (!KomendaEmar(Komenda, true, ref Odebrane,false))
                {
                    WyslijKomunikat(Napisy.Napis("Błąd usuwania formy płatności"), 3);
                }
                Powtorz = StatusKasy();
                if (Powtorz == 0x01) { System.Threading.Thread.Sleep(500); }
                if (Powtorz == 0x02) { return false; }
            }
            Towary.Clear();
            //Grupy towarowe
            Odebrane = PobierzBaze(0x47);
            if (Odebrane.Length > 0)
            {
                //Grupy towarowe - 35 bajtów
                RozmiarTowaru = 35;
                Towar = 0;
                while ((Towar + 1) * RozmiarTowaru <= Odebrane.Length)
                {
                    Przycieta = new byte[RozmiarTowaru];
                    for (int j = 0; j < RozmiarTowaru; j++) { Przycieta[j] = Odebrane[Towar * RozmiarTowaru + j]; }
                    Towary.Add((int)Odebrane[Towar * RozmiarTowaru + 7], Przycieta);
                    Towar++;
                }
            }
            foreach (Aplikacja.DataSety.DaneDoKas.GrupyRow Grupa in DaneProgramowania.Grupy)
            {
                //Programowanie grupy towarowej
                if (Grupa.Numer < 20)
                {
                    // Group command, 24 bytes: 0x47, number, 21-byte name and a zero byte. Groups
                    // are accepted up to number 19.
                    Komenda = new byte[24];
                    Komenda[0] = 0x47;
                    Komenda[1] = (byte)Grupa.Numer;
                    Przycieta = Narzedzia.Kodowanie.WindowsEE(Grupa.Nazwa);
                    for (int i = 0; i < 21; i++) { Komenda[i + 2] = i < Przycieta.Length ? Przycieta[i] : (byte)0x00; }
                    Komenda[23] = 0x00;
                    Prog = true;
                    //Sprawdzam czy taki towar tam nie istnieje i czy się różni
                    if (Towary.TryGetValue(Grupa.Numer, out Przycieta))
                    {
                        Prog = false;
                        // As with payment forms, only the number and name (bytes 1–22) decide
                        // whether the group is resent.
                        for (int i = 1; i < 23; i++) { if (Komenda[i] != Przycieta[i + 6]) { Prog = true; break; } }
                        Towary.Remove(Grupa.Numer);
                    }
                    if (Prog)
                    {
                        Przycieta = new byte[0];
                        if (!KomendaEmar(Komenda, true, ref Przycieta, false))
                        {
                            WyslijKomunikat(Napisy.Napis("Błąd programowania grupy towarowej") + " " + Grupa.Nazwa, 3);
                            return false;
                        }
                        Powtorz = StatusKasy();
                        if (Powtorz == 0x01) { System.Threading.Thread.Sleep(500); }
                        if (Powtorz == 0x02) { return false; }
                    }
                }
                else { WyslijKomunikat(Napisy.Napis("Pominięto programowanie grupy towarowej") + " " + Grupa.Nazwa, 3); }
            }
            foreach (byte[] RawData in Towary.Values)
            {
                //Usuwanie grupy - 24 bajty
                Komenda = new byte[24];
                Komenda[0] = 0x36;
                Komenda[23] = 0x00;
                for (int i = 1; i < 23; i++) { Komenda[i] = RawData[i + 6]; }
                if (!KomendaEmar(Komenda, true, ref Odebrane,false))
                {
                    WyslijKomunikat(Napisy.Napis("Błąd usuwania grupy towarowej"), 3);
                }
                Powtorz = StatusKasy();
                if (Powtorz == 0x01)
                {
                    System.Threading.Thread.Sleep(500);
                }
                if (Powtorz == 0x02)
                {
                    return false;
                }
            }
            Towary.Clear();
            //Teraz towary, bo w tej drukarce muszę kasować
            Odebrane = PobierzBaze(0x54);
            if (Odebrane.Length > 0)
            {
                //Towary - 90 bajtów
                RozmiarTowaru = 90;
                Towar = 0;
                while ((Towar + 1) * RozmiarTowaru <= Odebrane.Length)
                {
                    Przycieta = new byte[RozmiarTowaru];
                    for (int j = 0; j < RozmiarTowaru; j++) { Przycieta[j] = Odebrane[Towar * RozmiarTowaru + j]; }
                    Towary.Add((int)System.BitConverter.ToInt16(new byte[] { Odebrane[Towar * RozmiarTowaru + 7], Odebrane[Towar * RozmiarTowaru + 8] }, 0), Przycieta);
                    Towar++;
                }
            }
            foreach (Aplikacja.DataSety.DaneDoKas.TowaryRow Produkt in DaneProgramowania.Towary)
            {
                //Programowanie towaru
                if (Produkt.Numer < 2000 && Produkt.CenaSprzedazy > 0)
                {
                    // Product command, 70 bytes: 0x54, Int16 number, 42-byte name, VAT code,
                    // price, 13-byte barcode, group, two flags and four zero bytes. Products
                    // numbered 2000 or more, or with a price of zero or less, are skipped with a
                    // message.
                    Komenda = new byte[70];
                    Komenda[0] = (byte)(0x54);
                    Przycieta = System.BitConverter.GetBytes(Convert.ToInt16(Produkt.Numer));
                    Komenda[1] = Przycieta[0];
                    Komenda[2] = Przycieta[1];
                    Przycieta = Narzedzia.Kodowanie.WindowsEE(Produkt.Nazwa);
                    for (int i = 0; i < 42; i++) { Komenda[i + 3] = i < Przycieta.Length ? Przycieta[i] : (byte)0x00; }
                    Komenda[45] = OdczytajStawkeVAT(Produkt.StawkaVAT);
                    // The price goes out in hundredths as a 32-bit integer, so 19.99 becomes 1999.
                    // Convert.ToInt32 rounds a leftover fraction to the nearest whole number, ties
                    // to even, so 0.125 gives 12.
                    Przycieta = System.BitConverter.GetBytes(Convert.ToInt32(Produkt.CenaSprzedazy * 100));
                    Komenda[46] = Przycieta[0];
                    Komenda[47] = Przycieta[1];
                    Komenda[48] = Przycieta[2];
                    Komenda[49] = Przycieta[3];
                    Przycieta = Narzedzia.Kodowanie.WindowsEE(Produkt.KodPaskowy);
                    for (int i = 0; i < 13; i++) { Komenda[i + 50] = i < Przycieta.Length ? Przycieta[i] : (byte)0x00; }
                    // The group number is cut to one byte by the cast.
                    Komenda[63] = (byte)Produkt.NumerGrupy;
                    Komenda[64] = (byte)(Produkt.CzyOpakowanie ? 0x01 : 0x00);
                    // Byte 65 is inverted: it is 1 when CzyZmianaCeny is false and 0 when it is
                    // true.
                    Komenda[65] = (byte)(Produkt.CzyZmianaCeny ? 0x00 : 0x01);
                    Komenda[66] = 0x00;
                    Komenda[67] = 0x00;
                    Komenda[68] = 0x00;
                    Komenda[69] = 0x00;
                    Prog = true;
                    //Sprawdzam czy taki towar tam nie istnieje i czy się różni
                    if (Towary.TryGetValue(Produkt.Numer, out Przycieta))
                    {
                        Prog = false;
                        // Bytes 1–49 (number, name, VAT code and price) are compared with record
                        // bytes 7–55. The group at command byte 63 is compared with record byte
                        // 77, and the barcode at 50–62 with record bytes 64–76, 14 positions
                        // later. Bytes 64–69 are not compared.
                        for (int i = 1; i < 50; i++) { if (Komenda[i] != Przycieta[i + 6]) { Prog = true; break; } }
                        if (Komenda[63] != Przycieta[77]) { Prog = true; }
                        for (int i = 0; i < 13; i++)
                        {
                            // An empty barcode from the database matches a stored barcode that
                            // starts with 0x30, so the comparison stops there without forcing a
                            // resend.
                            if (Komenda[50] == 0 && Przycieta[64] == 0x30) { break; }
                            if (Komenda[i + 50] != Przycieta[i + 57 + 7]) { Prog = true; break; }
                        }
                        Towary.Remove(Produkt.Numer);
                    }
                    if (Prog)
                    {
                        Przycieta = new byte[0];
                        if (!KomendaEmar(Komenda, true, ref Przycieta, false))
                        {
                            WyslijKomunikat(Napisy.Napis("Błąd programowania towaru") + " " + Produkt.Nazwa, 3);
                            return false;
                        }
                        Powtorz = StatusKasy();
                        if (Powtorz == 0x01)
                        {
                            System.Threading.Thread.Sleep(500);
                        }
                        if (Powtorz == 0x02)
                        {
                            return false;
                        }
                    }
                }
                else { WyslijKomunikat(Napisy.Napis("Pominięto programowanie towaru") + " " + Produkt.Nazwa, 3); }
            }
            //Usuwanie towarów
            foreach (byte[] RawData in Towary.Values)
            {
                //Usuwanie towaru - 46 bajtów
                Komenda = new byte[46];
                Komenda[0] = 0x30;
                Komenda[45] = 0x00;
                for (int i = 1; i < 45; i++) { Komenda[i] = RawData[i + 6]; }
                // Products left in Towary are exactly those on the register that no database row
                // matched, and each is deleted here.
                if (!KomendaEmar(Komenda, true, ref Odebrane, false))
                {
                    WyslijKomunikat(Napisy.Napis("Błąd usuwania towaru"), 3);
                }
                Powtorz = StatusKasy();
                if (Powtorz == 0x01) { System.Threading.Thread.Sleep(500); }
                if (Powtorz == 0x02) { return false; }
            }
            Towary.Clear();
            return true;
        }

        private byte OdczytajStawkeVAT(int StawkaVAT)
        {
            // The letter from KodStawkiVAT is turned into its ASCII code for byte 45 of the
            // product command. "B" to "G" give 0x42–0x47, and any other result, "A" included,
            // gives 0x41.
            string KodVAT = KodStawkiVAT(StawkaVAT);
            if (KodVAT == "B") { return 0x42; }
            if (KodVAT == "C") { return 0x43; }
            if (KodVAT == "D") { return 0x44; }
            if (KodVAT == "E") { return 0x45; }
            if (KodVAT == "F") { return 0x46; }
            if (KodVAT == "G") { return 0x47; }
            return 0x41;
        }
    }
}
