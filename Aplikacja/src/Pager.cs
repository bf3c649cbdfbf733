/*
 * Drives a waiter pager or modem attached to a serial port. At construction it checks that the
 * configured port opens. After that a BackgroundWorker loop reads the pager while watching is on
 * and, on each pass, sends at most one queued SMS through AT commands. Messages wait in a
 * first-in, first-out list of (number, text) pairs, and m_listSMSy is also the lock that
 * serializes queue access and starting the worker. Czytaj and WyslijWiadomosc share the port and
 * guard it with the m_bZajety flag, each waiting up to 20 s for the other. The instance comes from
 * Get, and the constructor throws if the port description is unusable.
 */
using System;
using System.IO.Ports;
using System.ComponentModel;
using Narzedzia;

namespace Aplikacja
{
    public class Pager
    {
        protected static Pager m_Pager;
        /// <summary>
        /// Configured by UstawPortRS; it is left open between reads and sends and closed only on
        /// errors.
        /// </summary>
        private SerialPort m_PortRS = null;
        private BackgroundWorker m_workerPager;
        /// <summary>
        /// While this is true the worker loop keeps running and polls the pager on each pass, even
        /// with an empty queue.
        /// </summary>
        private bool m_bCzuwaj;
        /// <summary>
        /// Marks the port as in use by Czytaj or WyslijWiadomosc; each waits in twenty one-second
        /// steps for it to clear.
        /// </summary>
        private bool m_bZajety;

        public static Pager Get()
        {
            if (m_Pager == null)
            {
                m_Pager = new Pager();
            }
            return m_Pager;
        }
        /// <summary>
        /// Key is the phone number and Value the message text; the list also serves as the lock for
        /// queue access and worker start.
        /// </summary>
        System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>> m_listSMSy = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>();
        protected Pager()
        {
            try
            {
                // m_PortRS is passed by ref, so the parsed and test-opened port is stored in the
                // field.
                UstawPortRS(Parametry.Get().PolaczeniePrzywolywaczaKelnerow, ref m_PortRS);
            }
            catch (Exception wyjatek)
            {
                // If this throws, Get fails too and m_Pager stays null, so the next Get tries the
                // whole construction again.
                throw new Exception(Napisy.Napis( "Nie udało się zainicjować połączenia z systemem pagerów.") + "\n" +
                                     Napisy.Napis("Szczegóły") + ":\n" + 
                                     wyjatek.Message);
            }

            m_workerPager = new BackgroundWorker();
            // DoWork runs on a thread-pool thread, so the sleeps in Czytaj and WyslijWiadomosc
            // block that thread rather than the caller.
            m_workerPager.DoWork += new DoWorkEventHandler(workerPager_DoWork);
            // The completion handler restarts the worker while messages remain.
            m_workerPager.RunWorkerCompleted += new RunWorkerCompletedEventHandler(workerPager_RunWorkerCompleted);

        }

        public bool UstawPortRS(string OpisPortu, ref SerialPort p_port)
        {
            // Description format "name,baud,dataBits,parity,stopBits"; for example
            // "COM3,19200,7,E,2" gives COM3, 19200 baud, 7 data bits, even parity and two stop
            // bits. Trailing fields that are missing default to 9600, 8, no parity and one stop
            // bit.
            string[] props = OpisPortu.Trim().Split(new char[] { ',' });
            
            try { p_port = new SerialPort(props[0]); }
            catch (Exception ex) { p_port = null; throw ex; }
            if (props.Length > 1) { try { p_port.BaudRate = Convert.ToInt32(props[1]); } catch (Exception ex1) { throw ex1; } }
            else { p_port.BaudRate = 9600; }
            if (props.Length > 2) { try { p_port.DataBits = Convert.ToInt32(props[2]); } catch (Exception ex2) { throw ex2; } }
            else { p_port.DataBits = 8; }
            if (props.Length > 3)
            {
                try
                {
                    // Compared case-insensitively with the single letters E, M, S and O; any other
                    // text, including "N", means no parity.
                    switch (props[3].ToUpper())
                    {
                        case "E":
                            p_port.Parity = Parity.Even;
                            break;
                        case "M":
                            p_port.Parity = Parity.Mark;
                            break;
                        case "S":
                            p_port.Parity = Parity.Space;
                            break;
                        case "O":
                            p_port.Parity = Parity.Odd;
                            break;
                        default:
                            p_port.Parity = Parity.None;
                            break;
                    }
                }
                catch (Exception ex3) { throw ex3; }
            }
            else { p_port.Parity = Parity.None; }
            if (props.Length > 4)
            {
                try
                {
                    // Only "2", "1.5" and "0" are recognized after trimming; anything else means
                    // one stop bit.
                    switch (props[4].Trim())
                    {
                        case "2":
                            p_port.StopBits = StopBits.Two;
                            break;
                        case "1.5":
                            p_port.StopBits = StopBits.OnePointFive;
                            break;
                        case "0":
                            p_port.StopBits = StopBits.None;
                            break;
                        default:
                            p_port.StopBits = StopBits.One;
                            break;
                    }
                }
                catch (Exception ex4) { throw ex4; }
            }
            else { p_port.StopBits = StopBits.One; }
            // Opens only to prove the port is usable, then closes it in finally; the method
            // returns true or throws, never false.
            try { p_port.Open(); }
            catch (Exception ex5) { throw ex5; }
            finally { if (p_port.IsOpen) { p_port.Close(); } }
            return true;
        }
        //**************************************************************************
        public void RozpocznijCzuwanie()
        {
            // Set before the busy check, so an already running worker also sees the change.
            m_bCzuwaj = true;
            lock (m_listSMSy)
            {
                // Held under the same lock as the start in AsynWyslijWiadomosc and the completion
                // handler, so two starts cannot race.
                if (m_workerPager.IsBusy)
                    return;
                m_workerPager.RunWorkerAsync();
            }
        }
        //**************************************************************************
        private void workerPager_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            lock (m_listSMSy)
            {
                // Picks up messages that arrived while the finishing worker still counted as busy.
                if (m_listSMSy.Count > 0 && !m_workerPager.IsBusy)
                    m_workerPager.RunWorkerAsync();
            }
        }
        //**************************************************************************
        public void ZakonczCzuwanie()
        {
            // Only clears the flag; the worker stops once the queue is empty, and the port is not
            // closed here.
            m_bCzuwaj = false;
        }
        //**************************************************************************
        private void workerPager_DoWork(object sender, DoWorkEventArgs e)
        {
            // Starts at 1 so the loop body runs at least once even when watching is off.
            int i = 1;
            // Stops only when watching is off and the last pass found the queue empty.
            while (i > 0 || m_bCzuwaj == true)
            {
                //Najpierw czytam pager
                if (m_bCzuwaj)
                {
                    try
                    {
                        // Read errors are swallowed, so a failed read does not stop SMS delivery.
                        Czytaj();
                    }
                    catch (Exception) { }
                }

                string jeden = string.Empty; 
                string dwa = string.Empty;
              //Potem obsługuje SMS
                lock (m_listSMSy)
                {
                    // i is the count before removal, so after the last message is taken the loop
                    // makes one more pass, sees 0, sleeps 1 s and then ends.
                    i = m_listSMSy.Count;
                    if (i > 0)
                    {
                        //Key to numer telefonu, Value to treść wiadomości
                        jeden = m_listSMSy[0].Key;
                        dwa =   m_listSMSy[0].Value;
                        m_listSMSy.RemoveAt(0);
                    }
               
                } //lock (m_listSMSy)
                // Sending happens outside the lock, so callers can queue messages during the slow
                // serial exchange.
                if (jeden.Length > 0)
                {
                    try
                    {
                        WyslijWiadomosc(jeden, dwa);
                    }
                    catch (Exception) 
                    {
                        lock(m_listSMSy)
	                    {
                            // A failed message goes to the back of the queue and is retried on a
                            // later pass, with no limit on retries.
                            m_listSMSy.Add(new System.Collections.Generic.KeyValuePair<string, string>(jeden, dwa));
	                    }
                    }
                }
                // Passes that found work do not sleep, so a backlog is sent without pauses.
                if(i == 0)
                    System.Threading.Thread.Sleep(1000);
            } //while
        }

        //**************************************************************************
        private void Czytaj()
        {
            // Waits up to 20 s for WyslijWiadomosc to release the port; if it is still busy, the
            // read is skipped without an error.
            int zagINDyt = 20;
            while (m_bZajety && zagINDyt > 0)
            {
                zagINDyt--;
                System.Threading.Thread.Sleep(1000);
            }
            if (m_bZajety)
                return;
            m_bZajety = true;
            try
            {
                // The port is opened only when it is closed, so after a successful read or send it
                // is reused as it is.
                if (!m_PortRS.IsOpen)
                {
                    //Łączenie jest możliwe tylko przez COM, Zależy od tego, czy przywoływacz to MODEM, czy PAGER.
                    //  Odczyt przebiega wtedy zupełnie inaczej.
                    System.Threading.Thread.Sleep(5000);
                    
                    m_PortRS.Open();
                    m_PortRS.RtsEnable = true;
                    m_PortRS.DtrEnable = true;
                    // These timeouts are set only when Czytaj opens the port; WyslijWiadomosc
                    // opens it without setting them.
                    m_PortRS.ReadTimeout = 5000;//5 sekund na transmisję wyniku
                    m_PortRS.WriteTimeout = 1000;//1 sekunda na wysłanie komendy
                }
            }
            catch (Exception ex)
            {
                if (m_PortRS.IsOpen)
                    m_PortRS.Close();
                // The flag is cleared before throwing, so the sender is not left waiting.
                m_bZajety = false;
                throw new Exception(Napisy.Napis("Nie udało się połączyć z systemem pagerów.") + "\n" + 
                                    Napisy.Napis("Szczegóły") + ":\n" + 
                                    ex.Message);
            }

            try
            {
                // Data is read only for pager type 2 from Parametry; for other types Czytaj only
                // makes sure the port is open.
                if (Parametry.Get().RodzajPrzywolywaczaKelnerow == 2) // Czytam Pager-a 
                {
                    System.Collections.Generic.List<byte> l = new System.Collections.Generic.List<byte>();
                    try
                    {
                        string wynik = string.Empty;
                        // Drains whatever the port has buffered now, without waiting for more.
                        while (m_PortRS.BytesToRead > 0)
                        {
                            byte hh = (byte)m_PortRS.ReadByte();
                            l.Add(hh);
                        }
                        if (l.Count > 0)
                        {
                            // BitConverter gives dash-separated uppercase hex; removing the dashes
                            // turns bytes 0x0A and 0x1F into "0A1F", two characters per byte.
                            wynik = BitConverter.ToString(l.ToArray()).Replace("-", "");
                        }
                        // 24 hex characters are 12 bytes; shorter reads skip the check, and longer
                        // ones compare only their last 12 bytes with the fixed expected value.
                        if (wynik.Length >= 24)
                        {
                            string zaincjowano = wynik.Substring(wynik.Length - 24, 24);
                            if (zaincjowano != "0201000CA50100CCA10200DC")
                            {
                                throw new Exception(Napisy.Napis("Nieprawidłowy init bazy. Oczekuje 0201000CA50100CCA10200DC vs ") + zaincjowano + "\r\n" + wynik);
                            }
                        }
                    }
                    catch (Exception exTransmisji)
                    {
                        // Errors are wrapped twice: here with the transmission text, then in the
                        // outer catch.
                        throw new Exception(String.Format("Błąd transmisji danych portu: {0}", exTransmisji.Message));
                    }
                    // Ten 100 ms pauses, 1 s in all, while m_bZajety is still held.
                    for (int i = 10; i > 0; i--)
                        System.Threading.Thread.Sleep(100);
                } // if (Parametry.Get().RodzajPrzywolywaczaKelnerow == 2) // Czytam Pager-a 
            } // try
            catch (Exception ex)
            {
                // Closing means the next Czytaj or WyslijWiadomosc opens the port again.
                m_PortRS.Close();
                m_bZajety = false;
                throw new Exception(Napisy.Napis("Nie udało się skomunikować z systemem pagerów.") + "\n" +
                                    Napisy.Napis("Szczegóły") + ":\n" + 
                                    ex.Message);
            }
            // Reached only on success; the port stays open for the next call.
            m_bZajety = false;
        }

        //**************************************************************************
        public void WyslijWiadomosc(string p_strNumer, string p_strTresc)
        {
            // Same 20 s wait as Czytaj, but a port that is still busy makes the send throw, which
            // the worker loop turns into a requeue.
            int zagINDyt = 20;
            while (m_bZajety && zagINDyt > 0)
            {
                zagINDyt--;
                System.Threading.Thread.Sleep(1000);
            }
            if (m_bZajety)
            {
                throw new Exception(Napisy.Napis("Linia w użyciu - nie udało się wysłać do systemu pagerów."));
            }
            m_bZajety = true;
            try
            {
                // There is no 5 s pause before opening here, unlike Czytaj.
                if (!m_PortRS.IsOpen)
                {
                    m_PortRS.Open();
                    m_PortRS.RtsEnable = true;
                    m_PortRS.DtrEnable = true;
                }
            }
            catch (Exception ex)
            {
                if (m_PortRS.IsOpen)
                    m_PortRS.Close();
                m_bZajety = false;
                throw new Exception(Napisy.Napis("Nie udało się połączyć z systemem pagerów.") + "\n" + 
                                    Napisy.Napis("Szczegóły") + ":\n" + 
                                    ex.Message);
            }
            try
            {
                // The reply to "AT" is awaited for up to 1 s, but its content is discarded because
                // wynik is reset before the next command.
                m_PortRS.Write("AT\r");
                zagINDyt = 10;
                string wynik = "";
                for (; zagINDyt > 0; zagINDyt--)
                {
                    wynik += m_PortRS.ReadExisting();
                    if (wynik.Contains("OK"))
                        break;
                    System.Threading.Thread.Sleep(100);
                } // for (; zag_INDyt > 0; zag_INDyt--)
                // Each reply is polled in up to ten 100 ms steps, collecting text until OK or
                // ERROR appears.
                m_PortRS.Write("AT+CSMS=0\r");
                zagINDyt = 10;
                wynik = "";
                for (; zagINDyt > 0; zagINDyt--)
                {
                    wynik += m_PortRS.ReadExisting();
                    if (wynik.Contains("ERROR"))
                        throw new Exception(Napisy.Napis("System pagerów nie obsługuje wysyłki SMS."));
                    if (wynik.Contains("OK"))
                        break;
                    System.Threading.Thread.Sleep(100);
                } // for (; zag_INDyt > 0; zag_INDyt--)
                // AT+CMGF=1 is sent only if AT+CSMS=0 answered OK, and the number is sent only if
                // both did.
                if (wynik.Contains("OK"))
                {
                    m_PortRS.Write("AT+CMGF=1\r");
                    zagINDyt = 10;
                    wynik = "";
                    for (; zagINDyt > 0; zagINDyt--)
                    {
                        wynik += m_PortRS.ReadExisting();
                        if (wynik.Contains("ERROR"))
                            throw new Exception(Napisy.Napis("System Pagerów nie obsługuje wysyłki SMS."));
                        if (wynik.Contains("OK"))
                            break;
                        System.Threading.Thread.Sleep(100);
                    } // for (; zag_INDyt > 0; zag_INDyt--)
                } // if (wynik.Contains("OK"))
                if (wynik.Contains("OK"))
                {
                    wynik = "";
                    // Quotes, CR and LF are removed so the number cannot close the quoted argument
                    // or end the command early; null becomes empty.
                    string strNumer = (p_strNumer ?? string.Empty).Replace("\"", string.Empty).Replace("\r", string.Empty).Replace("\n", string.Empty);
                    m_PortRS.Write("AT+cmgs=\"" + strNumer + "\"\r\n");
                    System.Threading.Thread.Sleep(100);
                    bool blBOK = true;
                    // The reply is read for up to 1 s until the ">" prompt or an error arrives.
                    // Without the prompt the input is cancelled and the send is reported as failed.
                    for (zagINDyt = 10; zagINDyt > 0; zagINDyt--)
                    {
                        wynik += m_PortRS.ReadExisting();
                        if (wynik.Contains(">") || wynik.Contains("BUSY") || wynik.Contains("DELAYED") || wynik.Contains("NO CARRIER") || wynik.Contains("ERROR"))
                            break;
                        System.Threading.Thread.Sleep(100);
                    }
                    // Any of these replies marks the send as failed even when the prompt also
                    // arrived, and in that case the text is still transmitted.
                    if (wynik.Contains("BUSY") || wynik.Contains("DELAYED") || wynik.Contains("NO CARRIER") || wynik.Contains("ERROR"))
                        blBOK = false;
                    if (wynik.Contains(">"))
                    {
                        //Transmituję treść SMS-a
                        string[] separators = {"\r\n"};
                        // The text is split on CRLF and empty lines are dropped, so blank lines in
                        // a message are lost; each remaining line is sent with CRLF and a 100 ms
                        // pause.
                        string[] tab_strLinie = p_strTresc.Split(separators, StringSplitOptions.RemoveEmptyEntries);
                        for (int i = 0; i < tab_strLinie.Length; i++)
                        {
                            m_PortRS.Write(tab_strLinie[i] + "\r\n");
                            System.Threading.Thread.Sleep(100);
                        } // for (int i = 0; i < tab_strLinie.Length; i++)
                        // Byte 26, Ctrl-Z, ends the message body and asks the modem to send it.
                        byte[] tab_byDane = { 26 };
                        m_PortRS.Write(tab_byDane, 0, 1); //wstukanie ctrl-Z
                        System.Threading.Thread.Sleep(100);
                        m_PortRS.Write("\r\n");
                        System.Threading.Thread.Sleep(100);
                    } // if (wynik.Contains(">"))
                    else
                    {
                        blBOK = false;
                        byte[] tab_byEsc = { 27 };
                        m_PortRS.Write(tab_byEsc, 0, 1);
                        System.Threading.Thread.Sleep(100);
                    }
                    // The final reply is awaited for up to 1 s; ERROR throws, but no OK within
                    // that time does not count as a failure by itself.
                    zagINDyt = 10;
                    wynik = "";
                    for (; zagINDyt > 0; zagINDyt--)
                    {
                        wynik += m_PortRS.ReadExisting();
                        if (wynik.Contains("ERROR"))
                            throw new Exception(Napisy.Napis("System Pagerów nie obsługuje wysyłki SMS."));
                        if (wynik.Contains("\r\nOK\r\n"))
                            break;
                        System.Threading.Thread.Sleep(100);
                    } // for (; zag_INDyt > 0; zag_INDyt--)
                    // Thrown inside the try, so the catch below wraps it again and closes the
                    // port.
                    if (!blBOK)
                    {
                        throw new Exception(Napisy.Napis("Nie wysłano wiadomości do pagera"));
                    }
                } //if (wynik.Contains("OK")   
                else
                {
                    // This throw is also caught by the catch below, so the caller sees it wrapped
                    // in the communication-failure message.
                    m_PortRS.Close();
                    m_bZajety = false;
                    throw new Exception(Napisy.Napis("Brak odpowiedziz systemu pagerów."));
                }
            } //try
            catch (Exception ex)
            {
                // Every failure after opening closes the port and clears the busy flag, so the
                // next attempt starts with a fresh open.
                m_PortRS.Close();
                m_bZajety = false;
                throw new Exception(Napisy.Napis("Nie udało się skomunikować z systemem pagerów.") + "\n" + 
                                    Napisy.Napis("Szczegóły") + ":\n" + 
                                    ex.Message);
            }
            // On success the port is left open.
            m_bZajety = false;
        }
        //**************************************************************************
        public void AsynWyslijWiadomosc(string p_strNumer, string p_strTresc)
        {
            lock (m_listSMSy)
            {
                // KeyValuePair equality compares both number and text, so an identical pending
                // message is not queued twice, but the same text for another number is.
                if (!m_listSMSy.Contains(new System.Collections.Generic.KeyValuePair<string, string>(p_strNumer, p_strTresc)))
                    m_listSMSy.Add(new System.Collections.Generic.KeyValuePair<string, string>(p_strNumer, p_strTresc));
            }
            // This lock is taken apart from the enqueue above; see the note below on the busy
            // check.
            lock (m_listSMSy)
            {
                // If the worker is about to finish, this check can see IsBusy still true, and the
                // completion handler then starts the worker again for the new message.
                if (m_workerPager.IsBusy)
                    return;
                m_workerPager.RunWorkerAsync();
            }
        }
    }
}
