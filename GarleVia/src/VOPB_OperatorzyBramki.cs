/*
 * Returns a DBView whose SQL lists each operator with OPR_CzyUsuniety = 0, but only if that
 * operator's group has an OXO_OpgXOpu row with OXO_OPUID 14 or 15 and OXO_OMUID above 2.
 */
namespace GarleVia
{
    public class VOPB_OperatorzyBramki
    {
        public static DBView CreateView()
        {
            DBView _res = new DBView();
            _res._Name = "VOPB_OperatorzyBramki";


            // MAX over the CASE gives OPR_CzySerwis 1 when any matching row has OXO_OPUID 14, so
            // an operator whose group matched only on 15 still appears, with 0. GROUP BY collapses
            // the several OXO rows of a group into one row per operator.
            _res._Text = @"CREATE VIEW dbo.VOPB_OperatorzyBramki
AS
SELECT     dbo.OPR_Operatorzy.OPR_ID, dbo.OPR_Operatorzy.OPR_Imie, dbo.OPR_Operatorzy.OPR_Nazwisko, dbo.OPR_Operatorzy.OPR_Skrot, 
                      dbo.OPR_Operatorzy.OPR_Karta, MAX(CASE WHEN OXO_OPUID = 14 THEN 1 ELSE 0 END) AS OPR_CzySerwis
FROM         dbo.OPR_Operatorzy INNER JOIN
                      dbo.OPG_OperatorzyGrupy ON dbo.OPR_Operatorzy.OPR_OPGID = dbo.OPG_OperatorzyGrupy.OPG_ID INNER JOIN
                      dbo.OXO_OpgXOpu ON dbo.OPG_OperatorzyGrupy.OPG_ID = dbo.OXO_OpgXOpu.OXO_OPGID AND (dbo.OXO_OpgXOpu.OXO_OPUID = 14 OR
                      dbo.OXO_OpgXOpu.OXO_OPUID = 15) AND dbo.OXO_OpgXOpu.OXO_OMUID > 2
WHERE     (dbo.OPR_Operatorzy.OPR_CzyUsuniety = 0)
GROUP BY dbo.OPR_Operatorzy.OPR_ID, dbo.OPR_Operatorzy.OPR_Imie, dbo.OPR_Operatorzy.OPR_Nazwisko, dbo.OPR_Operatorzy.OPR_Skrot, 
                      dbo.OPR_Operatorzy.OPR_Karta




";


            DBIndex _index;
            #region indexy

            _index = new DBIndex();






            #endregion

            return _res;

        }
    }
}
