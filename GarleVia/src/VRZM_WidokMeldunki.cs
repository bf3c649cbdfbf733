/*
 * Builds the DBView for VRZM_WidokMeldunki. It joins reservation lines, their meldunki and their
 * headers, and keeps only rows where none of the three has an RZ*_DataAnulacji set. VRZM_ROPID
 * takes RZM_ROPID and falls back to the header's RZN_ROPID when that is null. The view is
 * schema-bound so the indexes below can be built on it.
 */
namespace GarleVia
{
    public class VRZM_WidokMeldunki
    {
        public static DBView CreateView()
        {
            DBView view = new DBView();
            view._Name = "VRZM_WidokMeldunki";
            view._Text = @"








CREATE VIEW [dbo].[VRZM_WidokMeldunki]
WITH SCHEMABINDING 
AS
SELECT        dbo.RZL_RezerwacjeLinijki.RZL_RZNID AS VRZM_RZNID, dbo.RZL_RezerwacjeLinijki.RZL_ZASID AS VRZM_ZASID, dbo.RZM_RezerwacjeMeldunki.RZM_ID AS VRZM_RZMID, 
                         dbo.RZM_RezerwacjeMeldunki.RZM_DataZameldowania AS VRZM_DataZameldowania, dbo.RZM_RezerwacjeMeldunki.RZM_DataWymeldowania AS VRZM_DataWymeldowania, 
                         dbo.RZL_RezerwacjeLinijki.RZL_SWRID AS VRZM_SWRID, dbo.RZN_RezerwacjeNaglowki.RZN_STAID AS VRZM_STAID, CASE WHEN RZM_ROPID IS NULL 
                         THEN RZN_ROPID ELSE RZM_ROPID END AS VRZM_ROPID, dbo.RZM_RezerwacjeMeldunki.RZM_OPRID AS VRZM_OPRID, dbo.RZL_RezerwacjeLinijki.RZL_ID AS VRZM_RZLID, 
                         dbo.RZM_RezerwacjeMeldunki.RZM_KONID AS VRZM_KONID, dbo.RZM_RezerwacjeMeldunki.RZM_DSLID AS VRZM_DSLID, dbo.RZM_RezerwacjeMeldunki.RZM_RPHID AS VRZM_RPHID, 
                         dbo.RZM_RezerwacjeMeldunki.RZM_CzyZameldowany AS VRZM_CzyZameldowany, dbo.RZM_RezerwacjeMeldunki.RZM_CzyWymeldowany AS VRZM_CzyWymeldowany, 
                         dbo.RZM_RezerwacjeMeldunki.RZM_DSLIDOplatyKlimatycznej AS VRZM_DSLIDOplatyKlimatycznej, dbo.RZM_RezerwacjeMeldunki.RZM_NumerMiejsca
FROM            dbo.RZL_RezerwacjeLinijki INNER JOIN
                         dbo.RZM_RezerwacjeMeldunki ON dbo.RZL_RezerwacjeLinijki.RZL_ID = dbo.RZM_RezerwacjeMeldunki.RZM_RZLID INNER JOIN
                         dbo.RZN_RezerwacjeNaglowki ON dbo.RZL_RezerwacjeLinijki.RZL_RZNID = dbo.RZN_RezerwacjeNaglowki.RZN_ID
WHERE        (dbo.RZM_RezerwacjeMeldunki.RZM_DataAnulacji IS NULL) AND (dbo.RZN_RezerwacjeNaglowki.RZN_DataAnulacji IS NULL) AND (dbo.RZL_RezerwacjeLinijki.RZL_DataAnulacji IS NULL)
";
            // Nonclustered index on the header id, for listing all stays of one reservation.
            DBIndex dbindex;
            dbindex = new DBIndex();
            dbindex._name = "IX_RZM_RZNID";
            dbindex.AddField("VRZM_RZNID", false);
            view.AddIndex(dbindex);
            // The unique clustered index on VRZM_RZMID makes this an indexed view and requires
            // each meldunek id to appear at most once in the output.
            dbindex = new DBIndex();
            dbindex._name = "IX_VRZM_IndexMain";
            dbindex._is_unique = true;
            dbindex._is_clustered = true;
            dbindex.AddField("VRZM_RZMID", false);
            view.AddIndex(dbindex);
            dbindex = new DBIndex();
            // Search index keyed by check-in date, check-out date, VRZM_RPHID, the two status
            // flags, then the place number. The last field is named RZM_NumerMiejsca because the
            // view selects that column without a VRZM_ alias.
            dbindex._name = "IX_VRZM_SZUKANIE";
            dbindex.AddField("VRZM_DataZameldowania", false);
            dbindex.AddField("VRZM_DataWymeldowania", false);
            dbindex.AddField("VRZM_RPHID", false);
            dbindex.AddField("VRZM_CzyZameldowany", false);
            dbindex.AddField("VRZM_CzyWymeldowany", false);
            dbindex.AddField("RZM_NumerMiejsca", false);
            view.AddIndex(dbindex);
            return view;
        }
    }
}
