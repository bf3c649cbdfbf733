using TortaDor;

namespace S4HdbProcedures
{
    /// <summary>
    /// Stores a file in PLK_Pliki (011 InstallHelper SqlKomendyInstallHelper.EdytujPlik: the update's
    /// files with the temporary kind 4, then spPLK_ZatwierdzPlikiTymczasoweAktualizacji). PLK_ID 0 or
    /// one not in the table: the file of that name and kind is replaced, or added under a new ID.
    /// Returns the file's PLK_ID.
    /// </summary>
    public class spPLK_EdytujPlik
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "spPLK_EdytujPlik";

            dbObj._Typ = DBStoredObjectTypes.P;

            dbObj._Text = @"CREATE PROCEDURE [dbo].[spPLK_EdytujPlik]
    @PLK_ID int,
    @PLK_Nazwa nvarchar(255),
    @PLK_PLRID int,
    @PLK_Tresc image,
    @PLK_Hash nvarchar(256),
    @PLK_Wersja nvarchar(256)
AS
BEGIN
    SET NOCOUNT ON

    IF NOT EXISTS (SELECT 1 FROM PLK_Pliki WHERE PLK_ID = ISNULL(@PLK_ID, 0))
    BEGIN
        SET @PLK_ID = NULL
        SELECT TOP 1 @PLK_ID = PLK_ID FROM PLK_Pliki
        WHERE PLK_Nazwa = @PLK_Nazwa AND PLK_PLRID = @PLK_PLRID
        ORDER BY PLK_ID
    END

    IF @PLK_ID IS NOT NULL
    BEGIN
        UPDATE PLK_Pliki WITH (ROWLOCK)
        SET PLK_Nazwa = @PLK_Nazwa, PLK_PLRID = @PLK_PLRID, PLK_Tresc = @PLK_Tresc,
            PLK_Hash = @PLK_Hash, PLK_Wersja = @PLK_Wersja
        WHERE PLK_ID = @PLK_ID

        RETURN @PLK_ID
    END

    DECLARE @ID bigint
    EXEC spPodajIDDlaTabeli 'PLK_Pliki', @ID OUTPUT

    INSERT INTO PLK_Pliki WITH (ROWLOCK) (PLK_ID, PLK_Nazwa, PLK_PLRID, PLK_Tresc, PLK_Hash, PLK_Wersja)
    VALUES (@ID, @PLK_Nazwa, @PLK_PLRID, @PLK_Tresc, @PLK_Hash, @PLK_Wersja)

    RETURN @ID
END
";

            return (dbObj);
        }
    }
}
