/*
 * Keeps one EasyModbus ModbusClient per instance, usually reached through the lazily created
 * Singleton, so callers connect once with Polacz and then read discrete inputs, read input
 * registers or write one register through that client. No public method throws: each catches
 * exceptions, stores the message in OpisBledu and returns false or an empty array. The read and
 * write methods check the client's Connected flag first, so Polacz must succeed before them. These
 * methods never clear OpisBledu, so after a success it may still hold an older error.
 */
using System;
using System.Windows.Forms;
using System.Timers;
using EasyModbus;

namespace Narzedzia
{
    public class ModbusCzytanie
    {
        /// <summary>
        /// Created on first access and reused after that; the constructor is public, so other
        /// instances with their own clients can also exist.
        /// </summary>
        public static ModbusCzytanie Singleton
        {
            get 
            {
                if (m_Obiekt == null) m_Obiekt = new ModbusCzytanie();
                return m_Obiekt; 
            }
        }


        #region Pola prywatne
        private static ModbusCzytanie m_Obiekt;
        /// <summary>
        /// Created with the object; Polacz sets its connection parameters.
        /// </summary>
        private ModbusClient ObiektModbus = new ModbusClient();
        /// <summary>
        /// Set by every failure path below; read it right after a call returns false or an empty
        /// array.
        /// </summary>
        private string m_OpisBledu = string.Empty;
        #endregion

        #region Właściwości
        public string OpisBledu
        {
            get { return m_OpisBledu; }
            set { m_OpisBledu = value; }
        }
        #endregion

        #region Konstruktor
        public ModbusCzytanie()
        {
         }
        #endregion

        /// <summary>
        /// RodzajPolaczenia 1 selects TCP to IP and Port; any other value selects a serial link
        /// where Port is the COM number, so Port 3 opens COM3. IdentyfikatorObiektu, BaudRate,
        /// Parzytosc and BityStopow apply only to the serial case.
        /// </summary>
        public bool Polacz(byte RodzajPolaczenia, string IP, int Port, byte IdentyfikatorObiektu, int BaudRate, byte Parzytosc, byte BityStopow)
        {
            try
            {
                // Closes an open link so the new settings take effect on a fresh connection.
                if (ObiektModbus.Connected) ObiektModbus.Disconnect();

                if (RodzajPolaczenia == 1)
                {
                    ObiektModbus.IPAddress = IP;
                    ObiektModbus.Port = Port;
                    // Clears a COM port name left by an earlier serial setup.
                    ObiektModbus.SerialPort = null;
                    ObiektModbus.Connect();
                }
                else
                {
                    ObiektModbus.SerialPort = "COM" + Port.ToString().Trim();
                    ObiektModbus.UnitIdentifier = IdentyfikatorObiektu;
                    ObiektModbus.Baudrate = BaudRate;
                    // Parzytosc 2 is odd, 3 is none, and 1 or any other value is even.
                    switch (Parzytosc)
                    {
                        case 2:
                            ObiektModbus.Parity = System.IO.Ports.Parity.Odd;
                            break;
                        case 3:
                            ObiektModbus.Parity = System.IO.Ports.Parity.None;
                            break;
                        case 1:
                        default:
                            ObiektModbus.Parity = System.IO.Ports.Parity.Even;
                            break;
                    }
                    // 1, 2 and 3 give one, one and a half and two stop bits; any other value keeps
                    // the client's current setting.
                    switch (BityStopow)
                    {
                        case 1:
                            ObiektModbus.StopBits = System.IO.Ports.StopBits.One;
                            break;
                        case 2:
                            ObiektModbus.StopBits = System.IO.Ports.StopBits.OnePointFive;
                            break;
                        case 3:
                            ObiektModbus.StopBits = System.IO.Ports.StopBits.Two;
                            break;
                    }
                    ObiektModbus.Connect();
                }
            }
            catch (Exception exc)
            {
                m_OpisBledu = exc.Message;
                return false;
            }
            return true;
        }

        public bool Rozlacz()
        {
            try
            {
                ObiektModbus.Disconnect();
            }
            catch (Exception exc)
            {
                m_OpisBledu = exc.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// An empty array means no connection or a failed read, with the reason in OpisBledu.
        /// </summary>
        public bool[] OdcytajRejestryDyskretne(int NumerStartowy, int Ilosc)
        {
            if (!ObiektModbus.Connected)
            {
                m_OpisBledu = "Brak połączenia";
                return new bool[0];
            }
            bool[] wynik;
            try
            {
                wynik = ObiektModbus.ReadDiscreteInputs(NumerStartowy, Ilosc);
            }
            catch (Exception exc)
            {
                m_OpisBledu = exc.Message;
                return new bool[0];
            }
            return wynik;
        }

        /// <summary>
        /// Same contract as the discrete input read, returning register values as ints.
        /// </summary>
        public int[] OdcytajRejestryWejsciowe(int NumerStartowy, int Ilosc)
        {
            if (!ObiektModbus.Connected)
            {
                m_OpisBledu = "Brak połączenia";
                return new int[0];
            }
            int[] wynik;
            try
            {
                wynik = ObiektModbus.ReadInputRegisters(NumerStartowy, Ilosc);
            }
            catch (Exception exc)
            {
                m_OpisBledu = exc.Message;
                return new int[0];
            }
            return wynik;
        }

        /// <summary>
        /// Returns false without writing when the client is not connected.
        /// </summary>
        public bool ZapiszRejestr(int NumerRejestru, int Wartosc)
        {
            if (!ObiektModbus.Connected)
            {
                m_OpisBledu = "Brak połączenia";
                return false;
            }
            try
            {
                ObiektModbus.WriteSingleRegister(NumerRejestru, Wartosc);
            }
            catch (Exception exc)
            {
                m_OpisBledu = exc.Message;
                return false;
            }
            return true;
        }

    }
}
