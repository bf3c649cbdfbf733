/*
 * Builds two trigger definitions. One is an AFTER INSERT trigger on ACU_ArtykulyCenyUzgodnione
 * that deletes the 'ACU' KMR_KomunikacjaRekordy rows for the inserted IDs. The other is an AFTER
 * INSERT trigger on WAL_Waluty that gives each new currency a starting rate.
 */
using TortaDor;


namespace LorroVia
{
    public class AutoTrigger_ACU_ArtykulyCenyUzgodnione_Insert_Komunikacja 
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();
             dbObj._Name = "AutoTrigger_ACU_ArtykulyCenyUzgodnione_Insert_Komunikacja";
            dbObj._Typ = DBStoredObjectTypes.TR;
            dbObj._Text = @"CREATE TRIGGER AutoTrigger_ACU_ArtykulyCenyUzgodnione_Insert_Komunikacja 
    ON ACU_ArtykulyCenyUzgodnione AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'ACU' AND KMR_TabelaID = ACU_ID

END
";
            return dbObj;
        }
    }
}
namespace LorroVia
{
    public class Trigger_WAL_Waluty_After_Insert
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();
            dbObj._Name = "Trigger_WAL_Waluty_After_Insert";
            dbObj._Typ = DBStoredObjectTypes.TR;
            // A rate of 1 is added only for currencies that have no WAK_WalutyKursy row yet. Its
            // ID is the negated currency ID, so currency 7 gets rate row -7.
            dbObj._Text = @"CREATE TRIGGER [dbo].[Trigger_WAL_Waluty_After_Insert]
ON [dbo].[WAL_Waluty]
AFTER INSERT
AS
BEGIN
    SET NOCOUNT ON

    insert into WAK_WalutyKursy 
    (
        WAK_ID, 
        WAK_WALID, 
        WAK_Kurs, 
        WAK_DataKursu
    )
    select 
        (-1)* WAL_ID, 
        WAL_ID,
        1,
        '2010-01-01'
    from INSERTED
    where WAL_ID not in (select WAK_WALID from WAK_WalutyKursy)



    

END
";

            return dbObj;

        }
    }
}
