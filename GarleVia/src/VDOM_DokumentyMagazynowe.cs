/*
 * Defines a view that lists every warehouse document header with its contractor name and city,
 * operator name, purchase invoice number and dates, and the totals from
 * VDMW_DokumentyMagazynoweWartosc. Each join is a LEFT OUTER JOIN from the header table, so a
 * header with no lines, contractor, operator, invoice or linked header still appears, with nulls
 * in the columns that join supplies. The view is not schema-bound, and no index is attached to it.
 */
using System;

namespace GarleVia
{
	public class VDOM_DokumentyMagazynowe
	{
		public static DBView CreateView()
		{
				// A view in SQL Server can be created only when the objects it selects from exist.
				// VDMW_DokumentyMagazynoweWartosc must therefore be in place before this text
				// runs.
				DBView Result = new DBView();
								Result._Name = "VDOM_DokumentyMagazynowe";
								// The contractor name joins the left-trimmed KDD_Nazwa1 and
								// KDD_Nazwa2 with a space, and under default null handling a null
								// part makes the whole name null. The operator name joins surname
								// and first name with no separator. VDOM_MAGIDDocelowy takes
								// DMN_MAGID from the header linked by DMN_DMNIDZwiazany, or
								// DMN_MAGIDDOPobraniaSurowcow when there is no such header. When
								// DMN_DORID is 8, the surplus columns take the positive-line sums
								// and the shortage columns take the total minus that sum. For
								// example, net -40 with a positive part of 100 gives Niedobory
								// -140. For other DMN_DORID values all four are 0. A header with
								// no VDMW row gets null instead.
								Result._Text = "\r\n" +
"CREATE VIEW [dbo].[VDOM_DokumentyMagazynowe]\r\n" +
"AS\r\n" +
"SELECT        LTRIM(dbo.KDD_KontrahenciDoDokumentow.KDD_Nazwa1) + ' ' + LTRIM(dbo.KDD_KontrahenciDoDokumentow.KDD_Nazwa2) AS VDOM_NazwaKontrahenta, dbo.DMN_DokumentyMagazynoweNaglowki.DMN_ID AS VDOM_ID, \r\n" +
"                         dbo.DMN_DokumentyMagazynoweNaglowki.DMN_DMNIDZwiazany AS VDOM_IDZwiazany, dbo.DMN_DokumentyMagazynoweNaglowki.DMN_FVNID AS VDOM_FVNID, \r\n" +
"                         dbo.DMN_DokumentyMagazynoweNaglowki.DMN_SNNID AS VDOM_SNNID, dbo.DMN_DokumentyMagazynoweNaglowki.DMN_DSNID AS VDOM_DSNID, \r\n" +
"                         dbo.DMN_DokumentyMagazynoweNaglowki.DMN_MAGID AS VDOM_MAGID, dbo.DMN_DokumentyMagazynoweNaglowki.DMN_OPRID AS VDOM_OPRID, \r\n" +
"                         dbo.OPR_Operatorzy.OPR_Nazwisko + dbo.OPR_Operatorzy.OPR_Imie AS VDOM_NazwiskoImieOperatora, dbo.VDMW_DokumentyMagazynoweWartosc.VDMW_Netto AS VDOM_WartoscNetto, \r\n" +
"                         dbo.DMN_DokumentyMagazynoweNaglowki.DMN_DataUtworzenia AS VDOM_DataUtworzenia, dbo.DMN_DokumentyMagazynoweNaglowki.DMN_OpisDokumentu AS VDOM_OpisDokumentu, \r\n" +
"                         dbo.DMN_DokumentyMagazynoweNaglowki.DMN_DataDokumentu AS VDOM_DataDokumentu, dbo.DMN_DokumentyMagazynoweNaglowki.DMN_DataModyfikacji AS VDOM_DataModyfikacji, \r\n" +
"                         dbo.DMN_DokumentyMagazynoweNaglowki.DMN_CzyBrutto AS VDOM_CzyBrutto, dbo.FVN_FakturyVATNaglowki.FVN_PelnyNrDokumentu AS VDOM_NumerFakturyZakupu, \r\n" +
"                         dbo.FVN_FakturyVATNaglowki.FVN_DataDokumentu AS VDOM_DataFakturyZakupu, dbo.FVN_FakturyVATNaglowki.FVN_TerminPlatnosci AS VDOM_TerminPlatnosciFaktury, \r\n" +
"                         dbo.KDD_KontrahenciDoDokumentow.KDD_Miasto AS VDOM_Miasto, dbo.DMN_DokumentyMagazynoweNaglowki.DMN_NumerDokumentuObcego AS VDOM_NumerDokumentuObcego, \r\n" +
"                         dbo.DMN_DokumentyMagazynoweNaglowki.DMN_KONID AS VDOM_KONID, dbo.DMN_DokumentyMagazynoweNaglowki.DMN_PelnyNrDokumentu AS VDOM_PelnyNrDokumentu, \r\n" +
"                         CASE WHEN DMN_Dokumentymagazynowenaglowki_zwiazane.DMN_MAGID IS NOT NULL \r\n" +
"                         THEN DMN_Dokumentymagazynowenaglowki_zwiazane.DMN_MAGID ELSE DMN_DokumentyMagazynowenaglowki.DMN_MAGIDDOPobraniaSurowcow END AS VDOM_MAGIDDocelowy, \r\n" +
"                         dbo.DMN_DokumentyMagazynoweNaglowki.DMN_DORID AS VDOM_DORID, dbo.VDMW_DokumentyMagazynoweWartosc.VDMW_Brutto AS VDOM_WartoscBrutto, \r\n" +
"                         dbo.VDMW_DokumentyMagazynoweWartosc.VDMW_DMNID AS VDOM_DMNID, \r\n" +
"                         CASE WHEN dbo.DMN_DokumentyMagazynoweNaglowki.DMN_DORID = 8 THEN VDMW_WartoscDodatnia ELSE 0 END AS VDOM_Nadwyzki, \r\n" +
"                         CASE WHEN dbo.DMN_DokumentyMagazynoweNaglowki.DMN_DORID = 8 THEN dbo.VDMW_DokumentyMagazynoweWartosc.VDMW_Netto - dbo.VDMW_DokumentyMagazynoweWartosc.VDMW_WartoscDodatnia\r\n" +
"                          ELSE 0 END AS VDOM_Niedobory, dbo.DMN_DokumentyMagazynoweNaglowki.DMN_DMNIDNadrzedny, \r\n" +
"                         CASE WHEN dbo.DMN_DokumentyMagazynoweNaglowki.DMN_DORID = 8 THEN VDMW_WartoscDodatniabRUTTO ELSE 0 END AS VDOM_NadwyzkiBrutto, \r\n" +
"                         CASE WHEN dbo.DMN_DokumentyMagazynoweNaglowki.DMN_DORID = 8 THEN dbo.VDMW_DokumentyMagazynoweWartosc.VDMW_Brutto - dbo.VDMW_DokumentyMagazynoweWartosc.VDMW_WartoscDodatniaBrutto\r\n" +
"                          ELSE 0 END AS VDOM_NiedoboryBrutto\r\n" +
"FROM            dbo.DMN_DokumentyMagazynoweNaglowki LEFT OUTER JOIN\r\n" +
"                         dbo.VDMW_DokumentyMagazynoweWartosc ON dbo.DMN_DokumentyMagazynoweNaglowki.DMN_ID = dbo.VDMW_DokumentyMagazynoweWartosc.VDMW_DMNID LEFT OUTER JOIN\r\n" +
"                         dbo.KDD_KontrahenciDoDokumentow ON dbo.DMN_DokumentyMagazynoweNaglowki.DMN_KDDID = dbo.KDD_KontrahenciDoDokumentow.KDD_ID LEFT OUTER JOIN\r\n" +
"                         dbo.OPR_Operatorzy ON dbo.DMN_DokumentyMagazynoweNaglowki.DMN_OPRID = dbo.OPR_Operatorzy.OPR_ID LEFT OUTER JOIN\r\n" +
"                         dbo.FVN_FakturyVATNaglowki ON dbo.DMN_DokumentyMagazynoweNaglowki.DMN_FVNID = dbo.FVN_FakturyVATNaglowki.FVN_ID LEFT OUTER JOIN\r\n" +
"                         dbo.DMN_DokumentyMagazynoweNaglowki AS DMN_DokumentyMagazynoweNaglowki_Zwiazane ON \r\n" +
"                         dbo.DMN_DokumentyMagazynoweNaglowki.DMN_DMNIDZwiazany = DMN_DokumentyMagazynoweNaglowki_Zwiazane.DMN_ID\r\n";


										
											DBIndex Index = new DBIndex();
										

				return Result;
		}
	}
}
