/*
 * Reads a card value from a card reader over TCP with a fixed request and reply exchange, using
 * connection calls supplied by the base class. UstawPortRS parses a host and port description into
 * the base fields m_strNazwaSerwera and m_iPort, and checks them with one connect and disconnect.
 * OdczytajCzytnik then sends a one-byte handshake and expects byte 6 back. It sends a framed
 * request carrying Parametry.RCKNumer and splits the reply into fields on '³'. Every return path
 * has closed the TCP link by the time it returns, and an empty string stands for no value read.
 */
using System;
using System.Linq;
using Narzedzia;

namespace DrukarkaFiskalna
{
    public class CzytnikSALTO : CzytnikRSAbstrakcyjny
    {
        public override bool _CzyNadajeSieDoIdentyfikacjiPracownikow
        {
            get { return false; }
        }

        protected override int _OpoznienieOdczytuTCP
        {
            get { return 100; }
        }

        public override int _OpoznieniePoOdczycieWMilisekundach
        {
            get
            {
                return 1500;
            }
        }

        public override bool UstawPortRS(string OpisPortu)
        {
            // Colon, semicolon or comma may separate host and port, so 'host:1234', 'host;1234'
            // and 'host,1234' all give Parametry[0] = 'host' and Parametry[1] = '1234'. Any
            // further fields are ignored, and fewer than two fields fail before anything is
            // stored.
            char[] rozdzielacz = { ':', ';', ',' };

            string[] Parametry = OpisPortu.Trim().Split(rozdzielacz);

            if (Parametry.Length < 2)
            {
                WyslijKomunikatBledu(Napisy.Napis("Błąd ustawienia portu czytnika"));
                return false;
            }

            m_strNazwaSerwera = Parametry[0];

            if (lzstring.IsNumeric(Parametry[1]))
            {
                m_iPort = WalkaZNullami.Int2Int(Parametry[1]);
            }
            else
            {
                WyslijKomunikatBledu(Napisy.Napis("Port TCP nie jest wartością numeryczną"));
                return false;
            }


            // The connection is opened only to test the stored host and port, and on success it is
            // closed again at once. The caller gets the result of that test connect.
            bool wynik = PolaczZSerwerem();
            if (wynik)
            {
                RozlaczTCP();
            }

            return wynik;
        }

        public override string NazwaCzytnika()
        {
            return "Czytnik kart SALTO";
        }

        public override int _Opoznienie
        {
            get
            {
                return 0;
            }
        }

        public override string OdczytajCzytnik()
        {
            //ENQ 05
            //ACK 06

            byte[] data = new byte[1];
            // If the reply is empty or its first byte is not 6, the link is closed and no further
            // bytes are sent.
            data[0] = 5;
            WyslijKomendeTCP(data);
            byte[] Odebrane = OdczytajOdpowiedzTCP();

            if (Odebrane.Length == 0)
            {
                RozlaczTCP();
                return string.Empty;
            }

            if (Odebrane[0] != 6)
            {
                RozlaczTCP();
                return string.Empty;
            }

            data = new byte[11];
            string Numer = Parametry.RCKNumer.ToString().Trim();

            // The frame is 10 fixed bytes plus the number: five come before it and five after it.
            // For a three-character number such as '123' the array has 13 bytes. The digits fill
            // indexes 5 to 7, '³' sits at 8, byte 0x52 at 9, '³' at 10, and the closing bytes 3
            // and 0xD sit at 11 and 12.
            data = new byte[10 + Numer.Length];

            data[0] = 2;
            data[1] = (byte)'³';
            data[2] = 0x4c;
            data[3] = 0x54;
            data[4] = (byte)'³';

            for (int k = 0; k < Numer.Length; k++)
            {
                // Each character is cast straight to a byte, so only characters below 256 keep
                // their value.
                data[5 + k] = (byte)Numer[k];
            }

            data[5 + Numer.Length] = (byte)'³';

            data[6 + Numer.Length] = 0x52;

            data[7 + Numer.Length] = (byte)'³';

            data[8 + Numer.Length] = 0x3;
            data[9 + Numer.Length] = 0xD;

            WyslijKomendeTCP(data);
            Odebrane = OdczytajOdpowiedzTCP();

            if (Odebrane.Length == 0)
            {
                RozlaczTCP();
                return string.Empty;
            }

            if (Odebrane[0] != 6)
            {
                RozlaczTCP();
                return string.Empty;
            }

            // The 6 may arrive on its own. When the reply held only that byte, a second read
            // fetches the rest.
            if (Odebrane.Length <= 1)
            {
                Odebrane = OdczytajOdpowiedzTCP();
            }

            // Replies shorter than 11 bytes are rejected as no read.
            if (Odebrane.Length < 11)
            {
                RozlaczTCP();
                return string.Empty;
            }

            RozlaczTCP();

            string Bufor = string.Empty;
            int i = 0;
            // Skips leading bytes equal to 6, 2 or '³', so parsing starts at the first payload
            // character.
            do
            {
                if (Odebrane[i] == 6 || Odebrane[i] == 2 || Odebrane[i] == '³')
                {
                    i++;
                }
            }
            while (Odebrane[i] == 6 || Odebrane[i] == 2 || Odebrane[i] == '³');

            // The last byte of the reply is left out of Bufor.
            for (int j = i; j < (Odebrane.Length - 1); j++)
            {
                Bufor += (char)Odebrane[j];
            }
            //LTxxxxxxxxxxxx³08³

            string[] symbole = Bufor.Split('³');
            // The first '³'-separated field must contain 'LT'. The value itself is taken from the
            // third field, symbole[2].
            if (!symbole[0].Contains("LT"))
            {
                return string.Empty;
            }

            // When the third field contains LD, LM, LR or LC, no value is returned. Instead a
            // fixed 11-byte frame is sent and its reply is read, with the same second read if only
            // one byte came back. The method then ends with an empty string.
            if (symbole[2].Contains("LD") || symbole[2].Contains("LM") || symbole[2].Contains("LR") || symbole[2].Contains("LC"))
            {
                data = new byte[11];
                data[0] = 2;
                data[1] = (byte)'³';
                data[2] = 0x4c;
                data[3] = (byte)'1';
                data[4] = (byte)'³';
                data[5] = (byte)'1';
                data[6] = (byte)'³';
                data[7] = 0x52;
                data[8] = (byte)'³';
                data[9] = 0x3;
                data[10] = 0xD;
                WyslijKomendeTCP(data);
                Odebrane = OdczytajOdpowiedzTCP();

                if (Odebrane.Length <= 1)
                {
                    Odebrane = OdczytajOdpowiedzTCP();
                }

                RozlaczTCP();
            }
            else
            {
                // Any other third field is returned unchanged as the value read.
                return symbole[2];
            }

            return string.Empty;
        }
    }
}
