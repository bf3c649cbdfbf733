using TortaDor;

namespace S4HdbProcedures
{
    /// <summary>
    /// Stores a site's licence as it is handed over (004 FrmInstalacjaLicencji.btnZapisz_Click and
    /// DanePobraneKlasa.ObslugaLicencji: exec spLIC_ZapiszLicencje @LIC_Nr, @LIC_LOKID, @LIC_DataWaznosci, @LIC_Tresc,
    /// @LIC_Klucz; a result above zero counts as saved): the row of the same number for the site (or for no site) is
    /// rewritten and made active, else a new active row is added; returns the row's LIC_ID. The licence and its key
    /// are checked by the program when it reads them back, not here.
    /// </summary>
    public class spLIC_ZapiszLicencje
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "spLIC_ZapiszLicencje";

            dbObj._Typ = DBStoredObjectTypes.P;

            dbObj._Text = @"CREATE PROCEDURE [dbo].[spLIC_ZapiszLicencje]
    @LIC_Nr bigint,
    @LIC_LOKID int,
    @LIC_DataWaznosci smalldatetime,
    @LIC_Tresc varchar(max),
    @LIC_Klucz nvarchar(50)
AS
BEGIN
    SET NOCOUNT ON

    DECLARE @ID bigint

    SELECT TOP 1 @ID = LIC_ID
    FROM LIC_Licencje
    WHERE LIC_Nr = @LIC_Nr AND (LIC_LOKID = @LIC_LOKID OR LIC_LOKID IS NULL)
    ORDER BY LIC_ID DESC

    IF @ID IS NULL
    BEGIN
        EXEC spPodajIDDlaTabeli 'LIC_Licencje', @ID OUTPUT
        INSERT INTO LIC_Licencje WITH (ROWLOCK) (LIC_ID, LIC_Nr, LIC_LOKID, LIC_DataWaznosci, LIC_Tresc, LIC_Klucz, LIC_CzyAktywna)
        VALUES (@ID, @LIC_Nr, @LIC_LOKID, @LIC_DataWaznosci, @LIC_Tresc, @LIC_Klucz, 1)
    END
    ELSE
        UPDATE LIC_Licencje WITH (ROWLOCK)
        SET LIC_LOKID = @LIC_LOKID, LIC_DataWaznosci = @LIC_DataWaznosci, LIC_Tresc = @LIC_Tresc, LIC_Klucz = @LIC_Klucz, LIC_CzyAktywna = 1
        WHERE LIC_ID = @ID

    RETURN @ID
END
";

            return (dbObj);
        }
    }
}
