/*
 * Builds a trigger definition that, after inserts into KOD_KosztyDodatkowe, deletes the
 * KMR_KomunikacjaRekordy rows tagged 'KOD' whose KMR_TabelaID matches an inserted KOD_ID.
 */
using TortaDor;

// ReSharper disable once CheckNamespace
namespace LorroVia
{
    public class AutoTrigger_KOD_KosztyDodatkowe_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dso = new DBStoredObject();

            dso._Name = "AutoTrigger_KOD_KosztyDodatkowe_Insert_Komunikacja";
            dso._Typ = DBStoredObjectTypes.TR;
            // Joining on Inserted limits the delete to rows just added, and ROWLOCK asks SQL
            // Server for row-level locks.
            dso._Text = @"CREATE TRIGGER AutoTrigger_KOD_KosztyDodatkowe_Insert_Komunikacja 
    ON KOD_KosztyDodatkowe AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'KOD' AND KMR_TabelaID = KOD_ID

END
";

            return dso;
        }
    }
}
