/*
 * Performs a quick status check of the printer over its serial port, on top of the behaviour
 * inherited from DFPosnetThermal. OdczytajStatusSzybko opens the port if needed, sends ENQ and
 * waits for a one-byte status. If that byte reports an error, it sends a further escape sequence
 * and parses an error number from the reply into BladWykonaniaRozkazu. Failures show in the return
 * value and in text added to KomunikatBledu. Each exit path closes the port after a 200 ms pause,
 * but only when this call opened it, so a port the caller left open stays open.
 */
using System;
using System.Text;
using System.IO.Ports;   // SerialPort
using System.Threading;  // Timer
using Narzedzia;


namespace DrukarkaFiskalna
{
    /// <summary>
    /// Klasa obsługująca drukarkę Posnet Temo
    /// </summary>
    public class DFPosnetTemo : DFPosnetThermal
    {

        public override string NazwaDrukarki()
        {
            return "Posnet TEMO";
        }
        /// <summary>
        /// Sprawdza status drukarki. 
        /// Status jest odczytywany tylko i wyłącznie w przypadku otwartego portu
        /// Parametry, które są istotne (KomunikatBłędu i inne) należy odczytywać, ponieważ nie gwarantujemy w nich spójności danych.
        /// </summary>
        /// <returns></returns>
        public override bool OdczytajStatusSzybko()
        {
            // With no port object there is nothing to query, and KomunikatBledu is left as it was.
            if (PortRS == null)
                return false;
            // Records whether this call opened the port; every exit path checks it before closing.
            bool PortZostaljOtwarty = false;
            if (!PortRS.IsOpen)
            {
                PortZostaljOtwarty = true;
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
            byte[] Zapytanie = new byte[1];
            Zapytanie[0] = (byte)Narzedzia.DaneStale.ENQ;
            if (!WyslijRS(Zapytanie))
            {
                KomunikatBledu = "Błąd wysyłki pytanie ENQ";
                if (PortZostaljOtwarty)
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
                return false;
            }
            // Polls up to 10 times with 300 ms pauses, about 3 seconds in total, and leaves the
            // loop as soon as OdbierzRS(1) returns any bytes.
            int TimerOczekiwania = 10;
            byte[] OdpowiedzOdbierana = new byte[0];
            while (TimerOczekiwania > 0 && OdpowiedzOdbierana.Length == 0)
            {
                OdpowiedzOdbierana = OdbierzRS(1);
                if (OdpowiedzOdbierana.Length == 0)
                {
                    System.Threading.Thread.Sleep(300);
                    TimerOczekiwania--;
                }
            }
            if (OdpowiedzOdbierana.Length == 0)
            {
                KomunikatBledu = "Brak odpowiedzi na pytanie ENQ";
                if (PortZostaljOtwarty)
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
                return false;
            }
            // Only the first byte received is examined. Bit 0x04 set means success: 0x65 & 0x04 =
            // 0x04 goes straight to the final close, while 0x61 & 0x04 = 0 enters the error
            // branch.
            byte bajtStatusu = OdpowiedzOdbierana[0];

            if ((bajtStatusu & 0x04) != 0x04)
            {
                // Appends to KomunikatBledu rather than replacing it, so any text already there is
                // kept in front.
                KomunikatBledu += "Odpowiedź na ENQ " + bajtStatusu.ToString() + DaneStale.ENTER;
                // Sends the ESC P0#s ESC \ sequence to request the detailed status; if it cannot
                // be sent, the method returns false without touching BladWykonaniaRozkazu.
                if (!WyslijRS(DaneStale.ESC + @"P0#s" + DaneStale.ESC + @"\"))
                {
                    if (PortZostaljOtwarty)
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
                    return false;
                }
                // Gives the printer 50 ms to answer before reading with OdbierzRS(6).
                System.Threading.Thread.Sleep(50);
                string AndroidString;
                string[] StatusAndroid;

                byte[] TMP = OdbierzRS(6);

                // The reply is decoded as UTF-8, its first 5 characters are dropped and the rest
                // is split on ';' and '/'; a 12-character reply, for example, leaves 7 characters
                // to split.
                AndroidString = System.Text.Encoding.UTF8.GetString(TMP);
                if(AndroidString.Length > 5)
                {
                    AndroidString = AndroidString.Substring(5);
                    StatusAndroid = AndroidString.Split(new char[] { ';' ,'/'});
                    // The error number is taken only when there are more than 10 fields and the
                    // last one is longer than 3 characters. Otherwise BladWykonaniaRozkazu is set
                    // to 250.
                    if (StatusAndroid.Length > 10 && StatusAndroid[StatusAndroid.Length-1].Length > 3)
                    {
                        try
                        {
                            BladWykonaniaRozkazu = WalkaZNullami.Int2Int(StatusAndroid[0].Trim());
                        }
                        catch (Exception ex)
                        {
                            // A first field that WalkaZNullami.Int2Int cannot convert is reported
                            // through WyslijKomunikatBledu and recorded as 255.
                            WyslijKomunikatBledu(ex.Message);
                            BladWykonaniaRozkazu = 255;
                        }
                    }
                    else
                        BladWykonaniaRozkazu = 250;
                }
                else
                    BladWykonaniaRozkazu = 250;

                KomunikatBledu += " Odpowiedź na pytanie ENQ oznacza błąd." + "Odczytany numer błędu " + BladWykonaniaRozkazu.ToString();
                if (PortZostaljOtwarty)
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
                // In the error branch the result depends only on the parsed number, true only when
                // it is 0; a failed close here just adds text to KomunikatBledu.
                if (BladWykonaniaRozkazu != 0)
                    return false;
                return true;
            }
            // On the success path a failed close is the one case where closing turns the result
            // into false.
            if (PortZostaljOtwarty)
            {
                try
                {
                    System.Threading.Thread.Sleep(200);
                    PortRS.Close();
                }
                catch (Exception ex)
                {
                    KomunikatBledu += ex.Message;
                    return false;
                }
            }
            return true;
        }

    }
}
