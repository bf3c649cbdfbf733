using TortaDor;

namespace S4HdbFunctions
{
    /// <summary>
    /// The advertising pictures of a station (032 FrmPrzywolywacz through SqlKomendy.ListaObrazkowReklamowych):
    /// the picture (Obrazek) and its display time in seconds (Czas) of each SXO entry of the station whose
    /// date range holds today (an empty end of the range is open).
    /// </summary>
    public class fnSXO_ListaObrazkowDlaStanowiska
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "fnSXO_ListaObrazkowDlaStanowiska";

            dbObj._Typ = DBStoredObjectTypes.IF;

            dbObj._Text = @"CREATE FUNCTION [dbo].[fnSXO_ListaObrazkowDlaStanowiska]
(
    @STA_ID int
)
RETURNS TABLE
AS
RETURN
(
    SELECT OBR.OBR_ID, OBR.OBR_Nazwa, OBR.OBR_Image AS Obrazek, SXO.SXO_CzasWyswietlania AS Czas
    FROM SXO_StaXObr SXO
    JOIN OBR_Obrazki OBR ON OBR.OBR_ID = SXO.SXO_OBRID
    WHERE SXO.SXO_STAID = @STA_ID
      AND (SXO.SXO_DataOd IS NULL OR SXO.SXO_DataOd <= GETDATE())
      AND (SXO.SXO_DataDo IS NULL OR SXO.SXO_DataDo >= GETDATE())
)
";

            return (dbObj);
        }
    }
}
