namespace GarleVia
{
    using GarleVia; 

    public class VIPN_IdentyfikowalnoscPartiiNieKupowanych
    {
        public static DBView CreateView()
        {
            DBView dBView = new DBView();
            dBView._Name = "VIPN_IdentyfikowalnoscPartiiNieKupowanych";
            dBView._Text = @"




CREATE VIEW [dbo].[VIPN_IdentyfikowalnoscPartiiNieKupowanych]
WITH SCHEMABINDING 
AS
SELECT     dbo.PTM_PartieTowarowMagazynowych.PTM_ID AS VIPN_PTMID, dbo.DMN_DokumentyMagazynoweNaglowki.DMN_DataDokumentu AS VIPN_DataDostawy, 
                      dbo.DMN_DokumentyMagazynoweNaglowki.DMN_ID AS VIPN_DMNID, 
                      dbo.DMN_DokumentyMagazynoweNaglowki.DMN_PelnyNrDokumentu AS VIPN_NumerDokumentu, 
                      dbo.DML_DokumentyMagazynoweLinijki.DML_ID AS VIPN_DMLID,PTM_PTMIDWyslane AS VIPN_PTMIDWyslane
FROM         dbo.PTM_PartieTowarowMagazynowych INNER JOIN
                      dbo.DML_DokumentyMagazynoweLinijki ON dbo.PTM_PartieTowarowMagazynowych.PTM_ID = dbo.DML_DokumentyMagazynoweLinijki.DML_PTMID INNER JOIN
                      dbo.DMN_DokumentyMagazynoweNaglowki ON dbo.DML_DokumentyMagazynoweLinijki.DML_DMNID = dbo.DMN_DokumentyMagazynoweNaglowki.DMN_ID AND 
                      dbo.DMN_DokumentyMagazynoweNaglowki.DMN_DORID > 1
WHERE     (dbo.DML_DokumentyMagazynoweLinijki.DML_CzyUtworzeniePartii = 1) AND (dbo.DML_DokumentyMagazynoweLinijki.DML_CzyZmieniloStan = 1)





";
            DBIndex dBIndex = new DBIndex();
            dBIndex = new DBIndex();
            dBIndex._name = "VIPN_IndexMain";
            dBIndex._is_unique = true;
            dBIndex._is_clustered = true;
            // A unique clustered index on the line and batch IDs stores the view's rows, which
            // requires the WITH SCHEMABINDING in the text. Each line has one DML_PTMID and one
            // header, so each pair appears once.
            dBIndex.AddField("VIPN_DMLID", false);
            dBIndex.AddField("VIPN_PTMID", false);
            dBView.AddIndex(dBIndex);
            return dBView;
        }
    }
}
