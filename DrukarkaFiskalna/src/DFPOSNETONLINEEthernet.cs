/*
 * Configures a POSNET ONLINE printer for network access, either from an explicit address with an
 * optional port or by searching local IPv4 subnets for a printer whose reply contains a given
 * text. Both paths only set AdresIP and Port, except that a successful search returns with the
 * connection from PolaczZSerwerem still open. The search pings every address in a range derived
 * from each active interface's mask, then connects to and queries each host that answers, one at a
 * time.
 */
using System;
using System.Linq;
using Narzedzia;
using System.Net.Sockets;
using System.Net.NetworkInformation;

namespace DrukarkaFiskalna
{
    /// <summary>
    /// Postnet Online dla Ethernet
    /// </summary>
    public class DFPOSNETONLINEEthernet : DFPOSNETONLINE
    {
        protected override bool CzyDopisywacTekstyDoLogu
        {
            get
            {
                return true;
            }
        }

        public override bool CzyKompensataZaliczek
        {
            get
            {
                return false;
            }
        }


        /// <summary>
        /// Nazwa drukarki
        /// </summary>
        /// <returns></returns>
        public override string NazwaDrukarki()
        {
            // A non-empty TypDrukarki takes precedence over the fixed name.
            if (TypDrukarki.Length > 0)
            {
                return TypDrukarki;
            }
            return "POSNET ONLINE Ethernet";
        }

        /// <summary>
        /// Metoda usatwi parametry portu
        /// </summary>
        /// <param name="Parametry">Jeden param to numer COM lub wiele parametrow</param>
        public override void UstawKomunikacje(string Parametry,byte pNumerZwolnionejStawkiVAT)
        {
            // Marks the transport as Ethernet and clears any serial port before either branch sets
            // the address.
            CzyPolaczenieEthernet = true;
            Parametry = Parametry.Trim();
            PortRS = null;
            NumerZwolnionejStawkiVAT = pNumerZwolnionejStawkiVAT;

            // A value longer than three characters that starts with an uppercase ASCII letter is a
            // search text; anything else, such as a dotted address starting with a digit, is
            // parsed as an address and port.
            if (Parametry.Length > 3 && Parametry[0] >= 'A' && Parametry[0] <= 'Z')
            { //tu mam szukanie
                //szukam wszytkich komputerow w sieci
                string IP = string.Empty;
                string Maska = string.Empty;
                string[] Tab = new string[0];
                byte[] IPTab = new byte[0];
                // Scan width: 1 walks only the last octet, and 2 walks the last two. It is
                // declared outside the loops, so its value is shared across addresses.
                byte CzwartyOffset = 1;
                foreach (NetworkInterface Interface in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (Interface.OperationalStatus == OperationalStatus.Up && Interface.Supports(NetworkInterfaceComponent.IPv4))
                    {


                        // Every IPv4 unicast address of every active interface is scanned in turn,
                        // so a machine with two adapters searches both subnets.
                        foreach (UnicastIPAddressInformation IPInformation in Interface.GetIPProperties().UnicastAddresses)
                        {
                            if (IPInformation.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork) //IPv4
                            {
                                IP = IPInformation.Address.ToString();
                                Maska = IPInformation.IPv4Mask.ToString();
                                Tab = Maska.Split('.');
                                // A mask with fewer than four parts falls back to scanning one
                                // octet.
                                if (Tab.Length < 4)
                                { //ERROR
                                    CzwartyOffset = 1;
                                }
                                else
                                {
                                    if (!Tab[3].Contains("255"))
                                    {
                                        CzwartyOffset = 1; ;
                                    }
                                    if (!Tab[2].Contains("255"))
                                    {
                                        CzwartyOffset = 2;
                                    }
                                }
                                Tab = IP.Split('.');
                                if (Tab.Length > 3)
                                {
                                    IPTab = new byte[4];
                                    // Octets that fail to parse become 0.
                                    if (!byte.TryParse(Tab[0], out IPTab[0]))
                                    {
                                        IPTab[0] = 0;
                                    }
                                    if (!byte.TryParse(Tab[1], out IPTab[1]))
                                    {
                                        IPTab[1] = 0;
                                    }
                                    if (!byte.TryParse(Tab[2], out IPTab[2]))
                                    {
                                        IPTab[2] = 0;
                                    }
                                    if (!byte.TryParse(Tab[3], out IPTab[3]))
                                    {
                                        IPTab[3] = 0;
                                    }
                                    if (CzwartyOffset == 1)
                                    {
                                        IPTab[3] = 0;
                                    }
                                    else if (CzwartyOffset == 2)
                                    {
                                        IPTab[3] = 0;
                                        IPTab[2] = 0;
                                    }
                                    bool Znaleziono = false;
                                    // Every probed printer is contacted on port 6666.
                                    Port = 6666;
                                    Ping pingSender = new Ping();
                                    PingOptions options = new PingOptions();
                                    options.DontFragment = true;
                                    byte[] buffer = new byte[32];
                                    for (int i = 0; i < buffer.Length; i++)
                                    {
                                        buffer[i] = (byte)(i + 1);
                                    }
                                    
                                    PingReply reply = null;
                                    // Znaleziono is only set to end the scan; a match leaves the
                                    // method through return instead.
                                    while (!Znaleziono)
                                    {
                                        AdresIP = IPTab[0].ToString().Trim() + "." + IPTab[1].ToString().Trim() + "." + IPTab[2].ToString().Trim() + "." + IPTab[3].ToString().Trim();
                                        // Each address gets a 30 ms ping timeout, so a two-octet
                                        // scan of 65,536 addresses can take over half an hour when
                                        // few hosts answer.
                                        reply = pingSender.Send(AdresIP, 30, buffer,options);
                                        if (reply.Status == IPStatus.Success)
                                        {
                                            // Only hosts that answer the ping are connected to and
                                            // queried with the scomm command.
                                            if (PolaczZSerwerem())
                                            {
                                                DataSetKomendy = new DSKomenda();
                                                string[] Odpowiedz = new string[0];
                                                if (KomendaProtokolPOSNET("scomm", DataSetKomendy, ref Odpowiedz,0))
                                                {
                                                    // The third-from-last reply field, minus its first
                                                    // two characters, must contain the search text
                                                    // (case-sensitive) for the printer to be accepted.
                                                    if (Odpowiedz.Length > 2 && Odpowiedz[Odpowiedz.Length - 3].Substring(2, Odpowiedz[Odpowiedz.Length - 3].Length - 2).Contains(Parametry))
                                                    {
                                                        // Returning here keeps AdresIP, Port and the open
                                                        // connection of the matched printer.
                                                        return;
                                                    }
                                                }
                                                // A responding host that does not match is
                                                // disconnected before the next address.
                                                Rozlacz(); //to znaczy ze tu nie ma
                                            }
                                        }

                                        // Advances the address like an odometer: x.y.1.255 ends a
                                        // one-octet scan, while a two-octet scan rolls over to
                                        // x.y.2.0 and stops after x.y.255.255 has been probed.
                                        if (IPTab[3] < 255)
                                        {
                                            IPTab[3]++;
                                        }
                                        else
                                        {
                                            if (CzwartyOffset == 1)
                                            {
                                                Znaleziono = true; 
                                                break;
                                            }
                                            else
                                            {
                                                IPTab[3] = 0;
                                                if (IPTab[2] < 255)
                                                {
                                                    IPTab[2]++;
                                                }
                                                else
                                                {
                                                    Znaleziono = true;
                                                    break;
                                                }
                                            }
                                        }

                                    }//while
                                }//if
                            }//if
                        }//foreach
                    } //if
                } //foreach


            }
            else
            {
                string[] Tab = Parametry.Split(new char[] { ',', '|', ';', ':' });
                try
                {
                    AdresIP = Tab[0].Trim();
                    if (Tab.Length > 1)
                    {
                        // A missing or non-numeric port falls back to 6666.
                        if (!int.TryParse(Tab[1].Trim(), out Port))
                        {
                            Port = 6666;
                        }
                    }
                    else
                    {
                        Port = 6666;
                    }
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
