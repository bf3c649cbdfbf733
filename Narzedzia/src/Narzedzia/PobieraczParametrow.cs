/*
 * Exposes application settings to the Kontrolki controls through IParametryKontrolek. Each method
 * reads the matching static member of Parametry, or of DaneStale for the program version, at the
 * moment it is called. Nothing is cached or checked, so controls always see the value Parametry
 * holds at call time.
 */
using Kontrolki;

namespace Narzedzia
{
	public class PobieraczParametrow : IParametryKontrolek
	{
		public bool PAR_CzyMozliwaRezerwacjaNakladajacaSieNaZakonczona()
		{
			return Parametry.PAR_CzyMozliwaRezerwacjaNakladajacaSieNaZakonczona;
		}

		public bool CzyRezerwacjeHostelowe()
		{
			return Parametry.PAR_CzyRezerwacjeHostelowe;
		}

		public int PAR_MaxIloscWierszyBonowania()
		{
			return Parametry.PAR_MaxIloscWierszyBonowania;
		}

		public int PAR_MaxIloscKolumnBonowania()
		{
			return Parametry.PAR_MaxIloscKolumnBonowania;
		}

		public byte CoPokazywacNaDiagramieRezerwacji()
		{
			return Parametry.PAR_CoPokazywacNaDiagramieRezerwacji;
		}

		/// <summary>
		/// Each weekday's weekend flag is read separately, so any combination of days can count as
		/// weekend.
		/// </summary>
		public bool PAR_CzyPoniedzialekWeekend()
		{
			return Parametry.PAR_CzyPoniedzialekWeekend;
		}

		public bool PAR_CzyWtorekWeekend()
		{
			return Parametry.PAR_CzyWtorekWeekend;
		}

		public bool PAR_CzySrodaWeekend()
		{
			return Parametry.PAR_CzySrodaWeekend;
		}

		public bool PAR_CzyCzwartekWeekend()
		{
			return Parametry.PAR_CzyCzwartekWeekend;
		}

		public bool PAR_CzyPiatekWeekend()
		{
			return Parametry.PAR_CzyPiatekWeekend;
		}

		public bool PAR_CzySobotaWeekend()
		{
			return Parametry.PAR_CzySobotaWeekend;
		}

		public bool PAR_CzyNiedzielaWeekend()
		{
			return Parametry.PAR_CzyNiedzielaWeekend;
		}

		public string PAR_NazwaCechyP()
		{
			return Parametry.PAR_NazwaCechyP;
		}

		public string PAR_NazwaCechyR()
		{
			return Parametry.PAR_NazwaCechyR;
		}

		public string PAR_NazwaCechyK()
		{
			return Parametry.PAR_NazwaCechyK;
		}

		public short NajmniejszaJednostkaGrafikaCzasu()
		{
			return Parametry.NajmniejszaJednostkaGrafikaCzasu;
		}

		/// <summary>
		/// The method name and the setting name differ here: the keyboard language number comes
		/// from JezykKlawiaturyEkranowej.
		/// </summary>
		public int JezykKlawiaturyNumer()
		{
			return Parametry.JezykKlawiaturyEkranowej;
		}

		public bool CzyGrafikiNaPrzyciskach()
		{
			return Parametry.CzyGrafikiNaPrzyciskach;
		}

		public string FirmaNazwa1()
		{
			return Parametry.FirmaNazwa1;
		}

		public string FirmaNazwa2()
		{
			return Parametry.FirmaNazwa2;
		}

		/// <summary>
		/// Unlike the other company fields, the tax number comes back with a label: the text Napisy
		/// returns for "NIP", then a space, then the stored number.
		/// </summary>
		public string FirmaNIP()
		{
			return Napisy.Napis("NIP") + " " + Parametry.FirmaNIP;
		}

		public string MiejsceWystawieniaFaktur()
		{
			return Parametry.MiejsceWystawianiaFaktur;
		}

		public string WersjaProgramu()
		{
			return DaneStale.WersjaProgramu;
		}
	}
}
