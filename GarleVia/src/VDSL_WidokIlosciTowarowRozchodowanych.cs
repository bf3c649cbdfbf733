namespace GarleVia
{
    using GarleVia; 

    public class VDSL_WidokIlosciTowarowRozchodowanych
    {
        public static DBView CreateView()
        {
            DBView dBView = new DBView();
            dBView._Name = "VDSL_WidokIlosciTowarowRozchodowanych";
            // Rows are grouped per sales line and consumed article. One sales line fans out to
            // many warehouse lines, so its quantity and content are taken with MAX rather than
            // summed, since summing would multiply them. Cost per warehouse line is DML_IloscJMZ ×
            // PTM_CenaNettoJMM / PTM_Zawartosc, rounded to two decimals before summing; for
            // example, 2 × 5.00 / 1 = 10.00. Consumers read the category name under the alias
            // NAzwaKategorii.
            dBView._Text = "CREATE VIEW dbo.VDSL_WidokIlosciTowarowRozchodowanych\r\nAS\r\nSELECT        dbo.VARW_ArtukulyZPelnymOpisemIndeksowany.ART_Nr AS ArtSprzedawanyNr, dbo.VARW_ArtukulyZPelnymOpisemIndeksowany.ART_Nazwa AS ArtSprzedawanyNazwa, \r\n                         MAX(dbo.DSL_DokumentySprzedazyLinijki.DSL_Ilosc) AS ArtSprzedawanyIlosc, MAX(dbo.DSL_DokumentySprzedazyLinijki.DSL_Zawartosc) AS ArtSprzedawanyZawartosc, \r\n                         dbo.PTM_PartieTowarowMagazynowych.PTM_ARTID AS ArtRozchodowanyID, SUM(dbo.DML_DokumentyMagazynoweLinijki.DML_IloscJMZ) AS ArtRozchodowanyIlosc, \r\n                         SUM(ROUND(dbo.DML_DokumentyMagazynoweLinijki.DML_IloscJMZ * dbo.PTM_PartieTowarowMagazynowych.PTM_CenaNettoJMM / dbo.PTM_PartieTowarowMagazynowych.PTM_Zawartosc, 2)) \r\n                         AS ArtRozchodowanyKoszt, dbo.DSL_DokumentySprzedazyLinijki.DSL_ID, dbo.DSL_DokumentySprzedazyLinijki.DSL_DSNID, dbo.VARW_ArtukulyZPelnymOpisemIndeksowany.KAT_Nazwa AS NAzwaKategorii, \r\n                         dbo.VARW_ArtukulyZPelnymOpisemIndeksowany.KAT_ID AS KATID\r\nFROM            dbo.DSL_DokumentySprzedazyLinijki INNER JOIN\r\n                         dbo.VARW_ArtukulyZPelnymOpisemIndeksowany ON dbo.VARW_ArtukulyZPelnymOpisemIndeksowany.ART_ID = dbo.DSL_DokumentySprzedazyLinijki.DSL_ARTID INNER JOIN\r\n                         dbo.DML_DokumentyMagazynoweLinijki ON dbo.DSL_DokumentySprzedazyLinijki.DSL_ID = dbo.DML_DokumentyMagazynoweLinijki.DML_DSLID INNER JOIN\r\n                         dbo.PTM_PartieTowarowMagazynowych ON dbo.PTM_PartieTowarowMagazynowych.PTM_ID = dbo.DML_DokumentyMagazynoweLinijki.DML_PTMID\r\nGROUP BY dbo.VARW_ArtukulyZPelnymOpisemIndeksowany.ART_Nr, dbo.VARW_ArtukulyZPelnymOpisemIndeksowany.ART_Nazwa, dbo.DSL_DokumentySprzedazyLinijki.DSL_ID, \r\n                         dbo.PTM_PartieTowarowMagazynowych.PTM_ARTID, dbo.DSL_DokumentySprzedazyLinijki.DSL_DSNID, dbo.VARW_ArtukulyZPelnymOpisemIndeksowany.KAT_Nazwa, \r\n                         dbo.VARW_ArtukulyZPelnymOpisemIndeksowany.KAT_ID\r\n";
            DBIndex dBIndex = new DBIndex();
            return dBView;
        }
    }
}
