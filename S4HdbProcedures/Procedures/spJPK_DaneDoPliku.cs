using TortaDor;

namespace S4HdbProcedures
{
    /// <summary>
    /// Data of a JPK file (SqlKomendy.DaneDlaJPK, FrmJednolityPlikKontrolny) in six tables: 0 the warehouses of the premises
    /// chosen, 1-2 warehouse documents and lines, 3 the VAT register (one row per invoice of the period, dates of issue or,
    /// with @CzyWgDatSprzedazy, of sale; amounts in the JPK_V7 record columns K10-K50: sales exempt K10, 0% K13, 5% K15/K16,
    /// 8% K17/K18, 23% K19/K20, purchases K42/K43), 4-5 invoices and their lines. Only the VAT register is filled; the
    /// warehouse (JPK_MAG) and invoice (JPK_FA) tables come with no rows.
    /// </summary>
    public class spJPK_DaneDoPliku
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "spJPK_DaneDoPliku";

            dbObj._Typ = DBStoredObjectTypes.P;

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

    -- 1: nagłówki i 2: linijki dokumentów magazynowych (plik JPK_MAG)
    SELECT N.DMN_ID, N.DMN_MAGID, N.DMN_DORID, N.DMN_PelnyNrDokumentu, N.DMN_DataDokumentu FROM DMN_DokumentyMagazynoweNaglowki N WHERE 1 = 0
    SELECT L.DML_DMNID FROM DML_DokumentyMagazynoweLinijki L WHERE 1 = 0

    -- 3: rejestr VAT: wiersz na fakturę, kwoty w kolumnach ewidencji JPK_V7
    SELECT CAST(CASE WHEN R.FVR_FVTID IN (2, 3) THEN 0 ELSE 1 END AS bit) AS CzySprzedaz, F.FVN_ID, F.FVN_PelnyNrDokumentu AS Numer,
           F.FVN_DataDokumentu AS DataWystawienia, F.FVN_DataSprzedazy AS DataSprzedazy, ISNULL(F.FVN_DataWplywu, F.FVN_DataDokumentu) AS DataWplywu,
           ISNULL(F.FVN_DataWplywu, F.FVN_DataDokumentu) AS DataOtrzymania, ISNULL(K.KON_NIP, '') AS NIP,
           RTRIM(K.KON_Nazwa1 + ' ' + ISNULL(K.KON_Nazwa2, '')) AS NazwaKontrahenta,
           RTRIM(ISNULL(K.KON_Adres1, '') + ' ' + ISNULL(K.KON_KodPocztowy, '') + ' ' + ISNULL(K.KON_Miasto, '')) AS AdresKontrahenta,
           'PL' AS KodKrajuNadaniaTIN, ISNULL(F.FVN_KodyJPK, '') AS KodyJPK,
           CAST(SUM(CASE WHEN R.FVR_FVTID NOT IN (2, 3) AND ISNULL(V.VAT_CzyZwolniona, 0) = 1 THEN W.Netto ELSE 0 END) AS decimal(19, 2)) AS K10,
           CAST(0 AS decimal(19, 2)) AS K11,
           CAST(0 AS decimal(19, 2)) AS K12,
           CAST(SUM(CASE WHEN R.FVR_FVTID NOT IN (2, 3) AND ISNULL(V.VAT_CzyZwolniona, 0) = 0 AND W.VATProcent = 0 THEN W.Netto ELSE 0 END) AS decimal(19, 2)) AS K13,
           CAST(0 AS decimal(19, 2)) AS K14,
           CAST(SUM(CASE WHEN R.FVR_FVTID NOT IN (2, 3) AND ISNULL(V.VAT_CzyZwolniona, 0) = 0 AND W.VATProcent = 5 THEN W.Netto ELSE 0 END) AS decimal(19, 2)) AS K15,
           CAST(SUM(CASE WHEN R.FVR_FVTID NOT IN (2, 3) AND ISNULL(V.VAT_CzyZwolniona, 0) = 0 AND W.VATProcent = 5 THEN W.Brutto - W.Netto ELSE 0 END) AS decimal(19, 2)) AS K16,
           CAST(SUM(CASE WHEN R.FVR_FVTID NOT IN (2, 3) AND ISNULL(V.VAT_CzyZwolniona, 0) = 0 AND W.VATProcent = 8 THEN W.Netto ELSE 0 END) AS decimal(19, 2)) AS K17,
           CAST(SUM(CASE WHEN R.FVR_FVTID NOT IN (2, 3) AND ISNULL(V.VAT_CzyZwolniona, 0) = 0 AND W.VATProcent = 8 THEN W.Brutto - W.Netto ELSE 0 END) AS decimal(19, 2)) AS K18,
           CAST(SUM(CASE WHEN R.FVR_FVTID NOT IN (2, 3) AND ISNULL(V.VAT_CzyZwolniona, 0) = 0 AND W.VATProcent = 23 THEN W.Netto ELSE 0 END) AS decimal(19, 2)) AS K19,
           CAST(SUM(CASE WHEN R.FVR_FVTID NOT IN (2, 3) AND ISNULL(V.VAT_CzyZwolniona, 0) = 0 AND W.VATProcent = 23 THEN W.Brutto - W.Netto ELSE 0 END) AS decimal(19, 2)) AS K20,
           CAST(0 AS decimal(19, 2)) AS K21,
           CAST(0 AS decimal(19, 2)) AS K22,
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
    LEFT JOIN VAT_VAT V ON V.VAT_ID = (SELECT MIN(V2.VAT_ID) FROM VAT_VAT V2 WHERE RTRIM(V2.VAT_Symbol) = RTRIM(W.VATSymbol) AND V2.VAT_Procent = W.VATProcent)
    WHERE F.FVN_CzyAnulowana = 0
      AND @CzyMagazyn = 0
      AND CASE WHEN @CzyWgDatSprzedazy = 1 THEN F.FVN_DataSprzedazy ELSE F.FVN_DataDokumentu END >= @DataOd
      AND CASE WHEN @CzyWgDatSprzedazy = 1 THEN F.FVN_DataSprzedazy ELSE F.FVN_DataDokumentu END <= @DataDo
      AND (@Lokale = '' OR '|' + @Lokale LIKE '%|' + CAST(G.SSG_LOKID AS varchar(10)) + '|%')
    GROUP BY R.FVR_FVTID, F.FVN_ID, F.FVN_PelnyNrDokumentu, F.FVN_DataDokumentu, F.FVN_DataSprzedazy, F.FVN_DataWplywu, K.KON_NIP, K.KON_Nazwa1,
             K.KON_Nazwa2, K.KON_Adres1, K.KON_KodPocztowy, K.KON_Miasto, F.FVN_KodyJPK
    ORDER BY CzySprzedaz DESC, F.FVN_DataDokumentu, F.FVN_ID

    -- 4: faktury i 5: ich linijki (plik JPK_FA)
    SELECT F.FVN_ID, F.FVN_PelnyNrDokumentu AS P_2A, F.FVN_DataDokumentu AS P_1 FROM FVN_FakturyVATNaglowki F WHERE 1 = 0
    SELECT L.FVL_FVNID, L.FVL_NazwaArtykulu AS P_7 FROM FVL_FakturyVATLinijki L WHERE 1 = 0
END
";

            return (dbObj);
        }
    }
}
