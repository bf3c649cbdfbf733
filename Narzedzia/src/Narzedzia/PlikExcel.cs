using System.Data;
using System.Data.OleDb;

namespace Narzedzia
{
	/// <summary>
	/// Summary description for PlikExcel.
	/// </summary>
	/// 
	public class PlikExcel
	{
		private OleDbConnection Polaczenie;
		private string StringPolaczenia = string.Empty;

		public PlikExcel(string NazwaPliku)
		{
			// Jet 4.0 with Excel 8.0 reads the older .xls format.
			this.StringPolaczenia = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source="+NazwaPliku+";Extended Properties=Excel 8.0;";
			this.Polaczenie = new OleDbConnection(this.StringPolaczenia);
		}
		public DataSet Pobierz()
		{
			DataSet Dane=new DataSet();
			// Pierwszy Sposób
			try
			{
				if (this.Polaczenie.State == ConnectionState.Closed)
				{
					this.Polaczenie.Open();
				}
				else
				{
					this.Polaczenie.Open();
				}

				// 0 - POBIERANIE NAZWA TABELKI EXCA...
				DataTable tabela = this.Polaczenie.GetSchema("Tables" );
				// Each sheet or named range listed in the schema becomes a table of the same name
				// in the result.
				foreach (DataRow Wiersz

					in tabela.Rows)
				{
					// pozyskuje mi kokretna tabelke...
					OleDbCommand cmd = new OleDbCommand("SELECT * FROM ["+ WalkaZNullami.String2String(Wiersz["TABLE_NAME"]) +"]",this.Polaczenie);
					OleDbDataAdapter da = new OleDbDataAdapter();
					da.SelectCommand = cmd;
					Dane.Tables.Add(new DataTable(WalkaZNullami.String2String(Wiersz["TABLE_NAME"])));
					da.Fill(Dane.Tables[WalkaZNullami.String2String(Wiersz["TABLE_NAME"])]);
				}
				return Dane;
			}
			catch
			{
                // Any error is passed on to the caller, so a failure is not mistaken for a
                // workbook without sheets.
                Dane = new DataSet();
                throw;
			}
			finally
			{
				this.Polaczenie.Close();
			}
            return Dane;
		}
	}
}
