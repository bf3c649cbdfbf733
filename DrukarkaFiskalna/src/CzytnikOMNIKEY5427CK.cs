/*
 * Reads the identifier of a contactless card through the Windows PC/SC API and returns it as an
 * uppercase hex string. OdczytajCzytnik opens a system-scope context and lists every reader. It
 * then connects in shared mode to each reader in turn and, on the first one where the connect
 * succeeds, sends one command and formats the reply. Card and context handles are released in
 * finally blocks, so the context is freed even when a step throws. UstawPortRS only stores a
 * device address, and _CzyUzywamyPortuRS reports that no serial port is used.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;

namespace DrukarkaFiskalna
{
    public class CzytnikOMNIKEY5427CK : CzytnikRSAbstrakcyjny
    {
        /// <summary>
        /// Mirrors the native SCARD_IO_REQUEST header: two 32-bit fields, 8 bytes in all, which is
        /// why cbPciLength is set to 8 before transmitting.
        /// </summary>
        public struct SCARD_IO_REQUEST
        {
            public int dwProtocol;
            public int cbPciLength;
        }
        // ta funkcja tworzy kontekst  
        [DllImport("WinScard.dll")]
        private static extern int SCardEstablishContext(uint dwScope, IntPtr notUsed1, IntPtr notUsed2, out IntPtr phContext);

        // ta funkcja zamyka kontekst  
        [DllImport("WinScard.dll")]
        private static extern int SCardReleaseContext(IntPtr phContext);

        // ta funkcja nawiazuje polaczenie z urzadzeniem w Windows  
        [DllImport("WinScard.dll")]
        private static extern int SCardConnect(IntPtr hContext, string cReaderName, uint dwShareMode, uint dwPrefProtocol, ref IntPtr phCard, ref IntPtr ActiveProtocol);

        // ta zakanczy polaczenie  
        [DllImport("WinScard.dll")]
        private static extern int SCardDisconnect(IntPtr hCard, int Disposition);

        // ta zwraca liste czytnikow  
        [DllImport("WinScard.dll", EntryPoint = "SCardListReadersA", CharSet = CharSet.Ansi)]
        private static extern int SCardListReaders(IntPtr hContext, byte[] mszGroups, byte[] mszReaders, ref uint pcchReaders);

        // ta przesyla dane do czytnika i odbiera odpowiedz  
        [DllImport("winscard.dll")]
        public static extern int SCardTransmit(Int32 hCard, ref SCARD_IO_REQUEST pioSendRequest, ref Byte SendBuff, Int32 SendBuffLen, ref SCARD_IO_REQUEST pioRecvRequest, ref Byte RecvBuff, ref Int32 RecvBuffLen);
        /// <summary>
        /// Overload that takes the card handle as IntPtr, matching the handle type SCardConnect
        /// returns; OdczytajCzytnik calls this one.
        /// </summary>
        [DllImport("winscard.dll")]
        private static extern int SCardTransmit(IntPtr hCard, ref SCARD_IO_REQUEST pioSendRequest, ref Byte SendBuff, Int32 SendBuffLen, ref SCARD_IO_REQUEST pioRecvRequest, ref Byte RecvBuff, ref Int32 RecvBuffLen);
        public override string NazwaCzytnika()
        {
            return "Omnikey 5427 CK";
        }
        /// <summary>
        /// Trims the description and keeps it as AdresUrzadzenia, falling back to the fixed default
        /// when nothing remains; input is never rejected and the result is always true.
        /// </summary>
        public override bool UstawPortRS(string OpisPortu)
        {
            OpisPortu = OpisPortu.Trim();
            if (OpisPortu.Length > 0)
                AdresUrzadzenia = OpisPortu;
            else
                AdresUrzadzenia = "0006 0001";
            return true;
        }
        Narzedzia.UruchomienieProgramuZewnetrznego Uruchomienie = new Narzedzia.UruchomienieProgramuZewnetrznego();
        string AdresUrzadzenia = string.Empty;
        /// <summary>
        /// Runs OdczytInterfaceHID.exe from the Urzadzenia folder under the current working
        /// directory, passing the trimmed parameters together with 15 and false to
        /// Uruchomienie.Wykonaj, and returns what Wykonaj returns.
        /// </summary>
        protected bool UruchomDriver(string ParametryProgramu)
        {
            Uruchomienie.NazwaProgramu = "OdczytInterfaceHID.exe";
            Uruchomienie.Katalog = Environment.CurrentDirectory + @"\Urzadzenia";
            return Uruchomienie.Wykonaj(ParametryProgramu.Trim(), 15, false);
        }
        public override bool _CzyUzywamyPortuRS
        {
            get
            {
                return false;
            }
        }

        public override string OdczytajCzytnik()
        {
            string StrWynik = string.Empty;
            IntPtr hContext = IntPtr.Zero;
            try
            {
                List<string> lstNazwyCzytnikow = new List<string>();
                uint pcchReaders = 0;
                int ChPozKoniec = -1;
                char chKoniec = '\0';

                // Scope 2 is the system scope. The first SCardListReaders call, with a null
                // buffer, only reports the needed length in pcchReaders; the second fills bigBuf
                // of that size.
                SCardEstablishContext(2, IntPtr.Zero, IntPtr.Zero, out hContext);
                SCardListReaders(hContext, null, null, ref pcchReaders);

                byte[] bigBuf = new byte[pcchReaders];
                SCardListReaders(hContext, null, bigBuf, ref pcchReaders);
                ASCIIEncoding LiteraNieistniejaca = new ASCIIEncoding();
                string CiagCzytnikow = LiteraNieistniejaca.GetString(bigBuf);
                int lenDoOdciecia = (int)pcchReaders;

                // The reader list is a multi-string: names separated by '\0' and ended by an extra
                // '\0'. Example: "A\0B\0\0" with length 5 yields "A", leaving 3 and "B\0\0", then
                // "B", leaving 1 and "\0", where the loop stops on the leading '\0'.
                if (lenDoOdciecia > 0)
                {
                    while (CiagCzytnikow[0] != chKoniec)
                    {
                        ChPozKoniec = CiagCzytnikow.IndexOf(chKoniec);
                        string strPojedynczyCzytnik = CiagCzytnikow.Substring(0, ChPozKoniec);
                        lstNazwyCzytnikow.Add(strPojedynczyCzytnik);
                        lenDoOdciecia -= strPojedynczyCzytnik.Length + 1;
                        CiagCzytnikow = CiagCzytnikow.Substring(ChPozKoniec + 1, lenDoOdciecia);
                    }
                }

                IntPtr hCard = IntPtr.Zero;
                IntPtr activeProtocol = IntPtr.Zero;
                int ret = 0;

                // PC/SC GET DATA command (class FF, instruction CA) asking the reader for the card
                // identifier. The 10-byte buffer holds the identifier plus the two status bytes,
                // and SCardTransmit rewrites BuffLen to the number of bytes actually received.
                Byte[] SendData = new Byte[] { 0xFF, 0xCA, 0x00, 0x00, 0x00 };
                Byte[] Buff = new Byte[10];
                int BuffLen = Buff.Length;

                SCARD_IO_REQUEST spciIoRequest = new SCARD_IO_REQUEST();
                foreach (string nazwaCzytnika in lstNazwyCzytnikow)
                {
                    try
                    {
                        // Share mode 2 is shared access and protocol mask 3 accepts T=0 or T=1; a
                        // non-zero result, such as no card present, moves on to the next reader.
                        ret = SCardConnect(hContext, nazwaCzytnika, 2, 3, ref hCard, ref activeProtocol);

                        // Jezeli jest karta, odczytujemy
                        if (ret == 0)
                        {
                            spciIoRequest.dwProtocol = activeProtocol.ToInt32();
                            spciIoRequest.cbPciLength = 8;

                            // The handle is passed at full pointer width. Arrays are
                            // passed by reference to their first element so the native side writes
                            // straight into them.
                            ret = SCardTransmit(hCard, ref spciIoRequest, ref SendData[0], SendData.Length, ref spciIoRequest, ref Buff[0], ref BuffLen);

                            // Tutaj odczyytalismy dane
                            if (ret == 0 && Buff[BuffLen - 2] == 0x90 && Buff[BuffLen - 1] == 0x00)
                            {
                                // A read counts only when the received data ends in status bytes
                                // 90 00. All 10 bytes of Buff are hex-formatted, then the text is
                                // cut to the identifier part: for a 4-byte identifier BuffLen is
                                // 6, 20 hex characters are built and the first (6-2)*2 = 8 are
                                // kept.
                                StringBuilder sbGUID = new StringBuilder((BuffLen - 2) * 2);
                                foreach (byte b in Buff)
                                    sbGUID.AppendFormat("{0:X2}", b);

                                StrWynik = sbGUID.ToString();

                                StrWynik = StrWynik.Substring(0, (BuffLen - 2) * 2);
                            }
                            // Stops after the first reader that accepted a connection, whether or
                            // not the transmit succeeded, so later readers are not tried.
                            break;
                        }
                    }
                    catch (Exception)
                    {

                    }
                    finally
                    {
                        // Disposition 0 leaves the card in place; the disconnect runs after every
                        // attempt, including ones whose exception the empty catch swallowed.
                        SCardDisconnect(hCard, 0);
                    }
                }
            }
            finally
            {
                SCardReleaseContext(hContext);
            }
            // Stays empty when no reader accepted a connection or the reply did not end in 90 00.
            return StrWynik;
        }
    }
}
