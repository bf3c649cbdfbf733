/*
 * Builds a DBStoredObject whose text creates an INSTEAD OF UPDATE trigger on ZDI_ZywienieDiety, so
 * the table changes only through the trigger's own UPDATE. For connections other than the three
 * service application names, the script first checks the whole INSERTED set. It then reads the
 * workstation matched by HOST_NAME() and this table's TAM_TabeleMetadane flags into variables that
 * the loop reuses. A FAST_FORWARD cursor then walks INSERTED row by row: it reads the stored row,
 * decides whether any column changed, applies the head-office rule, writes the row back and logs
 * it. Once the loop ends without an error, spTZM_ZapiszZmiane is called once for the table.
 */
using TortaDor;
namespace LorroVia
{
    /// <summary>
    /// Builds the INSTEAD OF UPDATE trigger for ZDI_ZywienieDiety. For ordinary connections it
    /// rejects key changes, a missing or empty Symbol, a duplicate Symbol, a missing or empty
    /// Nazwa, and a missing Stawka or CzyIndywidualna. It then applies the head-office-only rule
    /// and writes an audit entry per row.
    /// </summary>
    public class AutoTrigger_ZDI_ZywienieDiety_Update
    {
        /// <summary>
        /// Any failed check raises severity 16, rolls back the whole transaction and returns, so no
        /// row in the batch is updated.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // Each call returns a new object with only its name, type and script text set. Nothing
            // here runs the script. Connections named ZALTARENSerwis, ZALTARENSerwisApp or
            // SQLRemoting skip the set checks, the workstation and metadata lookups, the per-row
            // comparison, the head-office rule and the log call. Their rows are still written
            // back, and spTZM_ZapiszZmiane still runs for them.
            DBStoredObject obj = new DBStoredObject();
            // This value equals the trigger name in the CREATE TRIGGER statement inside _Text, so
            // a rename has to change both.
            obj._Name = "AutoTrigger_ZDI_ZywienieDiety_Update";
            // TR marks the object as a trigger, the same type the other trigger builders in this
            // document use.
            obj._Typ = DBStoredObjectTypes.TR;
            // The uniqueness test on Skrot compares INSERTED against the table as it was before
            // the update. Two rows swapping symbols in one statement are therefore rejected.
            // Because LEN ignores trailing spaces, an all-blank nchar(10) Skrot counts as empty. A
            // change to or from NULL also counts as a change. That flag also stays 1 for every
            // later row once set. The audit text uses the new Nazwa for each row, and the log
            // entry uses fixed LOTID 1 and LOPID 1.
            obj._Text = @"
CREATE TRIGGER AutoTrigger_ZDI_ZywienieDiety_Update
ON ZDI_ZywienieDiety
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ZDI_ZywienieDiety'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ZDI_ZywienieDiety'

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
    IF UPDATE (ZDI_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZDI_ID FROM INSERTED i WHERE i.ZDI_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Symbol do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (ZDI_Skrot)
    BEGIN
        IF EXISTS (SELECT i.ZDI_ID from inserted i where len(i.ZDI_Skrot) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustego skrótu do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.ZDI_ID FROM INSERTED i, ZDI_ZywienieDiety x WHERE i.ZDI_Skrot = x.ZDI_Skrot and i.ZDI_ID <> x.ZDI_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim skrócie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.ZDI_ID FROM INSERTED i WHERE i.ZDI_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (ZDI_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.ZDI_ID FROM INSERTED i WHERE LEN(i.ZDI_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

    END

    IF EXISTS (SELECT i.ZDI_ID FROM INSERTED i WHERE i.ZDI_Stawka IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Stawka żywieniowa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZDI_ID FROM INSERTED i WHERE i.ZDI_CzyIndywidualna IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy dieta indywidualna ? do tabeli ' + @NazwaTabeliMianownik + '.'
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
    WHERE TAM_TabelaNazwa = 'ZDI_ZywienieDiety' 

END 

DECLARE 
    @ZDI_ID smallint, 
    @ZDI_Skrot nchar(10), 
    @ZDI_Nazwa nvarchar(50), 
    @ZDI_Opis nvarchar(1000), 
    @ZDI_Stawka decimal(9, 2), 
    @ZDI_CzyIndywidualna bit 

DECLARE 
    @ZDI_ID_old smallint, 
    @ZDI_Skrot_old nchar(10), 
    @ZDI_Nazwa_old nvarchar(50), 
    @ZDI_Opis_old nvarchar(1000), 
    @ZDI_Stawka_old decimal(9, 2), 
    @ZDI_CzyIndywidualna_old bit 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    ZDI_ID, 
    ZDI_Skrot, 
    ZDI_Nazwa, 
    ZDI_Opis, 
    ZDI_Stawka, 
    ZDI_CzyIndywidualna FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @ZDI_ID, 
       @ZDI_Skrot, 
       @ZDI_Nazwa, 
       @ZDI_Opis, 
       @ZDI_Stawka, 
       @ZDI_CzyIndywidualna 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @ZDI_ID_old = ZDI_ID , 
            @ZDI_Skrot_old = ZDI_Skrot , 
            @ZDI_Nazwa_old = ZDI_Nazwa , 
            @ZDI_Opis_old = ZDI_Opis , 
            @ZDI_Stawka_old = ZDI_Stawka , 
            @ZDI_CzyIndywidualna_old = ZDI_CzyIndywidualna  
        FROM ZDI_ZywienieDiety
        WHERE ZDI_ID = @ZDI_ID

        if (
            @ZDI_ID <> @ZDI_ID_old or 
            @ZDI_Skrot <> @ZDI_Skrot_old or 
            @ZDI_Nazwa <> @ZDI_Nazwa_old or 
            (@ZDI_Opis <> @ZDI_Opis_old or (@ZDI_Opis is null and @ZDI_Opis_old is not null) or (@ZDI_Opis is not null and @ZDI_Opis_old is null)) or 
            @ZDI_Stawka <> @ZDI_Stawka_old or 
            @ZDI_CzyIndywidualna <> @ZDI_CzyIndywidualna_old 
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
    UPDATE ZDI_ZywienieDiety with (ROWLOCK) SET 
       ZDI_ID = @ZDI_ID, 
       ZDI_Skrot = @ZDI_Skrot, 
       ZDI_Nazwa = @ZDI_Nazwa, 
       ZDI_Opis = @ZDI_Opis, 
       ZDI_Stawka = @ZDI_Stawka, 
       ZDI_CzyIndywidualna = @ZDI_CzyIndywidualna 
    WHERE ZDI_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT ZDI_ID FROM DELETED) ELSE @ZDI_ID END

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @ZDI_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @ZDI_ID,
            @LOG_Tabela = 'ZDI_ZywienieDiety',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'ZDI_ZywienieDiety'

END
";
            // The write-back finds rows this way. In a one-row update, COUNT(*) on DELETED is 1,
            // so the row is located by the ID taken from DELETED. In a three-row update the count
            // is 3, so each row is located by its own @ZDI_ID from INSERTED. The head-office test
            // compares the last activity date with now plus eleven months. A NULL date is replaced
            // by getdate(), which always passes that test, so the rule then depends only on the
            // other flags. With no matching workstation row, @runCzyCentrala keeps its default of
            // 1, so the edit is allowed.
            return obj;
        }
    }
}
