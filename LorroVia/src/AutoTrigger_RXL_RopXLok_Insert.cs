/*
 * Describes, as a TR stored object, an INSTEAD OF INSERT trigger on RXL_RopXLok, whose rows hold
 * an ID checked against ROP_RodzajePobytu and an ID checked against LOK_Lokale. For ordinary
 * callers, it validates the batch and refuses it with an error and a rollback. Then, for all
 * callers, it copies INSERTED into a numbered temp table, walks it with a cursor, and inserts
 * RXL_ID, RXL_ROPID and RXL_LOKID row by row. At the end it calls dbo.spTZM_ZapiszZmiane once.
 */
namespace LorroVia
{
	public class AutoTrigger_RXL_RopXLok_Insert
	{
		/// <summary>
		/// The existence checks use NOT IN against ROP_ID and LOK_ID, and their IS NOT NULL filters
		/// leave NULLs to the earlier checks. The duplicate-ID check joins only to stored rows.
		/// NULL or non-positive IDs, which receive new IDs later, never trip it, and two batch rows
		/// sharing one positive ID are not caught by it.
		/// </summary>
		public static TortaDor.DBStoredObject CreateStoredObject()
		{
			var dbObj = new TortaDor.DBStoredObject();
			dbObj._Name = "AutoTrigger_RXL_RopXLok_Insert";
			// Head-office rule: the newest active station matched on HOST_NAME() supplies the
			// head-office flag and the last activity date, with NULL treated as now.
			// TAM_TabeleMetadane supplies the two-way, non-deletable and send-data flags for
			// 'RXL_RopXLok'. Example: a station that is not head office, with flags 0, 0 and 1 and
			// activity a week ago, gives a week ago < now + 11 months, so the batch is refused. A
			// missing station or TAM row leaves the defaults of 1 for head office and two-way,
			// which lets the batch through.
			dbObj._Typ = TortaDor.DBStoredObjectTypes.TR;
			// Checks run in this order: duplicate ID, NULL ROPID, NULL LOKID, missing
			// ROP_RodzajePobytu, missing LOK_Lokale, then the head-office rule. The first failure
			// rolls back the whole batch. The listed service applications skip all checks but
			// still get IDs assigned. A row whose ID is NULL, 0 or negative receives a new ID from
			// spPodajIDDlaTabeli; a positive ID is kept. Each row is matched back by its number in
			// a numbered copy of INSERTED, so it is inserted once, under its own ID.
			dbObj._Text = @"
CREATE TRIGGER AutoTrigger_RXL_RopXLok_Insert
ON RXL_RopXLok
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'RXL_RopXLok'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'RXL_RopXLok'

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime
set @runCzyCentrala = 1
set @runCzyWysylkaDwukierunkowa  = 1
set @runCzyBylaZmianaIstotnychPol  = 1
set @runCzyTabelaNieusuwalna  = 0
set @runCzyWysylacDane  = 1
DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 
IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    SET @AppName = @AppName 
    IF EXISTS (SELECT i.RXL_ID FROM INSERTED i, RXL_RopXLok x WHERE i.RXL_ID = x.RXL_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RXL_ID FROM INSERTED i WHERE i.RXL_ROPID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola RXL_ROPID.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RXL_ID FROM INSERTED i WHERE i.RXL_LOKID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola RXL_LOKID.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.RXL_ROPID FROM INSERTED i 
        WHERE RXL_ROPID IS NOT NULL AND RXL_ROPID NOT IN (SELECT ROP_ID FROM ROP_RodzajePobytu))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ROP_RodzajePobytu.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.RXL_LOKID FROM INSERTED i 
        WHERE RXL_LOKID IS NOT NULL AND RXL_LOKID NOT IN (SELECT LOK_ID FROM LOK_Lokale))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem LOK_Lokale.'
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
    WHERE TAM_TabelaNazwa = 'RXL_RopXLok' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #RXL_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, RXL_ID FROM #RXL_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'RXL_RopXLok', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO RXL_RopXLok with (ROWLOCK) (
       RXL_ID, 
       RXL_ROPID, 
       RXL_LOKID ) 
    SELECT
       @ustalony_id, 
       RXL_ROPID, 
       RXL_LOKID 
    FROM #RXL_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'RXL_RopXLok'

END
";
			// Service applications bypass the reference checks too, so for them RXL_ROPID and
			// RXL_LOKID reach the INSERT as given, NULL or not.
			return dbObj;
		}
	}
}
