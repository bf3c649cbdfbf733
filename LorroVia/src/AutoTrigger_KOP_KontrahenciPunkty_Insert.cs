namespace LorroVia
{
	public class AutoTrigger_KOP_KontrahenciPunkty_Insert
	{
		/// <summary>
		/// Builds the trigger definition without touching the database. The script is an INSTEAD OF
		/// INSERT trigger, so rows reach KOP_KontrahenciPunkty only through its own INSERT, which
		/// does not fire it again.
		/// </summary>
		public static TortaDor.DBStoredObject CreateStoredObject()
		{
			TortaDor.DBStoredObject dbObj = new TortaDor.DBStoredObject();
			dbObj._Name = "AutoTrigger_KOP_KontrahenciPunkty_Insert";
			dbObj._Typ = TortaDor.DBStoredObjectTypes.TR;
// Validation runs only when APP_NAME() is not S4HSerwis, S4HSerwisApp or SQLRemoting; rows from
// those callers skip every check. The headquarters-only rule rejects the insert when the
// workstation matched by HOST_NAME() is not headquarters and TAM_TabeleMetadane marks the table
// one-way, deletable and sent. If no workstation or metadata row matches, the defaults
// (headquarters, two-way, sent) stand, so that rule passes. Each row is then inserted one at a
// time: a KOP_ID that is NULL, zero or negative gets a new ID from spPodajIDDlaTabeli, and any
// other ID is kept. Each row is matched back by its number in a numbered copy of INSERTED, so it
// is inserted once, under its own ID. spTZM_ZapiszZmiane runs once per statement, after the
// cursor is closed, to record the change.
dbObj._Text = 
@"
CREATE TRIGGER AutoTrigger_KOP_KontrahenciPunkty_Insert
ON KOP_KontrahenciPunkty
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'KOP_KontrahenciPunkty'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'KOP_KontrahenciPunkty'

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
    IF EXISTS (SELECT i.KOP_ID FROM INSERTED i, KOP_KontrahenciPunkty x WHERE i.KOP_ID = x.KOP_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KOP_ID FROM INSERTED i WHERE i.KOP_KONID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Kontrahent.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KOP_ID FROM INSERTED i WHERE i.KOP_Saldo IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Saldo.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.KOP_KONID FROM INSERTED i 
        WHERE KOP_KONID IS NOT NULL AND KOP_KONID NOT IN (SELECT KON_ID FROM KON_Kontrahenci))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KON_Kontrahenci.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.KOP_SSGID FROM INSERTED i 
        WHERE KOP_SSGID IS NOT NULL AND KOP_SSGID NOT IN (SELECT SSG_ID FROM SSG_StanowiskaSprzedazyGrupy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SSG_StanowiskaSprzedazyGrupy.'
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
    WHERE TAM_TabelaNazwa = 'KOP_KontrahenciPunkty' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #KOP_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, KOP_ID FROM #KOP_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'KOP_KontrahenciPunkty', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO KOP_KontrahenciPunkty with (ROWLOCK) (
       KOP_ID, 
       KOP_KONID, 
       KOP_SSGID, 
       KOP_Saldo, 
       KOP_OstatniaZmiana, 
       KOP_CzyWysylac ) 
    SELECT
       @ustalony_id, 
       KOP_KONID, 
       KOP_SSGID, 
       KOP_Saldo, 
       KOP_OstatniaZmiana, 
       KOP_CzyWysylac 
    FROM #KOP_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'KOP_KontrahenciPunkty'

END
";
			// The caller owns the returned object; no database work happens here.
			return dbObj;
		}
	}
}
