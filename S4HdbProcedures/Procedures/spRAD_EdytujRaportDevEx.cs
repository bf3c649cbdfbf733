using TortaDor;

namespace S4HdbProcedures
{
    /// <summary>
    /// Stores, or with @CzyUsuwanie removes, a report layout in RAD_RaportyDevEx, found by the report
    /// and layout names (011 InstallHelper SqlKomendyInstallHelper.EdytujRaportDevEx installs the
    /// built-in layouts of Raporty.dat). A layout already there gets the new file and built-in flag;
    /// its default and hidden flags change only when the change is forced. A default layout takes the
    /// default from the report's other layouts. Returns the layout's RAD_ID (0 after a removal).
    /// </summary>
    public class spRAD_EdytujRaportDevEx
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "spRAD_EdytujRaportDevEx";

            dbObj._Typ = DBStoredObjectTypes.P;

            dbObj._Text = @"CREATE PROCEDURE [dbo].[spRAD_EdytujRaportDevEx]
    @RAD_NazwaRaportu nvarchar(200),
    @RAD_Nazwa nvarchar(200),
    @RAD_Plik image,
    @RAD_CzyDomyslny bit,
    @RAD_CzyWbudowany bit,
    @CzyUsuwanie bit,
    @czyWymuszonaZmianaDomyslnosci bit,
    @RAD_CzyUkryty bit,
    @czyWymuszonaZmianaUkryty bit
AS
BEGIN
    SET NOCOUNT ON

    DECLARE @RAD_ID int
    SELECT TOP 1 @RAD_ID = RAD_ID FROM RAD_RaportyDevEx
    WHERE RAD_NazwaRaportu = @RAD_NazwaRaportu AND RAD_Nazwa = @RAD_Nazwa
    ORDER BY RAD_ID

    IF @CzyUsuwanie = 1
    BEGIN
        IF @RAD_ID IS NOT NULL
            DELETE FROM RAD_RaportyDevEx WHERE RAD_ID = @RAD_ID

        RETURN 0
    END

    IF @RAD_ID IS NULL
    BEGIN
        DECLARE @ID bigint
        EXEC spPodajIDDlaTabeli 'RAD_RaportyDevEx', @ID OUTPUT
        SET @RAD_ID = @ID

        INSERT INTO RAD_RaportyDevEx WITH (ROWLOCK) (RAD_ID, RAD_NazwaRaportu, RAD_Nazwa, RAD_Plik, RAD_CzyDomyslny, RAD_CzyWbudowany, RAD_CzyUkryty)
        VALUES (@RAD_ID, @RAD_NazwaRaportu, @RAD_Nazwa, @RAD_Plik, ISNULL(@RAD_CzyDomyslny, 0), ISNULL(@RAD_CzyWbudowany, 0), ISNULL(@RAD_CzyUkryty, 0))
    END
    ELSE
    BEGIN
        UPDATE RAD_RaportyDevEx WITH (ROWLOCK)
        SET RAD_Plik = @RAD_Plik,
            RAD_CzyWbudowany = ISNULL(@RAD_CzyWbudowany, 0),
            RAD_CzyDomyslny = CASE WHEN @czyWymuszonaZmianaDomyslnosci = 1 THEN ISNULL(@RAD_CzyDomyslny, 0) ELSE RAD_CzyDomyslny END,
            RAD_CzyUkryty = CASE WHEN @czyWymuszonaZmianaUkryty = 1 THEN ISNULL(@RAD_CzyUkryty, 0) ELSE RAD_CzyUkryty END
        WHERE RAD_ID = @RAD_ID
    END

    IF EXISTS (SELECT 1 FROM RAD_RaportyDevEx WHERE RAD_ID = @RAD_ID AND RAD_CzyDomyslny = 1)
        UPDATE RAD_RaportyDevEx WITH (ROWLOCK) SET RAD_CzyDomyslny = 0
        WHERE RAD_NazwaRaportu = @RAD_NazwaRaportu AND RAD_ID <> @RAD_ID AND RAD_CzyDomyslny = 1

    RETURN @RAD_ID
END
";

            return (dbObj);
        }
    }
}
