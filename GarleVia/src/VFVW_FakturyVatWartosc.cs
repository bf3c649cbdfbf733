/*
 * Builds the DBView for VFVW_FakturyVatWartosc, which sums the net and gross value of each invoice
 * header's lines. Lines flagged as FVL_CzySpecyfikacjaZaliczki are skipped, and each line is
 * rounded to two decimals before the per-header sum. WITH SCHEMABINDING and COUNT_BIG(*) are what
 * SQL Server requires before the unique clustered index added below can turn the view into an
 * indexed view.
 */
namespace GarleVia
{
    public class VFVW_FakturyVatWartosc
    {
        public static DBView CreateView()
        {
            DBView view = new DBView();
            view._Name = "VFVW_FakturyVatWartosc";
            // A line with FVL_CzyKorygowana = 1 counts with a negative quantity. The gross path
            // uses the gross price when fvn_czybrutto = 1 or FVR_FVTID = 2, and otherwise uses net
            // × (100 + VAT) / 100. For example, quantity 2 at net 100 and VAT 23 gives 246, or
            // −246 when corrected. ISNULL turns a null line value into 0.
            view._Text = @"






CREATE VIEW [dbo].[VFVW_FakturyVatWartosc]
WITH SCHEMABINDING 
AS
SELECT        dbo.FVL_FakturyVATLinijki.FVL_FVNID AS VFVW_FVNID, SUM(ISNULL(ROUND(CONVERT(DECIMAL(19, 9), 
                         CASE WHEN FVL_CzyKorygowana = 1 THEN - FVL_Ilosc ELSE FVL_Ilosc END * CASE WHEN fvn_czybrutto = 0 THEN dbo.FVL_FakturyVATLinijki.FVL_CenaNettoJMM ELSE dbo.FVL_FakturyVATLinijki.FVL_CenaBruttoJMM
                          / (1 + dbo.FVL_FakturyVATLinijki.FVL_VATProcent / 100) END), 2), 0)) AS VFVW_WartoscNetto, SUM(ISNULL(ROUND(CONVERT(DECIMAL(19, 9), 
                         CASE WHEN FVL_CzyKorygowana = 1 THEN - FVL_Ilosc ELSE FVL_Ilosc END * CASE WHEN fvn_czybrutto = 1 OR
                         FVR_FVTID = 2 THEN dbo.FVL_FakturyVATLinijki.FVL_CenaBruttoJMM ELSE dbo.FVL_FakturyVATLinijki.FVL_CenaNettoJMM * (100 + dbo.FVL_FakturyVATLinijki.FVL_VATProcent) / 100 END), 2), 0)) 
                         AS VFVW_WartoscBrutto, COUNT_BIG(*) AS VFVW_Ilosc, dbo.FVN_FakturyVATNaglowki.FVN_FVGID AS VFVW_FVGID, dbo.FVN_FakturyVATNaglowki.FVN_CzyZaliczkowa AS VFVW_CzyZaliczkowa, 
                         dbo.FVR_FakturyVATRejestry.FVR_ID AS VFVW_FVRID, dbo.FVR_FakturyVATRejestry.FVR_FVTID AS VFVW_FVTID
FROM            dbo.FVL_FakturyVATLinijki INNER JOIN
                         dbo.FVN_FakturyVATNaglowki ON dbo.FVL_FakturyVATLinijki.FVL_FVNID = dbo.FVN_FakturyVATNaglowki.FVN_ID INNER JOIN
                         dbo.FVR_FakturyVATRejestry ON dbo.FVN_FakturyVATNaglowki.FVN_FVRID = dbo.FVR_FakturyVATRejestry.FVR_ID
WHERE        (dbo.FVL_FakturyVATLinijki.FVL_CzySpecyfikacjaZaliczki = 0)
GROUP BY dbo.FVL_FakturyVATLinijki.FVL_FVNID, dbo.FVN_FakturyVATNaglowki.FVN_FVGID, dbo.FVN_FakturyVATNaglowki.FVN_CzyZaliczkowa, dbo.FVR_FakturyVATRejestry.FVR_ID, 
                         dbo.FVR_FakturyVATRejestry.FVR_FVTID


";
            // The unique clustered index on VFVW_FVNID requires the view to yield at most one row
            // per invoice header id.
            DBIndex dbindex;
            dbindex = new DBIndex();
            dbindex._name = "VFVW_IndexMain";
            dbindex._is_unique = true;
            dbindex._is_clustered = true;
            dbindex.AddField("VFVW_FVNID", false);
            view.AddIndex(dbindex);
            return view;
        }
    }
}
