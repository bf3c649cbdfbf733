/*
 * Builds an INSTEAD OF UPDATE trigger for LAL_LicznikiAlkoholi, returned as a DBStoredObject
 * holding the CREATE TRIGGER text. For callers other than the three service application names, the
 * trigger validates the new symbol and name values and loads station and table metadata. It then
 * walks INSERTED with a cursor: each row is compared with its stored values, may be refused
 * outside the central office, and is written back with an UPDATE. For the same callers, each row
 * is also logged through spLOG_ZapiszAuto. spTZM_ZapiszZmiane is called once after the loop.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Stateless holder for the static factory below.
    /// </summary>
    public class AutoTrigger_LAL_LicznikiAlkoholi_Update
    {
        public static DBStoredObject CreateStoredObject()
        {
            var obj = new DBStoredObject();
            obj._Name = "AutoTrigger_LAL_LicznikiAlkoholi_Update";
            obj._Typ = DBStoredObjectTypes.TR;
            // Validation stops at the first failure. Any UPDATE whose SET list names LAL_ID is
            // refused even if the value is unchanged, because UPDATE() reports an assigned column,
            // not a changed one. A NULL LAL_Skrot or LAL_Nazwa is refused for every row, while the
            // empty-value and duplicate-symbol checks run only when that column is assigned. LEN
            // ignores trailing spaces, so a symbol made only of spaces counts as empty.
            obj._Text = @"
CREATE TRIGGER AutoTrigger_LAL_LicznikiAlkoholi_Update
ON LAL_LicznikiAlkoholi
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'LAL_LicznikiAlkoholi'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'LAL_LicznikiAlkoholi'

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime  
set @runCzyCentrala = 1
set @runCzyWysylkaDwukierunkowa  = 1
set @runCzyBylaZmianaIstotnychPol  = 0
set @runCzyTabelaNieusuwalna  = 0
set @runCzyWysylacDane  = 1
DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 
IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    SET @AppName = @AppName 
    IF UPDATE (LAL_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.LAL_ID FROM INSERTED i WHERE i.LAL_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Symbol do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (LAL_Skrot)
    BEGIN
        IF EXISTS (SELECT i.LAL_ID from inserted i where len(i.LAL_Skrot) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustego skrótu do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.LAL_ID FROM INSERTED i, LAL_LicznikiAlkoholi x WHERE i.LAL_Skrot = x.LAL_Skrot and i.LAL_ID <> x.LAL_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim skrócie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.LAL_ID FROM INSERTED i WHERE i.LAL_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (LAL_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.LAL_ID FROM INSERTED i WHERE LEN(i.LAL_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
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
    WHERE TAM_TabelaNazwa = 'LAL_LicznikiAlkoholi' 

END 

DECLARE 
    @LAL_ID int, 
    @LAL_Skrot nchar(10), 
    @LAL_Nazwa nvarchar(50) 

DECLARE 
    @LAL_ID_old int, 
    @LAL_Skrot_old nchar(10), 
    @LAL_Nazwa_old nvarchar(50) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    LAL_ID, 
    LAL_Skrot, 
    LAL_Nazwa FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @LAL_ID, 
       @LAL_Skrot, 
       @LAL_Nazwa 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @LAL_ID_old = LAL_ID , 
            @LAL_Skrot_old = LAL_Skrot , 
            @LAL_Nazwa_old = LAL_Nazwa  
        FROM LAL_LicznikiAlkoholi
        WHERE LAL_ID = @LAL_ID

        if (
            @LAL_ID <> @LAL_ID_old or 
            @LAL_Skrot <> @LAL_Skrot_old or 
            @LAL_Nazwa <> @LAL_Nazwa_old 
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
    UPDATE LAL_LicznikiAlkoholi with (ROWLOCK) SET 
       LAL_ID = @LAL_ID, 
       LAL_Skrot = @LAL_Skrot, 
       LAL_Nazwa = @LAL_Nazwa 
    WHERE LAL_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT LAL_ID FROM DELETED) ELSE @LAL_ID END

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @LAL_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @LAL_ID,
            @LOG_Tabela = 'LAL_LicznikiAlkoholi',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'LAL_LicznikiAlkoholi'

END
";
            // In the returned text, each log entry uses the row's LAL_ID as its key and a message
            // built from the new LAL_Nazwa. @runOPRID and @runSTAID stay NULL when no station row
            // matched HOST_NAME().
            return obj;
        }
    }
}
