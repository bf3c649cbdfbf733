/*
 * Builds a new DBStoredObject whose SQL text is an INSTEAD OF INSERT trigger on
 * OPG_OperatorzyGrupy, so inserted rows reach the table only through the trigger's own INSERT.
 * Unless APP_NAME() is one of the three listed service names, the trigger validates the rows,
 * refuses the insert on a branch workstation, and writes a log entry after each stored row. Each
 * rejection raises a severity 16 error, rolls back the transaction and returns before any row is
 * stored. A firing that gets past the checks ends with spTZM_ZapiszZmiane for this table.
 */
using System.Linq;
using System.Data.SqlClient;
using System.Transactions;
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_OPG_OperatorzyGrupy_Insert
    {
        /// <summary>
        /// All checks roll back, so their order decides only which message is shown: ID clash,
        /// OPG_Nr below 1, Skrot null, Skrot empty (LEN ignores trailing spaces, so a Skrot of
        /// spaces alone counts), Skrot already used, Nazwa null, Nazwa empty. ID and Skrot are
        /// compared only with rows already in the table, not among rows of the same statement.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // The head office check uses the most recently active workstation row for HOST_NAME()
            // and the metadata row for this table. If either row is absent, the defaults head
            // office 1 and two-way 1 stay in place and the check does not fire. Example: a branch
            // workstation (0) with one-way sending, a deletable table, sending on and last
            // activity yesterday passes the test yesterday < now plus 11 months, so the insert is
            // refused.
            DBStoredObject dbObj = new DBStoredObject();
            dbObj._Name = "AutoTrigger_OPG_OperatorzyGrupy_Insert";
            dbObj._Typ = DBStoredObjectTypes.TR;
            // Rows are copied into #OPG_Dodane with an arbitrary row number because rows with ID 0
            // or NULL cannot be told apart by ID. Example: one statement inserting IDs 0, NULL and
            // 57 calls spPodajIDDlaTabeli twice and keeps 57. Each row is then inserted by its
            // number under the ID chosen for it. The log entry takes OPG_Nazwa as the object name
            // and that ID as its key, and @strObiekt is reset to '' on each pass.
            dbObj._Text = @"
CREATE TRIGGER AutoTrigger_OPG_OperatorzyGrupy_Insert
ON OPG_OperatorzyGrupy
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'OPG_OperatorzyGrupy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'OPG_OperatorzyGrupy'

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
    IF EXISTS (SELECT i.OPG_ID FROM INSERTED i, OPG_OperatorzyGrupy x WHERE i.OPG_ID = x.OPG_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OPG_ID FROM INSERTED i WHERE i.OPG_Nr< 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o niedodatnim numerze.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OPG_ID FROM INSERTED i WHERE i.OPG_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Symbol.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OPG_ID from inserted i where len(i.OPG_Skrot) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustym skrócie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OPG_ID FROM INSERTED i, OPG_OperatorzyGrupy x WHERE i.OPG_Skrot = x.OPG_Skrot)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim skrócie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OPG_ID FROM INSERTED i WHERE i.OPG_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OPG_ID FROM INSERTED i WHERE LEN(i.OPG_Nazwa) < 1)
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
    WHERE TAM_TabelaNazwa = 'OPG_OperatorzyGrupy' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #OPG_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, OPG_ID FROM #OPG_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'OPG_OperatorzyGrupy', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO OPG_OperatorzyGrupy with (ROWLOCK) (
       OPG_ID, 
       OPG_Nr, 
       OPG_Skrot, 
       OPG_Nazwa, 
       OPG_Opis, 
       OPG_RodzajOperatoraInternetowego ) 
    SELECT
       @ustalony_id, 
       OPG_Nr, 
       OPG_Skrot, 
       OPG_Nazwa, 
       OPG_Opis, 
       OPG_RodzajOperatoraInternetowego 
    FROM #OPG_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
        SELECT
            @strObiekt = OPG_Nazwa
        FROM #OPG_Dodane 
        WHERE NrWiersza_Dodane = @nr_wiersza

        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Dodano [' +  @strObiekt + '] w tabeli [' + @NazwaTabeliMianownik + ']'
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 2,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @ustalony_id,
            @LOG_Tabela = 'OPG_OperatorzyGrupy',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'OPG_OperatorzyGrupy'

END
";
            return dbObj;
        }
    }
}
