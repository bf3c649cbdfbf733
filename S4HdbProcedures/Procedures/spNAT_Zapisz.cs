using TortaDor;

namespace S4HdbProcedures
{
    /// <summary>
    /// Stores a translation brought from the central server (004 DanePobraneKlasa.ObslugaNapisow: exec spNAT_Zapisz
    /// @STA_ID, @OPR_ID, @Jezyk, @Oryginalny, @Tlumaczony for each text the centre sends): the language's row of the
    /// text gets the translation, or a new row is added.
    /// </summary>
    public class spNAT_Zapisz
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "spNAT_Zapisz";

            dbObj._Typ = DBStoredObjectTypes.P;

            dbObj._Text = @"CREATE PROCEDURE [dbo].[spNAT_Zapisz]
    @STA_ID int,
    @OPR_ID int,
    @Jezyk nchar(2),
    @Oryginalny nvarchar(1000),
    @Tlumaczony nvarchar(1000)
AS
BEGIN
    SET NOCOUNT ON

    IF EXISTS (SELECT 1 FROM NAT_NapisyTlumaczenia WHERE NAT_Jezyk = @Jezyk AND NAT_Oryginalny = @Oryginalny)
        UPDATE NAT_NapisyTlumaczenia WITH (ROWLOCK)
        SET NAT_Tlumaczony = @Tlumaczony
        WHERE NAT_Jezyk = @Jezyk AND NAT_Oryginalny = @Oryginalny
    ELSE
    BEGIN
        DECLARE @ID bigint
        EXEC spPodajIDDlaTabeli 'NAT_NapisyTlumaczenia', @ID OUTPUT
        INSERT INTO NAT_NapisyTlumaczenia WITH (ROWLOCK) (NAT_ID, NAT_Oryginalny, NAT_Jezyk, NAT_Tlumaczony)
        VALUES (@ID, @Oryginalny, @Jezyk, @Tlumaczony)
    END

    RETURN 0
END
";

            return (dbObj);
        }
    }
}
