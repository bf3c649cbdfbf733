using TortaDor;

namespace S4HdbProcedures
{
    /// <summary>
    /// The lines of the bills spDSR_Summoner lists (032 FrmPrzywolywacz, SqlKomendy.spDSL_Summoner): states 3..9,
    /// station group @SSGNr (0: all), by order time as @Kolejnosc asks (1 or 3: oldest first).
    /// </summary>
    public class spDSL_Summoner
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "spDSL_Summoner";

            dbObj._Typ = DBStoredObjectTypes.P;

            dbObj._Text = @"CREATE PROCEDURE [dbo].[spDSL_Summoner]
    @STA_ID int,
    @PSZNazwa nvarchar(50),
    @SSGNr int,
    @Kolejnosc int
AS
BEGIN
    SET NOCOUNT ON

    IF @Kolejnosc IN (1, 3)
        SELECT * FROM dbo.fnDSL_LinijkiDlaTinyKDSWnetrze(@STA_ID, 1, @PSZNazwa, 3, 9)
        WHERE @SSGNr = 0 OR SSG_Nr = @SSGNr
        ORDER BY ts
    ELSE
        SELECT * FROM dbo.fnDSL_LinijkiDlaTinyKDSWnetrze(@STA_ID, 1, @PSZNazwa, 3, 9)
        WHERE @SSGNr = 0 OR SSG_Nr = @SSGNr
        ORDER BY ts DESC

    RETURN 0
END
";

            return (dbObj);
        }
    }
}
