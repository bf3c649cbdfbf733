/*
 * Holds one client licence record: its number, expiry date and notes, all set by the constructor.
 */
using System;

namespace Narzedzia
{
	public class LicencjaKlienta
	{
		public DateTime WaznaDo = DateTime.MinValue;
		public int Numer;
		public string Uwagi = string.Empty;
		public LicencjaKlienta(int p_Numer, DateTime p_WaznaDo, string p_Uwagi)
		{
			WaznaDo = p_WaznaDo;
			Numer = p_Numer;
			Uwagi = p_Uwagi;
		}
	}
}
