/*
 * Drives a card reader through a native library instead of the serial port. UstawPortRS opens
 * communication and stores the handle m_iHandler, which every later LED, LCD, buzzer and card call
 * uses, so it must succeed first. OdczytajCzytnik is polled repeatedly and returns a card's serial
 * number in hex, with lights, display text and tunes for each state. The fields
 * m_bKartaPrzylozona, m_bZachecal and m_dtCzasZabraniaKarty keep that feedback from repeating on
 * every poll. RaportujNiktNieCzyta resets them. After a successful read, polls are skipped for
 * _Opoznienie seconds.
 */
using System;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Text;
using Narzedzia;

namespace DrukarkaFiskalna
{
    /// <summary>
    /// Obsluga czytnika WAVE
    /// </summary>
    public class CzytnikUSBEZWAVE : CzytnikRSAbstrakcyjny
    {
        [DllImport("EZWaveAPI.dll")]
        private static extern int CAS_InitComm(int iPortNumber, ref int iHandle);

        [DllImport("EZWaveAPI.dll")]
        private static extern void CAS_CloseComm(int iHandle);

        [DllImport("EZWaveAPI.dll")]
        private static extern int CAS_LED(int iHandle, byte byMask, byte byOnOff);

        [DllImport("EZWaveAPI.dll")]
        private static extern int CAS_LCD_Clear(int iHandle);

        [DllImport("EZWaveAPI.dll")]
        private static extern int CAS_LCD_BackLight(int iHandle, byte byOnOff);

        [DllImport("EZWaveAPI.dll")]
        private static extern int CAS_LCD_ShowASCII(int iHandle, byte byX, byte byY, Int16 shoLen, Byte[] tab_byData);


        [DllImport("EZWaveAPI.dll")]
        private static extern int CAS_LCD_ShowBigASCII(int iHandle, byte byX, byte byY, Int16 shoLen, Byte[] tab_byData);

        [DllImport("EZWaveAPI.dll")]
        private static extern int CAS_Buzzer(int iHandle, Int16 shoHertz, Int16 shoTimer);

        [DllImport("EZWaveAPI.dll")]
        private static extern int CAS_Mifare_HaltA(int iHandle);

        [DllImport("EZWaveAPI.dll")]
        private static extern int CAS_Mifare_ActiveIdle(int iHandle, byte byBR, byte[] tab_byATQA, ref byte bySAK, ref byte byCSNLen, byte[] tab_byCSN);

        /// <summary>
        /// Handle returned by CAS_InitComm; it stays 0 until initialisation succeeds.
        /// </summary>
        private Int32 m_iHandler;
        /// <summary>
        /// Set by a successful read. It is cleared when the 5605 status is next returned, or by
        /// RaportujNiktNieCzyta.
        /// </summary>
        private bool m_bKartaPrzylozona;
        /// <summary>
        /// Time of the last successful read. MinValue lets the first poll run at once.
        /// </summary>
        private DateTime m_dtCzasZabraniaKarty = DateTime.MinValue;
        /// <summary>
        /// Makes the prompt tune play only once until the state is reset.
        /// </summary>
        bool m_bZachecal;

        /// <summary>
        /// Buzzer frequencies in Hz. The Piszcz methods pick tones from this table by index.
        /// </summary>
        private Int16[] m_tab_shoNuty = { 262, 294, 330, 349, 392, 440, 494, 523 };
        //            261.626 - C4
        //293.665 - D4
        //329.628 - E4
        //            349.228 - F4
        //391.995 - G4
        //440.000 - A4
        //            493.883 - B4
        //    523.251 - C5

        /// <summary>
        /// Inizjalizacja czytnika
        /// </summary>
        /// <param name="NrPortuRS"></param>
        public override bool UstawPortRS(string OpisPortu)
        {
            try
            {

                m_iHandler = 0;

                // OpisPortu is ignored; the library is opened with a fixed port number. A non-zero
                // status is logged and set-up fails.
                int intStatus = CAS_InitComm(129, ref m_iHandler);

                if (intStatus != 0)
                {
                    ZapiszDoLogu(Napisy.Napis("Błąd init EZWAVE") + ": " + intStatus.ToString());
                    return false;
                }

                // Switches LEDs 3 and 4 off and LED 2 on, then shows the start-up text as a test
                // of the handle.
                ZgasDiode(3);
                ZgasDiode(4);
                ZaswiecDiode(2);
                NapiszNaWyswietlaczu("ZALTAREN EZWAVE INIT", ".:: success ::.");

            }
            catch (Exception ex)
            {
                ZapiszDoLogu(Napisy.Napis("Problem z czytnikiem EZWAVE") + ":" + ex.Message);
                return false;
            }

            // An unopened SerialPort is assigned only after success, so m_PortRS is non-null and
            // the base Dispose has something to release.
            m_PortRS = new SerialPort();
            return true;
        }

        /// <summary>
        /// Obsluga czytnika
        /// </summary>
        /// <returns></returns>
        public override string OdczytajCzytnik()
        {
            string strZwrot = string.Empty;

            byte[] byATQA = new byte[2];
            byte bySAK = 0;
            byte byCSNLen = 0;
            byte[] byCSN = new byte[20];

            try
            {
                // With the default of 3 s, a read at time t makes calls at t+2 s return "" without
                // touching the reader; a call at t+3.1 s polls again.
                if (DateTime.Now.Subtract(m_dtCzasZabraniaKarty).TotalSeconds > _Opoznienie)
                {
                    int iStatus = CAS_Mifare_ActiveIdle(m_iHandler, 0, byATQA, ref bySAK, ref byCSNLen, byCSN);

                    ZaswiecDiode(2);

                    // The 5605 status has two cases. Just after a read, it plays the removal tune
                    // once and resets the flags. Otherwise it shows the prompt, and plays the
                    // prompt tune only on the first such poll.
                    if (iStatus == 5605)
                    {
                        if (m_bKartaPrzylozona)
                        {
                            ZgasDiode(4);
                            PiszczKartaZabrana();
                            m_bKartaPrzylozona = false;
                            m_bZachecal = false;
                        }
                        else
                        {
                            //Trwa poszukiwanie karty
                            ZgasDiode(3);
                            NapiszNaWyswietlaczu(Napisy.Napis(" PRZYLOZ "), string.Empty);
                            if (!m_bZachecal)
                            {
                                PiszczKartePrzyloz();
                                m_bZachecal = true;
                            }
                        }
                    }
                    else if (iStatus == 0)
                    {
                        strZwrot = string.Empty;
                        // Hex of the first byCSNLen bytes, e.g. length 4 with bytes 04 A1 B2 C3
                        // gives "04A1B2C3". byCSN has room for 20 bytes.
                        for (int iNrBitu = 0; iNrBitu < byCSNLen; iNrBitu++)
                        {
                            strZwrot = strZwrot + byCSN[iNrBitu].ToString("X2");
                        }
                        ZaswiecDiode(3);
                        ZaswiecDiode(4);
                        NapiszNaWyswietlaczu(Napisy.Napis("ODCZYTANO"), string.Empty);
                        PiszczKartaPrzylozona();
                        // Starts the quiet period checked above.
                        m_dtCzasZabraniaKarty = DateTime.Now;
                        m_bKartaPrzylozona = true;
                    }
                    else
                    {
                        // Any other status only shows a message, and the method returns an empty
                        // string.
                        NapiszNaWyswietlaczu(Napisy.Napis("Nie udalo sie"), Napisy.Napis("odczytac karty"));
                    }

                    // The card is halted after every poll, whatever the result, and LED 2 is set
                    // on again.
                    CAS_Mifare_HaltA(m_iHandler);

                    ZaswiecDiode(2);
                }
            }

            catch (Exception ex)
            {
                ZapiszDoLogu(Napisy.Napis("Problem z czytnikiem EZWAVE") + ":" + ex.Message);
                // Any exception during the poll is logged and gives an empty result rather than
                // being passed on.
                strZwrot = string.Empty;
            }


            return strZwrot;
        }

        /// <summary>
        /// Nazwa czytnika
        /// </summary>
        /// <returns></returns>
        public override string NazwaCzytnika()
        {
            return "EZWAVE";
        }

        /// <summary>
        /// Gdy nikt nie czyta - opcjonalna metoda raportujÄca to fakt
        /// </summary>
        public override void RaportujNiktNieCzyta()
        {
            base.RaportujNiktNieCzyta();
            ZgasDiode(3);
            ZgasDiode(4);
            // Also clears both flags, so the next 5605 status counts as a new search and the
            // prompt tune plays again.
            NapiszNaWyswietlaczu(Napisy.Napis(" CZEKAJ "), string.Empty);
            m_bKartaPrzylozona = false;
            m_bZachecal = false;
        }

        /// <summary>
        /// kod do ustawki diod
        /// </summary>
        /// <param name="p_iD1"></param>
        /// <param name="p_iD2"></param>
        /// <param name="p_iD3"></param>
        /// <param name="p_iD4"></param>
        /// <returns></returns>
        private int UstawDiody(int p_iD1, int p_iD2, int p_iD3, int p_iD4)
        {
            int Num = 0;

            // Builds a bit mask with one bit per LED, e.g. (1,0,1,1) gives 1+4+8=13.
            Num = p_iD1 + (2 * p_iD2) + (4 * p_iD3) + (8 * p_iD4);

            return CAS_LED(m_iHandler, (byte)Num, 15);
        }

        /// <summary>
        /// kod do zapalenia diody
        /// </summary>
        /// <param name="p_iNr"></param>
        /// <returns></returns>
        private int ZaswiecDiode(int p_iNr)
        {
            // Maps an LED number to its mask bit: 3 becomes 4, 4 becomes 8, and any other number
            // is used as is (1 stays 1, 2 stays 2).
            byte numer = 1;
            if (p_iNr == 4)
                numer = 8;
            else if (p_iNr == 3)
                numer = 4;
            else
                numer = (byte)p_iNr;


            return CAS_LED(m_iHandler, numer, 15);
        }

        /// <summary>
        /// kod do zgaszenia diody
        /// </summary>
        /// <param name="p_iNr"></param>
        /// <returns></returns>
        private int ZgasDiode(int p_iNr)
        {
            byte numer = 1;
            if (p_iNr == 4)
                numer = 8;
            else if (p_iNr == 3)
                numer = 4;
            else
                numer = (byte)p_iNr;

            // Same mapping as ZaswiecDiode, but passes 0 instead of 15 as the last argument.
            return CAS_LED(m_iHandler, numer, 0);
        }

        /// <summary>
        /// Zaswieca wyswietlacz
        /// </summary>
        private void ZaswiecWyswietlacz()
        {
            CAS_LCD_BackLight(m_iHandler, 1);
        }

        /// <summary>
        /// Gasi wyswietlacz
        /// </summary>
        private void ZgasWyswietlacz()
        {
            CAS_LCD_BackLight(m_iHandler, 0);
        }

        /// <summary>
        /// Piszczy z EZWAVE
        /// </summary>
        private void PiszczKartePrzyloz()
        {
            // Each tone takes a table index and a duration value. This prompt plays indices 0, 1,
            // 0.
            CAS_Buzzer(m_iHandler, m_tab_shoNuty[0], 10);
            CAS_Buzzer(m_iHandler, m_tab_shoNuty[1], 20);
            CAS_Buzzer(m_iHandler, m_tab_shoNuty[0], 10);
        }

        /// <summary>
        /// Piszczy z EZWAVE
        /// </summary>
        private void PiszczKartyNiePrzykladaj()
        {
            CAS_Buzzer(m_iHandler, m_tab_shoNuty[4], 10);
            CAS_Buzzer(m_iHandler, m_tab_shoNuty[2], 10);
            CAS_Buzzer(m_iHandler, m_tab_shoNuty[3], 10);
            CAS_Buzzer(m_iHandler, m_tab_shoNuty[1], 10);
            CAS_Buzzer(m_iHandler, m_tab_shoNuty[2], 10);
            CAS_Buzzer(m_iHandler, m_tab_shoNuty[0], 10);
        }

        /// <summary>
        /// Piszczy z EZWAVE
        /// </summary>
        private void PiszczKartaPrzylozona()
        {
            CAS_Buzzer(m_iHandler, m_tab_shoNuty[0], 50);
            CAS_Buzzer(m_iHandler, m_tab_shoNuty[7], 30);
        }

        /// <summary>
        /// Piszczy z EZWAVE
        /// </summary>
        private void PiszczKartaZabrana()
        {
            CAS_Buzzer(m_iHandler, m_tab_shoNuty[7], 50);
            CAS_Buzzer(m_iHandler, m_tab_shoNuty[0], 30);
        }

        /// <summary>
        /// Wyswietla tekst na wyswietlacz
        /// </summary>
        /// <param name="p_strLinia1"></param>
        /// <param name="p_strLinia2"></param>
        /// <returns></returns>
        private void NapiszNaWyswietlaczu(string p_strLinia1, string p_strLinia2)
        {
            // The backlight is off while the screen is cleared and redrawn, and turned on again at
            // the end.
            ZgasWyswietlacz();
            CAS_LCD_Clear(m_iHandler);

            // Two lines, or a first line longer than 9 characters, use the small font on rows 0
            // and 2. A single line of up to 9 characters uses the big font, e.g. " PRZYLOZ " with
            // an empty second line. ASCII encoding gives one byte per character, so the string
            // length matches the byte count.
            if (p_strLinia2.Length > 0 || p_strLinia1.Length > 9)
            {
                byte[] tab_strLinia1 = Encoding.ASCII.GetBytes(p_strLinia1);
                byte[] tab_strLinia2 = Encoding.ASCII.GetBytes(p_strLinia2);

                CAS_LCD_ShowASCII(m_iHandler, 0, 0, (Int16)p_strLinia1.Length, tab_strLinia1);
                CAS_LCD_ShowASCII(m_iHandler, 0, 2, (Int16)p_strLinia2.Length, tab_strLinia2);
            }
            else
            {
                byte[] tab_strLinia1 = Encoding.ASCII.GetBytes(p_strLinia1);
                CAS_LCD_ShowBigASCII(m_iHandler, 0, 0, (Int16)p_strLinia1.Length, tab_strLinia1);
            }
            ZaswiecWyswietlacz();
        }
    }
}
