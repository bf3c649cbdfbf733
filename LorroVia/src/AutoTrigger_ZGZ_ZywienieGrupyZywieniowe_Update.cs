/*
 * Generates the T-SQL for an INSTEAD OF UPDATE trigger on ZGZ_ZywienieGrupyZywieniowe and wraps it
 * with its name and type in a DBStoredObject. The work happens in the SQL once the trigger exists.
 * Checks and the station and metadata lookups run only when APP_NAME() is not ZALTARENSerwis,
 * ZALTARENSerwisApp or SQLRemoting. Connections with those names go straight to the row-by-row
 * write-back. A cursor over INSERTED compares each row with the stored one, may reject the
 * statement, writes the row and logs it. spTZM_ZapiszZmiane is called once after the loop for
 * every connection.
 */
using System.Linq;
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the INSTEAD OF UPDATE trigger for ZGZ_ZywienieGrupyZywieniowe. It validates the new
    /// values, blocks branch edits, applies the update row by row and writes a log entry for each
    /// row.
    /// </summary>
    public class AutoTrigger_ZGZ_ZywienieGrupyZywieniowe_Update
    {
        /// <summary>
        /// In the trigger, each failed check raises severity 16, rolls back and returns, so one bad
        /// row rejects the whole statement. Null checks on Skrot, Nazwa, Stawka and CzyZablokowana
        /// always run, but the empty-string and foreign-key checks run only when UPDATE() reports
        /// the column in the SET list, and a null foreign key passes. Because the trigger is
        /// INSTEAD OF, the Symbol duplicate test compares against stored values. For example, if
        /// one row is set to 'A' while another row that still holds 'A' is changed to 'B' in the
        /// same statement, the update is rejected.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // In the trigger text below, the write-back matches by the single DELETED ID when
            // exactly one row was updated, and otherwise by each row's own ID. For example, a
            // service connection changing row 5 to ID 7 updates WHERE ZGZ_ID = 5, while a two-row
            // update matches each row by its INSERTED ID. The log entry takes the operator and
            // station found by HOST_NAME(), which stay null when no station row matched, and its
            // text includes the row's Nazwa.
            DBStoredObject dbTrigger = new DBStoredObject();
            // Matches the trigger name in the CREATE TRIGGER statement of _Text.
            dbTrigger._Name = "AutoTrigger_ZGZ_ZywienieGrupyZywieniowe_Update";
            dbTrigger._Typ = DBStoredObjectTypes.TR;
            // The station lookup takes the STA row for HOST_NAME() with the newest activity. If no
            // row matches, @runCzyCentrala keeps its default of 1 and the branch block never
            // fires. A null activity date becomes getdate(), which is always earlier than eleven
            // months ahead. Nullable columns are compared with explicit null tests, because <>
            // against null yields unknown. Skrot, Nazwa, Stawka and CzyZablokowana use plain <>
            // because the earlier null checks cover them. The change flag is never cleared inside
            // the loop, so after one changed row every later row counts as changed.
            dbTrigger._Text = @"
CREATE TRIGGER AutoTrigger_ZGZ_ZywienieGrupyZywieniowe_Update
ON ZGZ_ZywienieGrupyZywieniowe
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ZGZ_ZywienieGrupyZywieniowe'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ZGZ_ZywienieGrupyZywieniowe'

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
    IF UPDATE (ZGZ_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZGZ_ID FROM INSERTED i, ZGZ_ZywienieGrupyZywieniowe x 
    WHERE i.ZGZ_ID <> x.ZGZ_ID and i.ZGZ_Skrot = x.ZGZ_Skrot )
    BEGIN
        SET @Komunikat = 'Nie można zmienić. Istnieje już wpis dla zestawu obiektow: Symbol.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZGZ_ID FROM INSERTED i WHERE i.ZGZ_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Symbol do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (ZGZ_Skrot)
    BEGIN
        IF EXISTS (SELECT i.ZGZ_ID from inserted i where len(i.ZGZ_Skrot) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustego skrótu do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.ZGZ_ID FROM INSERTED i, ZGZ_ZywienieGrupyZywieniowe x WHERE i.ZGZ_Skrot = x.ZGZ_Skrot and i.ZGZ_ID <> x.ZGZ_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim skrócie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.ZGZ_ID FROM INSERTED i WHERE i.ZGZ_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (ZGZ_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.ZGZ_ID FROM INSERTED i WHERE LEN(i.ZGZ_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

    END

    IF EXISTS (SELECT i.ZGZ_ID FROM INSERTED i WHERE i.ZGZ_Stawka IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Stawka żywieniowa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZGZ_ID FROM INSERTED i WHERE i.ZGZ_CzyZablokowana IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy zablokowana ? do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (ZGZ_KONID)
    BEGIN
        IF EXISTS(SELECT i.ZGZ_KONID FROM INSERTED i 
            WHERE ZGZ_KONID IS NOT NULL AND ZGZ_KONID NOT IN (SELECT KON_ID FROM KON_Kontrahenci))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KON_Kontrahenci.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (ZGZ_ZDIID)
    BEGIN
        IF EXISTS(SELECT i.ZGZ_ZDIID FROM INSERTED i 
            WHERE ZGZ_ZDIID IS NOT NULL AND ZGZ_ZDIID NOT IN (SELECT ZDI_ID FROM ZDI_ZywienieDiety))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ZDI_ZywienieDiety.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (ZGZ_ZGZIDNadrzedna)
    BEGIN
        IF EXISTS(SELECT i.ZGZ_ZGZIDNadrzedna FROM INSERTED i 
            WHERE ZGZ_ZGZIDNadrzedna IS NOT NULL AND ZGZ_ZGZIDNadrzedna NOT IN (SELECT ZGZ_ID FROM ZGZ_ZywienieGrupyZywieniowe))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ZGZ_ZywienieGrupyZywieniowe.'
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
    WHERE TAM_TabelaNazwa = 'ZGZ_ZywienieGrupyZywieniowe' 

END 

DECLARE 
    @ZGZ_ID int, 
    @ZGZ_Skrot nchar(10), 
    @ZGZ_Nazwa nvarchar(50), 
    @ZGZ_KONID int, 
    @ZGZ_ZDIID smallint, 
    @ZGZ_Stawka decimal(9, 3), 
    @ZGZ_IloscOsob int, 
    @ZGZ_DataRozpoczecia smalldatetime, 
    @ZGZ_DataZakonczenia smalldatetime, 
    @ZGZ_Opis nvarchar(1000), 
    @ZGZ_KosztOsobodnia decimal(9, 2), 
    @ZGZ_ZGZIDNadrzedna int, 
    @ZGZ_CzyZablokowana bit 

DECLARE 
    @ZGZ_ID_old int, 
    @ZGZ_Skrot_old nchar(10), 
    @ZGZ_Nazwa_old nvarchar(50), 
    @ZGZ_KONID_old int, 
    @ZGZ_ZDIID_old smallint, 
    @ZGZ_Stawka_old decimal(9, 3), 
    @ZGZ_IloscOsob_old int, 
    @ZGZ_DataRozpoczecia_old smalldatetime, 
    @ZGZ_DataZakonczenia_old smalldatetime, 
    @ZGZ_Opis_old nvarchar(1000), 
    @ZGZ_KosztOsobodnia_old decimal(9, 2), 
    @ZGZ_ZGZIDNadrzedna_old int, 
    @ZGZ_CzyZablokowana_old bit 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    ZGZ_ID, 
    ZGZ_Skrot, 
    ZGZ_Nazwa, 
    ZGZ_KONID, 
    ZGZ_ZDIID, 
    ZGZ_Stawka, 
    ZGZ_IloscOsob, 
    ZGZ_DataRozpoczecia, 
    ZGZ_DataZakonczenia, 
    ZGZ_Opis, 
    ZGZ_KosztOsobodnia, 
    ZGZ_ZGZIDNadrzedna, 
    ZGZ_CzyZablokowana FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @ZGZ_ID, 
       @ZGZ_Skrot, 
       @ZGZ_Nazwa, 
       @ZGZ_KONID, 
       @ZGZ_ZDIID, 
       @ZGZ_Stawka, 
       @ZGZ_IloscOsob, 
       @ZGZ_DataRozpoczecia, 
       @ZGZ_DataZakonczenia, 
       @ZGZ_Opis, 
       @ZGZ_KosztOsobodnia, 
       @ZGZ_ZGZIDNadrzedna, 
       @ZGZ_CzyZablokowana 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @ZGZ_ID_old = ZGZ_ID , 
            @ZGZ_Skrot_old = ZGZ_Skrot , 
            @ZGZ_Nazwa_old = ZGZ_Nazwa , 
            @ZGZ_KONID_old = ZGZ_KONID , 
            @ZGZ_ZDIID_old = ZGZ_ZDIID , 
            @ZGZ_Stawka_old = ZGZ_Stawka , 
            @ZGZ_IloscOsob_old = ZGZ_IloscOsob , 
            @ZGZ_DataRozpoczecia_old = ZGZ_DataRozpoczecia , 
            @ZGZ_DataZakonczenia_old = ZGZ_DataZakonczenia , 
            @ZGZ_Opis_old = ZGZ_Opis , 
            @ZGZ_KosztOsobodnia_old = ZGZ_KosztOsobodnia , 
            @ZGZ_ZGZIDNadrzedna_old = ZGZ_ZGZIDNadrzedna , 
            @ZGZ_CzyZablokowana_old = ZGZ_CzyZablokowana  
        FROM ZGZ_ZywienieGrupyZywieniowe
        WHERE ZGZ_ID = @ZGZ_ID

        if (
            @ZGZ_ID <> @ZGZ_ID_old or 
            @ZGZ_Skrot <> @ZGZ_Skrot_old or 
            @ZGZ_Nazwa <> @ZGZ_Nazwa_old or 
            (@ZGZ_KONID <> @ZGZ_KONID_old or (@ZGZ_KONID is null and @ZGZ_KONID_old is not null) or (@ZGZ_KONID is not null and @ZGZ_KONID_old is null)) or 
            (@ZGZ_ZDIID <> @ZGZ_ZDIID_old or (@ZGZ_ZDIID is null and @ZGZ_ZDIID_old is not null) or (@ZGZ_ZDIID is not null and @ZGZ_ZDIID_old is null)) or 
            @ZGZ_Stawka <> @ZGZ_Stawka_old or 
            (@ZGZ_IloscOsob <> @ZGZ_IloscOsob_old or (@ZGZ_IloscOsob is null and @ZGZ_IloscOsob_old is not null) or (@ZGZ_IloscOsob is not null and @ZGZ_IloscOsob_old is null)) or 
            (@ZGZ_DataRozpoczecia <> @ZGZ_DataRozpoczecia_old or (@ZGZ_DataRozpoczecia is null and @ZGZ_DataRozpoczecia_old is not null) or (@ZGZ_DataRozpoczecia is not null and @ZGZ_DataRozpoczecia_old is null)) or 
            (@ZGZ_DataZakonczenia <> @ZGZ_DataZakonczenia_old or (@ZGZ_DataZakonczenia is null and @ZGZ_DataZakonczenia_old is not null) or (@ZGZ_DataZakonczenia is not null and @ZGZ_DataZakonczenia_old is null)) or 
            (@ZGZ_Opis <> @ZGZ_Opis_old or (@ZGZ_Opis is null and @ZGZ_Opis_old is not null) or (@ZGZ_Opis is not null and @ZGZ_Opis_old is null)) or 
            (@ZGZ_KosztOsobodnia <> @ZGZ_KosztOsobodnia_old or (@ZGZ_KosztOsobodnia is null and @ZGZ_KosztOsobodnia_old is not null) or (@ZGZ_KosztOsobodnia is not null and @ZGZ_KosztOsobodnia_old is null)) or 
            (@ZGZ_ZGZIDNadrzedna <> @ZGZ_ZGZIDNadrzedna_old or (@ZGZ_ZGZIDNadrzedna is null and @ZGZ_ZGZIDNadrzedna_old is not null) or (@ZGZ_ZGZIDNadrzedna is not null and @ZGZ_ZGZIDNadrzedna_old is null)) or 
            @ZGZ_CzyZablokowana <> @ZGZ_CzyZablokowana_old 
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
    UPDATE ZGZ_ZywienieGrupyZywieniowe with (ROWLOCK) SET 
       ZGZ_ID = @ZGZ_ID, 
       ZGZ_Skrot = @ZGZ_Skrot, 
       ZGZ_Nazwa = @ZGZ_Nazwa, 
       ZGZ_KONID = @ZGZ_KONID, 
       ZGZ_ZDIID = @ZGZ_ZDIID, 
       ZGZ_Stawka = @ZGZ_Stawka, 
       ZGZ_IloscOsob = @ZGZ_IloscOsob, 
       ZGZ_DataRozpoczecia = @ZGZ_DataRozpoczecia, 
       ZGZ_DataZakonczenia = @ZGZ_DataZakonczenia, 
       ZGZ_Opis = @ZGZ_Opis, 
       ZGZ_KosztOsobodnia = @ZGZ_KosztOsobodnia, 
       ZGZ_ZGZIDNadrzedna = @ZGZ_ZGZIDNadrzedna, 
       ZGZ_CzyZablokowana = @ZGZ_CzyZablokowana 
    WHERE ZGZ_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT ZGZ_ID FROM DELETED) ELSE @ZGZ_ID END

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @ZGZ_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @ZGZ_ID,
            @LOG_Tabela = 'ZGZ_ZywienieGrupyZywieniowe',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'ZGZ_ZywienieGrupyZywieniowe'

END
";
            // The trigger text is returned unexecuted; creating it in the database is left to the
            // caller.
            return dbTrigger;
        }
    }
}
