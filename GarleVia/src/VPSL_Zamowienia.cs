/*
 * Builds the definition of the SQL Server view dbo.VPSL_Zamowienia as a DBView that carries its
 * name and its CREATE VIEW text. The view starts from PSL_PrintSpoolerLinijki and adds the
 * matching bill line, bill, article, unit of measure, operator and sales point through joins on
 * their ID columns. CreateView only returns the object and never runs the statement itself.
 */
using System.Data.SqlClient;


namespace GarleVia
{
    public class VPSL_Zamowienia
    {
        /// <summary>
        /// Returns a new DBView on each call with only _Name and _Text set. Nothing is read from or
        /// sent to the database here, so the caller decides when and where the text is executed.
        /// </summary>
        public static DBView CreateView()
        {
            // Every join except the sales point one is INNER, so a spooler line appears only when
            // its bill line, bill, article, sale unit and operator all exist. A line without a
            // matching sales point still appears, with SSP_Nazwa as NULL.
            DBView dbView = new DBView();
            
            // The name has to be the same as the view created in the CREATE VIEW text below.
            dbView._Name = "VPSL_Zamowienia";

            // Print spooler lines of an order with what it prints: their bill line's article, quantity,
            // unit, notes and serving order, the bill's numbers, description, table and phone, the line's
            // operator and sales point; the print spooler reads it by PSL_DSRID and PSL_PSZID, by PSL_ID.
            dbView._Text = "CREATE VIEW dbo.VPSL_Zamowienia\r\nAS\r\nSELECT        dbo.PSL_PrintSpoolerLinijki.PSL_ID, dbo.PSL_PrintSpoolerLinijki.PSL_Status, dbo.PSL_PrintSpoolerLinijki.PSL_NrWydruku, dbo.PSL_PrintSpoolerLinijki.PSL_PSZID, dbo.PSL_PrintSpoolerLinijki.PSL_SSPID, dbo.PSL_PrintSpoolerLinijki.PSL_OPRID, dbo.PSL_PrintSpoolerLinijki.PSL_DSRID, dbo.PSL_PrintSpoolerLinijki.PSL_DSLID, dbo.PSL_PrintSpoolerLinijki.PSL_DSLIDPowiazana, dbo.PSL_PrintSpoolerLinijki.PSL_DataCzasWydruku, dbo.PSL_PrintSpoolerLinijki.PSL_LiniaZwykla, dbo.PSL_PrintSpoolerLinijki.PSL_LiniaZestaw, dbo.PSL_PrintSpoolerLinijki.PSL_LiniaZestawSkladnikGlowny, dbo.PSL_PrintSpoolerLinijki.PSL_LiniaZestawSkladnikDomyslny, dbo.PSL_PrintSpoolerLinijki.PSL_LiniaZestawSkladnikUsuniety, dbo.PSL_PrintSpoolerLinijki.PSL_LiniaZestawSkladnikDodany, dbo.PSL_PrintSpoolerLinijki.PSL_LiniaZestawStopka, dbo.PSL_PrintSpoolerLinijki.PSL_LiniaPizza, dbo.PSL_PrintSpoolerLinijki.PSL_LiniaPizzaSkladnikGlowny, dbo.PSL_PrintSpoolerLinijki.PSL_LiniaPizzaSkladnikDomyslny, dbo.PSL_PrintSpoolerLinijki.PSL_LiniaPizzaSkladnikUsuniety, dbo.PSL_PrintSpoolerLinijki.PSL_LiniaPizzaSkladnikDodany, dbo.PSL_PrintSpoolerLinijki.PSL_LiniaPizzaStopka, dbo.PSL_PrintSpoolerLinijki.PSL_LiniaPolaczeniaNaglowek, dbo.PSL_PrintSpoolerLinijki.PSL_LiniaPolaczeniaStopka, dbo.PSL_PrintSpoolerLinijki.PSL_CzyStorno, dbo.PSL_PrintSpoolerLinijki.PSL_CzyZmianaPozycji, dbo.PSL_PrintSpoolerLinijki.PSL_KwotaRachunku, dbo.PSL_PrintSpoolerLinijki.PSL_KosztDostawy, dbo.PSL_PrintSpoolerLinijki.PSL_WartoscNapiwku, dbo.PSL_PrintSpoolerLinijki.PSL_Kompletacja, dbo.DSL_DokumentySprzedazyLinijki.DSL_KolejnoscPodawania, dbo.DSL_DokumentySprzedazyLinijki.DSL_Ilosc, dbo.DSL_DokumentySprzedazyLinijki.DSL_Opis, dbo.DSL_DokumentySprzedazyLinijki.DSL_InformacjeDoKuchni, dbo.ART_Artykuly.ART_Nazwa, dbo.ART_Artykuly.ART_Skrot, dbo.JEM_JednostkiMiary.JEM_Nazwa, dbo.DSR_DokumentySprzedazyRachunki.DSR_NrRachunku, dbo.DSR_DokumentySprzedazyRachunki.DSR_NrDzienny, dbo.DSR_DokumentySprzedazyRachunki.DSR_Opis, dbo.DSR_DokumentySprzedazyRachunki.DSR_STOID, dbo.DSR_DokumentySprzedazyRachunki.DSR_Telefon, dbo.OPR_Operatorzy.OPR_Imie, dbo.OPR_Operatorzy.OPR_Nazwisko, dbo.SSP_StanowiskaSprzedazy.SSP_Nazwa\r\nFROM            dbo.PSL_PrintSpoolerLinijki INNER JOIN\r\n                         dbo.DSL_DokumentySprzedazyLinijki ON dbo.PSL_PrintSpoolerLinijki.PSL_DSLID = dbo.DSL_DokumentySprzedazyLinijki.DSL_ID INNER JOIN\r\n                         dbo.DSR_DokumentySprzedazyRachunki ON dbo.PSL_PrintSpoolerLinijki.PSL_DSRID = dbo.DSR_DokumentySprzedazyRachunki.DSR_ID INNER JOIN\r\n                         dbo.ART_Artykuly ON dbo.DSL_DokumentySprzedazyLinijki.DSL_ARTID = dbo.ART_Artykuly.ART_ID INNER JOIN\r\n                         dbo.JEM_JednostkiMiary ON dbo.DSL_DokumentySprzedazyLinijki.DSL_JEMIDSprzedazy = dbo.JEM_JednostkiMiary.JEM_ID INNER JOIN\r\n                         dbo.OPR_Operatorzy ON dbo.DSL_DokumentySprzedazyLinijki.DSL_OPRID = dbo.OPR_Operatorzy.OPR_ID LEFT OUTER JOIN\r\n                         dbo.SSP_StanowiskaSprzedazy ON dbo.PSL_PrintSpoolerLinijki.PSL_SSPID = dbo.SSP_StanowiskaSprzedazy.SSP_ID\r\n";
            //INDEKSY
            DBIndex dbIndex = new DBIndex();

            // The statement is a plain CREATE VIEW, so running it where dbo.VPSL_Zamowienia
            // already exists fails; dropping or altering an existing view is left to the code that
            // executes the text.
            return(dbView);
        }
    }
}
