/*
 * Builds an unindexed view that sums ZPD_Ilosc into one row per ZPD_ZPLID; the sum is NULL when
 * all of that ZPLID's quantities are NULL.
 */
using System.Data.SqlClient;

namespace GarleVia
{
    public class VZPD_WidokZamowieniaProdukcjiDostawy
    {
        public static DBView CreateView()
        {
            DBView v_VZPD = new DBView();
            v_VZPD._Name = "VZPD_WidokZamowieniaProdukcjiDostawy";
            v_VZPD._Text = "CREATE VIEW dbo.VZPD_WidokZamowieniaProdukcjiDostawy\r\nAS\r\nSELECT     ZPD_ZPLID AS VZPD_ZPLID, SUM(ZPD_Ilosc) AS VZPD_Ilosc\r\nFROM         dbo.ZPD_ZamowieniaProdukcjiDostawy\r\nGROUP BY ZPD_ZPLID\r\n\r\n";
            DBIndex v_Indeks = new DBIndex();
            return v_VZPD;
        }
    }
}
