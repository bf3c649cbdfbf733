namespace GarleVia
{
    using GarleVia; 

    public class VDWL_WidokSumaPozyczonych
    {
        public static DBView CreateView()
        {
            DBView dBView = new DBView();
            dBView._Name = "VDWL_WidokSumaPozyczonych";
            dBView._Text = @"
CREATE VIEW [dbo].[VDWL_WidokSumaPozyczonych]
WITH SCHEMABINDING 
AS
SELECT        dbo.DWL_DokumentyWypozyczeniaLinijki.DWL_PTMID AS VDWL_PTMID, SUM(dbo.DWL_DokumentyWypozyczeniaLinijki.DWL_Ilosc) AS VDWL_Ilosc, COUNT_BIG(*) AS VDWL_IloscPozycji, 
                         dbo.DWN_DokumentyWypozyczeniaNaglowki.DWN_MAGID AS VDWL_MAGID
FROM            dbo.DWL_DokumentyWypozyczeniaLinijki INNER JOIN
                         dbo.DWN_DokumentyWypozyczeniaNaglowki ON dbo.DWL_DokumentyWypozyczeniaLinijki.DWL_DWNID = dbo.DWN_DokumentyWypozyczeniaNaglowki.DWN_ID
GROUP BY dbo.DWL_DokumentyWypozyczeniaLinijki.DWL_PTMID, dbo.DWN_DokumentyWypozyczeniaNaglowki.DWN_MAGID

";
            DBIndex dBIndex = new DBIndex();
            dBIndex = new DBIndex();
            dBIndex._name = "IX_VDWL_IndexMain";
            dBIndex._is_unique = true;
            dBIndex._is_clustered = true;
            // SQL Server needs SCHEMABINDING and COUNT_BIG(*) for a grouped indexed view. The key
            // can be unique because GROUP BY yields exactly one row per PTMID and MAGID pair.
            dBIndex.AddField("VDWL_PTMID", false);
            dBIndex.AddField("VDWL_MAGID", false);
            dBView.AddIndex(dBIndex);
            return dBView;
        }
    }
}
