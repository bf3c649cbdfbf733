/*
 * Builds the definition of an INSTEAD OF UPDATE trigger for ZGN_ZywienieGrupyNazwy, so the
 * database never applies the caller's UPDATE itself; the trigger text writes each row again. For
 * sessions whose APP_NAME is not one of the three service or remoting names, it first rejects the
 * whole batch on a key change, a NULL or empty value, or a missing ZGZ or JEZ parent, then loads
 * the workstation and table-metadata flags once. A cursor over INSERTED then applies the
 * head-office rule per row, writes the row and logs it. spTZM_ZapiszZmiane is called once after
 * the loop for every session.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Replaces UPDATE on ZGN_ZywienieGrupyNazwy: validates the new values, enforces the
    /// head-office rule per row, applies each row itself and logs it.
    /// </summary>
    public class AutoTrigger_ZGN_ZywienieGrupyNazwy_Update
    {
        /// <summary>
        /// Returns a new DBStoredObject on each call, holding the trigger name, type TR and the
        /// full CREATE TRIGGER text; nothing is sent to the database here.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject o = new DBStoredObject();
            // A row's log entry is written only after that row's UPDATE, with LOTID 3 replaced
            // here by LOTID 1 and the new ZGN_Nazwa as the text, so the log shows the name after
            // the change.
            o._Name = @"AutoTrigger_ZGN_ZywienieGrupyNazwy_Update";
            // In the text, @runCzyBylaZmianaIstotnychPol starts at 0 and is set to 1 when any of
            // the four new values differs from the row's current value; nothing resets it inside
            // the loop, so once one row has changed, later rows in the same batch are treated as
            // changed too. A branch station that was active yesterday, with one-way sending, a
            // deletable table and sending enabled, is rejected on its first changed row, and
            // ROLLBACK TRAN also undoes any rows the loop already wrote.
            o._Typ = DBStoredObjectTypes.TR;
            // Outside the service applications the order is fixed: key-change ban, not-null
            // checks, empty-name check, foreign-key checks, then the station and metadata lookup
            // that feeds the per-row head-office test.
            o._Text = @"
CREATE TRIGGER AutoTrigger_ZGN_ZywienieGrupyNazwy_Update
ON ZGN_ZywienieGrupyNazwy
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ZGN_ZywienieGrupyNazwy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ZGN_ZywienieGrupyNazwy'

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
    IF UPDATE (ZGN_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZGN_ID FROM INSERTED i WHERE i.ZGN_ZGZID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Grupa żywionych do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZGN_ID FROM INSERTED i WHERE i.ZGN_JEZID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Język do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZGN_ID FROM INSERTED i WHERE i.ZGN_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (ZGN_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.ZGN_ID FROM INSERTED i WHERE LEN(i.ZGN_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

    END

    IF UPDATE (ZGN_ZGZID)
    BEGIN
        IF EXISTS(SELECT i.ZGN_ZGZID FROM INSERTED i 
            WHERE ZGN_ZGZID IS NOT NULL AND ZGN_ZGZID NOT IN (SELECT ZGZ_ID FROM ZGZ_ZywienieGrupyZywieniowe))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ZGZ_ZywienieGrupyZywieniowe.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (ZGN_JEZID)
    BEGIN
        IF EXISTS(SELECT i.ZGN_JEZID FROM INSERTED i 
            WHERE ZGN_JEZID IS NOT NULL AND ZGN_JEZID NOT IN (SELECT JEZ_ID FROM JEZ_Jezyki))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem JEZ_Jezyki.'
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
    WHERE TAM_TabelaNazwa = 'ZGN_ZywienieGrupyNazwy' 

END 

DECLARE 
    @ZGN_ID int, 
    @ZGN_ZGZID int, 
    @ZGN_JEZID tinyint, 
    @ZGN_Nazwa nvarchar(50) 

DECLARE 
    @ZGN_ID_old int, 
    @ZGN_ZGZID_old int, 
    @ZGN_JEZID_old tinyint, 
    @ZGN_Nazwa_old nvarchar(50) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    ZGN_ID, 
    ZGN_ZGZID, 
    ZGN_JEZID, 
    ZGN_Nazwa FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @ZGN_ID, 
       @ZGN_ZGZID, 
       @ZGN_JEZID, 
       @ZGN_Nazwa 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @ZGN_ID_old = ZGN_ID , 
            @ZGN_ZGZID_old = ZGN_ZGZID , 
            @ZGN_JEZID_old = ZGN_JEZID , 
            @ZGN_Nazwa_old = ZGN_Nazwa  
        FROM ZGN_ZywienieGrupyNazwy
        WHERE ZGN_ID = @ZGN_ID

        if (
            @ZGN_ID <> @ZGN_ID_old or 
            @ZGN_ZGZID <> @ZGN_ZGZID_old or 
            @ZGN_JEZID <> @ZGN_JEZID_old or 
            @ZGN_Nazwa <> @ZGN_Nazwa_old 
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
    UPDATE ZGN_ZywienieGrupyNazwy with (ROWLOCK) SET 
       ZGN_ID = @ZGN_ID, 
       ZGN_ZGZID = @ZGN_ZGZID, 
       ZGN_JEZID = @ZGN_JEZID, 
       ZGN_Nazwa = @ZGN_Nazwa 
    WHERE ZGN_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT ZGN_ID FROM DELETED) ELSE @ZGN_ID END

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @ZGN_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @ZGN_ID,
            @LOG_Tabela = 'ZGN_ZywienieGrupyNazwy',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'ZGN_ZywienieGrupyNazwy'

END
";
            // The per-row UPDATE finds its target through the key in DELETED when exactly one row
            // was updated, and otherwise through the row's own ZGN_ID. For example, a single-row
            // update from a service session that changes ZGN_ID from 5 to 7 still matches the old
            // key, 5. Service and remoting sessions skip validation, the flag lookup and logging,
            // but their rows are still written and spTZM_ZapiszZmiane still runs.
            return o;
        }
    }
}
