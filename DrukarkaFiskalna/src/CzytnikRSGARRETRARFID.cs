using System;

namespace DrukarkaFiskalna
{
    /// <summary>
    /// Obsluga czytnika
    /// </summary>
    public class CzytnikRSGARRETRARFID : CzytnikRSAbstrakcyjny
    {
        /// <summary>
        /// funkcja pomocnicza
        /// </summary>
        /// <param name="p_tab"></param>
        /// <returns></returns>
        protected byte[] DodajXOR(byte[] Weszlo)
        {
            byte[] tmpwszytko = new byte[Weszlo.Length];

            byte XOR = Weszlo[4];

            for (int i = 0; i < Weszlo.Length - 1; i++)
            {
                tmpwszytko[i] = Weszlo[i];

                if (i > 4)
                {
                    XOR = (byte)(XOR ^ tmpwszytko[i]);
                }
            }

            tmpwszytko[Weszlo.Length - 1] = XOR;

            return tmpwszytko;
        }


        /// <summary>
        /// Obsluga czytnika
        /// </summary>
        /// <returns></returns>
        public override string OdczytajCzytnik()
        {
            byte[] tabwysylaneDane = new byte[10];
            tabwysylaneDane[0] = 0xaa; // poczatek ramki
            tabwysylaneDane[1] = 0xbb; // poczatek ramki
            tabwysylaneDane[2] = 0x06;//dlugosc wiadomosci
            tabwysylaneDane[3] = 0x00;//sterowanie
            tabwysylaneDane[4] = 0x00;//operacja
            tabwysylaneDane[5] = 0x00;//part operacji
            tabwysylaneDane[6] = 0x01;//ilosc danych operacji
            tabwysylaneDane[7] = 0x02;//poczatek operacji - osatnie dwa bity czyli 02 -> czy jest karta oraz czy zjest zgodnosc
            tabwysylaneDane[8] = 0x52;//wersja
            //po tym xor jako znak konca
            tabwysylaneDane = DodajXOR(tabwysylaneDane);

            // na poczatek sprawdzamy czy jest czytnik
            try
            {
                // The port is opened here for the whole exchange, so WyslijRS and OdbierzRS leave
                // it open. It is closed at the end of the method.
                m_PortRS.Open();
            }
            catch (Exception ex)
            {
                WyslijKomunikatBledu(ex.Message);
                return "";
            }

            try
            {
            WyslijRS(tabwysylaneDane);

            byte[] tabodbieranedane;
            tabodbieranedane = OdbierzRS();
            string strZwrot = string.Empty;
            if (tabodbieranedane != null)
            {
                if (tabodbieranedane.Length > 9)
                {
                    // Byte 8 of the reply is treated as the status, where 0 means success. Only
                    // then are the wait and read commands sent.
                    if (tabodbieranedane[8] == 0)
                    {
                        // proba czekania na karte
                        tabwysylaneDane = new byte[10];
                        tabwysylaneDane[0] = 0xaa; // poczatek ramki
                        tabwysylaneDane[1] = 0xbb; // poczatek ramki
                        tabwysylaneDane[2] = 0x06;//dlugosc wiadomosci
                        tabwysylaneDane[3] = 0x00;//sterowanie
                        tabwysylaneDane[4] = 0x00;//operacja
                        tabwysylaneDane[5] = 0x00;//part operacji
                        tabwysylaneDane[6] = 0x06;//ilosc danych operacji
                        tabwysylaneDane[7] = 0x01;
                        tabwysylaneDane[8] = 0x0a;
                        //po tym xor jako znak konca
                        tabwysylaneDane = DodajXOR(tabwysylaneDane);

                        WyslijRS(tabwysylaneDane);

                        // oczekiwanie na odpowiedz
                        OdbierzRS();

                        // jesli karta w srodku czytamy jej dane

                        tabwysylaneDane = new byte[9];
                        tabwysylaneDane[0] = 0xaa; // poczatek ramki
                        tabwysylaneDane[1] = 0xbb; // poczatek ramki
                        tabwysylaneDane[2] = 0x05;//dlugosc wiadomosci
                        tabwysylaneDane[3] = 0x00;//sterowanie
                        tabwysylaneDane[4] = 0x00;//operacja
                        tabwysylaneDane[5] = 0x00;//part operacji
                        tabwysylaneDane[6] = 0x02;//ilosc danych operacji
                        tabwysylaneDane[7] = 0x02;//poczatek operacji - osatnie dwa bity czyli 02 -> czy jest karta oraz czy zjest zgodnosc
                        //po tym xor jako znak konca
                        tabwysylaneDane = DodajXOR(tabwysylaneDane);

                        WyslijRS(tabwysylaneDane);

                        // czekamy wiadomosci z pytaniem
                        tabodbieranedane = OdbierzRS();

                        if (tabodbieranedane != null && tabodbieranedane.Length > 9)
                        {
                            // Byte 8 of the reply is taken as the status. On success, bytes 9 to
                            // 12 become the card ID as 8 hex characters.
                            if (tabodbieranedane[8] == 0 && tabodbieranedane.Length > 13)
                            {
                                //identyfikator jest od 9-13
                                for (int i = 9; i < 13; i++)
                                {
                                    strZwrot += tabodbieranedane[i].ToString("X2");
                                }
                            }
                        }
                    }
                }
            }
                return strZwrot;
            }
            finally
            {
                m_PortRS.Close();
            }
        }

        /// <summary>
        /// Inizjalizacja czytnika
        /// </summary>
        /// <param name="NrPortuRS"></param>
        public override bool UstawPortRS(string OpisPortu)
        {
            if (!base.UstawPortRS(OpisPortu))
            {
                return false;
            }

            //jeśli nie ma spec to wpisujemy nasz standard
            if (OpisPortu.Contains(",") == false)
            {
                m_PortRS.BaudRate = 19200;// szybkosc transmisji
            }

            return true;
        }

        /// <summary>
        /// Obsluga czytnika
        /// </summary>
        /// <returns></returns>
        public override string NazwaCzytnika()
        {
            return "GARRETRA RFID";
        }

    }
}
