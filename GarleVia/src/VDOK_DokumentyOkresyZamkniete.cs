/*
 * Builds a schemabound view, with no index attached, giving one row per DOK_MAGID with the latest
 * DOK_DataKonca among closed periods; a MAGID with no period marked closed produces no row.
 */
using System.Data.SqlClient;

namespace GarleVia
{
    public class VDOK_DokumentyOkresyZamkniete
    {
        public static DBView CreateView()
        {
            DBView v_VDOK = new DBView();
            v_VDOK._Name = "VDOK_DokumentyOkresyZamkniete";
            v_VDOK._Text = "CREATE VIEW dbo.VDOK_DokumentyOkresyZamkniete\r\nwith schemabinding\r\nAS\r\nSELECT     TOP (100) PERCENT MAX(DOK_DataKonca) AS VDOK_DataKonca, DOK_MAGID AS VDOK_Magazynuid\r\nFROM         dbo.DOK_DokumentyOkresy\r\nWHERE     (DOK_CzyZamkniety = 1)\r\nGROUP BY DOK_MAGID\r\nORDER BY VDOK_Magazynuid\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n";
            DBIndex v_indeks = new DBIndex();
            return v_VDOK;
        }
    }
}
