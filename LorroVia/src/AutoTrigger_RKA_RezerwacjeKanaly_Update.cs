/*
 * Supplies the definition of an INSTEAD OF UPDATE trigger on RKA_RezerwacjeKanaly as a
 * DBStoredObject holding a name, a type and the T-SQL text. For ordinary clients, the trigger
 * first rejects a key change or a bad name. It then looks up the caller's workstation by
 * HOST_NAME() and the table's row in TAM_TabeleMetadane. The run flags start as head office,
 * two-way sending and data sending, so if no workstation or metadata row matches, those defaults
 * stay and the head-office block cannot fire. A cursor over INSERTED then handles each row in
 * turn: it compares the row with the stored one, applies the head-office check, writes the row
 * back and logs it through spLOG_ZapiszAuto, and after the loop spTZM_ZapiszZmiane records the
 * table change once for the whole statement.
 */
using TortaDor;

namespace LorroVia
{   public class AutoTrigger_RKA_RezerwacjeKanaly_Update
    {
        /// <summary>
        /// Builds the INSTEAD OF UPDATE trigger for RKA_RezerwacjeKanaly. A key change, a null or
        /// empty name, or a name already used by another row rolls back the statement.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // The object starts empty, and the three assignments below fill _Name, _Typ and _Text
            // before it is handed back.
            DBStoredObject objDBStoredObject = new DBStoredObject();

// This value equals the trigger name in the CREATE TRIGGER statement inside _Text, so a rename has
// to change both strings to keep them equal.
objDBStoredObject._Name = "AutoTrigger_RKA_RezerwacjeKanaly_Update";
// TR marks the object as a trigger, in line with the CREATE TRIGGER in the text below. In that
// text, each row's UPDATE finds its target by the RKA_ID of the single DELETED row when the
// statement touched one row, and by the fetched RKA_ID otherwise. For example, a three-row update
// matches each row by its own id. This works because key changes are rejected for ordinary
// clients.
objDBStoredObject._Typ = DBStoredObjectTypes.TR; //5
// The duplicate-name check compares against the rows as stored, before this update. So two rows in
// one statement swapping names are rejected. The change flag starts at 0 and is set only when a
// compared non-null value differs. After it is set it stays 1 for the rest of the rows. The three
// service application names bypass validation, the head-office block and logging, but still apply
// the update and record the table change.
objDBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_RKA_RezerwacjeKanaly_Update
ON RKA_RezerwacjeKanaly
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'RKA_RezerwacjeKanaly'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'RKA_RezerwacjeKanaly'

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
    IF UPDATE (RKA_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RKA_ID FROM INSERTED i WHERE i.RKA_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (RKA_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.RKA_ID FROM INSERTED i WHERE LEN(i.RKA_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.RKA_ID FROM INSERTED i, RKA_RezerwacjeKanaly x WHERE i.RKA_Nazwa = x.RKA_Nazwa and i.RKA_ID <> x.RKA_ID)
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
    WHERE TAM_TabelaNazwa = 'RKA_RezerwacjeKanaly' 

END 

DECLARE 
    @RKA_ID int, 
    @RKA_Nazwa nvarchar(50) 

DECLARE 
    @RKA_ID_old int, 
    @RKA_Nazwa_old nvarchar(50) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    RKA_ID, 
    RKA_Nazwa FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @RKA_ID, 
       @RKA_Nazwa 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @RKA_ID_old = RKA_ID , 
            @RKA_Nazwa_old = RKA_Nazwa  
        FROM RKA_RezerwacjeKanaly
        WHERE RKA_ID = @RKA_ID

        if (
            @RKA_ID <> @RKA_ID_old or 
            @RKA_Nazwa <> @RKA_Nazwa_old 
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
    UPDATE RKA_RezerwacjeKanaly with (ROWLOCK) SET 
       RKA_ID = @RKA_ID, 
       RKA_Nazwa = @RKA_Nazwa 
    WHERE RKA_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT RKA_ID FROM DELETED) ELSE @RKA_ID END

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @RKA_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @RKA_ID,
            @LOG_Tabela = 'RKA_RezerwacjeKanaly',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'RKA_RezerwacjeKanaly'

END
";
            // The caller gets the definition back unexecuted.
            return objDBStoredObject;
        }
    }
}
