using TortaDor;

namespace S4HdbProcedures
{
    /// <summary>
    /// One line added to an open bill (030 LorroVia: the ROT_RozmowyTelefoniczne insert and update triggers
    /// charge a phone call with it): the article, its quantity and gross price, the VAT rate and unit of the
    /// article, on the bill's sales point and report, as the next position. The values the callers pass empty
    /// (serving order, guest, order time, codes, portions, linked lines, features) are accepted in their order
    /// and leave the line at its defaults. Returns 1 with @DSL_ID set; -1 for an unknown or closed bill,
    /// -2 for an unknown article.
    /// </summary>
    public class spDSL_DodajDoRachunku
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "spDSL_DodajDoRachunku";

            dbObj._Typ = DBStoredObjectTypes.P;

            dbObj._Text = @"CREATE PROCEDURE [dbo].[spDSL_DodajDoRachunku]
    @DSR_ID bigint,
    @STA_ID int,
    @OPR_ID int,
    @ART_ID int,
    @DLT_ID tinyint,
    @CenaSprzedazyBrutto decimal(9,2),
    @CenaBonowaniaBrutto decimal(9,2),
    @Ilosc decimal(9,3),
    @Zawartosc decimal(9,3),
    @KolejnoscPodawania tinyint,
    @NrGoscia tinyint,
    @DataZamowienia smalldatetime,
    @Opis nvarchar(1000),
    @Kod varchar(50),
    @CzyWydanieGratisu bit,
    @IloscCzesciKrojona tinyint,
    @IloscCzesciDzielona tinyint,
    @IloscTalerzy tinyint,
    @CTL_ID int,
    @DSL_IDPowiazana bigint,
    @Tekst varchar(max),
    @DSL_ID2StopienPowiazania bigint,
    @CzyZablokowacRabatowanie bit,
    @Cecha1 nvarchar(50),
    @Cecha2 nvarchar(50),
    @Cecha3 nvarchar(50),
    @DSL_ID bigint OUTPUT
AS
BEGIN
    SET NOCOUNT ON

    DECLARE @DSN_ID bigint, @SSP_ID int, @JEM_ID tinyint, @VATNr tinyint, @VATProcent decimal(9,3), @VATSymbol char(3), @NrPozycji smallint

    SET @DSL_ID = NULL

    SELECT @DSN_ID = DSR_DSNID, @SSP_ID = DSR_SSPID
    FROM DSR_DokumentySprzedazyRachunki WITH (NOLOCK)
    WHERE DSR_ID = @DSR_ID AND DSR_DataZamkniecia IS NULL

    IF @DSN_ID IS NULL
        RETURN -1

    IF @SSP_ID IS NULL
        SELECT @SSP_ID = DSN_SSPID FROM DSN_DokumentySprzedazyNaglowki WITH (NOLOCK) WHERE DSN_ID = @DSN_ID

    SELECT @JEM_ID = ART_JEMIDSprzedazy, @VATNr = ART_VATNr FROM ART_Artykuly WITH (NOLOCK) WHERE ART_ID = @ART_ID

    IF @JEM_ID IS NULL
        RETURN -2

    SELECT TOP 1 @VATProcent = VAT_Procent, @VATSymbol = VAT_Symbol
    FROM VAT_VAT WITH (NOLOCK)
    WHERE VAT_Nr = @VATNr AND VAT_DataOd <= GETDATE() AND (VAT_DataDo IS NULL OR VAT_DataDo >= GETDATE())
    ORDER BY VAT_DataOd DESC

    SET @VATProcent = ISNULL(@VATProcent, 0)

    SELECT @NrPozycji = ISNULL(MAX(DSL_NrPozycji), 0) + 1 FROM DSL_DokumentySprzedazyLinijki WITH (NOLOCK) WHERE DSL_DSRID = @DSR_ID

    EXEC spPodajIDDlaTabeli 'DSL_DokumentySprzedazyLinijki', @DSL_ID OUTPUT

    INSERT INTO DSL_DokumentySprzedazyLinijki WITH (ROWLOCK) (DSL_ID, DSL_DSNID, DSL_DSRID, DSL_SSPID, DSL_ARTID, DSL_OPRID, DSL_NrPozycji,
        DSL_DLTID, DSL_DLSID, DSL_CenaSprzedazyNetto, DSL_CenaSprzedazyBrutto, DSL_CenaNominalnaBrutto, DSL_CenaBonowaniaNetto,
        DSL_CenaBonowaniaBrutto, DSL_Ilosc, DSL_Zawartosc, DSL_JEMIDSprzedazy, DSL_VATProcent, DSL_VATSymbol, DSL_DataOperacji,
        DSL_DataZamowienia, DSL_CzyBrutto, DSL_CzyZablokowacRabatowanie)
    VALUES (@DSL_ID, @DSN_ID, @DSR_ID, @SSP_ID, @ART_ID, @OPR_ID, @NrPozycji,
        ISNULL(@DLT_ID, 1), 1, ROUND(@CenaSprzedazyBrutto * 100 / (100 + @VATProcent), 2), @CenaSprzedazyBrutto, @CenaSprzedazyBrutto,
        ROUND(ISNULL(@CenaBonowaniaBrutto, @CenaSprzedazyBrutto) * 100 / (100 + @VATProcent), 2),
        ISNULL(@CenaBonowaniaBrutto, @CenaSprzedazyBrutto), @Ilosc, ISNULL(NULLIF(@Zawartosc, 0), 1), @JEM_ID, @VATProcent, ISNULL(@VATSymbol, ''), GETDATE(),
        GETDATE(), 1, ISNULL(@CzyZablokowacRabatowanie, 0))

    UPDATE DSR_DokumentySprzedazyRachunki WITH (ROWLOCK) SET DSR_DataOstatniejObslugi = GETDATE() WHERE DSR_ID = @DSR_ID

    RETURN 1
END
";

            return (dbObj);
        }
    }
}
