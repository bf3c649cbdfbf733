/*
 * Builds a view definition, with no schemabinding and no indexes, that lists KXB_KonXBra links
 * with the KON_Kontrahenci card code and expiry date. KON is inner-joined and KXS_KonXBrs
 * left-joined. A link whose contractor has no KXS rows still appears, with a NULL VBIL_StrefaId,
 * and one whose contractor has two KXS rows appears twice.
 */
using System.Data.SqlClient;

namespace GarleVia
{
    public class VBIL_Kontrahenci
    {
        public static DBView CreateView()
        {
            DBView v_VBil = new DBView();
            v_VBil._Name = "VBIL_Kontrahenci";
            v_VBil._Text = "CREATE VIEW [dbo].[VBIL_Kontrahenci]\r\n   \r\nAS\r\nSELECT     dbo.KON_Kontrahenci.KON_ZapisNaKarcie AS VBIL_Kod, dbo.KXB_KonXBra.KXB_BRAID AS VBIL_BraId, dbo.KXB_KonXBra.KXB_KONID AS VBIL_KonId, \r\n                      dbo.KON_Kontrahenci.KON_DataWaznosciKarty AS VBIL_DataWaznosci, dbo.KXS_KonXBrs.KXS_BRSID AS VBIL_StrefaId\r\nFROM         dbo.KXB_KonXBra INNER JOIN\r\n                      dbo.KON_Kontrahenci ON dbo.KXB_KonXBra.KXB_KONID = dbo.KON_Kontrahenci.KON_ID LEFT OUTER JOIN\r\n                      dbo.KXS_KonXBrs ON dbo.KON_Kontrahenci.KON_ID = dbo.KXS_KonXBrs.KXS_KONID\r\n\r\n\r\n\r\n\r\n\r\n";
            DBIndex v_Indeks = new DBIndex();
            return v_VBil;
        }
    }
}
