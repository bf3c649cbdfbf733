using TortaDor;

namespace S4HdbProcedures
{
    /// <summary>
    /// The open bill of a reservation (030 LorroVia: the ROT_RozmowyTelefoniczne insert and update triggers,
    /// before they charge a call to the reservation): its open bill (not a deposit), else a new one opened on
    /// the sales point of the station (the reservation's station when none is given), in that sales point's
    /// open sales report (RO). The four values after the reservation are passed 0 by every caller and not
    /// used. Returns 1 with @DSR_ID set; -1 for an unknown or cancelled reservation, -2 for no sales point,
    /// -3 for no open sales report (the caller then leaves the call suspended).
    /// </summary>
    public class spDSR_OtworzRachunekDoRezerwacji
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "spDSR_OtworzRachunekDoRezerwacji";

            dbObj._Typ = DBStoredObjectTypes.P;

            dbObj._Text = @"CREATE PROCEDURE [dbo].[spDSR_OtworzRachunekDoRezerwacji]
    @DSR_ID bigint OUTPUT,
    @RZN_ID bigint,
    @Parametr1 int = 0,
    @Parametr2 int = 0,
    @Parametr3 int = 0,
    @Parametr4 int = 0,
    @STA_ID int = NULL,
    @OPR_ID int = NULL
AS
BEGIN
    SET NOCOUNT ON

    DECLARE @SSP_ID int, @SSG_ID smallint, @DSN_ID bigint, @Nr int

    SET @DSR_ID = NULL

    IF NOT EXISTS (SELECT RZN_ID FROM RZN_RezerwacjeNaglowki WITH (NOLOCK) WHERE RZN_ID = @RZN_ID AND RZN_DataAnulacji IS NULL)
        RETURN -1

    SELECT TOP 1 @DSR_ID = DSR_ID
    FROM DSR_DokumentySprzedazyRachunki WITH (NOLOCK)
    WHERE DSR_RZNID = @RZN_ID AND DSR_DataZamkniecia IS NULL AND DSR_CzyZaliczka = 0
    ORDER BY DSR_ID DESC

    IF @DSR_ID IS NOT NULL
        RETURN 1

    IF ISNULL(@STA_ID, 0) <= 0
        SELECT @STA_ID = RZN_STAID FROM RZN_RezerwacjeNaglowki WITH (NOLOCK) WHERE RZN_ID = @RZN_ID
    IF ISNULL(@OPR_ID, 0) <= 0
        SELECT @OPR_ID = RZN_OPRIDWykonal FROM RZN_RezerwacjeNaglowki WITH (NOLOCK) WHERE RZN_ID = @RZN_ID

    SELECT @SSP_ID = SSP_ID, @SSG_ID = SSP_SSGID
    FROM STA_Stanowiska WITH (NOLOCK)
    JOIN SSP_StanowiskaSprzedazy WITH (NOLOCK) ON SSP_ID = STA_SSPID
    WHERE STA_ID = @STA_ID

    IF @SSP_ID IS NULL
        RETURN -2

    SELECT @DSN_ID = MAX(DSN_ID)
    FROM DSN_DokumentySprzedazyNaglowki WITH (NOLOCK)
    WHERE DSN_SSPID = @SSP_ID AND DSN_DORID = 11 AND DSN_DataZamkniecia IS NULL AND DSN_CzyAnulowany = 0

    IF @DSN_ID IS NULL
        RETURN -3

    EXEC spPodajIDDlaTabeli 'DSR_DokumentySprzedazyRachunki', @DSR_ID OUTPUT

    SELECT @Nr = ISNULL(MAX(DSR_NrRachunku), 0) + 1 FROM DSR_DokumentySprzedazyRachunki WITH (NOLOCK) WHERE DSR_DSNID = @DSN_ID

    INSERT INTO DSR_DokumentySprzedazyRachunki WITH (ROWLOCK) (DSR_ID, DSR_NrRachunku, DSR_DSNID, DSR_SSPID, DSR_SSGID, DSR_OPRID, DSR_RZNID,
        DSR_DataOtwarcia, DSR_DataOstatniejObslugi, DSR_Telefon)
    VALUES (@DSR_ID, @Nr, @DSN_ID, @SSP_ID, @SSG_ID, @OPR_ID, @RZN_ID, GETDATE(), GETDATE(), '')

    RETURN 1
END
";

            return (dbObj);
        }
    }
}
