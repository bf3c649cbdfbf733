
/*
 * Describes the view VDSR_RachunkiDoRezerwacjiHotelowychPodsumowanie as SQL text. For each sales
 * document linked to a reservation, it sums line values into categories according to which
 * reservation table points at each line, and it picks a representative RZL_ID and RZM_ID. The
 * DBView returns with no indexes.
 */
namespace GarleVia
{
  public class VDSR_RachunkiDoRezerwacjiHotelowychPodsumowanie
  {
    public static DBView CreateView()
    {
      DBView view = new DBView();
      view._Name = "VDSR_RachunkiDoRezerwacjiHotelowychPodsumowanie";
      // Only lines with DSR_RZNID set, no DSL_DATASTorna and DSL_DLTID outside 4 to 7 are counted.
      // Each line's value is ROUND(DSL_Ilosc * DSL_CenaSprzedazyBrutto, 2), so quantity 3 at 4.999
      // adds 15.00. Because the linked IDs are in GROUP BY, one DSR_ID can yield several rows.
      // RZL_ID falls back to MINRZL only when no RZM link exists, and MINRZL comes from lines that
      // have DATAANULACJI set. CzyZaplacony is 1 if DopisanyDoRachunkuHotelowego is not 1 and the
      // document is closed, or if it is 1 and a DKB row exists. NOLOCK lets the sums include
      // uncommitted rows.
      view._Text = @"



CREATE VIEW [dbo].[VDSR_RachunkiDoRezerwacjiHotelowychPodsumowanie]

AS

SELECT DSR_RZNID AS RZN_ID,
CASE WHEN RZL_ID IS NOT NULL THEN RZL_ID
	 WHEN RXR_RZLID IS NOT NULL THEN RXR_RZLID
	 WHEN ROT_RZLID IS NOT NULL AND ROT_RZMID IS NULL THEN ROT_RZLID
	 WHEN RZM1.RZM_ID IS NULL AND RZM2.RZM_ID IS NULL AND RXR_RZMID IS NULL
	 AND RGZ_RZMID IS NULL AND RUD_RZMID IS NULL AND ROT_RZMID IS NULL THEN MINRZL   
	 ELSE 0 END AS RZL_ID,
CASE WHEN RZM1.RZM_ID IS NOT NULL THEN RZM1.RZM_ID
	 WHEN RZM2.RZM_ID IS NOT NULL THEN RZM2.RZM_ID
	 WHEN RXR_RZMID IS NOT NULL THEN RXR_RZMID
	 WHEN RGZ_RZMID IS NOT NULL THEN RGZ_RZMID
	 WHEN RUD_RZMID IS NOT NULL THEN RUD_RZMID
	 WHEN ROT_RZMID IS NOT NULL THEN ROT_RZMID
	 ELSE 0 END AS RZM_ID,
	 DSR_ID,
SUM(CASE WHEN DSR_CzyZaliczka = 1 THEN ROUND(DSL_Ilosc * DSL_CenaSprzedazyBrutto , 2) ELSE 0 END) AS ZaliczkiWymagane,
SUM(CASE WHEN DSR_CzyZaliczka = 1 AND DSR_DataZamkniecia IS NOT NULL 
THEN ROUND(DSL_Ilosc * DSL_CenaSprzedazyBrutto , 2) ELSE 0 END) AS ZaliczkiZaplacone,
SUM(CASE WHEN RZL_ID IS NOT NULL THEN ROUND(DSL_Ilosc * DSL_CenaSprzedazyBrutto , 2) ELSE 0 END) AS SPA,
SUM(CASE WHEN RZM1.RZM_ID IS NOT NULL THEN ROUND(DSL_Ilosc * DSL_CenaSprzedazyBrutto , 2) ELSE 0 END) AS Pobyt,
SUM(CASE WHEN RZM2.RZM_ID IS NOT NULL THEN ROUND(DSL_Ilosc * DSL_CenaSprzedazyBrutto , 2) ELSE 0 END) AS OplataKlimatyczna,
SUM(CASE WHEN RUD_ID IS NOT NULL THEN ROUND(DSL_Ilosc * DSL_CenaSprzedazyBrutto , 2) ELSE 0 END) AS UslugiDodatkowe,
SUM(CASE WHEN RGZ_ID IS NOT NULL THEN ROUND(DSL_Ilosc * DSL_CenaSprzedazyBrutto , 2) ELSE 0 END) AS Zywienie,
SUM(CASE WHEN ROT_ID IS NOT NULL THEN ROUND(DSL_Ilosc * DSL_CenaSprzedazyBrutto , 2) ELSE 0 END) AS Telefony,
SUM(CASE WHEN DSR_DopisanyDoRachunkuHotelowego=1 THEN ROUND(DSL_Ilosc * DSL_CenaSprzedazyBrutto , 2) ELSE 0 END) AS DopisaneGastronomia,
SUM(CASE WHEN DSR_DopisanyDoRachunkuHotelowego=2 THEN ROUND(DSL_Ilosc * DSL_CenaSprzedazyBrutto , 2) ELSE 0 END) AS DopisaneRecepcja,
CASE WHEN DSR_DopisanyDoRachunkuHotelowego<>1 AND DSR_DataZamkniecia IS NOT NULL THEN 1
	 WHEN DSR_DopisanyDoRachunkuHotelowego=1 AND DKB_ID IS NOT NULL THEN 1
	 ELSE 0 END AS CzyZaplacony	,
	 DSR_CzasPrzygotowania AS TerminZaplaty
FROM DSR_DokumentySprzedazyRachunki WITH (NOLOCK)
JOIN DSL_DokumentySprzedazyLinijki WITH (NOLOCK) ON DSR_ID=DSL_DSRID AND 
DSR_RZNID IS NOT NULL AND DSL_DATASTorna IS NULL
AND (DSL_DLTID<4 OR DSL_DLTID>7)
LEFT OUTER JOIN RZM_rezerwacjeMeldunki RZM1 WITH (NOLOCK) ON RZM1.RZM_DSLID=DSL_ID
LEFT OUTER JOIN RZM_rezerwacjeMeldunki RZM2 WITH (NOLOCK) ON RZM2.RZM_DSLIDOplatyKlimatycznej=DSL_ID
LEFT OUTER JOIN RUD_RezerwacjeUslugiDodatkowe WITH (NOLOCK) ON RUD_DSLID = DSL_ID 
LEFT OUTER JOIN RGZ_RezerwacjeGoscieZywienie WITH (NOLOCK) ON RGZ_DSLID = DSL_ID
LEFT OUTER JOIN ROT_RozmowyTelefoniczne WITH (NOLOCK) ON ROT_DSLID=DSL_ID
LEFT OUTER JOIN dbo.RZL_RezerwacjeLinijki WITH (NOLOCK) ON RZL_DSLID=DSL_ID
LEFT OUTER JOIN RXR_RzlXRzm WITH (NOLOCK) ON dsl_ID=RXR_DSLID
LEFT OUTER JOIN (SELECT DKB_DSRID, MIN(DKB_ID) AS DKB_ID FROM DKB_DokumentyKasowoBankowe WITH (NOLOCK) GROUP BY DKB_DSRID) DKB ON DKB_DSRID=DSR_ID
LEFT OUTER JOIN (SELECT RZL_RZNID AS RZNID,MIN(RZL_ID) MINRZL 
FROM RZL_rezerwacjeLinijki WITH (NOLOCK) WHERE RZL_DATAANULACJI IS NOT NULL  GROUP BY RZL_RZNID) RZL
ON RZNID=DSR_RZNID
GROUP BY DSR_ID,ROT_RZMID,RUD_RZMID,DSR_DopisanyDoRachunkuHotelowego,DKB_ID,DSR_DataZamkniecia,
RGZ_RZMID,DSR_CzyZaliczka,RXR_RZMID,RZM1.RZM_ID,RZM2.RZM_ID,RZL_ID,
RZM1.RZM_RZLID,RZM2.RZM_RZLID,RXR_RZLID,ROT_RZLID,DSR_RZNID,MINRZL,DSR_CzasPrzygotowania
";
      DBIndex indexDSR_RZNID = new DBIndex();
      // Only the name and SQL text are set on the returned view.
      return view;
    }
  }
}
