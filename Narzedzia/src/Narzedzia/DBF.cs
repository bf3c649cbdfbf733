/*
 * Reads a dBASE table through DbfReader into a DataSet with one table. Boolean, Character, Date,
 * Integer and Number columns are mapped to .NET types, and Binary and Memo columns are skipped.
 * Deleted records are dropped, and character fields can be decoded again from Latin2 or Mazovia
 * bytes through Kodowanie. If a date, number or integer fails to parse, the file is closed and an
 * empty DataSet is returned instead of a partial one.
 */
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using DbfReader;

namespace Narzedzia
{
	public static class DBF
	{
		public static DataSet PobierzPlikDBF(string NazwaPliku, string NazwaTabeli, EnumRodzajKodowania Kodowanie)
		{
			DataSet Tabela = new DataSet();
			Tabela.Tables.Add(NazwaTabeli);

			DbfFile Plik = new DbfFile();


			string Typ = "";

			// A failed Open returns a DataSet with no tables, while the success path always has
			// Tables[0] named NazwaTabeli.
			if (!Plik.Open(NazwaPliku, System.IO.FileMode.Open))
			{
				return new DataSet();
			}

			// Binary and Memo columns get no DataColumn, and the record loop's switch has no case
			// for them either, so their values never reach a row.
			for (int i = 0; i < Plik.Header.ColumnCount; i++)
				if (Plik.Header[i].ColumnType != DbfColumn.DbfColumnType.Binary && Plik.Header[i].ColumnType != DbfColumn.DbfColumnType.Memo)
				{
					switch (Plik.Header[i].ColumnType)
					{
						case DbfColumn.DbfColumnType.Boolean: Typ = "System.Boolean"; break;
						case DbfColumn.DbfColumnType.Character: Typ = "System.String"; break;
						case DbfColumn.DbfColumnType.Date: Typ = "System.DateTime"; break;
						case DbfColumn.DbfColumnType.Integer: Typ = "System.Int32"; break;
						case DbfColumn.DbfColumnType.Number: Typ = "System.Decimal"; break;
					}

					Tabela.Tables[0].Columns.Add(new DataColumn(Plik.Header[i].Name, Type.GetType(Typ)));
				}


			// These parse targets are shared across all records and columns; each case resets or
			// overwrites them before use.
			decimal n = 0;
			int i2 = 0;
			DateTime d = DateTime.Today;
			string s = "";

			DbfRecord record = new DbfRecord(Plik.Header);
			while (Plik.ReadNext(record))
			{
				if (record.IsDeleted == false)
				{
					DataRow nWiersz = Tabela.Tables[0].NewRow();

					for (int i = 0; i < record.ColumnCount; i++)
					{
						switch (record.Column(i).ColumnType)
						{
							// Only T/Y and F/N are recognised, in any case and after trimming; any
							// other flag leaves the cell DBNull.
							case DbfColumn.DbfColumnType.Boolean:
								s = record[i].Trim().ToUpperInvariant();
								if (s == "T" || s == "Y")
									nWiersz[record.Column(i).Name] = true;
								else if (s == "F" || s == "N")
									nWiersz[record.Column(i).Name] = false;
								break;
							case DbfColumn.DbfColumnType.Character:
								s = record[i].Trim();
								// For any other Kodowanie value the trimmed string from the reader
								// is kept, while Latin2 and Mazovia decode the raw field bytes
								// returned by Dane.
								switch (Kodowanie)
								{
									case EnumRodzajKodowania.Latin2: s = Narzedzia.Kodowanie.ZLatin2(record.Dane(i)).Trim(); break;
									case EnumRodzajKodowania.Mazovia: s = Narzedzia.Kodowanie.ZMazovii(record.Dane(i)).Trim(); break;
								}


								nWiersz[record.Column(i).Name] = s; break;
							case DbfColumn.DbfColumnType.Date:
								// A blank date leaves the cell DBNull instead of failing the load.
								if (record[i].Trim().Length == 0)
									break;
								// dBASE stores dates as eight-digit yyyyMMdd text; the
								// culture-dependent TryParse is only a fallback for other layouts.
								if (DateTime.TryParseExact(record[i].Trim(), "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out d) || DateTime.TryParse(record[i], out d))
									nWiersz[record.Column(i).Name] = d;
								else { Plik.Close(); return new DataSet(); }
								break;
							case DbfColumn.DbfColumnType.Number:
								n = 0;
								// The field always uses '.' as its decimal point, so it is swapped
								// for the current culture's separator that decimal.TryParse
								// expects; for example, "12.50" becomes "12,50" under a culture
								// that uses a comma.
								if (decimal.TryParse(record[i].Trim().Replace('.', DaneStale.KROPKA[0]), out n))
									nWiersz[record.Column(i).Name] = n;
								else { Plik.Close(); return new DataSet(); }
								break;
							case DbfColumn.DbfColumnType.Integer:
								i2 = 0;
								if (int.TryParse(record[i].Trim(), out i2))
									nWiersz[record.Column(i).Name] = i2;
								else { Plik.Close(); return new DataSet(); }
								break;
						}
					}
					Tabela.Tables[0].Rows.Add(nWiersz);
				}
			}
			Plik.Close();
			return Tabela;
		}
	}
}
