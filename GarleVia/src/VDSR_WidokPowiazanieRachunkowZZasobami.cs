/*
 * Builds a DBView holding the CREATE VIEW text for VDSR_WidokPowiazanieRachunkowZZasobami. The
 * view lists pairs of DSRID (from DSL_DSRID) and ZASID (from RZL_ZASID) reachable through seven
 * join paths. No index is attached and the text has no SCHEMABINDING, so SQL Server keeps it as an
 * ordinary view and runs the query each time it is read.
 */
using System.Windows;

namespace GarleVia
{
    public class VDSR_WidokPowiazanieRachunkowZZasobami
    {

        public static DBView CreateView()
        {
            var DBv = new DBView();

            DBv._Name = "VDSR_WidokPowiazanieRachunkowZZasobami";
            // Six branches go from a DSL line to an RZM row and then on to the RZL line. The
            // DSL-to-RZM link is made either directly through RZM_DSLID or
            // RZM_DSLIDOplatyKlimatycznej, or through RGZ, RUD, ROT or RXR rows. The last branch
            // joins RZL directly on RZL_DSLID. UNION removes duplicates across branches, so a pair
            // reached by several paths appears once; for example, a line linked both by RZM_DSLID
            // and by an RXR row yields a single row. A new link path needs another UNION branch
            // with the same two output columns in the same order.
            DBv._Text = @"

CREATE VIEW [dbo].[VDSR_WidokPowiazanieRachunkowZZasobami]
AS
SELECT  DISTINCT   dbo.DSL_DokumentySprzedazyLinijki.DSL_DSRID AS DSRID, dbo.RZL_RezerwacjeLinijki.RZL_ZASID AS ZASID
FROM         dbo.DSL_DokumentySprzedazyLinijki JOIN
                      dbo.RZM_RezerwacjeMeldunki ON dbo.DSL_DokumentySprzedazyLinijki.DSL_ID = dbo.RZM_RezerwacjeMeldunki.RZM_DSLID INNER JOIN
                      dbo.RZL_RezerwacjeLinijki ON dbo.RZL_RezerwacjeLinijki.RZL_ID = dbo.RZM_RezerwacjeMeldunki.RZM_RZLID
UNION 
SELECT  DISTINCT   dbo.DSL_DokumentySprzedazyLinijki.DSL_DSRID AS DSRID, dbo.RZL_RezerwacjeLinijki.RZL_ZASID AS ZASID
FROM         dbo.DSL_DokumentySprzedazyLinijki JOIN
                      dbo.RZM_RezerwacjeMeldunki ON DSL_ID = RZM_DSLIDOplatyKlimatycznej JOIN
                      dbo.RZL_RezerwacjeLinijki ON dbo.RZL_RezerwacjeLinijki.RZL_ID = dbo.RZM_RezerwacjeMeldunki.RZM_RZLID

UNION 
SELECT DISTINCT    dbo.DSL_DokumentySprzedazyLinijki.DSL_DSRID AS DSRID, dbo.RZL_RezerwacjeLinijki.RZL_ZASID AS ZASID
FROM         dbo.DSL_DokumentySprzedazyLinijki JOIN
				dbo.RGZ_RezerwacjeGoscieZywienie ON RGZ_DSLID=DSL_ID
                      JOIN dbo.RZM_RezerwacjeMeldunki ON RZM_ID = RGZ_RZMID  JOIN
                      dbo.RZL_RezerwacjeLinijki ON dbo.RZL_RezerwacjeLinijki.RZL_ID = dbo.RZM_RezerwacjeMeldunki.RZM_RZLID

UNION 
SELECT DISTINCT    dbo.DSL_DokumentySprzedazyLinijki.DSL_DSRID AS DSRID, dbo.RZL_RezerwacjeLinijki.RZL_ZASID AS ZASID
FROM         dbo.DSL_DokumentySprzedazyLinijki JOIN
				dbo.RUD_RezerwacjeUslugiDodatkowe ON RUD_DSLID=DSL_ID
                     JOIN  dbo.RZM_RezerwacjeMeldunki ON RZM_ID = RUD_RZMID JOIN
                      dbo.RZL_RezerwacjeLinijki ON dbo.RZL_RezerwacjeLinijki.RZL_ID = dbo.RZM_RezerwacjeMeldunki.RZM_RZLID

UNION 
SELECT DISTINCT    dbo.DSL_DokumentySprzedazyLinijki.DSL_DSRID AS DSRID, dbo.RZL_RezerwacjeLinijki.RZL_ZASID AS ZASID
FROM         dbo.DSL_DokumentySprzedazyLinijki JOIN
				dbo.ROT_RozmowyTelefoniczne ON ROT_DSLID=DSL_ID
                     JOIN  dbo.RZM_RezerwacjeMeldunki ON RZM_ID = ROT_RZMID JOIN
                      dbo.RZL_RezerwacjeLinijki ON dbo.RZL_RezerwacjeLinijki.RZL_ID = dbo.RZM_RezerwacjeMeldunki.RZM_RZLID
                      
UNION 
SELECT DISTINCT   dbo.DSL_DokumentySprzedazyLinijki.DSL_DSRID AS DSRID, dbo.RZL_RezerwacjeLinijki.RZL_ZASID AS ZASID
FROM         dbo.DSL_DokumentySprzedazyLinijki  JOIN
				 dbo.RXR_RzlXRzm ON  DSL_ID=RXR_DSLID
                     JOIN  dbo.RZM_RezerwacjeMeldunki ON RZM_ID = RXR_RZMID JOIN
                      dbo.RZL_RezerwacjeLinijki ON dbo.RZL_RezerwacjeLinijki.RZL_ID = dbo.RZM_RezerwacjeMeldunki.RZM_RZLID
                      
UNION 
SELECT DISTINCT dbo.DSL_DokumentySprzedazyLinijki.DSL_DSRID AS DSRID, dbo.RZL_RezerwacjeLinijki.RZL_ZASID AS ZASID
FROM         dbo.DSL_DokumentySprzedazyLinijki JOIN
				dbo.RZL_RezerwacjeLinijki ON RZL_DSLID=DSL_ID








";

            var DBIndex = new DBIndex();

            return DBv;
        }
    }
}
