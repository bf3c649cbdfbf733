/*
 * Builds the definition of a stored procedure that returns four result sets in one call, so a
 * caller reads them in the order they are selected. CreateStoredObject only fills and returns a
 * DBStoredObject. The SQL repeats the document selection of spFKPrzygotujDane three times: for the
 * contractor list, the postings and the VAT register. Each copy applies the same period,
 * sent-flag, station and kind filters. A change to the selection must therefore be made in all
 * three copies, or the sets will no longer describe the same documents.
 */
using TortaDor;

namespace S4HdbProcedures
{
    /// <summary>
    /// Data of the Symfonia export (SqlKomendy.PobranieDanychFKSymfonia, ExportFKSymfonia3/50C/Start20) in four tables:
    /// 0 the contractors of the documents, 1 the warehouses chosen, 2 the postings as spFKPrzygotujDane gives them with
    /// Symfonia's extra columns, 3 the VAT register of each document (one row per rate). Documents, kinds, lists and
    /// @CzyWszystkie as spFKPrzygotujDane.
    /// </summary>
    public class spFKPrzygotujDaneSymfonia
    {
        /// <summary>
        /// Table 0 picks its documents through a subquery that looks at neither invoice lines nor
        /// schemes. A contractor therefore appears even when its documents have no lines, only zero
        /// values or no matching scheme, and so produce no rows in table 2. The subquery's LEFT
        /// JOINs only repeat the document id, and DISTINCT folds every repeat into one row per
        /// contractor. The name is Nazwa1, a space and Nazwa2, right-trimmed, so a contractor
        /// without Nazwa2 gets no trailing space. Rows are sorted by KON_ID.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // Table 1 ignores the documents entirely. When @Magazyny is '' it lists every
            // warehouse; otherwise it lists those whose MAG_ID appears as '|ID|' once a leading
            // '|' is added. For example, '4|9|' yields warehouses 4 and 9. Like the other lists,
            // the last id needs its closing '|' to match.
            DBStoredObject dbObj = new DBStoredObject();

            // Matches the procedure name in the CREATE PROCEDURE text below.
            dbObj._Name = "spFKPrzygotujDaneSymfonia";

            dbObj._Typ = DBStoredObjectTypes.P;

            // Table 2 repeats the posting query and adds columns. KwotaDokumentu rounds each line
            // before summing, while the gross posting rounds each rate's sum. Two lines at gross
            // 0.005 and the same rate therefore give 0.02 here but 0.01 as the posting.
            // KwotaDokumentu also counts lines whose values were filtered out as zero. GTU repeats
            // KodyJPK. DataKor is the corrected invoice's date, or the document's own date when it
            // corrects nothing.
            dbObj._Text = @"CREATE PROCEDURE [dbo].[spFKPrzygotujDaneSymfonia]
    @Magazyny nvarchar(4000),
    @Kasy nvarchar(4000),
    @Dokumenty nvarchar(4000),
    @DataOd datetime,
    @DataDo datetime,
    @CzyWszystkie bit
AS
BEGIN
    SET NOCOUNT ON

    -- 0: kontrahenci dokumentów
    SELECT DISTINCT K.KON_ID, RTRIM(K.KON_Nazwa1 + ' ' + ISNULL(K.KON_Nazwa2, '')) AS KON_Nazwa, ISNULL(K.KON_Miasto, '') AS KON_Miasto,
           ISNULL(K.KON_Adres1, '') AS KON_Ulica, ISNULL(K.KON_KodPocztowy, '') AS KON_KodPocztowy, ISNULL(K.KON_NIP, '') AS KON_NIP
    FROM FVN_FakturyVATNaglowki F0
    JOIN (SELECT F.FVN_ID
    FROM FVN_FakturyVATNaglowki F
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
) X ON X.FVN_ID = F0.FVN_ID
    JOIN KON_Kontrahenci K ON K.KON_ID = F0.FVN_KONID
    ORDER BY K.KON_ID

    -- 1: magazyny
    SELECT MAG_ID, MAG_Nazwa FROM MAG_Magazyny
    WHERE @Magazyny = '' OR '|' + @Magazyny LIKE '%|' + CAST(MAG_ID AS varchar(10)) + '|%'
    ORDER BY MAG_ID

    -- 2: dekretacja dokumentów
    SELECT D.DOR_ID AS DORID, D.DOR_Nazwa AS DORNazwa, CAST(CASE WHEN D.DOR_ID IN (200, 202) THEN 5 ELSE 2 END AS smallint) AS DOTID,
           CASE WHEN D.DOR_ID IN (200, 202) THEN 'Zakup' ELSE 'Sprzedaż' END AS DOTNazwa,
           CAST(CAST(D.DOR_ID AS bigint) * 1000000000000000 + F.FVN_ID AS bigint) AS UnikalnyIdentyfikator, F.FVN_ID AS ID, F.FVN_PelnyNrDokumentu AS PelnyNrDokumentu,
           F.FVN_DataDokumentu AS DataDokumentu, ISNULL(F.FVN_DataWplywu, F.FVN_DataDokumentu) AS DataWplywu, F.FVN_DataSprzedazy AS DataSprzedazy,
           L.LOK_ID AS LOKID, L.LOK_Nazwa AS LOKNazwa, 0 AS MAGID, '' AS MAGNazwa, 0 AS MAGNr,
           K.KON_ID AS KONID, RTRIM(K.KON_Nazwa1 + ' ' + ISNULL(K.KON_Nazwa2, '')) AS KONNazwa, ISNULL(K.KON_Adres1, '') AS KONUlica,
           ISNULL(K.KON_Miasto, '') AS KONMiasto, ISNULL(K.KON_KodPocztowy, '') AS KONKodPocztowy, ISNULL(K.KON_NIP, '') AS KONNIP,
           K.KON_CzyRolnikRyczaltowy AS KONCzyRolnik, ISNULL(K.KON_KontoBankowe, '') AS KONKonto, ISNULL(K.KON_KOGID, 0) AS KOGID, ISNULL(KG.KOG_Nazwa, '') AS KOGNazwa,
           S.SSP_ID AS SSPID, S.SSP_Nazwa AS SSPNazwa, S.SSP_Nr AS SSPNr,
           ISNULL(V.VAT_ID, 0) AS VATID, W.VATSymbol, W.VATProcent,
           ISNULL(CAST(F.FVN_FPLID AS int), 0) AS FPLID, ISNULL(P.FPL_Nazwa, '') AS FPLNazwa, ISNULL(P.FPL_Nr, 0) AS FPLNr,
           ISNULL(P.FPL_FPTID, 0) AS FPTID, ISNULL(PT.FPT_Skrot, '') AS FPTSkrot, ISNULL(PT.FPT_Nazwa, '') AS FPTNazwa,
           ISNULL(F.FVN_DOGID, 0) AS DOGID, ISNULL(DG.DOG_Nazwa, '') AS DOGNazwa, 0 AS ZGZID, '' AS ZGZNazwa, CAST(0 AS smallint) AS ZDIID, '' AS ZDINazwa,
           F.FVN_OPRID AS OPRID, ISNULL(RTRIM(O.OPR_Imie) + ' ' + RTRIM(O.OPR_Nazwisko), '') AS OPRNazwisko,
           W.TWKID, W.Kwota, CAST(0 AS smallint) AS WALID, F.FVN_Waluta AS WALSkrot, F.FVN_Waluta AS WALNazwa, F.FVN_KursWaluty AS WALKurs,
           CASE WHEN F.FVN_KursWaluty <> 0 THEN ROUND(W.Kwota / F.FVN_KursWaluty, 2) ELSE W.Kwota END AS KwotaWWalucie, CAST(0 AS tinyint) AS NrDF,
           F.FVN_TerminPlatnosci AS TerminPlatnosci, D.DOR_Skrot AS KodDokumentu, R.FVR_Skrot AS RejestrDocelowy, '' AS KategoriaGlowna, '' AS KategoriaSzczegolowa,
           ISNULL(F.FVN_OpisDokumentu, '') AS Opis, SC.SCK_KontoKsiegowe AS Konto, SC.SCK_CzyStronaWinien AS CzyPoStronieWN,
           CAST(CASE WHEN W.TWKID = 1 THEN 1 ELSE 0 END AS bit) AS CzyRozrachunek, CAST(0 AS bit) AS CzyKsiegowanieRownolegle,
           ISNULL(FK.FVN_PelnyNrDokumentu, '') AS OpisDokumentuKorygowanego, ISNULL(V.VAT_CzyZwolniona, 0) AS CzyZwolniona,
           ISNULL(V.VAT_CzyNiePodlega, 0) AS CzyNiePodlega, 0 AS MAGNrZwiazany, F.FVN_PelnyNrDokumentu AS NumerFaktury, '' AS NumerDokumentuObcego,
           ISNULL(F.FVN_KodyJPK, '') AS KodyJPK, ISNULL(F.FVN_KodyJPK, '') AS GTU,
           (SELECT SUM(ROUND(FVL_Ilosc * FVL_CenaBruttoJMM, 2)) FROM FVL_FakturyVATLinijki WHERE FVL_FVNID = F.FVN_ID) AS KwotaDokumentu,
           '' AS KontoKasy, ISNULL(FK.FVN_DataDokumentu, F.FVN_DataDokumentu) AS DataKor, ISNULL(F.FVN_OpisDokumentu, '') AS OpisSymfonia,
           D.DOR_Nazwa + ' ' + W.VATSymbol AS OpisZDekretacji, CAST(F.FVN_ID AS int) AS IDRozrachunku, CAST(W.TWKID AS int) AS Pozycja, 0 AS TypRozb
    FROM (SELECT FVNID, CAST(2 AS tinyint) AS TWKID, VATSymbol, VATProcent, Netto AS Kwota FROM (SELECT FVL_FVNID AS FVNID, FVL_VATSymbol AS VATSymbol, FVL_VATProcent AS VATProcent,
                 CAST(ROUND(SUM(FVL_Ilosc * FVL_CenaNettoJMM), 2) AS decimal(19, 2)) AS Netto, CAST(ROUND(SUM(FVL_Ilosc * FVL_CenaBruttoJMM), 2) AS decimal(19, 2)) AS Brutto
          FROM FVL_FakturyVATLinijki
          GROUP BY FVL_FVNID, FVL_VATSymbol, FVL_VATProcent) N
          UNION ALL
          SELECT FVNID, CAST(3 AS tinyint), VATSymbol, VATProcent, Brutto - Netto FROM (SELECT FVL_FVNID AS FVNID, FVL_VATSymbol AS VATSymbol, FVL_VATProcent AS VATProcent,
                 CAST(ROUND(SUM(FVL_Ilosc * FVL_CenaNettoJMM), 2) AS decimal(19, 2)) AS Netto, CAST(ROUND(SUM(FVL_Ilosc * FVL_CenaBruttoJMM), 2) AS decimal(19, 2)) AS Brutto
          FROM FVL_FakturyVATLinijki
          GROUP BY FVL_FVNID, FVL_VATSymbol, FVL_VATProcent) N
          UNION ALL
          SELECT FVNID, CAST(1 AS tinyint), '', 0, SUM(Brutto) FROM (SELECT FVL_FVNID AS FVNID, FVL_VATSymbol AS VATSymbol, FVL_VATProcent AS VATProcent,
                 CAST(ROUND(SUM(FVL_Ilosc * FVL_CenaNettoJMM), 2) AS decimal(19, 2)) AS Netto, CAST(ROUND(SUM(FVL_Ilosc * FVL_CenaBruttoJMM), 2) AS decimal(19, 2)) AS Brutto
          FROM FVL_FakturyVATLinijki
          GROUP BY FVL_FVNID, FVL_VATSymbol, FVL_VATProcent) N GROUP BY FVNID) W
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
    LEFT JOIN VAT_VAT V ON V.VAT_ID = (SELECT MIN(V2.VAT_ID) FROM VAT_VAT V2 WHERE RTRIM(V2.VAT_Symbol) = RTRIM(W.VATSymbol) AND V2.VAT_Procent = W.VATProcent)
    JOIN SCK_SchematyDekretacjiKontaKsiegowe SC ON SC.SCK_DORID = D.DOR_ID AND SC.SCK_TWKID = W.TWKID
                                               AND (SC.SCK_VATID IS NULL OR SC.SCK_VATID = V.VAT_ID)
                                               AND (SC.SCK_LOKID IS NULL OR SC.SCK_LOKID = L.LOK_ID)
                                               AND (SC.SCK_SSPID IS NULL OR SC.SCK_SSPID = S.SSP_ID)
                                               AND (SC.SCK_FPLID IS NULL OR SC.SCK_FPLID = F.FVN_FPLID)
    WHERE F.FVN_CzyAnulowana = 0
      AND F.FVN_DataDokumentu >= @DataOd AND F.FVN_DataDokumentu <= @DataDo
      AND (@CzyWszystkie = 1 OR F.FVN_CzyWyslane = 0)
      AND (@Kasy = '' OR '|' + @Kasy LIKE '%|' + CAST(F.FVN_SSPID AS varchar(10)) + '|%')
      AND (@Dokumenty = '' OR '|' + @Dokumenty LIKE '%|' + CAST(D.DOR_ID AS varchar(10)) + '|%')
      AND W.Kwota <> 0
    ORDER BY UnikalnyIdentyfikator, W.TWKID, W.VATSymbol, SC.SCK_ID

    -- 3: rejestry VAT (stawki dokumentów)
    SELECT CAST(CAST(D.DOR_ID AS bigint) * 1000000000000000 + F.FVN_ID AS bigint) AS UnikalnyIdentyfikator, W.VATSymbol AS OPISVAT, R.FVR_Skrot AS Rejestr,
           CAST(CASE WHEN D.DOR_ID IN (200, 202) THEN 1 ELSE 0 END AS tinyint) AS CzyZakupu, ISNULL(F.FVN_DataWplywu, F.FVN_DataDokumentu) AS DataRej,
           DATEADD(day, 1 - DAY(F.FVN_DataDokumentu), F.FVN_DataDokumentu) AS Okres, W.Brutto, W.Netto, W.Brutto - W.Netto AS VAT,
           ISNULL(V.VAT_CzyZwolniona, 0) AS czyZwolniona, W.VATProcent AS ProcentVAT, '' AS konto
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
    LEFT JOIN VAT_VAT V ON V.VAT_ID = (SELECT MIN(V2.VAT_ID) FROM VAT_VAT V2 WHERE RTRIM(V2.VAT_Symbol) = RTRIM(W.VATSymbol) AND V2.VAT_Procent = W.VATProcent)
    WHERE F.FVN_CzyAnulowana = 0
      AND F.FVN_DataDokumentu >= @DataOd AND F.FVN_DataDokumentu <= @DataDo
      AND (@CzyWszystkie = 1 OR F.FVN_CzyWyslane = 0)
      AND (@Kasy = '' OR '|' + @Kasy LIKE '%|' + CAST(F.FVN_SSPID AS varchar(10)) + '|%')
      AND (@Dokumenty = '' OR '|' + @Dokumenty LIKE '%|' + CAST(D.DOR_ID AS varchar(10)) + '|%')
      AND W.Netto <> 0
    ORDER BY UnikalnyIdentyfikator, W.VATSymbol
END
";

            // OpisZDekretacji is the kind name, a space and the rate symbol, so gross rows end in
            // a space. Pozycja is the TWKID, and IDRozrachunku is FVN_ID cast to int, which raises
            // an overflow error above int range. Table 3 gives one row per document and rate
            // without the scheme join. Okres moves the document date to the first of its month:
            // day 17 gets DATEADD(day, -16, …) and keeps its time of day. Rows with net 0 are
            // dropped even when gross is not. CzyZakupu is 1 for kinds 200 and 202, matching DOTID
            // 5 in table 2.
            return (dbObj);
        }
    }
}
