/*
 * Describes the view VKAT_KategorieArtykulowWyplaszczone. It joins KAW_KategorieWyplaszczone to
 * AXK_ArtXKat on KAW_KATIDPod = AXK_KATID and returns distinct rows of ART_ID, KAT_ID, KGR_ID and
 * KAT_Nr, with no index.
 */
using System.Data.SqlClient;


namespace GarleVia
{
    public class VKAT_KategorieArtykulowWyplaszczone
    {
        public static DBView CreateView()
        {
            DBView dbView = new DBView();
            
            dbView._Name = "VKAT_KategorieArtykulowWyplaszczone";

            // DISTINCT collapses join matches that yield the same four output values into one row.
            dbView._Text = "CREATE VIEW [dbo].[VKAT_KategorieArtykulowWyplaszczone]\r\n\r\nAS\r\nSELECT DISTINCT\r\n                         dbo.AXK_ArtXKat.AXK_ARTID AS ART_ID, dbo.KAW_KategorieWyplaszczone.KAW_KATIDNad AS KAT_ID, dbo.KAW_KategorieWyplaszczone.KAW_KGRIDNad AS KGR_ID, \r\n                         dbo.KAW_KategorieWyplaszczone.KAW_KATNrNad AS KAT_Nr\r\nFROM            dbo.KAW_KategorieWyplaszczone INNER JOIN\r\n                         dbo.AXK_ArtXKat ON dbo.KAW_KategorieWyplaszczone.KAW_KATIDPod = dbo.AXK_ArtXKat.AXK_KATID\r\n\r\n\r\n";
            //INDEKSY
            DBIndex dbIndex = new DBIndex();

            return(dbView);
        }
    }
}
