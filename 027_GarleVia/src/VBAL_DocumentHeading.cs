using System.Windows.Forms;
using S4Objects;
using S4Objects.DBObjects;
using S4Objects.S4Query;
using S4Objects.S4Query.Terms;
using System.Data.SqlClient;
using S4Objects.SqlConfigurationTools.AdvancedData;
using S4Objects.SqlConfigurationTools.AdvancedData.Model;
using S4Kernel2;


namespace GarleVia
{
	/// <summary>
	/// Builds the definition of the VBAL_DocumentHeading view, which puts stock documents ('W'),
	/// VAT invoices ('F') and sales documents of kind 25 ('Z') into one column layout.
	/// </summary>
	public class VBAL_DocumentHeading
	{
		public static DBView CreateView()
		{
			DBView _view = new DBView();        	
			
			_view._Name = "VBAL_DocumentHeading";
			// docID is the document kind times 10^15 plus the row ID, so IDs from different source
			// tables do not collide while each ID stays below 10^15. For example, kind 4 with ID
			// 17 gives 4000000000000017. The rate is the line net price divided by the currency
			// price, and it falls back to 1 when it is zero or missing. Each invoice row is
			// assigned kind 200-203 from its register type and from whether it corrects another
			// invoice. correctedDocId takes the kind of the invoice being corrected (200 becomes
			// 202, 201 becomes 203), but it comes out as 0 for kinds 202 and 203, because CASE
			// returns NULL for them and ISNULL then replaces the NULL. UNION removes exact
			// duplicate rows, for example rows repeated by the MM join.
			_view._Text = "\r\n\r\n\r\n\r\nCREATE VIEW [dbo].[VBAL_DocumentHeading]\r\nAS\r\nSELECT        LOK_Skrot AS objectCode,\r\n\t\t\t  MAIN.DMN_DORID*1000000000000000+MAIN.DMN_ID AS docID,\r\n\t\t\t  ISNULL(KON_Skrot,0) AS supCode,\r\n\t\t\t  ISNULL(KON_Nazwa1,'')+' '+ISNULL(KON_Nazwa2,'') AS supName,\r\n\t\t\t  DOR_Skrot AS docCode,\r\n\t\t\t  DOR_Nazwa AS docCodeDesc,\r\n\t\t\t  'W' AS docType,\r\n\t\t\t  CASE WHEN DOR_ID IN (1,4,15) THEN 1 ELSE 2 END AS docKind,\r\n\t\t\t  MAIN.DMN_PelnyNrDokumentu AS number,\r\n\t\t\t  MAIn.DMN_DataDokumentu AS dateTime,\r\n\t\t\t  ISNULL(FVN_PelnyNrDokumentu,MAIN.DMN_NumerDokumentuObcego) AS sourceNumber,\r\n\t\t\t  ISNULL(FVN_DataDokumentu,MAIN.DMN_DataDokumentuObcego) AS sourceDate,\r\n\t\t\t  ISNULL(WAL,'PLN') AS currencyCode,\r\n\t\t\t  CASE WHEN ISNULL(k,0)>0 THEN K ELSE 1 END AS currencyRate,\r\n\t\t\t  0 AS correctedDocId,\r\n\t\t\t  M.MAG_Nr AS stockId,\r\n\t\t\t  ISNULL(ISNULL(m3.MAG_Nr, M2.Mag_nr),0) AS targetStockId,\r\n\t\t\t  ISNULL(DOG_Nazwa,'') AS GrupaDokumentow\r\nFROM   dbo.DMN_DokumentyMagazynoweNaglowki MAIN \r\nJOIN dbo.MAG_Magazyny M ON M.MAG_ID = DMN_MAGID\r\nJOIN dbo.LOK_Lokale ON LOK_ID=MAG_LOKID\r\nLEFT OUTER JOIN dbo.FVN_FakturyVATNaglowki ON MAIN.DMN_FVNID=FVN_ID\r\nLEFT OUTER JOIN dbo.KON_Kontrahenci ON KON_ID=DMN_KONID\r\nLEFT OUTER JOIN dbo.DOG_DokumentyGrupy ON DOG_DokumentyGrupy.DOG_ID = MAIN.DMN_DOGID\r\nJOIN dbo.DOR_DokumentyRodzaje ON DOR_ID=DMN_DORID\r\nLEFT OUTER JOIN (SELECT DML_DMNID,MAX(WAL_SymbolBankowy) AS WAL,\r\nMAX(CASE WHEN ISNULL(PTM_CenaWWalucie,0)>0 AND PTM_CenaNettoJMM<>0 \r\nTHEN PTM_CenaNettoJMM/PTM_CenaWWalucie ELSE 0 END) AS K FROM \r\ndbo.DML_DokumentyMagazynoweLinijki \r\nJOIN dbo.PTM_PartieTowarowMagazynowych ON PTM_ID=DML_PTMID\r\nJOIN dbo.WAL_Waluty ON WAL_ID=PTM_WALID\r\nGROUP BY DML_DMNID) P ON P.DML_DMNID=DMN_ID\r\nLEFT OUTER JOIN dbo.MAG_Magazyny M2 ON M2.MAG_ID=MAIN.DMN_MAGIDDoPobraniaSurowcow\r\nLEFT OUTER JOIN dbo.DMN_DokumentyMagazynoweNaglowki MM ON MAIN.DMN_ID=MM.DMN_DMNIDZwiazany\r\nLEFT OUTER JOIN dbo.MAG_Magazyny M3 ON m3.MAG_ID=mm.DMN_MAGID\r\nUNION \r\nSELECT        LOK_Skrot AS objectCode,\r\n\t\t\t  DOR_ID*1000000000000000+FVN_ID AS docID,\r\n\t\t\t  ISNULL(KON_Skrot,0) AS supCode,\r\n\t\t\t  ISNULL(KON_Nazwa1,'')+' '+ISNULL(KON_Nazwa2,'') AS supName,\r\n\t\t\t  DOR_Skrot AS docCode,\r\n\t\t\t  DOR_Nazwa AS docCodeDesc,\r\n\t\t\t  'F' AS docType,\r\n\t\t\t  CASE WHEN DOR_ID IN (201,203) THEN 1 ELSE 2 END AS docKind,\r\n\t\t\t  F.FVN_PelnyNrDokumentu AS number,\r\n\t\t\t  F.FVN_DataDokumentu AS dateTime,\r\n\t\t\t  '' AS sourceNumber,\r\n\t\t\t  '' AS sourceDate,\r\n\t\t\t  'PLN' AS currencyCode,\r\n\t\t\t  1  AS currencyRate,\r\n\t\t\t  ISNULL(CASE WHEN DOR_ID=200 THEN 202 WHEN DOR_ID=201 THEN 203 END*1000000000000000+\r\n\t\t\t  F.FVN_FVNIDKorygowanej,0) AS correctedDocId,\r\n\t\t\t  0 AS stockId,\r\n\t\t\t  0 AS targetStockId,\r\n\t\t\t  ISNULL(DOG_Nazwa,'') AS GrupaDokumentow\r\n\t\r\nFROM   dbo.FVN_FakturyVATNaglowki F\r\nJOIN dbo.KON_Kontrahenci ON KON_id=FVN_KONID\r\nJOIN dbo.SSP_StanowiskaSprzedazy ON SSP_ID = F.FVN_SSPID\r\nJOIN dbo.SSG_StanowiskaSprzedazyGrupy ON SSG_StanowiskaSprzedazyGrupy.SSG_ID = SSP_StanowiskaSprzedazy.SSP_SSGID\r\nJOIN dbo.LOK_Lokale ON LOK_Lokale.LOK_ID = SSG_StanowiskaSprzedazyGrupy.SSG_LOKID \r\nJOIN dbo.FVR_FakturyVATRejestry ON FVR_FakturyVATRejestry.FVR_ID = F.FVN_FVRID\r\nJOIN dbo.DOR_DokumentyRodzaje ON \r\n(DOR_ID=200  AND FVR_FVTID IN (2,3) AND FVN_FVNIDKorygowanej IS NULL) OR\r\n(DOR_ID=201  AND FVR_FVTID NOT IN (2,3) AND FVN_FVNIDKorygowanej IS NULL) OR\r\n(DOR_ID=202  AND FVR_FVTID IN (2,3) AND FVN_FVNIDKorygowanej IS NOT NULL) OR\r\n(DOR_ID=203  AND FVR_FVTID NOT IN (2,3) AND FVN_FVNIDKorygowanej IS NOT NULL) \r\nLEFT OUTER JOIN dbo.DOG_DokumentyGrupy ON DOG_DokumentyGrupy.DOG_ID = F.FVN_DOGID\r\n\r\nUNION \r\nSELECT        LOK_Skrot AS objectCode,\r\n\t\t\t  DOR_ID*1000000000000000+DSN_ID AS docID,\r\n\t\t\t  ISNULL(KON_Skrot,0) AS supCode,\r\n\t\t\t  ISNULL(KON_Nazwa1,'')+' '+ISNULL(KON_Nazwa2,'') AS supName,\r\n\t\t\t  DOR_Skrot AS docCode,\r\n\t\t\t  DOR_Nazwa AS docCodeDesc,\r\n\t\t\t  'Z' AS docType,\r\n\t\t\t  2 docKind,\r\n\t\t\t  DSN_PelnyNrDokumentu AS number,\r\n\t\t\t  DSN_DataDokumentu AS dateTime,\r\n\t\t\t  '' AS sourceNumber,\r\n\t\t\t  '' AS sourceDate,\r\n\t\t\t  'PLN' AS currencyCode,\r\n\t\t\t  1  AS currencyRate,\r\n\t\t\t  0 AS correctedDocId,\r\n\t\t\t  0 AS stockId,\r\n\t\t\t  0 AS targetStockId,\r\n\t\t\t  ISNULL(DOG_Nazwa,'') AS GrupaDokumentow\r\nFROM dbo.DSN_DokumentySprzedazyNaglowki \r\n\tJOIN dbo.KON_Kontrahenci ON KON_Kontrahenci.KON_ID = DSN_DokumentySprzedazyNaglowki.DSN_KONID AND DSN_DORID=25\r\n\tJOIN dbo.DOR_DokumentyRodzaje ON DOR_DokumentyRodzaje.DOR_ID = DSN_DokumentySprzedazyNaglowki.DSN_DORID\r\n\tJOIN dbo.SSP_StanowiskaSprzedazy ON SSP_StanowiskaSprzedazy.SSP_ID = DSN_DokumentySprzedazyNaglowki.DSN_SSPID\r\n\tJOIN dbo.SSG_StanowiskaSprzedazyGrupy ON SSG_StanowiskaSprzedazyGrupy.SSG_ID = SSP_StanowiskaSprzedazy.SSP_SSGID\r\n\tJOIN dbo.LOK_Lokale ON LOK_Lokale.LOK_ID = SSG_StanowiskaSprzedazyGrupy.SSG_LOKID\r\n\tLEFT OUTER JOIN dbo.DOG_DokumentyGrupy ON DOG_DokumentyGrupy.DOG_ID = DSN_DOGID";
			
return _view;
		}
	}
}
