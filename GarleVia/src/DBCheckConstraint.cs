/*
 * Holds a CHECK constraint's name and text; IsEqual matches both strings exactly and
 * case-sensitively, so whitespace differences count.
 */
using System.Data.SqlClient;

namespace GarleVia
{
	public class DBCheckConstraint // Klasa definiująca ograniczenie CHECK w tabeli
	{
		public string _name = string.Empty;
		public string _text = string.Empty;

		internal bool IsEqual(DBCheckConstraint p_dbCCB)
		{
			if (_name != p_dbCCB._name) return false;
			if (_text != p_dbCCB._text) return false;
			return true;
		}
	}
}
