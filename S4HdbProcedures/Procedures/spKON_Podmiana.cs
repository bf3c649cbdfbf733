using TortaDor;

namespace S4HdbProcedures
{
    /// <summary>
    /// Merges a duplicate contractor into the one that replaces it (004 DanePobraneKlasa.Pobierz, for each KZK row with a
    /// replacing contractor: exec spKON_Podmiana @KONIDUsuwany, @KONIDZastepujacy, @OPR_ID; an error is shown with both
    /// names): every contractor column of the model's tables (named XXX_KONID...) that points at the removed contractor
    /// points at the replacing one, and the removed contractor is marked deleted (edited by the operator, when one is
    /// signed in). KZK keeps its pair, so the start repeats the merge for rows that come later; a contractor already
    /// gone, or a pair of one contractor, does nothing; a missing replacing contractor is an error.
    /// </summary>
    public class spKON_Podmiana
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "spKON_Podmiana";

            dbObj._Typ = DBStoredObjectTypes.P;

            dbObj._Text = @"CREATE PROCEDURE [dbo].[spKON_Podmiana]
    @KONIDUsuwany int,
    @KONIDZastepujacy int,
    @OPR_ID int = 0
AS
BEGIN
    SET NOCOUNT ON

    IF @KONIDUsuwany = @KONIDZastepujacy OR NOT EXISTS (SELECT 1 FROM KON_Kontrahenci WHERE KON_ID = @KONIDUsuwany)
        RETURN 0

    IF NOT EXISTS (SELECT 1 FROM KON_Kontrahenci WHERE KON_ID = @KONIDZastepujacy)
    BEGIN
        RAISERROR('Brak kontrahenta zastępującego', 16, 1)
        RETURN -1
    END

    DECLARE @Tabela sysname, @Kolumna sysname, @SQL nvarchar(1000), @Blad nvarchar(2048)

    BEGIN TRY
        BEGIN TRAN

        DECLARE Kolumny CURSOR LOCAL FAST_FORWARD FOR
            SELECT t.name, c.name
            FROM sys.columns c
            INNER JOIN sys.tables t ON t.object_id = c.object_id
            WHERE CHARINDEX('_KONID', c.name) = 4 AND t.name <> 'KZK_KontrahenciZamianaKontrahentow'
        OPEN Kolumny
        FETCH NEXT FROM Kolumny INTO @Tabela, @Kolumna
        WHILE @@FETCH_STATUS = 0
        BEGIN
            SET @SQL = N'UPDATE ' + QUOTENAME(@Tabela) + N' SET ' + QUOTENAME(@Kolumna) + N' = @Zastepujacy WHERE ' + QUOTENAME(@Kolumna) + N' = @Usuwany'
            EXEC sp_executesql @SQL, N'@Usuwany int, @Zastepujacy int', @Usuwany = @KONIDUsuwany, @Zastepujacy = @KONIDZastepujacy
            FETCH NEXT FROM Kolumny INTO @Tabela, @Kolumna
        END
        CLOSE Kolumny
        DEALLOCATE Kolumny

        UPDATE KON_Kontrahenci
        SET KON_CzyUsuniety = 1, KON_DataModyfikacji = GETDATE(),
            KON_OPRIDEdytowal = CASE WHEN @OPR_ID > 0 THEN @OPR_ID ELSE KON_OPRIDEdytowal END
        WHERE KON_ID = @KONIDUsuwany AND KON_CzyUsuniety = 0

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
