/*
 * Reads a number from a NETRONIX card reader over the serial port through the port and
 * send/receive helpers inherited from CzytnikRSAbstrakcyjny. The port is opened and three command
 * frames are sent in a fixed order: enable, request, then a closing frame. Each frame is followed
 * by a 10 ms pause and a read. Only the reply to the request is checked and decoded into a number.
 * Any failure before decoding yields an empty string.
 */
using System;
using Narzedzia;
using System.IO.Ports;
using System.Threading;

namespace DrukarkaFiskalna
{
    public class CzytnikNETRONIX : CzytnikRSAbstrakcyjny
    {
        public override string NazwaCzytnika() { return "NETRONIX"; }

        public CzytnikNETRONIX() : base() 
        {
        }

        public override string OdczytajCzytnik()
        {
            // Without a configured port nothing is sent and no error is reported.
            if (m_PortRS == null)
                return "";

            // protokół ECR stosowany w czytnikach NETRONIX

            // włączenie czytnika głównego
            try
            {
                m_PortRS.Open();
            }
            catch (Exception e)
            {
                // The exception text is reported with the "WRS1" prefix, and the method returns
                // before any frame is sent.
                WyslijKomunikatBledu("WRS1" + e.Message);
                return "";
            }
            byte[] napis = new byte[5];
            napis[0] = 1;						// header1
            napis[1] = 5;						// header2
            napis[2] = 0x80;					// komenda=80h
            napis[3] = (byte)('Y');				// "YM" - włączenie czytnika
            napis[4] = (byte)('M');
            WyslijRS(napis);

            // The pause gives the reader time to answer before OdbierzRS is called.
            Thread.Sleep(10);   
            napis = OdbierzRS();

            // zażądanie podania numeru PESEL
            napis = new byte[16];
            napis[0] = 1;						// header1
            napis[1] = 16;						// header2
            napis[2] = 0x10;					// komenda=0x10
            napis[3] = 0x26;					// subkomenda=0x26
            napis[4] = 0;
            napis[5] = 0;
            napis[6] = 0;
            napis[7] = 0;
            napis[8] = 0;
            napis[9] = 0;
            napis[10] = 0;
            napis[11] = 0;
            napis[12] = 0;
            napis[13] = 0;
            napis[14] = 1;						// 2 bajty CRC
            napis[15] = 11;					// CRC
            WyslijRS(napis);

            Thread.Sleep(10);   
            napis = OdbierzRS();

            // The reply is rejected if it is missing, shorter than 14 bytes, or if its second byte
            // (the declared length) differs from the real byte count; for example, a 16-byte reply
            // needs napis[1] == 16.
            bool bladOdczytu = false;
            if (napis == null || napis.Length < 14)
                bladOdczytu = true;
            else if (napis.Length != napis[1])
                bladOdczytu = true;

            if (bladOdczytu)
            {
                try
                {
                    // Errors while closing are ignored, so a failed read always ends with the
                    // empty string.
                    m_PortRS.Close();
                }
                catch (Exception)
                {
                }
                return "";
            }

            // Bytes 3 to 6 are read least significant first: 0x39, 0x30, 0x00, 0x00 gives 57 +
            // 48*256 = 12345. Four bytes fit in a long without overflow.
            long numer = 0;
            long mnoznik = 1;
            for (int i = 3; i < 7; i++)
            {
                numer += mnoznik * napis[i];
                mnoznik *= 256;
            }


            // wyłączenie czytnika środkowego
            napis = new byte[5];
            napis[0] = 1;						// header1
            napis[1] = 5;						// header2
            napis[2] = 0x94;					// komenda=94h
            napis[3] = 0x0B;					// kod dostępu (starszy bajt)
            napis[4] = 0xF8;					// kod dostępu (młodszy bajt)
            WyslijRS(napis);

            Thread.Sleep(10);   
            napis = OdbierzRS();

            m_PortRS.Close();

            // The number is returned as plain decimal text, so leading zeros are lost.
            return numer.ToString().Trim();
        }

    }
}
