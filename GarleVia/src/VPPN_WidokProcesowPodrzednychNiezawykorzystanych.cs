namespace GarleVia
{
    using GarleVia; 

    /// <summary>
    /// Lists finished subordinate production processes, those with PPN_DataOdbioru set, that feed a
    /// parent process not yet received. SCHEMABINDING blocks changes to the referenced columns
    /// while the view exists.
    /// </summary>
    public class VPPN_WidokProcesowPodrzednychNiezawykorzystanych
    {
        public static DBView CreateView()
        {
            DBView dBView = new DBView();
            dBView._Name = "VPPN_WidokProcesowPodrzednychNiezawykorzystanych";
            dBView._Text = @"


CREATE VIEW [dbo].[VPPN_WidokProcesowPodrzednychNiezawykorzystanych]
WITH SCHEMABINDING 
AS
SELECT     Podrzedne.PPN_ID AS PPNID, Podrzedne.PPN_LOKID AS LOKID, Podrzedne.PPN_DataProdukcji AS Data, Podrzedne.PPN_ARTID AS ARTID, dbo.PXP_PpnXPpn.PXP_Ilosc AS Ilosc, 
                      Podrzedne.PPN_MAGIDPolproduktow AS MAGID
FROM         dbo.PPN_ProcesyProdukcyjneNaglowki AS Podrzedne INNER JOIN
                      dbo.PXP_PpnXPpn ON Podrzedne.PPN_ID = dbo.PXP_PpnXPpn.PXP_PPNIDPodrzedny INNER JOIN
                      dbo.PPN_ProcesyProdukcyjneNaglowki AS Nadrzedne ON Nadrzedne.PPN_ID = dbo.PXP_PpnXPpn.PXP_PPNIDNadrzedny AND Nadrzedne.PPN_DataOdbioru IS NULL AND 
                      Podrzedne.PPN_DataOdbioru IS NOT NULL



";
            DBIndex dBIndex = new DBIndex();
            return dBView;
        }
    }
}
