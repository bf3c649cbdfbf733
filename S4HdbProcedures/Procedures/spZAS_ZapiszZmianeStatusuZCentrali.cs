/*
 * Wraps the definition of spZAS_ZapiszZmianeStatusuZCentrali. The procedure finds the room by
 * phone, checks the status, sets ZAS_ZSTID and then adds a ZSP_ZasobySprzatanie row, in that
 * order.
 */
using TortaDor;

namespace S4HdbProcedures
{
    /// <summary>
    /// A room status keyed on the room's phone and read from the telephone exchange (003 Centralki,
    /// SqlKomendy.spZAS_ZapiszZmianeStatusuZCentrali): status, PIN of the operator who keyed it,
    /// phone number, time. Returns the room's ZAS_ID, or a negative value when nothing is stored.
    /// </summary>
    public class spZAS_ZapiszZmianeStatusuZCentrali
    {
        /// <summary>
        /// A new object per call, holding name, kind tag and text.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "spZAS_ZapiszZmianeStatusuZCentrali";

            dbObj._Typ = DBStoredObjectTypes.P;

            // Both sides are trimmed, so ' 101 ' matches '101', and several matches take the
            // lowest ZAS_ID, then the lowest ZAP_ID. The phone is checked before the status, so an
            // unknown phone with an unknown status returns -1, not -2. An unknown, deleted or zero
            // PIN leaves @OPR_ID NULL, and the status is still stored with no operator. @Czas
            // fills both dates, and the description is the fixed text plus the trimmed phone.
            dbObj._Text = @"CREATE PROCEDURE [dbo].[spZAS_ZapiszZmianeStatusuZCentrali]
    @ZST_ID int,
    @OPR_PIN int,
    @Telefon nvarchar(50),
    @Czas datetime
AS
BEGIN
    SET NOCOUNT ON

    DECLARE @ZAS_ID int, @OPR_ID int, @ZSP_ID bigint

    -- The room whose phone it is (ZAS_Telefon), else the room of a bed with that exchange number
    -- (ZAP_NumerTelefonuWCentrali), as the call trigger of ROT_RozmowyTelefoniczne finds it.
    SELECT TOP 1 @ZAS_ID = ZAS_ID
    FROM ZAS_Zasoby WITH (NOLOCK)
    WHERE LTRIM(RTRIM(ZAS_Telefon)) = LTRIM(RTRIM(@Telefon))
    ORDER BY ZAS_ID

    IF @ZAS_ID IS NULL
        SELECT TOP 1 @ZAS_ID = ZAP_ZASID
        FROM ZAP_ZasobyPinyTelefonow WITH (NOLOCK)
        WHERE LTRIM(RTRIM(ZAP_NumerTelefonuWCentrali)) = LTRIM(RTRIM(@Telefon))
        ORDER BY ZAP_ID

    IF @ZAS_ID IS NULL
        RETURN -1

    IF NOT EXISTS (SELECT ZST_ID FROM ZST_ZasobyStatusy WITH (NOLOCK) WHERE ZST_ID = @ZST_ID)
        RETURN -2

    -- The operator keyed the status with his PIN (0: none given).
    IF ISNULL(@OPR_PIN, 0) > 0
        SELECT TOP 1 @OPR_ID = OPR_ID
        FROM OPR_Operatorzy WITH (NOLOCK)
        WHERE OPR_PIN = @OPR_PIN AND OPR_CzyUsuniety = 0
        ORDER BY OPR_ID

    UPDATE ZAS_Zasoby WITH (ROWLOCK)
    SET ZAS_ZSTID = @ZST_ID
    WHERE ZAS_ID = @ZAS_ID

    -- The change stays in the room's cleaning record: the status, when and by whom.
    EXEC spPodajIDDlaTabeli 'ZSP_ZasobySprzatanie', @ZSP_ID OUTPUT

    INSERT INTO ZSP_ZasobySprzatanie WITH (ROWLOCK)
        (ZSP_ID, ZSP_ZSTID, ZSP_ZASID, ZSP_Data, ZSP_Opis, ZSP_OPRIDWykonal, ZSP_DataWykonaniaSprzatania, ZSP_CzyWyslane)
    VALUES
        (@ZSP_ID, @ZST_ID, @ZAS_ID, @Czas, N'Centrala telefoniczna: ' + LTRIM(RTRIM(@Telefon)), @OPR_ID, @Czas, 0)

    RETURN @ZAS_ID
END
";

            return (dbObj);
        }
    }
}
