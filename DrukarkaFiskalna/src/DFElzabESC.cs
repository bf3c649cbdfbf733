/*
 * Two printer classes inherit DFElzabMeraE behaviour unchanged and override only the name each
 * reports.
 */
using Narzedzia;

namespace DrukarkaFiskalna
{
	public class DFElzabESC : DFElzabMeraE
	{
		public override string NazwaDrukarki()
		{
			return "Elzab Esc ONLINE RS";
		}
	}

	public class DFElzabESCEth : DFElzabESC
	{
		public override string NazwaDrukarki()
		{
			return "ELzab Esc Online Eth";
		}
	}
}
