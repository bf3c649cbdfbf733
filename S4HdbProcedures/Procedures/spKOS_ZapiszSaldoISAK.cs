/*
 * Builds the DBStoredObject holding the name and CREATE PROCEDURE text of spKOS_ZapiszSaldoISAK.
 * The caller of CreateStoredObject gets only this definition, and the balance logic runs in the
 * procedure on the server. There, a symbol always wins over ids passed in, and the balance row is
 * found or created. A change row is written only when the amount moves.
 */
using TortaDor;

namespace S4HdbProcedures
{
    /// <summary>
    /// A customer's amount balance set to one ISAK keeps for the card (031 RalvoLia through
    /// SqlKomendy.spKOS_ZapiszSaldoISAK): the article's balance by its symbol, else the category's,
    /// else the ids given, else the general balance; the difference goes to the balance changes.
    /// Returns the KOS_ID; -1 for an unknown customer, -2 for a symbol not in the database.
    /// </summary>
    public class spKOS_ZapiszSaldoISAK
    {
        /// <summary>
        /// Returns a new object on every call; nothing is kept between calls.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "spKOS_ZapiszSaldoISAK";

            dbObj._Typ = DBStoredObjectTypes.P;

            // A symbol clears both ids, so an @KAT_ID passed with @ARTSymbol is dropped, and
            // duplicate symbols take the lowest id. Ids of 0 count as none. Rows are matched
            // through ISNULL(…, 0), so a NULL article equals one not given, and @Cena 0 is stored
            // as NULL. Example: with a balance of 100, @Saldo 150 updates the row and logs 50,
            // while @Saldo 100 logs nothing. A new row starts from 0, so @Saldo 0 creates it
            // without a change row.
            dbObj._Text = @"CREATE PROCEDURE [dbo].[spKOS_ZapiszSaldoISAK]
    @OPR_ID int,
    @KON_ID int,
    @KAT_ID int,
    @ART_ID int,
    @KATSymbol nvarchar(50),
    @ARTSymbol nvarchar(50),
    @Cena decimal(9,2),
    @Saldo decimal(9,2)
AS
BEGIN
    SET NOCOUNT ON

    DECLARE @KOS_ID bigint, @KSZ_ID bigint, @Poprzednie decimal(9,2)

    IF NOT EXISTS (SELECT KON_ID FROM KON_Kontrahenci WITH (NOLOCK) WHERE KON_ID = @KON_ID)
        RETURN -1

    IF LEN(ISNULL(@ARTSymbol, '')) > 0
    BEGIN
        SET @ART_ID = NULL
        SET @KAT_ID = NULL
        SELECT TOP 1 @ART_ID = ART_ID FROM ART_Artykuly WITH (NOLOCK) WHERE ART_Skrot = @ARTSymbol ORDER BY ART_ID
        IF @ART_ID IS NULL
            RETURN -2
    END
    ELSE IF LEN(ISNULL(@KATSymbol, '')) > 0
    BEGIN
        SET @ART_ID = NULL
        SET @KAT_ID = NULL
        SELECT TOP 1 @KAT_ID = KAT_ID FROM KAT_Kategorie WITH (NOLOCK) WHERE KAT_Skrot = @KATSymbol ORDER BY KAT_ID
        IF @KAT_ID IS NULL
            RETURN -2
    END
    ELSE
    BEGIN
        SET @ART_ID = NULLIF(@ART_ID, 0)
        SET @KAT_ID = NULLIF(@KAT_ID, 0)
    END

    -- Neither article nor category: the general balance, category 1 (the column's default).
    IF @ART_ID IS NULL AND @KAT_ID IS NULL
        SET @KAT_ID = 1

    SELECT @KOS_ID = KOS_ID, @Poprzednie = KOS_Saldo
    FROM KOS_KontrahenciSalda WITH (NOLOCK)
    WHERE KOS_KONID = @KON_ID AND KOS_DSRID IS NULL
      AND ISNULL(KOS_ARTID, 0) = ISNULL(@ART_ID, 0) AND ISNULL(KOS_KATID, 0) = ISNULL(@KAT_ID, 0)

    IF @KOS_ID IS NULL
    BEGIN
        EXEC spPodajIDDlaTabeli 'KOS_KontrahenciSalda', @KOS_ID OUTPUT
        SET @Poprzednie = 0

        INSERT INTO KOS_KontrahenciSalda WITH (ROWLOCK) (KOS_ID, KOS_KONID, KOS_KATID, KOS_ARTID, KOS_Cena, KOS_Saldo, KOS_OstatniaZmiana)
        VALUES (@KOS_ID, @KON_ID, @KAT_ID, @ART_ID, NULLIF(@Cena, 0), @Saldo, GETDATE())
    END
    ELSE
        UPDATE KOS_KontrahenciSalda WITH (ROWLOCK)
        SET KOS_Saldo = @Saldo, KOS_Cena = NULLIF(@Cena, 0), KOS_OstatniaZmiana = GETDATE()
        WHERE KOS_ID = @KOS_ID

    IF @Saldo <> @Poprzednie
    BEGIN
        EXEC spPodajIDDlaTabeli 'KSZ_KontrahenciSaldaZmiany', @KSZ_ID OUTPUT

        INSERT INTO KSZ_KontrahenciSaldaZmiany WITH (ROWLOCK) (KSZ_ID, KSZ_KOSID, KSZ_STAID, KSZ_Kwota, KSZ_DataOperacji, KSZ_Opis)
        VALUES (@KSZ_ID, @KOS_ID, NULL, @Saldo - @Poprzednie, GETDATE(), N'ISAK')
    END

    RETURN @KOS_ID
END
";

            return (dbObj);
        }
    }
}
