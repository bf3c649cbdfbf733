using TortaDor;

namespace S4HdbProcedures
{
    /// <summary>
    /// Hands a bill over to the operator who confirms it with their own sign-in data (004
    /// LogowanieOperatora.PrzekazRachunek: exec spDSR_PrzekazOperatorowiZPotwierdzeniem @DSR_ID, @Login, @Haslo, @Karta,
    /// @PIN, @STA_ID; the result is the procedure's return value, an error is shown to the user): the operator is found
    /// as sign-in finds them (card, else PIN, else login and password; not deleted or blocked), the open bill becomes
    /// theirs and its pending handover is cleared; returns the operator's ID.
    /// </summary>
    public class spDSR_PrzekazOperatorowiZPotwierdzeniem
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "spDSR_PrzekazOperatorowiZPotwierdzeniem";

            dbObj._Typ = DBStoredObjectTypes.P;

            dbObj._Text = @"CREATE PROCEDURE [dbo].[spDSR_PrzekazOperatorowiZPotwierdzeniem]
    @DSR_ID bigint,
    @Login nvarchar(50),
    @Haslo nvarchar(50),
    @Karta nvarchar(50),
    @PIN int,
    @STA_ID int = 0
AS
BEGIN
    SET NOCOUNT ON

    DECLARE @OPR_ID int
    SET @Karta = LTRIM(RTRIM(ISNULL(@Karta, N'')))

    SELECT TOP 1 @OPR_ID = OPR_ID
    FROM OPR_Operatorzy WITH (NOLOCK)
    WHERE ISNULL(OPR_CzyUsuniety, 0) = 0 AND ISNULL(OPR_CzyZablokowany, 0) = 0
      AND ((@Karta <> N'' AND OPR_Karta = @Karta)
        OR (@Karta = N'' AND @PIN > 0 AND OPR_PIN = @PIN)
        OR (@Karta = N'' AND @PIN = 0 AND ISNULL(@Login, N'') <> N'' AND RTRIM(OPR_Login) = RTRIM(@Login) AND ISNULL(OPR_Haslo, N'') = ISNULL(@Haslo, N'')))

    IF @OPR_ID IS NULL
    BEGIN
        RAISERROR('Nieprawidłowy login lub hasło', 16, 1)
        RETURN 0
    END

    IF NOT EXISTS (SELECT 1 FROM DSR_DokumentySprzedazyRachunki WHERE DSR_ID = @DSR_ID AND DSR_DataZamkniecia IS NULL)
    BEGIN
        RAISERROR('Rachunek nie istnieje lub jest zamknięty', 16, 1)
        RETURN 0
    END

    UPDATE DSR_DokumentySprzedazyRachunki WITH (ROWLOCK)
    SET DSR_OPRID = @OPR_ID, DSR_OPRIDRachunekWyslanyDlaKelnera = NULL, DSR_DataOstatniejObslugi = GETDATE()
    WHERE DSR_ID = @DSR_ID

    RETURN @OPR_ID
END
";

            return (dbObj);
        }
    }
}
