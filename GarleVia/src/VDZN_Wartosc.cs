/*
 * Builds a DBView that totals DZL_DokumentyZamowienLinijki rows per DZL_DZNID, rounding each
 * line's price times quantity to two decimal places before summing. For example, line values 3.015
 * and 2.499 give 3.02 + 2.50 = 5.52, not ROUND(5.514, 2) = 5.51.
 */
namespace GarleVia
{
    public class VDZN_Wartosc
    {
        public static GarleVia.DBView CreateView()
        {
            GarleVia.DBView view = new GarleVia.DBView();
            //
            // TABLE
            //
            view._Name = "VDZN_Wartosc";
            view._Text = @"
CREATE VIEW [dbo].[VDZN_Wartosc]
AS
SELECT      
dbo.DZL_DokumentyZamowienLinijki.DZL_DZNID AS VDZN_ID, 
SUM(ROUND(dbo.DZL_DokumentyZamowienLinijki.DZL_CenaUstalona * dbo.DZL_DokumentyZamowienLinijki.DZL_IloscJednostekMiaryMagazynowej, 2)) AS VDZN_WartoscNetto
FROM dbo.DZL_DokumentyZamowienLinijki
GROUP BY dbo.DZL_DokumentyZamowienLinijki.DZL_DZNID


";


            //
            // INDEKSY
            //
            GarleVia.DBIndex idx = new GarleVia.DBIndex();


            return view;
        }
    }
}
