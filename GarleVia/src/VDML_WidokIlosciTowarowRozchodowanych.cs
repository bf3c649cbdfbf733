namespace GarleVia
{
    using GarleVia; 

    public class VDML_WidokIlosciTowarowRozchodowanych
    {
        public static DBView CreateView()
        {
            DBView dBView = new DBView();
            dBView._Name = "VDML_WidokIlosciTowarowRozchodowanych";
            // Rows are grouped per prod line and consumed article, then quantity and cost are
            // summed. Each child's cost is quantity × net price / content, rounded to two places
            // before summing; for example, 3 × 10.00 / 4 = 7.50.
            dBView._Text = "CREATE VIEW dbo.VDML_WidokIlosciTowarowRozchodowanych\r\nAS\r\nSELECT        prod.VDML_DMNID AS DML_DMNID, dbo.VARW_ArtukulyZPelnymOpisemIndeksowany.ART_Nr AS ArtSprzedawanyNr, dbo.VARW_ArtukulyZPelnymOpisemIndeksowany.ART_Nazwa AS ArtSprzedawanyNazwa, \r\n                         prod.VDML_DMLID AS DML_ID, prod.VDML_Zawartosc AS ArtSprzedawanyZawartosc, prod.VDML_IloscJMZ AS ArtSprzedawanyIlosc, rozch.VDML_ARTID AS ArtRozchodowanyID, SUM(rozch.VDML_IloscJMZ) \r\n                         AS ArtRozchodowanyIlosc, SUM(ROUND(rozch.VDML_IloscJMZ * rozch.VDML_CenaNettoJMM / rozch.VDML_Zawartosc, 2)) AS ArtRozchodowanyKoszt, \r\n                         dbo.VARW_ArtukulyZPelnymOpisemIndeksowany.KAT_ID AS KATID, dbo.VARW_ArtukulyZPelnymOpisemIndeksowany.KAT_Nazwa AS NazwaKategorii\r\nFROM            dbo.VDML_WidokDokumentyMagazynoweLinijki AS prod INNER JOIN\r\n                         dbo.VDML_WidokDokumentyMagazynoweLinijki AS rozch ON rozch.VDML_DMLIDNadrzedny = prod.VDML_DMLID INNER JOIN\r\n                         dbo.VARW_ArtukulyZPelnymOpisemIndeksowany ON dbo.VARW_ArtukulyZPelnymOpisemIndeksowany.ART_ID = prod.VDML_ARTID\r\nGROUP BY prod.VDML_DMNID, dbo.VARW_ArtukulyZPelnymOpisemIndeksowany.ART_Nr, dbo.VARW_ArtukulyZPelnymOpisemIndeksowany.ART_Nazwa, prod.VDML_DMLID, prod.VDML_Zawartosc, prod.VDML_IloscJMZ, \r\n                         rozch.VDML_ARTID, dbo.VARW_ArtukulyZPelnymOpisemIndeksowany.KAT_ID, dbo.VARW_ArtukulyZPelnymOpisemIndeksowany.KAT_Nazwa\r\n";
            DBIndex dBIndex = new DBIndex();
            return dBView;
        }
    }
}
