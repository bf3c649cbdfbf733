/*
 * Supplies an indexed view that joins PTM_PartieTowarowMagazynowych rows to their DML lines and
 * the lines' DMN headers. The view keeps only lines where both DML_CzyUtworzeniePartii and
 * DML_CzyZmieniloStan are 1, and whose header has DMN_DORID equal to the fixed value 12. A unique
 * clustered index is attached, so SQL Server stores the view's rows rather than computing them on
 * read.
 */
using System.Data.SqlTypes;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace GarleVia
{
    public class VIPP_IdentyfikowalnoscProdukcji
    {
        public static DBView CreateView()
        {
            DBView oView = new DBView();
            oView._Name = "VIPP_IdentyfikowalnoscProdukcji";
            // SQL Server needs WITH SCHEMABINDING and two-part dbo. names before a view can take a
            // clustered index. While the view exists, the referenced tables cannot be changed in
            // ways that affect it.
            oView._Text = @"
CREATE VIEW [dbo].[VIPP_IdentyfikowalnoscProdukcji]
WITH SCHEMABINDING 
AS
SELECT     dbo.PTM_PartieTowarowMagazynowych.PTM_ID AS VIPP_PTMID, dbo.DMN_DokumentyMagazynoweNaglowki.DMN_DataDokumentu AS VIPP_DataProdukcji, 
                      dbo.DMN_DokumentyMagazynoweNaglowki.DMN_ID AS VIPP_DMNID, dbo.DML_DokumentyMagazynoweLinijki.DML_ID AS VIPP_DMLID, 
                      dbo.DML_DokumentyMagazynoweLinijki.DML_IloscJMZ AS VIPP_IloscJMZ,PTM_PTMIDWyslane AS VIPP_PTMIDWyslane
FROM         dbo.PTM_PartieTowarowMagazynowych INNER JOIN
                      dbo.DML_DokumentyMagazynoweLinijki ON dbo.PTM_PartieTowarowMagazynowych.PTM_ID = dbo.DML_DokumentyMagazynoweLinijki.DML_PTMID INNER JOIN
                      dbo.DMN_DokumentyMagazynoweNaglowki ON dbo.DML_DokumentyMagazynoweLinijki.DML_DMNID = dbo.DMN_DokumentyMagazynoweNaglowki.DMN_ID
WHERE     (dbo.DML_DokumentyMagazynoweLinijki.DML_CzyUtworzeniePartii = 1) AND (dbo.DML_DokumentyMagazynoweLinijki.DML_CzyZmieniloStan = 1) AND 
                      (dbo.DMN_DokumentyMagazynoweNaglowki.DMN_DORID = 12)

";
           DBIndex oIndex = new  DBIndex();
           oIndex = new  DBIndex();
           // A unique clustered index on (VIPP_DMLID, VIPP_DMNID) requires every view row to be
           // unique over that pair. If two rows collide, creating the index or the write that
           // produces the duplicate fails.
           oIndex._name = "VIPP_IndexMain";
           oIndex._is_unique = true;
           oIndex._is_clustered = true;
           oIndex.AddField("VIPP_DMLID", false);
           oIndex.AddField("VIPP_DMNID", false);
           oView.AddIndex(oIndex);
           return oView;
		
		}

    }
}
