/*
 * Supplies two TR-typed stored objects holding CREATE TRIGGER text for PXG_PrcXSsg, one firing
 * AFTER UPDATE and one AFTER INSERT. Both remove KMR_KomunikacjaRekordy rows keyed by the prefix
 * 'PXG' and an ID taken from Inserted.
 */
namespace LorroVia
{
	public class AutoTrigger_PXG_PrcXSsg_Update_Komunikacja
	{
		public static TortaDor.DBStoredObject CreateStoredObject()
		{
			TortaDor.DBStoredObject DBStoredObject = new TortaDor.DBStoredObject();
			DBStoredObject._Name = "AutoTrigger_PXG_PrcXSsg_Update_Komunikacja";
			DBStoredObject._Typ = TortaDor.DBStoredObjectTypes.TR;
			// Inserted holds the new row images, so KMR rows for every updated PXG_ID are cleared.
			DBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_PXG_PrcXSsg_Update_Komunikacja 
    ON PXG_PrcXSsg AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'PXG' AND KMR_TabelaID = PXG_ID

END
";
			return DBStoredObject;
		}
	}

	public class AutoTrigger_PXG_PrcXSsg_Insert_Komunikacja
	{
		public static TortaDor.DBStoredObject CreateStoredObject()
		{
			TortaDor.DBStoredObject DBStoredObject = new TortaDor.DBStoredObject();
			DBStoredObject._Name = "AutoTrigger_PXG_PrcXSsg_Insert_Komunikacja";
			DBStoredObject._Typ = TortaDor.DBStoredObjectTypes.TR;
			// Same body as the update trigger, here matching newly inserted PXG_ID values against
			// existing KMR rows.
			DBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_PXG_PrcXSsg_Insert_Komunikacja 
    ON PXG_PrcXSsg AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'PXG' AND KMR_TabelaID = PXG_ID

END
";
			return DBStoredObject;
		}
	}
}
