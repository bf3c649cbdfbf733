/*
 * Builds a DBStoredObject with an AFTER UPDATE trigger on ESZ_EwidencjaStratZewnetrznaKomunikacja
 * that deletes KMR_KomunikacjaRekordy rows coded 'ESZ' whose ID matches an updated row.
 */
using TortaDor;
namespace LorroVia
{
    public class AutoTrigger_ESZ_EwidencjaStratZewnetrznaKomunikacja_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new TortaDor.DBStoredObject();
            dbObj._Name = @"AutoTrigger_ESZ_EwidencjaStratZewnetrznaKomunikacja_Update_Komunikacja";
            dbObj._Typ = TortaDor.DBStoredObjectTypes.TR;
            // The join uses Inserted, so rows are matched by each row's ESZ_ID after the update.
            // Nothing is written to URE.
            dbObj._Text = 
@"
CREATE TRIGGER AutoTrigger_ESZ_EwidencjaStratZewnetrznaKomunikacja_Update_Komunikacja 
    ON ESZ_EwidencjaStratZewnetrznaKomunikacja AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'ESZ' AND KMR_TabelaID = ESZ_ID

END
";
            return dbObj;
        }
    }
}
