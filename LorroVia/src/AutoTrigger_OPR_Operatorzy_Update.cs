/*
 * Builds, through one static method, a DBStoredObject whose text defines an INSTEAD OF UPDATE
 * trigger on OPR_Operatorzy; nothing here touches a database. For ordinary sessions the trigger
 * first checks the whole INSERTED set for a changed key, NULLs in required columns, an empty or
 * duplicate OPR_Skrot, and links to rows that do not exist. It then reads the current station from
 * STA_Stanowiska by HOST_NAME and the table's flags from TAM_TabeleMetadane. A cursor walks
 * INSERTED one row at a time, compares each row with the stored one, may block the change outside
 * the central site, writes the row and logs it through spLOG_ZapiszAuto. After the loop,
 * spTZM_ZapiszZmiane runs once with the table name.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// The class holds the definition of the update trigger on OPR_Operatorzy. It is stored as data
    /// so that other code can create or recreate the trigger in the database.
    /// </summary>
    public class AutoTrigger_OPR_Operatorzy_Update
    {
        /// <summary>
        /// Each call builds a new DBStoredObject, and the method keeps no state between calls.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // The builder returns a description of the trigger: its name, its type as Trigger, and
            // its CREATE text. It does not run the text here, and the name must match the name
            // inside the CREATE TRIGGER text.
            DBStoredObject dbObj = new DBStoredObject();
            // This name has to stay identical to the name after CREATE TRIGGER in the script
            // below.
            dbObj._Name = "AutoTrigger_OPR_Operatorzy_Update";
            // The type Trigger tells the consumer that the text is a trigger definition and not
            // some other kind of stored object.
            dbObj._Typ = DBStoredObjectTypes.TR;
            // Everything the trigger does lives in this one T-SQL string, which runs as an INSTEAD
            // OF UPDATE trigger, so the table changes only through the UPDATE issued inside it. If
            // a check fails, the trigger raises an error, rolls back the whole transaction and
            // returns, and no row of the statement is saved. When the application name is
            // S4HSerwis, S4HSerwisApp or SQLRemoting, the trigger skips every check, the
            // central-only guard and the audit entry. Those sessions still get the row update and
            // the final spTZM_ZapiszZmiane call. Column lists appear in the cursor, the FETCH, the
            // old-value SELECT, the comparison and the UPDATE, and all five must stay in the same
            // order. A column added to only some of them is either never written or never
            // compared.
            dbObj._Text =
@"
CREATE TRIGGER AutoTrigger_OPR_Operatorzy_Update
ON OPR_Operatorzy
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'OPR_Operatorzy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'OPR_Operatorzy'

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
    IF UPDATE (OPR_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OPR_ID FROM INSERTED i WHERE i.OPR_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Symbol do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (OPR_Skrot)
    BEGIN
        IF EXISTS (SELECT i.OPR_ID from inserted i where len(i.OPR_Skrot) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustego skrótu do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.OPR_ID FROM INSERTED i, OPR_Operatorzy x WHERE i.OPR_Skrot = x.OPR_Skrot and i.OPR_ID <> x.OPR_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim skrócie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.OPR_ID FROM INSERTED i WHERE i.OPR_Imie IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Imię do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OPR_ID FROM INSERTED i WHERE i.OPR_Nazwisko IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwisko do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OPR_ID FROM INSERTED i WHERE i.OPR_OPGID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Grupa operatorów do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OPR_ID FROM INSERTED i WHERE i.OPR_JEZID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H>Język do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OPR_ID FROM INSERTED i WHERE i.OPR_Login IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Login do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OPR_ID FROM INSERTED i WHERE i.OPR_Haslo IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <P>Hasło do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OPR_ID FROM INSERTED i WHERE i.OPR_CzyCRM IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H>Czy powiązany z CRM? do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OPR_ID FROM INSERTED i WHERE i.OPR_CzyZablokowany IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Zablokowany do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OPR_ID FROM INSERTED i WHERE i.OPR_CzyUsuniety IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H>Usunięty do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OPR_ID FROM INSERTED i WHERE i.OPR_CzyMozliwaAutoryzacjaPrzezInternet IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy możliwa autoryzacja przez internet ? do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OPR_ID FROM INSERTED i WHERE i.OPR_CzyNowyTrybLogowania IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H> Tryb logowania do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OPR_ID FROM INSERTED i WHERE i.OPR_Pojazd IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Pojazd 1 Samochód,skuter 2 Rower 3 Pieszy do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (OPR_OPGID)
    BEGIN
        IF EXISTS(SELECT i.OPR_OPGID FROM INSERTED i 
            WHERE OPR_OPGID IS NOT NULL AND OPR_OPGID NOT IN (SELECT OPG_ID FROM OPG_OperatorzyGrupy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem OPG_OperatorzyGrupy.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (OPR_JEZID)
    BEGIN
        IF EXISTS(SELECT i.OPR_JEZID FROM INSERTED i 
            WHERE OPR_JEZID IS NOT NULL AND OPR_JEZID NOT IN (SELECT JEZ_ID FROM JEZ_Jezyki))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem JEZ_Jezyki.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (OPR_SZUID)
    BEGIN
        IF EXISTS(SELECT i.OPR_SZUID FROM INSERTED i 
            WHERE OPR_SZUID IS NOT NULL AND OPR_SZUID NOT IN (SELECT SZU_ID FROM SZU_Szuflady))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SZU_Szuflady.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (OPR_GRKID)
    BEGIN
        IF EXISTS(SELECT i.OPR_GRKID FROM INSERTED i 
            WHERE OPR_GRKID IS NOT NULL AND OPR_GRKID NOT IN (SELECT GRK_ID FROM GRK_GrafikKolory))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem GRK_GrafikKolory.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (OPR_MENID)
    BEGIN
        IF EXISTS(SELECT i.OPR_MENID FROM INSERTED i 
            WHERE OPR_MENID IS NOT NULL AND OPR_MENID NOT IN (SELECT MEN_ID FROM MEN_Menu))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem MEN_Menu.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (OPR_STAIDInternet)
    BEGIN
        IF EXISTS(SELECT i.OPR_STAIDInternet FROM INSERTED i 
            WHERE OPR_STAIDInternet IS NOT NULL AND OPR_STAIDInternet NOT IN (SELECT STA_ID FROM STA_Stanowiska))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem STA_Stanowiska.'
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
    WHERE TAM_TabelaNazwa = 'OPR_Operatorzy' 

END 

DECLARE 
    @OPR_ID int, 
    @OPR_Skrot nchar(10), 
    @OPR_Imie nvarchar(50), 
    @OPR_Nazwisko nvarchar(50), 
    @OPR_Telefon nvarchar(50), 
    @OPR_OPGID int, 
    @OPR_JEZID tinyint, 
    @OPR_Login nchar(10), 
    @OPR_Haslo nvarchar(50), 
    @OPR_Karta nvarchar(50), 
    @OPR_PIN int, 
    @OPR_MaxIloscRachunkow smallint, 
    @OPR_KolorNaEkranieRachunkow int, 
    @OPR_SZUID int, 
    @OPR_CzyCRM bit, 
    @OPR_CzyZablokowany bit, 
    @OPR_CzyUsuniety bit, 
    @OPR_Opis nvarchar(1000), 
    @OPR_KodWSystemieKadrowym nvarchar(50), 
    @OPR_GRKID int, 
    @OPR_Email nvarchar(200), 
    @OPR_UzytkownikWindows nvarchar(100), 
    @OPR_MENID int, 
    @OPR_StopkaMaila nvarchar(1000), 
    @OPR_STAIDInternet int, 
    @OPR_NumerPagera nvarchar(50), 
    @OPR_CzyMozliwaAutoryzacjaPrzezInternet bit, 
    @OPR_CzyNowyTrybLogowania bit, 
    @OPR_Pojazd tinyint 

DECLARE 
    @OPR_ID_old int, 
    @OPR_Skrot_old nchar(10), 
    @OPR_Imie_old nvarchar(50), 
    @OPR_Nazwisko_old nvarchar(50), 
    @OPR_Telefon_old nvarchar(50), 
    @OPR_OPGID_old int, 
    @OPR_JEZID_old tinyint, 
    @OPR_Login_old nchar(10), 
    @OPR_Haslo_old nvarchar(50), 
    @OPR_Karta_old nvarchar(50), 
    @OPR_PIN_old int, 
    @OPR_MaxIloscRachunkow_old smallint, 
    @OPR_KolorNaEkranieRachunkow_old int, 
    @OPR_SZUID_old int, 
    @OPR_CzyCRM_old bit, 
    @OPR_CzyZablokowany_old bit, 
    @OPR_CzyUsuniety_old bit, 
    @OPR_Opis_old nvarchar(1000), 
    @OPR_KodWSystemieKadrowym_old nvarchar(50), 
    @OPR_GRKID_old int, 
    @OPR_Email_old nvarchar(200), 
    @OPR_UzytkownikWindows_old nvarchar(100), 
    @OPR_MENID_old int, 
    @OPR_StopkaMaila_old nvarchar(1000), 
    @OPR_STAIDInternet_old int, 
    @OPR_NumerPagera_old nvarchar(50), 
    @OPR_CzyMozliwaAutoryzacjaPrzezInternet_old bit, 
    @OPR_CzyNowyTrybLogowania_old bit, 
    @OPR_Pojazd_old tinyint 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    OPR_ID, 
    OPR_Skrot, 
    OPR_Imie, 
    OPR_Nazwisko, 
    OPR_Telefon, 
    OPR_OPGID, 
    OPR_JEZID, 
    OPR_Login, 
    OPR_Haslo, 
    OPR_Karta, 
    OPR_PIN, 
    OPR_MaxIloscRachunkow, 
    OPR_KolorNaEkranieRachunkow, 
    OPR_SZUID, 
    OPR_CzyCRM, 
    OPR_CzyZablokowany, 
    OPR_CzyUsuniety, 
    OPR_Opis, 
    OPR_KodWSystemieKadrowym, 
    OPR_GRKID, 
    OPR_Email, 
    OPR_UzytkownikWindows, 
    OPR_MENID, 
    OPR_StopkaMaila, 
    OPR_STAIDInternet, 
    OPR_NumerPagera, 
    OPR_CzyMozliwaAutoryzacjaPrzezInternet, 
    OPR_CzyNowyTrybLogowania, 
    OPR_Pojazd FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @OPR_ID, 
       @OPR_Skrot, 
       @OPR_Imie, 
       @OPR_Nazwisko, 
       @OPR_Telefon, 
       @OPR_OPGID, 
       @OPR_JEZID, 
       @OPR_Login, 
       @OPR_Haslo, 
       @OPR_Karta, 
       @OPR_PIN, 
       @OPR_MaxIloscRachunkow, 
       @OPR_KolorNaEkranieRachunkow, 
       @OPR_SZUID, 
       @OPR_CzyCRM, 
       @OPR_CzyZablokowany, 
       @OPR_CzyUsuniety, 
       @OPR_Opis, 
       @OPR_KodWSystemieKadrowym, 
       @OPR_GRKID, 
       @OPR_Email, 
       @OPR_UzytkownikWindows, 
       @OPR_MENID, 
       @OPR_StopkaMaila, 
       @OPR_STAIDInternet, 
       @OPR_NumerPagera, 
       @OPR_CzyMozliwaAutoryzacjaPrzezInternet, 
       @OPR_CzyNowyTrybLogowania, 
       @OPR_Pojazd 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @OPR_ID_old = OPR_ID , 
            @OPR_Skrot_old = OPR_Skrot , 
            @OPR_Imie_old = OPR_Imie , 
            @OPR_Nazwisko_old = OPR_Nazwisko , 
            @OPR_Telefon_old = OPR_Telefon , 
            @OPR_OPGID_old = OPR_OPGID , 
            @OPR_JEZID_old = OPR_JEZID , 
            @OPR_Login_old = OPR_Login , 
            @OPR_Haslo_old = OPR_Haslo , 
            @OPR_Karta_old = OPR_Karta , 
            @OPR_PIN_old = OPR_PIN , 
            @OPR_MaxIloscRachunkow_old = OPR_MaxIloscRachunkow , 
            @OPR_KolorNaEkranieRachunkow_old = OPR_KolorNaEkranieRachunkow , 
            @OPR_SZUID_old = OPR_SZUID , 
            @OPR_CzyCRM_old = OPR_CzyCRM , 
            @OPR_CzyZablokowany_old = OPR_CzyZablokowany , 
            @OPR_CzyUsuniety_old = OPR_CzyUsuniety , 
            @OPR_Opis_old = OPR_Opis , 
            @OPR_KodWSystemieKadrowym_old = OPR_KodWSystemieKadrowym , 
            @OPR_GRKID_old = OPR_GRKID , 
            @OPR_Email_old = OPR_Email , 
            @OPR_UzytkownikWindows_old = OPR_UzytkownikWindows , 
            @OPR_MENID_old = OPR_MENID , 
            @OPR_StopkaMaila_old = OPR_StopkaMaila , 
            @OPR_STAIDInternet_old = OPR_STAIDInternet , 
            @OPR_NumerPagera_old = OPR_NumerPagera , 
            @OPR_CzyMozliwaAutoryzacjaPrzezInternet_old = OPR_CzyMozliwaAutoryzacjaPrzezInternet , 
            @OPR_CzyNowyTrybLogowania_old = OPR_CzyNowyTrybLogowania , 
            @OPR_Pojazd_old = OPR_Pojazd  
        FROM OPR_Operatorzy
        WHERE OPR_ID = @OPR_ID

        if (
            @OPR_ID <> @OPR_ID_old or 
            @OPR_Skrot <> @OPR_Skrot_old or 
            @OPR_Imie <> @OPR_Imie_old or 
            @OPR_Nazwisko <> @OPR_Nazwisko_old or 
            (@OPR_Telefon <> @OPR_Telefon_old or (@OPR_Telefon is null and @OPR_Telefon_old is not null) or (@OPR_Telefon is not null and @OPR_Telefon_old is null)) or 
            @OPR_OPGID <> @OPR_OPGID_old or 
            @OPR_JEZID <> @OPR_JEZID_old or 
            @OPR_Login <> @OPR_Login_old or 
            @OPR_Haslo <> @OPR_Haslo_old or 
            (@OPR_Karta <> @OPR_Karta_old or (@OPR_Karta is null and @OPR_Karta_old is not null) or (@OPR_Karta is not null and @OPR_Karta_old is null)) or 
            (@OPR_PIN <> @OPR_PIN_old or (@OPR_PIN is null and @OPR_PIN_old is not null) or (@OPR_PIN is not null and @OPR_PIN_old is null)) or 
            (@OPR_MaxIloscRachunkow <> @OPR_MaxIloscRachunkow_old or (@OPR_MaxIloscRachunkow is null and @OPR_MaxIloscRachunkow_old is not null) or (@OPR_MaxIloscRachunkow is not null and @OPR_MaxIloscRachunkow_old is null)) or 
            (@OPR_KolorNaEkranieRachunkow <> @OPR_KolorNaEkranieRachunkow_old or (@OPR_KolorNaEkranieRachunkow is null and @OPR_KolorNaEkranieRachunkow_old is not null) or (@OPR_KolorNaEkranieRachunkow is not null and @OPR_KolorNaEkranieRachunkow_old is null)) or 
            (@OPR_SZUID <> @OPR_SZUID_old or (@OPR_SZUID is null and @OPR_SZUID_old is not null) or (@OPR_SZUID is not null and @OPR_SZUID_old is null)) or 
            @OPR_CzyCRM <> @OPR_CzyCRM_old or 
            @OPR_CzyZablokowany <> @OPR_CzyZablokowany_old or 
            @OPR_CzyUsuniety <> @OPR_CzyUsuniety_old or 
            (@OPR_Opis <> @OPR_Opis_old or (@OPR_Opis is null and @OPR_Opis_old is not null) or (@OPR_Opis is not null and @OPR_Opis_old is null)) or 
            (@OPR_KodWSystemieKadrowym <> @OPR_KodWSystemieKadrowym_old or (@OPR_KodWSystemieKadrowym is null and @OPR_KodWSystemieKadrowym_old is not null) or (@OPR_KodWSystemieKadrowym is not null and @OPR_KodWSystemieKadrowym_old is null)) or 
            (@OPR_GRKID <> @OPR_GRKID_old or (@OPR_GRKID is null and @OPR_GRKID_old is not null) or (@OPR_GRKID is not null and @OPR_GRKID_old is null)) or 
            (@OPR_Email <> @OPR_Email_old or (@OPR_Email is null and @OPR_Email_old is not null) or (@OPR_Email is not null and @OPR_Email_old is null)) or 
            (@OPR_UzytkownikWindows <> @OPR_UzytkownikWindows_old or (@OPR_UzytkownikWindows is null and @OPR_UzytkownikWindows_old is not null) or (@OPR_UzytkownikWindows is not null and @OPR_UzytkownikWindows_old is null)) or 
            (@OPR_MENID <> @OPR_MENID_old or (@OPR_MENID is null and @OPR_MENID_old is not null) or (@OPR_MENID is not null and @OPR_MENID_old is null)) or 
            (@OPR_StopkaMaila <> @OPR_StopkaMaila_old or (@OPR_StopkaMaila is null and @OPR_StopkaMaila_old is not null) or (@OPR_StopkaMaila is not null and @OPR_StopkaMaila_old is null)) or 
            (@OPR_STAIDInternet <> @OPR_STAIDInternet_old or (@OPR_STAIDInternet is null and @OPR_STAIDInternet_old is not null) or (@OPR_STAIDInternet is not null and @OPR_STAIDInternet_old is null)) or 
            (@OPR_NumerPagera <> @OPR_NumerPagera_old or (@OPR_NumerPagera is null and @OPR_NumerPagera_old is not null) or (@OPR_NumerPagera is not null and @OPR_NumerPagera_old is null)) or 
            @OPR_CzyMozliwaAutoryzacjaPrzezInternet <> @OPR_CzyMozliwaAutoryzacjaPrzezInternet_old or 
            @OPR_CzyNowyTrybLogowania <> @OPR_CzyNowyTrybLogowania_old or 
            @OPR_Pojazd <> @OPR_Pojazd_old 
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
    UPDATE OPR_Operatorzy with (ROWLOCK) SET 
       OPR_ID = @OPR_ID, 
       OPR_Skrot = @OPR_Skrot, 
       OPR_Imie = @OPR_Imie, 
       OPR_Nazwisko = @OPR_Nazwisko, 
       OPR_Telefon = @OPR_Telefon, 
       OPR_OPGID = @OPR_OPGID, 
       OPR_JEZID = @OPR_JEZID, 
       OPR_Login = @OPR_Login, 
       OPR_Haslo = @OPR_Haslo, 
       OPR_Karta = @OPR_Karta, 
       OPR_PIN = @OPR_PIN, 
       OPR_MaxIloscRachunkow = @OPR_MaxIloscRachunkow, 
       OPR_KolorNaEkranieRachunkow = @OPR_KolorNaEkranieRachunkow, 
       OPR_SZUID = @OPR_SZUID, 
       OPR_CzyCRM = @OPR_CzyCRM, 
       OPR_CzyZablokowany = @OPR_CzyZablokowany, 
       OPR_CzyUsuniety = @OPR_CzyUsuniety, 
       OPR_Opis = @OPR_Opis, 
       OPR_KodWSystemieKadrowym = @OPR_KodWSystemieKadrowym, 
       OPR_GRKID = @OPR_GRKID, 
       OPR_Email = @OPR_Email, 
       OPR_UzytkownikWindows = @OPR_UzytkownikWindows, 
       OPR_MENID = @OPR_MENID, 
       OPR_StopkaMaila = @OPR_StopkaMaila, 
       OPR_STAIDInternet = @OPR_STAIDInternet, 
       OPR_NumerPagera = @OPR_NumerPagera, 
       OPR_CzyMozliwaAutoryzacjaPrzezInternet = @OPR_CzyMozliwaAutoryzacjaPrzezInternet, 
       OPR_CzyNowyTrybLogowania = @OPR_CzyNowyTrybLogowania, 
       OPR_Pojazd = @OPR_Pojazd 
    WHERE OPR_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT OPR_ID FROM DELETED) ELSE @OPR_ID END

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @OPR_Skrot + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @OPR_ID,
            @LOG_Tabela = 'OPR_Operatorzy',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'OPR_Operatorzy'

END
";
            // The defaults set before the lookups decide the central-only guard when a lookup
            // finds nothing. With no station row for HOST_NAME, @runCzyCentrala stays 1 and
            // @runDataAktywnosci stays NULL, so the guard cannot fire. Otherwise it blocks only
            // under five conditions: the site is not central, the two-way-sending and
            // non-deletable flags are 0, the send-data flag is 1, a compared column differs, and
            // the activity date is earlier than now plus eleven months. The changed flag is never
            // reset between cursor rows. The UPDATE matches the DELETED key when exactly one row
            // is updated, and otherwise the cursor's own OPR_ID.
            return dbObj;
        }
    }
}
