/*
 * Builds the description of the indexed view VKOS_KosztSprzedazy. The view sums line costs per
 * DML_DSLID by joining DML_DokumentyMagazynoweLinijki to PTM_PartieTowarowMagazynowych on the
 * batch ID, and a unique clustered index stores the result. Lines with a NULL DML_DSLID are
 * excluded.
 */
namespace GarleVia {
    using System;
    using System.Data.SqlClient;

    public class VKOS_KosztSprzedazy {

        public static DBView CreateView() {
            DBView view = new DBView();

            view._Name = "VKOS_KosztSprzedazy";
            // Each line's cost is -(DML_IloscJMZ / Zawartosc * PTM_CenaNettoJMM), converted to
            // DECIMAL(19,9) and rounded to two places before summing. For example, quantity -6,
            // content 3 and price 2.50 give 5.00. VKOS_KosztRzeczywisty adds that only when
            // DML_CZYZmieniloStan is 1, while VKOS_KosztCalkowity always adds it.
            view._Text = @"



CREATE VIEW [dbo].[VKOS_KosztSprzedazy]
WITH SCHEMABINDING 
AS
SELECT     SUM(ISNULL(ROUND(CONVERT(DECIMAL(19, 9), 
                      CASE WHEN DML_CZYZmieniloStan = 1 THEN - dbo.DML_DokumentyMagazynoweLinijki.DML_IloscJMZ / PTM_zawartosc * dbo.PTM_PartieTowarowMagazynowych.PTM_CenaNettoJMM ELSE 0 END),
                       2), 0)) AS VKOS_KosztRzeczywisty, SUM(ISNULL(ROUND(CONVERT(DECIMAL(19, 9), 
                      - (dbo.DML_DokumentyMagazynoweLinijki.DML_IloscJMZ / dbo.PTM_PartieTowarowMagazynowych.PTM_Zawartosc * dbo.PTM_PartieTowarowMagazynowych.PTM_CenaNettoJMM)), 2), 0)) 
                      AS VKOS_KosztCalkowity, COUNT_BIG(*) AS VKS_ILOSC, dbo.DML_DokumentyMagazynoweLinijki.DML_DSLID AS VKOS_DSLID
FROM         dbo.DML_DokumentyMagazynoweLinijki INNER JOIN
                      dbo.PTM_PartieTowarowMagazynowych ON dbo.DML_DokumentyMagazynoweLinijki.DML_PTMID = dbo.PTM_PartieTowarowMagazynowych.PTM_ID
WHERE     (dbo.DML_DokumentyMagazynoweLinijki.DML_DSLID IS NOT NULL)
GROUP BY dbo.DML_DokumentyMagazynoweLinijki.DML_DSLID




";
            // A unique clustered index on a view requires SCHEMABINDING, two-part names,
            // COUNT_BIG(*) with GROUP BY, and SUM over non-nullable expressions, which is why the
            // sums are wrapped in ISNULL. GROUP BY DML_DSLID makes VKOS_DSLID unique.
            DBIndex Index;
            Index = new DBIndex();
            Index._name = "VKOS_INDEXMain";
            Index._is_unique = true;
            Index._is_clustered = true;
            Index.AddField("VKOS_DSLID", false);
            view.AddIndex(Index);




            return view;
        }


    }
}
