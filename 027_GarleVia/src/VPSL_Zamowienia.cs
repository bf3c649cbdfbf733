using System.Data.SqlClient;


namespace GarleVia
{
    public class VPSL_Zamowienia
    {
        public static DBView CreateView()
        {
            DBView dbView = new DBView();
            
            dbView._Name = "VPSL_Zamowienia";

            // Print spooler lines of an order with the serving order of their bill line; the
            // print spooler reads it by PSL_DSRID and PSL_PSZID, ordered by PSL_ID.
            dbView._Text = "CREATE VIEW dbo.VPSL_Zamowienia\r\nAS\r\nSELECT        dbo.PSL_PrintSpoolerLinijki.PSL_ID, dbo.PSL_PrintSpoolerLinijki.PSL_Status, dbo.PSL_PrintSpoolerLinijki.PSL_NrWydruku, dbo.PSL_PrintSpoolerLinijki.PSL_PSZID, dbo.PSL_PrintSpoolerLinijki.PSL_SSPID, dbo.PSL_PrintSpoolerLinijki.PSL_OPRID, dbo.PSL_PrintSpoolerLinijki.PSL_DSRID, dbo.PSL_PrintSpoolerLinijki.PSL_DSLID, dbo.PSL_PrintSpoolerLinijki.PSL_DSLIDPowiazana, dbo.PSL_PrintSpoolerLinijki.PSL_DataCzasWydruku, dbo.PSL_PrintSpoolerLinijki.PSL_LiniaZwykla, dbo.PSL_PrintSpoolerLinijki.PSL_LiniaZestaw, dbo.PSL_PrintSpoolerLinijki.PSL_LiniaZestawSkladnikGlowny, dbo.PSL_PrintSpoolerLinijki.PSL_LiniaZestawSkladnikDomyslny, dbo.PSL_PrintSpoolerLinijki.PSL_LiniaZestawSkladnikUsuniety, dbo.PSL_PrintSpoolerLinijki.PSL_LiniaZestawSkladnikDodany, dbo.PSL_PrintSpoolerLinijki.PSL_LiniaZestawStopka, dbo.PSL_PrintSpoolerLinijki.PSL_LiniaPizza, dbo.PSL_PrintSpoolerLinijki.PSL_LiniaPizzaSkladnikGlowny, dbo.PSL_PrintSpoolerLinijki.PSL_LiniaPizzaSkladnikDomyslny, dbo.PSL_PrintSpoolerLinijki.PSL_LiniaPizzaSkladnikUsuniety, dbo.PSL_PrintSpoolerLinijki.PSL_LiniaPizzaSkladnikDodany, dbo.PSL_PrintSpoolerLinijki.PSL_LiniaPizzaStopka, dbo.PSL_PrintSpoolerLinijki.PSL_LiniaPolaczeniaNaglowek, dbo.PSL_PrintSpoolerLinijki.PSL_LiniaPolaczeniaStopka, dbo.PSL_PrintSpoolerLinijki.PSL_CzyStorno, dbo.PSL_PrintSpoolerLinijki.PSL_CzyZmianaPozycji, dbo.PSL_PrintSpoolerLinijki.PSL_KwotaRachunku, dbo.PSL_PrintSpoolerLinijki.PSL_KosztDostawy, dbo.PSL_PrintSpoolerLinijki.PSL_WartoscNapiwku, dbo.PSL_PrintSpoolerLinijki.PSL_Kompletacja, dbo.DSL_DokumentySprzedazyLinijki.DSL_KolejnoscPodawania\r\nFROM            dbo.PSL_PrintSpoolerLinijki INNER JOIN\r\n                         dbo.DSL_DokumentySprzedazyLinijki ON dbo.PSL_PrintSpoolerLinijki.PSL_DSLID = dbo.DSL_DokumentySprzedazyLinijki.DSL_ID\r\n";
            //INDEKSY
            DBIndex dbIndex = new DBIndex();

            return(dbView);
        }
    }
}
