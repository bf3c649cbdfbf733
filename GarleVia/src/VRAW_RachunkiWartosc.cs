/*
 * Describes the view VRAW_RachunkiWartosc. It groups DSL_DokumentySprzedazyLinijki lines by
 * DSL_DSRID and returns gross and net totals, the line count, the number of lines with DSL_DLSID 7
 * or 8, and the largest DSL_FPLID1. No index is defined.
 */
using System.Data.SqlClient;


namespace GarleVia
{
    public class VRAW_RachunkiWartosc
    {
        public static DBView CreateView()
        {
            DBView dbView = new DBView();
            
            dbView._Name = "VRAW_RachunkiWartosc";

            // Each line value is rounded to two places before summing: 3 × 1.335 = 4.005 becomes
            // 4.01, and a null product counts as 0. Lines with a DSL_DSLIDPowiazana, a
            // DSL_DataStorna or no DSL_DSRID are excluded.
            dbView._Text = "CREATE VIEW dbo.VRAW_RachunkiWartosc\r\nAS\r\nSELECT        DSL_DSRID AS VRAW_DSRID, SUM(ISNULL(ROUND(CONVERT(DECIMAL(19, 9), DSL_Ilosc * DSL_CenaSprzedazyBrutto), 2), 0)) AS VRAW_Wartosc, COUNT_BIG(*) AS VRAW_Ilosc, SUM(CASE WHEN DSL_DLSID = 7 OR\r\n                         DSL_DLSID = 8 THEN 1 ELSE 0 END) AS VRAW_GotowyDoOdbioru, SUM(ISNULL(ROUND(CONVERT(DECIMAL(19, 9), DSL_Ilosc * DSL_CenaSprzedazyNetto), 2), 0)) AS VRAW_WartoscNetto, MAX(DSL_FPLID1) \r\n                         AS VRAW_FPLID\r\nFROM            dbo.DSL_DokumentySprzedazyLinijki\r\nWHERE        (DSL_DSLIDPowiazana IS NULL) AND (DSL_DataStorna IS NULL) AND (DSL_DSRID IS NOT NULL)\r\nGROUP BY DSL_DSRID\r\n";
            //INDEKSY
            DBIndex dbIndex = new DBIndex();

            return(dbView);
        }
    }
}
