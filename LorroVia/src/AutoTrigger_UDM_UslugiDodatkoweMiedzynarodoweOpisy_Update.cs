/*
 * Builds the definition of an INSTEAD OF UPDATE trigger on UDM_UslugiDodatkoweMiedzynarodoweOpisy
 * as a DBStoredObject holding its name, its trigger type and the CREATE TRIGGER text; nothing runs
 * against the database here. In the trigger, sessions other than 'S4HSerwis', 'S4HSerwisApp' and
 * 'SQLRemoting' first have INSERTED validated as a whole, then their workstation and table
 * metadata loaded once. A cursor then walks INSERTED, compares each row with its stored values,
 * applies the head-office rule, writes the row with its own UPDATE and logs it. Service sessions
 * skip the validation, the comparison and the logging, yet every row is still written.
 * spTZM_ZapiszZmiane runs once, after the cursor, for every session that gets that far.
 */
using TortaDor;

namespace LorroVia
{
/// <summary>
/// Builds the INSTEAD OF UPDATE trigger for UDM_UslugiDodatkoweMiedzynarodoweOpisy. Changing the
/// key is refused, and required fields are checked on every update, not only on updated columns.
/// </summary>
public class AutoTrigger_UDM_UslugiDodatkoweMiedzynarodoweOpisy_Update
{
/// <summary>
/// Each call builds a new object from constant text. Because the trigger replaces the update, the
/// row UPDATE inside it is what actually changes the data. SQL Server does not fire an INSTEAD OF
/// trigger again from inside itself on the same table, so that UPDATE goes straight to the table.
/// Its WHERE uses the one DELETED row's UDM_ID when exactly one row was updated; otherwise it uses
/// the UDM_ID from INSERTED. Example: a service session changes one row's key from 5 to 7; DELETED
/// holds 5, so the row with ID 5 is rewritten with ID 7. Other sessions never reach this step when
/// UDM_ID is in the SET list, even when they set it to the same value.
/// </summary>
public static TortaDor.DBStoredObject CreateStoredObject()
{
// Fields are set directly on the new object. Only _Name, _Typ and _Text are filled before it is
// returned.
DBStoredObject t = new DBStoredObject();

// Must match the name in the CREATE TRIGGER statement inside _Text. If one is renamed without the
// other, the stored name and the created trigger differ.
t._Name = "AutoTrigger_UDM_UslugiDodatkoweMiedzynarodoweOpisy_Update";
// The head-office rule in the text rejects a row only when all of these hold: VSSP_CzyCentrala is
// 0 for the workstation found by HOST_NAME(), TAM_CzyWysylkaDwukierunkowa and
// TAM_CzyTabelaNieusuwalna are 0, TAM_CzyWysylacDane is 1, a compared row has changed, and the
// last activity is earlier than now plus eleven months. With no matching STA_Stanowiska row,
// @runCzyCentrala stays 1. With no TAM_TabeleMetadane row, the two-way flag stays 1. Either
// missing row therefore lets the update through. A null activity date becomes GETDATE(), which
// meets the date condition.
t._Typ = DBStoredObjectTypes.TR;

// @runCzyBylaZmianaIstotnychPol starts at 0 and is set to 1 only when a fetched row differs from
// its stored values. It is never set back to 0, so once one row in a multi-row update differs,
// later rows count as changed too. Comparisons use <>, so a change to or from NULL does not count.
// The rows are read from the table before the row UPDATE runs, and the head-office check runs per
// row, so a rejection rolls back rows already written in the same statement. An empty name is
// caught only when UDM_Nazwa is in the SET list. Parent-row checks also run only for updated
// foreign-key columns. Each row is logged with LOG_LOTID 1.
t._Text = @"
CREATE TRIGGER AutoTrigger_UDM_UslugiDodatkoweMiedzynarodoweOpisy_Update
ON UDM_UslugiDodatkoweMiedzynarodoweOpisy
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'UDM_UslugiDodatkoweMiedzynarodoweOpisy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'UDM_UslugiDodatkoweMiedzynarodoweOpisy'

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
    IF UPDATE (UDM_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.UDM_ID FROM INSERTED i WHERE i.UDM_UDHID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.UDM_ID FROM INSERTED i WHERE i.UDM_JEZID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Język do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.UDM_ID FROM INSERTED i WHERE i.UDM_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (UDM_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.UDM_ID FROM INSERTED i WHERE LEN(i.UDM_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

    END

    IF EXISTS (SELECT i.UDM_ID FROM INSERTED i WHERE i.UDM_Opis IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Opis do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (UDM_UDHID)
    BEGIN
        IF EXISTS(SELECT i.UDM_UDHID FROM INSERTED i 
            WHERE UDM_UDHID IS NOT NULL AND UDM_UDHID NOT IN (SELECT UDH_ID FROM UDH_UslugiDodatkoweHotel))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem UDH_UslugiDodatkoweHotel.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (UDM_JEZID)
    BEGIN
        IF EXISTS(SELECT i.UDM_JEZID FROM INSERTED i 
            WHERE UDM_JEZID IS NOT NULL AND UDM_JEZID NOT IN (SELECT JEZ_ID FROM JEZ_Jezyki))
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
    WHERE TAM_TabelaNazwa = 'UDM_UslugiDodatkoweMiedzynarodoweOpisy' 

END 

DECLARE 
    @UDM_ID int, 
    @UDM_UDHID int, 
    @UDM_JEZID tinyint, 
    @UDM_Nazwa nvarchar(50), 
    @UDM_Opis nvarchar(1000) 

DECLARE 
    @UDM_ID_old int, 
    @UDM_UDHID_old int, 
    @UDM_JEZID_old tinyint, 
    @UDM_Nazwa_old nvarchar(50), 
    @UDM_Opis_old nvarchar(1000) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    UDM_ID, 
    UDM_UDHID, 
    UDM_JEZID, 
    UDM_Nazwa, 
    UDM_Opis FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @UDM_ID, 
       @UDM_UDHID, 
       @UDM_JEZID, 
       @UDM_Nazwa, 
       @UDM_Opis 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @UDM_ID_old = UDM_ID , 
            @UDM_UDHID_old = UDM_UDHID , 
            @UDM_JEZID_old = UDM_JEZID , 
            @UDM_Nazwa_old = UDM_Nazwa , 
            @UDM_Opis_old = UDM_Opis  
        FROM UDM_UslugiDodatkoweMiedzynarodoweOpisy
        WHERE UDM_ID = @UDM_ID

        if (
            @UDM_ID <> @UDM_ID_old or 
            @UDM_UDHID <> @UDM_UDHID_old or 
            @UDM_JEZID <> @UDM_JEZID_old or 
            @UDM_Nazwa <> @UDM_Nazwa_old or 
            @UDM_Opis <> @UDM_Opis_old 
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
    UPDATE UDM_UslugiDodatkoweMiedzynarodoweOpisy with (ROWLOCK) SET 
       UDM_ID = @UDM_ID, 
       UDM_UDHID = @UDM_UDHID, 
       UDM_JEZID = @UDM_JEZID, 
       UDM_Nazwa = @UDM_Nazwa, 
       UDM_Opis = @UDM_Opis 
    WHERE UDM_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT UDM_ID FROM DELETED) ELSE @UDM_ID END

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @UDM_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @UDM_ID,
            @LOG_Tabela = 'UDM_UslugiDodatkoweMiedzynarodoweOpisy',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'UDM_UslugiDodatkoweMiedzynarodoweOpisy'

END
";

// The caller takes ownership of the built object.
return t; }
}
}
