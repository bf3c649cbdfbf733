using TortaDor;

namespace S4HdbProcedures
{
    /// <summary>
    /// A bill (or a payment, DKB) as ISAK takes it, with its loyalty points (031 RalvoLia ISAKnew through
    /// SqlKomendy.spISAKDaneTransakcji): four result sets UZY (the bill's customer), RAN (the header
    /// with the points of the bill), RAL (its lines, cancelled ones left out, with their points) and RXS.
    /// A line's points are its value in grosze divided by the divisor times the article's points
    /// (ART_PunktyPlus), or with divisor 0 its quantity times them, times the multiplier; nominal
    /// points are cut to whole ones in each line, a whole unit cuts the bill's sum. A payment alone (@DSR_ID 0) is its DKB
    /// row: its contractor, number, date and amount, with no lines and no points.
    /// </summary>
    public class spISAKDaneTransakcji
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "spISAKDaneTransakcji";

            dbObj._Typ = DBStoredObjectTypes.P;

            dbObj._Text = @"CREATE PROCEDURE [dbo].[spISAKDaneTransakcji]
    @STA_ID int,
    @OPR_ID int,
    @DSR_ID bigint,
    @CzyJednostkaCalkowita bit,
    @CzyPunktyNominalne bit,
    @Mnoznik decimal(19,4),
    @Dzielnik decimal(19,4),
    @DKB_ID bigint
AS
BEGIN
    SET NOCOUNT ON

    DECLARE @Punkty decimal(19,3), @Wartosc decimal(19,2), @KON_ID int

    DECLARE @Linie TABLE (RAL_DSLID bigint, RAL_ARTSymbol nvarchar(50), RAL_Nazwa nvarchar(50), RAL_Ilosc decimal(19,3),
        RAL_Cena decimal(19,2), RAL_Wartosc decimal(19,2), RAL_Punkty decimal(19,3))

    INSERT INTO @Linie (RAL_DSLID, RAL_ARTSymbol, RAL_Nazwa, RAL_Ilosc, RAL_Cena, RAL_Wartosc, RAL_Punkty)
    SELECT DSL_ID, ART_Skrot, ART_Nazwa, DSL_Ilosc, DSL_CenaSprzedazyBrutto, ROUND(DSL_Ilosc * DSL_CenaSprzedazyBrutto, 2),
        CASE WHEN ISNULL(@Dzielnik, 0) > 0
             THEN ROUND(DSL_Ilosc * DSL_CenaSprzedazyBrutto, 2) * 100 / @Dzielnik * ISNULL(ART_PunktyPlus, 0)
             ELSE DSL_Ilosc * ISNULL(ART_PunktyPlus, 0)
        END * ISNULL(@Mnoznik, 1)
    FROM DSL_DokumentySprzedazyLinijki WITH (NOLOCK)
        JOIN ART_Artykuly WITH (NOLOCK) ON ART_ID = DSL_ARTID
    WHERE DSL_DSRID = @DSR_ID AND DSL_DataStorna IS NULL

    IF @CzyPunktyNominalne = 1
        UPDATE @Linie SET RAL_Punkty = FLOOR(RAL_Punkty)

    SELECT @Punkty = ISNULL(SUM(RAL_Punkty), 0), @Wartosc = ISNULL(SUM(RAL_Wartosc), 0) FROM @Linie

    IF @CzyJednostkaCalkowita = 1
        SET @Punkty = FLOOR(@Punkty)

    SELECT @KON_ID = DSR_KONID FROM DSR_DokumentySprzedazyRachunki WITH (NOLOCK) WHERE DSR_ID = @DSR_ID
    SELECT @KON_ID = DKB_KONID FROM DKB_DokumentyKasowoBankowe WITH (NOLOCK) WHERE DKB_ID = @DKB_ID AND @DSR_ID = 0

    SELECT KON_ID AS UZY_KONID, KON_Skrot AS UZY_Kod, KON_ZapisNaKarcie AS UZY_Karta, KON_Nazwa1 AS UZY_Nazwa,
        KON_Email AS UZY_Email, KON_Telefon AS UZY_Telefon
    FROM KON_Kontrahenci WITH (NOLOCK)
    WHERE KON_ID = @KON_ID

    SELECT DSR_ID AS RAN_DSRID, @DKB_ID AS RAN_DKBID, DSR_NrRachunku AS RAN_NrRachunku,
        ISNULL(DSR_DataZamkniecia, DSR_DataOtwarcia) AS RAN_Data, @Wartosc AS RAN_Wartosc, @Punkty AS RAN_Punkty
    FROM DSR_DokumentySprzedazyRachunki WITH (NOLOCK)
    WHERE DSR_ID = @DSR_ID
    UNION ALL
    SELECT @DSR_ID, DKB_ID, DKB_NrDokumentu, DKB_DataDokumentu, DKB_Kwota, @Punkty
    FROM DKB_DokumentyKasowoBankowe WITH (NOLOCK)
    WHERE DKB_ID = @DKB_ID AND @DSR_ID = 0

    SELECT RAL_DSLID, RAL_ARTSymbol, RAL_Nazwa, RAL_Ilosc, RAL_Cena, RAL_Wartosc, RAL_Punkty
    FROM @Linie
    ORDER BY RAL_DSLID

    SELECT CAST(0 AS bigint) AS RXS_DSRID, CAST(0 AS bigint) AS RXS_DKBID
    WHERE 1 = 0

    RETURN 0
END
";

            return (dbObj);
        }
    }
}
