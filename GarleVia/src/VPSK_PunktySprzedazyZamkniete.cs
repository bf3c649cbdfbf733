namespace GarleVia
{
    using GarleVia; 

    /// <summary>
    /// For each sales station, gives the latest closed-period end across the warehouses linked to
    /// it through SXM_SspXMag.
    /// </summary>
    public class VPSK_PunktySprzedazyZamkniete
    {
        public static DBView CreateView()
        {
            DBView dBView = new DBView();
            dBView._Name = "VPSK_PunktySprzedazyZamkniete";
            dBView._Text = "CREATE VIEW dbo.VPSK_PunktySprzedazyZamkniete\r\nAS\r\nSELECT     dbo.SXM_SspXMag.SXM_SSPID AS VPSK_SSPID, MAX(dbo.VDOK_DokumentyOkresyZamkniete.VDOK_DataKonca) AS VPSK_DataKonca\r\nFROM         dbo.SXM_SspXMag INNER JOIN\r\n                      dbo.VDOK_DokumentyOkresyZamkniete ON dbo.SXM_SspXMag.SXM_MAGID = dbo.VDOK_DokumentyOkresyZamkniete.VDOK_Magazynuid\r\nGROUP BY dbo.SXM_SspXMag.SXM_SSPID\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n";
            DBIndex dBIndex = new DBIndex();
            return dBView;
        }
    }
}
