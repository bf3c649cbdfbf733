using System;
using System.IO.Ports;
using System.Threading;
using Narzedzia;

namespace Aplikacja
{
    /// <summary>
    /// Modem GSM na porcie z parametru PAR_PolaczenieModemu ("port,prędkość", np. "COM3,9600"):
    /// dzwoni do klienta albo wysyła mu SMS. Polecenia AT idą w tle, po jednym zleceniu naraz;
    /// błąd modemu nie przerywa pracy KDS.
    /// </summary>
    public class Modem
    {
        protected static Modem m_Modem;
        private SerialPort m_PortRS;

        public static Modem Get()
        {
            if (m_Modem == null)
            {
                m_Modem = new Modem();
            }
            return m_Modem;
        }

        protected Modem()
        {
            string[] props = Parametry.Get().PolaczenieModemu.Trim().Split(new char[] { ',' });
            m_PortRS = new SerialPort(props[0]);
            m_PortRS.BaudRate = props.Length > 1 ? Convert.ToInt32(props[1]) : 9600;
        }

        /// <summary>
        /// Dzwoni pod numer (połączenie głosowe, ok. 15 s), żeby klient wiedział, że zamówienie czeka.
        /// </summary>
        public void AsynDzwon(string p_strTelefon)
        {
            string strNumer = Numer(p_strTelefon);
            ThreadPool.QueueUserWorkItem(delegate
            {
                Wykonaj(delegate
                {
                    Polecenie("ATD" + strNumer + ";\r", "OK");
                    Thread.Sleep(15000);
                    Polecenie("ATH\r", "OK");
                });
            });
        }

        /// <summary>
        /// Wysyła SMS w trybie tekstowym (AT+CMGF=1, AT+CMGS, treść zakończona Ctrl-Z).
        /// </summary>
        public void AsynSMS(string p_strTelefon, string p_strTresc)
        {
            string strNumer = Numer(p_strTelefon);
            ThreadPool.QueueUserWorkItem(delegate
            {
                Wykonaj(delegate
                {
                    Polecenie("AT+CMGF=1\r", "OK");
                    Polecenie("AT+CMGS=\"" + strNumer + "\"\r", ">");
                    Polecenie(p_strTresc + (char)26, "OK");
                });
            });
        }

        private static string Numer(string p_strTelefon)
        {
            // Cudzysłów i znaki końca linii zakończyłyby polecenie AT.
            return (p_strTelefon ?? string.Empty).Replace("\"", string.Empty).Replace("\r", string.Empty).Replace("\n", string.Empty).Trim();
        }

        private void Wykonaj(ThreadStart p_Polecenia)
        {
            lock (m_PortRS)
            {
                try
                {
                    m_PortRS.Open();
                    p_Polecenia();
                }
                catch (Exception ex)
                {
                    new Logowanie(string.Empty).Zapisz(Napisy.Napis("Modem") + ": " + ex.Message);
                }
                finally
                {
                    if (m_PortRS.IsOpen)
                        m_PortRS.Close();
                }
            }
        }

        /// <summary>
        /// Wysyła polecenie i czeka do 5 s na odpowiedź; ERROR kończy zlecenie.
        /// </summary>
        private void Polecenie(string p_strPolecenie, string p_strOdpowiedz)
        {
            m_PortRS.Write(p_strPolecenie);
            string strWynik = string.Empty;
            for (int i = 0; i < 50 && !strWynik.Contains(p_strOdpowiedz); i++)
            {
                Thread.Sleep(100);
                strWynik += m_PortRS.ReadExisting();
                if (strWynik.Contains("ERROR"))
                    throw new Exception(p_strPolecenie.Trim() + ": " + strWynik.Trim());
            }
        }
    }
}
