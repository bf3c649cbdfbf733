/*
 * Returns the data of JPK files from one procedure as six result sets, always in the same order,
 * any of which may be empty. Which sets carry rows depends on the switches: the warehouse sets
 * need @CzyMagazyn = 1, the VAT register needs @CzyMagazyn = 0 and the invoice sets need
 * @CzyFakturyZakupu = 1. A reader must therefore take the sets by position. CreateStoredObject
 * only packages the CREATE text with its name and type. All sets apply the same premises filter on
 * @Lokale, and the two invoice sets share the #Linie temp table.
 */
using TortaDor;

namespace S4HdbProcedures
{
    /// <summary>
    /// Data of a JPK file (SqlKomendy.DaneDlaJPK, FrmJednolityPlikKontrolny) in six tables: 0 the warehouses of the premises
    /// chosen, 1-2 their warehouse documents of the period and lines (JPK_MAG: PZ kind 1, WZ kinds 2, 10, 25, RW kinds 5, 7,
    /// MM kinds 3, 13; net values of the lines that changed the stock), 3 the VAT register (one row per invoice of the period,
    /// dates of issue or, with @CzyWgDatSprzedazy, of sale; amounts in the JPK_V7 record columns K10-K50: sales exempt K10,
    /// not taxed K11 (of it to a buyer with an EU VAT number K12), 0% K13, to an EU VAT number K21, abroad K22, 5% K15/K16,
    /// 8% K17/K18, 23% K19/K20, purchases K42/K43; no table tells the others), 4-5 the invoices issued in the period and their
    /// lines (JPK_FA, which the window asks for with @CzyFakturyZakupu; by date of issue whatever @CzyWgDatSprzedazy says; sales
    /// and purchases, amounts in the invoice's currency).
    /// </summary>
    public class spJPK_DaneDoPliku
    {
        public static DBStoredObject CreateStoredObject()
        {
            // In the warehouse part, #Magazynowe keeps one row per stock-changing line. Quantity
            // is ABS(DML_IloscJMZ) / PTM_Zawartosc, so issues show as positive, and value is that
            // quantity times the batch net price, rounded to 2 places. For example, -24 with
            // PTM_Zawartosc 12 and price 5.00 gives Ilosc 2.000 and Wartosc 10.00. The header set
            // sums these values per document, so a document with no stock-changing lines is in
            // neither set. Headers sort by warehouse, date and id, but lines sort by warehouse,
            // document id and line id. Because the orders differ, the two sets line up only
            // through MAG_Nr, Rodzaj and Numer.
            DBStoredObject dbObj = new DBStoredObject();

            // Must match the CREATE PROCEDURE name below. In the warehouse header set, Magazyn2 is
            // the warehouse of the linked document, found through DMN_DMNIDZwiazany in either
            // direction, else the raw-material warehouse, else empty. Faktura is the linked
            // invoice's number, else the outside document number, else empty.
            dbObj._Name = "spJPK_DaneDoPliku";

            // In the register set, a 0% sale that is neither exempt nor outside the tax goes to
            // K21 when the customer has an EU VAT number. Otherwise it goes to K13 when the
            // customer's country is the default one or the customer has no country, and to K22
            // when the country is another one. The register only has rows when @CzyMagazyn = 0,
            // and its period is taken from the sale date or the issue date according to
            // @CzyWgDatSprzedazy. Cancelled invoices are left out of both the register and the
            // invoice sets.
            dbObj._Typ = DBStoredObjectTypes.P;

            // In the register, the inner query W sums each invoice's lines per VAT symbol and
            // rate, rounds net and gross to 2 places, and takes tax as gross minus net. Each group
            // joins the VAT_VAT row with the same trimmed symbol and rate, using the lowest id
            // when there are several; with no match, both flags count as 0. So 23% lines of 100.00
            // net and 123.00 gross, plus 8% lines of 50.00 net and 54.00 gross, give K19 100.00,
            // K20 23.00, K17 50.00 and K18 4.00. Register types 2 and 3 count as purchases: they
            // fill only K42/K43 and sort after sales.
            dbObj._Text = @"CREATE PROCEDURE [dbo].[spJPK_DaneDoPliku]
    @DataOd datetime,
    @DataDo datetime,
    @Lokale nvarchar(4000),
    @CzyMagazyn bit,
    @CzyFakturySprzedazy bit,
    @CzyFakturyZakupu bit,
    @CzyFizyczni bit,
    @CzyWgDatSprzedazy bit,
    @CzyUproszczone bit,
    @OPRID int
AS
BEGIN
    SET NOCOUNT ON

    -- 0: magazyny lokali
    SELECT M.MAG_ID, M.MAG_Nr, M.MAG_Nazwa FROM MAG_Magazyny M
    WHERE @CzyMagazyn = 1 AND (@Lokale = '' OR '|' + @Lokale LIKE '%|' + CAST(M.MAG_LOKID AS varchar(10)) + '|%')
    ORDER BY M.MAG_Nr

    -- 1: nagłówki i 2: linijki dokumentów magazynowych (plik JPK_MAG), wartości netto linijek, które zmieniły stan
    SELECT N.DMN_ID, L.DML_ID, M.MAG_Nr, CASE WHEN N.DMN_DORID = 1 THEN 'PZ' WHEN N.DMN_DORID IN (2, 10, 25) THEN 'WZ' WHEN N.DMN_DORID IN (5, 7) THEN 'RW' ELSE 'MM' END AS Rodzaj,
           N.DMN_PelnyNrDokumentu AS Numer, A.ART_Nr, A.ART_Nazwa, CAST(ABS(L.DML_IloscJMZ) / P.PTM_Zawartosc AS decimal(19, 3)) AS Ilosc, P.PTM_JMM AS JM,
           P.PTM_CenaNettoJMM AS Cena, CAST(ROUND(ABS(L.DML_IloscJMZ) / P.PTM_Zawartosc * P.PTM_CenaNettoJMM, 2) AS decimal(19, 2)) AS Wartosc
    INTO #Magazynowe
    FROM DMN_DokumentyMagazynoweNaglowki N
    JOIN MAG_Magazyny M ON M.MAG_ID = N.DMN_MAGID
    JOIN DML_DokumentyMagazynoweLinijki L ON L.DML_DMNID = N.DMN_ID AND L.DML_CzyZmieniloStan = 1
    JOIN PTM_PartieTowarowMagazynowych P ON P.PTM_ID = L.DML_PTMID
    JOIN ART_Artykuly A ON A.ART_ID = P.PTM_ARTID
    WHERE @CzyMagazyn = 1 AND N.DMN_DORID IN (1, 2, 3, 5, 7, 10, 13, 25) AND N.DMN_DataDokumentu >= @DataOd AND N.DMN_DataDokumentu <= @DataDo
      AND (@Lokale = '' OR '|' + @Lokale LIKE '%|' + CAST(M.MAG_LOKID AS varchar(10)) + '|%')

    SELECT D.MAG_Nr, D.Rodzaj, D.Numer, N.DMN_DataDokumentu AS Data, ISNULL(N.DMN_DataWplyniecia, N.DMN_DataDokumentu) AS DataOtrzymania,
           ISNULL(RTRIM(K.KDD_Nazwa1 + ' ' + ISNULL(K.KDD_Nazwa2, '')), '') AS Kontrahent, ISNULL(F.FVN_PelnyNrDokumentu, ISNULL(N.DMN_NumerDokumentuObcego, '')) AS Faktura,
           ISNULL(F.FVN_DataDokumentu, N.DMN_DataDokumentuObcego) AS DataFaktury, M.MAG_Nazwa AS Magazyn, ISNULL(ISNULL(MZ.MAG_Nazwa, MS.MAG_Nazwa), '') AS Magazyn2, D.Wartosc
    FROM (SELECT DMN_ID, MAG_Nr, Rodzaj, Numer, CAST(SUM(Wartosc) AS decimal(19, 2)) AS Wartosc FROM #Magazynowe GROUP BY DMN_ID, MAG_Nr, Rodzaj, Numer) D
    JOIN DMN_DokumentyMagazynoweNaglowki N ON N.DMN_ID = D.DMN_ID
    JOIN MAG_Magazyny M ON M.MAG_ID = N.DMN_MAGID
    LEFT JOIN KDD_KontrahenciDoDokumentow K ON K.KDD_ID = N.DMN_KDDID
    LEFT JOIN FVN_FakturyVATNaglowki F ON F.FVN_ID = N.DMN_FVNID
    LEFT JOIN DMN_DokumentyMagazynoweNaglowki Z ON Z.DMN_ID = N.DMN_DMNIDZwiazany OR Z.DMN_DMNIDZwiazany = N.DMN_ID
    LEFT JOIN MAG_Magazyny MZ ON MZ.MAG_ID = Z.DMN_MAGID
    LEFT JOIN MAG_Magazyny MS ON MS.MAG_ID = N.DMN_MAGIDDoPobraniaSurowcow
    ORDER BY D.MAG_Nr, N.DMN_DataDokumentu, D.DMN_ID

    SELECT MAG_Nr, Rodzaj, Numer, ART_Nr, ART_Nazwa, Ilosc, JM, Cena, Wartosc FROM #Magazynowe ORDER BY MAG_Nr, DMN_ID, DML_ID

    -- 3: rejestr VAT: wiersz na fakturę, kwoty w kolumnach ewidencji JPK_V7
    SELECT CAST(CASE WHEN R.FVR_FVTID IN (2, 3) THEN 0 ELSE 1 END AS bit) AS CzySprzedaz, F.FVN_ID, F.FVN_PelnyNrDokumentu AS Numer,
           F.FVN_DataDokumentu AS DataWystawienia, F.FVN_DataSprzedazy AS DataSprzedazy, ISNULL(F.FVN_DataWplywu, F.FVN_DataDokumentu) AS DataWplywu,
           ISNULL(F.FVN_DataWplywu, F.FVN_DataDokumentu) AS DataOtrzymania, ISNULL(K.KON_NIP, '') AS NIP,
           RTRIM(K.KON_Nazwa1 + ' ' + ISNULL(K.KON_Nazwa2, '')) AS NazwaKontrahenta,
           RTRIM(ISNULL(K.KON_Adres1, '') + ' ' + ISNULL(K.KON_KodPocztowy, '') + ' ' + ISNULL(K.KON_Miasto, '')) AS AdresKontrahenta,
           'PL' AS KodKrajuNadaniaTIN, ISNULL(F.FVN_KodyJPK, '') AS KodyJPK,
           CAST(SUM(CASE WHEN R.FVR_FVTID NOT IN (2, 3) AND ISNULL(V.VAT_CzyZwolniona, 0) = 1 THEN W.Netto ELSE 0 END) AS decimal(19, 2)) AS K10,
           CAST(SUM(CASE WHEN R.FVR_FVTID NOT IN (2, 3) AND ISNULL(V.VAT_CzyZwolniona, 0) = 0 AND ISNULL(V.VAT_CzyNiePodlega, 0) = 1 THEN W.Netto ELSE 0 END) AS decimal(19, 2)) AS K11,
           CAST(SUM(CASE WHEN R.FVR_FVTID NOT IN (2, 3) AND ISNULL(V.VAT_CzyZwolniona, 0) = 0 AND ISNULL(V.VAT_CzyNiePodlega, 0) = 1
                         AND ISNULL(K.KON_EUNIP, '') <> '' THEN W.Netto ELSE 0 END) AS decimal(19, 2)) AS K12,
           CAST(SUM(CASE WHEN R.FVR_FVTID NOT IN (2, 3) AND ISNULL(V.VAT_CzyZwolniona, 0) = 0 AND ISNULL(V.VAT_CzyNiePodlega, 0) = 0 AND W.VATProcent = 0 AND ISNULL(K.KON_EUNIP, '') = ''
                         AND ISNULL(P.PAN_CzyDomyslne, 1) = 1 THEN W.Netto ELSE 0 END) AS decimal(19, 2)) AS K13,
           CAST(0 AS decimal(19, 2)) AS K14,
           CAST(SUM(CASE WHEN R.FVR_FVTID NOT IN (2, 3) AND ISNULL(V.VAT_CzyZwolniona, 0) = 0 AND W.VATProcent = 5 THEN W.Netto ELSE 0 END) AS decimal(19, 2)) AS K15,
           CAST(SUM(CASE WHEN R.FVR_FVTID NOT IN (2, 3) AND ISNULL(V.VAT_CzyZwolniona, 0) = 0 AND W.VATProcent = 5 THEN W.Brutto - W.Netto ELSE 0 END) AS decimal(19, 2)) AS K16,
           CAST(SUM(CASE WHEN R.FVR_FVTID NOT IN (2, 3) AND ISNULL(V.VAT_CzyZwolniona, 0) = 0 AND W.VATProcent = 8 THEN W.Netto ELSE 0 END) AS decimal(19, 2)) AS K17,
           CAST(SUM(CASE WHEN R.FVR_FVTID NOT IN (2, 3) AND ISNULL(V.VAT_CzyZwolniona, 0) = 0 AND W.VATProcent = 8 THEN W.Brutto - W.Netto ELSE 0 END) AS decimal(19, 2)) AS K18,
           CAST(SUM(CASE WHEN R.FVR_FVTID NOT IN (2, 3) AND ISNULL(V.VAT_CzyZwolniona, 0) = 0 AND W.VATProcent = 23 THEN W.Netto ELSE 0 END) AS decimal(19, 2)) AS K19,
           CAST(SUM(CASE WHEN R.FVR_FVTID NOT IN (2, 3) AND ISNULL(V.VAT_CzyZwolniona, 0) = 0 AND W.VATProcent = 23 THEN W.Brutto - W.Netto ELSE 0 END) AS decimal(19, 2)) AS K20,
           CAST(SUM(CASE WHEN R.FVR_FVTID NOT IN (2, 3) AND ISNULL(V.VAT_CzyZwolniona, 0) = 0 AND ISNULL(V.VAT_CzyNiePodlega, 0) = 0 AND W.VATProcent = 0
                         AND ISNULL(K.KON_EUNIP, '') <> '' THEN W.Netto ELSE 0 END) AS decimal(19, 2)) AS K21,
           CAST(SUM(CASE WHEN R.FVR_FVTID NOT IN (2, 3) AND ISNULL(V.VAT_CzyZwolniona, 0) = 0 AND ISNULL(V.VAT_CzyNiePodlega, 0) = 0 AND W.VATProcent = 0 AND ISNULL(K.KON_EUNIP, '') = ''
                         AND ISNULL(P.PAN_CzyDomyslne, 1) = 0 THEN W.Netto ELSE 0 END) AS decimal(19, 2)) AS K22,
           CAST(0 AS decimal(19, 2)) AS K23,
           CAST(0 AS decimal(19, 2)) AS K24,
           CAST(0 AS decimal(19, 2)) AS K25,
           CAST(0 AS decimal(19, 2)) AS K26,
           CAST(0 AS decimal(19, 2)) AS K27,
           CAST(0 AS decimal(19, 2)) AS K28,
           CAST(0 AS decimal(19, 2)) AS K29,
           CAST(0 AS decimal(19, 2)) AS K30,
           CAST(0 AS decimal(19, 2)) AS K31,
           CAST(0 AS decimal(19, 2)) AS K32,
           CAST(0 AS decimal(19, 2)) AS K33,
           CAST(0 AS decimal(19, 2)) AS K34,
           CAST(0 AS decimal(19, 2)) AS K35,
           CAST(0 AS decimal(19, 2)) AS K36,
           CAST(0 AS decimal(19, 2)) AS K37,
           CAST(0 AS decimal(19, 2)) AS K38,
           CAST(0 AS decimal(19, 2)) AS K39,
           CAST(0 AS decimal(19, 2)) AS K40,
           CAST(0 AS decimal(19, 2)) AS K41,
           CAST(SUM(CASE WHEN R.FVR_FVTID IN (2, 3) THEN W.Netto ELSE 0 END) AS decimal(19, 2)) AS K42,
           CAST(SUM(CASE WHEN R.FVR_FVTID IN (2, 3) THEN W.Brutto - W.Netto ELSE 0 END) AS decimal(19, 2)) AS K43,
           CAST(0 AS decimal(19, 2)) AS K44,
           CAST(0 AS decimal(19, 2)) AS K45,
           CAST(0 AS decimal(19, 2)) AS K46,
           CAST(0 AS decimal(19, 2)) AS K47,
           CAST(0 AS decimal(19, 2)) AS K48,
           CAST(0 AS decimal(19, 2)) AS K49,
           CAST(0 AS decimal(19, 2)) AS K50
    FROM (SELECT FVL_FVNID AS FVNID, FVL_VATSymbol AS VATSymbol, FVL_VATProcent AS VATProcent,
                 CAST(ROUND(SUM(FVL_Ilosc * FVL_CenaNettoJMM), 2) AS decimal(19, 2)) AS Netto, CAST(ROUND(SUM(FVL_Ilosc * FVL_CenaBruttoJMM), 2) AS decimal(19, 2)) AS Brutto
          FROM FVL_FakturyVATLinijki
          GROUP BY FVL_FVNID, FVL_VATSymbol, FVL_VATProcent) W
    JOIN FVN_FakturyVATNaglowki F ON F.FVN_ID = W.FVNID
    JOIN FVR_FakturyVATRejestry R ON R.FVR_ID = F.FVN_FVRID
    JOIN SSP_StanowiskaSprzedazy S ON S.SSP_ID = F.FVN_SSPID
    JOIN SSG_StanowiskaSprzedazyGrupy G ON G.SSG_ID = S.SSP_SSGID
    JOIN KON_Kontrahenci K ON K.KON_ID = F.FVN_KONID
    LEFT JOIN PAN_Panstwa P ON P.PAN_ID = K.KON_PANID
    LEFT JOIN VAT_VAT V ON V.VAT_ID = (SELECT MIN(V2.VAT_ID) FROM VAT_VAT V2 WHERE RTRIM(V2.VAT_Symbol) = RTRIM(W.VATSymbol) AND V2.VAT_Procent = W.VATProcent)
    WHERE F.FVN_CzyAnulowana = 0
      AND @CzyMagazyn = 0
      AND CASE WHEN @CzyWgDatSprzedazy = 1 THEN F.FVN_DataSprzedazy ELSE F.FVN_DataDokumentu END >= @DataOd
      AND CASE WHEN @CzyWgDatSprzedazy = 1 THEN F.FVN_DataSprzedazy ELSE F.FVN_DataDokumentu END <= @DataDo
      AND (@Lokale = '' OR '|' + @Lokale LIKE '%|' + CAST(G.SSG_LOKID AS varchar(10)) + '|%')
    GROUP BY R.FVR_FVTID, F.FVN_ID, F.FVN_PelnyNrDokumentu, F.FVN_DataDokumentu, F.FVN_DataSprzedazy, F.FVN_DataWplywu, K.KON_NIP, K.KON_Nazwa1,
             K.KON_Nazwa2, K.KON_Adres1, K.KON_KodPocztowy, K.KON_Miasto, F.FVN_KodyJPK, K.KON_EUNIP, P.PAN_CzyDomyslne
    ORDER BY CzySprzedaz DESC, F.FVN_DataDokumentu, F.FVN_ID

    -- 4: faktury i 5: ich linijki (plik JPK_FA, o który okno prosi przez @CzyFakturyZakupu): sprzedaż i zakup wystawione w okresie,
    -- kwoty w walucie faktury, podatek także w złotych (pola W); NIP firmy z parametrów
    DECLARE @NIP nvarchar(20)
    SELECT @NIP = REPLACE(ISNULL(MIN(PAR_FirmaNIP), ''), '-', '') FROM PAR_Parametry

    SELECT F.FVN_ID, L.FVL_NrPozycji, F.FVN_PelnyNrDokumentu AS P_2B, L.FVL_NazwaArtykulu AS P_7, L.FVL_JMM AS P_8A, L.FVL_Ilosc AS P_8B,
           CASE WHEN F.FVN_Waluta = 'PLN' THEN L.FVL_CenaNettoJMM ELSE L.FVL_CenaWWalucieNettoJMM END AS P_9A,
           CASE WHEN F.FVN_Waluta = 'PLN' THEN L.FVL_CenaBruttoJMM ELSE L.FVL_CenaWWalucieBruttoJMM END AS P_9B,
           CAST(0 AS decimal(19, 2)) AS P_10,
           CAST(ROUND(L.FVL_Ilosc * CASE WHEN F.FVN_Waluta = 'PLN' THEN L.FVL_CenaNettoJMM ELSE L.FVL_CenaWWalucieNettoJMM END, 2) AS decimal(19, 2)) AS P_11,
           CAST(ROUND(L.FVL_Ilosc * CASE WHEN F.FVN_Waluta = 'PLN' THEN L.FVL_CenaBruttoJMM ELSE L.FVL_CenaWWalucieBruttoJMM END, 2) AS decimal(19, 2)) AS P_11A,
           CASE WHEN ISNULL(V.VAT_CzyZwolniona, 0) = 1 THEN 'zw' WHEN ISNULL(V.VAT_CzyNiePodlega, 0) = 1 THEN 'np' ELSE CAST(CAST(L.FVL_VATProcent AS int) AS varchar(3)) END AS P_12,
           CAST(ROUND(L.FVL_Ilosc * L.FVL_CenaBruttoJMM, 2) - ROUND(L.FVL_Ilosc * L.FVL_CenaNettoJMM, 2) AS decimal(19, 2)) AS PodatekPLN
    INTO #Linie
    FROM FVL_FakturyVATLinijki L
    JOIN FVN_FakturyVATNaglowki F ON F.FVN_ID = L.FVL_FVNID
    JOIN SSP_StanowiskaSprzedazy S ON S.SSP_ID = F.FVN_SSPID
    JOIN SSG_StanowiskaSprzedazyGrupy G ON G.SSG_ID = S.SSP_SSGID
    LEFT JOIN VAT_VAT V ON V.VAT_ID = (SELECT MIN(V2.VAT_ID) FROM VAT_VAT V2 WHERE RTRIM(V2.VAT_Symbol) = RTRIM(L.FVL_VATSymbol) AND V2.VAT_Procent = L.FVL_VATProcent)
    WHERE F.FVN_CzyAnulowana = 0
      AND @CzyFakturyZakupu = 1
      AND F.FVN_DataDokumentu >= @DataOd
      AND F.FVN_DataDokumentu <= @DataDo
      AND (@Lokale = '' OR '|' + @Lokale LIKE '%|' + CAST(G.SSG_LOKID AS varchar(10)) + '|%')

    SELECT CAST(CASE WHEN R.FVR_FVTID IN (2, 3) THEN 0 ELSE 1 END AS bit) AS CzySprzedaz, F.FVN_ID, F.FVN_Waluta AS Waluta,
           CAST(CASE WHEN F.FVN_Waluta = 'PLN' THEN 0 ELSE 1 END AS bit) AS CzyWalutowa, F.FVN_DataDokumentu AS P_1, F.FVN_PelnyNrDokumentu AS P_2A,
           RTRIM(D.KDD_Nazwa1 + ' ' + ISNULL(D.KDD_Nazwa2, '')) AS P_3A, RTRIM(ISNULL(D.KDD_Adres1, '') + ' ' + ISNULL(D.KDD_KodPocztowy, '') + ' ' + ISNULL(D.KDD_Miasto, '')) AS P_3B,
           RTRIM(D.KDD_Nazwa1 + ' ' + ISNULL(D.KDD_Nazwa2, '')) AS P_3C, RTRIM(ISNULL(D.KDD_Adres1, '') + ' ' + ISNULL(D.KDD_KodPocztowy, '') + ' ' + ISNULL(D.KDD_Miasto, '')) AS P_3D,
           CASE WHEN R.FVR_FVTID IN (2, 3) THEN LEFT(ISNULL(D.KDD_EUNIP, ''), 2) ELSE '' END AS P_4A,
           CASE WHEN R.FVR_FVTID IN (2, 3) THEN REPLACE(ISNULL(D.KDD_NIP, ''), '-', '') ELSE @NIP END AS P_4B,
           CASE WHEN R.FVR_FVTID IN (2, 3) THEN '' ELSE LEFT(ISNULL(D.KDD_EUNIP, ''), 2) END AS P_5A,
           CASE WHEN R.FVR_FVTID IN (2, 3) THEN @NIP ELSE REPLACE(ISNULL(D.KDD_NIP, ''), '-', '') END AS P_5B, F.FVN_DataSprzedazy AS P_6,
           CAST(SUM(CASE WHEN L.P_12 IN ('22', '23') THEN L.P_11 ELSE 0 END) AS decimal(19, 2)) AS P_13_1,
           CAST(SUM(CASE WHEN L.P_12 IN ('22', '23') THEN L.P_11A - L.P_11 ELSE 0 END) AS decimal(19, 2)) AS P_14_1,
           CAST(SUM(CASE WHEN L.P_12 IN ('22', '23') THEN L.PodatekPLN ELSE 0 END) AS decimal(19, 2)) AS P_14_1W,
           CAST(SUM(CASE WHEN L.P_12 IN ('7', '8') THEN L.P_11 ELSE 0 END) AS decimal(19, 2)) AS P_13_2,
           CAST(SUM(CASE WHEN L.P_12 IN ('7', '8') THEN L.P_11A - L.P_11 ELSE 0 END) AS decimal(19, 2)) AS P_14_2,
           CAST(SUM(CASE WHEN L.P_12 IN ('7', '8') THEN L.PodatekPLN ELSE 0 END) AS decimal(19, 2)) AS P_14_2W,
           CAST(SUM(CASE WHEN L.P_12 = '5' THEN L.P_11 ELSE 0 END) AS decimal(19, 2)) AS P_13_3,
           CAST(SUM(CASE WHEN L.P_12 = '5' THEN L.P_11A - L.P_11 ELSE 0 END) AS decimal(19, 2)) AS P_14_3,
           CAST(SUM(CASE WHEN L.P_12 = '5' THEN L.PodatekPLN ELSE 0 END) AS decimal(19, 2)) AS P_14_3W,
           CAST(SUM(CASE WHEN L.P_12 = '4' THEN L.P_11 ELSE 0 END) AS decimal(19, 2)) AS P_13_4,
           CAST(SUM(CASE WHEN L.P_12 = '4' THEN L.P_11A - L.P_11 ELSE 0 END) AS decimal(19, 2)) AS P_14_4,
           CAST(SUM(CASE WHEN L.P_12 = '4' THEN L.PodatekPLN ELSE 0 END) AS decimal(19, 2)) AS P_14_4W,
           CAST(0 AS decimal(19, 2)) AS P_13_5, CAST(0 AS decimal(19, 2)) AS P_14_5,
           CAST(SUM(CASE WHEN L.P_12 = '0' THEN L.P_11 ELSE 0 END) AS decimal(19, 2)) AS P_13_6,
           CAST(SUM(CASE WHEN L.P_12 = 'zw' THEN L.P_11 ELSE 0 END) AS decimal(19, 2)) AS P_13_7,
           CAST(SUM(L.P_11A) AS decimal(19, 2)) AS P_15, 'false' AS P_16, 'false' AS P_17, 'false' AS P_18,
           CASE WHEN F.FVN_CzySplitPayment = 1 THEN 'true' ELSE 'false' END AS P_18A,
           CASE WHEN SUM(CASE WHEN L.P_12 = 'zw' THEN 1 ELSE 0 END) > 0 THEN 'true' ELSE 'false' END AS P_19, '' AS P_19A, '' AS P_19B, '' AS P_19C,
           'false' AS P_20, 'false' AS P_21, 'false' AS P_22, 'false' AS P_23, 'false' AS P_106E_2, 'false' AS P_106E_3, '' AS P_106E_3A,
           CASE WHEN F.FVN_FVNIDKorygowanej IS NOT NULL THEN 'KOREKTA' WHEN F.FVN_CzyZaliczkowa = 1 THEN 'ZAL' ELSE 'VAT' END AS RodzajFaktury,
           ISNULL(F.FVN_OpisDokumentu, '') AS PrzyczynaKorekty, ISNULL(FK.FVN_PelnyNrDokumentu, '') AS NrFaKorygowanej,
           ISNULL(CONVERT(char(7), FK.FVN_DataDokumentu, 120), '') AS OkresFaKorygowanej, CAST(SUM(L.P_11A) AS decimal(19, 2)) AS ZALZaplata,
           CAST(SUM(L.P_11A - L.P_11) AS decimal(19, 2)) AS ZALPodatek, '' AS NrFaZaliczkowej
    FROM #Linie L
    JOIN FVN_FakturyVATNaglowki F ON F.FVN_ID = L.FVN_ID
    JOIN FVR_FakturyVATRejestry R ON R.FVR_ID = F.FVN_FVRID
    JOIN KDD_KontrahenciDoDokumentow D ON D.KDD_ID = F.FVN_KDDID
    LEFT JOIN FVN_FakturyVATNaglowki FK ON FK.FVN_ID = F.FVN_FVNIDKorygowanej
    GROUP BY R.FVR_FVTID, F.FVN_ID, F.FVN_Waluta, F.FVN_DataDokumentu, F.FVN_PelnyNrDokumentu, D.KDD_Nazwa1, D.KDD_Nazwa2, D.KDD_Adres1, D.KDD_KodPocztowy,
             D.KDD_Miasto, D.KDD_EUNIP, D.KDD_NIP, F.FVN_DataSprzedazy, F.FVN_CzySplitPayment, F.FVN_FVNIDKorygowanej, F.FVN_CzyZaliczkowa,
             F.FVN_OpisDokumentu, FK.FVN_PelnyNrDokumentu, FK.FVN_DataDokumentu
    ORDER BY F.FVN_DataDokumentu, F.FVN_ID

    SELECT P_2B, P_7, P_8A, P_8B, P_9A, P_9B, P_10, P_11, P_11A, P_12 FROM #Linie ORDER BY FVN_ID, FVL_NrPozycji
END
";

            // #Linie holds the lines of invoices issued in the period. Prices and values are in
            // PLN on PLN invoices and in the invoice currency otherwise, while PodatekPLN always
            // comes from the PLN prices. P_12 is 'zw', 'np' or the whole rate as text, so 23.000
            // becomes '23'. In the header set, the P_13/P_14 pairs take rates 22-23, 7-8, 5 and 4,
            // P_13_6 takes rate 0 and P_13_7 takes 'zw'. 'np' lines count only in P_15, the gross
            // total. For types 2 and 3, seller P_4 and buyer P_5 swap, with the company's dashless
            // @NIP as buyer. RodzajFaktury puts KOREKTA ahead of ZAL.
            return (dbObj);
        }
    }
}
