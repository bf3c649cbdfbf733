/*
 * Builds an indexed view with one row per OPR_Operatorzy operator whose OPR_OPGID has OXO_OpgXOpu
 * rows with OXO_OPUID 10040 and OXO_OMUID above 2; Ilosc counts those rows. GROUP BY makes OPR_ID
 * unique, as the unique clustered index requires, and SQL Server needs COUNT_BIG rather than COUNT
 * in such an indexed view.
 */
using System.Data.SqlClient;

namespace GarleVia
{
    public class VOPR_OperatorzyKtorzyNieprzejmujaRachunkow
    {
        public static DBView CreateView()
        {
            DBView v_VOPR = new DBView();
            v_VOPR._Name = "VOPR_OperatorzyKtorzyNieprzejmujaRachunkow";
            v_VOPR._Text = "\r\n\r\nCREATE VIEW [dbo].[VOPR_OperatorzyKtorzyNieprzejmujaRachunkow]\r\nWITH SCHEMABINDING \r\nAS\r\nSELECT        dbo.OPR_Operatorzy.OPR_ID, COUNT_BIG(*) AS Ilosc\r\nFROM            dbo.OPR_Operatorzy INNER JOIN\r\n                         dbo.OXO_OpgXOpu ON dbo.OXO_OpgXOpu.OXO_OPGID = dbo.OPR_Operatorzy.OPR_OPGID AND dbo.OXO_OpgXOpu.OXO_OPUID = 10040 AND dbo.OXO_OpgXOpu.OXO_OMUID > 2\r\nGROUP BY dbo.OPR_Operatorzy.OPR_ID\r\n";
            DBIndex v_Indeks = new DBIndex();
            v_Indeks = new DBIndex();
            v_Indeks._name = "IX_VOPRNIePrzejmujaIndexMain";
            v_Indeks._is_unique = true;
            v_Indeks._is_clustered = true;
            v_Indeks.AddField("OPR_ID", false);
            v_VOPR.AddIndex(v_Indeks);
            return v_VOPR;
        }
    }
}
