/*
 * Turns command-line arguments into one call to a native card-reader library that writes or reads
 * a door-lock card, then reports the outcome in a temporary file. Main reads the first argument as
 * a number and packs it into the three-byte system ID that every native call receives. It reads
 * the second argument as the card type and picks one switch branch, which converts the remaining
 * arguments into bytes, mostly BCD through Int2BCD, Data2BDC and Czas2BCD. The native return code
 * and, for the read branch, the card bytes are then written to ZALVETO.ODP in the temp folder. Bad
 * or missing arguments end the process before that file is written.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Text;

namespace ZalveTo
{
    /// <summary>
    /// Holds all native declarations and helpers as private static members, so Main is the only way
    /// in to them.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Fills ucCardInfo with the card contents; the caller must supply the buffer, and Main
        /// gives it 24 bytes. Like every import here, the short result is the status code that Main
        /// writes to the response file.
        /// </summary>
        [DllImport("HTESReader.dll", CallingConvention = CallingConvention.Winapi)]
        unsafe private static extern short u_E555_New_ReadCard([In, Out] byte[] ucSysID, [Out] byte[] ucCardInfo);

        #region WriteGuestCard Parameters

        /// <summary>
        /// Eight single-byte fields laid out with no padding (Pack = 1, Size = 8), so the native
        /// side sees four floor/room pairs in declaration order; the field order must not change.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 8)]
        unsafe private struct MOREDOOR
        {
            public byte ucFloorID1;
            public byte ucRoomID1;
            public byte ucFloorID2;
            public byte ucRoomID2;
            public byte ucFloorID3;
            public byte ucRoomID3;
            public byte ucFloorID4;
            public byte ucRoomID4;
        }

        /// <summary>
        /// OtherDoor is a raw pointer to a MOREDOOR, so callers need an unsafe context;
        /// ucCheckOutTime is the five BCD bytes from Data2BDC.
        /// </summary>
        [DllImport("HTESReader.dll", CallingConvention = CallingConvention.Winapi)]
        unsafe private static extern short u_E555_New_WriteGuestCard(
            [In]byte[] ucSysID,
            byte ucBuildingID,
            byte ucFloorID,
            byte ucRoomID,
            [In]byte[] ucCheckOutTime,
            MOREDOOR* OtherDoor,
            byte ucKeyType);
        #endregion

        #region WriteInitCard Parameters
        [DllImport("HTESReader.dll", CallingConvention = CallingConvention.Winapi)]
        unsafe private static extern short u_E555_New_WriteInitCard(
            [In]byte[] ucSysID);
        #endregion

        #region WriteClkCard Parameters
        /// <summary>
        /// ucTime receives the same five-byte BCD date and time layout as the guest card checkout
        /// time.
        /// </summary>
        [DllImport("HTESReader.dll", CallingConvention = CallingConvention.Winapi)]
        unsafe private static extern short u_E555_New_WriteClkCard(
            [In]byte[] ucSysID,
            [In]byte[] ucTime);
        #endregion

        #region WriteAddrCard Parameters
        [DllImport("HTESReader.dll", CallingConvention = CallingConvention.Winapi)]
        unsafe private static extern short u_E555_New_WriteAddrCard(
            [In]byte[] ucSysID,
            byte ucBuildingID,
            byte ucFloorID,
            byte ucRoomID);
        #endregion

        #region WriteFlrCard Parameters
        /// <summary>
        /// Arguments are matched by position only, so the order of the values passed from Main
        /// decides what each native parameter receives; the date arrays are three BCD bytes and the
        /// time arrays two.
        /// </summary>
        [DllImport("HTESReader.dll", CallingConvention = CallingConvention.Winapi)]
        unsafe private static extern short u_E555_New_WriteFlrCard(
            [In]byte[] ucSysID,
            byte ucBuildingID,
            byte ucCardID,
            byte ucFlrFrom,
            byte ucFlrTo,
            [In]byte[] ucDateFrom,
            [In]byte[] ucDateTo,
            [In]byte[] ucTimeFrom,
            [In]byte[] ucTimeTo,
            byte ucFlag,
            byte ucRoomFrom,
            byte ucRoomTo);
        #endregion

        #region WriteEmgCard Parameters
        /// <summary>
        /// The emergency, semi-gate, cancel-gate and gate writers share this shape: the system ID
        /// plus one byte taken from the third argument.
        /// </summary>
        [DllImport("HTESReader.dll", CallingConvention = CallingConvention.Winapi)]
        unsafe private static extern short u_E555_New_WriteEmgCard(
            [In]byte[] ucSysID,
            byte ucCardID);
        #endregion

        #region WriteSemiGateCard Parameters
        [DllImport("HTESReader.dll", CallingConvention = CallingConvention.Winapi)]
        unsafe private static extern short u_E555_New_WriteSemiGateCard(
            [In]byte[] ucSysID,
            byte ucCardID);
        #endregion

        #region WriteCancelGateCard Parameters
        [DllImport("HTESReader.dll", CallingConvention = CallingConvention.Winapi)]
        unsafe private static extern short u_E555_New_WriteCancelGateCard(
            [In]byte[] ucSysID,
            byte ucCardID);
        #endregion

        #region WriteGateCard Parameters
        [DllImport("HTESReader.dll", CallingConvention = CallingConvention.Winapi)]
        unsafe private static extern short u_E555_New_WriteGateCard(
            [In]byte[] ucSysID,
            byte ucCardID);
        #endregion

        /// <summary>
        /// Splits an "HH:mm" string on ':' and returns hour and minute as two BCD bytes, e.g.
        /// "08:30" gives 0x08 and 0x30. Text without ':' throws IndexOutOfRangeException, and
        /// non-numeric or out-of-range parts throw from Convert.ToByte; nothing catches these.
        /// </summary>
        [STAThread]
        private static byte[] Czas2BCD(string Czas)
        {
            string[] hm = Czas.Split(':');
            byte[] d = new byte[2];

            d[0] = Int2BCD(Convert.ToByte(hm[0]));
            d[1] = Int2BCD(Convert.ToByte(hm[1]));

            return d;
        }

        /// <summary>
        /// Packs a date into Dlugosc BCD bytes: year within the century, month and day, plus hour
        /// and minute when Dlugosc is 5. Only 3 and 5 are passed; any other length below 5 throws
        /// when indexing. The year byte is valid BCD only when Year - 2000 is between 0 and 99.
        /// </summary>
        private static byte[] Data2BDC(DateTime Data, byte Dlugosc)
        {
            byte[] d = new byte[Dlugosc];

            d[0] = Int2BCD(Data.Year - 2000);
            d[1] = Int2BCD(Data.Month);
            d[2] = Int2BCD(Data.Day);

            // The three-byte form stops here; the array is exactly that long, so going on to d[3]
            // would throw.
            if (Dlugosc == 3) return d;

            d[3] = Int2BCD(Data.Hour);
            d[4] = Int2BCD(Data.Minute);

            return d;
        }

        /// <summary>
        /// Encodes a number from 0 to 99 as packed BCD, with the tens digit in the high nibble and
        /// the units in the low nibble. For 59: 9 + (50 / 10) * 16 = 9 + 80 = 89, which is 0x59.
        /// Values outside 0 to 99 do not give valid BCD, and the cast keeps only the low byte.
        /// </summary>
        private static byte Int2BCD(int i)
        {
            return (byte)(i % 10 + ((i - i % 10) / 10) * 16);
        }

        /// <summary>
        /// Parametry[0] is the numeric system ID and Parametry[1] the card type; each branch reads
        /// further arguments at fixed positions, so a short argument list throws
        /// IndexOutOfRangeException before any response is written.
        /// </summary>
        static unsafe void Main(string[] Parametry)
        {
            // Jeżeli parametrów jest mniej niż 2, to kończymy działanie programu.
            if (Parametry.Length < 2) return;

            // These must run before any window is created; SetCompatibleTextRenderingDefault
            // throws if a window already exists.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Parametr 1 zawiera rodzaj zapisywanej karty.
            // Dopuszczalne wartości to:
            // 1 - Karta Gościa
            // 2 - Karta Kasownika
            // 3 - Karta Czasu
            // 4 - Karta Adresu
            // 5 - Karta Uprawnień fl/rm
            // 6 - Karta Emergency
            // 10 - Karty Gate
            // 11 - Karta SemiGate
            // 12 - Karta CancelGate
            // 13 - Odczyt karty

            int RodzajKarty = 0;

            // NumerAplikacji is the source of ID_Karty; Wynik holds the native status code.
            int NumerAplikacji = 0;
            short Wynik = 0;

            byte NrBudynku = 0;
            byte NrPietra = 0;
            byte NrPietraOd = 0;
            byte NrPietraDo = 0;

            byte NrPokoju = 0;

            // These defaults are replaced by the helper results in the branches that use them;
            // their sizes match what Data2BDC and Czas2BCD return.
            byte[] DataWymeldowania = new byte[5];
            byte[] DataOd = new byte[3];
            byte[] DataDo = new byte[3];
            byte[] CzasOd = new byte[2];
            byte[] CzasDo = new byte[2];

            byte[] ID_Karty = new byte[3];

            // Stays empty except in the read branch, which replaces it with a 24-byte buffer.
            byte[] OdczytanyBlok = new byte[] { };

            DateTime Data;
            MOREDOOR MD = new MOREDOOR();

            #region Zmienne pobrane z muli parametrów uruchamiania programu
            byte KeyType = 0;
            byte NrObszaru = 0;
            #endregion

            // A non-numeric first argument ends the program without a response file, and so does a
            // negative value below.
            if (!int.TryParse(Parametry[0], out NumerAplikacji))
            {
                return;
            }

            if (NumerAplikacji < 0) return;

            // Writes the ID as hex text padded to six digits, then cuts it into three bytes, high
            // byte first. For 1000, "3E8" becomes "0003E8", giving 0x00, 0x03, 0xE8. Values up to
            // 0xFFFFFF fill exactly three bytes.
            string tstr = NumerAplikacji.ToString("X").Trim().PadLeft(6, '0');

            ID_Karty[0] = System.Convert.ToByte(tstr.Substring(0, 2), 16);
            ID_Karty[1] = System.Convert.ToByte(tstr.Substring(2, 2), 16);
            ID_Karty[2] = System.Convert.ToByte(tstr.Substring(4, 2), 16);

            // Reset so the text after '|' in the response stays empty for every branch except the
            // card read.
            tstr = "";

            // A numeric type with no matching case falls to default and also leaves no response
            // file.
            if (!int.TryParse(Parametry[1], out RodzajKarty))
            {
                return;
            }

            switch (RodzajKarty)
            {
                case 1: // Zapis Karty Gościa
                    // Parametry przekazywane do procedury
                    // 0 - 1 - ID aplikacji
                    // 1 - 1 - Rodzaj karty (RodzajKarty)
                    // 2 - 1 - Numer budynku
                    // 3 - 1 - Numer piętra
                    // 4 - 1 - Numer pokoju
                    // 5 - 1 - Data (yyyy-mm-dd)
                    // 6 - 1 - Czas
                    // 7 - 1 - Numer piętra 1
                    // 8 - 1 - Numer pokoju 1
                    // 9 - 1 - Numer piętra 2
                    //10 - 1 - Numer pokoju 2
                    //11 - 1 - Numer piętra 3
                    //12 - 1 - Numer pokoju 3
                    //13 - 1 - Numer piętra 4
                    //14 - 1 - Numer pokoju 4
                    //15 - 1 - KeyType    

                    NrBudynku = System.Convert.ToByte(Parametry[2]);
                    NrPietra = System.Convert.ToByte(Parametry[3]);
                    NrPokoju = System.Convert.ToByte(Parametry[4]);

                    // The date and time arguments are joined with a space and parsed by
                    // Convert.ToDateTime under the current culture, so their format must suit that
                    // culture.
                    Data = System.Convert.ToDateTime(Parametry[5] + " " + Parametry[6]);
                    // Five bytes: yy, mm, dd, hh, mi in BCD.
                    DataWymeldowania = Data2BDC(Data, 5);

                    // Up to four extra doors; each floor/room argument pair fills one slot of MD,
                    // in order.
                    MD.ucFloorID1 = System.Convert.ToByte(Parametry[7]);
                    MD.ucRoomID1 = System.Convert.ToByte(Parametry[8]);
                    MD.ucFloorID2 = System.Convert.ToByte(Parametry[9]);
                    MD.ucRoomID2 = System.Convert.ToByte(Parametry[10]);
                    MD.ucFloorID3 = System.Convert.ToByte(Parametry[11]);
                    MD.ucRoomID3 = System.Convert.ToByte(Parametry[12]);
                    MD.ucFloorID4 = System.Convert.ToByte(Parametry[13]);
                    MD.ucRoomID4 = System.Convert.ToByte(Parametry[14]);
                    KeyType = System.Convert.ToByte(Parametry[15]);

                    // &MD takes the address of a local struct directly, which an unsafe context
                    // allows without a fixed statement.
                    Wynik = u_E555_New_WriteGuestCard(ID_Karty, NrBudynku, NrPietra, NrPokoju, DataWymeldowania, &MD, KeyType);

                    break;

                case 2: // Zapis Karty Kasownika

                    // Parametry przekazywane do procedury
                    // 0 - ID aplikacji
                    // 1 - Rodzaj karty (RodzajKarty)

                    Wynik = u_E555_New_WriteInitCard(ID_Karty);
                    break;

                case 3: // Zapis Karty Czasu

                    // Parametry przekazywane do procedury
                    // 0 - ID aplikacji
                    // 1 - Rodzaj karty (RodzajKarty)
                    // 2 - Data (yyyy-mm-dd)
                    // 3 - Czas

                    Data = System.Convert.ToDateTime(Parametry[2] + " " + Parametry[3]);
                    // The clock card gets the same five-byte layout as the guest checkout time.
                    DataWymeldowania = Data2BDC(Data, 5);

                    Wynik = u_E555_New_WriteClkCard(ID_Karty, DataWymeldowania);
                    break;

                case 4: // Zapis Karty Adresu

                    // Parametry przekazywane do procedury
                    // 0 - ID aplikacji
                    // 1 - Rodzaj karty (RodzajKarty)
                    // 2 - Numer budynku
                    // 3 - Numer piętra
                    // 4 - Numer pokoju

                    NrBudynku = System.Convert.ToByte(Parametry[2]);
                    NrPietra = System.Convert.ToByte(Parametry[3]);
                    NrPokoju = System.Convert.ToByte(Parametry[4]);

                    Wynik = u_E555_New_WriteAddrCard(ID_Karty, NrBudynku, NrPietra, NrPokoju);
                    break;

                case 5: // Zapis Karty Uprawnień

                    // Parametry przekazywane do procedury
                    // 0  - ID aplikacji
                    // 1  - Rodzaj karty (RodzajKarty)
                    // 2  - Numer budynku
                    // 3  - Numer piętra od (NrPietraOd)
                    // 4  - Numer pokoju (NrPokoju)
                    // 5  - Numer piętra do (NrPietraDo)
                    // 6  - Data od (yyyy-mm-dd)
                    // 7  - Data do (yyyy-mm-dd)
                    // 8  - Czas od (24h)
                    // 9  - Czas do (24h)

                    NrBudynku = System.Convert.ToByte(Parametry[2]);
                    NrPietraOd = System.Convert.ToByte(Parametry[3]);
                    NrPokoju = System.Convert.ToByte(Parametry[4]);
                    NrPietraDo = System.Convert.ToByte(Parametry[5]);

                    // Only the date part is kept, because Data2BDC with length 3 drops the hour
                    // and minute.
                    Data = System.Convert.ToDateTime(Parametry[6]);
                    DataOd = Data2BDC(Data, 3);
                    Data = System.Convert.ToDateTime(Parametry[7]);
                    DataDo = Data2BDC(Data, 3);

                    // Times are expected as "HH:mm" text; see Czas2BCD.
                    CzasOd = Czas2BCD(Parametry[8]);
                    CzasDo = Czas2BCD(Parametry[9]);

                    // The last three native arguments, ucFlag, ucRoomFrom and ucRoomTo, are always
                    // passed as 0 here.
                    Wynik = u_E555_New_WriteFlrCard(ID_Karty, NrBudynku, NrPietraOd, NrPokoju, NrPietraDo, DataOd, DataDo, CzasOd, CzasDo, 0, 0, 0);
                    break;

                case 6: // Zapis Karty Emergency

                    // Parametry przekazywane do procedury
                    // 0 - ID aplikacji
                    // 1 - Rodzaj karty (RodzajKarty)
                    // 2 - Id Karty (NrObszaru)

                    NrObszaru = System.Convert.ToByte(Parametry[2]);

                    Wynik = u_E555_New_WriteEmgCard(ID_Karty, NrObszaru);
                    break;

                case 11: // Zapis Karty SemiGate

                    // Parametry przekazywane do procedury
                    // 0 - ID aplikacji
                    // 1 - Rodzaj karty (RodzajKarty)
                    // 2 - Id Karty (NrObszaru)

                    NrObszaru = System.Convert.ToByte(Parametry[2]);

                    Wynik = u_E555_New_WriteSemiGateCard(ID_Karty, NrObszaru);
                    break;

                case 12: // Zapis Karty CancelGate

                    // Parametry przekazywane do procedury
                    // 0 - ID aplikacji
                    // 1 - Rodzaj karty (RodzajKarty)
                    // 2 - Id Karty (NrObszaru)

                    NrObszaru = System.Convert.ToByte(Parametry[2]);

                    Wynik = u_E555_New_WriteCancelGateCard(ID_Karty, NrObszaru);
                    break;

                case 10: // Zapis Karty Multi Gate

                    // Parametry przekazywane do procedury
                    // 0 - ID aplikacji
                    // 1 - Rodzaj karty (RodzajKarty)
                    // 2 - Id Karty (NrObszaru)

                    NrObszaru = System.Convert.ToByte(Parametry[2]);

                    Wynik = u_E555_New_WriteGateCard(ID_Karty, NrObszaru);
                    break;

                case 13: // Odczyt Karty Podpatrunkowej

                    // Parametry przekazywane do procedury
                    // 0 - ID aplikacji
                    // 1 - Rodzaj karty (RodzajKarty)

                    OdczytanyBlok = new byte[24];

                    // The status code is kept whatever it is, and the buffer is formatted
                    // regardless, so in this branch the response always carries 24 numbers.
                    Wynik = u_E555_New_ReadCard(ID_Karty, OdczytanyBlok);

                    tstr = "";

                    // Writes each byte as a decimal number followed by a comma, including after
                    // the last, so bytes 1, 2, 255 give "1,2,255,".
                    for (int i = 0; i < OdczytanyBlok.Length; i++)
                    {
                        tstr += OdczytanyBlok[i].ToString().Trim() + ",";
                    }

                    break;

                // Exits without writing a response file.
                default:
                    return;
            }

            try
            {
                // FileMode.Create truncates any existing file, so each run replaces the previous
                // response.
                BinaryWriter odpowiedz = new BinaryWriter(new FileStream(Path.GetTempPath() + "\\ZALVETO.ODP", FileMode.Create), Encoding.UTF8);

                // Codes above 999 are written as their number; any code of 999 or less, negatives
                // included, is written as "0".
                string sWynik = Wynik > 999 ? Wynik.ToString().Trim() : "0";

                // BinaryWriter.Write(string) puts a 7-bit encoded length prefix before the UTF-8
                // text, so a reader must skip or decode that prefix before it reads "code|data".
                odpowiedz.Write(sWynik + "|" + tstr);
                odpowiedz.Close();
            }
            catch (Exception ex) { }

            return;

        } // Main

    } // class Program
} // Namespace ZalveTo
