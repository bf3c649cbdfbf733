/*
 * Defines the schema-bound view VSID_WidokDefinicjiSimprom over SID_SimpromDefinicje. It splits
 * SID_Godzina into hour and minute and drops everything else in that value, so 14:35 becomes
 * Godzina 14 and Minuta 35.
 */
using TortaDor;

namespace GarleVia
{
public class VSID_WidokDefinicjiSimprom
{
    public static DBView CreateView()
    {
        DBView view = new DBView();
        view._Name = "VSID_WidokDefinicjiSimprom";
        view._Text = @"
CREATE VIEW [dbo].[VSID_WidokDefinicjiSimprom]
WITH SCHEMABINDING
AS
SELECT        SID_Zawartosc, SID_Ilosc, SID_ARTID, SID_Oferta, SID_LOKID, DATEPART(HOUR, SID_Godzina) AS Godzina, DATEPART(MINUTE, SID_Godzina) AS Minuta
FROM            dbo.SID_SimpromDefinicje

";
		DBIndex ind=new DBIndex();
		// The unique clustered index spans all seven view columns. Two source rows can then exist
		// only if they differ in at least one of these columns, so rows that differ only below the
		// minute collide.
		ind = new DBIndex();
		ind._name = "IX_VSID_Main";
		ind._is_unique = true;
		ind._is_clustered = true;
		ind.AddField("SID_Zawartosc", false);
		ind.AddField("SID_Ilosc", false);
		ind.AddField("SID_ARTID", false);
		ind.AddField("SID_Oferta", false);
		ind.AddField("SID_LOKID", false);
		ind.AddField("Godzina", false);
		ind.AddField("Minuta", false);
		view.AddIndex(ind);
		ind = new DBIndex();
		// This second index covers only offer, LOK, hour and minute, which suits searches by those
		// four values.
		ind._name = "IX_VSID_Szukanie";
		ind.AddField("SID_Oferta", false);
		ind.AddField("SID_LOKID", false);
		ind.AddField("Godzina", false);
		ind.AddField("Minuta", false);
		view.AddIndex(ind);
        return view;
    }
}

}
