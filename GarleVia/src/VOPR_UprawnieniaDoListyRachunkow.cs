
/*
 * Returns a DBView that groups OXO_OpgXOpu rows per operator, joined through each operator's
 * OPR_OPGID, with a unique clustered index on OPR_ID.
 */
namespace GarleVia
{
    public class VOPR_UprawnieniaDoListyRachunkow
    {

        public static DBView CreateView()
        {

            DBView d_view = new DBView();
            d_view._Name = "VOPR_UprawnieniaDoListyRachunkow";
            // Each listed OXO_OPUID value gets its own column summing OXO_OMUID over matching
            // rows, with 0 for the rest. Two rows with OPUID 10041 and OMUID 2 and 3 give
            // PoziomUprawnienPodglad 5. COUNT_BIG(*) is there because SQL Server requires it in an
            // indexed view with GROUP BY. Because the join is inner, an operator whose group has
            // no OXO rows gets no row.
            d_view._Text = @"
CREATE VIEW [dbo].[VOPR_UprawnieniaDoListyRachunkow]
WITH SCHEMABINDING 
AS
SELECT        dbo.OPR_Operatorzy.OPR_ID, SUM(CASE WHEN OXO_OPUID = 10041 THEN OXO_OMUID ELSE 0 END) AS PoziomUprawnienPodglad, COUNT_BIG(*) AS IloscUprawnien, 
                         SUM(CASE WHEN OXO_OPUID = 10042 THEN OXO_OMUID ELSE 0 END) AS PoziomUprawnienPrzejmowanie, SUM(CASE WHEN OXO_OPUID = 10005 THEN OXO_OMUID ELSE 0 END) AS PoziomUprawnienGrupowe, 
                         SUM(CASE WHEN OXO_OPUID = 10044 THEN OXO_OMUID ELSE 0 END) AS PoziomUprawnienUkryte, SUM(CASE WHEN OXO_OPUID = 10046 THEN OXO_OMUID ELSE 0 END) AS PoziomUprawnienDoWziecia
FROM            dbo.OXO_OpgXOpu INNER JOIN
                         dbo.OPR_Operatorzy ON dbo.OPR_Operatorzy.OPR_OPGID = dbo.OXO_OpgXOpu.OXO_OPGID
GROUP BY dbo.OPR_Operatorzy.OPR_ID
";
            DBIndex di_index;
            di_index = new DBIndex();
            di_index._name = "IX_VOPR_UnikalnyDlaListyRachunkow";
            di_index._is_unique = true;
            di_index._is_clustered = true;
            di_index.AddField("OPR_ID", false);

            d_view.AddIndex(di_index);
            return d_view;

        }
    }
}
