/*
 * Builds a DBView holding the CREATE VIEW text for VARC_WidokArtykulyCechyNiekalkulowane and
 * attaches one unique clustered index. The view pairs each AXA_ArtXArc value row with its
 * ARC_ArtykulyCechy definition, keeping only rows where ARC_CzyKalkulowac is 0.
 */
using System.Windows;

namespace GarleVia
{
    public class VARC_WidokArtykulyCechyNiekalkulowane
    {
        public static DBView CreateView()
        {
            var DBv = new DBView();

            DBv._Name = "VARC_WidokArtykulyCechyNiekalkulowane";
            DBv._Text = @"

CREATE VIEW [dbo].[VARC_WidokArtykulyCechyNiekalkulowane] WITH SCHEMABINDING
   
AS
SELECT     dbo.AXA_ArtXArc.AXA_WartoscText AS VARC_WartoscTekst, dbo.AXA_ArtXArc.AXA_ARTID AS VARC_ARTID, dbo.ARC_ArtykulyCechy.ARC_ID AS VARC_ARCID, 
                      dbo.AXA_ArtXArc.AXA_Wartosc AS VARC_Wartosc, dbo.ARC_ArtykulyCechy.ARC_Nr AS VARC_Nr,ARC_JM AS VARC_JM
FROM         dbo.ARC_ArtykulyCechy INNER JOIN
                      dbo.AXA_ArtXArc ON dbo.ARC_ArtykulyCechy.ARC_ID = dbo.AXA_ArtXArc.AXA_ARCID
WHERE     (dbo.ARC_ArtykulyCechy.ARC_CzyKalkulowac = 0)

";

            var DBIndex = new DBIndex();

            #region ind VARC_IndexMain
            // WITH SCHEMABINDING lets SQL Server build this index. Because ARTID, ARCID and Nr
            // must be unique across view rows, base-table changes that would produce a duplicate
            // are rejected.
            DBIndex = new DBIndex();
            DBIndex._name = "VARC_IndexMain";           
            DBIndex._is_unique = true;        
            DBIndex._is_clustered = true;
            DBIndex.AddField("VARC_ARTID");
            DBIndex.AddField("VARC_ARCID");
            DBIndex.AddField("VARC_Nr");


            DBv.AddIndex(DBIndex);

            #endregion

            return DBv;
        }
    }
}
