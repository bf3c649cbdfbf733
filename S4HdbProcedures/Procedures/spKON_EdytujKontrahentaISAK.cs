/*
 * Finds or creates the customer for an ISAK card, writes the card's data to it and returns the
 * customer's id as the procedure's return value. CreateStoredObject only packages the CREATE text
 * with its name and type. The SQL tries the id passed in first, then the card number, and inserts
 * a new customer only when both find nothing.
 */
using TortaDor;

namespace S4HdbProcedures
{
    /// <summary>
    /// The customer of an ISAK card, written from the card's data (031 RalvoLia ISAKnew through
    /// SqlKomendy.spKON_EdytujKontrahentaISAK): the customer given, else the one holding the card,
    /// else a new one in the group given (its first group when none). Returns the KON_ID; -2 with no
    /// customer group, -3 with no customer type to give a new one.
    /// </summary>
    public class spKON_EdytujKontrahentaISAK
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "spKON_EdytujKontrahentaISAK";

            dbObj._Typ = DBStoredObjectTypes.P;

            // An id passed in that no longer exists counts as none. The card lookup takes the
            // lowest non-deleted KON_ID holding that card, and a NULL @Karta finds nothing. On
            // update, an empty phone, e-mail or description keeps the stored value, while an empty
            // Nazwa2 clears it; the name, card, expiry and blocked flag are always overwritten. A
            // new customer gets the lowest group id when @KOG_ID is 0 or unknown, and the lowest
            // type id. Both checks run before spPodajIDDlaTabeli is called, so a -2 or -3 result
            // takes no id.
            dbObj._Text = @"CREATE PROCEDURE [dbo].[spKON_EdytujKontrahentaISAK]
    @KON_ID int,
    @KOG_ID int,
    @Skrot nvarchar(20),
    @Nazwa2 nvarchar(50),
    @Nazwa1 nvarchar(50),
    @Karta nvarchar(50),
    @DataWaznosciKarty datetime,
    @Telefon nvarchar(50),
    @Email nvarchar(1000),
    @Opis nvarchar(1000),
    @CzyZablokowany bit,
    @STA_ID int,
    @OPR_ID int
AS
BEGIN
    SET NOCOUNT ON

    DECLARE @ID bigint, @KOT_ID tinyint

    IF ISNULL(@KON_ID, 0) > 0 AND NOT EXISTS (SELECT KON_ID FROM KON_Kontrahenci WITH (NOLOCK) WHERE KON_ID = @KON_ID)
        SET @KON_ID = 0

    -- A card read again finds the customer made for it the first time.
    IF ISNULL(@KON_ID, 0) <= 0
        SELECT TOP 1 @KON_ID = KON_ID
        FROM KON_Kontrahenci WITH (NOLOCK)
        WHERE KON_ZapisNaKarcie = @Karta AND KON_CzyUsuniety = 0
        ORDER BY KON_ID

    IF ISNULL(@KON_ID, 0) > 0
    BEGIN
        UPDATE KON_Kontrahenci WITH (ROWLOCK)
        SET KON_Skrot = @Skrot,
            KON_Nazwa1 = @Nazwa1,
            KON_Nazwa2 = NULLIF(@Nazwa2, ''),
            KON_ZapisNaKarcie = @Karta,
            KON_DataWaznosciKarty = @DataWaznosciKarty,
            KON_Telefon = ISNULL(NULLIF(@Telefon, ''), KON_Telefon),
            KON_Email = ISNULL(NULLIF(@Email, ''), KON_Email),
            KON_Opis = ISNULL(NULLIF(@Opis, ''), KON_Opis),
            KON_CzyZablokowany = @CzyZablokowany,
            KON_DataModyfikacji = GETDATE(),
            KON_OPRIDEdytowal = NULLIF(@OPR_ID, 0)
        WHERE KON_ID = @KON_ID

        RETURN @KON_ID
    END

    IF ISNULL(@KOG_ID, 0) <= 0 OR NOT EXISTS (SELECT KOG_ID FROM KOG_KontrahenciGrupy WITH (NOLOCK) WHERE KOG_ID = @KOG_ID)
        SELECT @KOG_ID = MIN(KOG_ID) FROM KOG_KontrahenciGrupy WITH (NOLOCK)
    IF @KOG_ID IS NULL
        RETURN -2

    SELECT @KOT_ID = MIN(KOT_ID) FROM KOT_KontrahenciTypy WITH (NOLOCK)
    IF @KOT_ID IS NULL
        RETURN -3

    EXEC spPodajIDDlaTabeli 'KON_Kontrahenci', @ID OUTPUT

    INSERT INTO KON_Kontrahenci WITH (ROWLOCK)
        (KON_ID, KON_Skrot, KON_KOTID, KON_KOGID, KON_Nazwa1, KON_Nazwa2, KON_Telefon, KON_Email, KON_ZapisNaKarcie,
         KON_DataWaznosciKarty, KON_CzyZablokowany, KON_Opis, KON_OPRIDWprowadzil, KON_DataWprowadzenia, KON_DataModyfikacji)
    VALUES
        (@ID, @Skrot, @KOT_ID, @KOG_ID, @Nazwa1, NULLIF(@Nazwa2, ''), NULLIF(@Telefon, ''), NULLIF(@Email, ''), @Karta,
         @DataWaznosciKarty, @CzyZablokowany, NULLIF(@Opis, ''), NULLIF(@OPR_ID, 0), GETDATE(), GETDATE())

    RETURN @ID
END
";

            return (dbObj);
        }
    }
}
