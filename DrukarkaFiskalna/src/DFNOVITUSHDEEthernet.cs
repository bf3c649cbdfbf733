/*
 * Configures the Novitus HDe printer for a network link instead of a serial port. UstawKomunikacje
 * sets CzyPolaczenieEthernet, sets PortRS to null, stores the exempt VAT rate number, and parses
 * an address and port from the parameter string.
 */
using System;
using System.Windows.Forms;
using System.Data.Common;

namespace DrukarkaFiskalna
{
    public class DFNOVITUSHDEEthernet : DrukarkaNovitusHDe
    {
        public override string NazwaDrukarki()
        {
            return "NOVITUS HDe Ethernet";
        }

        public override void UstawKomunikacje(string Parametry, byte pNumerZwolnionejStawkiVAT)
        {
            CzyPolaczenieEthernet = true;
            Parametry = Parametry.Trim();
            PortRS = null;
            NumerZwolnionejStawkiVAT = pNumerZwolnionejStawkiVAT;

            string[] Parametry1;

            // Comma, pipe, semicolon or colon split the address from the port, so 'host:6001'
            // gives AdresIP 'host' and Port 6001. A missing or non-numeric port falls back to
            // 5001.
            Parametry1 = Parametry.Split(new char[] { ',', '|', ';', ':' });

            try
            {
                AdresIP = Parametry1[0].Trim();
                if (Parametry1.Length > 1)
                {
                    if (!int.TryParse(Parametry1[1].Trim(), out Port))
                    {
                        Port = 5001;
                    }
                }
                else
                {
                    Port = 5001;
                }

            }
            catch (Exception)
            {
            }
        }
    }
}
