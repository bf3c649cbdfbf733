using TortaDor;

namespace S4HdbProcedures
{
    /// <summary>
    /// Stores a candidate translation from a station's language file (004 DanePobraneKlasa.ObslugaNapisow: exec
    /// spNAK_Zapisz @STA_ID, @OPR_ID, @Jezyk, @Oryginalny, @Tlumaczony for a text new to fnNAK_ListaNapisow or with
    /// another, non-empty translation): one row a text and language, marked not yet sent.
    /// </summary>
    public class spNAK_Zapisz
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "spNAK_Zapisz";

            dbObj._Typ = DBStoredObjectTypes.P;

            dbObj._Text = @"CREATE PROCEDURE [dbo].[spNAK_Zapisz]
    @STA_ID int,
    @OPR_ID int,
    @Jezyk nchar(2),
    @Oryginalny nvarchar(1000),
    @Tlumaczony nvarchar(1000)
AS
BEGIN
    SET NOCOUNT ON

    IF EXISTS (SELECT 1 FROM NAK_NapisyKandydaci WHERE NAK_Jezyk = @Jezyk AND NAK_Oryginalny = @Oryginalny)
        UPDATE NAK_NapisyKandydaci WITH (ROWLOCK)
        SET NAK_Tlumaczony = @Tlumaczony, NAK_CzyWyslane = 0
        WHERE NAK_Jezyk = @Jezyk AND NAK_Oryginalny = @Oryginalny
    ELSE
    BEGIN
        DECLARE @ID bigint
        EXEC spPodajIDDlaTabeli 'NAK_NapisyKandydaci', @ID OUTPUT
        INSERT INTO NAK_NapisyKandydaci WITH (ROWLOCK) (NAK_ID, NAK_Oryginalny, NAK_Jezyk, NAK_Tlumaczony, NAK_CzyWyslane)
        VALUES (@ID, @Oryginalny, @Jezyk, @Tlumaczony, 0)
    END

    RETURN 0
END
";

            return (dbObj);
        }
    }
}
