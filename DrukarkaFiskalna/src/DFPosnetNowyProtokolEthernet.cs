/*
 * Sets up a protocol printer reached over Ethernet. The parameters are either an address with an
 * optional port, defaulting to 6666, or a search text. A search text is anything longer than three
 * characters that starts with an uppercase letter. In search mode, every active non-loopback IPv4
 * address's /24 or /16 range is pinged, and each responder gets a connection and an "scomm"
 * command. The first connection whose reply matches the text is kept.
 */
using System;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using Narzedzia;

namespace DrukarkaFiskalna
{
	/// <summary>
	/// klient oczekujacy
	/// </summary>
	public class DFPosnetNowyProtokolEthernet : DFProtokolPOSNET
	{
		protected override bool CzyDopisywacTekstyDoLogu
		{
			get { return true; }
		}

		protected override int MozliwaPrzerwaWTransmisjiTCPMilisekund
		{
			get { return 10; }
		}

		public override string NazwaDrukarki()
		{
			if (TypDrukarki.Length > 0) { return TypDrukarki; }
			return "Protokół POSNET łącze Ethernet";
		}

		public override void UstawKomunikacje(string Parametry, byte pNumerZwolnionejStawkiVAT)
		{
			CzyPolaczenieEthernet = true;
			Parametry = Parametry.Trim();
			PortRS = null;
			NumerZwolnionejStawkiVAT = pNumerZwolnionejStawkiVAT;

			bool DoApstracyjnego = false;
			// Character codes 65–90 are 'A' to 'Z'.
			if (Parametry.Length > 3 && Parametry[0] >= 65 && Parametry[0] <= 90) { DoApstracyjnego = true; }//Abstracyjny
			if (DoApstracyjnego)
			{
				string Eth = string.Empty;
				string MaskaEth = string.Empty;
				string[] cs = new string[0];
				byte[] ip = new byte[0];
				// A t of 1 scans the last octet (256 addresses); a t of 2 scans the last two.
				byte t = 1;//ustawienie maski dla podsieci

				foreach (NetworkInterface myAdapter in NetworkInterface.GetAllNetworkInterfaces())
				{
					if (myAdapter.OperationalStatus == OperationalStatus.Up && myAdapter.Supports(NetworkInterfaceComponent.IPv4) && myAdapter.NetworkInterfaceType != NetworkInterfaceType.Loopback)
					{
						foreach (UnicastIPAddressInformation udpInfo in myAdapter.GetIPProperties().UnicastAddresses)
						{
							if (udpInfo.Address.AddressFamily == AddressFamily.InterNetwork)
							{
								Eth = udpInfo.Address.ToString();
								MaskaEth = udpInfo.IPv4Mask.ToString();

								cs = MaskaEth.Split('.');

								if (cs.Length < 4) { t = 1; }

								else
								{
									if (!cs[3].Contains("255")) { t = 1; }
									if (!cs[2].Contains("255")) { t = 2; }
								}

								cs = Eth.Split('.');
								if (cs.Length > 3)
								{
									ip = new byte[4];
									// An octet that fails to parse becomes 0.
									if (!byte.TryParse(cs[0], out ip[0])) { ip[0] = 0; }
									if (!byte.TryParse(cs[1], out ip[1])) { ip[1] = 0; }
									if (!byte.TryParse(cs[2], out ip[2])) { ip[2] = 0; }
									if (!byte.TryParse(cs[3], out ip[3])) { ip[3] = 0; }

									if (t == 1)
									{
										ip[3] = 0;
									}
									else if (t == 2)
									{
										ip[3] = 0;
										ip[2] = 0;

									}

									bool ZakonczPetle = false;
									Port = 6666;
									Ping Skaner = new Ping();
									PingOptions Opcje = new PingOptions();
									Opcje.DontFragment = true;
									byte[] DanePing = new byte[32];

									for (int i = 0; i < DanePing.Length; i++)
									{
										DanePing[i] = (byte)(i + 1);
									}

									PingReply Odpowiedz = null;

									while (!ZakonczPetle)
									{
										AdresIP = ip[0].ToString().Trim() + "." + ip[1].ToString().Trim() + "." + ip[2].ToString().Trim() + "." + ip[3].ToString().Trim();
										//Sprawdzanie zakresu
										Odpowiedz = Skaner.Send(AdresIP, 30, DanePing, Opcje);
										if (Odpowiedz.Status == IPStatus.Success)
										{
											if (PolaczZSerwerem())
											{
												this.DataSetKomendy = new DSKomenda();
												cs = new string[0];

												if (KomendaProtokolPOSNET("scomm", this.DataSetKomendy, ref cs, 0) && cs.Length > 2)
												{
													// A match takes the third-from-last reply field,
													// minus its first two characters, and needs it to
													// contain the search text. Returning here leaves the
													// connection open, with AdresIP and Port set.
													if (cs[cs.Length - 3].Substring(2, cs[cs.Length - 3].Length - 2).Contains(Parametry)) { return; }
												}

												Rozlacz();
											}
										}

										// With t=1 the scan stops after .255. With t=2 the last
										// octet wraps and the third advances, stopping after
										// x.x.255.255.
										if (ip[3] < 255)
										{
											ip[3]++;
										}
										else
										{
											if (t == 1) { ZakonczPetle = true; }
											else
											{
												ip[3] = 0;
												if (ip[2] < 255) { ip[2]++; }
												else { ZakonczPetle = true; }
											}
										}
									}
								}
							}
						}
					}
				}
				return;
			}
			string[] Parametr = Parametry.Split(',', '|', ';', ':');

			try
			{
				AdresIP = Parametr[0].Trim();

				if (Parametr.Length > 1)
				{
					if (!int.TryParse(Parametr[1].Trim(), out Port)) { Port = 6666; }
				}
				else { Port = 6666; }
			}
			catch (Exception) { }
		}
	}
}
