
/*
 * Returns a DBView whose text joins DML_DokumentyMagazynoweLinijki rows to their PTM batch, DSL
 * line and VKOS_KosztSprzedazy row to give a sales and cost figure per DML line. Only rows with
 * DML_CzyZmieniloStan = 1 are included. The text has no SCHEMABINDING, and no index is added to
 * the view.
 */
namespace GarleVia
{
    public class VSTM_SprzedazTowarowMagazynowych
    {
        public static DBView CreateView()
        {
            DBView d_view = new DBView();
            d_view._Name = "VSTM_SprzedazTowarowMagazynowych";
            // VSTM_Sprzedaz spreads the DSL line value by this line's share of the VKOS cost, or
            // gives 0 when that cost is 0, so there is no division by zero. With Ilosc 2, price
            // 10, CenaNettoJMM 5, Zawartosc 1, IloscJMZ 3 and VKOS 30, it computes 2*10*5/1*3/30 =
            // 10. VSTM_Koszt is 3/1*5 = 15, rounded to two places and made non-negative by ABS.
            d_view._Text = 
@"CREATE VIEW [dbo].[VSTM_SprzedazTowarowMagazynowych]
    AS
SELECT     dbo.DML_DokumentyMagazynoweLinijki.DML_ID AS VSTM_DMLID, 
                      ROUND(CASE WHEN VKOS_KosztRzeczyWisty <> 0 THEN DSL_Ilosc * DSL_CenaSprzedazyNetto * PTM_cenaNettoJMM / PTM_zawartosc * DML_IloscJMZ / VKOS_KOsztRzeczywisty
                       ELSE 0 END, 2) AS VSTM_Sprzedaz, dbo.DSL_DokumentySprzedazyLinijki.DSL_ID AS VSTM_DSLID, 
                      ABS(ROUND(CONVERT(decimal(19,9),DML_IloscJMZ/ PTM_Zawartosc *PTM_CenaNettoJMM ), 2)) AS VSTM_Koszt
FROM         dbo.DML_DokumentyMagazynoweLinijki INNER JOIN
                      dbo.PTM_PartieTowarowMagazynowych ON dbo.DML_DokumentyMagazynoweLinijki.DML_PTMID = dbo.PTM_PartieTowarowMagazynowych.PTM_ID INNER JOIN
                      dbo.DSL_DokumentySprzedazyLinijki ON dbo.DML_DokumentyMagazynoweLinijki.DML_DSLID = dbo.DSL_DokumentySprzedazyLinijki.DSL_ID INNER JOIN
                      dbo.VKOS_KosztSprzedazy ON dbo.DSL_DokumentySprzedazyLinijki.DSL_ID = dbo.VKOS_KosztSprzedazy.VKOS_DSLID
WHERE     (dbo.DSL_DokumentySprzedazyLinijki.DSL_ID IS NOT NULL) AND (dbo.DML_DokumentyMagazynoweLinijki.DML_CzyZmieniloStan = 1)





";

            DBIndex di_index;
            di_index = new DBIndex();


            return d_view;
        }
        
    }
}
