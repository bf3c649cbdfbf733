using TortaDor;

namespace S4HdbProcedures
{
    /// <summary>
    /// A change of a customer's amount balance (031 RalvoLia SaldaOnline through SqlKomendy.spKOS_ZmienSaldo,
    /// a payment made on the online balances site): a payment adds the amount, a charge takes it off;
    /// the article's balance, else the category's, else the general one (category 1); the change is
    /// kept with its description. With the control on, a charge may not take the balance below zero.
    /// Returns the KOS_ID; -1 for an unknown or deleted customer, -2 for a charge over the balance.
    /// </summary>
    public class spKOS_ZmienSaldo
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "spKOS_ZmienSaldo";

            dbObj._Typ = DBStoredObjectTypes.P;

            dbObj._Text = @"CREATE PROCEDURE [dbo].[spKOS_ZmienSaldo]
    @Kontrola bit,
    @KON_ID int,
    @KAT_ID int,
    @ART_ID int,
    @KGR_ID int,
    @STA_ID int,
    @Kwota decimal(9,2),
    @Opis nvarchar(1000),
    @CzyWplata bit
AS
BEGIN
    SET NOCOUNT ON

    DECLARE @KOS_ID bigint, @KSZ_ID bigint, @Saldo decimal(9,2), @Zmiana decimal(9,2)

    IF NOT EXISTS (SELECT KON_ID FROM KON_Kontrahenci WITH (NOLOCK) WHERE KON_ID = @KON_ID AND KON_CzyUsuniety = 0)
        RETURN -1

    SET @ART_ID = NULLIF(@ART_ID, 0)
    SET @KAT_ID = NULLIF(@KAT_ID, 0)
    SET @KGR_ID = NULLIF(@KGR_ID, 0)
    IF @ART_ID IS NULL AND @KAT_ID IS NULL
        SET @KAT_ID = 1

    SET @Zmiana = CASE WHEN @CzyWplata = 1 THEN @Kwota ELSE -@Kwota END

    SELECT @KOS_ID = KOS_ID, @Saldo = KOS_Saldo
    FROM KOS_KontrahenciSalda WITH (NOLOCK)
    WHERE KOS_KONID = @KON_ID AND KOS_DSRID IS NULL
      AND ISNULL(KOS_ARTID, 0) = ISNULL(@ART_ID, 0) AND ISNULL(KOS_KATID, 0) = ISNULL(@KAT_ID, 0)

    IF @Kontrola = 1 AND ISNULL(@Saldo, 0) + @Zmiana < 0
        RETURN -2

    IF @KOS_ID IS NULL
    BEGIN
        EXEC spPodajIDDlaTabeli 'KOS_KontrahenciSalda', @KOS_ID OUTPUT

        INSERT INTO KOS_KontrahenciSalda WITH (ROWLOCK) (KOS_ID, KOS_KONID, KOS_KGRID, KOS_KATID, KOS_ARTID, KOS_Saldo, KOS_OstatniaZmiana)
        VALUES (@KOS_ID, @KON_ID, ISNULL(@KGR_ID, 1), @KAT_ID, @ART_ID, @Zmiana, GETDATE())
    END
    ELSE
        UPDATE KOS_KontrahenciSalda WITH (ROWLOCK)
        SET KOS_Saldo = KOS_Saldo + @Zmiana, KOS_OstatniaZmiana = GETDATE()
        WHERE KOS_ID = @KOS_ID

    EXEC spPodajIDDlaTabeli 'KSZ_KontrahenciSaldaZmiany', @KSZ_ID OUTPUT

    INSERT INTO KSZ_KontrahenciSaldaZmiany WITH (ROWLOCK) (KSZ_ID, KSZ_KOSID, KSZ_STAID, KSZ_Kwota, KSZ_DataOperacji, KSZ_Opis)
    VALUES (@KSZ_ID, @KOS_ID, NULLIF(@STA_ID, 0), @Zmiana, GETDATE(), @Opis)

    RETURN @KOS_ID
END
";

            return (dbObj);
        }
    }
}
