/*
 * Builds and sends printer commands for QR codes, order slips, end-of-shift reports and VAT
 * invoices. The text commands share one pattern: "s" plus a two-digit code, then lines with a "77"
 * or "01" prefix, ended by ESC and 'Q', sent as ASCII bytes through KomendaElzab. The invoice
 * header, lines and summary use the extended command set only for DFElzabESC instances, for type
 * strings naming certain models, or when semaphore DF.Elzab.ForceFV is "1"; otherwise they defer
 * to the base class. The invoice summary talks to the printer directly over TCP or the serial port
 * and needs a reply byte of 6.
 */
using System.Data;
using System.Text;
using Narzedzia;

namespace DrukarkaFiskalna
{
	public class DFElzabMeraE : DFElzabMera
	{
		public override bool WydrukujKODQR(string Kod)
		{
			// The text first passes through StringNieDluzszyNiz with limit 350.
			Kod = StringNieDluzszyNiz(Kod, 350);
			// Every character above 126 becomes '.', so Encoding.ASCII gets only codes 0–126.
			// Replace swaps all copies of that character at once and keeps the length, so the
			// index stays valid.
			for (int i = 0; i < Kod.Length; i++)
			{
				if (Kod[i] > 126) { Kod = Kod.Replace(Kod[i], '.'); }
			}
			string Polecenie = "s" + "99";
			Polecenie += "01" + Kod + DaneStale.LF;
			Polecenie += (char)27 + "Q";
			if (!KomendaElzab(Encoding.ASCII.GetBytes(Polecenie), 6, true)) { return false; }

			return true;
		}

		public override bool WydrukujZamowienie()
		{
			string Polecenie = "s" + "93";

			// Each receipt line gives one "77" line holding its raw name, trimmed and cut to 38
			// characters. With no lines, only the header and terminator are sent.
			foreach (RozkazDFLinijka Linia in DaneParagonu.Linijki)
			{
				string NazwaTowaru = Linia.NazwaTowaruBezNormalizacji.Trim();
				if (NazwaTowaru.Length > 38) { NazwaTowaru = NazwaTowaru.Substring(0, 38); }
				Polecenie += "77" + NazwaTowaru + DaneStale.LF;
			}

			Polecenie = Polecenie + (char)27 + "Q";
			if (!KomendaElzab(Encoding.ASCII.GetBytes(Polecenie), 6, true)) { return false; }

			return true;
		}

		protected override bool RaportKoncaZmiany()
		{
			string Polecenie = "s" + "93";

			Polecenie += "77" + "RAPORT KONCOWY" + DaneStale.LF;
			// The date and time use the current culture's default format.
			Polecenie += "77" + System.DateTime.Now.ToString() + DaneStale.LF;

			string PoprzedniaSprzedaz = string.Empty;
			foreach (RozkazDFLinijka Linia in DaneParagonu.Linijki)
			{
				// A separator and a name heading are written only when the name differs from the
				// previous line's. A name that comes back later, after a different one, gets a new
				// heading.
				if (Linia.NazwaTowaru != PoprzedniaSprzedaz)
				{
					Polecenie += "77" + "-------------------------" + DaneStale.LF;
					Polecenie += "77" + Kodowanie.ZmienKodowanieCiaguZnakow(Linia.NazwaTowaru, EnumKodowanieZnakow.Win1250, EnumKodowanieZnakow.Bez_ogonkow) + DaneStale.LF;
					PoprzedniaSprzedaz = Linia.NazwaTowaru;
				}
				// An empty PKWiU prints the fixed text "Otwarte rachunki" in its place.
				Polecenie += "77" + (Linia.PKWiU.Trim().Length == 0 ? "Otwarte rachunki" : Kodowanie.ZmienKodowanieCiaguZnakow(Linia.PKWiU.Trim(), EnumKodowanieZnakow.Win1250, EnumKodowanieZnakow.Bez_ogonkow)) + DaneStale.LF;
				// The value line is skipped unless price or quantity is positive. The quantity is
				// rounded to a whole number with Math.Round's default to-even rule: 2.5 gives 2
				// and 3.5 gives 4.
				if (Linia.CenaBrutto > 0 || Linia.Ilosc > 0)
				{
					Polecenie += "77" + "Wart." + SqlKonw.Dec(Linia.CenaBrutto).Trim() + " il.r." + (((int)(System.Math.Round(Linia.Ilosc, 0)))).ToString().Trim() + DaneStale.LF;
				}
			}

			Polecenie = Polecenie + (char)27 + "Q";
			if (!KomendaElzab(Encoding.ASCII.GetBytes(Polecenie), 6, true)) { return false; }

			return true;
		}

		public override string NazwaDrukarki()
		{
			// The reported name is whatever TypDrukarki holds.
			return TypDrukarki;
		}

		protected override bool WydrukujLinijkeFaktury(int NumerLinijki)
		{
			// This guard is repeated in the header and summary methods. All three use the extended
			// commands under the same conditions.
			if (!(this is DFElzabESC) && !(this is DFElzabESCEth) && !TypDrukarki.Contains("MERA EFV") && !TypDrukarki.Contains("ZETA") && !TypDrukarki.Contains("MERA+") && Semafory._WartoscSemafora("DF.Elzab.ForceFV") != "1") { return base.WydrukujLinijkeFaktury(NumerLinijki); } //stara komenda wydruku linii nie ma zastosowania do Elzaba ESC
			// A copy is passed by ref, so the caller's NumerLinijki stays unchanged. The line
			// counts as printed only on Poprawnie.
			int LinijkaPomocnicza = NumerLinijki;
			return base.WydrukujLinijkeParagonu(NumerLinijki, ref LinijkaPomocnicza) == EnumWynikLinijki.Poprawnie;//rozszerzona wersja wydruku linii paragonu jest kompatybilna dla Eemar i Elzab
		}

		protected override bool WydrukujNaglowekFaktury()
		{
			if (!(this is DFElzabESC) && !(this is DFElzabESCEth) && !TypDrukarki.Contains("MERA EFV") && !TypDrukarki.Contains("ZETA") && !TypDrukarki.Contains("MERA+") && Semafory._WartoscSemafora("DF.Elzab.ForceFV") != "1") { return base.WydrukujNaglowekFaktury(); } //stara komenda wydruku nagłówka nie ma zastosowania do Elzaba ESC
			byte[] Polecenie = new byte[1];
			byte[] Bajty;
			// Single byte 0x4D opens the invoice. The fields follow in a fixed order: number,
			// customer, NIP.
			Polecenie[0] = 0x4D;
			if (!KomendaElzab(Polecenie, 6, true)) { KomunikatBledu = "Drukarka nie odpowiada na start komendy wydruku faktury VAT"; return false; }

			// The invoice number is sent without a prefix byte as exactly 20 characters. "FV/1"
			// becomes "FV/1" followed by 16 spaces.
			string Garsc = StringNieDluzszyNiz(DaneParagonu.NumerFaktury.Trim(), 20).PadRight(20, ' ');
			Polecenie = Kodowanie.GetLatin2(Garsc);
			if (!KomendaElzab(Polecenie, 0, false)) { KomunikatBledu = "Drukarka nie odpowiada na wysłanie numeru faktury VAT"; return false; }

			// The three name parts, street and city are joined by single spaces, then capped and
			// padded to exactly 240 characters behind prefix 0x4E.
			Garsc = DaneParagonu.NazwaKlienta1.Trim() + " " + DaneParagonu.NazwaKlienta2.Trim() + " " + DaneParagonu.NazwaKlienta3.Trim() + " " + DaneParagonu.Ulica.Trim() + " " + DaneParagonu.Miasto.Trim();
			Garsc = StringNieDluzszyNiz(Garsc, 240).PadRight(240, ' ');
			Bajty = Kodowanie.GetLatin2(Garsc);

			Polecenie = new byte[1 + Bajty.Length];
			Polecenie[0] = 0x4E;
			for (int i = 0; i < Bajty.Length; i++) { Polecenie[i + 1] = Bajty[i]; }
			if (!KomendaElzab(Polecenie, 0, true)) { KomunikatBledu = "Drukarka nie odpowiada na wysłanie nazwy klienta do faktury VAT"; return false; }

			// NIP is fixed at 13 characters, behind prefix 0x4F.
			Garsc = StringNieDluzszyNiz(DaneParagonu.NIP.Trim(), 13).PadRight(13, ' ');
			Bajty = Kodowanie.GetLatin2(Garsc);
			Polecenie = new byte[1 + Bajty.Length];
			Polecenie[0] = 0x4F;
			for (int i = 0; i < Bajty.Length; i++) { Polecenie[i + 1] = Bajty[i]; }
			if (!KomendaElzab(Polecenie, 0, true)) { KomunikatBledu = "Drukarka nie odpowiada na wysłanie numeru NIP do faktury VAT"; return false; }

			return true;
		}

		protected override bool WydrukujPodsumowanieFaktury()
		{
			if (!(this is DFElzabESC) && !(this is DFElzabESCEth) && !TypDrukarki.Contains("MERA EFV") && !TypDrukarki.Contains("ZETA") && !TypDrukarki.Contains("MERA+") && Semafory._WartoscSemafora("DF.Elzab.ForceFV") != "1") { return base.WydrukujPodsumowanieFaktury(); } //stara komenda wydruku podsumowania nie ma zastosowania do Elzaba ESC

			bool ZamknijPort = false;
			byte[] Polecenie = new byte[6];
			// The total goes in hundredths: 12.34 becomes 1234. Only the first four bytes from
			// BajtyZDecimal are placed after ESC and 7.
			byte[] Kwota = BajtyZDecimal(SumaDokumentu() * 100);

			Polecenie[0] = 0x1B;
			Polecenie[1] = 7;
			Polecenie[2] = Kwota[0];
			Polecenie[3] = Kwota[1];
			Polecenie[4] = Kwota[2];
			Polecenie[5] = Kwota[3];

			if (!CzyPolaczenieEthernet && PortRS == null) { KomunikatBledu = "BRAK PORTU"; return false; }
			if (CzyPolaczenieEthernet) { if (!WyslijKomunikatTCP(Polecenie)) { Rozlacz(); KomunikatBledu += "Błąd wysyłki podsumowania faktury"; WyslijKomunikatBledu(KomunikatBledu); return false; } }
			else
			{
				// ZamknijPort records that this method opened the port, so the port is closed
				// afterwards only in that case.
				if (!PortRS.IsOpen) { ZamknijPort = true; try { PortRS.Open(); } catch (System.Exception Wyjatek) { KomunikatBledu += Wyjatek.Message; WyslijKomunikatBledu(KomunikatBledu); return false; } }
				if (!WyslijRS(Polecenie))
				{
					if (PortRS.IsOpen) { if (ZamknijPort) { try { System.Threading.Thread.Sleep(200); PortRS.Close(); } catch (System.Exception Wyjatek) { KomunikatBledu += Wyjatek.Message; WyslijKomunikatBledu(Wyjatek.Message); } } }
					return false;
				}
			}

			Polecenie = new byte[2];
			Polecenie[0] = 0x1B;
			Polecenie[1] = 0x24;
			// Over TCP, the reply is polled up to 10 times, each a 100 ms read plus a 100 ms
			// pause. The connection is then dropped whatever the outcome.
			int LicznikTCP = 10;

			if (CzyPolaczenieEthernet)
			{
				if (!WyslijKomunikatTCP(Polecenie)) { Rozlacz(); KomunikatBledu += "Błąd wysyłki podsumowania faktury"; WyslijKomunikatBledu(KomunikatBledu); return false; }

				Polecenie = new byte[0];
				while (Polecenie.Length < 1 && LicznikTCP > 0) { Polecenie = OdczytajOdpowiedzTCP(100); if (Polecenie.Length >= 1) { break; } LicznikTCP--; System.Threading.Thread.Sleep(100); }
				Rozlacz();

			}
			else
			{
				if (!WyslijRS(Polecenie))
				{
					if (PortRS.IsOpen) { if (ZamknijPort) { try { System.Threading.Thread.Sleep(200); PortRS.Close(); } catch (System.Exception Wyjatek) { KomunikatBledu += Wyjatek.Message; WyslijKomunikatBledu(Wyjatek.Message); } } }
					return false;
				}

				// Over the serial port, a single reply byte is read before the port is closed.
				Polecenie = OdbierzRS(1);
				if (PortRS.IsOpen) { if (ZamknijPort) { try { System.Threading.Thread.Sleep(200); PortRS.Close(); } catch (System.Exception Wyjatek) { KomunikatBledu += Wyjatek.Message; WyslijKomunikatBledu(Wyjatek.Message); } } }
			}

			if (Polecenie.Length < 1) { KomunikatBledu = "Brak odpowiedzi na zatwierdzenie wydruku"; WyslijKomunikatBledu(KomunikatBledu); return false; }
			// Only a first reply byte of 6 confirms the print.
			if (Polecenie[0] != 6) { KomunikatBledu = "Błędna odpowiedź na zatwierdzenie wydruku"; WyslijKomunikatBledu(KomunikatBledu); return false; }

			return true;
		}
	}
}
