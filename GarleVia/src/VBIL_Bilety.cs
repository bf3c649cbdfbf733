/*
 * Builds a DBView that joins each BIL_Bilety row to its DSL_DokumentySprzedazyLinijki line and,
 * through that line's article, to AXB_ArtXBra. A row appears once per matching AXB row, or not at
 * all when none match, so VBIL_ID can repeat. No indexes are attached.
 */
namespace GarleVia
{
    public class VBIL_Bilety
    {
        public static GarleVia.DBView CreateView()
        {
            GarleVia.DBView view = new GarleVia.DBView();
            //
            // TABLE
            //
            view._Name = "VBIL_Bilety";
            view._Text = @"


CREATE VIEW [dbo].[VBIL_Bilety]
  
AS
SELECT     dbo.BIL_Bilety.BIL_Kod AS VBIL_Kod, dbo.AXB_ArtXBra.AXB_BRAID AS VBIL_BRAID, dbo.BIL_Bilety.BIL_ID AS VBIL_ID, dbo.BIL_Bilety.BIL_WaznyOd, 
                      dbo.BIL_Bilety.BIL_WaznyDo, dbo.BIL_Bilety.BIL_BRSID
FROM         dbo.DSL_DokumentySprzedazyLinijki INNER JOIN
                      dbo.BIL_Bilety ON dbo.DSL_DokumentySprzedazyLinijki.DSL_ID = dbo.BIL_Bilety.BIL_DSLID INNER JOIN
                      dbo.AXB_ArtXBra ON dbo.AXB_ArtXBra.AXB_ARTID = dbo.DSL_DokumentySprzedazyLinijki.DSL_ARTID
";


            //
            // INDEKSY
            //
            GarleVia.DBIndex idx = new GarleVia.DBIndex();


            return view;
        }
    }
}
