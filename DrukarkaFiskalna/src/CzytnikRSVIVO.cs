/*
 * Reads a card code from a VIVO reader over a serial port: it sends two bytes of value 4, reads
 * the reply and turns eight reply bytes into hex text.
 */
using System;

namespace DrukarkaFiskalna
{
    public class CzytnikRSVIVO : CzytnikRSAbstrakcyjny
    {
        public override string OdczytajCzytnik()
        {
            byte[] Tab = new byte[2];
            Tab[0] = 4;
            Tab[1] = 4;
            try
            {
                m_PortRS.Open();
            }
            catch (Exception w)
            {
                WyslijKomunikatBledu(w.Message);
                // An empty string signals both an open failure and an unusable reply.
                return "";
            }
            WyslijRS(Tab);
            Tab = OdbierzRS();
            m_PortRS.Close();
            string Kod = string.Empty;
            // The reply needs at least 12 bytes starting with 0 and '!'; bytes 2 to 9 give a
            // 16-character uppercase hex code.
            if (Tab != null && Tab.Length > 11 && Tab[0] == 0 && Tab[1] == '!')
            {
                for (int i=2;i<10;i++)
                {
                    Kod += Tab[i].ToString("X2");
                }
            }
            return Kod;
        }

        public override bool UstawPortRS(string OpisPortu)
        {
            // Adds nothing to the base port setup and passes its result through.
            if (!base.UstawPortRS(OpisPortu))
            {
                return false;
            }
            return true;
        }

        public override string NazwaCzytnika()
        {
            return "VIVO";
        }


    }
}
