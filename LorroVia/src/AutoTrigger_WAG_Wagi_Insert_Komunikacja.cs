namespace LorroVia
{

	/// <summary>
	/// Builds the matching AFTER INSERT trigger, which removes KMR_KomunikacjaRekordy entries
	/// tagged 'WAG' for the newly inserted WAG_ID values.
	/// </summary>
	public class AutoTrigger_WAG_Wagi_Insert_Komunikacja
	{
		public static TortaDor.DBStoredObject CreateStoredObject()
		{
			TortaDor.DBStoredObject ident = new TortaDor.DBStoredObject();
			ident._Name = "AutoTrigger_WAG_Wagi_Insert_Komunikacja";
			ident._Typ = TortaDor.DBStoredObjectTypes.TR;
			ident._Text = @"CREATE TRIGGER AutoTrigger_WAG_Wagi_Insert_Komunikacja 
    ON WAG_Wagi AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'WAG' AND KMR_TabelaID = WAG_ID

END
";
			return (ident);
		}
	}
}
