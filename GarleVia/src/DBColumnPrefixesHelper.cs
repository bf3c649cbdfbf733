/*
 * Maps one-letter column symbols to DBColumnPrefixes values and back. The two methods cover the
 * same seven pairs, so each handled value survives a round trip. For example, "M" gives HTML and
 * HTML gives "M".
 */
using System;

namespace GarleVia
{
	public static class DBColumnPrefixesHelper
	{
		public static DBColumnPrefixes GetDBColumnPrefixesBySymbol(string p_strSymbol)
		{			
			// Uppercasing makes the match case-insensitive, so "h" and "H" both give HIDE. A null
			// symbol fails here with a NullReferenceException before any comparison.
			p_strSymbol =p_strSymbol.ToUpper();
			if (p_strSymbol=="H")
			{
				return DBColumnPrefixes.HIDE;
			}
			if (p_strSymbol=="P")
			{
				return DBColumnPrefixes.PASSWORD;
			}
			if (p_strSymbol=="R")
			{
				return DBColumnPrefixes.READ_ONLY;
			}
			if (p_strSymbol=="-")
			{
				return DBColumnPrefixes.NEGATIVE_VALUE;
			}
			if (p_strSymbol=="L")
			{
				return DBColumnPrefixes.LOCALIZED;
			}
			if (p_strSymbol=="T")
			{
				return DBColumnPrefixes.TIME;
			}
			if (p_strSymbol=="M")
			{
				return DBColumnPrefixes.HTML;
			}
			
			// Any symbol outside the seven, such as "X" or a two-character string, ends here, so
			// callers must expect an exception rather than a default value.
			throw new Exception("BAD PREFIX/SYMBOL OF COLUMN");
		}
		
		public static string GetDBSymbolByColumnPrefix(DBColumnPrefixes p_Prefix)
		{			
			
			if (p_Prefix==DBColumnPrefixes.HIDE)
			{
				return "H";
			}
			if (p_Prefix==DBColumnPrefixes.PASSWORD)
			{
				return "P";
			}
			if (p_Prefix==DBColumnPrefixes.READ_ONLY)
			{
				return "R";
			}
			if (p_Prefix==DBColumnPrefixes.NEGATIVE_VALUE)
			{
				return "-";
			}
			if (p_Prefix==DBColumnPrefixes.LOCALIZED)
			{
				return "L";
			}
			if (p_Prefix==DBColumnPrefixes.TIME)
			{
				return "T";
			}
			if (p_Prefix==DBColumnPrefixes.HTML)
			{
				return "M";
			}

			// Values outside the seven handled ones give an empty string instead of throwing, and
			// passing that string back to GetDBColumnPrefixesBySymbol throws.
			return "";
		}
		

	}
}
