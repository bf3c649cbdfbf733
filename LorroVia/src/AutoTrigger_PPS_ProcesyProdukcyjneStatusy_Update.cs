/*
 * Builds the SQL Server text of an INSTEAD OF UPDATE trigger on PPS_ProcesyProdukcyjneStatusy and
 * wraps it in a TortaDor.DBStoredObject together with its name and type. For ordinary callers, the
 * trigger first rejects four kinds of change: a key change, a NULL name, an empty name, or a name
 * already held by another row. It then reads workstation flags found by HOST_NAME() and table
 * flags from TAM_TabeleMetadane. A cursor over INSERTED compares each row with its stored copy,
 * applies the head-office block, writes the row and logs it. Callers whose APP_NAME() is one of
 * the three service names skip straight to the per-row writes.
 */
namespace LorroVia
{
    /// <summary>
    /// Builds an INSTEAD OF UPDATE trigger on PPS_ProcesyProdukcyjneStatusy that validates and
    /// writes each row.
    /// </summary>
    public class AutoTrigger_PPS_ProcesyProdukcyjneStatusy_Update
    {
        /// <summary>
        /// Takes no input and keeps no state, so every call builds and returns a new object with
        /// the same three values.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            // The defaults set inside the text mean head office and two-way sending. When no
            // workstation or TAM row matches, they stay in place and the head-office block is
            // never taken.
            TortaDor.DBStoredObject dbObj = new TortaDor.DBStoredObject();
            // This string is the same as the name in the CREATE TRIGGER text below, so the two
            // must be changed together.
            dbObj._Name = "AutoTrigger_PPS_ProcesyProdukcyjneStatusy_Update";
            // TR is the type value given by every trigger builder in these files.
            dbObj._Typ = TortaDor.DBStoredObjectTypes.TR;
            // Same rules as RAP, plus name uniqueness. When PPS_Nazwa is in SET, any new name
            // equal to another row's name aborts the batch. Two rows renamed to the same value
            // within one statement are checked only against the stored names, not against each
            // other. Rows are compared with their stored values one by one, and the head-office
            // rule applies once any row has changed. The service applications skip validation and
            // logging but still write. spTZM_ZapiszZmiane runs once at the end.
            dbObj._Text = @"
CREATE TRIGGER AutoTrigger_PPS_ProcesyProdukcyjneStatusy_Update
ON PPS_ProcesyProdukcyjneStatusy
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'PPS_ProcesyProdukcyjneStatusy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'PPS_ProcesyProdukcyjneStatusy'

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime  
set @runCzyCentrala = 1
set @runCzyWysylkaDwukierunkowa  = 1
set @runCzyBylaZmianaIstotnychPol  = 0
set @runCzyTabelaNieusuwalna  = 0
set @runCzyWysylacDane  = 1
DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 
IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    SET @AppName = @AppName 
    IF UPDATE (PPS_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PPS_ID FROM INSERTED i WHERE i.PPS_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa statusu do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (PPS_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.PPS_ID FROM INSERTED i WHERE LEN(i.PPS_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.PPS_ID FROM INSERTED i, PPS_ProcesyProdukcyjneStatusy x WHERE i.PPS_Nazwa = x.PPS_Nazwa and i.PPS_ID <> x.PPS_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takiej nazwie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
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
    FROM dbo.TAM_TabeleMetadane with (NOLOCK)
    WHERE TAM_TabelaNazwa = 'PPS_ProcesyProdukcyjneStatusy' 

END 

DECLARE 
    @PPS_ID int, 
    @PPS_Nazwa nvarchar(50) 

DECLARE 
    @PPS_ID_old int, 
    @PPS_Nazwa_old nvarchar(50) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    PPS_ID, 
    PPS_Nazwa FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @PPS_ID, 
       @PPS_Nazwa 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @PPS_ID_old = PPS_ID , 
            @PPS_Nazwa_old = PPS_Nazwa  
        FROM PPS_ProcesyProdukcyjneStatusy
        WHERE PPS_ID = @PPS_ID

        if (
            @PPS_ID <> @PPS_ID_old or 
            @PPS_Nazwa <> @PPS_Nazwa_old 
        )
        BEGIN 
            set @runCzyBylaZmianaIstotnychPol = 1 
        END 

        if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1  and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
        BEGIN 
            SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END 
    END
    UPDATE PPS_ProcesyProdukcyjneStatusy with (ROWLOCK) SET 
       PPS_ID = @PPS_ID, 
       PPS_Nazwa = @PPS_Nazwa 
    WHERE PPS_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT PPS_ID FROM DELETED) ELSE @PPS_ID END

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @PPS_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @PPS_ID,
            @LOG_Tabela = 'PPS_ProcesyProdukcyjneStatusy',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'PPS_ProcesyProdukcyjneStatusy'

END
";


            // Returns the object with its text complete. In that text, the duplicate-name check
            // leaves each row out of its own comparison. Renaming row 5 to its current name
            // passes, but renaming it to a name held by row 7 aborts. When exactly one row was
            // updated, the final UPDATE targets the id in DELETED; otherwise it targets the
            // cursor's PPS_ID. For ordinary callers the two ids are equal, because key changes are
            // refused. Each written row is then logged with LOTID 1 under its new name.
            return dbObj;

        }
    }
}
