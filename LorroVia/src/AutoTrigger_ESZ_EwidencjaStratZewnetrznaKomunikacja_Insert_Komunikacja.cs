/*
 * Supplies an AFTER INSERT trigger definition for ESZ_EwidencjaStratZewnetrznaKomunikacja. The
 * returned DBStoredObject carries the name, the type TR and the CREATE TRIGGER script. The trigger
 * deletes the KMR_KomunikacjaRekordy rows under the code 'ESZ' that match inserted ESZ_ID values.
 */
using System.Data.SqlClient;
using TortaDor;

namespace LorroVia
{
	/// <summary>
	/// Plik generuje trigger dla komunikacji dla INSERT z tabeli ESZ_EwidencjaStratZewnetrznaKomunikacja 
	/// </summary>
	public class AutoTrigger_ESZ_EwidencjaStratZewnetrznaKomunikacja_Insert_Komunikacja
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject obj =
				new DBStoredObject();
			obj._Name = "AutoTrigger_ESZ_EwidencjaStratZewnetrznaKomunikacja_Insert_Komunikacja";
			obj._Typ = DBStoredObjectTypes.TR;
			// The ROWLOCK hint asks SQL Server to take row-level locks on KMR_KomunikacjaRekordy
			// for this delete.
			obj._Text = @"
CREATE TRIGGER AutoTrigger_ESZ_EwidencjaStratZewnetrznaKomunikacja_Insert_Komunikacja 
    ON ESZ_EwidencjaStratZewnetrznaKomunikacja AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'ESZ' AND KMR_TabelaID = ESZ_ID

END
";
			return obj;
		}
	}
}
