using TortaDor;

namespace S4HdbProcedures
{
    /// <summary>
    /// Merges a duplicate street into the one that replaces it (004 DanePobraneKlasa.Pobierz, for each UZU row: exec
    /// spULI_PodmianaByID @ULIIDUsuwany, @ULIIDZastepujacy, 1; an error is shown with both names): the addresses of the
    /// removed street (ADR_ULIID, the model's only street column) get the replacing one, and with @CzyUsunac the
    /// removed street is deleted. A street already gone, or a pair of one street, does nothing; a missing replacing
    /// street is an error.
    /// </summary>
    public class spULI_PodmianaByID
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "spULI_PodmianaByID";

            dbObj._Typ = DBStoredObjectTypes.P;

            dbObj._Text = @"CREATE PROCEDURE [dbo].[spULI_PodmianaByID]
    @ULIIDUsuwany int,
    @ULIIDZastepujacy int,
    @CzyUsunac bit = 1
AS
BEGIN
    SET NOCOUNT ON

    IF @ULIIDUsuwany = @ULIIDZastepujacy OR NOT EXISTS (SELECT 1 FROM ULI_Ulice WHERE ULI_ID = @ULIIDUsuwany)
        RETURN 0

    IF NOT EXISTS (SELECT 1 FROM ULI_Ulice WHERE ULI_ID = @ULIIDZastepujacy)
    BEGIN
        RAISERROR('Brak ulicy zastępującej', 16, 1)
        RETURN -1
    END

    DECLARE @Blad nvarchar(2048)

    BEGIN TRY
        BEGIN TRAN

        UPDATE ADR_Adresy SET ADR_ULIID = @ULIIDZastepujacy WHERE ADR_ULIID = @ULIIDUsuwany

        IF @CzyUsunac = 1
            DELETE FROM ULI_Ulice WHERE ULI_ID = @ULIIDUsuwany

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
