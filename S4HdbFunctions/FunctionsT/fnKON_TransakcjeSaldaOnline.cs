using TortaDor;

namespace S4HdbFunctions
{
    /// <summary>
    /// The balance changes sent to the online balances site (031 RalvoLia SaldaOnline through
    /// SqlKomendy.fnKON_TransakcjeSaldaOnline, add_transactions): changes made from @Od to @Do of
    /// every customer or the one given (@KON_ID 0: all). Payments that came from the site (described
    /// PAYU#[id]) are its own and are not sent back.
    /// </summary>
    public class fnKON_TransakcjeSaldaOnline
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "fnKON_TransakcjeSaldaOnline";

            dbObj._Typ = DBStoredObjectTypes.IF;

            dbObj._Text = @"CREATE FUNCTION [dbo].[fnKON_TransakcjeSaldaOnline]
(
    @STA_ID int,
    @KON_ID int,
    @Od datetime,
    @Do datetime
)
RETURNS TABLE
AS
RETURN
(
    SELECT KSZ_ID AS ID,
        CONVERT(varchar(20), KOS_KONID) AS UserId,
        KSZ_DataOperacji AS Date,
        KSZ_Kwota AS Amount,
        ISNULL(KSZ_Opis, '') AS Description
    FROM KSZ_KontrahenciSaldaZmiany WITH (NOLOCK)
        JOIN KOS_KontrahenciSalda WITH (NOLOCK) ON KOS_ID = KSZ_KOSID
    WHERE KSZ_DataOperacji BETWEEN @Od AND @Do
      AND (ISNULL(@KON_ID, 0) = 0 OR KOS_KONID = @KON_ID)
      AND ISNULL(KSZ_Opis, '') NOT LIKE 'PAYU#%'
)
";

            return (dbObj);
        }
    }
}
