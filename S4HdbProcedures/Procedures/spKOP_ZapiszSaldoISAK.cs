/*
 * Sets a customer's loyalty points balance to a given value and returns 1, or -1 when the customer
 * does not exist. CreateStoredObject only packages the CREATE text with its name and type.
 */
using TortaDor;

namespace S4HdbProcedures
{
    /// <summary>
    /// A customer's points balance set to the one ISAK keeps for the card (031 RalvoLia through
    /// SqlKomendy.spKOP_ZapiszSaldoISAK). Returns 1; -1 for an unknown customer.
    /// </summary>
    public class spKOP_ZapiszSaldoISAK
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "spKOP_ZapiszSaldoISAK";

            dbObj._Typ = DBStoredObjectTypes.P;

            // Only the row whose KOP_SSGID is NULL is updated, and rows kept for particular
            // station groups are left as they are. When no such row exists, @@ROWCOUNT is 0 and a
            // row is inserted with an id from spPodajIDDlaTabeli. Either way, the balance is
            // replaced by @Punkty, never added to.
            dbObj._Text = @"CREATE PROCEDURE [dbo].[spKOP_ZapiszSaldoISAK]
    @OPR_ID int,
    @KON_ID int,
    @Punkty decimal(19,3)
AS
BEGIN
    SET NOCOUNT ON

    DECLARE @ID bigint

    IF NOT EXISTS (SELECT KON_ID FROM KON_Kontrahenci WITH (NOLOCK) WHERE KON_ID = @KON_ID)
        RETURN -1

    -- The card's points are one balance for all station groups (KOP_SSGID empty).
    UPDATE KOP_KontrahenciPunkty WITH (ROWLOCK)
    SET KOP_Saldo = @Punkty,
        KOP_OstatniaZmiana = GETDATE()
    WHERE KOP_KONID = @KON_ID AND KOP_SSGID IS NULL

    IF @@ROWCOUNT = 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'KOP_KontrahenciPunkty', @ID OUTPUT

        INSERT INTO KOP_KontrahenciPunkty WITH (ROWLOCK) (KOP_ID, KOP_KONID, KOP_SSGID, KOP_Saldo, KOP_OstatniaZmiana)
        VALUES (@ID, @KON_ID, NULL, @Punkty, GETDATE())
    END

    RETURN 1
END
";

            return (dbObj);
        }
    }
}
