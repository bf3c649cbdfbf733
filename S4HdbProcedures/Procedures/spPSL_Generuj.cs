using TortaDor;

namespace S4HdbProcedures
{
    /// <summary>
    /// Prepares the order lines of a bill for the order spoolers (026 PrintSpoolerOperacjeSQL.spPSL_Generuj:
    /// declare @w int exec @w = dbo.spPSL_Generuj @DSRID, @STAID, @OPRID select @w as wynik, for a bill
    /// fnPSL_Lista gives with CzyGenerowacZamowienie). A line of the bill not suspended whose quantity is not
    /// yet on an order (DSL_IloscWydrukowanaNaZamowieniu), or a voided line that was, gets one PSL line for
    /// every spooler not blocked that takes its article at its sales point (PXS_PszXSsp by the article's
    /// categories, AXK_ArtXKat) and the line and bill by its own settings: voids (PSZ_CzyStorna), negative
    /// lines (PSZ_CzyZwroty), the others (PSZ_CzyZwykle); bills with a table (DSR_STOID), takeaway or
    /// delivery ones by their opening type (TOR_CzyNaWynos, TOR_CzyZDostawa), the other, local ones; and, when
    /// both are set, the print time's hour within PSZ_OdGodz..PSZ_DoGodz (past midnight when the start is
    /// later). The schema can't tell what a null PSZ_CzyDlaRachunkowNaStolik (no default) means: that filter
    /// is left out, the spooler takes bills with a table. The kind of line comes from the line type
    /// (EnumTypyPozycjiLinijekSprzedazy: 2 set, 3 pizza) and, for a component, from its set or pizza and its
    /// own type (7 main, 6 removed, 5 added, any other default); a set or pizza gets its footer line after its
    /// components. A void or a changed quantity is marked, the bill's total and delivery
    /// cost (lines of type 8), and the print time the bill's order time when that is ahead. The lines are
    /// then marked as ordered. Returns the number of PSL lines made (0 when nothing waits or no spooler takes
    /// them), or -2 for a bill that does not exist. @STAID is the station that asks; the lines go to every
    /// spooler, each station's spooler prints its own.
    /// </summary>
    public class spPSL_Generuj
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "spPSL_Generuj";

            dbObj._Typ = DBStoredObjectTypes.P;

            dbObj._Text = @"CREATE PROCEDURE [dbo].[spPSL_Generuj]
    @DSRID bigint,
    @STAID int,
    @OPRID int
AS
BEGIN
    SET NOCOUNT ON

    DECLARE @Teraz smalldatetime, @DataWydruku smalldatetime, @Kwota decimal(9,2), @KosztDostawy decimal(9,2), @NrWydruku bigint, @Ilosc int,
        @Godzina char(5), @NaStolik bit, @NaWynos bit, @ZDostawa bit
    SET @Teraz = GETDATE()

    SELECT @DataWydruku = CASE WHEN DSR_CzasZamowienia > @Teraz THEN DSR_CzasZamowienia ELSE @Teraz END,
        @NaStolik = CASE WHEN DSR_STOID IS NULL THEN 0 ELSE 1 END, @NaWynos = ISNULL(TOR_CzyNaWynos, 0), @ZDostawa = ISNULL(TOR_CzyZDostawa, 0)
    FROM DSR_DokumentySprzedazyRachunki
    LEFT JOIN TOR_TypyOtwarciaRachunku ON TOR_ID = DSR_TORID
    WHERE DSR_ID = @DSRID
    IF @DataWydruku IS NULL
        RETURN -2
    SET @Godzina = CONVERT(char(5), @DataWydruku, 108)

    SELECT @Kwota = ISNULL(SUM(DSL_Ilosc * DSL_CenaSprzedazyBrutto), 0),
        @KosztDostawy = ISNULL(SUM(CASE WHEN DSL_DLTID = 8 THEN DSL_Ilosc * DSL_CenaSprzedazyBrutto ELSE 0 END), 0)
    FROM DSL_DokumentySprzedazyLinijki
    WHERE DSL_DSRID = @DSRID AND DSL_DataStorna IS NULL

    SELECT @NrWydruku = ISNULL(MAX(PSL_NrWydruku), 0) + 1
    FROM PSL_PrintSpoolerLinijki
    WHERE PSL_DSRID = @DSRID

    BEGIN TRAN

    INSERT INTO PSL_PrintSpoolerLinijki (PSL_Status, PSL_NrWydruku, PSL_PSZID, PSL_SSPID, PSL_OPRID, PSL_DSRID, PSL_DSLID, PSL_DSLIDPowiazana,
        PSL_DataCzasWydruku, PSL_LiniaZwykla, PSL_LiniaZestaw, PSL_LiniaZestawSkladnikGlowny, PSL_LiniaZestawSkladnikDomyslny, PSL_LiniaZestawSkladnikUsuniety,
        PSL_LiniaZestawSkladnikDodany, PSL_LiniaZestawStopka, PSL_LiniaPizza, PSL_LiniaPizzaSkladnikGlowny, PSL_LiniaPizzaSkladnikDomyslny,
        PSL_LiniaPizzaSkladnikUsuniety, PSL_LiniaPizzaSkladnikDodany, PSL_LiniaPizzaStopka, PSL_CzyStorno, PSL_CzyZmianaPozycji, PSL_KwotaRachunku, PSL_KosztDostawy, PSL_WartoscNapiwku)
    SELECT 0, @NrWydruku, PSZ.PSZ_ID, DSL.DSL_SSPID, @OPRID, @DSRID, DSL.DSL_ID, DSL.DSL_DSLIDPowiazana,
        @DataWydruku,
        CASE WHEN NAD.DSL_ID IS NULL AND DSL.DSL_DLTID NOT IN (2, 3) THEN 1 ELSE 0 END,
        CASE WHEN NAD.DSL_ID IS NULL AND DSL.DSL_DLTID = 2 AND S.Stopka = 0 THEN 1 ELSE 0 END,
        CASE WHEN NAD.DSL_DLTID = 2 AND DSL.DSL_DLTID = 7 THEN 1 ELSE 0 END,
        CASE WHEN NAD.DSL_DLTID = 2 AND DSL.DSL_DLTID NOT IN (5, 6, 7) THEN 1 ELSE 0 END,
        CASE WHEN NAD.DSL_DLTID = 2 AND DSL.DSL_DLTID = 6 THEN 1 ELSE 0 END,
        CASE WHEN NAD.DSL_DLTID = 2 AND DSL.DSL_DLTID = 5 THEN 1 ELSE 0 END,
        CASE WHEN DSL.DSL_DLTID = 2 AND S.Stopka = 1 THEN 1 ELSE 0 END,
        CASE WHEN NAD.DSL_ID IS NULL AND DSL.DSL_DLTID = 3 AND S.Stopka = 0 THEN 1 ELSE 0 END,
        CASE WHEN NAD.DSL_DLTID = 3 AND DSL.DSL_DLTID = 7 THEN 1 ELSE 0 END,
        CASE WHEN NAD.DSL_DLTID = 3 AND DSL.DSL_DLTID NOT IN (5, 6, 7) THEN 1 ELSE 0 END,
        CASE WHEN NAD.DSL_DLTID = 3 AND DSL.DSL_DLTID = 6 THEN 1 ELSE 0 END,
        CASE WHEN NAD.DSL_DLTID = 3 AND DSL.DSL_DLTID = 5 THEN 1 ELSE 0 END,
        CASE WHEN DSL.DSL_DLTID = 3 AND S.Stopka = 1 THEN 1 ELSE 0 END,
        CASE WHEN DSL.DSL_DataStorna IS NOT NULL THEN 1 ELSE 0 END,
        CASE WHEN DSL.DSL_DataStorna IS NULL AND ISNULL(DSL.DSL_IloscWydrukowanaNaZamowieniu, 0) <> 0 THEN 1 ELSE 0 END,
        @Kwota, @KosztDostawy, 0
    FROM DSL_DokumentySprzedazyLinijki DSL
    LEFT JOIN DSL_DokumentySprzedazyLinijki NAD ON NAD.DSL_ID = DSL.DSL_DSLIDPowiazana
    JOIN (SELECT 0 AS Stopka UNION ALL SELECT 1) S ON S.Stopka = 0 OR (NAD.DSL_ID IS NULL AND DSL.DSL_DLTID IN (2, 3))
    CROSS JOIN PSZ_PrintSpoolerZamowienia PSZ
    WHERE DSL.DSL_DSRID = @DSRID AND DSL.DSL_CzyZawieszenie = 0
      AND ((DSL.DSL_DataStorna IS NULL AND ISNULL(DSL.DSL_IloscWydrukowanaNaZamowieniu, 0) <> DSL.DSL_Ilosc)
        OR (DSL.DSL_DataStorna IS NOT NULL AND ISNULL(DSL.DSL_IloscWydrukowanaNaZamowieniu, 0) <> 0))
      AND PSZ.PSZ_CzyZablokowany = 0
      AND CASE WHEN DSL.DSL_DataStorna IS NOT NULL THEN PSZ.PSZ_CzyStorna WHEN DSL.DSL_Ilosc < 0 THEN PSZ.PSZ_CzyZwroty ELSE PSZ.PSZ_CzyZwykle END = 1
      AND (@NaStolik = 0 OR ISNULL(PSZ.PSZ_CzyDlaRachunkowNaStolik, 1) = 1) AND (@NaWynos = 0 OR PSZ.PSZ_CzyDlaRachunkowNaWynos = 1)
      AND (@ZDostawa = 0 OR PSZ.PSZ_CzyDlaRachunkowZDostawa = 1)
      AND (@NaStolik = 1 OR @NaWynos = 1 OR @ZDostawa = 1 OR PSZ.PSZ_CzyDlaRachunkowLokalnych = 1)
      AND (PSZ.PSZ_OdGodz IS NULL OR PSZ.PSZ_DoGodz IS NULL
        OR @Godzina BETWEEN CONVERT(char(5), PSZ.PSZ_OdGodz, 108) AND CONVERT(char(5), PSZ.PSZ_DoGodz, 108)
        OR (CONVERT(char(5), PSZ.PSZ_OdGodz, 108) > CONVERT(char(5), PSZ.PSZ_DoGodz, 108)
          AND (@Godzina >= CONVERT(char(5), PSZ.PSZ_OdGodz, 108) OR @Godzina <= CONVERT(char(5), PSZ.PSZ_DoGodz, 108))))
      AND EXISTS (SELECT 1 FROM PXS_PszXSsp PXS
                  JOIN AXK_ArtXKat AXK ON AXK.AXK_KATID = PXS.PXS_KATID
                  WHERE PXS.PXS_PSZID = PSZ.PSZ_ID AND PXS.PXS_SSPID = DSL.DSL_SSPID AND AXK.AXK_ARTID = DSL.DSL_ARTID)
    ORDER BY ISNULL(NAD.DSL_NrPozycji, DSL.DSL_NrPozycji), ISNULL(NAD.DSL_ID, DSL.DSL_ID), S.Stopka, NAD.DSL_ID, DSL.DSL_NrPozycji, DSL.DSL_ID
    SET @Ilosc = @@ROWCOUNT

    UPDATE DSL_DokumentySprzedazyLinijki
    SET DSL_IloscWydrukowanaNaZamowieniu = CASE WHEN DSL_DataStorna IS NULL THEN DSL_Ilosc ELSE 0 END,
        DSL_DataZamowienia = ISNULL(DSL_DataZamowienia, @Teraz)
    WHERE DSL_DSRID = @DSRID AND DSL_CzyZawieszenie = 0
      AND ((DSL_DataStorna IS NULL AND ISNULL(DSL_IloscWydrukowanaNaZamowieniu, 0) <> DSL_Ilosc)
        OR (DSL_DataStorna IS NOT NULL AND ISNULL(DSL_IloscWydrukowanaNaZamowieniu, 0) <> 0))

    COMMIT TRAN

    RETURN @Ilosc
END
";

            return (dbObj);
        }
    }
}
