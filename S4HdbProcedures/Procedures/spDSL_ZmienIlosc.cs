using TortaDor;

namespace S4HdbProcedures
{
    /// <summary>
    /// Changes the quantity of a line from a KDS and sets the state it has after the change (032
    /// SqlKomendy.ZmienIloscWLinijce: declare @i int exec @i = spDSL_ZmienIlosc id, station, operator, quantity,
    /// state select @i), then moves the KDS change marker. Returns 1, -1 for a line that does not exist,
    /// -2 for a negative quantity.
    /// </summary>
    public class spDSL_ZmienIlosc
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "spDSL_ZmienIlosc";

            dbObj._Typ = DBStoredObjectTypes.P;

            dbObj._Text = @"CREATE PROCEDURE [dbo].[spDSL_ZmienIlosc]
    @p_biDSL_ID bigint,
    @p_iSTA_ID int,
    @p_iOPR_ID int,
    @p_decIlosc decimal(9, 3),
    @p_tiDLS_ID tinyint
AS
BEGIN
    SET NOCOUNT ON

    IF @p_decIlosc < 0
        RETURN -2

    IF NOT EXISTS (SELECT 1 FROM DSL_DokumentySprzedazyLinijki WHERE DSL_ID = @p_biDSL_ID)
        RETURN -1

    UPDATE DSL_DokumentySprzedazyLinijki
    SET DSL_Ilosc = @p_decIlosc, DSL_DLSID = @p_tiDLS_ID
    WHERE DSL_ID = @p_biDSL_ID

    UPDATE SEM_Semafor SET SEM_ZmianaRachunkowPOSKDS = GETDATE()

    RETURN 1
END
";

            return (dbObj);
        }
    }
}
