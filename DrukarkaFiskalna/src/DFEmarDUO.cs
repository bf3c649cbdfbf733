/*
 * Printer variant built on DFPosnetThermal. It closes a receipt with one command carrying cashier,
 * payment form and total. It marks the exempt rate as '#' whatever the printer replies, and adds
 * the version to its name.
 */
using System;
using Narzedzia;

namespace DrukarkaFiskalna
{
	public class DFEmarDUO : DFPosnetThermal
	{
		#region Podpunkt konfiguracji - wydruk podsumowania
		protected override bool WydrukujPodsumowanieParagonu()//nowość w Duo
		{
			// Payment form and cashier are each capped at 16 characters and converted through
			// GetBezOgonkow.
			string FormaPlatnosci = StringNieDluzszyNiz(DaneParagonu.FormaPlatnosci, 16);
			string Kasjer = StringNieDluzszyNiz(DaneParagonu.Operator.Trim(), 16);
			Kasjer = Narzedzia.Kodowanie.BajtyNaString(Narzedzia.Kodowanie.GetBezOgonkow(Kasjer));
			decimal kwota = SumaDokumentu();

			FormaPlatnosci = Narzedzia.Kodowanie.BajtyNaString(Narzedzia.Kodowanie.GetBezOgonkow(FormaPlatnosci));

			string Komenda = "0;8;0;0;0;0;0;1;0;0;0 $x"; //zakmniecie przez sprzedaz
			Komenda += Kasjer + DaneStale.ENTER + DaneStale.ENTER + DaneStale.ENTER + DaneStale.ENTER + DaneStale.ENTER + DaneStale.ENTER + DaneStale.ENTER + DaneStale.ENTER;//klient
			Komenda += FormaPlatnosci + DaneStale.ENTER;

			// The same total fills two slots. For a total X the tail reads X/0/0/0/0/X/0/0/0/.
			Komenda = Komenda + KonwersjaDecimal(kwota) + "/0/0/0/0/" + KonwersjaDecimal(kwota) + "/0/0/0/";
			if (!KomendaPosnet(Komenda, true)) { return false; }
			// A failed quick status read only raises a warning. The method still returns true,
			// because the closing command was accepted.
			if (!OdczytajStatusSzybko()) { WyslijKomunikatBledu("Możliwy bład drukarki"); }

			return true;
		}
		#endregion

		protected override void OdczytajStawkeZwolniona(string[] OdpowiedzDrukarki)
		{
			OznaczenieStawkiZwolnionej = '#';
		}

		public override string NazwaDrukarki()
		{
			return "EMAR/TORELL Duo " + WersjaDrukarki;
		}
	}
}
