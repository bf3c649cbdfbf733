/*
 * Supplies the SQL text of an INSTEAD OF UPDATE trigger on KNF_Konfiguracja, so the trigger itself
 * must write each row or the update is lost. For ordinary sessions it first checks the whole
 * INSERTED set, then reads the calling workstation and this table's metadata flags. A cursor then
 * walks INSERTED row by row, compares each row with the stored one, may refuse the change outside
 * head office, writes the row and logs it. A failed check raises an error, rolls back the
 * transaction and leaves the trigger, so rows already written are undone too.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// The class holds only the factory below, and the object it builds carries the name, type TR
    /// and text.
    /// </summary>
    public class AutoTrigger_KNF_Konfiguracja_Update
    {
        /// <summary>
        /// The key check uses UPDATE(KNF_ID), so any statement naming KNF_ID in its SET list is
        /// refused, even if the value stays the same. A NULL name, value or lock flag is refused
        /// for every row. The empty-name check runs only when KNF_Nazwa is set and uses LEN, which
        /// ignores trailing spaces, so a name of three spaces also fails.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // The head-office refusal needs all of these at once: not head office, one-way
            // sending, a deletable table, a change seen, data sending on, and a last activity date
            // earlier than eleven months from now. A workstation active yesterday passes that date
            // test. A missing activity date becomes the current time, which passes as well.
            DBStoredObject obj = new DBStoredObject();
            // Name, value and lock flag are compared with plain <>, which relies on the NULL
            // checks above, and only the description handles NULL explicitly. The old values are
            // read from the table, which still holds this row unchanged because the trigger has
            // not written it yet.
            obj._Name = "AutoTrigger_KNF_Konfiguracja_Update";
            // The write copies all five columns from the cursor row. When DELETED holds exactly
            // one row, its KNF_ID picks the target row. With several rows, each is matched by the
            // KNF_ID it carries in INSERTED.
            obj._Typ = DBStoredObjectTypes.TR;
            // Sessions named S4HSerwis, S4HSerwisApp or SQLRemoting skip every check, the old-
            // value comparison and the log entry, but still get the write and the change mark. The
            // workstation lookup picks the newest-active row for HOST_NAME(); if none matches, the
            // defaults stay (head office, two-way sending) and the head-office block cannot fire.
            // A change to or from NULL also counts as a change. The change flag is never reset
            // inside the loop, so once one row differs, every later row is treated as changed too.
            // spTZM_ZapiszZmiane runs once per statement, after the cursor is closed.
            obj._Text = @"
CREATE TRIGGER AutoTrigger_KNF_Konfiguracja_Update
ON KNF_Konfiguracja
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'KNF_Konfiguracja'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'KNF_Konfiguracja'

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
    IF UPDATE (KNF_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KNF_ID FROM INSERTED i WHERE i.KNF_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (KNF_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.KNF_ID FROM INSERTED i WHERE LEN(i.KNF_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

    END

    IF EXISTS (SELECT i.KNF_ID FROM INSERTED i WHERE i.KNF_Wartosc IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Wartość do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KNF_ID FROM INSERTED i WHERE i.KNF_CzyZablokowany IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy zablokowany do tabeli ' + @NazwaTabeliMianownik + '.'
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
    FROM dbo.TAM_TabeleMetadane with (NOLOCK)
    WHERE TAM_TabelaNazwa = 'KNF_Konfiguracja' 

END 

DECLARE 
    @KNF_ID int, 
    @KNF_Nazwa nvarchar(50), 
    @KNF_Opis nvarchar(1000), 
    @KNF_Wartosc nvarchar(1000), 
    @KNF_CzyZablokowany bit 

DECLARE 
    @KNF_ID_old int, 
    @KNF_Nazwa_old nvarchar(50), 
    @KNF_Opis_old nvarchar(1000), 
    @KNF_Wartosc_old nvarchar(1000), 
    @KNF_CzyZablokowany_old bit 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    KNF_ID, 
    KNF_Nazwa, 
    KNF_Opis, 
    KNF_Wartosc, 
    KNF_CzyZablokowany FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @KNF_ID, 
       @KNF_Nazwa, 
       @KNF_Opis, 
       @KNF_Wartosc, 
       @KNF_CzyZablokowany 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @KNF_ID_old = KNF_ID , 
            @KNF_Nazwa_old = KNF_Nazwa , 
            @KNF_Opis_old = KNF_Opis , 
            @KNF_Wartosc_old = KNF_Wartosc , 
            @KNF_CzyZablokowany_old = KNF_CzyZablokowany  
        FROM KNF_Konfiguracja
        WHERE KNF_ID = @KNF_ID

        if (
            @KNF_ID <> @KNF_ID_old or 
            @KNF_Nazwa <> @KNF_Nazwa_old or 
            (@KNF_Opis <> @KNF_Opis_old or (@KNF_Opis is null and @KNF_Opis_old is not null) or (@KNF_Opis is not null and @KNF_Opis_old is null)) or 
            @KNF_Wartosc <> @KNF_Wartosc_old or 
            @KNF_CzyZablokowany <> @KNF_CzyZablokowany_old 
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
    UPDATE KNF_Konfiguracja with (ROWLOCK) SET 
       KNF_ID = @KNF_ID, 
       KNF_Nazwa = @KNF_Nazwa, 
       KNF_Opis = @KNF_Opis, 
       KNF_Wartosc = @KNF_Wartosc, 
       KNF_CzyZablokowany = @KNF_CzyZablokowany 
    WHERE KNF_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT KNF_ID FROM DELETED) ELSE @KNF_ID END

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @KNF_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @KNF_ID,
            @LOG_Tabela = 'KNF_Konfiguracja',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'KNF_Konfiguracja'

END
";
            // Each written row is logged with its KNF_ID as key, even if nothing changed. For
            // example, the name Waluta gives 'Zmieniono [Waluta] w tabeli [KNF_Konfiguracja]'.
            // Operator and workstation IDs stay NULL when no workstation row matched.
            return obj;
        }

    }
}
