using System;
namespace DrukarkaFiskalna
{
    /// <summary>
    /// GARRETRA SL500 USBhub z HL300 firmware 2.58. Wysyłamy ramkę wyboru karty, a po poprawnej odpowiedzi ramkę odczytu ID karty.
    /// </summary>
    public class CzytnikRSGarretraSL500 : CzytnikRSGARRETRARFID
    {
        public override string NazwaCzytnika()
        {
            return "GARRETRA SL500";
        }

        public override string OdczytajCzytnik()
        {

            byte[] abyCommand = new byte[10];

            abyCommand[0] = 0xAA;             //Bajt wiadomości
            abyCommand[1] = 0xBB;             //Bajt wiadomości
            abyCommand[2] = 0x06;             //Długość ramki
            abyCommand[3] = 0x00;             //ADR
            abyCommand[4] = 0x00;             //Nr kolejny wiadomości
            abyCommand[5] = 0x00;             //Stan komendy
            abyCommand[6] = 0x01;             //IC card class
            abyCommand[7] = 0x02;             //Bajt wiadomości
            abyCommand[8] = 0x52;             //Bajt wiadomości
            
            // DodajXOR fills the last byte of the frame with its checksum, which is why one byte
            // is left free.
            abyCommand = DodajXOR(abyCommand);

            try
            {
                m_PortRS.Open();
            }
            catch (Exception ee)
            {
                WyslijKomunikatBledu(ee.Message);
                return "";
            }

            //Write the command
            WyslijRS(abyCommand);

            abyCommand = OdbierzRS();
            string savedUid = string.Empty;

            // Byte 8 of the reply is the status; only 0 lets the card ID request be sent.
            if ((abyCommand != null) && (abyCommand.Length > 9) && (abyCommand[8] == 0x00))
            {
                //  Komenda OK

                // Odbierz ID karty
                abyCommand = new byte[9];

                abyCommand[0] = 0xAA;         //Bajt wiadomości
                abyCommand[1] = 0xBB;         //Bajt wiadomości
                abyCommand[2] = 0x05;         //Długość ramki
                abyCommand[3] = 0x00;         //ADR
                abyCommand[4] = 0x00;         //Nr kolejny wiadomości
                abyCommand[5] = 0x00;         //Stan komendy
                abyCommand[6] = 0x05;         //Bajt wiadomości
                abyCommand[7] = 0x0A;         //Bajt wiadomości
                abyCommand = DodajXOR(abyCommand);

                WyslijRS(abyCommand);

                abyCommand = OdbierzRS();
                // The UID is taken only from a reply of at least 14 bytes; bytes 9 to 12 give 8
                // hex digits, for example 04 A1 B2 C3 gives "04A1B2C3".
                if ((abyCommand != null) && (abyCommand.Length > 9) && (abyCommand[8] == 0x00) && (abyCommand.Length > 13))
                {
                    //  Komenda OK
                    for (int i = 9; i < 13; i++)
                    {
                        savedUid = savedUid + abyCommand[i].ToString("X2");
                    }
                }
            }

            // The port is opened and closed on every read; a reply without a card still returns an
            // empty string.
            m_PortRS.Close();

            return savedUid;
            
        }




    }

}
