using TortaDor;

namespace S4HdbProcedures
{
    /// <summary>
    /// Checks a code read at a ticket gate (002 Bramki, SqlKomendy.spBIL_Sprawdz and
    /// CzyMoznaOtworzycBramke): operator, gate (0: none), zone the holder stands in (0: the gate's
    /// entry zone), code. Returns 0 when the ticket may pass, 1 when it is valid but in another zone
    /// (with no gate: already inside), 2 for an unknown code, 3 outside its validity, 4 used (it has
    /// left), 5 when the gate is blocked or not one the ticket's article opens.
    /// </summary>
    public class spBIL_Sprawdz
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "spBIL_Sprawdz";

            dbObj._Typ = DBStoredObjectTypes.P;

            dbObj._Text = @"CREATE PROCEDURE [dbo].[spBIL_Sprawdz]
    @OPR_ID int,
    @BRA_ID int,
    @BRS_ID int,
    @Kod nvarchar(50)
AS
BEGIN
    SET NOCOUNT ON

    DECLARE @BIL_ID int, @WaznyOd smalldatetime, @WaznyDo smalldatetime, @DataWyjscia smalldatetime,
        @BIL_BRSID int, @Teraz smalldatetime
    -- To the minute, as the ticket's dates are kept (the first pass stores GETDATE() rounded).
    SET @Teraz = GETDATE()
    SET @BRA_ID = ISNULL(@BRA_ID, 0)
    SET @BRS_ID = ISNULL(@BRS_ID, 0)

    -- A gate that is named must exist and not be blocked; with no zone given the holder stands in
    -- the gate's entry zone (none when the gate lets in from outside every zone).
    IF @BRA_ID > 0
    BEGIN
        IF NOT EXISTS (SELECT 1 FROM BRA_Bramki WITH (NOLOCK) WHERE BRA_ID = @BRA_ID AND BRA_CzyZablokowana = 0)
            RETURN 5
        IF @BRS_ID = 0
            SELECT @BRS_ID = ISNULL(BRA_BRSIDSkad, 0) FROM BRA_Bramki WITH (NOLOCK) WHERE BRA_ID = @BRA_ID
    END

    -- The newest ticket with this code (BIL_Kod is not unique).
    SELECT TOP 1 @BIL_ID = BIL_ID, @WaznyOd = BIL_WaznyOd, @WaznyDo = BIL_WaznyDo,
        @DataWyjscia = BIL_DataWyjscia, @BIL_BRSID = BIL_BRSID
    FROM BIL_Bilety WITH (NOLOCK)
    WHERE BIL_Kod = LTRIM(RTRIM(@Kod))
    ORDER BY BIL_ID DESC

    IF @BIL_ID IS NULL
        RETURN 2

    -- A ticket that went out to a starting zone has been used.
    IF @DataWyjscia IS NOT NULL
        RETURN 4

    -- The validity window; the update trigger of BIL_Bilety opens it at the first pass when the
    -- ticket was sold for a number of minutes.
    IF (@WaznyOd IS NOT NULL AND @WaznyOd > @Teraz) OR (@WaznyDo IS NOT NULL AND @WaznyDo < @Teraz)
        RETURN 3

    -- A ticket whose article is tied to gates (AXB_ArtXBra, through its sales line) opens only those.
    IF @BRA_ID > 0 AND EXISTS (SELECT 1 FROM VBIL_Bilety WITH (NOLOCK) WHERE VBIL_ID = @BIL_ID)
        AND NOT EXISTS (SELECT 1 FROM VBIL_Bilety WITH (NOLOCK) WHERE VBIL_ID = @BIL_ID AND VBIL_BRAID = @BRA_ID)
        RETURN 5

    -- With no gate and no zone: a valid ticket, inside a zone already or not yet.
    IF @BRA_ID = 0 AND @BRS_ID = 0
    BEGIN
        IF @BIL_BRSID IS NULL
            RETURN 0
        RETURN 1
    END

    -- The holder passes from the zone the ticket is in; a ticket in no zone yet enters from a
    -- starting zone (BRS_CzyWpuszcza) or through a gate from outside every zone.
    IF ISNULL(@BIL_BRSID, 0) = @BRS_ID
        RETURN 0
    IF @BIL_BRSID IS NULL AND EXISTS (SELECT 1 FROM BRS_BramkiStrefy WITH (NOLOCK) WHERE BRS_ID = @BRS_ID AND BRS_CzyWpuszcza = 1)
        RETURN 0

    RETURN 1
END
";

            return (dbObj);
        }
    }
}
