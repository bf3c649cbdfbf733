/*
 * Loads Enova export data through a SQL query into a DataSet, then writes it as a
 * semicolon-separated text file of quoted fields. PobierzDane must run before ZapiszWyniki,
 * because ZapiszWyniki reads DaneFK tables 0, 1 and 2. Rows of table 0 are grouped by consecutive
 * ID and DORID. Each new group opens with a header block of ODD, KON, document, VAT and PLA lines,
 * depending on the transaction type, and then every row adds a POZ line. The ENOVA semaphore
 * switches on a variant layout.
 */
using System;
using System.Data;
using System.IO;
using System.Text;

using Kontrolki;
using Narzedzia;
using SQLDostep;

using ZestawieniaSql = LorviZa.Zestawienia.ZestawieniaSql;

namespace ExportDoFK
{
	public class ExportFKEnovaTXT : ExportFKAbstrakcyjna
	{
		/// <summary>
		/// Table 0 holds the posting rows, table 1 the VAT rows and table 2 the payment rows, and
		/// all three are matched by ID and DORID.
		/// </summary>
		private DataSet DaneFK = new DataSet();
		private string _DodatkowyParametr;
        
		public override Boolean PobierzDane(string Magazyny, string Kasy, string Dokumenty, string Daty, Boolean CzyWszystkie, string DodatkowyParametr)
		{
			_DodatkowyParametr = DodatkowyParametr;
			DaneFK = SqlKomendy.PobranieDanychEnovaTXT(new SqlPolaczenie(), Magazyny, Kasy, Dokumenty, Daty, CzyWszystkie);
			// Export is refused when the query returns null, returns no tables, or returns an
			// empty first table.
			if ((DaneFK == null) || (DaneFK.Tables.Count == 0) || (DaneFK.Tables[0].Rows.Count == 0))
			{
				return false;
			}
			return true;
		}

		public override Boolean ZapiszWyniki(string Sciezka)
		{
			Boolean CzyEnovaFixed = false;
			// A semaphore value of "1" selects the variant layout; any other value keeps the
			// default one.
			if (Semafory._WartoscSemafora("ENOVA") == "1")
			{
				CzyEnovaFixed = true;
			}

			// When an existing directory is given, the file enova.txt is written inside it;
			// otherwise the path is taken as the file name, and an existing file is overwritten.
			if (Directory.Exists(Sciezka))
			{
				Sciezka += @"\enova.txt";
			}

			StreamWriter Stream;
			try
			{
				Stream = new StreamWriter(Sciezka, false, Encoding.Default);
			}
			catch (Exception wyjatek)
			{
				MBox.PokazKomunikatBledu(wyjatek.Message);
				return false;
			}

			string Wiersz = string.Empty;
			long Id = 0;
			Byte Dor = 0;
			Byte Dot = 0;
			long IdOld = 0;
			Byte DorOld = 0;
			Boolean PoczatekPliku = true;

			foreach (DataRow Dane in DaneFK.Tables[0].Rows) 
			{
				Wiersz = string.Empty;
				// A row whose ID, DORID or DOTID cannot be converted is skipped, and IdOld and
				// DorOld keep the values of the last good row.
				try
				{
					Id = Convert.ToInt64(Dane["ID"]);
					Dor = Convert.ToByte(Dane["DORID"]);
					Dot = Convert.ToByte(Dane["DOTID"]);
				}
				catch
				{
					Id = 0;
					Dor = 0;
					Dot = 0;
					continue;
				}

				// A header is written only when ID or DORID differs from the previous row, so one
				// document's rows must be adjacent; if they are not, its header is written again.
				if ((Id != IdOld) || (Dor != DorOld))
				{
					// A blank line separates document groups, but none is written before the first
					// group.
					if (PoczatekPliku == false)
					{
						Stream.WriteLine();
					}
					PoczatekPliku = false;

					if (CzyEnovaFixed == false)
					{
						Wiersz = ("\"ODD\";\"" + Dane["NrLokalu"].ToString() + "\"");
						Stream.WriteLine(Wiersz);
						Wiersz = string.Empty;
					}
					else
					{
						// In the variant layout, an ODD line is written only for PaliwoHurt
						// documents.
						if (Dot == (int) ZestawieniaSql.RodzajeTransakcji.PaliwoHurt)  //=6
						{
							Wiersz = ("\"ODD\";\"" + Dane["SSP_Skrot"].ToString().Trim() + "\"");  // od enova
							Stream.WriteLine(Wiersz);
							Wiersz = string.Empty;
						}
					}

					// The KON contractor line is written only when the contractor short name is
					// non-empty.
					if (Dane["KONSkrot"].ToString().Length > 0)
					{
						Wiersz = Wiersz + "\"KON\";\"" + Dane["KONSkrot"].ToString().Trim() + "\";\"" + Dane["KONNIP"].ToString().Trim(); 
						Wiersz = Wiersz + "\";\"" + Dane["KONNazwa"].ToString().Trim() + "\";0;1;\"" + Dane["KONUlica"].ToString().Trim(); 
						Wiersz = Wiersz + "\";\"" + Dane["KONKodPocztowy"].ToString().Trim() + "\";\"" + Dane["KONMiasto"].ToString().Trim(); 
						Wiersz = Wiersz + "\";\"" + "Poland" + "\"";
						Stream.WriteLine(Wiersz);
						Wiersz = string.Empty;
					}

					if ((Dot == (int)ZestawieniaSql.RodzajeTransakcji.PaliwoHurtKor) || (Dot == (int)ZestawieniaSql.RodzajeTransakcji.PaliwoHurt))
					{
						Wiersz = Wiersz + "\"" + Dane["SymbolWiersza"].ToString().Trim() + "\";\"" + Dane["Definicja"].ToString().Trim();
						// Date fields keep their first ten characters of text.
						Wiersz = Wiersz + "\";" + Dane["DataDokumentu"].ToString().Trim().Substring(0, 10);
						Wiersz = Wiersz + ";\"" + Dane["PelnyNrDokumentu"].ToString().Trim();
						Wiersz = Wiersz + "\";\"" + Dane["KONSkrot"].ToString().Trim();
						Wiersz = Wiersz + "\";\"" + Dane["DokumentKorygowany"].ToString().Trim();
						// A decimal comma becomes a dot, so "123,45" is written as 123.45.
						Wiersz = Wiersz + "\";" + Dane["WartoscDokumentu"].ToString().Trim().Replace(',', '.');
						Wiersz = Wiersz + ";" + Dane["DataWplywu"].ToString().Trim().Substring(0, 10);
						Wiersz = Wiersz + ";" + (CzyEnovaFixed ? Dane["DataSprzedazy"].ToString().Trim().Substring(0, 10) : Dane["DataDokumentu"].ToString().Trim().Substring(0, 10));       //od enova
						Wiersz = Wiersz + ";\"" + Dane["Opis"].ToString().Trim() + "\"";
						if (CzyEnovaFixed == true)
						{
							Wiersz = Wiersz + ";\"\";;;\"" + Dane["NumerDodatkowy"].ToString().Trim() + "\"";   //od enova
						}
					}
					else if ((Dot == 1) || (Dot == 2))
					{
						Wiersz = Wiersz + "\"" + Dane["SymbolWiersza"].ToString().Trim() + "\";\"" + Dane["Definicja"].ToString().Trim();
						Wiersz = Wiersz + "\";" + Dane["DataDokumentu"].ToString().Trim().Substring(0, 10);
						Wiersz = Wiersz + ";\"" + Dane["PelnyNrDokumentu"].ToString().Trim();
						Wiersz = Wiersz + "\";" + Dane["WartoscDokumentu"].ToString().Trim().Replace(',', '.');
						Wiersz = Wiersz + ";\"" + Dane["KONSkrot"].ToString().Trim();
						Wiersz = Wiersz + "\";\"" + Dane["Opis"].ToString().Trim() + "\"";
					}
					Stream.WriteLine(Wiersz);
					Wiersz = string.Empty;

					if ((Dot == (int)ZestawieniaSql.RodzajeTransakcji.PaliwoHurtKor) || (Dot == (int)ZestawieniaSql.RodzajeTransakcji.PaliwoHurt))
					{
						DataTable DaneVAT = DaneFK.Tables[1];
						// VAT and payment rows are picked by the same ID and DORID as the current
						// document.
						foreach (DataRow DaneV in DaneVAT.Select("ID = " + Id + " and DORID = " + Dor))
						{
							Wiersz = Wiersz + "\"VAT\";" + DaneV["stawka"].ToString().Replace(",", ".");
							Wiersz = Wiersz + ";" + DaneV["rodzaj"].ToString().Trim();
							Wiersz = Wiersz + ";" + DaneV["netto"].ToString().Replace(",", ".");
							Wiersz = Wiersz + ";" + DaneV["vat"].ToString().Replace(",", ".");
							Wiersz = Wiersz + ";" + DaneV["brutto"].ToString().Replace(",", ".");
							Stream.WriteLine(Wiersz);
							Wiersz = string.Empty;
						}
						DataTable DanePlatnosci = DaneFK.Tables[2];
						foreach (DataRow DanePL in DanePlatnosci.Select("ID = " + Id + " and DORID = " + Dor))
						{
							// A PLA line takes the contractor from the posting row, not from the
							// payment row.
							Wiersz = Wiersz + "\"PLA\";\"" + Dane["KONSkrot"].ToString().Trim() + "\";\"" + DanePL["FPLNazwa"].ToString().Trim();
							Wiersz = Wiersz + "\";" + DanePL["TerminPlatnosci"].ToString().Trim().Substring(0, 10);
							Wiersz = Wiersz + ";" + DanePL["Kwota"].ToString().Replace(",", ".") + ";;\"\""; 
							Stream.WriteLine(Wiersz);
							Wiersz = string.Empty;
						}
					}
				}

				// Every posting row gives a POZ line, except PaliwoHurtKor corrections in the
				// variant layout.
				if ((CzyEnovaFixed == false) || (Dot != (int)ZestawieniaSql.RodzajeTransakcji.PaliwoHurtKor))
				{
					Wiersz = Wiersz + "\"POZ\";\"" + Dane["Konto"].ToString().Trim() + "\";" + Dane["Kwota"].ToString().Replace(",", ".");
					Wiersz = Wiersz + ";\"" + Dane["PelnyNrDokumentu"].ToString().Trim() + "\";\"" + Dane["PelnyNrDokumentu"].ToString().Trim() + "\"";
					Stream.WriteLine(Wiersz);
				}
				Wiersz = string.Empty;


				IdOld = Id;
				DorOld = Dor;
			}
			Stream.Close();
			return true;
		}
    }
}
