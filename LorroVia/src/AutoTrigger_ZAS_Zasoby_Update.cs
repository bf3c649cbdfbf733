/*
 * Produces a stored-object description whose text defines an INSTEAD OF UPDATE trigger on
 * ZAS_Zasoby. For connections whose APP_NAME() is not one of three listed names, the trigger first
 * uses RAISERROR and a rollback to reject any key change, missing required value, non-positive or
 * duplicate number, empty or duplicate short name, empty name, or reference to an absent row in
 * five related tables. It then reads workstation and table-metadata flags and walks INSERTED with
 * a cursor. It refuses significant edits from non-central workstations under those flags, writes
 * each row and logs it through spLOG_ZapiszAuto. Finally it calls spTZM_ZapiszZmiane for the
 * table.
 */
namespace LorroVia
{
    using TortaDor;

    /// <summary>
    /// Holds only the definition of the update trigger on ZAS_Zasoby. All rules live in the SQL
    /// text below.
    /// </summary>
    public class AutoTrigger_ZAS_Zasoby_Update
    {
        /// <summary>
        /// Builds a fresh definition on each call; nothing is cached or shared between callers.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // Validation, the changed-fields comparison and logging run only when APP_NAME() is
            // none of the three listed names; for those names the cursor loop just writes each
            // row. When DELETED holds exactly one row, the new values go to the stored row keyed
            // by that DELETED ZAS_ID; otherwise each goes to the row keyed by its own @ZAS_ID.
            // With no STA_Stanowiska row for HOST_NAME(), @runCzyCentrala keeps its default 1, so
            // the central-only rejection cannot fire. The changed-fields flag is never cleared
            // inside the loop, so once one row differs it stays 1 for later rows.
            DBStoredObject dBStoredObject = new DBStoredObject();

            // This name must match the trigger name inside _Text.
            dBStoredObject._Name = "AutoTrigger_ZAS_Zasoby_Update";
            // Marks the text as a trigger definition rather than another stored object kind.
            dBStoredObject._Typ = DBStoredObjectTypes.TR;
            // The trigger is INSTEAD OF UPDATE, so the table changes only through the UPDATE
            // inside the cursor loop. If that statement is removed, every edit is silently dropped
            // while the caller still sees success.
            dBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_ZAS_Zasoby_Update
ON ZAS_Zasoby
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ZAS_Zasoby'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ZAS_Zasoby'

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
    IF UPDATE (ZAS_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZAS_ID FROM INSERTED i WHERE i.ZAS_Nr IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Numer do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (ZAS_Nr)
    BEGIN
        IF EXISTS (SELECT i.ZAS_ID FROM INSERTED i WHERE i.ZAS_Nr<1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić niedodatniego numeru do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.ZAS_ID FROM INSERTED i, ZAS_Zasoby x WHERE i.ZAS_Nr = x.ZAS_Nr and i.ZAS_ID <> x.ZAS_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim numerze.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.ZAS_ID FROM INSERTED i WHERE i.ZAS_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Skrót do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (ZAS_Skrot)
    BEGIN
        IF EXISTS (SELECT i.ZAS_ID from inserted i where len(i.ZAS_Skrot) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustego skrótu do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.ZAS_ID FROM INSERTED i, ZAS_Zasoby x WHERE i.ZAS_Skrot = x.ZAS_Skrot and i.ZAS_ID <> x.ZAS_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim skrócie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.ZAS_ID FROM INSERTED i WHERE i.ZAS_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (ZAS_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.ZAS_ID FROM INSERTED i WHERE LEN(i.ZAS_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

    END

    IF EXISTS (SELECT i.ZAS_ID FROM INSERTED i WHERE i.ZAS_ROZID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Rodzaj zasobów do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZAS_ID FROM INSERTED i WHERE i.ZAS_CzyPowtarzacInterwal IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H>Czy powtarzać interwał do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZAS_ID FROM INSERTED i WHERE i.ZAS_NumerPietra IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Numer piętra do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZAS_ID FROM INSERTED i WHERE i.ZAS_CzyPosiadaWC IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy posiada własną łązienkę i WC ? do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZAS_ID FROM INSERTED i WHERE i.ZAS_CzyDlaInwalidy IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy przystosowany dla inwalidy ? do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZAS_ID FROM INSERTED i WHERE i.ZAS_CzyPokazywacWKT1 IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy pokazywać w KT1 ? do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZAS_ID FROM INSERTED i WHERE i.ZAS_KolejnoscNaGrafiku IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Kolejność na grafiku do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZAS_ID FROM INSERTED i WHERE i.ZAS_CzyZablokowany IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy zablokowany ? do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZAS_ID FROM INSERTED i WHERE i.ZAS_StanOgrzewania IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H> Stan systemu ogrzewania w pokoju do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZAS_ID FROM INSERTED i WHERE i.ZAS_CzyGoscWPokoju IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H> Czy gość jest w pokoju do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZAS_ID FROM INSERTED i WHERE i.ZAS_CzyOtwarteOkno IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H> Czy otwarte okno ? do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZAS_ID FROM INSERTED i WHERE i.ZAS_CzyUstawionoNiePrzeszkadzac IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H> Czy ustawiono nie przeszkadzac ? do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZAS_ID FROM INSERTED i WHERE i.ZAS_CzyUstawionoPosprzatacPokoj IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H> Czy ustawiono posprzatac pokój do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZAS_ID FROM INSERTED i WHERE i.ZAS_TemperaturaUstawiona IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H>Ustawiona temperatura w pokoju do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZAS_ID FROM INSERTED i WHERE i.ZAS_ZmierzonaTemperaturaWPokoju IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H> Zmierzona temperatura w pokoju do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZAS_ID FROM INSERTED i WHERE i.ZAS_WymuszonyStanOgrzewania IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H> WymuszonyStanOgrzewania do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (ZAS_ROZID)
    BEGIN
        IF EXISTS(SELECT i.ZAS_ROZID FROM INSERTED i 
            WHERE ZAS_ROZID IS NOT NULL AND ZAS_ROZID NOT IN (SELECT ROZ_ID FROM ROZ_RodzajeZasobow))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ROZ_RodzajeZasobow.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (ZAS_ARTIDCalosc)
    BEGIN
        IF EXISTS(SELECT i.ZAS_ARTIDCalosc FROM INSERTED i 
            WHERE ZAS_ARTIDCalosc IS NOT NULL AND ZAS_ARTIDCalosc NOT IN (SELECT ART_ID FROM ART_Artykuly))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (ZAS_ARTIDMiejsce)
    BEGIN
        IF EXISTS(SELECT i.ZAS_ARTIDMiejsce FROM INSERTED i 
            WHERE ZAS_ARTIDMiejsce IS NOT NULL AND ZAS_ARTIDMiejsce NOT IN (SELECT ART_ID FROM ART_Artykuly))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (ZAS_ZSTID)
    BEGIN
        IF EXISTS(SELECT i.ZAS_ZSTID FROM INSERTED i 
            WHERE ZAS_ZSTID IS NOT NULL AND ZAS_ZSTID NOT IN (SELECT ZST_ID FROM ZST_ZasobyStatusy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ZST_ZasobyStatusy.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (ZAS_TARID)
    BEGIN
        IF EXISTS(SELECT i.ZAS_TARID FROM INSERTED i 
            WHERE ZAS_TARID IS NOT NULL AND ZAS_TARID NOT IN (SELECT TAR_ID FROM TAR_Taryfy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem TAR_Taryfy.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (ZAS_KONID)
    BEGIN
        IF EXISTS(SELECT i.ZAS_KONID FROM INSERTED i 
            WHERE ZAS_KONID IS NOT NULL AND ZAS_KONID NOT IN (SELECT KON_ID FROM KON_Kontrahenci))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KON_Kontrahenci.'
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
    WHERE TAM_TabelaNazwa = 'ZAS_Zasoby' 

END 

DECLARE 
    @ZAS_ID int, 
    @ZAS_Nr int, 
    @ZAS_Skrot nchar(10), 
    @ZAS_Nazwa nvarchar(200), 
    @ZAS_OPIS nvarchar(1000), 
    @ZAS_ROZID int, 
    @ZAS_ARTIDCalosc int, 
    @ZAS_ARTIDMiejsce int, 
    @ZAS_ZSTID int, 
    @ZAS_Telefon nvarchar(50), 
    @ZAS_NrZamka nvarchar(50), 
    @ZAS_KodKarty nvarchar(50), 
    @ZAS_CzyPowtarzacInterwal bit, 
    @ZAS_TARID tinyint, 
    @ZAS_NumerPietra tinyint, 
    @ZAS_CzyPosiadaWC bit, 
    @ZAS_CzyDlaInwalidy bit, 
    @ZAS_CzyPokazywacWKT1 bit, 
    @ZAS_KolejnoscNaGrafiku int, 
    @ZAS_Kolor int, 
    @ZAS_CzyZablokowany bit, 
    @ZAS_Ogrzewanie nvarchar(50), 
    @ZAS_StanOgrzewania int, 
    @ZAS_CzyGoscWPokoju bit, 
    @ZAS_CzyOtwarteOkno bit, 
    @ZAS_CzyUstawionoNiePrzeszkadzac bit, 
    @ZAS_CzyUstawionoPosprzatacPokoj bit, 
    @ZAS_TemperaturaUstawiona decimal(9, 4), 
    @ZAS_ZmierzonaTemperaturaWPokoju decimal(9, 4), 
    @ZAS_WymuszonyStanOgrzewania int, 
    @ZAS_HasloWiFi nvarchar(50), 
    @ZAS_KONID int 

DECLARE 
    @ZAS_ID_old int, 
    @ZAS_Nr_old int, 
    @ZAS_Skrot_old nchar(10), 
    @ZAS_Nazwa_old nvarchar(200), 
    @ZAS_OPIS_old nvarchar(1000), 
    @ZAS_ROZID_old int, 
    @ZAS_ARTIDCalosc_old int, 
    @ZAS_ARTIDMiejsce_old int, 
    @ZAS_ZSTID_old int, 
    @ZAS_Telefon_old nvarchar(50), 
    @ZAS_NrZamka_old nvarchar(50), 
    @ZAS_KodKarty_old nvarchar(50), 
    @ZAS_CzyPowtarzacInterwal_old bit, 
    @ZAS_TARID_old tinyint, 
    @ZAS_NumerPietra_old tinyint, 
    @ZAS_CzyPosiadaWC_old bit, 
    @ZAS_CzyDlaInwalidy_old bit, 
    @ZAS_CzyPokazywacWKT1_old bit, 
    @ZAS_KolejnoscNaGrafiku_old int, 
    @ZAS_Kolor_old int, 
    @ZAS_CzyZablokowany_old bit, 
    @ZAS_Ogrzewanie_old nvarchar(50), 
    @ZAS_StanOgrzewania_old int, 
    @ZAS_CzyGoscWPokoju_old bit, 
    @ZAS_CzyOtwarteOkno_old bit, 
    @ZAS_CzyUstawionoNiePrzeszkadzac_old bit, 
    @ZAS_CzyUstawionoPosprzatacPokoj_old bit, 
    @ZAS_TemperaturaUstawiona_old decimal(9, 4), 
    @ZAS_ZmierzonaTemperaturaWPokoju_old decimal(9, 4), 
    @ZAS_WymuszonyStanOgrzewania_old int, 
    @ZAS_HasloWiFi_old nvarchar(50), 
    @ZAS_KONID_old int 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    ZAS_ID, 
    ZAS_Nr, 
    ZAS_Skrot, 
    ZAS_Nazwa, 
    ZAS_OPIS, 
    ZAS_ROZID, 
    ZAS_ARTIDCalosc, 
    ZAS_ARTIDMiejsce, 
    ZAS_ZSTID, 
    ZAS_Telefon, 
    ZAS_NrZamka, 
    ZAS_KodKarty, 
    ZAS_CzyPowtarzacInterwal, 
    ZAS_TARID, 
    ZAS_NumerPietra, 
    ZAS_CzyPosiadaWC, 
    ZAS_CzyDlaInwalidy, 
    ZAS_CzyPokazywacWKT1, 
    ZAS_KolejnoscNaGrafiku, 
    ZAS_Kolor, 
    ZAS_CzyZablokowany, 
    ZAS_Ogrzewanie, 
    ZAS_StanOgrzewania, 
    ZAS_CzyGoscWPokoju, 
    ZAS_CzyOtwarteOkno, 
    ZAS_CzyUstawionoNiePrzeszkadzac, 
    ZAS_CzyUstawionoPosprzatacPokoj, 
    ZAS_TemperaturaUstawiona, 
    ZAS_ZmierzonaTemperaturaWPokoju, 
    ZAS_WymuszonyStanOgrzewania, 
    ZAS_HasloWiFi, 
    ZAS_KONID FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @ZAS_ID, 
       @ZAS_Nr, 
       @ZAS_Skrot, 
       @ZAS_Nazwa, 
       @ZAS_OPIS, 
       @ZAS_ROZID, 
       @ZAS_ARTIDCalosc, 
       @ZAS_ARTIDMiejsce, 
       @ZAS_ZSTID, 
       @ZAS_Telefon, 
       @ZAS_NrZamka, 
       @ZAS_KodKarty, 
       @ZAS_CzyPowtarzacInterwal, 
       @ZAS_TARID, 
       @ZAS_NumerPietra, 
       @ZAS_CzyPosiadaWC, 
       @ZAS_CzyDlaInwalidy, 
       @ZAS_CzyPokazywacWKT1, 
       @ZAS_KolejnoscNaGrafiku, 
       @ZAS_Kolor, 
       @ZAS_CzyZablokowany, 
       @ZAS_Ogrzewanie, 
       @ZAS_StanOgrzewania, 
       @ZAS_CzyGoscWPokoju, 
       @ZAS_CzyOtwarteOkno, 
       @ZAS_CzyUstawionoNiePrzeszkadzac, 
       @ZAS_CzyUstawionoPosprzatacPokoj, 
       @ZAS_TemperaturaUstawiona, 
       @ZAS_ZmierzonaTemperaturaWPokoju, 
       @ZAS_WymuszonyStanOgrzewania, 
       @ZAS_HasloWiFi, 
       @ZAS_KONID 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @ZAS_ID_old = ZAS_ID , 
            @ZAS_Nr_old = ZAS_Nr , 
            @ZAS_Skrot_old = ZAS_Skrot , 
            @ZAS_Nazwa_old = ZAS_Nazwa , 
            @ZAS_OPIS_old = ZAS_OPIS , 
            @ZAS_ROZID_old = ZAS_ROZID , 
            @ZAS_ARTIDCalosc_old = ZAS_ARTIDCalosc , 
            @ZAS_ARTIDMiejsce_old = ZAS_ARTIDMiejsce , 
            @ZAS_ZSTID_old = ZAS_ZSTID , 
            @ZAS_Telefon_old = ZAS_Telefon , 
            @ZAS_NrZamka_old = ZAS_NrZamka , 
            @ZAS_KodKarty_old = ZAS_KodKarty , 
            @ZAS_CzyPowtarzacInterwal_old = ZAS_CzyPowtarzacInterwal , 
            @ZAS_TARID_old = ZAS_TARID , 
            @ZAS_NumerPietra_old = ZAS_NumerPietra , 
            @ZAS_CzyPosiadaWC_old = ZAS_CzyPosiadaWC , 
            @ZAS_CzyDlaInwalidy_old = ZAS_CzyDlaInwalidy , 
            @ZAS_CzyPokazywacWKT1_old = ZAS_CzyPokazywacWKT1 , 
            @ZAS_KolejnoscNaGrafiku_old = ZAS_KolejnoscNaGrafiku , 
            @ZAS_Kolor_old = ZAS_Kolor , 
            @ZAS_CzyZablokowany_old = ZAS_CzyZablokowany , 
            @ZAS_Ogrzewanie_old = ZAS_Ogrzewanie , 
            @ZAS_StanOgrzewania_old = ZAS_StanOgrzewania , 
            @ZAS_CzyGoscWPokoju_old = ZAS_CzyGoscWPokoju , 
            @ZAS_CzyOtwarteOkno_old = ZAS_CzyOtwarteOkno , 
            @ZAS_CzyUstawionoNiePrzeszkadzac_old = ZAS_CzyUstawionoNiePrzeszkadzac , 
            @ZAS_CzyUstawionoPosprzatacPokoj_old = ZAS_CzyUstawionoPosprzatacPokoj , 
            @ZAS_TemperaturaUstawiona_old = ZAS_TemperaturaUstawiona , 
            @ZAS_ZmierzonaTemperaturaWPokoju_old = ZAS_ZmierzonaTemperaturaWPokoju , 
            @ZAS_WymuszonyStanOgrzewania_old = ZAS_WymuszonyStanOgrzewania , 
            @ZAS_HasloWiFi_old = ZAS_HasloWiFi , 
            @ZAS_KONID_old = ZAS_KONID  
        FROM ZAS_Zasoby
        WHERE ZAS_ID = @ZAS_ID

        if (
            @ZAS_ID <> @ZAS_ID_old or 
            @ZAS_Nr <> @ZAS_Nr_old or 
            @ZAS_Skrot <> @ZAS_Skrot_old or 
            @ZAS_Nazwa <> @ZAS_Nazwa_old or 
            (@ZAS_OPIS <> @ZAS_OPIS_old or (@ZAS_OPIS is null and @ZAS_OPIS_old is not null) or (@ZAS_OPIS is not null and @ZAS_OPIS_old is null)) or 
            @ZAS_ROZID <> @ZAS_ROZID_old or 
            (@ZAS_ARTIDCalosc <> @ZAS_ARTIDCalosc_old or (@ZAS_ARTIDCalosc is null and @ZAS_ARTIDCalosc_old is not null) or (@ZAS_ARTIDCalosc is not null and @ZAS_ARTIDCalosc_old is null)) or 
            (@ZAS_ARTIDMiejsce <> @ZAS_ARTIDMiejsce_old or (@ZAS_ARTIDMiejsce is null and @ZAS_ARTIDMiejsce_old is not null) or (@ZAS_ARTIDMiejsce is not null and @ZAS_ARTIDMiejsce_old is null)) or 
            (@ZAS_ZSTID <> @ZAS_ZSTID_old or (@ZAS_ZSTID is null and @ZAS_ZSTID_old is not null) or (@ZAS_ZSTID is not null and @ZAS_ZSTID_old is null)) or 
            (@ZAS_Telefon <> @ZAS_Telefon_old or (@ZAS_Telefon is null and @ZAS_Telefon_old is not null) or (@ZAS_Telefon is not null and @ZAS_Telefon_old is null)) or 
            (@ZAS_NrZamka <> @ZAS_NrZamka_old or (@ZAS_NrZamka is null and @ZAS_NrZamka_old is not null) or (@ZAS_NrZamka is not null and @ZAS_NrZamka_old is null)) or 
            (@ZAS_KodKarty <> @ZAS_KodKarty_old or (@ZAS_KodKarty is null and @ZAS_KodKarty_old is not null) or (@ZAS_KodKarty is not null and @ZAS_KodKarty_old is null)) or 
            @ZAS_CzyPowtarzacInterwal <> @ZAS_CzyPowtarzacInterwal_old or 
            (@ZAS_TARID <> @ZAS_TARID_old or (@ZAS_TARID is null and @ZAS_TARID_old is not null) or (@ZAS_TARID is not null and @ZAS_TARID_old is null)) or 
            @ZAS_NumerPietra <> @ZAS_NumerPietra_old or 
            @ZAS_CzyPosiadaWC <> @ZAS_CzyPosiadaWC_old or 
            @ZAS_CzyDlaInwalidy <> @ZAS_CzyDlaInwalidy_old or 
            @ZAS_CzyPokazywacWKT1 <> @ZAS_CzyPokazywacWKT1_old or 
            @ZAS_KolejnoscNaGrafiku <> @ZAS_KolejnoscNaGrafiku_old or 
            (@ZAS_Kolor <> @ZAS_Kolor_old or (@ZAS_Kolor is null and @ZAS_Kolor_old is not null) or (@ZAS_Kolor is not null and @ZAS_Kolor_old is null)) or 
            @ZAS_CzyZablokowany <> @ZAS_CzyZablokowany_old or 
            (@ZAS_Ogrzewanie <> @ZAS_Ogrzewanie_old or (@ZAS_Ogrzewanie is null and @ZAS_Ogrzewanie_old is not null) or (@ZAS_Ogrzewanie is not null and @ZAS_Ogrzewanie_old is null)) or 
            @ZAS_StanOgrzewania <> @ZAS_StanOgrzewania_old or 
            @ZAS_CzyGoscWPokoju <> @ZAS_CzyGoscWPokoju_old or 
            @ZAS_CzyOtwarteOkno <> @ZAS_CzyOtwarteOkno_old or 
            @ZAS_CzyUstawionoNiePrzeszkadzac <> @ZAS_CzyUstawionoNiePrzeszkadzac_old or 
            @ZAS_CzyUstawionoPosprzatacPokoj <> @ZAS_CzyUstawionoPosprzatacPokoj_old or 
            @ZAS_TemperaturaUstawiona <> @ZAS_TemperaturaUstawiona_old or 
            @ZAS_ZmierzonaTemperaturaWPokoju <> @ZAS_ZmierzonaTemperaturaWPokoju_old or 
            @ZAS_WymuszonyStanOgrzewania <> @ZAS_WymuszonyStanOgrzewania_old or 
            (@ZAS_HasloWiFi <> @ZAS_HasloWiFi_old or (@ZAS_HasloWiFi is null and @ZAS_HasloWiFi_old is not null) or (@ZAS_HasloWiFi is not null and @ZAS_HasloWiFi_old is null)) or 
            (@ZAS_KONID <> @ZAS_KONID_old or (@ZAS_KONID is null and @ZAS_KONID_old is not null) or (@ZAS_KONID is not null and @ZAS_KONID_old is null)) 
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
    UPDATE ZAS_Zasoby with (ROWLOCK) SET 
       ZAS_ID = @ZAS_ID, 
       ZAS_Nr = @ZAS_Nr, 
       ZAS_Skrot = @ZAS_Skrot, 
       ZAS_Nazwa = @ZAS_Nazwa, 
       ZAS_OPIS = @ZAS_OPIS, 
       ZAS_ROZID = @ZAS_ROZID, 
       ZAS_ARTIDCalosc = @ZAS_ARTIDCalosc, 
       ZAS_ARTIDMiejsce = @ZAS_ARTIDMiejsce, 
       ZAS_ZSTID = @ZAS_ZSTID, 
       ZAS_Telefon = @ZAS_Telefon, 
       ZAS_NrZamka = @ZAS_NrZamka, 
       ZAS_KodKarty = @ZAS_KodKarty, 
       ZAS_CzyPowtarzacInterwal = @ZAS_CzyPowtarzacInterwal, 
       ZAS_TARID = @ZAS_TARID, 
       ZAS_NumerPietra = @ZAS_NumerPietra, 
       ZAS_CzyPosiadaWC = @ZAS_CzyPosiadaWC, 
       ZAS_CzyDlaInwalidy = @ZAS_CzyDlaInwalidy, 
       ZAS_CzyPokazywacWKT1 = @ZAS_CzyPokazywacWKT1, 
       ZAS_KolejnoscNaGrafiku = @ZAS_KolejnoscNaGrafiku, 
       ZAS_Kolor = @ZAS_Kolor, 
       ZAS_CzyZablokowany = @ZAS_CzyZablokowany, 
       ZAS_Ogrzewanie = @ZAS_Ogrzewanie, 
       ZAS_StanOgrzewania = @ZAS_StanOgrzewania, 
       ZAS_CzyGoscWPokoju = @ZAS_CzyGoscWPokoju, 
       ZAS_CzyOtwarteOkno = @ZAS_CzyOtwarteOkno, 
       ZAS_CzyUstawionoNiePrzeszkadzac = @ZAS_CzyUstawionoNiePrzeszkadzac, 
       ZAS_CzyUstawionoPosprzatacPokoj = @ZAS_CzyUstawionoPosprzatacPokoj, 
       ZAS_TemperaturaUstawiona = @ZAS_TemperaturaUstawiona, 
       ZAS_ZmierzonaTemperaturaWPokoju = @ZAS_ZmierzonaTemperaturaWPokoju, 
       ZAS_WymuszonyStanOgrzewania = @ZAS_WymuszonyStanOgrzewania, 
       ZAS_HasloWiFi = @ZAS_HasloWiFi, 
       ZAS_KONID = @ZAS_KONID 
    WHERE ZAS_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT ZAS_ID FROM DELETED) ELSE @ZAS_ID END

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @ZAS_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @ZAS_ID,
            @LOG_Tabela = 'ZAS_Zasoby',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'ZAS_Zasoby'

END
";

            // The caller gets the definition object; creating it in the database happens outside
            // this method.
            return dBStoredObject;
        }
    }
}
