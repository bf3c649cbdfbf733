/*
 * Defines the VSTA_Stany view. Its SQL joins warehouse document headers to their DMP rows and to
 * the PTM batches those rows refer to, producing one output row per joined DMP row with the
 * remaining quantity and the batch pricing. The method then registers five indexes on the view.
 * Because the view is schema-bound and indexed, SQL Server stores its rows and keeps them in step
 * with the base tables.
 */
namespace GarleVia
{
	public class VSTA_Stany
	{
		public static DBView CreateView()
		{
			DBView ret = new DBView();
			// This name must match the name in the CREATE VIEW text below. SQL Server requires
			// WITH SCHEMABINDING and dbo-qualified table names before a view can be indexed, and
			// while the view exists these also block changes to the columns it references.
			ret._Name = "VSTA_Stany";
			// INNER JOINs drop DMP rows that lack a header or a batch. VSTA_STAN is DMP_IloscJMZ
			// minus DMP_IloscZdjeta: 10 and 4 give 6, with VSTA_OK 1 and VSTA_CzyDoRozchodu 1.
			// With 10 and 10 the result is 0, VSTA_OK stays 1, but VSTA_CzyDoRozchodu becomes 0,
			// because only a remainder above 0.000000049 sets it. VSTA_Cena1JMZ divides the net
			// price by PTM_Zawartosc into DECIMAL(19,9), so 12.5 over 5 gives 2.500000000. ISNULL
			// turns missing optional batch values into '' or 0.
			ret._Text = @"
CREATE VIEW [dbo].[VSTA_Stany]
WITH SCHEMABINDING 
AS
SELECT        dbo.DMN_DokumentyMagazynoweNaglowki.DMN_MAGID AS VSTA_MAGID, dbo.DMP_DokumentyMagazynowePartie.DMP_IloscJMZ AS VSTA_IloscPoczatkowa, 
                         dbo.PTM_PartieTowarowMagazynowych.PTM_ARTID AS VSTA_ARTID, dbo.PTM_PartieTowarowMagazynowych.PTM_Zawartosc AS VSTA_Zawartosc, 
                         dbo.PTM_PartieTowarowMagazynowych.PTM_JMZ AS VSTA_JMZ, dbo.PTM_PartieTowarowMagazynowych.PTM_JMM AS VSTA_JMM, 
                         dbo.PTM_PartieTowarowMagazynowych.PTM_CenaNettoJMM AS VSTA_CenaNettoJMM, dbo.PTM_PartieTowarowMagazynowych.PTM_VATSymbol AS VSTA_VATSymbol, 
                         dbo.PTM_PartieTowarowMagazynowych.PTM_VATProcent AS VSTA_VATProcent, dbo.PTM_PartieTowarowMagazynowych.PTM_DataWaznosci AS VSTA_DataWaznosci, 
                         dbo.PTM_PartieTowarowMagazynowych.PTM_ID AS VSTA_PTMID, dbo.DMN_DokumentyMagazynoweNaglowki.DMN_DataDokumentu AS VSTA_DataUtworzenia, CONVERT(DECIMAL(19, 9), 
                         dbo.PTM_PartieTowarowMagazynowych.PTM_CenaNettoJMM / dbo.PTM_PartieTowarowMagazynowych.PTM_Zawartosc) AS VSTA_Cena1JMZ, 
                         dbo.DMN_DokumentyMagazynoweNaglowki.DMN_KONID AS VSTA_KONID, dbo.DMN_DokumentyMagazynoweNaglowki.DMN_CzyBrutto AS VSTA_CzyBrutto, 
                         CASE WHEN DMP_ILOSCJMZ >= DMP_ILOSCZDJETA THEN 1 ELSE 0 END AS VSTA_OK, 
                         dbo.DMP_DokumentyMagazynowePartie.DMP_IloscJMZ - dbo.DMP_DokumentyMagazynowePartie.DMP_IloscZdjeta AS VSTA_STAN, dbo.DMP_DokumentyMagazynowePartie.DMP_ID AS VSTA_DMLID, 
                         CASE WHEN DMP_ILOSCJMZ - DMP_ILOSCZDJETA > '0.000000049' THEN 1 ELSE 0 END AS VSTA_CzyDoRozchodu, ISNULL(dbo.PTM_PartieTowarowMagazynowych.PTM_CechaP, '') AS VSTA_CechaP, 
                         ISNULL(dbo.PTM_PartieTowarowMagazynowych.PTM_CechaR, '') AS VSTA_CechaR, ISNULL(dbo.PTM_PartieTowarowMagazynowych.PTM_CechaK, '') AS VSTA_CechaK, 
                         ISNULL(dbo.PTM_PartieTowarowMagazynowych.PTM_WALID, 0) AS VSTA_WALID, ISNULL(dbo.PTM_PartieTowarowMagazynowych.PTM_CenaWWalucie, 0) AS VSTA_CenaWWalucie, 
                         ISNULL(dbo.PTM_PartieTowarowMagazynowych.PTM_PANID, 0) AS VSTA_PANID, ISNULL(dbo.PTM_PartieTowarowMagazynowych.PTM_CenaBruttoJMM, 0) AS VSTA_CenaBruttoJMM
FROM            dbo.DMN_DokumentyMagazynoweNaglowki INNER JOIN
                         dbo.DMP_DokumentyMagazynowePartie ON dbo.DMN_DokumentyMagazynoweNaglowki.DMN_ID = dbo.DMP_DokumentyMagazynowePartie.DMP_DMNID INNER JOIN
                         dbo.PTM_PartieTowarowMagazynowych ON dbo.DMP_DokumentyMagazynowePartie.DMP_PTMID = dbo.PTM_PartieTowarowMagazynowych.PTM_ID

";
			// SQL Server allows no other index on a view until a unique clustered index exists on
			// it. VSTA_IndexMain must therefore be created before these four nonclustered indexes,
			// whatever order they are added in here.
			DBIndex ind = new DBIndex();
			ind = new DBIndex();
			ind._name = @"IX_VSTA_ARTID";
			ind.AddField("VSTA_ARTID", false);
			ret.AddIndex(ind);
			ind = new DBIndex();
			ind._name = @"IX_VSTA_CECHY";
			// Because the view wraps the Cecha columns in ISNULL, these index keys never hold
			// NULL; a missing value shows up as ''.
			ind.AddField("VSTA_CechaK", false);
			ind.AddField("VSTA_CechaP", false);
			ind.AddField("VSTA_CechaR", false);
			ret.AddIndex(ind);
			ind = new DBIndex();
			ind._name = @"IX_VSTA_MAGID";
			ind.AddField("VSTA_MAGID", false);
			ret.AddIndex(ind);
			ind = new DBIndex();
			ind._name = @"IX_VSTASZUKANIE";
			ind.AddField("VSTA_ARTID", false);
			ind.AddField("VSTA_CechaK", false);
			ind.AddField("VSTA_CechaP", false);
			ind.AddField("VSTA_CechaR", false);
			ind.AddField("VSTA_DataUtworzenia", false);
			ind.AddField("VSTA_MAGID", false);
			ind.AddField("VSTA_OK", false);
			ret.AddIndex(ind);
			// The clustered key must be unique across every view row. If two joined rows share the
			// same article, warehouse, VSTA_DMLID (taken from DMP_ID), batch and date, building
			// this index fails.
			ind = new DBIndex();
			ind._name = @"VSTA_IndexMain";
			ind._is_unique = true;
			ind._is_clustered = true;
			ind.AddField("VSTA_ARTID", false);
			ind.AddField("VSTA_MAGID", false);
			ind.AddField("VSTA_DMLID", false);
			ind.AddField("VSTA_PTMID", false);
			ind.AddField("VSTA_DataUtworzenia", false);
			ret.AddIndex(ind);
			return ret;
		}

	}
}
