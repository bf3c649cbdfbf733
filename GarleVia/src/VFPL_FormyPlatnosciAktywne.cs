/*
 * Defines the schema-bound view VFPL_FormyPlatnosciAktywne, which lists a fixed set of columns
 * from the FPL_FormyPlatnosci rows whose FPL_CzyZablokowana is 0.
 */
using TortaDor;

namespace GarleVia
{
public class VFPL_FormyPlatnosciAktywne
{
    public static DBView CreateView()
    {
        DBView view = new DBView();
        view._Name = "VFPL_FormyPlatnosciAktywne";
        view._Text = @"CREATE VIEW dbo.VFPL_FormyPlatnosciAktywne
WITH SCHEMABINDING 
AS
SELECT        FPL_ID, FPL_Nr, FPL_Skrot, FPL_Nazwa, FPL_FPTID, FPL_FRBID, FPL_TZRID, FPL_TerminPlatnosciDni, FPL_Opis, FPL_WALID, FPL_CzyWymagaPodaniaNominalow, FPL_SAUID, FPL_CzyWymagaPodaniaNumeru, 
                         FPL_CzyZastrzezona, FPL_VATNr, FPL_IlePunktowKosztujeGrosz, FPL_IleGroszyKosztujePunkt, FPL_CzyOpisujeStraty, FPL_CzyPytacOKwoteWPos
FROM            dbo.FPL_FormyPlatnosci
WHERE        (FPL_CzyZablokowana = 0)
";
		DBIndex ind=new DBIndex();
		// In SQL Server, the unique clustered index on FPL_ID materializes the view, and SQL
		// Server allows it only because the view is schema bound.
		ind = new DBIndex();
		ind._name = "IX_VFPL_FormyPlatnosciAktywne";
		ind._is_unique = true;
		ind._is_clustered = true;
		ind.AddField("FPL_ID", false);
		view.AddIndex(ind);
        return view;
    }
}

}
