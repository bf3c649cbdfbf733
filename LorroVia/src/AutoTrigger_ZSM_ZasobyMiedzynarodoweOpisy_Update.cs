
/*
 * Builds the stored-object description of an INSTEAD OF UPDATE trigger on
 * ZSM_ZasobyMiedzynarodoweOpisy, holding its name, type and full CREATE TRIGGER text; nothing runs
 * against a database here. The trigger replaces the update, so its cursor over INSERTED must write
 * every row back itself, or the update would be lost. For connections whose APP_NAME is not one of
 * the three listed names, it first checks the rows and loads workstation and table metadata. It
 * then compares each new row with the stored one and writes one log entry per row. For every
 * connection it ends by calling spTZM_ZapiszZmiane once with the table name.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_ZSM_ZasobyMiedzynarodoweOpisy_Update
    {
        /// <summary>
        /// Returns a new object on each call with three fields set, leaving to the caller what is
        /// done with the text.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject obj = new DBStoredObject();
            // This name matches the one in the CREATE TRIGGER statement of the text, so both must
            // change together.
            obj._Name = "AutoTrigger_ZSM_ZasobyMiedzynarodoweOpisy_Update";
            obj._Typ = DBStoredObjectTypes.TR;
            // Any failed check raises a severity 16 error and rolls back the whole transaction, so
            // no row of the statement is kept. The key check and the empty-name check run only
            // when their column is in the SET list. The NULL checks on ZASID, JEZID, Nazwa and
            // Opis test every INSERTED row, and LEN ignores trailing spaces, so a name of '  '
            // counts as empty. The workstation row is the one for HOST_NAME() with the latest
            // activity date; if none matches, the default central = 1 stays and the central-only
            // check never fires.
            obj._Text = @"
CREATE TRIGGER AutoTrigger_ZSM_ZasobyMiedzynarodoweOpisy_Update
ON ZSM_ZasobyMiedzynarodoweOpisy
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ZSM_ZasobyMiedzynarodoweOpisy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ZSM_ZasobyMiedzynarodoweOpisy'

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
    IF UPDATE (ZSM_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZSM_ID FROM INSERTED i WHERE i.ZSM_ZASID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZSM_ID FROM INSERTED i WHERE i.ZSM_JEZID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZSM_ID FROM INSERTED i WHERE i.ZSM_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (ZSM_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.ZSM_ID FROM INSERTED i WHERE LEN(i.ZSM_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

    END

    IF EXISTS (SELECT i.ZSM_ID FROM INSERTED i WHERE i.ZSM_Opis IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (ZSM_ZASID)
    BEGIN
        IF EXISTS(SELECT i.ZSM_ZASID FROM INSERTED i 
            WHERE ZSM_ZASID IS NOT NULL AND ZSM_ZASID NOT IN (SELECT ZAS_ID FROM ZAS_Zasoby))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ZAS_Zasoby.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (ZSM_JEZID)
    BEGIN
        IF EXISTS(SELECT i.ZSM_JEZID FROM INSERTED i 
            WHERE ZSM_JEZID IS NOT NULL AND ZSM_JEZID NOT IN (SELECT JEZ_ID FROM JEZ_Jezyki))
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
    WHERE TAM_TabelaNazwa = 'ZSM_ZasobyMiedzynarodoweOpisy' 

END 

DECLARE 
    @ZSM_ID int, 
    @ZSM_ZASID int, 
    @ZSM_JEZID tinyint, 
    @ZSM_Nazwa nvarchar(50), 
    @ZSM_Opis nvarchar(1000) 

DECLARE 
    @ZSM_ID_old int, 
    @ZSM_ZASID_old int, 
    @ZSM_JEZID_old tinyint, 
    @ZSM_Nazwa_old nvarchar(50), 
    @ZSM_Opis_old nvarchar(1000) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    ZSM_ID, 
    ZSM_ZASID, 
    ZSM_JEZID, 
    ZSM_Nazwa, 
    ZSM_Opis FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @ZSM_ID, 
       @ZSM_ZASID, 
       @ZSM_JEZID, 
       @ZSM_Nazwa, 
       @ZSM_Opis 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @ZSM_ID_old = ZSM_ID , 
            @ZSM_ZASID_old = ZSM_ZASID , 
            @ZSM_JEZID_old = ZSM_JEZID , 
            @ZSM_Nazwa_old = ZSM_Nazwa , 
            @ZSM_Opis_old = ZSM_Opis  
        FROM ZSM_ZasobyMiedzynarodoweOpisy
        WHERE ZSM_ID = @ZSM_ID

        if (
            @ZSM_ID <> @ZSM_ID_old or 
            @ZSM_ZASID <> @ZSM_ZASID_old or 
            @ZSM_JEZID <> @ZSM_JEZID_old or 
            @ZSM_Nazwa <> @ZSM_Nazwa_old or 
            @ZSM_Opis <> @ZSM_Opis_old 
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
    UPDATE ZSM_ZasobyMiedzynarodoweOpisy with (ROWLOCK) SET 
       ZSM_ID = @ZSM_ID, 
       ZSM_ZASID = @ZSM_ZASID, 
       ZSM_JEZID = @ZSM_JEZID, 
       ZSM_Nazwa = @ZSM_Nazwa, 
       ZSM_Opis = @ZSM_Opis 
    WHERE ZSM_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT ZSM_ID FROM DELETED) ELSE @ZSM_ID END

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @ZSM_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @ZSM_ID,
            @LOG_Tabela = 'ZSM_ZasobyMiedzynarodoweOpisy',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'ZSM_ZasobyMiedzynarodoweOpisy'

END
";
            // In the text's loop, a row counts as changed when any column differs from the stored
            // row; a NULL on either side compares as unknown and does not count, and once set the
            // flag stays set for later rows. The update finds its target by the DELETED key when
            // exactly one row was updated, so a one-row key change from a listed application, say
            // 5 to 7, updates row 5; with more rows it matches on the new key. The central-only
            // error also needs the metadata flags and an activity date earlier than eleven months
            // from now.
            return obj;
        }

    }
}
