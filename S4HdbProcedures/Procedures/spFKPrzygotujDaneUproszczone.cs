/*
 * Builds the definition of a stored procedure that returns one summary row per VAT invoice rather
 * than one per posting. CreateStoredObject fills a DBStoredObject with the name, a type flag and
 * the CREATE PROCEDURE text, then returns it. The SQL sums invoice lines per document and rate and
 * applies the same document selection as the posting query. It then groups the rate rows back into
 * one row per document, spreading them over seven slots keyed by the first letter of the rate
 * symbol. Rows are ordered by document key.
 */
using TortaDor;

namespace S4HdbProcedures
{
    /// <summary>
    /// One row per VAT invoice of the period with its amounts split by VAT rate A-G (the first letter of the rate's
    /// symbol): table spFKPrzygotujDaneUproszczone of DSExportFKUproszczony (SqlKomendy.PobranieDanychFKUproszczone).
    /// Documents, kinds, lists and @CzyWszystkie as spFKPrzygotujDane.
    /// </summary>
    public class spFKPrzygotujDaneUproszczone
    {
        /// <summary>
        /// Each slot A-G collects the rates whose symbol starts with that letter. When two rates
        /// share a letter, for example 'A' at 23 and 'A1' at 8, their net, VAT and gross are added
        /// together. The slot's symbol is then the larger string, 'A1', and its percent the larger
        /// value, 23, each taken on its own. Rates starting with another letter or blank are left
        /// out of every slot but still count in KwotaDokumentu, the sum of all per-rate rounded
        /// gross. Empty slots show '' and 0.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // Unlike the posting query, there is no scheme join and no zero-amount filter. A
            // document therefore appears once even when all its values are 0 or no scheme fits it.
            // A document without lines still does not appear, because the rows start from the line
            // sums.
            DBStoredObject dbObj = new DBStoredObject();

            // Matches the procedure name in the CREATE PROCEDURE text below.
            dbObj._Name = "spFKPrzygotujDaneUproszczone";

            dbObj._Typ = DBStoredObjectTypes.P;

            // Every non-aggregated SELECT column is repeated in the GROUP BY in exactly the same
            // form, as SQL Server requires. Adding a column means adding its identical expression
            // there as well. Grouping by the header columns yields one row per FVN_ID only while
            // each joined table matches at most one row. If a join matched more, the SUMs would
            // count rate rows twice. VATOkres is year × 100 + month, so month 3 gives a number
            // ending in 03. OpisDokumentu and NumerKontaBankowego fall back to a single space, not
            // ''.
            dbObj._Text = @"CREATE PROCEDURE [dbo].[spFKPrzygotujDaneUproszczone]
    @Magazyny nvarchar(4000),
    @Kasy nvarchar(4000),
    @Dokumenty nvarchar(4000),
    @DataOd datetime,
    @DataDo datetime,
    @CzyWszystkie bit
AS
BEGIN
    SET NOCOUNT ON

    SELECT D.DOR_ID AS DORID,
           D.DOR_Nazwa AS DORNazwa,
           CAST(CASE WHEN D.DOR_ID IN (200, 202) THEN 5 ELSE 2 END AS smallint) AS DOTID,
           CASE WHEN D.DOR_ID IN (200, 202) THEN 'Zakup' ELSE 'Sprzedaż' END AS DOTNazwa,
           CAST(CAST(D.DOR_ID AS bigint) * 1000000000000000 + F.FVN_ID AS bigint) AS UnikalnyIdentyfikator,
           F.FVN_ID AS ID,
           F.FVN_PelnyNrDokumentu AS PelnyNrDokumentu,
           F.FVN_NrDokumentu AS NrDokumentu,
           ISNULL(F.FVN_OpisDokumentu, ' ') AS OpisDokumentu,
           F.FVN_DataDokumentu AS DataDokumentu,
           ISNULL(F.FVN_DataWplywu, F.FVN_DataDokumentu) AS DataWplywu,
           F.FVN_DataSprzedazy AS DataSprzedazy,
           F.FVN_TerminPlatnosci AS TerminPlatnosci,
           L.LOK_ID AS LOKID,
           L.LOK_Nazwa AS LOKNazwa,
           0 AS MAGID,
           '' AS MAGNazwa,
           0 AS MAGNr,
           K.KON_ID AS KONID,
           RTRIM(K.KON_Nazwa1 + ' ' + ISNULL(K.KON_Nazwa2, '')) AS KONNazwa,
           ISNULL(K.KON_Adres1, '') AS KONUlica,
           ISNULL(K.KON_Miasto, '') AS KONMiasto,
           ISNULL(K.KON_KodPocztowy, '') AS KONKodPocztowy,
           ISNULL(K.KON_NIP, '') AS KONNIP,
           ISNULL(K.KON_KOGID, 0) AS KOGID,
           ISNULL(KG.KOG_Nazwa, '') AS KOGNazwa,
           K.KON_CzyRolnikRyczaltowy AS KONCzyRolnik,
           RTRIM(K.KON_Skrot) AS KONSkrot,
           S.SSP_ID AS SSPID,
           S.SSP_Nazwa AS SSPNazwa,
           S.SSP_Nr AS SSPNr,
           ISNULL(P.FPL_Nazwa, '') AS FPLNazwa,
           ISNULL(P.FPL_Nr, 0) AS FPLNr,
           ISNULL(P.FPL_FPTID, 0) AS FPTID,
           ISNULL(PT.FPT_Skrot, '') AS FPTSkrot,
           ISNULL(PT.FPT_Nazwa, '') AS FPTNazwa,
           ISNULL(F.FVN_DOGID, 0) AS DOGID,
           ISNULL(DG.DOG_Nazwa, '') AS DOGNazwa,
           0 AS ZGZID,
           '' AS ZGZNazwa,
           CAST(0 AS smallint) AS ZDIID,
           '' AS ZDINazwa,
           F.FVN_OPRID AS OPRID,
           ISNULL(RTRIM(O.OPR_Imie) + ' ' + RTRIM(O.OPR_Nazwisko), '') AS OPRNazwisko,
           ISNULL(MAX(CASE WHEN LEFT(W.VATSymbol, 1) = 'A' THEN W.VATSymbol END), '') AS VATSymbolA,
           ISNULL(MAX(CASE WHEN LEFT(W.VATSymbol, 1) = 'A' THEN W.VATProcent END), 0) AS VATProcentA,
           SUM(CASE WHEN LEFT(W.VATSymbol, 1) = 'A' THEN W.Netto ELSE 0 END) AS KwotaNettoA,
           SUM(CASE WHEN LEFT(W.VATSymbol, 1) = 'A' THEN W.Brutto - W.Netto ELSE 0 END) AS KwotaVATA,
           SUM(CASE WHEN LEFT(W.VATSymbol, 1) = 'A' THEN W.Brutto ELSE 0 END) AS KwotaBruttoA,
           ISNULL(MAX(CASE WHEN LEFT(W.VATSymbol, 1) = 'B' THEN W.VATSymbol END), '') AS VATSymbolB,
           ISNULL(MAX(CASE WHEN LEFT(W.VATSymbol, 1) = 'B' THEN W.VATProcent END), 0) AS VATProcentB,
           SUM(CASE WHEN LEFT(W.VATSymbol, 1) = 'B' THEN W.Netto ELSE 0 END) AS KwotaNettoB,
           SUM(CASE WHEN LEFT(W.VATSymbol, 1) = 'B' THEN W.Brutto - W.Netto ELSE 0 END) AS KwotaVATB,
           SUM(CASE WHEN LEFT(W.VATSymbol, 1) = 'B' THEN W.Brutto ELSE 0 END) AS KwotaBruttoB,
           ISNULL(MAX(CASE WHEN LEFT(W.VATSymbol, 1) = 'C' THEN W.VATSymbol END), '') AS VATSymbolC,
           ISNULL(MAX(CASE WHEN LEFT(W.VATSymbol, 1) = 'C' THEN W.VATProcent END), 0) AS VATProcentC,
           SUM(CASE WHEN LEFT(W.VATSymbol, 1) = 'C' THEN W.Netto ELSE 0 END) AS KwotaNettoC,
           SUM(CASE WHEN LEFT(W.VATSymbol, 1) = 'C' THEN W.Brutto - W.Netto ELSE 0 END) AS KwotaVATC,
           SUM(CASE WHEN LEFT(W.VATSymbol, 1) = 'C' THEN W.Brutto ELSE 0 END) AS KwotaBruttoC,
           ISNULL(MAX(CASE WHEN LEFT(W.VATSymbol, 1) = 'D' THEN W.VATSymbol END), '') AS VATSymbolD,
           ISNULL(MAX(CASE WHEN LEFT(W.VATSymbol, 1) = 'D' THEN W.VATProcent END), 0) AS VATProcentD,
           SUM(CASE WHEN LEFT(W.VATSymbol, 1) = 'D' THEN W.Netto ELSE 0 END) AS KwotaNettoD,
           SUM(CASE WHEN LEFT(W.VATSymbol, 1) = 'D' THEN W.Brutto - W.Netto ELSE 0 END) AS KwotaVATD,
           SUM(CASE WHEN LEFT(W.VATSymbol, 1) = 'D' THEN W.Brutto ELSE 0 END) AS KwotaBruttoD,
           ISNULL(MAX(CASE WHEN LEFT(W.VATSymbol, 1) = 'E' THEN W.VATSymbol END), '') AS VATSymbolE,
           ISNULL(MAX(CASE WHEN LEFT(W.VATSymbol, 1) = 'E' THEN W.VATProcent END), 0) AS VATProcentE,
           SUM(CASE WHEN LEFT(W.VATSymbol, 1) = 'E' THEN W.Netto ELSE 0 END) AS KwotaNettoE,
           SUM(CASE WHEN LEFT(W.VATSymbol, 1) = 'E' THEN W.Brutto - W.Netto ELSE 0 END) AS KwotaVATE,
           SUM(CASE WHEN LEFT(W.VATSymbol, 1) = 'E' THEN W.Brutto ELSE 0 END) AS KwotaBruttoE,
           ISNULL(MAX(CASE WHEN LEFT(W.VATSymbol, 1) = 'F' THEN W.VATSymbol END), '') AS VATSymbolF,
           ISNULL(MAX(CASE WHEN LEFT(W.VATSymbol, 1) = 'F' THEN W.VATProcent END), 0) AS VATProcentF,
           SUM(CASE WHEN LEFT(W.VATSymbol, 1) = 'F' THEN W.Netto ELSE 0 END) AS KwotaNettoF,
           SUM(CASE WHEN LEFT(W.VATSymbol, 1) = 'F' THEN W.Brutto - W.Netto ELSE 0 END) AS KwotaVATF,
           SUM(CASE WHEN LEFT(W.VATSymbol, 1) = 'F' THEN W.Brutto ELSE 0 END) AS KwotaBruttoF,
           ISNULL(MAX(CASE WHEN LEFT(W.VATSymbol, 1) = 'G' THEN W.VATSymbol END), '') AS VATSymbolG,
           ISNULL(MAX(CASE WHEN LEFT(W.VATSymbol, 1) = 'G' THEN W.VATProcent END), 0) AS VATProcentG,
           SUM(CASE WHEN LEFT(W.VATSymbol, 1) = 'G' THEN W.Netto ELSE 0 END) AS KwotaNettoG,
           SUM(CASE WHEN LEFT(W.VATSymbol, 1) = 'G' THEN W.Brutto - W.Netto ELSE 0 END) AS KwotaVATG,
           SUM(CASE WHEN LEFT(W.VATSymbol, 1) = 'G' THEN W.Brutto ELSE 0 END) AS KwotaBruttoG,
           SUM(W.Brutto) AS KwotaDokumentu,
           CAST(0 AS bit) AS CzyFiskalny,
           CAST(CAST(D.DOR_ID AS bigint) * 1000000000000000 + F.FVN_ID AS bigint) AS UnikalnyIdentyfikatorFaktury,
           F.FVN_PelnyNrDokumentu AS NumerFaktury,
           F.FVN_DataDokumentu AS DataFaktury,
           CAST(CASE WHEN D.DOR_ID IN (200, 202) THEN 5 ELSE 2 END AS int) AS OLDDOTID,
           ISNULL(FK.FVN_PelnyNrDokumentu, '') AS DokumentKorygowany,
           ISNULL(FK.FVN_DataDokumentu, F.FVN_DataDokumentu) AS DataDokumentuKorygowanego,
           CAST(0 AS bigint) AS UnikalnyIndentyfikatorDokumentuZwiazanego,
           YEAR(F.FVN_DataDokumentu) * 100 + MONTH(F.FVN_DataDokumentu) AS VATOkres,
           CAST(0 AS bit) AS VATPoprzednichOkresow,
           0 AS MAGIDZwiazany,
           '' AS MAGNazwaZwiazany,
           0 AS MAGNrZwiazany,
           ISNULL(F.FVN_KontoBankowe, ' ') AS NumerKontaBankowego,
           F.FVN_CzySplitPayment AS CzyMPP,
           ISNULL(F.FVN_KodyJPK, '') AS KodyJPK
    FROM (SELECT FVL_FVNID AS FVNID, FVL_VATSymbol AS VATSymbol, FVL_VATProcent AS VATProcent,
                 CAST(ROUND(SUM(FVL_Ilosc * FVL_CenaNettoJMM), 2) AS decimal(19, 2)) AS Netto, CAST(ROUND(SUM(FVL_Ilosc * FVL_CenaBruttoJMM), 2) AS decimal(19, 2)) AS Brutto
          FROM FVL_FakturyVATLinijki
          GROUP BY FVL_FVNID, FVL_VATSymbol, FVL_VATProcent) W
    JOIN FVN_FakturyVATNaglowki F ON F.FVN_ID = W.FVNID
    JOIN FVR_FakturyVATRejestry R ON R.FVR_ID = F.FVN_FVRID
    JOIN SSP_StanowiskaSprzedazy S ON S.SSP_ID = F.FVN_SSPID
    JOIN SSG_StanowiskaSprzedazyGrupy G ON G.SSG_ID = S.SSP_SSGID
    JOIN LOK_Lokale L ON L.LOK_ID = G.SSG_LOKID
    JOIN KON_Kontrahenci K ON K.KON_ID = F.FVN_KONID
    JOIN DOR_DokumentyRodzaje D ON D.DOR_ID = CASE WHEN R.FVR_FVTID IN (2, 3) THEN CASE WHEN F.FVN_FVNIDKorygowanej IS NULL THEN 200 ELSE 202 END
                                                  ELSE CASE WHEN F.FVN_FVNIDKorygowanej IS NULL THEN 201 ELSE 203 END END
    LEFT JOIN KOG_KontrahenciGrupy KG ON KG.KOG_ID = K.KON_KOGID
    LEFT JOIN FPL_FormyPlatnosci P ON P.FPL_ID = F.FVN_FPLID
    LEFT JOIN FPT_FormyPlatnosciTypy PT ON PT.FPT_ID = P.FPL_FPTID
    LEFT JOIN DOG_DokumentyGrupy DG ON DG.DOG_ID = F.FVN_DOGID
    LEFT JOIN OPR_Operatorzy O ON O.OPR_ID = F.FVN_OPRID
    LEFT JOIN FVN_FakturyVATNaglowki FK ON FK.FVN_ID = F.FVN_FVNIDKorygowanej
    WHERE F.FVN_CzyAnulowana = 0
      AND F.FVN_DataDokumentu >= @DataOd AND F.FVN_DataDokumentu <= @DataDo
      AND (@CzyWszystkie = 1 OR F.FVN_CzyWyslane = 0)
      AND (@Kasy = '' OR '|' + @Kasy LIKE '%|' + CAST(F.FVN_SSPID AS varchar(10)) + '|%')
      AND (@Dokumenty = '' OR '|' + @Dokumenty LIKE '%|' + CAST(D.DOR_ID AS varchar(10)) + '|%')
    GROUP BY D.DOR_ID,
             D.DOR_Nazwa,
             CAST(CASE WHEN D.DOR_ID IN (200, 202) THEN 5 ELSE 2 END AS smallint),
             CASE WHEN D.DOR_ID IN (200, 202) THEN 'Zakup' ELSE 'Sprzedaż' END,
             CAST(D.DOR_ID AS bigint) * 1000000000000000 + F.FVN_ID,
             F.FVN_ID,
             F.FVN_PelnyNrDokumentu,
             F.FVN_NrDokumentu,
             ISNULL(F.FVN_OpisDokumentu, ' '),
             F.FVN_DataDokumentu,
             ISNULL(F.FVN_DataWplywu, F.FVN_DataDokumentu),
             F.FVN_DataSprzedazy,
             F.FVN_TerminPlatnosci,
             L.LOK_ID,
             L.LOK_Nazwa,
             K.KON_ID,
             RTRIM(K.KON_Nazwa1 + ' ' + ISNULL(K.KON_Nazwa2, '')),
             ISNULL(K.KON_Adres1, ''),
             ISNULL(K.KON_Miasto, ''),
             ISNULL(K.KON_KodPocztowy, ''),
             ISNULL(K.KON_NIP, ''),
             ISNULL(K.KON_KOGID, 0),
             ISNULL(KG.KOG_Nazwa, ''),
             K.KON_CzyRolnikRyczaltowy,
             RTRIM(K.KON_Skrot),
             S.SSP_ID,
             S.SSP_Nazwa,
             S.SSP_Nr,
             ISNULL(P.FPL_Nazwa, ''),
             ISNULL(P.FPL_Nr, 0),
             ISNULL(P.FPL_FPTID, 0),
             ISNULL(PT.FPT_Skrot, ''),
             ISNULL(PT.FPT_Nazwa, ''),
             ISNULL(F.FVN_DOGID, 0),
             ISNULL(DG.DOG_Nazwa, ''),
             F.FVN_OPRID,
             ISNULL(RTRIM(O.OPR_Imie) + ' ' + RTRIM(O.OPR_Nazwisko), ''),
             CAST(CASE WHEN D.DOR_ID IN (200, 202) THEN 5 ELSE 2 END AS int),
             ISNULL(FK.FVN_PelnyNrDokumentu, ''),
             ISNULL(FK.FVN_DataDokumentu, F.FVN_DataDokumentu),
             YEAR(F.FVN_DataDokumentu) * 100 + MONTH(F.FVN_DataDokumentu),
             ISNULL(F.FVN_KontoBankowe, ' '),
             F.FVN_CzySplitPayment,
             ISNULL(F.FVN_KodyJPK, '')
    ORDER BY UnikalnyIdentyfikator
END
";

            // The key UnikalnyIdentyfikator puts all documents of kind 200 first, then 201, 202
            // and 203, each ordered by FVN_ID. UnikalnyIdentyfikatorFaktury, NumerFaktury and
            // DataFaktury repeat the document's own key, number and date. OLDDOTID is DOTID cast
            // to int. DokumentKorygowany is '' for a document that corrects nothing, and its date
            // then falls back to the document's own. CzyFiskalny, VATPoprzednichOkresow,
            // UnikalnyIndentyfikatorDokumentuZwiazanego and the warehouse columns are constants.
            // KONSkrot is right-trimmed, and CzyMPP passes FVN_CzySplitPayment through unchanged.
            return (dbObj);
        }
    }
}
