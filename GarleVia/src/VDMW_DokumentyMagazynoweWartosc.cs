/*
 * Defines a schema-bound view that totals, for each warehouse document header id, the values of
 * its lines whose DML_CzyZmieniloStan is 1. It gives the view a unique clustered index on that id.
 * The SQL is one concatenated string with CRLF breaks stored in _Text, and the index is described
 * separately through DBIndex. VDOM_DokumentyMagazynowe reads this view's net, gross and
 * positive-value columns by joining on VDMW_DMNID.
 */
using System;

namespace GarleVia
{
	public class VDMW_DokumentyMagazynoweWartosc
	{
		public static DBView CreateView()
		{
				DBView Result = new DBView();
								Result._Name = "VDMW_DokumentyMagazynoweWartosc";
								// Each line is valued as DML_IloscJMZ / PTM_Zawartosc *
								// PTM_CenaNettoJMM, converted to DECIMAL(19, 9) and rounded to 2
								// places before summing, with ISNULL turning a null result into 0.
								// When DMN_DORID is 14, the quantity is first rounded to 3 places.
								// Gross adds a separately rounded VAT part (value * PTM_VATProcent
								// / 100) to the rounded net. For example, quantity 2.5, Zawartosc
								// 1, price 3.333 and VAT 23 give net 8.33, VAT 1.92 and gross
								// 10.25. The two positive-value sums count only lines with
								// DML_IloscJMZ above zero.
								Result._Text = "\r\n" +
"\r\n" +
"CREATE VIEW [dbo].[VDMW_DokumentyMagazynoweWartosc]\r\n" +
"WITH SCHEMABINDING \r\n" +
"AS\r\n" +
"SELECT        dbo.DML_DokumentyMagazynoweLinijki.DML_DMNID AS VDMW_DMNID, SUM(ISNULL(ROUND(CONVERT(DECIMAL(19, 9), \r\n" +
"                         CASE WHEN DMN_DORID = 14 THEN ROUND(dbo.DML_DokumentyMagazynoweLinijki.DML_IloscJMZ, 3) \r\n" +
"                         ELSE dbo.DML_DokumentyMagazynoweLinijki.DML_IloscJMZ END / dbo.PTM_PartieTowarowMagazynowych.PTM_Zawartosc * dbo.PTM_PartieTowarowMagazynowych.PTM_CenaNettoJMM), 2), 0)) \r\n" +
"                         AS VDMW_Netto, SUM(ISNULL(ROUND(CONVERT(DECIMAL(19, 9), CASE WHEN DMN_DORID = 14 THEN ROUND(dbo.DML_DokumentyMagazynoweLinijki.DML_IloscJMZ, 3) \r\n" +
"                         ELSE dbo.DML_DokumentyMagazynoweLinijki.DML_IloscJMZ END / dbo.PTM_PartieTowarowMagazynowych.PTM_Zawartosc * dbo.PTM_PartieTowarowMagazynowych.PTM_CenaNettoJMM * dbo.PTM_PartieTowarowMagazynowych.PTM_VATProcent\r\n" +
"                          / 100), 2) + ROUND(CONVERT(DECIMAL(19, 9), CASE WHEN DMN_DORID = 14 THEN ROUND(dbo.DML_DokumentyMagazynoweLinijki.DML_IloscJMZ, 3) \r\n" +
"                         ELSE dbo.DML_DokumentyMagazynoweLinijki.DML_IloscJMZ END / dbo.PTM_PartieTowarowMagazynowych.PTM_Zawartosc * dbo.PTM_PartieTowarowMagazynowych.PTM_CenaNettoJMM), 2), 0)) \r\n" +
"                         AS VDMW_Brutto, COUNT_BIG(*) AS VDWM_Ilosc, SUM(CASE WHEN DML_IloscJMZ > 0 THEN ISNULL(ROUND(CONVERT(DECIMAL(19, 9), \r\n" +
"                         CASE WHEN DMN_DORID = 14 THEN ROUND(dbo.DML_DokumentyMagazynoweLinijki.DML_IloscJMZ, 3) \r\n" +
"                         ELSE dbo.DML_DokumentyMagazynoweLinijki.DML_IloscJMZ END / dbo.PTM_PartieTowarowMagazynowych.PTM_Zawartosc * dbo.PTM_PartieTowarowMagazynowych.PTM_CenaNettoJMM), 2), 0) ELSE 0 END) \r\n" +
"                         AS VDMW_WartoscDodatnia, SUM(CASE WHEN DML_IloscJMZ > 0 THEN ISNULL(ROUND(CONVERT(DECIMAL(19, 9), \r\n" +
"                         CASE WHEN DMN_DORID = 14 THEN ROUND(dbo.DML_DokumentyMagazynoweLinijki.DML_IloscJMZ, 3) \r\n" +
"                         ELSE dbo.DML_DokumentyMagazynoweLinijki.DML_IloscJMZ END / dbo.PTM_PartieTowarowMagazynowych.PTM_Zawartosc * dbo.PTM_PartieTowarowMagazynowych.PTM_CenaNettoJMM * dbo.PTM_PartieTowarowMagazynowych.PTM_VATProcent\r\n" +
"                          / 100), 2) + ROUND(CONVERT(DECIMAL(19, 9), CASE WHEN DMN_DORID = 14 THEN ROUND(dbo.DML_DokumentyMagazynoweLinijki.DML_IloscJMZ, 3) \r\n" +
"                         ELSE dbo.DML_DokumentyMagazynoweLinijki.DML_IloscJMZ END / dbo.PTM_PartieTowarowMagazynowych.PTM_Zawartosc * dbo.PTM_PartieTowarowMagazynowych.PTM_CenaNettoJMM), 2), 0) ELSE 0 END) \r\n" +
"                         AS VDMW_WartoscDodatniaBrutto\r\n" +
"FROM            dbo.DML_DokumentyMagazynoweLinijki INNER JOIN\r\n" +
"                         dbo.PTM_PartieTowarowMagazynowych ON dbo.DML_DokumentyMagazynoweLinijki.DML_PTMID = dbo.PTM_PartieTowarowMagazynowych.PTM_ID AND \r\n" +
"                         dbo.DML_DokumentyMagazynoweLinijki.DML_CzyZmieniloStan = 1 INNER JOIN\r\n" +
"                         dbo.DMN_DokumentyMagazynoweNaglowki ON dbo.DMN_DokumentyMagazynoweNaglowki.DMN_ID = dbo.DML_DokumentyMagazynoweLinijki.DML_DMNID\r\n" +
"GROUP BY dbo.DML_DokumentyMagazynoweLinijki.DML_DMNID\r\n" +
"\r\n" +
"\r\n";


										
											DBIndex Index = new DBIndex();
										
											// SQL Server allows an index on a view only when the
											// view is schema-bound, and the first index must be
											// unique and clustered. VDMW_DMNID can be unique
											// because the view groups by it. An indexed view with
											// GROUP BY must also select COUNT_BIG(*), which is why
											// VDWM_Ilosc is present. Dropping SCHEMABINDING, the
											// grouping or COUNT_BIG would stop this index from
											// being created.
											Index = new DBIndex();
											Index._name = "VDMW_IndexMain";				
													Index._is_unique =true;
													Index._is_clustered = true;
												Index.AddField("VDMW_DMNID",false);
											
											Result.AddIndex(Index);
										
						
				return Result;
		}
	}
}
