/*
 * Holds one entry's blocked flag, name and ten VAT rate slots, with every slot unset when
 * constructed.
 */
using Narzedzia;

namespace DrukarkaFiskalna
{
	public class ElementBazyInnovaDF1
	{
		public bool CzyZablokowany = false;
		public string Nazwa = "";
		public decimal[] StawkiVAT = new decimal[10];

		public ElementBazyInnovaDF1()
		{
			// -10000000 marks an unset VAT rate slot.
			for (byte i = 0; i < StawkiVAT.Length; i++) { StawkiVAT[i] = -10000000; }
		}
	}
}
