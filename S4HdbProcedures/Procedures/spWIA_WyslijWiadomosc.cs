using TortaDor;

namespace S4HdbProcedures
{
    /// <summary>
    /// Leaves a message for an operator (032 KDSHelper, staff notification kind 3, through
    /// SqlKomendy.spWIA_WyslijWiadomosc: text, operator, 0, 0, 0, valid to, valid from, 0, 0) and moves the
    /// message marker so the POS shows it. @OPR_ID 0 leaves the recipient empty (everyone). The group,
    /// station, station group, priority and confirmation arguments have no column in WIA_Wiadomosci and are
    /// not kept. Returns the message's ID.
    /// </summary>
    public class spWIA_WyslijWiadomosc
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "spWIA_WyslijWiadomosc";

            dbObj._Typ = DBStoredObjectTypes.P;

            dbObj._Text = @"CREATE PROCEDURE [dbo].[spWIA_WyslijWiadomosc]
    @Tresc nvarchar(max),
    @OPR_ID int,
    @OPG_ID int = 0,
    @STA_ID int = 0,
    @SSG_ID int = 0,
    @WaznaDo smalldatetime,
    @WaznaOd smalldatetime,
    @CzyPilna bit = 0,
    @CzyPotwierdzenie bit = 0
AS
BEGIN
    SET NOCOUNT ON

    DECLARE @WIA_ID bigint
    EXEC spPodajIDDlaTabeli 'WIA_Wiadomosci', @WIA_ID OUTPUT

    INSERT INTO WIA_Wiadomosci (WIA_ID, WIA_Tresc, WIA_Nadano, WIA_OPRID, WIA_WaznaOd, WIA_WaznaDo)
    VALUES (@WIA_ID, @Tresc, GETDATE(), NULLIF(@OPR_ID, 0), @WaznaOd, @WaznaDo)

    UPDATE SEM_Semafor SET SEM_WyslanoWiadomosc = GETDATE()

    RETURN CAST(@WIA_ID AS int)
END
";

            return (dbObj);
        }
    }
}
