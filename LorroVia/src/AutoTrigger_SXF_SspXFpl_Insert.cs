/*
 * Builds the definition of an INSTEAD OF INSERT trigger on SXF_SspXFpl as a DBStoredObject that
 * carries the trigger's name, its TR type and its CREATE TRIGGER text. The trigger validates the
 * inserted rows and then writes them itself, one by one through a cursor, giving each a final ID.
 * It ends by calling dbo.spTZM_ZapiszZmiane with the table name. Any failed check raises severity
 * 16, rolls back the transaction and returns, so no row is written and the change is not logged.
 */
namespace LorroVia
{
    using System.Runtime.Remoting;
    using TortaDor;

    public class AutoTrigger_SXF_SspXFpl_Insert
    {
		/// <summary>
		/// Fills a new object on each call and keeps no state in the class. The text is only
		/// returned, not run here.
		/// </summary>
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject ret = new DBStoredObject();
			// Must stay equal to the name inside the CREATE TRIGGER text below.
			ret._Name = "AutoTrigger_SXF_SspXFpl_Insert";
			// In the trigger, for sessions whose APP_NAME is not S4HSerwis, S4HSerwisApp or
			// SQLRemoting, checks stop at the first failure, in this order: an SXF_ID already in
			// the table, a null SXF_SSPID, a null SXF_FPLID, an SXF_SSPID absent from
			// SSP_StanowiskaSprzedazy, an SXF_FPLID absent from FPL_FormyPlatnosci, and then the
			// VSSP_CzyCentrala rule.
			ret._Typ = DBStoredObjectTypes.TR;
			// The VSSP_CzyCentrala rule fires only when VSSP_CzyCentrala is 0,
			// TAM_CzyWysylkaDwukierunkowa and TAM_CzyTabelaNieusuwalna are 0, and
			// TAM_CzyWysylacDane is 1. If no STA_Stanowiska row matches HOST_NAME, or no
			// TAM_TabeleMetadane row exists, the variables keep their defaults of 1, so the rule
			// cannot fire. Rows with an ID of zero, a negative ID or a null ID get one from
			// spPodajIDDlaTabeli, and positive IDs are kept. SXF_SSPID, SXF_FPLID and SXF_Numer
			// are copied unchanged.
			ret._Text = @"
CREATE TRIGGER AutoTrigger_SXF_SspXFpl_Insert
ON SXF_SspXFpl
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'SXF_SspXFpl'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'SXF_SspXFpl'

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime
set @runCzyCentrala = 1
set @runCzyWysylkaDwukierunkowa  = 1
set @runCzyBylaZmianaIstotnychPol  = 1
set @runCzyTabelaNieusuwalna  = 0
set @runCzyWysylacDane  = 1
DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 
IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    SET @AppName = @AppName 
    IF EXISTS (SELECT i.SXF_ID FROM INSERTED i, SXF_SspXFpl x WHERE i.SXF_ID = x.SXF_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXF_ID FROM INSERTED i WHERE i.SXF_SSPID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Stanowisko sprzedaży.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXF_ID FROM INSERTED i WHERE i.SXF_FPLID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Forma płatności.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SXF_SSPID FROM INSERTED i 
        WHERE SXF_SSPID IS NOT NULL AND SXF_SSPID NOT IN (SELECT SSP_ID FROM SSP_StanowiskaSprzedazy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SSP_StanowiskaSprzedazy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SXF_FPLID FROM INSERTED i 
        WHERE SXF_FPLID IS NOT NULL AND SXF_FPLID NOT IN (SELECT FPL_ID FROM FPL_FormyPlatnosci))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FPL_FormyPlatnosci.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END


    SELECT TOP 1 
        @runCzyCentrala = VSSP_CzyCentrala, 
        @runOPRID = STA_OPRIDOstatnioZalogowany, 
        @runSTAID = STA_ID, 
        @runDataAktywnosci = isnull(STA_DataOstatniejAktywnosci, getdate()) 
    FROM dbo.STA_Stanowiska with (NOLOCK) 
        JOIN VSSP_WidokStanowiskSprzedazy WITH (NOLOCK,NOEXPAND) ON STA_SSPID=VSSP_SSPID 
    WHERE STA_NazwaKomputera = HOST_NAME() 
    ORDER BY STA_DataOstatniejAktywnosci desc 

    SELECT TOP 1 
        @runCzyWysylkaDwukierunkowa  = TAM_CzyWysylkaDwukierunkowa 
        ,@runCzyTabelaNieusuwalna  = TAM_CzyTabelaNieusuwalna 
        ,@runCzyWysylacDane  = TAM_CzyWysylacDane
    FROM dbo.TAM_TabeleMetadane 
    WHERE TAM_TabelaNazwa = 'SXF_SspXFpl' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #SXF_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, SXF_ID FROM #SXF_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'SXF_SspXFpl', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO SXF_SspXFpl with (ROWLOCK) (
       SXF_ID, 
       SXF_SSPID, 
       SXF_FPLID, 
       SXF_Numer ) 
    SELECT
       @ustalony_id, 
       SXF_SSPID, 
       SXF_FPLID, 
       SXF_Numer 
    FROM #SXF_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'SXF_SspXFpl'

END
";
			return ret;
		}
    }
}
