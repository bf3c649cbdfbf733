using TortaDor;

namespace S4HdbProcedures
{
    /// <summary>
    /// Merges a duplicate article into the one that replaces it (004 DanePobraneKlasa.Pobierz, for each AZA row: exec
    /// spART_Podmiana @ARTIDUsuwany, @ARTIDZastepujacy; an error is shown with both names): every article column of the
    /// model's tables (named XXX_ARTID...) that points at the removed article points at the replacing one, and the
    /// removed article is marked deleted. AZA itself keeps its pair, so the start repeats the merge for rows that come
    /// later; an article already gone, or a pair of one article, does nothing; a missing replacing article is an error.
    /// </summary>
    public class spART_Podmiana
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "spART_Podmiana";

            dbObj._Typ = DBStoredObjectTypes.P;

            dbObj._Text = @"CREATE PROCEDURE [dbo].[spART_Podmiana]
    @ARTIDUsuwany int,
    @ARTIDZastepujacy int
AS
BEGIN
    SET NOCOUNT ON

    IF @ARTIDUsuwany = @ARTIDZastepujacy OR NOT EXISTS (SELECT 1 FROM ART_Artykuly WHERE ART_ID = @ARTIDUsuwany)
        RETURN 0

    IF NOT EXISTS (SELECT 1 FROM ART_Artykuly WHERE ART_ID = @ARTIDZastepujacy)
    BEGIN
        RAISERROR('Brak artykułu zastępującego', 16, 1)
        RETURN -1
    END

    DECLARE @Tabela sysname, @Kolumna sysname, @SQL nvarchar(1000), @Blad nvarchar(2048)

    BEGIN TRY
        BEGIN TRAN

        DECLARE Kolumny CURSOR LOCAL FAST_FORWARD FOR
            SELECT t.name, c.name
            FROM sys.columns c
            INNER JOIN sys.tables t ON t.object_id = c.object_id
            WHERE CHARINDEX('_ARTID', c.name) = 4 AND t.name <> 'AZA_ArtykulyZamianaArtykulow'
        OPEN Kolumny
        FETCH NEXT FROM Kolumny INTO @Tabela, @Kolumna
        WHILE @@FETCH_STATUS = 0
        BEGIN
            SET @SQL = N'UPDATE ' + QUOTENAME(@Tabela) + N' SET ' + QUOTENAME(@Kolumna) + N' = @Zastepujacy WHERE ' + QUOTENAME(@Kolumna) + N' = @Usuwany'
            EXEC sp_executesql @SQL, N'@Usuwany int, @Zastepujacy int', @Usuwany = @ARTIDUsuwany, @Zastepujacy = @ARTIDZastepujacy
            FETCH NEXT FROM Kolumny INTO @Tabela, @Kolumna
        END
        CLOSE Kolumny
        DEALLOCATE Kolumny

        UPDATE ART_Artykuly SET ART_CzyUsuniety = 1 WHERE ART_ID = @ARTIDUsuwany AND ART_CzyUsuniety = 0

        COMMIT TRAN
    END TRY
    BEGIN CATCH
        IF @@TRANCOUNT > 0
            ROLLBACK TRAN
        SET @Blad = ERROR_MESSAGE()
        RAISERROR(@Blad, 16, 1)
        RETURN -1
    END CATCH

    RETURN 0
END
";

            return (dbObj);
        }
    }
}
