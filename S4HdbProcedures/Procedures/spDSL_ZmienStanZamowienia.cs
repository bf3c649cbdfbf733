using TortaDor;

namespace S4HdbProcedures
{
    /// <summary>
    /// Sets the order state of a line and of its components (lines linked to it) from a KDS (032
    /// SqlKomendy.ZmienStanZamowienia), records when the stage was reached in DSZ (one row per line, DSZ_ID =
    /// DSL_ID: 3 ordered, 5 production started, 6 produced, 7 pre-prepared, 8 finishing asked, 9 ready,
    /// 10 handed over), stamps the ready time of the line from state 7 on, and moves the KDS change marker so
    /// the other stations read again. Returns 1, or -1 for a line that does not exist.
    /// </summary>
    public class spDSL_ZmienStanZamowienia
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "spDSL_ZmienStanZamowienia";

            dbObj._Typ = DBStoredObjectTypes.P;

            dbObj._Text = @"CREATE PROCEDURE [dbo].[spDSL_ZmienStanZamowienia]
    @p_biDSL_ID bigint,
    @p_iSTA_ID int,
    @p_iOPR_ID int,
    @p_tiDLS_ID tinyint
AS
BEGIN
    SET NOCOUNT ON

    IF NOT EXISTS (SELECT 1 FROM DSL_DokumentySprzedazyLinijki WHERE DSL_ID = @p_biDSL_ID)
        RETURN -1

    DECLARE @Teraz smalldatetime
    SET @Teraz = GETDATE()

    UPDATE DSL_DokumentySprzedazyLinijki
    SET DSL_DLSID = @p_tiDLS_ID,
        DSL_DataPrzygotowania = CASE WHEN @p_tiDLS_ID >= 7 THEN ISNULL(DSL_DataPrzygotowania, @Teraz) ELSE DSL_DataPrzygotowania END
    WHERE DSL_ID = @p_biDSL_ID OR DSL_DSLIDPowiazana = @p_biDSL_ID

    IF NOT EXISTS (SELECT 1 FROM DSZ_DokumentySprzedazyZamowienia WHERE DSZ_ID = @p_biDSL_ID)
        INSERT INTO DSZ_DokumentySprzedazyZamowienia (DSZ_ID) VALUES (@p_biDSL_ID)

    UPDATE DSZ_DokumentySprzedazyZamowienia
    SET DSZ_Zamowiono = CASE WHEN @p_tiDLS_ID = 3 THEN @Teraz ELSE DSZ_Zamowiono END,
        DSZ_RozpoczetoProdukcje = CASE WHEN @p_tiDLS_ID = 5 THEN @Teraz ELSE DSZ_RozpoczetoProdukcje END,
        DSZ_ZakonczonoProdukcje = CASE WHEN @p_tiDLS_ID = 6 THEN @Teraz ELSE DSZ_ZakonczonoProdukcje END,
        DSZ_PrzygotowanoWstepnie = CASE WHEN @p_tiDLS_ID = 7 THEN @Teraz ELSE DSZ_PrzygotowanoWstepnie END,
        DSZ_OdebranoZadanieWykonczenia = CASE WHEN @p_tiDLS_ID = 8 THEN @Teraz ELSE DSZ_OdebranoZadanieWykonczenia END,
        DSZ_PrzygotowanoOstatecznie = CASE WHEN @p_tiDLS_ID = 9 THEN @Teraz ELSE DSZ_PrzygotowanoOstatecznie END,
        DSZ_Wydano = CASE WHEN @p_tiDLS_ID = 10 THEN @Teraz ELSE DSZ_Wydano END
    WHERE DSZ_ID = @p_biDSL_ID

    UPDATE SEM_Semafor SET SEM_ZmianaRachunkowPOSKDS = GETDATE()

    RETURN 1
END
";

            return (dbObj);
        }
    }
}
