using TortaDor;

namespace S4HdbProcedures
{
    /// <summary>
    /// The bills the customer display (032 FrmPrzywolywacz, SqlKomendy.spDSR_Summoner) shows: those with lines
    /// ordered up to called (states 3..9), of the station group @SSGNr (0: all), newest first; @Kolejnosc 1 or
    /// 3 (KDSKolejnoscDSR) puts the oldest first.
    /// </summary>
    public class spDSR_Summoner
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "spDSR_Summoner";

            dbObj._Typ = DBStoredObjectTypes.P;

            dbObj._Text = @"CREATE PROCEDURE [dbo].[spDSR_Summoner]
    @STA_ID int,
    @PSZNazwa nvarchar(50),
    @SSGNr int,
    @Kolejnosc int
AS
BEGIN
    SET NOCOUNT ON

    IF @Kolejnosc IN (1, 3)
        SELECT * FROM dbo.fnDSR_RachunkiDlaTinyKDSWnetrze(@STA_ID, 1, @PSZNazwa, 3, 9)
        WHERE @SSGNr = 0 OR SSG_Nr = @SSGNr
        ORDER BY DSR_DataOtwarcia
    ELSE
        SELECT * FROM dbo.fnDSR_RachunkiDlaTinyKDSWnetrze(@STA_ID, 1, @PSZNazwa, 3, 9)
        WHERE @SSGNr = 0 OR SSG_Nr = @SSGNr
        ORDER BY DSR_DataOtwarcia DESC

    RETURN 0
END
";

            return (dbObj);
        }
    }
}
