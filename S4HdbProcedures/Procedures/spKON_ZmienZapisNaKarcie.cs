using TortaDor;

namespace S4HdbProcedures
{
    /// <summary>
    /// Stores what is written on a contractor's card (KON_ZapisNaKarcie): EXEC spKON_ZmienZapisNaKarcie @KON_ID,
    /// @ZapisNaKarcie, as 035 ZalveTo stores the CardholderID that ePoints returns for the guest. Returns 0 when
    /// the contractor's row was changed, 1 when there is no such contractor.
    /// </summary>
    public class spKON_ZmienZapisNaKarcie
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "spKON_ZmienZapisNaKarcie";

            dbObj._Typ = DBStoredObjectTypes.P;

            dbObj._Text = @"CREATE PROCEDURE [dbo].[spKON_ZmienZapisNaKarcie]
    @KON_ID int,
    @ZapisNaKarcie nvarchar(50)
AS
BEGIN
    SET NOCOUNT ON

    IF NOT EXISTS (SELECT KON_ID FROM KON_Kontrahenci WHERE KON_ID = @KON_ID)
        RETURN 1

    UPDATE KON_Kontrahenci
    SET KON_ZapisNaKarcie = @ZapisNaKarcie
    WHERE KON_ID = @KON_ID

    RETURN 0
END
";

            return (dbObj);
        }
    }
}
