/*
 * Reader variant that reports a fixed display name and throws an exception whenever asked to read.
 */
using System;
using DrukarkaFiskalna;
using Narzedzia;

namespace DrukarkaFiskalna
{
	public class CzytnikLocStar : CzytnikRSAbstrakcyjny
	{
		public override string NazwaCzytnika()
		{
			return "LocStar(LOB)";
		}

		public override string OdczytajCzytnik()
		{
			throw new Exception("The method or operation is not implemented.");
		}
	}
}
