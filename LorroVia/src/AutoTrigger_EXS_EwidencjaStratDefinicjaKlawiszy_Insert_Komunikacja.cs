/*
 * Supplies an AFTER INSERT trigger definition for dbo.EXS_EwidencjaStratDefinicjaKlawiszy. It
 * removes the KMR_KomunikacjaRekordy rows coded 'EXS' whose KMR_TabelaID matches an inserted
 * EXS_ID.
 */
using System.Data.SqlClient;
using TortaDor;

namespace LorroVia
{
	/// <summary>
	/// Plik generuje trigger dla komunikacji dla INSERT z tabeli EXS_EwidencjaStratDefinicjaKlawiszy 
	/// </summary>
	public class AutoTrigger_EXS_EwidencjaStratDefinicjaKlawiszy_Insert_Komunikacja
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject obj =
				new DBStoredObject();
			obj._Name = "AutoTrigger_EXS_EwidencjaStratDefinicjaKlawiszy_Insert_Komunikacja";
			obj._Typ = DBStoredObjectTypes.TR;
			// The ON clause qualifies the table with the dbo schema, while the KMR table in the
			// body is unqualified and resolves through the caller's default schema.
			obj._Text = @"CREATE TRIGGER AutoTrigger_EXS_EwidencjaStratDefinicjaKlawiszy_Insert_Komunikacja 
    ON dbo.EXS_EwidencjaStratDefinicjaKlawiszy AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'EXS' AND KMR_TabelaID = EXS_ID

END
";
			return obj;
		}
	}
}
