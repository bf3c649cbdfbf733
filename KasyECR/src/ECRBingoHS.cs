/*
 * Drives a cash register over TCP or a serial port using a framed binary protocol, and uses it to
 * clear, zero, program and read the device. Every command goes through WyslijKomunikatHS, which
 * escapes, checksums and frames the fields, opens the link for that call only when it is not
 * already open, and hands back the raw reply. ObrobOdpowiedz then unescapes that reply and decodes
 * its typed fields into a list that callers index by position. Wyczysc, Wyzeruj, Zaprogramuj and
 * Odczytaj each call StartKomunikacjiZKasa before their device commands, because it fills
 * PodTypKasy and CzyZalogowanyKasjer, which later steps use to choose commands or skip the daily
 * report. WykryjStroneKodowa sets StronaKodowaKasy, the encoding used when DaneBingoWysylka fields
 * become bytes. Long device jobs are awaited by polling in StanInstrukcjiZlozonej, and Odczytaj
 * turns the records it reads into shifts, transactions and order documents through SQL helper
 * calls.
 */
namespace KasyECR
{
	#region DEKLARACJA
	using System;
	using System.Data;
	using System.Collections.Generic;
	#endregion
	/// <summary>
	/// Klasa do obsługi kas Posnet Bingo/NEO
	/// </summary>
	public class ECRBingoHS : ECRAbstrakcyjna
	{
		#region DEKLARACJA KONSTRUKTORA
        /// <summary>
        /// Domyślny konstruktor klasy Bingo/NEO
	    /// </summary>
		/// <param name="SSPID">Numer stanowiska na którym będzie działać sterownik</param>
		#endregion
		public ECRBingoHS(int SSPID) : base(SSPID) 
		{
			// The connection text inherited from the base class decides the transport. Any
			// occurrence of "IP", in any letter case, selects TCP, and everything else is treated
			// as a serial port description.
			if(OpisPolaczenia.ToUpper().Contains("IP"))
			{
				CzyPolaczenieTCP = true;
				// The first two characters are dropped as the prefix and the rest is split on ':'
				// or ','. For example, "IPhost:2000" gives AdresIP "host" and Port 2000, while
				// "IPhost" with no port part keeps the default 1000.
				OpisPolaczenia = OpisPolaczenia.Substring(2).Trim();
				string[] Czesci = OpisPolaczenia.Split(':',',');
				Port = 1000;
				AdresIP = Czesci[0].Trim();
				if(Czesci.Length > 1)
					if(!int.TryParse(Czesci[1], out Port))
					{
						// int.TryParse writes 0 to Port when it fails, so the default 1000 has to
						// be restored here. The return only ends the constructor early, since
						// nothing follows this branch.
						Port = 1000;
						return;
					}
			}
			else
			{
				// Serial transport is set here to 8 data bits, no parity and one stop bit. The
				// remaining port settings are left to UstawPortRS.
				CzyPolaczenieTCP = false;
				PortRS = new System.IO.Ports.SerialPort();
				PortRS.Parity = System.IO.Ports.Parity.None;
				PortRS.DataBits = 8;
				PortRS.StopBits = System.IO.Ports.StopBits.One;
				try
				{
					// The first three characters of the description are skipped and the rest is
					// handed to UstawPortRS. If it throws, the message is reported at level 3 and
					// construction still completes, so the object can hold a port that is only
					// partly configured.
					UstawPortRS(OpisPolaczenia.Substring(3).Trim());
				}
				catch(Exception e)
				{
					WyslijKomunikat(e.Message, 3);
				}
				// The RTS handshake is set after the try block, so it applies even when
				// UstawPortRS failed.
				PortRS.Handshake = System.IO.Ports.Handshake.RequestToSend;
			}
		}
		#region STANDARDOWE STAŁE
		/// <summary>
		/// Marker byte of the framing. Frames open with 0x10 0x02 and close with 0x10 0x03, and
		/// every 0x10 inside a frame is sent doubled: ZastapZnakSyn does this on the way out and
		/// ObrobOdpowiedz undoes it on the way in.
		/// </summary>
		private const byte SYN = 0x10;
		#endregion
		#region STANDARDOWE WŁASNOŚCI
		protected override int WartoscZnakuKoncaWiersza 
		{
			get 
			{
				// 3 is the same value as the last byte that WyslijKomunikatHS writes at the end of
				// every frame.
				return 3;
			}
		}
		/// <summary>
		/// Możliwa przerwa w transmisji dla komunikacji po TCP
		/// </summary>
		protected override int MozliwaPrzerwaWTransmisjiTCPMilisekund
		{
			get 
			{
				// Reported to the base class as the gap allowed inside one TCP transmission, in
				// milliseconds.
				return 40;
			}
		}
		/// <summary>
		/// Domyślny czas oczekiwania na odpowiedź w milisekundach
		/// </summary>
		protected override int DomyslnyCzasOczekiwaniaTCP
		{
			get 
			{
				// Default wait for a TCP reply, in milliseconds, reported to the base class.
				return 500;
			}
		}

		#endregion

		#region DEKLARACJA ZMIENNYCH PRYWATNYCH I PUBLICZNYCH
		/// <summary>
		/// Typ podtypu kasy Posnet
		/// </summary>
		public EnumPodtypKasyPosnet PodTypKasy;
		/// <summary>
		/// Flaga opisująca aktualnego kasjera
		/// </summary>
		public bool CzyZalogowanyKasjer;
		/// <summary>
		/// Używane typy stron kodowych
		/// </summary>
		public EnumStronaKodowaPosnet StronaKodowaKasy = EnumStronaKodowaPosnet.BRAK;
		/// <summary>
		/// Token używany przy wysyłaniu komend
		/// </summary>
		private int Token = 0x01;
		/// <summary>
		/// Wersja programu kasy
		/// </summary>
		public string WersjaProgramu = "";
		/// <summary>
		/// Flaga mówiąca że połączenie jest po TCP
		/// </summary>
		protected bool CzyPolaczenieTCP = false;

		#endregion
		#region STANDARDOWE METODY

		#region ZWRACANIE NAZWY TYPU KASY
		/// <summary>
		/// Zwraca nazwę typu kasy jako string
		/// </summary>
		/// <returns>Nazwa typu kasy</returns>
        #endregion
		public override string NazwaTypuKasy()
		{
			return "POSNET BINGO/MOBILE HS";
		}
		#region PRZYGOTOWANIE DŁUGOŚCI NAZWY TOWARU
		/// <summary>
		/// Zwraca ilość znaków w nazwie towaru zgodna z platformą sprzętową
		/// </summary>
		/// <returns>Ilość znaków w nazwie towaru</returns>
        #endregion
		public override byte DlugoscNazwyTowaru()
		{
			// The goods name length depends on the device subtype. BINGO3_2 and POSNETMOBILEHSEJ
			// get 16 characters; every other subtype gets 20, including the default value the
			// field holds before StartKomunikacjiZKasa has read the real subtype.
			if(PodTypKasy == EnumPodtypKasyPosnet.BINGO3_2 || PodTypKasy == EnumPodtypKasyPosnet.POSNETMOBILEHSEJ)
				return 16;
			else
				return 20;
		}
		#region ZASTĄPIENIE ZNAKU SYN
		#region OPIS METODA
		/// <summary>
		/// Zastępuje pojedyńcze wystąpienie bajta 0x10 w tabeli
		/// dwoma wystąpieniami bajta 0x10
		/// </summary>
		/// <param name="Dane">Tabela do przerobienia</param>
		/// <returns>Tabela po ewentualnym przerobieniu</returns>
		#endregion
		protected byte[] ZastapZnakSyn(byte[] Dane)
		{
			// An empty input returns a new empty array. A null input throws at Dane.Length.
			if(Dane.Length == 0)
				return new byte[] {};
			List<byte> Lista = new List<byte>();
			// Each 0x10 becomes 0x10 0x10 and every other byte is copied unchanged. For example,
			// 41 10 42 becomes 41 10 10 42, so the output grows by one byte per 0x10.
			for(int i = 0; i < Dane.Length; i++)
				if(Dane[i] != SYN)
					Lista.Add(Dane[i]);
				else
				{
					Lista.Add(SYN);
					Lista.Add(Dane[i]);
				}
			// The list is copied into an array of exact size, because the frame builder adds that
			// array's length into its escaped total and then copies it by index.
			byte[] Odpowiedz = new byte[Lista.Count];
			for(int i = 0; i < Lista.Count; i++)
				Odpowiedz[i] = Lista[i];
			return Odpowiedz;
		}
		#endregion ZASTĄPIENIE ZNAKU SYN
		/// <summary>
		/// Dodaje tabelę do tabeli
		/// </summary>
		/// <param name="GlownaTabela">Tabela która ma być rozszerzona</param>
		/// <param name="DodawanaTabela">Tabela dodawana</param>
		/// <param name="Pozycja">Pozycja od której będzie dodawana tabela</param>
		private void Polacz(ref byte[] GlownaTabela, ref byte[] DodawanaTabela, ref int Pozycja)
		{
			// Copies the added array into GlownaTabela from Pozycja onwards and leaves Pozycja
			// just past the copied bytes, so consecutive calls append one after another. The
			// target must already be large enough, or IndexOutOfRangeException is thrown.
			for(int i = 0; i < DodawanaTabela.Length; i++)
			{
				GlownaTabela[Pozycja] = DodawanaTabela[i];
				Pozycja++;
			}
		}
		#region WYSŁANIE KOMUNIKATU HASŁO SOLIDNIE
		#region DEKLARACJA PRZECIĄŻONEJ METODY
		/// <summary>
		/// Przygotowanie i wysyłanie komunikatu do kasy
		/// Używa hasła solidnie i pozwala na wysyłanie wielu komunikatów na raz
		/// </summary>
		/// <param name="Flagi">Flagi komunikatu</param>
		/// <param name="IdentyfikatorPolecenia">Identyfikator wysyłanego polecenia</param>
		/// <param name="PolaDanych">Lista pól zapakowanych do komunikatu</param>
		/// <param name="CzyOdebracOdpowiedz">Czy odczytać odpowiedź</param>
		/// <param name="Odpowiedz">Odebrana odpowiedź, niezmieniona</param>
		/// <returns>Czy komunikat wysłano</returns>
        #endregion
		protected bool WyslijKomunikatHS(Int16 Flagi, Int16 IdentyfikatorPolecenia, List<DaneBingoWysylka> PolaDanych, bool CzyOdebracOdpowiedz, ref byte[] Odpowiedz)
		{
			// Each field is converted to bytes with the current StronaKodowaKasy, so text fields
			// depend on WykryjStroneKodowa having set it before they are sent.
			List<byte[]> PolaNaBajty = new List<byte[]>();
			foreach(DaneBingoWysylka PoleDanych in PolaDanych)
			{
				try
				{
					PolaNaBajty.Add(PoleDanych.DoWysylki(StronaKodowaKasy));
				}
				catch(Exception e)
				{
					// A field whose conversion throws is reported at level 1 and left out. The
					// frame is still sent with fewer fields, and the field count in its header
					// follows the shortened list.
					WyslijKomunikat(e.Message, 1);
				}
			}
			// The byte list is private to this call, so the in-place escaping done by the other
			// overload never reaches the caller's DaneBingoWysylka list.
			return WyslijKomunikatHS(Flagi, IdentyfikatorPolecenia, PolaNaBajty, CzyOdebracOdpowiedz, ref Odpowiedz);
		}
		#endregion WYSŁANIE KOMUNIKATU HASŁO SOLIDNIE
		#region WYSŁANIE KOMUNIKATU HASŁO SOLIDNIE
		#region DEKLARACJA PRZECIĄŻONEJ METODY
		/// <summary>
		/// Przygotowanie i wysyłanie komunikatu do kasy
		/// Używa hasła solidnie i pozwala na wysyłanie wielu komunikatów na raz
		/// </summary>
		/// <param name="Flagi">Flagi komunikatu</param>
		/// <param name="IdentyfikatorPolecenia">Identyfikator wysyłanego polecenia</param>
		/// <param name="PolaDanych">Lista pól zapakowanych do komunikatu</param>
		/// <param name="CzyOdebracOdpowiedz">Czy odczytać odpowiedź</param>
		/// <param name="Odpowiedz">Odebrana odpowiedź, niezmieniona</param>
		/// <returns>Czy komunikat wysłano</returns>
		/// <remarks>Do polaDanych należy przekazać taką listę jaka wynika z dokumentacji kasy
		/// Należy przekazać wszystkie pola z danych wynikających zgodnie z dokumentacją</remarks>
        #endregion
		protected bool WyslijKomunikatHS(Int16 Flagi, Int16 IdentyfikatorPolecenia, List<byte[]> PolaDanych, bool CzyOdebracOdpowiedz, ref byte[] Odpowiedz)
		{
			// Cleared first, so a failed send or a skipped read leaves an empty reply.
			// ObrobOdpowiedz turns that into command id 0, which is how callers detect failure.
			Odpowiedz = new byte[] {};
			List<byte[]> ZapakowanePolaDanych = new List<byte[]>();
			bool Wyslano = false;
			#region ZAPAKOWANIE I PRZYGOTOWANIE
			// The field count written into the header is taken from the list as passed in.
			int IloscPolDanych = PolaDanych.Count;
			int SumaDlugosciSzablonuBezSynow = 0;
			int SumaDlugosciSzablonuZeSynami = 0;
			// Starts at 1 so that SumaDlugosciBezSynow + 11 equals the 12 header bytes plus the
			// raw data length.
			int SumaDlugosciBezSynow = 1;
			#region FOREACH
			// For every field, the raw bytes are kept in ZapakowanePolaDanych for the checksum
			// buffer, and the entry in the caller's list is replaced by its escaped form for the
			// wire. The caller's list is therefore changed in place, and passing the same list
			// again would escape its bytes twice.
			for(int i = 0; i < PolaDanych.Count; i++)
			{
				SumaDlugosciSzablonuBezSynow = SumaDlugosciSzablonuBezSynow + PolaDanych[i].Length;
				SumaDlugosciBezSynow = SumaDlugosciBezSynow + PolaDanych[i].Length;
				ZapakowanePolaDanych.Add(PolaDanych[i]);
				PolaDanych[i] = ZastapZnakSyn(PolaDanych[i]);
				SumaDlugosciSzablonuZeSynami = SumaDlugosciSzablonuZeSynami + PolaDanych[i].Length;
			}
			#endregion FOREACH
			// Unescaped buffer layout: 2 bytes flags, 4 bytes token, 2 bytes length, 2 bytes field
			// count, 2 bytes command id, then the data. With 5 data bytes it is 1 + 5 + 11 = 17
			// bytes, exactly 12 + 5.
			byte[] WyslacPola = new byte[SumaDlugosciBezSynow + 11];
			// Each header value is written raw into the buffer for the checksum, then escaped on
			// its own. Its escaped length is added to the running total that sizes the wire frame.
			byte[] Tablica_Pole_1 = Narzedzia.KonwersjaNaBajty.ZamienNaBajtyWprost(Flagi, 2);
			WyslacPola[0] = Tablica_Pole_1[0];
			WyslacPola[1] = Tablica_Pole_1[1];
			Tablica_Pole_1 = ZastapZnakSyn(Tablica_Pole_1);
			SumaDlugosciSzablonuZeSynami = SumaDlugosciSzablonuZeSynami + Tablica_Pole_1.Length;
			// Token holds 1 and is never reassigned in this class, so every frame carries the same
			// 4-byte token.
			byte[] Tablica_Pole_2 = Narzedzia.KonwersjaNaBajty.ZamienNaBajtyWprost(Token, 4);
			WyslacPola[2] = Tablica_Pole_2[0];
			WyslacPola[3] = Tablica_Pole_2[1];
			WyslacPola[4] = Tablica_Pole_2[2];
			WyslacPola[5] = Tablica_Pole_2[3];
			Tablica_Pole_2 = ZastapZnakSyn(Tablica_Pole_2);
			SumaDlugosciSzablonuZeSynami = SumaDlugosciSzablonuZeSynami + Tablica_Pole_2.Length;
			// The length field is the data length plus 16. With 5 data bytes it is 1 + 5 + 15 =
			// 21.
			byte[] Tablica_Pole_3 = Narzedzia.KonwersjaNaBajty.ZamienNaBajtyWprost(SumaDlugosciBezSynow + 15, 2);
			WyslacPola[6] = Tablica_Pole_3[0];
			WyslacPola[7] = Tablica_Pole_3[1];
			Tablica_Pole_3 = ZastapZnakSyn(Tablica_Pole_3);
			SumaDlugosciSzablonuZeSynami = SumaDlugosciSzablonuZeSynami + Tablica_Pole_3.Length;
			// The field count goes in as a 2-byte value.
			byte[] Tablica_Pole_4 = Narzedzia.KonwersjaNaBajty.ZamienNaBajtyWprost(IloscPolDanych, 2);
			WyslacPola[8] = Tablica_Pole_4[0];
			WyslacPola[9] = Tablica_Pole_4[1];
			Tablica_Pole_4 = ZastapZnakSyn(Tablica_Pole_4);
			SumaDlugosciSzablonuZeSynami = SumaDlugosciSzablonuZeSynami + Tablica_Pole_4.Length;
			byte[] Tablica_Pole_6 = Narzedzia.KonwersjaNaBajty.ZamienNaBajtyWprost(IdentyfikatorPolecenia, 2);
			WyslacPola[10] = Tablica_Pole_6[0];
			WyslacPola[11] = Tablica_Pole_6[1];
			Tablica_Pole_6 = ZastapZnakSyn(Tablica_Pole_6);
			SumaDlugosciSzablonuZeSynami = SumaDlugosciSzablonuZeSynami + Tablica_Pole_6.Length;
			// Data bytes follow the 12 header bytes and are copied unescaped, because the checksum
			// is taken over raw content.
			int NrPola = 12;
			#region FOREACH
			for(int i = 0; i < ZapakowanePolaDanych.Count; i++)
				for(int j = 0; j < ZapakowanePolaDanych[i].Length; j++)
				{
					WyslacPola[NrPola] = ZapakowanePolaDanych[i][j];
					NrPola++;
				}
			#endregion FOREACH
			// The checksum covers only the unescaped header and data, without the framing bytes.
			// It is then escaped like every other piece before it goes on the wire.
			byte[] Tablica_Pole_5 = Narzedzia.Crc16Ccitt.ComputeChecksumBytes(WyslacPola);
			Tablica_Pole_5 = ZastapZnakSyn(Tablica_Pole_5);
			SumaDlugosciSzablonuZeSynami = SumaDlugosciSzablonuZeSynami + Tablica_Pole_5.Length;
			// The frame size is the escaped header, data and checksum plus 4 framing bytes: 0x10
			// 0x02 in front and 0x10 0x03 at the end. For example, when no byte needs escaping and
			// there are no data fields, the size is 12 header bytes plus the checksum bytes plus
			// 4.
			WyslacPola = new byte[4 + SumaDlugosciSzablonuZeSynami];
			WyslacPola[0] = 0x10;
			WyslacPola[1] = 0x02;
			NrPola = 2;
			// Pieces are appended in the same order as in the checksum buffer: flags, token,
			// length, field count, command id, data, checksum.
			Polacz(ref WyslacPola, ref Tablica_Pole_1, ref NrPola);
			Polacz(ref WyslacPola, ref Tablica_Pole_2, ref NrPola);
			Polacz(ref WyslacPola, ref Tablica_Pole_3, ref NrPola);
			Polacz(ref WyslacPola, ref Tablica_Pole_4, ref NrPola);
			Polacz(ref WyslacPola, ref Tablica_Pole_6, ref NrPola);
			#region FOREACH
			for(int i = 0; i < PolaDanych.Count; i++)
				for(int j = 0; j < PolaDanych[i].Length; j++)
				{
					WyslacPola[NrPola] = PolaDanych[i][j];
					NrPola++;
				}
			#endregion FOREACH
			Polacz(ref WyslacPola, ref Tablica_Pole_5, ref NrPola);
			// The closing pair is written at absolute positions. These match the end of the
			// appended content because the array was sized from the same escaped lengths.
			WyslacPola[WyslacPola.Length - 2] = 0x10;
			WyslacPola[WyslacPola.Length - 1] = 0x03;
			#endregion ZAPAKOWANIE I PRZYGOTOWANIE
			// Set when this call finds the link down, meaning the link is taken down again once
			// the exchange is over. A link that was already open before the call stays open for
			// the caller.
			bool CzyByloOtwarte = false;
			if(CzyPolaczenieTCP)
			{
				// The client's Connected state only decides whether Rozlacz runs after the
				// exchange.
				if(!m_tcpClient.Connected)
					CzyByloOtwarte = true;
				// Wyslano becomes true as soon as the bytes are sent, whether or not a reply is
				// read or decodes. Callers must therefore check the reply's command id themselves.
				if(WyslijKomunikatTCP(WyslacPola))
				{
					if(CzyOdebracOdpowiedz)
						Odpowiedz = OdczytajOdpowiedzTCP(0);
					Wyslano = true;
				}
				if(CzyByloOtwarte)
					Rozlacz();
			}
			else
			{
				// A closed serial port is opened for this call only. If opening fails, the failure
				// is reported and the call ends with false before anything is sent.
				if(!PortRS.IsOpen)
				{
					CzyByloOtwarte = true;
					try
					{
						PortRS.Open();
					}
					catch(Exception e)
					{
						WyslijKomunikat(e.Message, 3);
						return false;
					}
				}
				if(WyslijRS(WyslacPola))
				{
					if(CzyOdebracOdpowiedz)
						Odpowiedz = OdbierzRS();
					Wyslano = true;
				}
				// A port opened here is closed again. If closing throws, the method returns false
				// even though the frame was sent and the reply is already stored in Odpowiedz.
				if(CzyByloOtwarte)
					try
					{
						PortRS.Close();
					}
					catch(Exception e)
					{
						WyslijKomunikat(e.Message, 3);
						return false;
					}
			}
			return Wyslano;
		}
		#endregion WYSŁANIE KOMUNIKATU HASŁO SOLIDNIE
		#region WYCZYSZCZENIE KASY
		#region OPIS METODA
		/// <summary>
		/// Czyści kasę z zalegających raportów
		/// </summary>
		/// <returns>Czy się udało czy nie</returns>
        #endregion
		public override bool Wyczysc()
		{
			// Identification runs first. It refreshes PodTypKasy and CzyZalogowanyKasjer, which
			// are used below, and ends the clear when the device reports a transaction in
			// progress.
			if(!StartKomunikacjiZKasa(false))
				return false;
			List<DaneBingoWysylka> PolaDanych = new List<DaneBingoWysylka>();
			List<DaneBingo> Odp = new List<DaneBingo>();
			byte[] OdpowiedzBajty = new byte[] {};
			Int16 IdentyfikatorPolecenia = 0;
			Int16 IloscPolDanych = 0;
			int LiczbaRekordowProgramowych = 0;
			#region POBRANIE STATUSU BAZ DANYCH
			// Command 502 is tried up to three times until a reply with more than 20 fields
			// arrives, and field 4 gives the number of key records. If all three replies are short
			// the count stays 0 and the key loop below does nothing. A failed send aborts the
			// whole clear.
			for(int i = 0; i < 3; i++) //Trzy razy diagnostyka statusu bazy danych
			{
				if(!WyslijKomunikatHS(0, 502, new List<byte[]>(), true, ref OdpowiedzBajty))
				{
					WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd pobierania informacji o statusie baz kasy"), 3);
					return false;
				}
				Odp = ObrobOdpowiedz(OdpowiedzBajty, out IdentyfikatorPolecenia, out IloscPolDanych);
				if(Odp.Count > 20)
				{
					LiczbaRekordowProgramowych = (int)Odp[4].DanaLiczbowa;
					break;
				}
			}
			#endregion POBRANIE STATUSU BAZ DANYCH
			#region KASOWANIE STATYSTYK GRUP
			// Group statistics step: only a failed send aborts. A reply with a different command
			// id is only reported.
			if(!WyslijKomunikatHS(0, 2870, new List<byte[]>(), true, ref OdpowiedzBajty))
			{
				WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd wysyłania rozkazu kasowania statystyk grup"), 3);
				return false;
			}
			Odp = ObrobOdpowiedz(OdpowiedzBajty, out IdentyfikatorPolecenia, out IloscPolDanych);
			if(IdentyfikatorPolecenia != 2870)
				WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd kasowania statystyk grup"), 3);
			#endregion KASOWANIE STATYSTYK GRUP
			#region KASOWANIE STATYSTYK TOWARÓW
			// Each step below sends one command and then decodes the reply. When WyslijKomunikatHS
			// fails, OdpowiedzBajty is left empty, so ObrobOdpowiedz returns id 0 and the step
			// logs a second error instead of stopping.
			PolaDanych = new List<DaneBingoWysylka>();
			PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BAJT, "", 1)); //Usuwanie statystyk
			PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BAJT, "", 1)); //Usuwanie wszystkich towarów
			if(!WyslijKomunikatHS(0, 2170, PolaDanych, true, ref OdpowiedzBajty))
			{
				WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd usuwania statystyk towarów - komenda"), 3);
			}
			Odp = ObrobOdpowiedz(OdpowiedzBajty, out IdentyfikatorPolecenia, out IloscPolDanych);
			if(IdentyfikatorPolecenia == 0)
				WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd usuwania statystyk towarów"), 3);
			else
				WyslijKomunikat(Narzedzia.Napisy.Napis("Usunięto statystyki towarów"), 1);
			#endregion KASOWANIE STATYSTYK TOWARÓW
			#region KASOWANIE STATYSTYK FORM PŁATNOŚCI
			// Payment-form statistics step: a failed send ends the clear with false, unlike the
			// goods and user statistics steps around it.
			if(!WyslijKomunikatHS(0, 2970, new List<byte[]>(), true, ref OdpowiedzBajty))
			{
				WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd wysyłania rozkazu kasowania statystyk form płatności"), 3);
				return false;
			}
			Odp = ObrobOdpowiedz(OdpowiedzBajty, out IdentyfikatorPolecenia, out IloscPolDanych);
			if(IdentyfikatorPolecenia != 2970)
				WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd kasowania statystyk form płatności"), 3);
			else
				WyslijKomunikat(Narzedzia.Napisy.Napis("Usunięto statystyki form płatności"), 1);
			#endregion KASOWANIE STATYSTYK FORM PŁATNOŚCI
			#region KASOWANIE STATYSTYK UŻYTKOWNIKÓW
			PolaDanych = new List<DaneBingoWysylka>();
			PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BAJT, "", 1)); //Usuwanie statystyk
			if(!WyslijKomunikatHS(0, 2570, PolaDanych, true, ref OdpowiedzBajty))
			{
				WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd usuwania statystyk użytkowników - komenda"), 3);
			}
			Odp = ObrobOdpowiedz(OdpowiedzBajty, out IdentyfikatorPolecenia, out IloscPolDanych);
			if(IdentyfikatorPolecenia == 0)
				WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd usuwania statystyk uzytkowników"), 3);
			else
				WyslijKomunikat(Narzedzia.Napisy.Napis("Usunięto statystyki użytkowników"), 1);
			#endregion KASOWANIE STATYSTYK UŻYTKOWNIKÓW
			#region WYZEROWANIE RAPORTU DOBOWEGO
			// The daily report is requested only when no cashier was logged in at identification.
			// It carries the current local day, month, year as 2 bytes, hour and minute, and
			// StanInstrukcjiZlozonej then polls for up to 200 seconds. The same block runs again
			// at the end of the method.
			if(!CzyZalogowanyKasjer)
			{
				PolaDanych = new List<DaneBingoWysylka>();
				PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BAJT, "", DateTime.Now.Day)); //Dzień
				PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BAJT, "", DateTime.Now.Month)); //Miesiąc
				PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.WORD2, "", DateTime.Now.Year)); //Rok
				PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BAJT, "", DateTime.Now.Hour)); //Godzina
				PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BAJT, "", DateTime.Now.Minute)); //Minuta
				if(!WyslijKomunikatHS(0, 1165, PolaDanych, true, ref OdpowiedzBajty))
				{
					WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd raportu dobowego - komenda"), 3);
				}
				Odp = ObrobOdpowiedz(OdpowiedzBajty, out IdentyfikatorPolecenia, out IloscPolDanych);
				if(IdentyfikatorPolecenia == 0)
					WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd raportu dobowego"), 3);
				// Only a negative result counts as failure. A wait that times out returns the last
				// status read, which can be non-negative.
				if(StanInstrukcjiZlozonej(200) < 0)
					WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd raportu dobowego - oczekiwanie na wynik"), 3);
			}
			#endregion WYZEROWANIE RAPORTU DOBOWEGO
			#region KASOWANIE RABATÓW
			PolaDanych = new List<DaneBingoWysylka>();
			PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BAJT, "", 1)); //Usuwanie wszystkich
			if(!WyslijKomunikatHS(0, 3050, PolaDanych, true, ref OdpowiedzBajty))
			{
				WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd usuwania rabatów - komenda"), 3);
			}
			Odp = ObrobOdpowiedz(OdpowiedzBajty, out IdentyfikatorPolecenia, out IloscPolDanych);
			if(IdentyfikatorPolecenia == 0)
				WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd usuwania rabatów"), 3);
			#endregion KASOWANIE RABATÓW
			#region KASOWANIE KLAWISZY
			// Walks key indexes 1 to LiczbaRekordowProgramowych. Each key is read with 3210; keys
			// whose type in field 1 is neither 1 nor 4 are reported as function keys and kept, and
			// the rest are deleted with 3240.
			for(int i = 1; i <= LiczbaRekordowProgramowych; i++)
			{
				PolaDanych = new List<DaneBingoWysylka>();
				PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.WORD2, "", i)); //Indeks klawisza
				if(!WyslijKomunikatHS(0, 3210, PolaDanych, true, ref OdpowiedzBajty))
				{
					WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd odczytu klawisza") + " " + i, 3);
					continue;
				}
				else
				{
					Odp = ObrobOdpowiedz(OdpowiedzBajty, out IdentyfikatorPolecenia, out IloscPolDanych);
					if(IdentyfikatorPolecenia == 0)
					{
						// A failed read with code 3208 in field 1 is reported as the device not
						// supporting key reads. The loop still moves on to the next index, so this
						// message repeats once for each key.
						if(Odp[1].DanaLiczbowa != 3208)
							WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd wykonania Odczytu klawisza ") + " " + i.ToString(), 3);
						else
							WyslijKomunikat(Narzedzia.Napisy.Napis("Kasa nie obsługuje odczytu klawiszy"), 1);
						continue;
					}
				}
				// A reply with at most one field has no type to test, so the key is left alone.
				if(Odp.Count <= 1)
					continue;
				if(Odp[1].DanaLiczbowa != 1 && Odp[1].DanaLiczbowa != 4)
				{
					WyslijKomunikat(Narzedzia.Napisy.Napis("Klawisz funkcyjny numer ") + " " + i.ToString(), 1);
					continue;
				}
				PolaDanych = new List<DaneBingoWysylka>();
				PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.WORD2, "", i)); //Indeks klawisza
				// Only a failed send of the delete is reported; the reply to it is not decoded.
				if(!WyslijKomunikatHS(0, 3240, PolaDanych, true, ref OdpowiedzBajty))
				{
					WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd usuwania klawisza") + " " + i, 3);
					continue;
				}
			}
			#endregion KASOWANIE KLAWISZY
			#region KASOWANIE FORM PŁATNOŚCI
			PolaDanych = new List<DaneBingoWysylka>();
			PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BAJT, "", 1)); //Usuwanie wszystkich
			if(!WyslijKomunikatHS(0, 2950, PolaDanych, true, ref OdpowiedzBajty))
			{
				WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd usuwania form płatności - komenda"), 3);
			}
			Odp = ObrobOdpowiedz(OdpowiedzBajty, out IdentyfikatorPolecenia, out IloscPolDanych);
			if(IdentyfikatorPolecenia == 0)
				WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd usuwania form płatności"), 3);
			#endregion KASOWANIE FORM PŁATNOŚCI
			#region KASOWANIE REKORDÓW BUFORA SPRZEDAŻY
			// Sales-buffer records: code 3008 in field 1 means the device has no such buffer and
			// is only noted. An empty reply with id 0 logs nothing.
			if(!WyslijKomunikatHS(0, 453, new List<byte[]>(), true, ref OdpowiedzBajty))
			{
				WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd usuwania rekordów sprzedaży - komenda"), 3);
			}
			Odp = ObrobOdpowiedz(OdpowiedzBajty, out IdentyfikatorPolecenia, out IloscPolDanych);
			if(IdentyfikatorPolecenia == 0 && Odp.Count > 1)
				if(Odp[1].DanaLiczbowa == 3008)
					WyslijKomunikat(Narzedzia.Napisy.Napis("Kasa nie obsługuje bufora sprzedaży"), 1);
				else
					WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd usuwania rekordów sprzedaży"), 3);

			#endregion KASOWANIE REKORDÓW BUFORA SPRZEDAŻY
			#region KASOWANIE OPAKOWAŃ
			PolaDanych = new List<DaneBingoWysylka>();
			PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BAJT, "", 1)); //Usuwanie wszystkich
			if(!WyslijKomunikatHS(0, 2750, PolaDanych, true, ref OdpowiedzBajty))
			{
				WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd usuwania opakowań - komenda"), 3);
			}
			Odp = ObrobOdpowiedz(OdpowiedzBajty, out IdentyfikatorPolecenia, out IloscPolDanych);
			if(IdentyfikatorPolecenia == 0)
				WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd usuwania opakowań"), 3);
			#endregion KASOWANIE OPAKOWAŃ
			#region KASOWANIE TOWARÓW
			PolaDanych = new List<DaneBingoWysylka>();
			PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BAJT, "", 1)); //Usuwanie wszystkich
			if(!WyslijKomunikatHS(0, 2150, PolaDanych, true, ref OdpowiedzBajty))
			{
				WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd usuwania towarów - komenda"), 3);
			}
			Odp = ObrobOdpowiedz(OdpowiedzBajty, out IdentyfikatorPolecenia, out IloscPolDanych);
			if(IdentyfikatorPolecenia == 0)
				WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd usuwania towarów"), 3);
			#endregion KASOWANIE TOWARÓW
			#region KASOWANIE GRUP
			PolaDanych = new List<DaneBingoWysylka>();
			PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BAJT, "", 3)); //Usuwanie wszystkich
			if(!WyslijKomunikatHS(0, 2850, PolaDanych, true, ref OdpowiedzBajty))
			{
				WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd usuwania grup - komenda"), 3);
			}
			Odp = ObrobOdpowiedz(OdpowiedzBajty, out IdentyfikatorPolecenia, out IloscPolDanych);
			if(IdentyfikatorPolecenia == 0)
				WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd usuwania grup"), 3);
			#endregion KASOWANIE GRUP
			#region KASOWANIE KASJERÓW
			PolaDanych = new List<DaneBingoWysylka>();
			PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BAJT, "", 1)); //Usuwanie wszystkich
			if(!WyslijKomunikatHS(0, 2550, PolaDanych, true, ref OdpowiedzBajty))
			{
				WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd usuwania użytkowników - komenda"), 3);
			}
			Odp = ObrobOdpowiedz(OdpowiedzBajty, out IdentyfikatorPolecenia, out IloscPolDanych);
			if(IdentyfikatorPolecenia == 0)
				WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd usuwania użytkowników"), 3);
			#endregion KASOWANIE KASJERÓW
			#region RAPORT KOMUNIKACJI
			// The communication report is sent only on the NEO subtypes and POSNETMOBILEHSEJ. A
			// failed send aborts, code 3008 is noted as unsupported, and an accepted command is
			// awaited for up to 200 seconds.
			if(PodTypKasy == EnumPodtypKasyPosnet.NEO1_1
				|| PodTypKasy == EnumPodtypKasyPosnet.NEO1_2
				|| PodTypKasy == EnumPodtypKasyPosnet.NEOEJ1_1
				|| PodTypKasy == EnumPodtypKasyPosnet.POSNETMOBILEHSEJ
				|| PodTypKasy == EnumPodtypKasyPosnet.NEOXL)
			{
				if(!WyslijKomunikatHS(0, 1171, new List<byte[]>(), true, ref OdpowiedzBajty))
				{
					WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd próby raportu komunikacji"), 3);
					return false;
				}
				Odp = ObrobOdpowiedz(OdpowiedzBajty, out IdentyfikatorPolecenia, out IloscPolDanych);
				if(IdentyfikatorPolecenia == 0)
				{
					if(Odp.Count > 1)
						if(Odp[1].DanaLiczbowa != 3008)
						{
							WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd wykonania raportu komunikacji ") + " " + Odp[1].DanaLiczbowa.ToString(), 3);
						}
						else
							WyslijKomunikat(Narzedzia.Napisy.Napis("Kasa nie obsługuje raportu komunikacji"), 1);
				}
				else
					if(StanInstrukcjiZlozonej(200) < 0)
					WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd oczekiwania na  raport komunikacji"), 3);
			}
			#endregion RAPORT KOMUNIKACJI
			#region WYZEROWANIE RAPORTU DOBOWEGO
			// Second daily report, sent after all records have been removed, under the same
			// condition and checks as the first one.
			if(!CzyZalogowanyKasjer)
			{
				PolaDanych = new List<DaneBingoWysylka>();
				PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BAJT, "", DateTime.Now.Day)); //Dzień
				PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BAJT, "", DateTime.Now.Month)); //Miesiąc
				PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.WORD2, "", DateTime.Now.Year)); //Rok
				PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BAJT, "", DateTime.Now.Hour)); //Godzina
				PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BAJT, "", DateTime.Now.Minute)); //Minuta
				if(!WyslijKomunikatHS(0, 1165, PolaDanych, true, ref OdpowiedzBajty))
				{
					WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd raportu dobowego - komenda"), 3);
				}
				Odp = ObrobOdpowiedz(OdpowiedzBajty, out IdentyfikatorPolecenia, out IloscPolDanych);
				if(IdentyfikatorPolecenia == 0)
					WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd raportu dobowego"), 3);
				if(StanInstrukcjiZlozonej(200) < 0)
					WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd raportu dobowego - oczekiwanie na wynik"), 3);
			}
			#endregion WYZEROWANIE RAPORTU DOBOWEGO
			// Reaching this point returns true even when single delete steps only logged errors.
			return true;
		}
		#endregion WYCZYSZCZENIE KASY
		#region OBRÓBKA ODPOWIEDZI
		#region OPIS METODA
		/// <summary>
		/// Rozpakowuje odpowiedź kasy na listę pól danych protokołu
		/// </summary>
		/// <param name="Dane">Nieprzerobiona tablica danych wejściowa</param>
		/// <param name="CMDID">Odczytane pole potwierdzające polecenie</param>
		/// <param name="IloscPolDanych">Odczytane pole potwierdzające ilość pól danych</param>
		/// <returns>Lista pól danych w postaci podstawowej</returns>
        #endregion
		protected List<DaneBingo> ObrobOdpowiedz(byte[] Dane, out Int16 CMDID, out Int16 IloscPolDanych)
		{
			// Both outputs are 0 for any reply that is null, shorter than 18 bytes, or no longer
			// than 12 bytes after unescaping. Every caller treats command id 0 as a failed or
			// empty reply.
			CMDID = 0;
			IloscPolDanych = 0;
			if(Dane == null)
				return new List<DaneBingo>();
			if(Dane.Length < 18)
				return new List<DaneBingo>();
			List<byte> Obrobiona = new List<byte>();
			bool CzyOdczytanoSYN = false;
			#region WYZEROWANIE NAGŁÓWKA SYN
			// Skips the leading 0x10 0x02 and the trailing two bytes, and collapses each doubled
			// 0x10 to a single byte. The first 0x10 is kept and sets the flag; the second is
			// dropped and clears it. This relies on every 0x10 inside the frame arriving doubled,
			// because only a second 0x10 clears the flag.
			for(int i = 2; i < Dane.Length - 2; i++)
				if(Dane[i] != SYN)
					Obrobiona.Add(Dane[i]);
				else
					if(!CzyOdczytanoSYN)
				{
					Obrobiona.Add(SYN);
					CzyOdczytanoSYN = true;
				}
				else
					CzyOdczytanoSYN = false;
			#endregion WYZEROWANIE HEADERA SYN
			// Field count and command id are read from bytes 8-9 and 10-11, the same positions
			// WyslijKomunikatHS uses, low byte first. For example, 0xB8 0x0B at bytes 10-11 gives
			// command id 3000. Values above 32767 wrap to negative in the Int16 cast.
			if(Obrobiona.Count > 12)
			{
				IloscPolDanych = (Int16)(Obrobiona[8] + Obrobiona[9] * 256);
				CMDID = (Int16)(Obrobiona[10] + Obrobiona[11] * 256);
			}
			#region RESZTA
			// Fields start right after the 12 header bytes.
			int WskTab = 12;
			List<DaneBingo> PolaDanych = new List<DaneBingo>();
			TypDanychBingo Typ = TypDanychBingo.BRAK;
			List<byte> Dane_WW = new List<byte>();
			#region WYPAKOWANIE POLA DANYCH
			// Ost is the last position a string may reach. The loop bound keeps the final two
			// bytes out of field parsing, and a string that reaches Ost is closed without storing
			// that byte.
			int Ost = Obrobiona.Count - 3;
			for(; WskTab < Obrobiona.Count - 2; WskTab++)
			{
				// Parsing works as a small state machine. With no current type, the byte is a type
				// tag; otherwise it is payload for the current type. Each completed field resets
				// Typ to BRAK.
				if(Typ == TypDanychBingo.BRAK)
				{
					#region FOR
					switch(Obrobiona[WskTab])
					{
					case (byte)TypDanychBingo.BAJT: { Typ = TypDanychBingo.BAJT; break; }
					case (byte)TypDanychBingo.WORD4: { Typ = TypDanychBingo.WORD4; break; }
					case (byte)TypDanychBingo.WORD2: { Typ = TypDanychBingo.WORD2; break; }
					case (byte)TypDanychBingo.BCD: { Typ = TypDanychBingo.BCD; break; }
					case (byte)TypDanychBingo.STRING: { Typ = TypDanychBingo.STRING; break; }
					// An unknown tag byte starts a string field instead of raising an error.
					default: { Typ = TypDanychBingo.STRING; break; }
					}
					#endregion FOR
				}
				else
				{
					switch(Typ)
					{
					case TypDanychBingo.STRING:
						// A string ends at its 0x00 terminator, which is not stored, or at Ost.
						// The bytes collected so far become a text field.
						if(Obrobiona[WskTab] != 0x00 && WskTab < Ost)
							Dane_WW.Add(Obrobiona[WskTab]);
						else
						{
							PolaDanych.Add(new DaneBingo(Dane_WW, 0, true));
							Dane_WW = new List<byte>();
							Typ = TypDanychBingo.BRAK;
						}
						break;
					case TypDanychBingo.BAJT:
						// A byte field is complete after one payload byte.
						PolaDanych.Add(new DaneBingo(new List<byte>(), Obrobiona[WskTab], false));
						Dane_WW = new List<byte>();
						Typ = TypDanychBingo.BRAK;
						break;
					case TypDanychBingo.WORD2:
						if(Dane_WW.Count < 1)
							Dane_WW.Add(Obrobiona[WskTab]);
						else
						{
							// Two bytes, low byte first: 0x10 0x27 gives 16 + 39 * 256 = 10000.
							PolaDanych.Add(new DaneBingo(new List<byte>(), Dane_WW[0] + Obrobiona[WskTab] * 256, false));
							Dane_WW = new List<byte>();
							Typ = TypDanychBingo.BRAK;
						}
						break;
					case TypDanychBingo.WORD4:
						if(Dane_WW.Count < 3)
							Dane_WW.Add(Obrobiona[WskTab]);
						else
						{
							// Four bytes, low byte first, summed in int arithmetic, so a top byte
							// of 0x80 or more gives a negative value.
							PolaDanych.Add(new DaneBingo(new List<byte>(), Dane_WW[0] + Dane_WW[1] * 256 + Dane_WW[2] * 65536 + Obrobiona[WskTab] * 16777216, false));
							Dane_WW = new List<byte>();
							Typ = TypDanychBingo.BRAK;
						}
						break;
					case TypDanychBingo.BCD:
						#region BCD
						// BCD fields have six bytes. Each byte holds two decimal digits, high
						// nibble tens and low nibble units, and the first byte is the most
						// significant.
						if(Dane_WW.Count < 5)
							Dane_WW.Add(Obrobiona[WskTab]);
						else
						{
							Dane_WW.Add(Obrobiona[WskTab]);
							long Suma = 0;
							long Mnoznik = 1;
							for(int i = Dane_WW.Count - 1; i >= 0; i--)
							{
								// Walks back from the last byte with a multiplier that grows by
								// 100 per byte. For example, 00 00 00 01 23 45 gives 45 + 23 * 100
								// + 1 * 10000 = 12345.
								Suma = Suma + ((Dane_WW[i] & 0x0f) + ((Dane_WW[i] & 0xf0) / 16) * 10) * Mnoznik;
								Mnoznik = Mnoznik * 100;
							}
							PolaDanych.Add(new DaneBingo(new List<byte>(), Suma, false));
							Dane_WW = new List<byte>();
							Typ = TypDanychBingo.BRAK;
						}
						break;
						#endregion BCD
					}
				}
			}
			#endregion WYPAKOWANIE POLA DANYCH
			#endregion RESZTA
			// Only completed fields are added, so a numeric field cut off by the end of the data
			// is dropped. The list order matches the reply, and callers index it by field
			// position.
			return PolaDanych;
		}
		#endregion OBRÓBKA ODPOWIEDZI
        #region ROZPOCZĘCIE KOMUNIKACJI Z KASĄ
        /// <summary>
		/// Rozpoczęcie komunikacji
		/// </summary>
		/// <param name="CzyOdczyt">Czy rozpoczęcie jest potrzebne do odczytu danych?</param>
		/// <returns>Flaga oznaczająca czy udało się rozpoczęcie komunikacji </returns>
		#endregion
		private bool StartKomunikacjiZKasa(bool CzyOdczyt)
		{
			// Makes up to three attempts with no delay between them. An attempt fails on a send
			// failure, an exception, or a device in transaction mode when the caller is not only
			// reading.
			int Proby = 3;
			bool CzyBlad = true;
			while(CzyBlad && Proby > 0)
			{
				CzyBlad = false;
				Proby--;
				try
				{
					#region WYSŁANIE DIAGNOSTYCZNEGO ROZKAZU TRANSAKCJI
					List<DaneBingo> Odp = new List<DaneBingo>();
					byte[] OdpowiedzBajty = new byte[] {};
					Int16 IdentyfikatorPolecenia = 0;
					Int16 IloscPolDanych = 0;
					#region WYSŁANIE
					if(!WyslijKomunikatHS(0, 501, new List<byte[]>(), true, ref OdpowiedzBajty))
						CzyBlad = true;
					#endregion WYSŁANIE
					if(!CzyBlad)
					{
						Odp = ObrobOdpowiedz(OdpowiedzBajty, out IdentyfikatorPolecenia, out IloscPolDanych);
						// Identification fields by position: 0 subtype, 2 logged-in cashier, 3
						// fiscal flag, 6 transaction mode, 19 NIP, 20 unique number, and 21
						// program version when present. A reply with fewer than 21 fields still
						// counts as success, and all of these members keep their earlier values.
						if(Odp.Count >= 21)
						{
							// The subtype byte is cast straight to EnumPodtypKasyPosnet. A value
							// with no enum member is stored as is and matches none of the subtype
							// checks in this class.
							PodTypKasy = (EnumPodtypKasyPosnet)(byte)Odp[0].DanaLiczbowa;
							WyslijKomunikat(Narzedzia.Napisy.Napis("Kasa rozpoznana jako typ") + " " + Odp[0].DanaLiczbowa.ToString().Trim() + " " + ((EnumPodtypKasyPosnet)(byte)Odp[0].DanaLiczbowa).ToString(), 1);
							WersjaProgramu = Odp.Count > 21 ? Odp[21].DanaTekstowa : "BRAK";
							NumerUnikatowy = Odp[20].DanaTekstowa;
							CzyFiskalna = Odp[3].DanaLiczbowa > 0;
							CzyZalogowanyKasjer = Odp[2].DanaLiczbowa > 0;
							NumerNIP = Odp[19].DanaTekstowa;
							WyslijKomunikat(WersjaProgramu + " : " + NumerUnikatowy, 1);
							// Field 6 above 0 blocks programming and clearing. Odczytaj and Test
							// pass true and carry on regardless.
							if(Odp[6].DanaLiczbowa > 0 && !CzyOdczyt)
							{
								WyslijKomunikat(Narzedzia.Napisy.Napis("Kasa jest w trybie transakcji, operacje programowania i odczytu niemożliwe"), 1);
								CzyBlad = true;
							}
						}
					}
					#endregion WYSŁANIE DIAGNOSTYCZNEGO ROZKAZU TRANSAKCJI
				}
				catch(Exception e)
				{
					WyslijKomunikat("StartKomunikacjiZKasa " + e.Message, 3);
					CzyBlad = true;
				}
			}
			return !CzyBlad;
		}
		#region STRONA KODOWA KASY
		#region OPIS METODA
		/// <summary>
		/// Pobiera informację o używanej przez kasę stronie kodowej
		/// </summary>
		/// <returns>Liczba całkowita oznaczająca ustawioną stronę kodową</returns>
        #endregion
		public EnumStronaKodowaPosnet WykryjStroneKodowa()
		{
			List<DaneBingo> Odp = new List<DaneBingo>();
			byte[] OdpowiedzBajty = new byte[] {};
			// MAZOVIA is set before the query, so it is also the value left and returned when the
			// send fails or the reply has 4 fields or fewer. Callers cannot tell that case apart
			// from a real MAZOVIA answer.
			StronaKodowaKasy = EnumStronaKodowaPosnet.MAZOVIA;
			Int16 IdentyfikatorPolecenia = 0;
			Int16 IloscPolDanych = 0;
			if(WyslijKomunikatHS(0, 327, new List<byte[]>(), true, ref OdpowiedzBajty))
			{
				Odp = ObrobOdpowiedz(OdpowiedzBajty, out IdentyfikatorPolecenia, out IloscPolDanych);
				if(Odp.Count > 4)
				{
					// Field 3 selects the code page: 0 gives WIN1250, 1 LATIN2 and 2 MAZOVIA. Any
					// other value sets and returns BRAK.
					long CharSet = Odp[3].DanaLiczbowa;
					if(CharSet <= 2 && CharSet >= 0)
					{
						switch(CharSet)
						{
						case 0x00:
							StronaKodowaKasy = EnumStronaKodowaPosnet.WIN1250;
							return StronaKodowaKasy;
						case 0x01:
							StronaKodowaKasy = EnumStronaKodowaPosnet.LATIN2;
							return StronaKodowaKasy;
						case 0x02:
							StronaKodowaKasy = EnumStronaKodowaPosnet.MAZOVIA;
							return StronaKodowaKasy;
						}
					}
					StronaKodowaKasy = EnumStronaKodowaPosnet.BRAK;
					return StronaKodowaKasy;
				}
			}
			return EnumStronaKodowaPosnet.MAZOVIA;
		}
		#endregion STRONA KODOWA KASY
		#region TEST USTAWIEŃ
		#region OPIS METODA
		/// <summary>
		/// Wykonuje test połączenia ze stanowiskiem kasowym
		/// za pomocą zapytania diagnostycznego 406
		/// oraz tryb pracy
		/// </summary>
		/// <returns>Czy udało się komunikacja i test</returns>
        #endregion
		public override bool Test()
		{
			List<DaneBingo> Odp = new List<DaneBingo>();
			byte[] OdpowiedzBajty = new byte[] {};
			#region AKTYWACJA ROZKAZU ZAPYTANIA DIAGNOSTYCZNEGO
			// A failed send of 406 ends the test with false at once, before the fallback at the
			// end is reached.
			if(!WyslijKomunikatHS(0, 406, new List<byte[]>(), true, ref OdpowiedzBajty))
				return false;
			#endregion AKTYWACJA ROZKAZU ZAPYTANIA DIAGNOSTYCZNEGO
			Int16 IdentyfikatorPolecenia = 0;
			Int16 IloscPolDanych = 0;
			Odp = ObrobOdpowiedz(OdpowiedzBajty, out IdentyfikatorPolecenia, out IloscPolDanych);
			// A reply with 1 to 4 fields is treated as an error status. With 5 or more fields,
			// field 0 is the unique number.
			if(Odp.Count > 0)
			{
				if(Odp.Count < 5)
				{
					WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd wykonania zapytania o status") + " " + Odp[2].DanaLiczbowa.ToString(), 3);
					return false;
				}
				// This local variable hides the inherited NumerUnikatowy, so the value read here
				// is only reported, not stored.
				string NumerUnikatowy = Odp[0].DanaTekstowa.Trim();
				WyslijKomunikat(Narzedzia.Napisy.Napis("Numer unikatowy") + " : " + NumerUnikatowy, 1);
				// The code page is queried and reported, and the query updates StronaKodowaKasy. A
				// value other than MAZOVIA does not change the test result.
				switch(WykryjStroneKodowa())
				{
				case EnumStronaKodowaPosnet.MAZOVIA:
					WyslijKomunikat(Narzedzia.Napisy.Napis("Strona kodowa MAZOVIA"), 1);
					break;
				default:
					WyslijKomunikat(Narzedzia.Napisy.Napis("Nieprawidłowa strona kodowa kasy ustaw Mazovia"), 3);
					WyslijKomunikat(Narzedzia.Napisy.Napis("Jak nie ustawisz to nie da się wysłąć towarów"), 3);
					break;
				}
				// The test passes when the unique number is non-empty after trimming.
				return NumerUnikatowy.Length > 0;
			}
			// A reply with no decodable fields falls back to identification in read mode, and that
			// result becomes the test result.
			if(StartKomunikacjiZKasa(true))
				return true;
			else
				return false;
		}
		#endregion TEST USTAWIEŃ
		#region STAN INSTRUKCJI ZŁOŻONEJ
		#region OPIS METODA
		/// <summary>
		/// Metoda sprawdza stan instrukcji złożonej
		/// </summary>
		/// <param name="CzasCzekaniaWSekundach">Czas na jaki czeka na wyniki</param>
		/// <returns>Stan instrukcji złożonej</returns>
        #endregion
		protected int StanInstrukcjiZlozonej(int CzasCzekaniaWSekundach)
		{
			// The wait is set to 10 seconds when zero or less is given, and capped at 600.
			if(CzasCzekaniaWSekundach <= 0)
				CzasCzekaniaWSekundach = 10;
			if(CzasCzekaniaWSekundach > 600)
				CzasCzekaniaWSekundach = 600;
			DateTime Poczatek = DateTime.Now;
			List<DaneBingo> Odp = new List<DaneBingo>();
			byte[] OdpowiedzBajty = new byte[] {};
			Int16 IdentyfikatorPolecenia = 0;
			Int16 IloscPolDanych = 0;
			// -1 is returned when no reply with at least two fields was ever seen.
			int Stan = -1;
			bool Zakoncz = false;
			while(!Zakoncz)
			{
				// Status command 8 is polled. -1 means a send failure and -2 a reply with a
				// different command id; both are returned immediately.
				if(!WyslijKomunikatHS(0, 8, new List<byte[]>(), true, ref OdpowiedzBajty))
					return -1;
				Odp = ObrobOdpowiedz(OdpowiedzBajty, out IdentyfikatorPolecenia, out IloscPolDanych);
				if(IdentyfikatorPolecenia != 8)
					return -2;
				if(Odp.Count >= 2)
				{
					// Field 0 equal to 0 ends polling. Field 1 is stored as the result on every
					// poll, so a timeout returns the last status read rather than a negative
					// value.
					if(Odp[0].DanaLiczbowa == 0)
						Zakoncz = true;
					Stan = (int)Odp[1].DanaLiczbowa;
				}
				// Polls every 1.5 seconds. The timeout is checked after the sleep, so a 200-second
				// wait allows at most about 134 polls.
				if(!Zakoncz)
					System.Threading.Thread.Sleep(1500);
				if(DateTime.Now.Subtract(Poczatek).TotalSeconds > CzasCzekaniaWSekundach)
					break;
			}
			return Stan;
		}
		#endregion STAN INSTRUKCJI ZŁOŻONEJ
		#region ZAPROGRAMOWANIE KASY

		#region OPIS METODA
		/// <summary>
		/// Zaprogramowanie ustawień i pamięci kasy Posnet
		/// </summary>
		/// <returns>Czy zaprogramowano</returns>
        #endregion
		public override bool Zaprogramuj()
		{
			// Identification must succeed and show no transaction in progress before anything is
			// programmed.
			if(!StartKomunikacjiZKasa(false))
				return false;
			// Loads DaneProgramowania, the source of the groups, goods, extra barcodes, payment
			// forms and waiters used below. Programming stops if loading fails.
			if(!PobierzDaneDoProgramowaniaKasy())
			{
				WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd pobierania danych z bazy SQL"), 3);
				return false;
			}
			// A code page other than MAZOVIA is only reported. Programming continues with whatever
			// WykryjStroneKodowa left in StronaKodowaKasy.
			if(WykryjStroneKodowa() != EnumStronaKodowaPosnet.MAZOVIA)
			{
				WyslijKomunikat(Narzedzia.Napisy.Napis("Nieprawidłowa strona kodowa kasy ustaw Mazovia"), 3);
			}
			#region WYSŁANIE
			List<DaneBingoWysylka> PolaDanych = new List<DaneBingoWysylka>();
			List<DaneBingo> Odp = new List<DaneBingo>();
			byte[] OdpowiedzBajty = new byte[] {};
			Int16 IdentyfikatorPolecenia = 0;
			Int16 IloscPolDanych = 0;
			int NumerOstatniegoOpakowania = 0;
			int LiczbaKlawiszyProgramowalnych = 0;
			int LiczbaKasjerow = 0;
			int LiczbaFormPlatnosci = 0;
			int NumerOstatniegoTowaru = 0;
			int LiczbaJednostekMiary = 0;
			#region POBRANIE STATUSU BAZ DANYCH
			// Capacity limits by field position in the 502 reply: 2 last package number, 4
			// programmable keys, 6 cashiers, 8 payment forms, 12 last goods number, 16 units of
			// measure. Up to three tries are made until more than 20 fields arrive.
			for(int i = 0; i < 3; i++) //Trzy razy diagnostyka statusu bazy danych
			{
				if(!WyslijKomunikatHS(0, 502, new List<byte[]>(), true, ref OdpowiedzBajty))
				{
					WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd pobierania informacji o statusie baz kasy"), 3);
					return false;
				}
				Odp = ObrobOdpowiedz(OdpowiedzBajty, out IdentyfikatorPolecenia, out IloscPolDanych);
				if(Odp.Count > 20)
				{
					NumerOstatniegoOpakowania = (int)Odp[2].DanaLiczbowa;
					LiczbaKlawiszyProgramowalnych = (int)Odp[4].DanaLiczbowa;
					LiczbaKasjerow = (int)Odp[6].DanaLiczbowa;
					LiczbaFormPlatnosci = (int)Odp[8].DanaLiczbowa;
					NumerOstatniegoTowaru = (int)Odp[12].DanaLiczbowa;
					LiczbaJednostekMiary = (int)Odp[16].DanaLiczbowa;
					break;
				}
			}
			// A last goods number of zero means no usable status reply was received, so
			// programming stops here.
			if(NumerOstatniegoTowaru == 0)
			{
				WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd pobierania informacji o statusie baz kasy - zbyt mało danych odebranych"), 3);
				return false;
			}
			#endregion POBRANIE STATUSU BAZ DANYCH
			#region PROGRAMOWANIE BUFORA POZYCJI PARAGONOWYCH
			// REVO, ERGO and REVOONLINE query the receipt-item buffer with 339 and a string
			// argument, and enable it with a five-field 317. Every other subtype uses 316 and a
			// three-field 317. Both variants send 8000 in the WORD2 field.
			if(PodTypKasy == EnumPodtypKasyPosnet.REVO
			   || PodTypKasy == EnumPodtypKasyPosnet.ERGO
				|| PodTypKasy == EnumPodtypKasyPosnet.REVOONLINE)
			{
				#region SPRAWDZENIE STATUSU
				PolaDanych = new List<DaneBingoWysylka>();
				PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.STRING, "", 0)); //Typ bufora
				if(!WyslijKomunikatHS(0, 339, PolaDanych, true, ref OdpowiedzBajty))
				{
					WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd pobierania informacji o statusie bufora pozycji paragonowych"), 3);
					return false;
				}
				Odp = ObrobOdpowiedz(OdpowiedzBajty, out IdentyfikatorPolecenia, out IloscPolDanych);
				bool CzyAktywnyBuforPozycjiParagonowych = false;
				// On these subtypes, id 0 stops programming and asks for the buffer to be defined
				// on the device.
				if(IdentyfikatorPolecenia == 0)
				{
					WyslijKomunikat(Narzedzia.Napisy.Napis("W kasie należy zdefiniować bufor pozycji paragonowych") + " " + Odp[1].DanaLiczbowa.ToString(), 3);
					return false;
				}
				// Field 0 equal to 1 means the buffer is active. Anything else triggers the
				// enabling command below.
				if(IdentyfikatorPolecenia > 0)
					if(Odp.Count > 0)
						if(Odp[0].DanaLiczbowa == 1)
							CzyAktywnyBuforPozycjiParagonowych = true;
				if(!CzyAktywnyBuforPozycjiParagonowych)
				{
					WyslijKomunikat(Narzedzia.Napisy.Napis("Bufor pozycji paragonowych nieaktywny"), 3);
					PolaDanych = new List<DaneBingoWysylka>();
					PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BAJT, "", 1));
					PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BAJT, "", 1));
					PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.WORD2, "", 8000));
					PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BAJT, "", 1));
					PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BAJT, "", 1));
					if(!WyslijKomunikatHS(0, 317, PolaDanych, true, ref OdpowiedzBajty))
					{
						WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd ustawienia statusu bufora pozycji paragonowych"), 3);
						return false;
					}
					Odp = ObrobOdpowiedz(OdpowiedzBajty, out IdentyfikatorPolecenia, out IloscPolDanych);
					if(IdentyfikatorPolecenia == 0)
					{
						WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd ustawienia statusu bufora pozycji paragonowych") + " " + Odp[1].DanaLiczbowa.ToString(), 3);
						return false;
					}
					WyslijKomunikat(Narzedzia.Napisy.Napis("Ustawiono status bufora pozycji paragonowych"), 0);
				}
				#endregion SPRAWDZENIE STATUSU
			}
			else
			{
				#region SPRAWDZENIE STATUSU
				if(!WyslijKomunikatHS(0, 316, new List<byte[]>(), true, ref OdpowiedzBajty))
				{
					WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd pobierania informacji o statusie bufora pozycji paragonowych"), 3);
					return false;
				}
				Odp = ObrobOdpowiedz(OdpowiedzBajty, out IdentyfikatorPolecenia, out IloscPolDanych);
				// On the other subtypes, code 3008 is accepted as no buffer support and
				// programming goes on. Any other error code stops it.
				if(IdentyfikatorPolecenia == 0)
				{
					if(Odp[1].DanaLiczbowa != 3008)
					{
						WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd pobierania informacji o statusie bufora pozycji paragonowych ") + " " + Odp[1].DanaLiczbowa.ToString(), 3);
						return false;
					}
					else
						WyslijKomunikat(Narzedzia.Napisy.Napis("Kasa nie obsługuje bufora pozycji paragonowych"), 1);
				}
				else
					if(Odp.Count >= 3)
				{
					// Field 0 of 0 or less means the buffer is inactive, so it is enabled. A reply
					// with fewer than 3 fields stops programming.
					if(Odp[0].DanaLiczbowa <= 0)
					{
						WyslijKomunikat(Narzedzia.Napisy.Napis("Bufor pozycji paragonowych nieaktywny"), 3);
						PolaDanych = new List<DaneBingoWysylka>();
						PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BAJT, "", 1));
						PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BAJT, "", 1));
						PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.WORD2, "", 8000));
						if(!WyslijKomunikatHS(0, 317, PolaDanych, true, ref OdpowiedzBajty))
						{
							WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd ustawienia statusu bufora pozycji paragonowych"), 3);
							return false;
						}
						Odp = ObrobOdpowiedz(OdpowiedzBajty, out IdentyfikatorPolecenia, out IloscPolDanych);
						if(IdentyfikatorPolecenia == 0)
						{
							WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd ustawienia statusu bufora pozycji paragonowych") + " " + Odp[1].DanaLiczbowa.ToString(), 3);
							return false;
						}
						WyslijKomunikat(Narzedzia.Napisy.Napis("Ustawiono status bufora pozycji paragonowych"), 0);
					}
				}
				else
				{
					WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd pobierania informacji o statusie bufora pozycji paragonowych - zbyt mało danych odebranych"), 3);
					return false;
				}
				#endregion SPRAWDZENIE STATUSU
			}
			#endregion PROGRAMOWANIE BUFORA POZYCJI PARAGONOWYCH
			#region PROGRAMOWANIE GRUP
			// Group names are cut to 24 characters, or to 16 on POSNETMOBILEHSEJ.
			int MaxLen = 24;
			if(PodTypKasy == EnumPodtypKasyPosnet.POSNETMOBILEHSEJ)
				MaxLen = 16;
			string NazwaGrupy = "";
			foreach(Aplikacja.DataSety.DaneDoKas.GrupyRow Grupa in DaneProgramowania.Grupy)
			{
				// A group is flagged as weighed when at least one goods row with CzyWazony true
				// has this group number, found with DataTable.Select.
				bool CzyWazone = (DaneProgramowania.Towary.Select("CzyWazony = true and NumerGrupy=" + Narzedzia.SqlKonw.Int(Grupa.Numer)).Length > 0);
				NazwaGrupy = StringNieDluzszyNiz(Grupa.Nazwa, MaxLen);
				WyslijKomunikat(Narzedzia.Napisy.Napis("Programowanie grupy") + " " + NazwaGrupy, 1);
				PolaDanych = new List<DaneBingoWysylka>();
				PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.WORD2, "", Grupa.Numer)); //Numer	2	2	-	Numer programowanej grupy towarów.
				PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.STRING, NazwaGrupy, 0)); //Nazwa	22	2	-	Nazwa programowanej grupy towarów.
				PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BAJT, "", 0)); //Ilość na stanie	1	1	-	Ilość towarów w grupie na stanie.
				// NEO1_1 takes a shorter record sent with 2801. Other subtypes use 2802 and add a
				// zero sales sum, the weighed flag and the order printer number capped at 3, so a
				// printer number of 5 is sent as 3.
				if(PodTypKasy != EnumPodtypKasyPosnet.NEO1_1)
				{
					PolaDanych.Add(new DaneBingoWysylka((decimal)0, (decimal)0)); //Suma sprzedaży
					PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BAJT, "", CzyWazone ? 1 : 0)); //Flaga towarów ważonych
					PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BAJT, "", Grupa.DrukarkaZamowien < 3 ? Grupa.DrukarkaZamowien : 3));
				}
				PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BAJT, "", 1)); //Nagłówek
				PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BAJT, "", 1)); //Nazwa narzutu
				// Failures are reported for each group and do not stop programming.
				if(!WyslijKomunikatHS(0, PodTypKasy == EnumPodtypKasyPosnet.NEO1_1 ? (Int16)2801 : (Int16)2802, PolaDanych, true, ref OdpowiedzBajty))
				{
					WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd programowania grupy towarowej") + " " + NazwaGrupy, 3);
				}
				Odp = ObrobOdpowiedz(OdpowiedzBajty, out IdentyfikatorPolecenia, out IloscPolDanych);
				if(IdentyfikatorPolecenia == 0)
				{
					WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd programowania grupy towarowej") + " " + NazwaGrupy, 3);
				}
			}
			#endregion PROGRAMOWANIE GRUPY
			#region PROGRAMOWANIE JEDNOSTEK MIARY
			// Units are numbered 1, 2 and so on by ascending JEM_ID of the first row with each
			// distinct trimmed name, and only up to LiczbaJednostekMiary names get a number. For
			// example, kg with id 7, szt with id 3 and l with id 5, with a limit of 2, give szt =
			// 1 and l = 2; kg stays unnumbered and goods using it are sent with unit 1.
			SortedList<string, int> Jem = new SortedList<string, int>();
			List<string> NazwyJM = new List<string>();
			foreach (Zestawienia.DataSety.DSJednostkiMiary.JEM_JednostkiMiaryRow JM in DanePobrane.DanePobraneKlasa.JednostkiMiary.JEM_JednostkiMiary) 
			{
				if (!NazwyJM.Contains(JM.JEM_Nazwa.Trim())) 
				{
					NazwyJM.Add(JM.JEM_Nazwa.Trim());
				}
			}
			int NrJM;
			// Sized to the smaller of the name count and the device limit, so the numbering loop
			// never writes past its end.
			string[] JM2 = new string[NazwyJM.Count > LiczbaJednostekMiary ? LiczbaJednostekMiary : NazwyJM.Count];
			string IndeksJMAtual = String.Empty;
			int IdJMAtual = int.MaxValue;
			Zestawienia.DataSety.DSJednostkiMiary.JEM_JednostkiMiaryRow JMAktual = null;
			// Each pass picks the remaining name with the smallest id, records its number in Jem
			// and JM2, and removes it from NazwyJM. The loop ends when either the names or the
			// numbers run out.
			for(NrJM=1; NazwyJM.Count > 0 && NrJM <= LiczbaJednostekMiary; NrJM++) 
			{
				IdJMAtual = int.MaxValue;
				foreach (string IndexJM in NazwyJM) 
				{
					JMAktual = null;
					foreach (Zestawienia.DataSety.DSJednostkiMiary.JEM_JednostkiMiaryRow JMTestowana in DanePobrane.DanePobraneKlasa.JednostkiMiary.JEM_JednostkiMiary) 
					{
						if (JMTestowana.JEM_Nazwa.Trim() == IndexJM)
						{
							JMAktual = JMTestowana;
							break;
						}
					}
					// A name with no matching row ends programming with false.
					if (JMAktual == null)  //Jeśli takiej jem nie ma
					{
						WyslijKomunikat(Narzedzia.Napisy.Napis("Błędna jednostka miary") + " " + IndexJM, 3);
						return false;
					}
					if (JMAktual.JEM_ID < IdJMAtual) 
					{
						IdJMAtual = JMAktual.JEM_ID;
						IndeksJMAtual = JMAktual.JEM_Nazwa.Trim();
					}
				}
				JM2[NrJM-1] = IndeksJMAtual;
				NazwyJM.Remove(IndeksJMAtual);
				Jem.Add(IndeksJMAtual, NrJM);
			}
			// Each unit is sent with 2600, carrying its number and the same name in both text
			// fields. Errors are reported and the loop goes on.
			for(NrJM=0;NrJM<JM2.Length && NrJM<LiczbaJednostekMiary;NrJM++)
			{
				WyslijKomunikat(Narzedzia.Napisy.Napis("Programowanie JM")+" "+JM2[NrJM], 1);
				PolaDanych = new List<DaneBingoWysylka>();
				PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.WORD2, "", (NrJM+1)));
				PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.STRING, JM2[NrJM], 0));
				PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.STRING, JM2[NrJM], 0));
				PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BAJT, "", 1));
				if(!WyslijKomunikatHS(0, 2600, PolaDanych, true, ref OdpowiedzBajty))
				{
					WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd programowania JM")+" "+JM2[NrJM], 3);
				}
				Odp = ObrobOdpowiedz(OdpowiedzBajty, out IdentyfikatorPolecenia, out IloscPolDanych);
				if(IdentyfikatorPolecenia == 0)
				{
					WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd programowania JM")+" "+JM2[NrJM], 3);
				}
			}
			#endregion PROGRAMOWANIE JEDNOSTEK MIARY
			#region Synchronizacja czasu i daty
			// On the NEO subtypes and POSNETMOBILEHSEJ, the communication report runs before goods
			// are sent. A failed send stops programming, code 3008 is noted as unsupported, and an
			// accepted command is awaited for up to 200 seconds.
			if(PodTypKasy == EnumPodtypKasyPosnet.NEO1_1
				|| PodTypKasy == EnumPodtypKasyPosnet.NEO1_2
				|| PodTypKasy == EnumPodtypKasyPosnet.NEOEJ1_1
				|| PodTypKasy == EnumPodtypKasyPosnet.POSNETMOBILEHSEJ
				|| PodTypKasy == EnumPodtypKasyPosnet.NEOXL)
			{
				if(!WyslijKomunikatHS(0, 1171, new List<byte[]>(), true, ref OdpowiedzBajty))
				{
					WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd próby raportu komunikacji"), 3);
					return false;
				}
				Odp = ObrobOdpowiedz(OdpowiedzBajty, out IdentyfikatorPolecenia, out IloscPolDanych);
				if(IdentyfikatorPolecenia == 0)
				{
					if(Odp.Count > 1)
						if(Odp[1].DanaLiczbowa != 3008)
						{
							WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd wykonania raportu komunikacji ") + " " + Odp[1].DanaLiczbowa.ToString(), 3);
						}
						else
							WyslijKomunikat(Narzedzia.Napisy.Napis("Kasa nie obsługuje raportu komunikacji"), 1);
				}
				else
					if(StanInstrukcjiZlozonej(200) < 0)
					WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd raportu komunikacji - oczekiwanie na wynik"), 3);
			}
			#endregion Synchronizacja czasu i daty
			#region PROGRAMOWANIE TOWARÓW
			// Blad marks a failed send of the current goods command. CzyPakiet tells whether extra
			// barcodes have to be replaced afterwards, and it is only set on REVO, ERGO and
			// REVOONLINE.
			bool Blad = false;
			bool CzyPakiet = false;
			#region PROGRAMOWANIE TOWARÓW NORMALNYCH
			foreach(Aplikacja.DataSety.DaneDoKas.TowaryRow Towar in DaneProgramowania.Towary)
			{
				// Only non-package goods with a number up to 60000 and a positive RodzajOperacji
				// are sent. Numbers above the device's last goods number are reported and skipped.
				if(!Towar.CzyOpakowanie)
					if(Towar.Numer <= 60000)
						if(Towar.RodzajOperacji > 0)
						{
							if(Towar.Numer > NumerOstatniegoTowaru)
							{
								WyslijKomunikat(Narzedzia.Napisy.Napis("Zbyt duży numer towaru") + " " + Towar.Nazwa + " " + Towar.Numer.ToString().Trim(), 3);
								continue;
							}
							else
							{
								if(PodTypKasy == EnumPodtypKasyPosnet.REVO
								   || PodTypKasy == EnumPodtypKasyPosnet.ERGO
									|| PodTypKasy == EnumPodtypKasyPosnet.REVOONLINE)
									CzyPakiet = (DaneProgramowania.DodatkoweEAN.Select("NumerTowaru=" + Narzedzia.SqlKonw.Int(Towar.Numer)).Length > 0);
								int JEM;
								Blad = false;
								// RodzajOperacji selects the command: 1 and 2 send the full record
								// with 2100, 3 deletes with 2140, and 4 changes the price with
								// 2181. Other values are only reported.
								switch(Towar.RodzajOperacji)
								{
								case 1://Nowy wpis
								case 2://Modyfikacja
									WyslijKomunikat((Towar.RodzajOperacji == 1 ? Narzedzia.Napisy.Napis("Programowanie nowego artykułu") : Narzedzia.Napisy.Napis("Modyfikacja danych artykułu")) + " " + Towar.Nazwa, 1);
									PolaDanych = new List<DaneBingoWysylka>();
									PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.WORD2, "", Towar.Numer)); //Numer	2	2	-	PLU artykułu
									PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.STRING, Towar.Nazwa, 0)); //Nazwa	22	2	-	Nazwa programowanego towaru
									PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.STRING, Towar.KodPaskowy, 0)); //Kod	20	2	38	Kod paskowy artykułu
									PolaDanych.Add(new DaneBingoWysylka(Towar.CenaSprzedazy, (decimal)0)); //Cena programowana	5	2	58	Cena programowana artykułu (cena obowiązuje do czasu zmiany ceny za pomocą komendy 2181). 5 bajtówka: mnożnik = 10n, gdzie n jest ilością bajtów = 5. Cena jest zaokrąglona do liczb całkowitych.
									PolaDanych.Add(new DaneBingoWysylka(0, 0)); //Cena zwrotu	5	2	58	Cena z PR, która obowiązywałaby, gdyby towar został zwrócony. Jeżeli ma być taka sama jak ceno sprzedaży, to można ustawić tutaj 0 - cena zostanie skopiowana od sprzedaży. Cena jest zaokrąglona do liczb całkowitych.
									PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BAJT, "", 0)); //Flaga tow./zwrot	1	1	41 	0 – towar, 1 – zwrot
									// The unit number comes from the numbering built above. An
									// unnumbered or unknown unit name falls back to unit 1.
									if(Jem.TryGetValue(Towar.JM.Trim(), out JEM)) //Nr jm
										PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BAJT, "", JEM));
									else
										PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BAJT, "", 1));
									PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BAJT, "", 0)); //Nr stanowiska	Numer stanowiska sprzętowego dla potrzeb druku zamówień (jeśli zamówień nie ma, to wartość może być dowolna, 0 – wszystkie stanowiska).
									PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BAJT, "", Towar.NumerGrupy)); //Nr grupy	Numer grupy towarów, do której należy programowany towar
									// StawkaVAT counts from 1 while the device expects 0 for A, so
									// StawkaVAT 1 is sent as 0 and 8 as 7.
									PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BAJT, "", Towar.StawkaVAT - 1)); //Nr stawki VAT	1	1	53	Stawka VAT artykułu. Dopuszczalne wartości – od 0 (A) do 7 (H).
									PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BAJT, "", Towar.PrecyzjaSprzedazy)); //Precyzja sprzedaży	1	1	54	Precyzja sprzedaży artykułu. Dopuszczalne wartości - od 0 (cała kg, cała szt) do 3 (kg z dokładnością do 10g), z zastrzeżeniem, że dla kas z przeliczanką szt/kg, dopuszczalne jest tylko 0 i 1. Dotyczy towarów ważonych.
									// An open price sends 0, meaning the price can be entered at
									// sale; a fixed price sends 1.
									PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BAJT, "", (byte)(Towar.CzyCenaOtwarta ? 0 : 1))); //Czy cena programowana	1	1	55	0 – cena jest programowalna. 1 – cena jest na stałe zaprogramowana.
									PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BAJT, "", 0)); //Flaga towaru ważonego	1	1	56	0 – towar ważony, 1 – nieważony.
									PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BAJT, "", 0)); //Towar promocyjny	1	1	57	0 – nie, 1 – tak towar promocyjny.
									PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BAJT, "", 1)); //Nagłówek,115 (+1 +1)
									PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BAJT, "", 1)); //Nazwa narzutu (nie trzeba)

									if(!WyslijKomunikatHS(0, 2100, PolaDanych, true, ref OdpowiedzBajty))
									{
										WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd programowania towaru") + " " + Towar.Nazwa, 3);
										Blad = true;
									}
									break;
								case 3://Wykreśl artykuł
									WyslijKomunikat(Narzedzia.Napisy.Napis("Usuwanie artykułu") + " " + Towar.Nazwa, 1);
									PolaDanych = new List<DaneBingoWysylka>();
									PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.WORD2, "", Towar.Numer)); //Numer	2	2	-	PLU artykułu
									PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BAJT, "", 1)); //Nagłówek,115 (+1 +1)
									PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BAJT, "", 1)); //Nazwa narzutu (nie trzeba)

									if(!WyslijKomunikatHS(0, 2140, PolaDanych, true, ref OdpowiedzBajty))
									{
										WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd usuwania towaru") + " " + Towar.Nazwa, 3);
										Blad = true;
									}
									break;
								case 4://Zmiana ceny
									WyslijKomunikat(Narzedzia.Napisy.Napis("Zmiana ceny artykułu") + " " + Towar.Nazwa, 1);
									PolaDanych = new List<DaneBingoWysylka>();
									PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.WORD2, "", Towar.Numer)); //Numer	2	2	-	PLU artykułu
									PolaDanych.Add(new DaneBingoWysylka(Towar.CenaSprzedazy, 0)); //Cena	5	2	4	Nowa cena artykułu (cena obowiązuje do czasu zmiany ceny za pomocą komendy 2181).

									//5 bajtów długości zmiany ceny
									if(!WyslijKomunikatHS(0, 2181, PolaDanych, true, ref OdpowiedzBajty))
									{
										WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd zmiany towaru") + " " + Towar.Nazwa, 3);
										Blad = true;
									}
									break;
								default:
									WyslijKomunikat(Narzedzia.Napisy.Napis("Niedozwolona operacja na towarze"), 3);
									break;
								}
								// The reply is decoded only when the send succeeded. After a
								// failed send, the previous IdentyfikatorPolecenia is still in
								// place, and Blad alone routes to the error branch.
								if(!Blad)
									Odp = ObrobOdpowiedz(OdpowiedzBajty, out IdentyfikatorPolecenia, out IloscPolDanych);
								if(IdentyfikatorPolecenia == 0 || Blad)
								{
									WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd operacji na towarze") + " " + Towar.Nazwa + " " + IdentyfikatorPolecenia.ToString(), 3);
									// With more than three fields, codes 948 and 951 in field 2
									// get their own messages about the programming or delete
									// printout.
									if(Odp.Count > 3)
									{
										if(Odp[2].DanaLiczbowa == 948)
											WyslijKomunikat(Narzedzia.Napisy.Napis("Nie wydrukowano operacji programowania"), 3);
										if(Odp[2].DanaLiczbowa == 951)
											WyslijKomunikat(Narzedzia.Napisy.Napis("Nie wydrukowano operacji kasowania"), 3);
									}
									continue;
								}
								else
								{
									// A successful operation is recorded through
									// ZapiszDaneZaprogramowanegoTowaru. A failure there is only
									// reported.
									if(!ZapiszDaneZaprogramowanegoTowaru(Towar.Numer))
										WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd zapisu operacji na towarze do bazy sql") + " " + Towar.Nazwa, 3);
									// Extra barcodes are replaced as a whole: 2350 removes the
									// item's barcodes, then 2300 sends one barcode per matching
									// DodatkoweEAN row. Every row of that table is scanned for
									// each goods item.
									if(CzyPakiet)
									{
										WyslijKomunikat(Narzedzia.Napisy.Napis("Usuwanie dodatkowych barcodów") + " " + Towar.Nazwa, 1);
										PolaDanych = new List<DaneBingoWysylka>();
										PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.WORD2, "", Towar.Numer)); //Numer towaru

										if(!WyslijKomunikatHS(0, 2350, PolaDanych, true, ref OdpowiedzBajty))
										{
											WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd usuwania barcodów") + " " + Towar.Nazwa, 3);
											Blad = true;
										}
										foreach(Aplikacja.DataSety.DaneDoKas.DodatkoweEANRow DodatkoweEAN in DaneProgramowania.DodatkoweEAN)
											if(DodatkoweEAN.NumerTowaru == Towar.Numer)
											{
												WyslijKomunikat(Narzedzia.Napisy.Napis("Wysyłka dodatkowych barcodów") + " " + Towar.Nazwa, 1);
												PolaDanych = new List<DaneBingoWysylka>();
												PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.WORD2, "", Towar.Numer)); //Numer towaru
												PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.STRING, DodatkoweEAN.EAN, 0)); //Kod dodatkowy

												if(!WyslijKomunikatHS(0, 2300, PolaDanych, true, ref OdpowiedzBajty))
												{
													WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd progarmowania barcodu") + " " + Towar.Nazwa, 3);
													Blad = true;
												}
											}
									}
								}
							}
						}
			}
			#endregion PROGRAMOWANIE TOWARÓW NORMALNYCH
			#region PROGRAMOWANIE OPAKOWAŃ ZWROTNYCH
			// Packages follow the same rules but use their own limit, NumerOstatniegoOpakowania.
			// Operations 1, 2 and 4 all resend the full record with 2700, and 3 deletes with 2740.
			foreach(Aplikacja.DataSety.DaneDoKas.TowaryRow Towar in DaneProgramowania.Towary)
			{
				if(Towar.CzyOpakowanie)
					if(Towar.Numer <= 60000)
						if(Towar.RodzajOperacji > 0)
						{
							if(Towar.Numer > NumerOstatniegoOpakowania)
							{
								WyslijKomunikat(Narzedzia.Napisy.Napis("Zbyt duży numer opakowania zwrotnego") + " " + Towar.Nazwa + " " + Towar.Numer.ToString().Trim(), 3);
								continue;
							}
							else
							{
								Blad = false;
								switch(Towar.RodzajOperacji)
								{
								case 1://Nowy wpis
								case 2://Modyfikacja
								case 4:
									WyslijKomunikat(Narzedzia.Napisy.Napis("Programowanie opakowania zwrotnego") + " " + Towar.Nazwa, 1);
									PolaDanych = new List<DaneBingoWysylka>();
									PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.WORD2, "", Towar.Numer)); //Numer	2	2	-	PLU artykułu
									PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.STRING, Towar.Nazwa, 0)); //Nazwa	22	2	-	Nazwa programowanego towaru
									PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.STRING, Towar.KodPaskowy, 0)); //Kod	20	2	38	Kod paskowy artykułu
									PolaDanych.Add(new DaneBingoWysylka(Towar.CenaSprzedazy, 0)); //Cena programowana	5	2	58	Cena programowana artykułu (cena obowiązuje do czasu zmiany ceny za pomocą komendy 2181). 5 bajtówka: mnożnik = 10n, gdzie n jest ilością bajtów = 5. Cena jest zaokrąglona do liczb całkowitych.
									PolaDanych.Add(new DaneBingoWysylka(0, 0)); //Cena zwrotu	5	2	58	Cena z PR, która obowiązywałaby, gdyby towar został zwrócony. Jeżeli ma być taka sama jak ceno sprzedaży, to można ustawić tutaj 0 - cena zostanie skopiowana od sprzedaży. Cena jest zaokrąglona do liczb całkowitych.
									PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BAJT, "", (byte)(Towar.CzyCenaOtwarta ? 0 : 1))); //Czy cena programowana	1	1	55	0 – cena jest programowalna. 1 – cena jest na stałe zaprogramowana.

									PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BAJT, "", 1)); //Nagłówek,115 (+1 +1)
									PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BAJT, "", 1)); //Nazwa narzutu (nie trzeba)

									if(!WyslijKomunikatHS(0, 2700, PolaDanych, true, ref OdpowiedzBajty))
									{
										WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd programowania opakowania zwrotnego") + " " + Towar.Nazwa, 3);
										Blad = true;
									}
									break;
								case 3://Wykreśl artykuł
									WyslijKomunikat(Narzedzia.Napisy.Napis("Usuwanie opakowania zwrotnego") + " " + Towar.Nazwa, 1);
									PolaDanych = new List<DaneBingoWysylka>();
									PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.WORD2, "", Towar.Numer)); //Numer	2	2	-	PLU artykułu
									PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BAJT, "", 1)); //Nagłówek,115 (+1 +1)
									PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BAJT, "", 1)); //Nazwa narzutu (nie trzeba)

									if(!WyslijKomunikatHS(0, 2740, PolaDanych, true, ref OdpowiedzBajty))
									{
										WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd usuwania opakowania zwrotnego") + " " + Towar.Nazwa, 3);
										Blad = true;
									}
									break;
								default:
									WyslijKomunikat(Narzedzia.Napisy.Napis("Niedozwolona operacja na towarze"), 3);
									break;
								}
								if(!Blad)
									Odp = ObrobOdpowiedz(OdpowiedzBajty, out IdentyfikatorPolecenia, out IloscPolDanych);
								if(IdentyfikatorPolecenia == 0 || Blad)
								{
									WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd operacji na opakowaniu zwrotnym") + " " + Towar.Nazwa + " " + IdentyfikatorPolecenia.ToString(), 3);
									continue;
								}
								else
								{
									if(!ZapiszDaneZaprogramowanegoTowaru(Towar.Numer))
										WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd zapisu operacji na opakowaniu zwrotnym do bazy sql") + " " + Towar.Nazwa, 3);
								}
							}
						}
			}
			// After goods and packages, the communication report runs again, here also on ERGO,
			// and is awaited for up to 120 seconds.
			if(PodTypKasy == EnumPodtypKasyPosnet.NEO1_1
				|| PodTypKasy == EnumPodtypKasyPosnet.NEO1_2
				|| PodTypKasy == EnumPodtypKasyPosnet.NEOEJ1_1
				|| PodTypKasy == EnumPodtypKasyPosnet.POSNETMOBILEHSEJ
				|| PodTypKasy == EnumPodtypKasyPosnet.NEOXL
			   || PodTypKasy == EnumPodtypKasyPosnet.ERGO)
			{
				if(!WyslijKomunikatHS(0, 1171, new List<byte[]>(), true, ref OdpowiedzBajty))
				{
					WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd próby raportu komunikacji"), 3);
					return false;
				}
				Odp = ObrobOdpowiedz(OdpowiedzBajty, out IdentyfikatorPolecenia, out IloscPolDanych);
				if(IdentyfikatorPolecenia == 0)
				{
					if(Odp.Count > 0)
						if(Odp[1].DanaLiczbowa != 3008)
						{
							WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd wykonania raportu komunikacji") + " " + Odp[1].DanaLiczbowa.ToString(), 3);
						}
						else
							WyslijKomunikat(Narzedzia.Napisy.Napis("Kasa nie obsługuje raportu komunikacji"), 1);
					else
						WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd wykonania raportu komunikacji"), 3);
				}
				else
					if(StanInstrukcjiZlozonej(120) < 0)
					WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd wykonywania raportu komunikacji - oczekiwanie na zakończenie"), 3);
			}
			#endregion PROGRAMOWANIE OPAKOWAŃ ZWROTNYCH
			#region PROGRAMOWANIE KLAWISZY
			// Holds key indexes whose read returned a type other than 1 or 4; goods are never
			// assigned to these. A key whose read failed is not listed, so it can still be
			// assigned below.
			List<int> PominietoKlawisze = new List<int>();
			#region POBRANIE INFORMACJI
			// Each programmable key from 1 to LiczbaKlawiszyProgramowalnych is read with 3210.
			// Code 3208 is reported as the device not reading keys.
			for(int i = 1; i <= LiczbaKlawiszyProgramowalnych; i++)
			{
				PolaDanych = new List<DaneBingoWysylka>();
				PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.WORD2, "", i)); //Indeks klawisza

				if(!WyslijKomunikatHS(0, 3210, PolaDanych, true, ref OdpowiedzBajty))
				{
					WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd odczytu klawisza") + " " + i, 3);
					continue;
				}
				Odp = ObrobOdpowiedz(OdpowiedzBajty, out IdentyfikatorPolecenia, out IloscPolDanych);
				if(IdentyfikatorPolecenia == 0)
				{
					if(Odp[1].DanaLiczbowa != 3208)
					{
						WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd wykonania Odczytu klawisza ") + " " + i.ToString(), 3);
						continue;
					}
					else
						WyslijKomunikat(Narzedzia.Napisy.Napis("Kasa nie obsługuje odczytu klawiszy"), 1);
					continue;
				}
				if(Odp.Count > 1)
					if(Odp[1].DanaLiczbowa != 1 && Odp[1].DanaLiczbowa != 4)
					{
						PominietoKlawisze.Add(i);
						WyslijKomunikat(Narzedzia.Napisy.Napis("Klawisz funkcyjny numer ") + " " + i.ToString(), 1);
						continue;
					}
			}
			#endregion POBRANIE INFORMACJI
			#region PROGRAMOWANIE TOWARÓW NORMALNYCH NA KLAWISZACH
			// Goods with a key number between 1 and the key count that is not in PominietoKlawisze
			// are bound with 3200. The record holds the key index, goods number, type 1000 as BCD,
			// colour 0 and a trailing byte.
			foreach(Aplikacja.DataSety.DaneDoKas.TowaryRow Towar in DaneProgramowania.Towary)
			{
				if(!Towar.CzyOpakowanie)
					if(Towar.Numer <= 60000)
						if(Towar.RodzajOperacji > 0)
							if(Towar.Numer < NumerOstatniegoTowaru)
								if(Towar.NumerKlawisza > 0 && Towar.NumerKlawisza <= LiczbaKlawiszyProgramowalnych)
									if(!PominietoKlawisze.Contains(Towar.NumerKlawisza))
									{
										WyslijKomunikat(Narzedzia.Napisy.Napis("Programowanie klawisza dla towaru") + " " + Towar.Nazwa, 1);
										PolaDanych = new List<DaneBingoWysylka>();
										PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.WORD2, "", Towar.NumerKlawisza));
										PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.WORD2, "", Towar.Numer));
										PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BCD, "", 1000)); //Typ klawisza towaru
										PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.WORD2, "", 0)); //Kolor klawisza
										PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BAJT, "", 1)); //Nazwa narzutu (nie trzeba)
										if(!WyslijKomunikatHS(0, 3200, PolaDanych, true, ref OdpowiedzBajty))
											WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd wysyłki klawisza") + " " + Towar.Nazwa, 3);
										else
										{
											Odp = ObrobOdpowiedz(OdpowiedzBajty, out IdentyfikatorPolecenia, out IloscPolDanych);
											if(IdentyfikatorPolecenia == 0)
											{
												// Any error code other than 3008 stops programming
												// at once. 3008 is noted as unsupported and the loop
												// goes on.
												if(Odp[1].DanaLiczbowa != 3008)
												{
													WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd wykonania wysyłki klawisza ") + " " + Odp[1].DanaLiczbowa.ToString(), 3);
													return false;
												}
												else
													WyslijKomunikat(Narzedzia.Napisy.Napis("Kasa nie obsługuje wysyłki klawiszy"), 1);
											}
										}
									}
			}
			#endregion PROGRAMOWANIE TOWARÓW NORMALNYCH NA KLAWISZACH
			#region PROGRAMOWANIE OPAKOWAŃ NA KLAWISZACH
			// Packages are bound to keys with 3203. Their fourth field is a 0 byte instead of a
			// colour, and errors are handled the same way as for goods.
			foreach(Aplikacja.DataSety.DaneDoKas.TowaryRow Towar in DaneProgramowania.Towary)
			{
				if(Towar.CzyOpakowanie)
					if(Towar.Numer <= 60000)
						if(Towar.RodzajOperacji > 0)
							if(Towar.Numer < NumerOstatniegoTowaru) //Test czy przypadkiem towar nie przekracza dostepnej ilości
								if(Towar.NumerKlawisza > 0 && Towar.NumerKlawisza <= LiczbaKlawiszyProgramowalnych)
									if(!PominietoKlawisze.Contains(Towar.NumerKlawisza))
									{
										WyslijKomunikat(Narzedzia.Napisy.Napis("Programowanie klawisza dla opakowania zwrotnego") + " " + Towar.Nazwa, 1);
										PolaDanych = new List<DaneBingoWysylka>();
										PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.WORD2, "", Towar.NumerKlawisza));
										PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.WORD2, "", Towar.Numer));
										PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BCD, "", 1000)); //Typ klawisza towaru
										PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BAJT, "", 0)); //Plikowany w raporcie sprzedaży towarów
										PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BAJT, "", 1)); //Nazwa narzutu (nie trzeba)
										if(!WyslijKomunikatHS(0, 3203, PolaDanych, true, ref OdpowiedzBajty))
											WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd wysyłki klawisza") + " " + Towar.Nazwa, 3);
										else
										{
											Odp = ObrobOdpowiedz(OdpowiedzBajty, out IdentyfikatorPolecenia, out IloscPolDanych);
											if(IdentyfikatorPolecenia == 0)
											{
												if(Odp[1].DanaLiczbowa != 3008)
												{
													WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd wykonania wysyłki klawisza ") + " " + Odp[1].DanaLiczbowa.ToString(), 3);
													return false;
												}
												else
													WyslijKomunikat(Narzedzia.Napisy.Napis("Kasa nie obsługuje wysyłki klawiszy"), 1);
											}
										}
									}
			}
			#endregion PROGRAMOWANIE OPAKOWAŃ NA KLAWISZACH
			#endregion PROGRAMOWANIE KLAWISZY
			#region PROGRAMOWANIE FORM PŁATNOŚCI
			// Payment forms numbered from 2 up to the device's form count are sent with 2900.
			// Number 1 and numbers above the count are rejected with a message.
			foreach(Aplikacja.DataSety.DaneDoKas.FormyPlatnosciRow FormaPlatnosci in DaneProgramowania.FormyPlatnosci)
			{
				if(FormaPlatnosci.NumerNaKasie <= LiczbaFormPlatnosci && FormaPlatnosci.NumerNaKasie > 1)
				{
					WyslijKomunikat(Narzedzia.Napisy.Napis("Programowanie formy płatności") + " " + FormaPlatnosci.Nazwa, 1);
					PolaDanych = new List<DaneBingoWysylka>();
					PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.WORD2, "", FormaPlatnosci.NumerNaKasie));
					PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.STRING, FormaPlatnosci.Nazwa, 0));
					// The defaults are type 6 and value 7. A name containing "ELEKTR" in any
					// letter case switches them to 7 and 4.
					int Typ = 6;
					int Plik = 7;
					if(FormaPlatnosci.Nazwa.ToUpper().Contains("ELEKTR"))
					{
						Typ = 7;
						Plik = 4;
					}
					PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BAJT, "", (byte)Typ));
					PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.WORD2, "", (byte)Plik));
					PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.STRING, "PLN", 0));
					PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BCD, "", 1)); //mnożnik to przelicznik waluty
					PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BAJT, "", 1)); //Nagłówek
					PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BAJT, "", 1)); //Nazwa narzutu
					if(!WyslijKomunikatHS(0, 2900, PolaDanych, true, ref OdpowiedzBajty))
						WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd wysyłki formy płatności") + " " + FormaPlatnosci.Nazwa, 3);
					else
					{
						Odp = ObrobOdpowiedz(OdpowiedzBajty, out IdentyfikatorPolecenia, out IloscPolDanych);
						if(IdentyfikatorPolecenia == 0)
						{
							if(Odp[1].DanaLiczbowa != 3008)
							{
								// Code 2033 in field 2 is reported as the device being fiscal,
								// which makes programming this form impossible.
								if(Odp[2].DanaLiczbowa == 2033)
									WyslijKomunikat(Narzedzia.Napisy.Napis("Urządzenie w trybie fiskalnym programowanie niemożliwe "), 1);
								else
									WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd wykonania wysyłki formy płatności ") + " " + Odp[1].DanaLiczbowa.ToString(), 3);
							}
							else
								WyslijKomunikat(Narzedzia.Napisy.Napis("Kasa nie obsługuje wysyłki form płatności"), 1);
						}
					}
				}
				else
					WyslijKomunikat(Narzedzia.Napisy.Napis("Zbyt duży numer dla formy płatności") + " " + FormaPlatnosci.Nazwa + " " + Narzedzia.Napisy.Napis("lub numer równy 1"), 3);
			}
			#endregion PROGRAMOWANIE FORM PŁATNOŚCI
			#region PROGRAMOWANIE KELNERÓW
			// Cashiers are sent only on the COMBO subtypes, REVO and REVOONLINE. On every other
			// subtype a note is written and nothing is sent.
			if(PodTypKasy == EnumPodtypKasyPosnet.COMBO
			   || PodTypKasy == EnumPodtypKasyPosnet.COMBO1_2
			   || PodTypKasy == EnumPodtypKasyPosnet.COMBO1_3
			   || PodTypKasy == EnumPodtypKasyPosnet.COMBOEJ1_1
				|| PodTypKasy == EnumPodtypKasyPosnet.REVO
				|| PodTypKasy == EnumPodtypKasyPosnet.REVOONLINE)
			{
				for(int i=0; i<DaneProgramowania.Kelnerzy.Count; i++)
				{
					Aplikacja.DataSety.DaneDoKas.KelnerzyRow Kasjer = DaneProgramowania.Kelnerzy[i];
					// Only key numbers up to LiczbaKasjerow are sent. Key 1 is always made a
					// manager, and that change is written into the DaneProgramowania row.
					if(Kasjer.NumerKlucza <= LiczbaKasjerow)
					{
						if(Kasjer.NumerKlucza == 1)
							DaneProgramowania.Kelnerzy[i].Kierownik = true;
						int PrawaBingo = 0;
						WyslijKomunikat(Narzedzia.Napisy.Napis("Programowanie kasjera") + " " + Kasjer.Nazwisko, 1);
						PolaDanych = new List<DaneBingoWysylka>();
						PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.WORD2, "", Kasjer.NumerKlucza));
						// The name is cut or padded to 24 characters, and the key number, padded
						// to 8, is sent as the password.
						PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.STRING, StringNieDluzszyNiz(Kasjer.Nazwisko, 24).PadRight(24), 0));
						PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.STRING, StringNieDluzszyNiz(Kasjer.NumerKlucza.ToString(), 8).PadRight(8), 0)); //Hasło zastępuje nr klucza a nie tak jak w skrypcie do instalacji

						PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.STRING, "", 0)); //Nazwa sekretna
						PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.STRING, "", 0)); //Hasło sekretne

						// The permission word is a sum of bit values. 2, 4, 16, 32 and 1024 are
						// always set, the rest follow the row flags, and 8 is never set. A cashier
						// with no flags gets 1078; a manager with every flag gets 65527.
						PrawaBingo = Kasjer.Kierownik ? 1 : 0;
						PrawaBingo += 2; //Rabat od sumy + podobnie by było gdyby to była praca
						PrawaBingo += 4; //Narzut od sumy + podobnie by było gdyby to była praca
						PrawaBingo += 16; //Storno na pozycji potwierdzonej
						PrawaBingo += 32; //Konieczność anulacji ostatniej pozycji (tylko do wykonania zaraz po wystąpieniu błędu na poprzednim kroku).
						PrawaBingo += Kasjer.Kierownik ? 64 : 0; //Dostęp do statystyk elektronicznych (w programowaniu ST).
						PrawaBingo += Kasjer.StornoPoZamowieniu ? 128 : 0; //Stornowanie pozycji zamówienia
						PrawaBingo += Kasjer.StronoPrzedZamowieniem ? 256 : 0;//Stornowanie pozycji przed zamówienia
						// 512 is taken from StornoPoZamowieniu, the same flag as 128. Rabaty
						// drives 2048, 4096 and 32768 together.
						PrawaBingo += Kasjer.StornoPoZamowieniu ? 512 : 0;//Aktywny tryb zamówień dostępny
						PrawaBingo += 1024;//Stornowanie normalne
						PrawaBingo += Kasjer.Rabaty ? 2048 : 0;//Notaryzacja operacji w pamięci ewidencji
						PrawaBingo += Kasjer.Rabaty ? 4096 : 0;//Rabaty
						PrawaBingo += Kasjer.ZmianaCeny ? 8192 : 0;//Zmiana ceny otwartej
						PrawaBingo += Kasjer.Kierownik ? 16384 : 0;//Storno ze zmianą ceny
						PrawaBingo += Kasjer.Rabaty ? 32768 : 0;//Rabat od ceny

						PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.WORD2, "", PrawaBingo));
						// Second permission byte: 31 for a manager, 0 otherwise.
						PrawaBingo = Kasjer.Kierownik ? 31 : 0;
						PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BAJT, "", PrawaBingo));
						// Classification bits 1 and 2 are both set.
						int Klasyfikacje = 1 + 2; //Do paragonu + do faktury
						PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BAJT, "", Klasyfikacje));
						PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BAJT, "", 1)); //Nagłówek
						PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BAJT, "", 1)); //Nazwa narzutu
						if(!WyslijKomunikatHS(0, 2500, PolaDanych, true, ref OdpowiedzBajty))
							WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd wysyłki kasjera") + " " + Kasjer.Nazwisko, 3);
						else
						{
							Odp = ObrobOdpowiedz(OdpowiedzBajty, out IdentyfikatorPolecenia, out IloscPolDanych);
							if(IdentyfikatorPolecenia == 0)
							{
								if(Odp[1].DanaLiczbowa != 3008)
									WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd wykonania wysyłki kasjera ") + " " + Odp[1].DanaLiczbowa.ToString() + "," + Odp[2].DanaLiczbowa.ToString(), 3);
								else
									WyslijKomunikat(Narzedzia.Napisy.Napis("Kasa nie obsługuje wysyłki kasjerów"), 1);
							}
						}
					}
					else
						WyslijKomunikat(Narzedzia.Napisy.Napis("Zbyt duży numer dla kasjera") + " " + Kasjer.Nazwisko, 3);
				}
			}
			else
				WyslijKomunikat(Narzedzia.Napisy.Napis("Kasa nie pozwala programować kasjerów w trybie fiskalnym"), 1);
			#endregion PROGRAMOWANIE KELNERÓW
			#endregion PROGRAMOWANIE TOWARÓW
			#endregion WYSŁANIE
			// Programming reports success once all steps have run, even if single items failed.
			// Only the hard errors above return false earlier.
			return true;
		}
		#endregion ZAPROGRAMOWANIE KASY
		#region WYZEROWANIE KASY
		#region OPIS METODA
		/// <summary>
		/// Wykonuje tylko wyzerowanie statystyk kasy
		/// </summary>
		/// <returns>Czy operacje wykonano</returns>
        #endregion
		public override bool Wyzeruj()
		{
			// Clears statistics only, with stricter checks than Wyczysc. Each step, including
			// package statistics with 2770, returns false on a failed send or on reply id 0, or on
			// any id other than 2870 or 2970 for those two commands. No records are deleted.
			if(!StartKomunikacjiZKasa(false))
				return false;
			List<DaneBingoWysylka> PolaDanych = new List<DaneBingoWysylka>();
			List<DaneBingo> Odp = new List<DaneBingo>();
			byte[] OdpowiedzBajty = new byte[] {};
			Int16 IdentyfikatorPolecenia = 0;
			Int16 IloscPolDanych = 0;
			#region KASOWANIE STATYSTYK GRUP
			if(!WyslijKomunikatHS(0, 2870, new List<byte[]>(), true, ref OdpowiedzBajty))
			{
				WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd wysyłania rozkazu kasowania statystyk grup"), 3);
				return false;
			}
			Odp = ObrobOdpowiedz(OdpowiedzBajty, out IdentyfikatorPolecenia, out IloscPolDanych);
			if(IdentyfikatorPolecenia != 2870)
			{
				WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd kasowania statystyk grup"), 3);
				return false;
			}
			#endregion KASOWANIE STATYSTYK GRUP
			#region KASOWANIE STATYSTYK TOWARÓW
			PolaDanych = new List<DaneBingoWysylka>();
			PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BAJT, "", 1)); //Usuwanie statystyk
			PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BAJT, "", 1)); //Usuwanie wszystkich towarów
			if(!WyslijKomunikatHS(0, 2170, PolaDanych, true, ref OdpowiedzBajty))
			{
				WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd usuwania statystyk towarów - komenda"), 3);
				return false;
			}
			Odp = ObrobOdpowiedz(OdpowiedzBajty, out IdentyfikatorPolecenia, out IloscPolDanych);
			if(IdentyfikatorPolecenia == 0)
			{
				WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd usuwania statystyk towarów"), 3);
				return false;
			}
			#endregion KASOWANIE STATYSTYK TOWARÓW
			#region KASOWANIE STATYSTYK FORM PŁATNOŚCI
			if(!WyslijKomunikatHS(0, 2970, new List<byte[]>(), true, ref OdpowiedzBajty))
			{
				WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd wysyłania rozkazu kasowania statystyk form płatności"), 3);
				return false;
			}
			Odp = ObrobOdpowiedz(OdpowiedzBajty, out IdentyfikatorPolecenia, out IloscPolDanych);
			if(IdentyfikatorPolecenia != 2970)
			{
				WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd kasowania statystyk form płatności"), 3);
				return false;
			}
			#endregion KASOWANIE STATYSTYK FORM PŁATNOŚCI
			#region KASOWANIE STATYSTYK KASJERÓW
			PolaDanych = new List<DaneBingoWysylka>();
			PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BAJT, "", 1)); //Usuwanie statystyk
			if(!WyslijKomunikatHS(0, 2570, PolaDanych, true, ref OdpowiedzBajty))
			{
				WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd usuwania statystyk użytkowników - komenda"), 3);
				return false;
			}
			Odp = ObrobOdpowiedz(OdpowiedzBajty, out IdentyfikatorPolecenia, out IloscPolDanych);
			if(IdentyfikatorPolecenia == 0)
			{
				WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd usuwania statystyk użytkowników"), 3);
				return false;
			}
			#endregion KASOWANIE STATYSTYK KASJERÓW
			#region KASOWANIE STATYSTYK OPAKOWAŃ
			PolaDanych = new List<DaneBingoWysylka>();
			PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BAJT, "", 1)); //Usuwanie statystyk
			if(!WyslijKomunikatHS(0, 2770, PolaDanych, true, ref OdpowiedzBajty))
			{
				WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd usuwania statystyk opakowań - komenda"), 3);
				return false;
			}
			Odp = ObrobOdpowiedz(OdpowiedzBajty, out IdentyfikatorPolecenia, out IloscPolDanych);
			if(IdentyfikatorPolecenia == 0)
			{
				WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd usuwania statystyk opakowań"), 3);
				return false;
			}
			#endregion KASOWANIE STATYSTYK OPAKOWAŃ
			#region WYZEROWANIE RAPORTU DOBOWEGO
			// The daily report runs only when no cashier is logged in. Its failures are reported
			// but do not change the result.
			if(!CzyZalogowanyKasjer)
			{
				PolaDanych = new List<DaneBingoWysylka>();
				PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BAJT, "", DateTime.Now.Day)); //Dzień
				PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BAJT, "", DateTime.Now.Month)); //Miesiąc
				PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.WORD2, "", DateTime.Now.Year)); //Rok
				PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BAJT, "", DateTime.Now.Hour)); //Godzina
				PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BAJT, "", DateTime.Now.Minute)); //Minuta
				if(!WyslijKomunikatHS(0, 1165, PolaDanych, true, ref OdpowiedzBajty))
				{
					WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd raportu dobowego - komenda"), 3);
				}
				Odp = ObrobOdpowiedz(OdpowiedzBajty, out IdentyfikatorPolecenia, out IloscPolDanych);
				if(IdentyfikatorPolecenia == 0)
					WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd raportu dobowego"), 3);
				if(StanInstrukcjiZlozonej(200) < 0)
					WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd raportu dobowego - oczekiwanie na wynik"), 3);
			}
			else
				WyslijKomunikat(Narzedzia.Napisy.Napis("Zalogowany kasjer - błąd raportu dobowego"), 3);
			#endregion WYZEROWANIE RAPORTU DOBOWEGO
			// Returns true even when the daily report failed or was skipped because a cashier was
			// logged in.
			return true;
		}
		#endregion WYZEROWANIE KASY
		#region ODCZYT DANYCH
		#region OPIS METODA
		/// <summary>
		/// Odczytuje dane do analizy ze stanowiska kasowego
		/// </summary>
		/// <returns>Czy się udało?</returns>
        #endregion
		public override bool Odczytaj()
		{
			#region ZMIENNE I DEKLARACJE
			// Divisors that turn device integers into decimals: values divided by Cent get two
			// decimal places, those divided by Tys get three.
			decimal Cent = 100;
			decimal Tys = 1000;
			// A non-empty value of this semaphore turns on logging of every raw sales record in
			// the record branch.
			bool CzyZapisLinijek = Narzedzia.Semafory._WartoscSemafora("ZapisZKasyPosnet").Length > 0;
			DateTime CzasStartu = DateTime.Now;
			// Programming data are loaded before the device is contacted. Identification then runs
			// in read mode, so a transaction in progress does not block reading.
			if(!PobierzDaneDoProgramowaniaKasy())
			{
				WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd pobierania danych z bazy SQL"), 3);
				return false;
			}
			if(!StartKomunikacjiZKasa(true))
				return false;
			List<DaneBingo> Odp = new List<DaneBingo>();
			List<DaneBingoWysylka> PolaDanych = new List<DaneBingoWysylka>();
			byte[] OdpowiedzBajty = new byte[] {};
			Int16 IdentyfikatorPolecenia = 0;
			Int16 IloscPolDanych = 0;
			#endregion ZMIENNE I DEKLARACJE
			decimal SumaSprzedazy = 0;
			bool CzyBufor = false;
			#region PORÓWNANIE BUFORA KASY
			// Buffer status 316 picks the reading method. An active receipt-item buffer means
			// record-by-record reading; otherwise summary reports are read through contexts. Code
			// 3008 counts as no buffer.
			if(!WyslijKomunikatHS(0, 316, new List<byte[]>(), true, ref OdpowiedzBajty))
			{
				WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd pobierania informacji o statusie bufora pozycji paragonowych"), 3);
				return false;
			}
			WyslijKomunikat(Narzedzia.Napisy.Napis("Odebrano informacje o stanie bufora pozycji"), 1);
			Odp = ObrobOdpowiedz(OdpowiedzBajty, out IdentyfikatorPolecenia, out IloscPolDanych);
			if(IdentyfikatorPolecenia == 0)
			{
				if(Odp[1].DanaLiczbowa != 3008)
				{
					WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd pobierania informacji o statusie bufora pozycji paragonowych ") + " " + Odp[1].DanaLiczbowa.ToString(), 3);
					return false;
				}
				else
					WyslijKomunikat(Narzedzia.Napisy.Napis("Kasa nie obsługuje bufora pozycji paragonowych"), 1);
			}
			else
				if(Odp.Count >= 3)
			{
				if(Odp[0].DanaLiczbowa > 0)
				{
					CzyBufor = true;
					WyslijKomunikat(Narzedzia.Napisy.Napis("Kasa obsługuje bufor pozycji paragonowych "), 1);
				}
			}
			else
			{
				WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd pobierania informacji o statusie bufora pozycji paragonowych - zbyt mało danych odebranych"), 3);
				return false;
			}
			#endregion PORÓWNANIE BUFORA KASY
			// Summary branch: each report first sets a context with bytes 2 and 2, then records
			// are fetched one at a time until a reply's command id is 0.
			if(!CzyBufor) //Raport z kontekstami
			{
				#region ODCZYT ŚMIGŁEM
				#region KONTEKST I RAPORT TOWARÓW
				PolaDanych = new List<DaneBingoWysylka>();
				PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BAJT, "", 2)); //Raport z sumowaniem
				PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BAJT, "", 2)); //Kontekst dzienny
				if(!WyslijKomunikatHS(0, 2000, PolaDanych, true, ref OdpowiedzBajty))
				{
					WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd ustawiania kontekstu raportu towarowego - komenda"), 3);
					return false;
				}
				Odp = ObrobOdpowiedz(OdpowiedzBajty, out IdentyfikatorPolecenia, out IloscPolDanych);
				if(IdentyfikatorPolecenia == 0)
				{
					WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd  ustawiania kontekstu raportu towarowego"), 3);
					return false;
				}
				// A new DSOdczytKasy replaces any earlier result before the first record is
				// stored.
				DaneOdczytane = new Zestawienia.DataSety.DSOdczytKasy();
				do
				{
					#region ODCZYT REKORDU
					PolaDanych = new List<DaneBingoWysylka>();
					PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.WORD2, "", 0));
					PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BAJT, "", 0));
					// Goods rows take the number from field 0, with field 2 / 1000 and field 1 /
					// 100 as the values, so 2500 and 1299 become 2.5 and 12.99.
					if(!WyslijKomunikatHS(0, 2160, PolaDanych, true, ref OdpowiedzBajty))
					{
						WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd pobrania rekordu towarowego - komenda"), 3);
						return false;
					}
					Odp = ObrobOdpowiedz(OdpowiedzBajty, out IdentyfikatorPolecenia, out IloscPolDanych);
					// A reply with a different command id is accepted only when field 2 holds 975.
					// The loop then continues as long as that id is above 0.
					if(IdentyfikatorPolecenia != 2160)
					{
						if(Odp[2].DanaLiczbowa != 975)
						{
							WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd pobrania rekordu towarowego"), 3);
							return false;
						}
					}
					else
						DaneOdczytane.Towary.AddTowaryRow((int)Odp[0].DanaLiczbowa, 0, Odp[2].DanaLiczbowa / Tys, 0, Odp[1].DanaLiczbowa / Cent, 0, 0, 0, 0, 0);

					#endregion ODCZYT REKORDU
				} while(IdentyfikatorPolecenia > 0);
				#endregion RAPORT TOWARÓW
				#region RAPORT OPAKOWAŃ
				#region ZMIANA KONTEKSTU
				PolaDanych = new List<DaneBingoWysylka>();
				PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BAJT, "", 2)); //Raport z sumowaniem
				PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BAJT, "", 2)); //Kontekst dzienny
				if(!WyslijKomunikatHS(0, 2003, PolaDanych, true, ref OdpowiedzBajty))
				{
					WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd ustawiania kontekstu raportu opakowań - komenda"), 3);
					return false;
				}
				Odp = ObrobOdpowiedz(OdpowiedzBajty, out IdentyfikatorPolecenia, out IloscPolDanych);
				if(IdentyfikatorPolecenia == 0)
				{
					WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd  ustawiania kontekstu raportu opakowań"), 3);
					return false;
				}
				#endregion ZMIANA KONTEKSTU
				do
				{
					#region ODCZYT REKORDU
					PolaDanych = new List<DaneBingoWysylka>();
					PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.WORD2, "", 0));
					PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BAJT, "", 0));
					// Package rows store differences: (field 1 - field 2) / 1000 and (field 3 -
					// field 4) / 100. For example, 5000 and 2000 in fields 1 and 2 give 3.
					if(!WyslijKomunikatHS(0, 2760, PolaDanych, true, ref OdpowiedzBajty))
					{
						WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd pobrania rekordu towarowego - komenda"), 3);
						return false;
					}
					Odp = ObrobOdpowiedz(OdpowiedzBajty, out IdentyfikatorPolecenia, out IloscPolDanych);
					if(IdentyfikatorPolecenia != 2760)
					{
						if(Odp[2].DanaLiczbowa != 975)
						{
							WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd pobrania rekordu towarowego"), 3);
							return false;
						}
					}
					else
						DaneOdczytane.Towary.AddTowaryRow((int)Odp[0].DanaLiczbowa, 0, (Odp[1].DanaLiczbowa - Odp[2].DanaLiczbowa) / Tys, 0, (Odp[3].DanaLiczbowa - Odp[4].DanaLiczbowa) / Cent, 0, 0, 0, 0, 0);

					#endregion ODCZYT REKORDU
				} while(IdentyfikatorPolecenia > 0);
				#endregion RAPORT OPAKOWAŃ
				#region RAPORT PŁATNOŚCI
				#region ZMIANA KONTEKSTU
				PolaDanych = new List<DaneBingoWysylka>();
				PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BAJT, "", 2)); //Raport z sumowaniem
				PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BAJT, "", 2)); //Kontekst dzienny
				if(!WyslijKomunikatHS(0, 2005, PolaDanych, true, ref OdpowiedzBajty))
				{
					WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd ustawiania kontekstu raportu płatności - komenda"), 3);
					return false;
				}
				Odp = ObrobOdpowiedz(OdpowiedzBajty, out IdentyfikatorPolecenia, out IloscPolDanych);
				if(IdentyfikatorPolecenia == 0)
				{
					WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd  ustawiania kontekstu raportu płatności"), 3);
					return false;
				}
				#endregion ZMIANA KONTEKSTU
				do
				{
					#region ODCZYT REKORDU
					PolaDanych = new List<DaneBingoWysylka>();
					PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.WORD2, "", 0));
					PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BAJT, "", 0));
					// Payment rows take the form number from field 0 and the amount as field 1 /
					// 100.
					if(!WyslijKomunikatHS(0, 2960, PolaDanych, true, ref OdpowiedzBajty))
					{
						WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd pobrania rekordu towarowego - komenda"), 3);
						return false;
					}
					Odp = ObrobOdpowiedz(OdpowiedzBajty, out IdentyfikatorPolecenia, out IloscPolDanych);
					if(IdentyfikatorPolecenia != 2960)
					{
						if(Odp[2].DanaLiczbowa != 975)
						{
							WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd pobrania rekordu towarowego"), 3);
							return false;
						}
					}
					else
						DaneOdczytane.Finanse.AddFinanseRow(0, (int)Odp[0].DanaLiczbowa, Odp[1].DanaLiczbowa / Cent);
					#endregion ODCZYT REKORDU
				} while(IdentyfikatorPolecenia > 0);
				#endregion RAPORT PŁATNOŚCI
				#endregion ODCZYT ŚMIGŁEM
			}
			else //CzyBufor
			{
				#region ODCZYT PO REKORDZIE
				// Record branch: command 451 walks the sales buffer. Receipt records accumulate in
				// DokumentyOpisy until a closing record writes the transaction, payment components
				// become cash documents, and order records build LinijkiZamowieniaZKasy. A shift
				// is opened by the first record that needs one and closed by record type 16 or
				// after the loop.
				DateTime CzasDanych = DateTime.Now;
				DateTime CzasPoczatku = DateTime.Now;
				DateTime CzasSpr = DateTime.Now;
				DateTime DD;
				bool StartZmianyWykonany = false;
				LinijkiZamowieniaZKasy = string.Empty;
				int BladyOdczytu = 0;
				bool CzyBylBlad;
				int TypPoleZaokraglenia = 0;
				int NumerParagonu = 0;
				int TypPoleSumy = 0;
				int CenaPod = 0;
				int Gram = 0;
				int IdKelneraTransakcji = 0;
				byte PorcjaDostawy = 1;
				byte PlatnoscID = 0;
				int IdKelnera = 0;
				CzyZapisNatychmiastowy = true;
				string DokumentyOpisy = "";
				string NotkaPosnet = "";
				string NotkaSQL = "";
				// Separator turned into a string, placed after every value appended to
				// DokumentyOpisy.
				string StalyOpis = Narzedzia.DaneStale.Separator + "";
				long NumerPozycjiParagonu = 0;
				do
				{
					CzyBylBlad = false;
					#region DEKLARACJA KOMUTA WYSŁANIA
					PolaDanych = new List<DaneBingoWysylka>();
					// The first request sends 0 in this field and every later one sends 1, because
					// the variable is set to 1 right after its first use.
					PolaDanych.Add(new DaneBingoWysylka(TypDanychBingo.BAJT, "", NumerPozycjiParagonu)); //Numer rekordu
					NumerPozycjiParagonu = 1;
					#endregion DEKLARACJA KOMENDY WYSŁANIA
					#region ODCZYT REKORDU
					// A failed send counts toward the error limit and skips decoding for this
					// round.
					if(!WyslijKomunikatHS(0, 451, PolaDanych, true, ref OdpowiedzBajty))
					{
						WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd pobrania rekordu sprzedaży - komenda"), 3);
						BladyOdczytu++;
						CzyBylBlad = true;
					}
					// Any exception while handling a record is logged and the loop continues with
					// the next request. Such exceptions do not count toward BladyOdczytu.
					try //Tunel wstrzymujący odczyt w przypadku problemów
					{
						if(!CzyBylBlad)
						{
							Odp = ObrobOdpowiedz(OdpowiedzBajty, out IdentyfikatorPolecenia, out IloscPolDanych);
							if(IdentyfikatorPolecenia != 451)
							{
								if(Odp.Count > 2)
								{
									// A reply with a different command id counts as an error
									// unless field 2 holds 975 or 801. With either of those codes,
									// the loop ends once the id is 0.
									if(Odp[2].DanaLiczbowa != 975 && Odp[2].DanaLiczbowa != 801)
									{
										WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd pobrania rekordu sprzedaży") + " " + Odp[2].DanaLiczbowa.ToString(), 3);
										WyslijKomunikat(Narzedzia.ZamianaStringiBajty.BajtyNaStringZeSpacjami(OdpowiedzBajty), 3);
										CzyBylBlad = true;
                                        BladyOdczytu++;
									}
								}
								else
								{
									WyslijKomunikat(Narzedzia.Napisy.Napis("Nieznany błąd pobrania rekordu sprzedaży"), 3);
									CzyBylBlad = true;
									BladyOdczytu++;
								}
							}
							else
							{
								#region WYCIĄGANIE LINIJEK Z KASY DO DANYCH
								if(CzyZapisLinijek)
									WyslijKomunikat(Narzedzia.Napisy.Napis("Linijka z kasy ECR") + " " + NazwaKasy + " " + Narzedzia.ZamianaStringiBajty.BajtyNaStringZeSpacjami(OdpowiedzBajty), 1);
								// Field 2 holds the record type. The listed types are ignored.
								switch(Odp[2].DanaLiczbowa) //Typ rekordu
								{
								case 6:
								case 7:
								case 8:
								case 9:
								case 12:
								case 13:
								case 15:
								case 21:
								case 22:
								case 23:
								case 24:
								case 25:
								case 26:
								case 27:
								case 28:
								case 29:
								case 31:
								case 34:
								case 35:
									break;
								case 0: //Sprzedaż
								case 1: //Korekta
									#region TOWAR
									// Types 0 and 1: the goods id in field 3 is mapped to the
									// visible number, and type 1 negates the field 5 value. Five
									// values are appended: the number, field 5 / 1000, 10 * |field
									// 6 / field 5|, 1 and 0. With field 5 = 2000 and field 6 =
									// 500, that gives 2.000 and 2.5.
									TypPoleSumy = PrzekodujTowarNaNumerWidoczny((int)Odp[3].DanaLiczbowa);
									// A goods id that maps to 0 or less is reported, and its
									// record adds nothing to the transaction.
									if(TypPoleSumy > 0)
									{
										DokumentyOpisy += TypPoleSumy.ToString().Trim() + StalyOpis;
										CenaPod = Odp[2].DanaLiczbowa == 1 ?
											-(int)Odp[5].DanaLiczbowa
											:
											(int)Odp[5].DanaLiczbowa;
										DokumentyOpisy += Narzedzia.SqlKonw.Dec(((decimal)CenaPod) / Tys) + StalyOpis;
										//Verification if by chance the price is equal to zero, avoiding to divide by zero 
										if(CenaPod != 0)
										{
										    DokumentyOpisy += Narzedzia.SqlKonw.Dec((new decimal(10)) * System.Math.Abs(((decimal)Odp[6].DanaLiczbowa / CenaPod))) + StalyOpis;
										}
										else
										{
										    DokumentyOpisy += "0" + "|" + StalyOpis;
										}
										DokumentyOpisy += "1" + StalyOpis;
										DokumentyOpisy += "0" + StalyOpis;
									}
									else
										WyslijKomunikat(Narzedzia.Napisy.Napis("Brak towaru o id") + " " + Odp[3].DanaLiczbowa.ToString(), 3);
									#endregion TOWAR
									break;
								case 2: //płatność
								case 3: //płatność
									#region PŁATNOŚĆ
									if(Odp.Count > 3)
									{
										// Types 2 and 3: the mapped payment form is kept in
										// TypPoleZaokraglenia and used as the payment type when
										// the closing record writes the transaction.
										TypPoleZaokraglenia = PrzekodujFormePlatnosci((byte)Odp[3].DanaLiczbowa);
									}
									else
										WyslijKomunikat(Narzedzia.Napisy.Napis("Za krótka odpowiedź typu") + " 2 lub 3", 3);
									#endregion PŁATNOŚĆ
									break;
								case 4: //Składnik płatności
								case 5: //Składnik płatności
									#region PŁATNOŚĆ WIELOSKŁADNIKOWA
									if(Odp.Count > 6)
									{
										// Types 4 and 5: field 6 / 100 is the amount, positive for
										// type 4 and negative for type 5. For example, 1250 in a
										// type 5 record gives -12.50.
										SumaSprzedazy = (Odp[2].DanaLiczbowa == 4 ? 1 : -1) * (decimal)Odp[6].DanaLiczbowa / Cent;
										PlatnoscID = PrzekodujFormePlatnosci((byte)Odp[3].DanaLiczbowa);
										// The waiter comes from field 10 when the record has more
										// than 10 fields. A waiter of 0 falls back to the
										// logged-in user, and payment form 0 falls back to the
										// default form.
										IdKelnera = (Odp.Count  > 10 ? PrzekodujKelnera((int)Odp[10].DanaLiczbowa) : 0);
										if(IdKelnera == 0)
											IdKelnera = DanePobrane.ZalogowanyUzytkownik.IDPracownika;
										if(PlatnoscID == 0)
											PlatnoscID = DanePobrane.DanePobraneKlasa.PobierzIdDomyslnejFormyPlatnosci();
										if(PlatnoscID > 0 && IdKelnera > 0)
										{
											// The first component opens the shift at the current
											// time when no shift is open.
											if(!StartZmianyWykonany)
											{
												CzasPoczatku = DateTime.Now;
												if(!SQLDostep.SqlKomendy.SystemZewnetrznyOtwarcieZmiany(Polaczenie, NrKasy, CzasPoczatku, "Odczyt kasy " + Narzedzia.SqlKonw.Dat(DateTime.Now) + " " + NazwaKasy))
												{
													WyslijKomunikat(Narzedzia.Napisy.Napis("Bład otwarcia zmiany"), 3);
													return false;
												}
												StartZmianyWykonany = true;
											}
											// Saves a cash document of kind 101 for a positive
											// amount and 102 otherwise. A result of 0 or less ends
											// reading with false. Components still lacking a form
											// or a waiter after the fallbacks are skipped.
											if(SQLDostep.SqlKomendy.EdytujDokumentKasowoBankowy(
												Polaczenie,
												0,
												CzasPoczatku,
												IDKasy,
												Narzedzia.Napisy.Napis("Przepisane z kasy ECR") + " " + Narzedzia.SqlKonw.Dat(DateTime.Now),
												(byte)(SumaSprzedazy > 0 ? 101 : 102), 0,
												SumaSprzedazy,
												0,
												0,
												0,
												IdKelnera,
												PlatnoscID,
												0,
												0,
												0,
												false,
												null
												) <= 0)
												return false;
										}
									}
									else
										WyslijKomunikat(Narzedzia.Napisy.Napis("Za krótka odpowiedź typu") + " 4 lub 5", 3);
									#endregion PŁATNOŚĆ WIELOSKŁADNIKOWA
									break;
								case 10:
								case 11:
								case 14:
									#region TOWAR
									if(Odp.Count > 8)
									{
										// Types 10, 11 and 14 need more than 8 fields. The goods
										// id is in field 4, and the values appended are field 7 /
										// 1000 and 10 * field 8 / |field 7|. Unlike types 0 and 1,
										// the field 7 value is never negated.
										TypPoleSumy = PrzekodujTowarNaNumerWidoczny((int)Odp[4].DanaLiczbowa);
										if(TypPoleSumy > 0)
										{
											DokumentyOpisy += TypPoleSumy.ToString().Trim() + StalyOpis;
											CenaPod = (int)Odp[7].DanaLiczbowa;
											DokumentyOpisy += Narzedzia.SqlKonw.Dec(((decimal)CenaPod) / Tys) + StalyOpis;
											if(CenaPod != 0)
												DokumentyOpisy += Narzedzia.SqlKonw.Dec((new decimal(10)) * (decimal)Odp[8].DanaLiczbowa / System.Math.Abs(CenaPod)) + StalyOpis;
											else
												DokumentyOpisy += "0" + "|" + StalyOpis;
											DokumentyOpisy += "1" + StalyOpis;
											DokumentyOpisy += "0" + StalyOpis;
										}
										else
											WyslijKomunikat(Narzedzia.Napisy.Napis("Brak towaru o id") + " " + Odp[4].DanaLiczbowa.ToString(), 3);
									}
									else
										WyslijKomunikat(Narzedzia.Napisy.Napis("Za krótka odpowiedź typu") + " 10,11 lub 14", 3);
									#endregion TOWAR
									break;
								case 16: //Stop - zamknięcie zmiany
									#region STOP
									// Type 16 closes the open shift, so a later record opens a new
									// one.
									if(StartZmianyWykonany)
									{
										if(!SQLDostep.SqlKomendy.SystemZewnetrznyZamkniecieZmiany(Polaczenie, NrKasy))
										{
											WyslijKomunikat(Narzedzia.Napisy.Napis("Bład zamknięcia zmiany"), 3);
											return false;
										}
										else
											StartZmianyWykonany = false;
									}
									#endregion STOP
									break;
								case 17:
								case 19:
									#region SPRZEDAŻ
									// Types 17 and 19 close a receipt. Field 14 is its number,
									// fields 6, 5, 4, 7 and 8 give year, month, day, hour and
									// minute, and field 11 gives the waiter. An invalid date
									// throws inside the try and falls back to the current time and
									// waiter 1.
									if(Odp.Count > 14)
									{
										NumerParagonu = (int)Odp[14].DanaLiczbowa;
										try
										{
											CzasDanych = new DateTime((int)Odp[6].DanaLiczbowa, (int)Odp[5].DanaLiczbowa, (int)Odp[4].DanaLiczbowa, (int)Odp[7].DanaLiczbowa, (int)Odp[8].DanaLiczbowa, 0);
											IdKelneraTransakcji = PrzekodujKelnera((int)Odp[11].DanaLiczbowa);
										}
										catch
										{
											CzasDanych = DateTime.Now;
											IdKelneraTransakcji = PrzekodujKelnera(1);
										}
										// Opens the shift at the receipt time when no shift is
										// open.
										if(!StartZmianyWykonany)
										{
											CzasPoczatku = CzasDanych;
											if(!SQLDostep.SqlKomendy.SystemZewnetrznyOtwarcieZmiany(
												Polaczenie, NrKasy, CzasPoczatku,
												"Odczyt kasy " + Narzedzia.SqlKonw.Dat(DateTime.Now) + " " + NazwaKasy))
											{
												WyslijKomunikat(Narzedzia.Napisy.Napis("Bład otwarcia zmiany"), 3);
												return false;
											}
											StartZmianyWykonany = true;
										}
									}
									else
										WyslijKomunikat(Narzedzia.Napisy.Napis("Za krótka odpowiedź typu") + " 17 lub 19", 3);
									try
									{
										// The note is the receipt number followed by the daily
										// number from field 3. A reply too short for field 3
										// leaves the note empty.
										NotkaPosnet = NumerParagonu.ToString().Trim() + " " + Narzedzia.Napisy.Napis("Nr dzienny") + " " + Odp[3].DanaLiczbowa.ToString();
									}
									catch
									{
										NotkaPosnet = "";
									}
									// The goods lines collected so far are written as one
									// transaction with the last payment type and then cleared. A
									// receipt with no lines writes nothing, and a failed write
									// ends reading with false.
									if(DokumentyOpisy.Trim().Length > 0)
										if(!SQLDostep.SqlKomendy.SystemZewnetrznyTransakcjaECR(
												Polaczenie, NrKasy,
												(byte)TypPoleZaokraglenia,
												true,
												IdKelneraTransakcji,
												DokumentyOpisy,
												CzasDanych,
												NumerParagonu,
												NotkaPosnet
											))
										{
											WyslijKomunikat(Narzedzia.Napisy.Napis("Bład zapisu transakcji"), 3);
											return false;
										}
									DokumentyOpisy = "";
									#endregion SPRZEDAŻ
									break;
								case 18:
								case 20:  //Informacja dla anulowanej transakcji
									// Types 18 and 20 discard the lines gathered for the cancelled
									// receipt.
									DokumentyOpisy = "";
									break;
								case 32:
								case 33:
									#region ZAMÓWIENIE

									// Types 32 and 33 are order lines. The goods id in field 3 is
									// mapped with PrzekodujTowar, and goods that do not map are
									// skipped without a message.
									TypPoleSumy = PrzekodujTowar((int)Odp[3].DanaLiczbowa);
									if(TypPoleSumy <= 0)
										break;
									CenaPod = (int)Odp[5].DanaLiczbowa;
									Gram = 0;
									DD = DateTime.Today;
									// The delivery date defaults to tomorrow and the portion to 1.
									CzasSpr = DD.AddDays(1);
									PorcjaDostawy = 1;
									//Pole 6 zawiera dzień dostawy i opcjonalnie numer porcji dostawy
									string[] ObrabiaczWartosciPola6 = Odp[6].DanaTekstowa.Trim().Split(',','.');
									if(ObrabiaczWartosciPola6.Length > 0)
									{
										if(ObrabiaczWartosciPola6[0].Trim().Length > 0)
											if(Narzedzia.lzstring.IsNumeric(ObrabiaczWartosciPola6[0].Trim()))
											{
												//Otrzymuje numer dnia
												Gram = Narzedzia.WalkaZNullami.Int2Int(ObrabiaczWartosciPola6[0].Trim());
												// A day not earlier than today's day stays in this
												// month; otherwise it moves to next month. Either
												// way it is capped at that month's last day. If
												// today is day 28 of a 30-day month, day 31 gives
												// day 30 of this month and day 5 gives day 5 of next
												// month.
												if(Gram >= DateTime.Today.Day)
													CzasSpr = Gram > IloscDni(DateTime.Today.Month, DateTime.Today.Year) ?
														new DateTime(DateTime.Today.Year, DateTime.Today.Month, IloscDni(DateTime.Today.Month, DateTime.Today.Year))
														:
														new DateTime(DateTime.Today.Year, DateTime.Today.Month, Gram);
												else
												{
													DateTime CzasAktualnyPlusMiesiac = DateTime.Today.AddMonths(1);
													CzasSpr = Gram > IloscDni(CzasAktualnyPlusMiesiac.Month, CzasAktualnyPlusMiesiac.Year) ?
														new DateTime(CzasAktualnyPlusMiesiac.Year, CzasAktualnyPlusMiesiac.Month, IloscDni(CzasAktualnyPlusMiesiac.Month, CzasAktualnyPlusMiesiac.Year))
														:
														(new DateTime(CzasAktualnyPlusMiesiac.Year, CzasAktualnyPlusMiesiac.Month, Gram));
												}
											}

										if(ObrabiaczWartosciPola6.Length > 1)
											if(ObrabiaczWartosciPola6[1].Trim().Length > 0)
												if(Narzedzia.lzstring.IsNumeric(ObrabiaczWartosciPola6[1].Trim()))
													try
													{
														// A portion that Byte2Byte cannot convert is
														// reported and reset to 1.
														PorcjaDostawy = Narzedzia.WalkaZNullami.Byte2Byte(ObrabiaczWartosciPola6[1].Trim());
													}
													catch(Exception e)
													{
														WyslijKomunikat(Narzedzia.Napisy.Napis("Konwersja numeru dostawy") + " " + e.Message, 3);
														PorcjaDostawy = 1;
													}
									}
									// Appends goods, field 5 / 1000, date and portion, each
									// followed by Separator. All order lines of one read go into a
									// single document saved after the loop.
									this.LinijkiZamowieniaZKasy +=
										Narzedzia.SqlKonw.Int(TypPoleSumy) + Separator //Towar
										+ Narzedzia.SqlKonw.Dec((decimal)CenaPod / Tys) + Separator //Ilość
										+ Narzedzia.SqlKonw.Dat(CzasSpr) + Separator //Data
										+ Narzedzia.SqlKonw.Byt((short)PorcjaDostawy) + Separator //Porcja
										;
									// The raw field 6 texts of all order lines are concatenated
									// into that document's note.
									NotkaSQL += Odp[6].DanaTekstowa;
									#endregion ZAMÓWIENIE
									break;
								default:
                                    WyslijKomunikat(Narzedzia.Napisy.Napis("Nieprawidłowy typ rekordu sprzedaży"), 3);
                                    break;
                            }
                            #endregion WYCIĄGANIE LINIJEK Z KASY DO DANYCH
							}
						}
					}
					catch(Exception e)
					{
						WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd odczytu kasy") + " " + e.Message, 3);
					}
					#endregion ODCZYT REKORDU
					// After an error the loop waits 2 seconds and tries again, and the 31st error
					// ends reading with false. The loop repeats while the last reply had a
					// positive id or the current round failed.
					if(CzyBylBlad) //Czekanie na wolne kasy
					{
						System.Threading.Thread.Sleep(2000);
						if(BladyOdczytu > 30)
						{
							WyslijKomunikat(Narzedzia.Napisy.Napis("Przekroczono ilość błędów komunikacji"), 3);
							return false;
						}
					}
				} while(IdentyfikatorPolecenia > 0 || CzyBylBlad);
				//Ostatnie zamknięcie zmiany w razie czegoś co nie mogło być zaksięgowane naturalnie.
				if(StartZmianyWykonany)
				{
					// A shift still open after the last record is closed here.
					if(!SQLDostep.SqlKomendy.SystemZewnetrznyZamkniecieZmiany(Polaczenie, NrKasy))
					{
						WyslijKomunikat(Narzedzia.Napisy.Napis("Bład zamknięcia zmiany"), 3);
						return false;
					}
					else
						StartZmianyWykonany = false;
				}
				// Order lines are saved as one document dated today, with NotkaSQL as its note. A
				// failure is only reported.
				if(LinijkiZamowieniaZKasy.Length > 0)
					if(!ZapiszDokumentZamowienia(DateTime.Today, LinijkiZamowieniaZKasy, NotkaSQL))
						WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd zapisu zamówienia"), 3);
				// Elapsed time since the start of Odczytaj, in seconds with two decimals.
				WyslijKomunikat(Narzedzia.Napisy.Napis("Czas odczytu w sekundach") + " " + (DateTime.Now.Subtract(CzasStartu).TotalMilliseconds / 1000).ToString("n2"), 1);
				#endregion ODCZYT PO REKORDZIE
			}
			// Both the summary branch and a record branch that reached its end return true.
			return true;
		}
		#endregion
		#endregion STANDARDOWE METODY
	}
}
