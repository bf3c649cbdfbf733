/*
 * Builds the definition of an INSTEAD OF INSERT trigger on UZU_UliceZamianaUlic as a name, a type
 * and the full T-SQL creation text, and returns it. The trigger rejects the whole insert batch
 * when any row reuses an existing ID or lacks either street ID, or when the workstation may not
 * change the table outside the centre. It then inserts the rows one by one, assigning new IDs
 * where needed, and records one table change at the end.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_UZU_UliceZamianaUlic_Insert
    {
        /// <summary>
        /// Each call returns a new object with fixed content; the method itself runs no SQL.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbStoredObject = new DBStoredObject();

			// The name is the same as the one after CREATE TRIGGER in the text.
			dbStoredObject._Name = "AutoTrigger_UZU_UliceZamianaUlic_Insert";
			dbStoredObject._Typ = DBStoredObjectTypes.TR;
			// In the trigger, rows are numbered 1..n in no set order into #UZU_Dodane, and each
			// cursor pass inserts only the row with the current number, so two rows that both have
			// ID 0 still go in separately, each with its own ID.
			dbStoredObject._Text="\r\n"; 
			// Validation and the centre rule run only when APP_NAME() is none of the three listed
			// names; for those callers the rows go straight to the insert loop. Any failing check
			// raises severity 16, rolls back the transaction and returns, so one bad row stops
			// every row. For example, a batch of three rows with UZU_ID 0 passes the ID check
			// unless a row with ID 0 already exists, and each row then gets a fresh ID from
			// spPodajIDDlaTabeli. The inner INSERT into the same table does not fire this INSTEAD
			// OF trigger again.
			dbStoredObject._Text+=@"CREATE TRIGGER AutoTrigger_UZU_UliceZamianaUlic_Insert
ON UZU_UliceZamianaUlic
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'UZU_UliceZamianaUlic'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'UZU_UliceZamianaUlic'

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
    IF EXISTS (SELECT i.UZU_ID FROM INSERTED i, UZU_UliceZamianaUlic x WHERE i.UZU_ID = x.UZU_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.UZU_ID FROM INSERTED i WHERE i.UZU_ULIIDUsuwany IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola UZU_ULIIDUsuwany.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.UZU_ID FROM INSERTED i WHERE i.UZU_ULIIDZastepujacy IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola UZU_ULIIDZastepujacy.'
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
    WHERE TAM_TabelaNazwa = 'UZU_UliceZamianaUlic' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #UZU_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, UZU_ID FROM #UZU_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'UZU_UliceZamianaUlic', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO UZU_UliceZamianaUlic with (ROWLOCK) (
       UZU_ID, 
       UZU_ULIIDUsuwany, 
       UZU_ULIIDZastepujacy ) 
    SELECT
       @ustalony_id, 
       UZU_ULIIDUsuwany, 
       UZU_ULIIDZastepujacy 
    FROM #UZU_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'UZU_UliceZamianaUlic'

END
";

            // The returned text calls spTZM_ZapiszZmiane once after the loop, for every caller and
            // even when the batch held no rows.
            return dbStoredObject;
        }
    }
}
