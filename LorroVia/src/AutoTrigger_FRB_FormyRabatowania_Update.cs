/*
 * Builds the definition of an INSTEAD OF UPDATE trigger for FRB_FormyRabatowania as a
 * DBStoredObject holding a name, the TR type and the full CREATE TRIGGER script, without running
 * anything on the database. The script branches on APP_NAME(). Any application other than the
 * three listed service names has its rows checked for an unchanged key, required fields, a
 * positive unique number, a unique non-empty symbol, a non-empty name and an existing FRT type.
 * Its edits are then limited by station and table metadata, and each row it writes is logged. The
 * listed service names skip all of that. Every application reaches the row-by-row write and the
 * closing spTZM_ZapiszZmiane call.
 */
using TortaDor;

namespace LorroVia
{
/// <summary>
/// This trigger replaces UPDATE on FRB_FormyRabatowania. A row changes only when the cursor loop
/// below writes it. If validation fails, the whole transaction rolls back, including the caller's
/// work.
/// </summary>
public class AutoTrigger_FRB_FormyRabatowania_Update
{

    public static DBStoredObject CreateStoredObject()
    {
        // The object is filled field by field below and handed to the caller by the return at the
        // end.
        DBStoredObject st = new DBStoredObject();
        // Kept equal to the trigger name in the CREATE TRIGGER line of _Text, because both name
        // the same database object; changing only one leaves the stored name and the created
        // trigger's name different.
        st._Name = "AutoTrigger_FRB_FormyRabatowania_Update";
        // TR marks the object as a trigger, which matches the CREATE TRIGGER script in _Text.
        st._Typ = DBStoredObjectTypes.TR;
        // The verbatim @ string keeps the SQL as written, line breaks included; single quotes need
        // no escaping, but a double quote would have to be doubled. Null checks run on every row,
        // but the range and uniqueness checks run only when IF UPDATE names that column, so an
        // UPDATE that sets only FRB_Opis skips them. Uniqueness compares INSERTED against the rows
        // still stored, because nothing has been written yet: swapping numbers 1 and 2 between two
        // rows in one statement is refused. LEN ignores trailing spaces, so a FRB_Skrot of ten
        // spaces has length 0 and is refused.
        st._Text = @"
CREATE TRIGGER AutoTrigger_FRB_FormyRabatowania_Update
ON FRB_FormyRabatowania
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'FRB_FormyRabatowania'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'FRB_FormyRabatowania'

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
    IF UPDATE (FRB_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.FRB_ID FROM INSERTED i WHERE i.FRB_Nr IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Numer do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (FRB_Nr)
    BEGIN
        IF EXISTS (SELECT i.FRB_ID FROM INSERTED i WHERE i.FRB_Nr<1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić niedodatniego numeru do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.FRB_ID FROM INSERTED i, FRB_FormyRabatowania x WHERE i.FRB_Nr = x.FRB_Nr and i.FRB_ID <> x.FRB_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim numerze.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.FRB_ID FROM INSERTED i WHERE i.FRB_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Symbol do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (FRB_Skrot)
    BEGIN
        IF EXISTS (SELECT i.FRB_ID from inserted i where len(i.FRB_Skrot) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustego skrótu do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.FRB_ID FROM INSERTED i, FRB_FormyRabatowania x WHERE i.FRB_Skrot = x.FRB_Skrot and i.FRB_ID <> x.FRB_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim skrócie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.FRB_ID FROM INSERTED i WHERE i.FRB_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (FRB_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.FRB_ID FROM INSERTED i WHERE LEN(i.FRB_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

    END

    IF EXISTS (SELECT i.FRB_ID FROM INSERTED i WHERE i.FRB_FRTID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Typ do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.FRB_ID FROM INSERTED i WHERE i.FRB_CzyPytacOIloscPunktow IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy pytać o ilość punktów do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.FRB_ID FROM INSERTED i WHERE i.FRB_CzyZaBon IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy bon do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.FRB_ID FROM INSERTED i WHERE i.FRB_CzyJednorazowy IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy jednorazowy do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.FRB_ID FROM INSERTED i WHERE i.FRB_CzyZablokowany IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Zablokowany do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.FRB_ID FROM INSERTED i WHERE i.FRB_CzyZastrzezona IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Zastrzeżona forma rabatowania do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.FRB_ID FROM INSERTED i WHERE i.FRB_CzyRabatujePromocje IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy działa na promocje do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.FRB_ID FROM INSERTED i WHERE i.FRB_CzyRabatujePobytHotelowy IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy rabatuje pobyt hotelowy i SPA ? do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.FRB_ID FROM INSERTED i WHERE i.FRB_CzyRabatujeWyzywienieHotelowe IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy rabatuje wyżywienie hotelowe ? do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.FRB_ID FROM INSERTED i WHERE i.FRB_CzyRabatujeUslugiDodatkoweHotelowe IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy rabatuje usługi dodatkowe ? do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.FRB_ID FROM INSERTED i WHERE i.FRB_CzyRabatujeInneHotel IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy rabatuje inne w hotelu ? do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (FRB_FRTID)
    BEGIN
        IF EXISTS(SELECT i.FRB_FRTID FROM INSERTED i 
            WHERE FRB_FRTID IS NOT NULL AND FRB_FRTID NOT IN (SELECT FRT_ID FROM FRT_FormyRabatowaniaTypy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FRT_FormyRabatowaniaTypy.'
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
    WHERE TAM_TabelaNazwa = 'FRB_FormyRabatowania' 

END 

DECLARE 
    @FRB_ID int, 
    @FRB_Nr int, 
    @FRB_Skrot nchar(10), 
    @FRB_Nazwa nvarchar(50), 
    @FRB_FRTID tinyint, 
    @FRB_ProcentRabatu decimal(9, 3), 
    @FRB_Kwota decimal(9, 2), 
    @FRB_KosztPunktow decimal(9, 3), 
    @FRB_CzyPytacOIloscPunktow bit, 
    @FRB_CzyZaBon bit, 
    @FRB_CzyJednorazowy bit, 
    @FRB_CzyZablokowany bit, 
    @FRB_CzyZastrzezona bit, 
    @FRB_CzyRabatujePromocje bit, 
    @FRB_Opis nvarchar(1000), 
    @FRB_CzyRabatujePobytHotelowy bit, 
    @FRB_CzyRabatujeWyzywienieHotelowe bit, 
    @FRB_CzyRabatujeUslugiDodatkoweHotelowe bit, 
    @FRB_CzyRabatujeInneHotel bit 

DECLARE 
    @FRB_ID_old int, 
    @FRB_Nr_old int, 
    @FRB_Skrot_old nchar(10), 
    @FRB_Nazwa_old nvarchar(50), 
    @FRB_FRTID_old tinyint, 
    @FRB_ProcentRabatu_old decimal(9, 3), 
    @FRB_Kwota_old decimal(9, 2), 
    @FRB_KosztPunktow_old decimal(9, 3), 
    @FRB_CzyPytacOIloscPunktow_old bit, 
    @FRB_CzyZaBon_old bit, 
    @FRB_CzyJednorazowy_old bit, 
    @FRB_CzyZablokowany_old bit, 
    @FRB_CzyZastrzezona_old bit, 
    @FRB_CzyRabatujePromocje_old bit, 
    @FRB_Opis_old nvarchar(1000), 
    @FRB_CzyRabatujePobytHotelowy_old bit, 
    @FRB_CzyRabatujeWyzywienieHotelowe_old bit, 
    @FRB_CzyRabatujeUslugiDodatkoweHotelowe_old bit, 
    @FRB_CzyRabatujeInneHotel_old bit 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    FRB_ID, 
    FRB_Nr, 
    FRB_Skrot, 
    FRB_Nazwa, 
    FRB_FRTID, 
    FRB_ProcentRabatu, 
    FRB_Kwota, 
    FRB_KosztPunktow, 
    FRB_CzyPytacOIloscPunktow, 
    FRB_CzyZaBon, 
    FRB_CzyJednorazowy, 
    FRB_CzyZablokowany, 
    FRB_CzyZastrzezona, 
    FRB_CzyRabatujePromocje, 
    FRB_Opis, 
    FRB_CzyRabatujePobytHotelowy, 
    FRB_CzyRabatujeWyzywienieHotelowe, 
    FRB_CzyRabatujeUslugiDodatkoweHotelowe, 
    FRB_CzyRabatujeInneHotel FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @FRB_ID, 
       @FRB_Nr, 
       @FRB_Skrot, 
       @FRB_Nazwa, 
       @FRB_FRTID, 
       @FRB_ProcentRabatu, 
       @FRB_Kwota, 
       @FRB_KosztPunktow, 
       @FRB_CzyPytacOIloscPunktow, 
       @FRB_CzyZaBon, 
       @FRB_CzyJednorazowy, 
       @FRB_CzyZablokowany, 
       @FRB_CzyZastrzezona, 
       @FRB_CzyRabatujePromocje, 
       @FRB_Opis, 
       @FRB_CzyRabatujePobytHotelowy, 
       @FRB_CzyRabatujeWyzywienieHotelowe, 
       @FRB_CzyRabatujeUslugiDodatkoweHotelowe, 
       @FRB_CzyRabatujeInneHotel 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @FRB_ID_old = FRB_ID , 
            @FRB_Nr_old = FRB_Nr , 
            @FRB_Skrot_old = FRB_Skrot , 
            @FRB_Nazwa_old = FRB_Nazwa , 
            @FRB_FRTID_old = FRB_FRTID , 
            @FRB_ProcentRabatu_old = FRB_ProcentRabatu , 
            @FRB_Kwota_old = FRB_Kwota , 
            @FRB_KosztPunktow_old = FRB_KosztPunktow , 
            @FRB_CzyPytacOIloscPunktow_old = FRB_CzyPytacOIloscPunktow , 
            @FRB_CzyZaBon_old = FRB_CzyZaBon , 
            @FRB_CzyJednorazowy_old = FRB_CzyJednorazowy , 
            @FRB_CzyZablokowany_old = FRB_CzyZablokowany , 
            @FRB_CzyZastrzezona_old = FRB_CzyZastrzezona , 
            @FRB_CzyRabatujePromocje_old = FRB_CzyRabatujePromocje , 
            @FRB_Opis_old = FRB_Opis , 
            @FRB_CzyRabatujePobytHotelowy_old = FRB_CzyRabatujePobytHotelowy , 
            @FRB_CzyRabatujeWyzywienieHotelowe_old = FRB_CzyRabatujeWyzywienieHotelowe , 
            @FRB_CzyRabatujeUslugiDodatkoweHotelowe_old = FRB_CzyRabatujeUslugiDodatkoweHotelowe , 
            @FRB_CzyRabatujeInneHotel_old = FRB_CzyRabatujeInneHotel  
        FROM FRB_FormyRabatowania
        WHERE FRB_ID = @FRB_ID

        if (
            @FRB_ID <> @FRB_ID_old or 
            @FRB_Nr <> @FRB_Nr_old or 
            @FRB_Skrot <> @FRB_Skrot_old or 
            @FRB_Nazwa <> @FRB_Nazwa_old or 
            @FRB_FRTID <> @FRB_FRTID_old or 
            (@FRB_ProcentRabatu <> @FRB_ProcentRabatu_old or (@FRB_ProcentRabatu is null and @FRB_ProcentRabatu_old is not null) or (@FRB_ProcentRabatu is not null and @FRB_ProcentRabatu_old is null)) or 
            (@FRB_Kwota <> @FRB_Kwota_old or (@FRB_Kwota is null and @FRB_Kwota_old is not null) or (@FRB_Kwota is not null and @FRB_Kwota_old is null)) or 
            (@FRB_KosztPunktow <> @FRB_KosztPunktow_old or (@FRB_KosztPunktow is null and @FRB_KosztPunktow_old is not null) or (@FRB_KosztPunktow is not null and @FRB_KosztPunktow_old is null)) or 
            @FRB_CzyPytacOIloscPunktow <> @FRB_CzyPytacOIloscPunktow_old or 
            @FRB_CzyZaBon <> @FRB_CzyZaBon_old or 
            @FRB_CzyJednorazowy <> @FRB_CzyJednorazowy_old or 
            @FRB_CzyZablokowany <> @FRB_CzyZablokowany_old or 
            @FRB_CzyZastrzezona <> @FRB_CzyZastrzezona_old or 
            @FRB_CzyRabatujePromocje <> @FRB_CzyRabatujePromocje_old or 
            (@FRB_Opis <> @FRB_Opis_old or (@FRB_Opis is null and @FRB_Opis_old is not null) or (@FRB_Opis is not null and @FRB_Opis_old is null)) or 
            @FRB_CzyRabatujePobytHotelowy <> @FRB_CzyRabatujePobytHotelowy_old or 
            @FRB_CzyRabatujeWyzywienieHotelowe <> @FRB_CzyRabatujeWyzywienieHotelowe_old or 
            @FRB_CzyRabatujeUslugiDodatkoweHotelowe <> @FRB_CzyRabatujeUslugiDodatkoweHotelowe_old or 
            @FRB_CzyRabatujeInneHotel <> @FRB_CzyRabatujeInneHotel_old 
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
    UPDATE FRB_FormyRabatowania with (ROWLOCK) SET 
       FRB_ID = @FRB_ID, 
       FRB_Nr = @FRB_Nr, 
       FRB_Skrot = @FRB_Skrot, 
       FRB_Nazwa = @FRB_Nazwa, 
       FRB_FRTID = @FRB_FRTID, 
       FRB_ProcentRabatu = @FRB_ProcentRabatu, 
       FRB_Kwota = @FRB_Kwota, 
       FRB_KosztPunktow = @FRB_KosztPunktow, 
       FRB_CzyPytacOIloscPunktow = @FRB_CzyPytacOIloscPunktow, 
       FRB_CzyZaBon = @FRB_CzyZaBon, 
       FRB_CzyJednorazowy = @FRB_CzyJednorazowy, 
       FRB_CzyZablokowany = @FRB_CzyZablokowany, 
       FRB_CzyZastrzezona = @FRB_CzyZastrzezona, 
       FRB_CzyRabatujePromocje = @FRB_CzyRabatujePromocje, 
       FRB_Opis = @FRB_Opis, 
       FRB_CzyRabatujePobytHotelowy = @FRB_CzyRabatujePobytHotelowy, 
       FRB_CzyRabatujeWyzywienieHotelowe = @FRB_CzyRabatujeWyzywienieHotelowe, 
       FRB_CzyRabatujeUslugiDodatkoweHotelowe = @FRB_CzyRabatujeUslugiDodatkoweHotelowe, 
       FRB_CzyRabatujeInneHotel = @FRB_CzyRabatujeInneHotel 
    WHERE FRB_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT FRB_ID FROM DELETED) ELSE @FRB_ID END

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @FRB_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @FRB_ID,
            @LOG_Tabela = 'FRB_FormyRabatowania',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'FRB_FormyRabatowania'

END
";
        // For each row, the script's cursor reads the stored values by FRB_ID. Nullable columns
        // are compared with explicit IS NULL pairs because <> against NULL is unknown: old Kwota
        // NULL against new 5.00 still counts as a change. Once set, the change flag stays 1 for
        // all later rows. Only a single-row statement writes through the ID in DELETED, so a
        // service update of FRB_ID 5 to 7 finds row 5 and sets it to 7. Logging happens only for
        // non-service applications, while spTZM_ZapiszZmiane runs for every application after the
        // cursor, even when INSERTED is empty.
        return st;
    }

}

}
