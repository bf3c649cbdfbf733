using TortaDor;

namespace S4HdbProcedures
{
    /// <summary>
    /// The id an outside system gave a bill's transaction, kept on the bill (031 RalvoLia through
    /// SqlKomendy.spDSR_ZapiszIdentyfikatorTransakcji: "ISAK.card.id"), so a bill sent again cancels
    /// the transaction sent before.
    /// </summary>
    public class spDSR_ZapiszIdentyfikatorTransakcji
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "spDSR_ZapiszIdentyfikatorTransakcji";

            dbObj._Typ = DBStoredObjectTypes.P;

            dbObj._Text = @"CREATE PROCEDURE [dbo].[spDSR_ZapiszIdentyfikatorTransakcji]
    @DSR_ID bigint,
    @IdentyfikatorTransakcji varchar(100)
AS
BEGIN
    SET NOCOUNT ON

    UPDATE DSR_DokumentySprzedazyRachunki WITH (ROWLOCK)
    SET DSR_IdentyfikatorTransakcji = NULLIF(@IdentyfikatorTransakcji, '')
    WHERE DSR_ID = @DSR_ID

    RETURN 0
END
";

            return (dbObj);
        }
    }
}
