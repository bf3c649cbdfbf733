/*
 * Produces the SQL Server trigger that takes over every UPDATE on LOK_Lokale and then writes the
 * new values itself, one row at a time. CreateStoredObject packs the trigger's name, the TR type
 * and the full CREATE TRIGGER text into a DBStoredObject and returns it. Inside the trigger,
 * control runs through three stages. First come the set-wide checks and the workstation lookup.
 * Then a cursor over INSERTED compares, rewrites and logs each row. Finally, spTZM_ZapiszZmiane is
 * called once. The APP_NAME() test appears three times, so a service connection reaches only the
 * row writes and that final call.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the INSTEAD OF UPDATE trigger for LOK_Lokale. Service connections skip all checks and
    /// the audit log; every other connection is checked before any row is written.
    /// </summary>
    public class AutoTrigger_LOK_Lokale_Update
    {
        /// <summary>
        /// Returns a new DBStoredObject on each call. Only _Name, _Typ and _Text are set, and
        /// nothing is kept between calls.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // The trigger text looks up the workstation only after every check has passed, by
            // HOST_NAME() and the most recent STA_DataOstatniejAktywnosci. It reads the table's
            // TAM_TabeleMetadane flags the same way. The flags start at head office 1, two-way 1,
            // undeletable 0 and send-data 1, so a host missing from STA_Stanowiska is never
            // refused. A NULL activity date becomes GETDATE(), which is always earlier than eleven
            // months ahead. If no host matches, the operator and workstation IDs stay NULL and are
            // passed that way to the log.
            DBStoredObject o = new DBStoredObject();
            // This string must equal the trigger name in the CREATE TRIGGER statement, so a rename
            // has to change both.
            o._Name = "AutoTrigger_LOK_Lokale_Update";
            // In the cursor loop, each INSERTED row is compared with its stored row by LOK_ID. The
            // seven nullable columns get an explicit NULL test, because NULL <> value is unknown
            // rather than true. For example, LOK_Opis going from N'x' to NULL sets the change
            // flag, which a plain <> would miss. The other columns already passed the NULL checks.
            // The change flag starts at 0 and is never reset, so once one row differs, every later
            // row in the same statement counts as changed too.
            o._Typ = DBStoredObjectTypes.TR;
            // The set-wide checks run in order: key change, duplicate and NULL Nr, Nr below 1,
            // NULL and empty Skrot, NULL and empty Nazwa, required flags, and foreign keys to
            // LGR_LokaleGrupy and CEN_Cenniki. The first failure rolls back the whole statement.
            // The duplicate checks compare INSERTED against the stored table and exclude the row's
            // own LOK_ID, so keeping a number unchanged passes, but two rows in one statement that
            // take the same new number are not caught against each other. LEN ignores trailing
            // spaces, so a Skrot of only blanks counts as empty: LEN(N'   ') is 0.
            o._Text = @"
CREATE TRIGGER AutoTrigger_LOK_Lokale_Update
ON LOK_Lokale
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'LOK_Lokale'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'LOK_Lokale'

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
    IF UPDATE (LOK_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.LOK_ID FROM INSERTED i, LOK_Lokale x 
    WHERE i.LOK_ID <> x.LOK_ID and i.LOK_Nr = x.LOK_Nr )
    BEGIN
        SET @Komunikat = 'Nie można zmienić. Istnieje już wpis dla zestawu obiektow: Numer.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.LOK_ID FROM INSERTED i WHERE i.LOK_Nr IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Numer do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (LOK_Nr)
    BEGIN
        IF EXISTS (SELECT i.LOK_ID FROM INSERTED i WHERE i.LOK_Nr<1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić niedodatniego numeru do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.LOK_ID FROM INSERTED i, LOK_Lokale x WHERE i.LOK_Nr = x.LOK_Nr and i.LOK_ID <> x.LOK_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim numerze.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.LOK_ID FROM INSERTED i WHERE i.LOK_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Symbol do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (LOK_Skrot)
    BEGIN
        IF EXISTS (SELECT i.LOK_ID from inserted i where len(i.LOK_Skrot) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustego skrótu do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.LOK_ID FROM INSERTED i, LOK_Lokale x WHERE i.LOK_Skrot = x.LOK_Skrot and i.LOK_ID <> x.LOK_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim skrócie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.LOK_ID FROM INSERTED i WHERE i.LOK_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (LOK_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.LOK_ID FROM INSERTED i WHERE LEN(i.LOK_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

    END

    IF EXISTS (SELECT i.LOK_ID FROM INSERTED i WHERE i.LOK_LGRID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Grupa lokali do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.LOK_ID FROM INSERTED i WHERE i.LOK_CzyZablokowany IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Zablokowany do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.LOK_ID FROM INSERTED i WHERE i.LOK_CzyCentrala IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Centrala do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.LOK_ID FROM INSERTED i WHERE i.LOK_CzyGospodarkaMagazynowaWCentrali IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy gospodarka centralna do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (LOK_LGRID)
    BEGIN
        IF EXISTS(SELECT i.LOK_LGRID FROM INSERTED i 
            WHERE LOK_LGRID IS NOT NULL AND LOK_LGRID NOT IN (SELECT LGR_ID FROM LGR_LokaleGrupy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem LGR_LokaleGrupy.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (LOK_CENIDPlanowanie)
    BEGIN
        IF EXISTS(SELECT i.LOK_CENIDPlanowanie FROM INSERTED i 
            WHERE LOK_CENIDPlanowanie IS NOT NULL AND LOK_CENIDPlanowanie NOT IN (SELECT CEN_ID FROM CEN_Cenniki))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem CEN_Cenniki.'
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
    WHERE TAM_TabelaNazwa = 'LOK_Lokale' 

END 

DECLARE 
    @LOK_ID int, 
    @LOK_Nr int, 
    @LOK_Skrot nchar(10), 
    @LOK_Nazwa nvarchar(50), 
    @LOK_LGRID smallint, 
    @LOK_CzyZablokowany bit, 
    @LOK_Opis nvarchar(1000), 
    @LOK_CzyCentrala bit, 
    @LOK_CENIDPlanowanie int, 
    @LOK_CzyGospodarkaMagazynowaWCentrali bit, 
    @LOK_Serwer nvarchar(50), 
    @LOK_Uzytkownik nvarchar(50), 
    @LOK_Haslo nvarchar(50), 
    @LOK_BazaDanych nvarchar(50), 
    @LOK_MaksymalnyProcentZwrotow decimal(9, 4) 

DECLARE 
    @LOK_ID_old int, 
    @LOK_Nr_old int, 
    @LOK_Skrot_old nchar(10), 
    @LOK_Nazwa_old nvarchar(50), 
    @LOK_LGRID_old smallint, 
    @LOK_CzyZablokowany_old bit, 
    @LOK_Opis_old nvarchar(1000), 
    @LOK_CzyCentrala_old bit, 
    @LOK_CENIDPlanowanie_old int, 
    @LOK_CzyGospodarkaMagazynowaWCentrali_old bit, 
    @LOK_Serwer_old nvarchar(50), 
    @LOK_Uzytkownik_old nvarchar(50), 
    @LOK_Haslo_old nvarchar(50), 
    @LOK_BazaDanych_old nvarchar(50), 
    @LOK_MaksymalnyProcentZwrotow_old decimal(9, 4) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    LOK_ID, 
    LOK_Nr, 
    LOK_Skrot, 
    LOK_Nazwa, 
    LOK_LGRID, 
    LOK_CzyZablokowany, 
    LOK_Opis, 
    LOK_CzyCentrala, 
    LOK_CENIDPlanowanie, 
    LOK_CzyGospodarkaMagazynowaWCentrali, 
    LOK_Serwer, 
    LOK_Uzytkownik, 
    LOK_Haslo, 
    LOK_BazaDanych, 
    LOK_MaksymalnyProcentZwrotow FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @LOK_ID, 
       @LOK_Nr, 
       @LOK_Skrot, 
       @LOK_Nazwa, 
       @LOK_LGRID, 
       @LOK_CzyZablokowany, 
       @LOK_Opis, 
       @LOK_CzyCentrala, 
       @LOK_CENIDPlanowanie, 
       @LOK_CzyGospodarkaMagazynowaWCentrali, 
       @LOK_Serwer, 
       @LOK_Uzytkownik, 
       @LOK_Haslo, 
       @LOK_BazaDanych, 
       @LOK_MaksymalnyProcentZwrotow 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @LOK_ID_old = LOK_ID , 
            @LOK_Nr_old = LOK_Nr , 
            @LOK_Skrot_old = LOK_Skrot , 
            @LOK_Nazwa_old = LOK_Nazwa , 
            @LOK_LGRID_old = LOK_LGRID , 
            @LOK_CzyZablokowany_old = LOK_CzyZablokowany , 
            @LOK_Opis_old = LOK_Opis , 
            @LOK_CzyCentrala_old = LOK_CzyCentrala , 
            @LOK_CENIDPlanowanie_old = LOK_CENIDPlanowanie , 
            @LOK_CzyGospodarkaMagazynowaWCentrali_old = LOK_CzyGospodarkaMagazynowaWCentrali , 
            @LOK_Serwer_old = LOK_Serwer , 
            @LOK_Uzytkownik_old = LOK_Uzytkownik , 
            @LOK_Haslo_old = LOK_Haslo , 
            @LOK_BazaDanych_old = LOK_BazaDanych , 
            @LOK_MaksymalnyProcentZwrotow_old = LOK_MaksymalnyProcentZwrotow  
        FROM LOK_Lokale
        WHERE LOK_ID = @LOK_ID

        if (
            @LOK_ID <> @LOK_ID_old or 
            @LOK_Nr <> @LOK_Nr_old or 
            @LOK_Skrot <> @LOK_Skrot_old or 
            @LOK_Nazwa <> @LOK_Nazwa_old or 
            @LOK_LGRID <> @LOK_LGRID_old or 
            @LOK_CzyZablokowany <> @LOK_CzyZablokowany_old or 
            (@LOK_Opis <> @LOK_Opis_old or (@LOK_Opis is null and @LOK_Opis_old is not null) or (@LOK_Opis is not null and @LOK_Opis_old is null)) or 
            @LOK_CzyCentrala <> @LOK_CzyCentrala_old or 
            (@LOK_CENIDPlanowanie <> @LOK_CENIDPlanowanie_old or (@LOK_CENIDPlanowanie is null and @LOK_CENIDPlanowanie_old is not null) or (@LOK_CENIDPlanowanie is not null and @LOK_CENIDPlanowanie_old is null)) or 
            @LOK_CzyGospodarkaMagazynowaWCentrali <> @LOK_CzyGospodarkaMagazynowaWCentrali_old or 
            (@LOK_Serwer <> @LOK_Serwer_old or (@LOK_Serwer is null and @LOK_Serwer_old is not null) or (@LOK_Serwer is not null and @LOK_Serwer_old is null)) or 
            (@LOK_Uzytkownik <> @LOK_Uzytkownik_old or (@LOK_Uzytkownik is null and @LOK_Uzytkownik_old is not null) or (@LOK_Uzytkownik is not null and @LOK_Uzytkownik_old is null)) or 
            (@LOK_Haslo <> @LOK_Haslo_old or (@LOK_Haslo is null and @LOK_Haslo_old is not null) or (@LOK_Haslo is not null and @LOK_Haslo_old is null)) or 
            (@LOK_BazaDanych <> @LOK_BazaDanych_old or (@LOK_BazaDanych is null and @LOK_BazaDanych_old is not null) or (@LOK_BazaDanych is not null and @LOK_BazaDanych_old is null)) or 
            (@LOK_MaksymalnyProcentZwrotow <> @LOK_MaksymalnyProcentZwrotow_old or (@LOK_MaksymalnyProcentZwrotow is null and @LOK_MaksymalnyProcentZwrotow_old is not null) or (@LOK_MaksymalnyProcentZwrotow is not null and @LOK_MaksymalnyProcentZwrotow_old is null)) 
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
    UPDATE LOK_Lokale with (ROWLOCK) SET 
       LOK_ID = @LOK_ID, 
       LOK_Nr = @LOK_Nr, 
       LOK_Skrot = @LOK_Skrot, 
       LOK_Nazwa = @LOK_Nazwa, 
       LOK_LGRID = @LOK_LGRID, 
       LOK_CzyZablokowany = @LOK_CzyZablokowany, 
       LOK_Opis = @LOK_Opis, 
       LOK_CzyCentrala = @LOK_CzyCentrala, 
       LOK_CENIDPlanowanie = @LOK_CENIDPlanowanie, 
       LOK_CzyGospodarkaMagazynowaWCentrali = @LOK_CzyGospodarkaMagazynowaWCentrali, 
       LOK_Serwer = @LOK_Serwer, 
       LOK_Uzytkownik = @LOK_Uzytkownik, 
       LOK_Haslo = @LOK_Haslo, 
       LOK_BazaDanych = @LOK_BazaDanych, 
       LOK_MaksymalnyProcentZwrotow = @LOK_MaksymalnyProcentZwrotow 
    WHERE LOK_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT LOK_ID FROM DELETED) ELSE @LOK_ID END

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @LOK_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @LOK_ID,
            @LOG_Tabela = 'LOK_Lokale',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'LOK_Lokale'

END
";
            // The per-row UPDATE targets DELETED's LOK_ID when the statement touched exactly one
            // row, and otherwise the LOK_ID from INSERTED. So for a single-row change of key 5 to
            // 7, it matches row 5 and sets it to 7. After each row, non-service connections get
            // one spLOG_ZapiszAuto entry with type and operation 1, keyed by LOK_ID, with the text
            // Zmieniono [name] w tabeli [LOK_Lokale]. A rollback in a later row undoes the rows
            // already written. spTZM_ZapiszZmiane runs once, after the cursor is closed and
            // deallocated.
            return o;
        }
    }
}
