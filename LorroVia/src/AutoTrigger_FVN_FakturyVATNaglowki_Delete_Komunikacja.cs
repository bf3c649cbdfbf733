/*
 * Builds a DBStoredObject of type TR with the SQL of an AFTER DELETE trigger on
 * FVN_FakturyVATNaglowki and returns it.
 */
using TortaDor;
namespace LorroVia
{
	///<summary>
	///Autogenerowany trigger
	///<para>AutoTrigger_FVN_FakturyVATNaglowki_Delete_Komunikacja</para>
	///</summary>
	public class AutoTrigger_FVN_FakturyVATNaglowki_Delete_Komunikacja
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject dbObj = new DBStoredObject();
			dbObj._Name = "AutoTrigger_FVN_FakturyVATNaglowki_Delete_Komunikacja";
			dbObj._Typ = DBStoredObjectTypes.TR;
			// Writes one URE_UsunieteRekordy row per row in Deleted, storing the full table name
			// and FVN_ID with URE_CzyWyslane set to 0.
			dbObj._Text = @"CREATE TRIGGER AutoTrigger_FVN_FakturyVATNaglowki_Delete_Komunikacja 
    ON dbo.FVN_FakturyVATNaglowki AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'FVN_FakturyVATNaglowki', 
        FVN_ID, 
        0 
    FROM Deleted 

END
";
 
			return dbObj;
		}
	}
}
