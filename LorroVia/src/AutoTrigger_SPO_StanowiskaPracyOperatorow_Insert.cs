  
/*
 * Produces a trigger definition as data: CreateStoredObject fills a TortaDor.DBStoredObject with a
 * name, the TR type and the T-SQL of an INSTEAD OF INSERT trigger on
 * SPO_StanowiskaPracyOperatorow, then returns it. Unless APP_NAME() is one of the three service
 * names, the trigger first rejects the batch on a clashing SPO_ID, a NULL, empty or already used
 * SPO_Skrot, a NULL or empty SPO_Nazwa, or the head-office guard. It then copies INSERTED into
 * #SPO_Dodane and walks it with a cursor, inserting each row under a given or fresh ID. For
 * non-service connections it also writes an audit entry per row, and it calls spTZM_ZapiszZmiane
 * once at the end.
 */
namespace LorroVia  
{  
    /// <summary>
    /// Builds the INSTEAD OF INSERT trigger for SPO_StanowiskaPracyOperatorow. The table changes
    /// only through the per-row INSERT inside the cursor loop.
    /// </summary>
    public class AutoTrigger_SPO_StanowiskaPracyOperatorow_Insert  
    {  
        /// <summary>
        /// The uniqueness checks compare only against rows already in the table, not against other
        /// rows in the same batch. Every changed-field flag starts at 1, so on an insert only the
        /// site and metadata flags decide the head-office guard. Any SPO_ID that is NULL or at most
        /// 0 gets a new key from spPodajIDDlaTabeli. Each row is matched back by its number in a
        /// numbered copy of INSERTED, so it is inserted once, under its own ID.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()  
        {  
            // Building the object runs no SQL; the method only sets _Name, _Typ and _Text and
            // returns the object, leaving every other field as the constructor set it.
            var storedObject = new TortaDor.DBStoredObject();  
            // Keep this string identical to the name in the CREATE TRIGGER statement inside _Text;
            // nothing in this method checks that the two agree.
            storedObject._Name = "AutoTrigger_SPO_StanowiskaPracyOperatorow_Insert";  
            // In the trigger text, LEN ignores trailing spaces, so an SPO_Skrot or SPO_Nazwa of
            // only spaces is rejected as empty, e.g. '   ' gives LEN 0. If no STA_Stanowiska row
            // matches HOST_NAME(), @runCzyCentrala keeps its default 1, and if no
            // TAM_TabeleMetadane row names the table, the two-way flag keeps 1; either default
            // lets the head-office guard pass. Audit entries are written only on the non-service
            // path, where SPO_Nazwa has already been checked for NULL, so the log text built from
            // it is not NULL there.
            storedObject._Typ = TortaDor.DBStoredObjectTypes.TR;  
            // Every failed check raises severity 16 and rolls back the caller's transaction. The
            // log entry records the key after assignment, not the ID that was supplied.
            storedObject._Text =  
                @"
CREATE TRIGGER AutoTrigger_SPO_StanowiskaPracyOperatorow_Insert
ON SPO_StanowiskaPracyOperatorow
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'SPO_StanowiskaPracyOperatorow'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'SPO_StanowiskaPracyOperatorow'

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
    IF EXISTS (SELECT i.SPO_ID FROM INSERTED i, SPO_StanowiskaPracyOperatorow x WHERE i.SPO_ID = x.SPO_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SPO_ID FROM INSERTED i WHERE i.SPO_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Symbol.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SPO_ID from inserted i where len(i.SPO_Skrot) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustym skrócie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SPO_ID FROM INSERTED i, SPO_StanowiskaPracyOperatorow x WHERE i.SPO_Skrot = x.SPO_Skrot)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim skrócie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SPO_ID FROM INSERTED i WHERE i.SPO_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SPO_ID FROM INSERTED i WHERE LEN(i.SPO_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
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
    WHERE TAM_TabelaNazwa = 'SPO_StanowiskaPracyOperatorow' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #SPO_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, SPO_ID FROM #SPO_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'SPO_StanowiskaPracyOperatorow', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO SPO_StanowiskaPracyOperatorow with (ROWLOCK) (
       SPO_ID, 
       SPO_Skrot, 
       SPO_Nazwa, 
       SPO_KolorStanowiska, 
       SPO_CzyZablokowane ) 
    SELECT
       @ustalony_id, 
       SPO_Skrot, 
       SPO_Nazwa, 
       SPO_KolorStanowiska, 
       SPO_CzyZablokowane 
    FROM #SPO_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
        SELECT
            @strObiekt = SPO_Nazwa
        FROM #SPO_Dodane 
        WHERE NrWiersza_Dodane = @nr_wiersza

        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Dodano [' +  @strObiekt + '] w tabeli [' + @NazwaTabeliMianownik + ']'
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 2,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @ustalony_id,
            @LOG_Tabela = 'SPO_StanowiskaPracyOperatorow',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'SPO_StanowiskaPracyOperatorow'

END
";
            // Each call builds and returns a new object with the same three values. Rows from the
            // three service connections skip every check and the audit log, yet they still go
            // through ID assignment and the final spTZM_ZapiszZmiane call.
            return storedObject;  
        }  
    }  
} 
