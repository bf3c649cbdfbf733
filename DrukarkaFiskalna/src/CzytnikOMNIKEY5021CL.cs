using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Narzedzia;

namespace DrukarkaFiskalna
{
	public class CzytnikOMNIKEY5021CL : CzytnikRSAbstrakcyjny
	{
		private UruchomienieProgramuZewnetrznego Uruchomienie = new UruchomienieProgramuZewnetrznego();
		private string AdresUrzadzenia = string.Empty;

		#region API PC/SC
		#region Structures

		public struct SCARD_IO_REQUEST
		{
			public int dwProtocol;
			public int cbPciLength;
		}
		#endregion

		#region APIs

		[DllImport("WinScard.dll")]
		private static extern int SCardEstablishContext(uint dwScope, IntPtr notUsed1, IntPtr notUsed2, out IntPtr phContext);

		[DllImport("WinScard.dll")]
		private static extern int SCardReleaseContext(IntPtr phContext);

		[DllImport("WinScard.dll")]
		private static extern int SCardConnect(IntPtr hContext, string cReaderName, uint dwShareMode, uint dwPrefProtocol, ref IntPtr phCard, ref IntPtr ActiveProtocol);

		[DllImport("WinScard.dll")]
		private static extern int SCardDisconnect(IntPtr hCard, int Disposition);

		[DllImport("WinScard.dll", EntryPoint = "SCardListReadersA", CharSet = CharSet.Ansi)]
		private static extern int SCardListReaders(IntPtr hContext, Byte[] mszGroups, Byte[] mszReaders, ref uint pcchReaders);

		[DllImport("winscard.dll")]
		public static extern int SCardTransmit(int hCard, ref SCARD_IO_REQUEST pioSendRequest, ref byte SendBuff, int SendBuffLen, ref SCARD_IO_REQUEST pioRecvRequest, ref byte RecvBuff, ref int RecvBuffLen);
		[DllImport("winscard.dll")]
		private static extern int SCardTransmit(IntPtr hCard, ref SCARD_IO_REQUEST pioSendRequest, ref byte SendBuff, int SendBuffLen, ref SCARD_IO_REQUEST pioRecvRequest, ref byte RecvBuff, ref int RecvBuffLen);

		#endregion
		#endregion

		public override string NazwaCzytnika()
		{
			return "Omnikey 5021 CL"; 
		}

		public override bool UstawPortRS(string OpisPortu)
		{
			OpisPortu = OpisPortu.Trim();
			// An empty description falls back to the default device address "0006 0001".
			AdresUrzadzenia = OpisPortu.Length > 0 ? OpisPortu : "0006 0001";
			return true;
		}

		protected bool UruchomDriver(string ParametryProgramu)
		{
			Uruchomienie.NazwaProgramu = "OdczytInterfaceHID.exe";
			Uruchomienie.Katalog = System.Environment.CurrentDirectory + "\\Urzadzenia";
			return Uruchomienie.Wykonaj(ParametryProgramu.Trim(), 15, false);
		}

		public override bool _CzyUzywamyPortuRS
		{
			get { return false; }
		}

		/// <summary>
		/// Returns the UID of the first card found as a hex string, or an empty string when no
		/// reader holds a card.
		/// </summary>
		public override string OdczytajCzytnik()
		{
			string value = string.Empty;
			IntPtr mContext = IntPtr.Zero;

			try
			{
				List<string> MListaReaderow = new List<string>();
				uint MListaReaderowLen = 0;
				int MListaReaderowPos = -1;
				Char c = '\0';

				// Get stuff set up and discover all PC/SC readers
				SCardEstablishContext(2, IntPtr.Zero, IntPtr.Zero, out mContext);

				// The first call only asks for the buffer size; the second fills the
				// double-null-terminated list of reader names.
				SCardListReaders(mContext, null, null, ref MListaReaderowLen);
				Byte[] MListaReaderowPtr = new Byte[MListaReaderowLen];
				SCardListReaders(mContext, null, MListaReaderowPtr, ref MListaReaderowLen);

				// Fill the list with the PC/SC reader names
				System.Text.ASCIIEncoding MEncoder = new System.Text.ASCIIEncoding();
				String cs = MEncoder.GetString(MListaReaderowPtr); int cslen = (int)MListaReaderowLen; // Need "cs" and "cslen" since the byte array is lopped off on the first string()
				// Splits the multi-string at each null until an empty name, i.e. the terminating
				// second null, is reached.
				if (cslen > 0)
				{
					while (cs[0] != c)
					{
						MListaReaderowPos = cs.IndexOf(c);
						string TestReaderName = cs.Substring(0, MListaReaderowPos);
						MListaReaderow.Add(TestReaderName); // Iterate through each null-terminated string, and add to list
						cslen = cslen - (TestReaderName.Length + 1); // Lop off the null-terminated string we just added to list
						cs = cs.Substring(MListaReaderowPos + 1, cslen); // Ditto
					}
				}

				// Try each PC/SC reader on the system, looking for a card
				IntPtr scPtr = IntPtr.Zero;
				IntPtr saPtr = IntPtr.Zero;

				Int32 i;
				i = 0;

				// PC/SC GET DATA APDU, FF CA 00 00, asking for 4 bytes of card UID.
				byte[] acmd = {0xff, 0xca, 00, 00, 04 }; //dane wejsciowe
				byte[] acmdrep = new byte[10]; //odpowiedz
				Int32 recbuf = acmdrep.Length;

				SCARD_IO_REQUEST pci = new SCARD_IO_REQUEST(); //protocol control information

				foreach (string TestReaders in MListaReaderow)
				{
					try
					{
						// Share mode 2 is shared access; protocols 3 allow T=0 or T=1.
						i = SCardConnect(mContext, TestReaders, 2, 3, ref scPtr, ref saPtr);
						if (i == 0) //stan - 0: sukces, inaczej system wydaje blad
						{
							//save the active protocol
							pci.dwProtocol = (int)saPtr;
							// The PCI length is 8, the size of the two-int struct.
							pci.cbPciLength = 8;


							//wysyłanie komendy z danymi do karty
							i = SCardTransmit(scPtr, ref pci, ref acmd[0], acmd.Length, ref pci, ref acmdrep[0], ref recbuf);
							if (i == 0) //sukces
							{
								// Bytes are read from the end of the whole 10-byte buffer
								// regardless of recbuf, so the result always has 20 hex digits,
								// with the UID reversed.
								for (Int32 j = acmdrep.Length - 1; j >= 0; j--) { value += acmdrep[j].ToString("X2"); }
							}
							// Stops at the first reader that connects, even if the transmit
							// failed.
							break; //jezeli zostal znaleziony czytnik z karta to przerywamy 
						}
					}
					catch (System.Exception)
					{
					}
					finally //wykona sie bez wzgledu na wynik  portow
					{
						// Disconnect runs for every reader tried, including those whose connect
						// failed.
						SCardDisconnect(scPtr, 0); //zamykanie kontaktu z czytnikiem
					}
				}
			}
			finally
			{
				SCardReleaseContext(mContext);
			}

			return value;
		}
	}
}
