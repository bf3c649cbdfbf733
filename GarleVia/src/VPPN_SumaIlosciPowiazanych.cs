/*
 * Builds a DBView holding a schema-bound CREATE VIEW that sums PXP_Ilosc and counts PXP_PpnXPpn
 * rows per PXP_PPNIDPodrzedny, and indexes it uniquely on that id.
 */
using System.Windows;

namespace GarleVia
{
    public class VPPN_SumaIlosciPowiazanych
    {
        public static DBView CreateView()
        {
            var DBv = new DBView();

            DBv._Name = "VPPN_SumaIlosciPowiazanych";
            DBv._Text = @"


CREATE VIEW [dbo].[VPPN_SumaIlosciPowiazanych]
WITH SCHEMABINDING 
AS
SELECT     PXP_PPNIDPodrzedny AS VPPN_PPNID, SUM(PXP_Ilosc) AS VPPN_Ilosc, COUNT_BIG(*) AS VPPN_IloscPozycji
FROM         dbo.PXP_PpnXPpn
GROUP BY PXP_PPNIDPodrzedny



";
           
            var DBIndex = new DBIndex();

            #region ind PK_PPN_PopXPodXNag

            // VPPN_PPNID is the GROUP BY key, so it is unique by construction. For example, rows
            // (5, 2) and (5, 3) become one row with VPPN_Ilosc 5 and VPPN_IloscPozycji 2.
            DBIndex = new DBIndex();
            DBIndex._name = "IX_VPPN_SUmaIlosci";
            DBIndex._is_unique = true;
            DBIndex._is_clustered = true;
            DBIndex.AddField("VPPN_PPNID");


            DBv.AddIndex(DBIndex);

            #endregion

            return DBv;
        }
    }
}
