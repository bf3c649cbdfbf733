/*
 * Defines the schema-bound view VPPN_SumaProcesowNadrzednych. It groups PXP_PpnXPpn links by their
 * parent PPN and by the child process's PPN_ARTID, and gives the summed PXP_Ilosc and the link
 * count for each group. For example, two children of parent 7 that make the same article with
 * quantities 1.5 and 2 give one row with 3.5 and count 2.
 */
using TortaDor;

namespace GarleVia
{
public class VPPN_SumaProcesowNadrzednych
{
    public static DBView CreateView()
    {
        DBView view = new DBView();
        view._Name = "VPPN_SumaProcesowNadrzednych";
        view._Text = @"

CREATE VIEW [dbo].[VPPN_SumaProcesowNadrzednych]
WITH SCHEMABINDING 
AS
SELECT     dbo.PXP_PpnXPpn.PXP_PPNIDNadrzedny AS VPPN_PPNID, SUM(dbo.PXP_PpnXPpn.PXP_Ilosc) AS VPPN_Ilosc, dbo.PPN_ProcesyProdukcyjneNaglowki.PPN_ARTID AS VPPN_ARTID, COUNT_BIG(*) 
                      AS VPPN_IloscPozycji
FROM         dbo.PXP_PpnXPpn INNER JOIN
                      dbo.PPN_ProcesyProdukcyjneNaglowki ON dbo.PXP_PpnXPpn.PXP_PPNIDPodrzedny = dbo.PPN_ProcesyProdukcyjneNaglowki.PPN_ID
GROUP BY dbo.PXP_PpnXPpn.PXP_PPNIDNadrzedny, dbo.PPN_ProcesyProdukcyjneNaglowki.PPN_ARTID


";
		DBIndex ind=new DBIndex();
        return view;
    }
}

}
