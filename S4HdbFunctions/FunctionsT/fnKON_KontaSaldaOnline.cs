using TortaDor;

namespace S4HdbFunctions
{
    /// <summary>
    /// The accounts sent to the online balances site (031 RalvoLia SaldaOnline through
    /// SqlKomendy.fnKON_KontaSaldaOnline, update_users): every customer with an amount balance, not
    /// deleted, or the one given (@KON_ID 0: all), with the sum of his balances. UserId is text: the
    /// site's user id gets the site's name appended to it.
    /// </summary>
    public class fnKON_KontaSaldaOnline
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "fnKON_KontaSaldaOnline";

            dbObj._Typ = DBStoredObjectTypes.IF;

            dbObj._Text = @"CREATE FUNCTION [dbo].[fnKON_KontaSaldaOnline]
(
    @STA_ID int,
    @KON_ID int
)
RETURNS TABLE
AS
RETURN
(
    SELECT CONVERT(varchar(20), KON_ID) AS UserId,
        ISNULL(KON_ZapisNaKarcie, '') AS Card,
        KON_Nazwa1 AS Name,
        ISNULL(KON_Email, '') AS Email,
        SUM(KOS_Saldo) AS Balance,
        KON_CzyZablokowany AS Blocked
    FROM KON_Kontrahenci WITH (NOLOCK)
        JOIN KOS_KontrahenciSalda WITH (NOLOCK) ON KOS_KONID = KON_ID
    WHERE KON_CzyUsuniety = 0 AND (ISNULL(@KON_ID, 0) = 0 OR KON_ID = @KON_ID)
    GROUP BY KON_ID, KON_ZapisNaKarcie, KON_Nazwa1, KON_Email, KON_CzyZablokowany
)
";

            return (dbObj);
        }
    }
}
