using TortaDor;

namespace LorroVia
{
	/// <summary>
	/// Wyzwalacz stworzony automatycznie dla tabeli: SZN_SchematyZywieniaNaglowki
	/// </summary>
	public class AutoTrigger_SZN_SchematyZywieniaNaglowki_Delete_Komunikacja
	{
		/// <summary>
		/// Returns the AFTER DELETE trigger that records deleted SZN rows in URE_UsunieteRekordy
		/// with URE_CzyWyslane = 0 and drops their KMR_KomunikacjaRekordy rows. Only deleted IDs
		/// not already in URE_UsunieteRekordy are inserted. KMR rows are matched by the short
		/// name 'SZN', not the full table name.
		/// </summary>
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject _storedObject = new DBStoredObject();
			_storedObject._Name = "AutoTrigger_SZN_SchematyZywieniaNaglowki_Delete_Komunikacja";
			_storedObject._Typ = DBStoredObjectTypes.TR;
			_storedObject._Text = @"
CREATE TRIGGER AutoTrigger_SZN_SchematyZywieniaNaglowki_Delete_Komunikacja 
    ON SZN_SchematyZywieniaNaglowki AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'SZN_SchematyZywieniaNaglowki', 
        SZN_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'SZN_SchematyZywieniaNaglowki' and URE_TabelaID = SZN_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'SZN' AND KMR_TabelaID = SZN_ID

END
";
			return _storedObject;
		}
	}
}
