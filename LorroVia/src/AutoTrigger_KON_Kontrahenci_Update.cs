/*
 * Produces the deployment descriptor for an INSTEAD OF UPDATE trigger on KON_Kontrahenci: a
 * DBStoredObject holding the trigger name, the TR type and the complete CREATE TRIGGER script. The
 * static method only fills and returns the object, and creating the trigger is left to whatever
 * code receives it. In the script, a session whose APP_NAME() is not one of three listed names
 * first passes a key check, NOT NULL checks, empty and duplicate Skrot checks and foreign-key
 * checks. It then reads the workstation matching HOST_NAME() and the KON_Kontrahenci row of
 * TAM_TabeleMetadane. If neither lookup finds a row, the flags keep their defaults: central site
 * 1, two-way send 1, undeletable 0 and send data 1. With the central flag at 1, the "only at
 * central" refusal cannot fire. A cursor then walks INSERTED, compares each row with its stored
 * version and writes it; for the same sessions it also logs the row through spLOG_ZapiszAuto, and
 * spTZM_ZapiszZmiane runs once after the loop for every session.
 */
using System.Linq;
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Holds no state, and its only member is the static factory below, so nothing has to be
    /// created or initialised before calling it.
    /// </summary>
    public class AutoTrigger_KON_Kontrahenci_Update
    {
        /// <summary>
        /// Metoda tworzy obiekt ze wszystkimi informacjami niezbędnymi do użycia triggera w bazie.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // A fresh instance per call, so a caller may change the returned object without
            // affecting later calls; only the three fields set below are touched, and any other
            // members keep the type's defaults.
            DBStoredObject obiekt = new DBStoredObject();

            // Must match the identifier in the CREATE TRIGGER statement inside _Text. The name and
            // the script are set separately and nothing here checks that they agree, so a rename
            // has to change both.
            obiekt._Name = "AutoTrigger_KON_Kontrahenci_Update";
            // Marks the object as a trigger; the script is a CREATE TRIGGER statement, so this
            // type and the text must describe the same kind of object.
            obiekt._Typ = DBStoredObjectTypes.TR;

            // Because the trigger is INSTEAD OF UPDATE, the caller's UPDATE never reaches
            // KON_Kontrahenci, and the cursor's per-row UPDATE is the only write. A new column
            // must therefore be added to both variable lists, the cursor SELECT and FETCH, the
            // change test and the SET list, or its new value is dropped. Every failed check raises
            // severity 16 and rolls back the whole transaction. Nullable columns get extra IS NULL
            // pairs because <> against NULL is unknown: with old NIP NULL and new '123', the <>
            // test fails but the second pair matches, so the row counts as changed.
            obiekt._Text = @"
CREATE TRIGGER AutoTrigger_KON_Kontrahenci_Update
ON KON_Kontrahenci
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'KON_Kontrahenci'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'KON_Kontrahenci'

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
    IF UPDATE (KON_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KON_ID FROM INSERTED i WHERE i.KON_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Symbol do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (KON_Skrot)
    BEGIN
        IF EXISTS (SELECT i.KON_ID from inserted i where len(i.KON_Skrot) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustego skrótu do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.KON_ID FROM INSERTED i, KON_Kontrahenci x WHERE i.KON_Skrot = x.KON_Skrot and i.KON_ID <> x.KON_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim skrócie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.KON_ID FROM INSERTED i WHERE i.KON_KOTID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Typ kontrahenta do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KON_ID FROM INSERTED i WHERE i.KON_KOGID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Grupa kontrahentów do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KON_ID FROM INSERTED i WHERE i.KON_Nazwa1 IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa/Nazwisko do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KON_ID FROM INSERTED i WHERE i.KON_CzyKoniecznaKarta IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Konieczna karta do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KON_ID FROM INSERTED i WHERE i.KON_CzyZablokowany IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Zablokowany do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KON_ID FROM INSERTED i WHERE i.KON_CzyUsuniety IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H>Usunięty do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KON_ID FROM INSERTED i WHERE i.KON_CzyCzarnaLista IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czarna lista do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KON_ID FROM INSERTED i WHERE i.KON_CzyRolnikRyczaltowy IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Rolnik do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KON_ID FROM INSERTED i WHERE i.KON_TerminPlatnosciDni IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Termin płatności do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KON_ID FROM INSERTED i WHERE i.KON_CzyPlatnikVAT IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Płatnik VAT do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KON_ID FROM INSERTED i WHERE i.KON_CzyMezczyzna IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H>Czy mężczyzna do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KON_ID FROM INSERTED i WHERE i.KON_CzyDziecko IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy dziecko do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KON_ID FROM INSERTED i WHERE i.KON_CzyBlokowacNaliczanieRabatu IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Blokować nal. rabatu do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KON_ID FROM INSERTED i WHERE i.KON_Plec IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Płeć do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KON_ID FROM INSERTED i WHERE i.KON_CzyOdmawiaPodaniaDanych IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Brak zgody do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KON_ID FROM INSERTED i WHERE i.KON_CzyWysylac IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H>Czy wysyłać w synchronizacji w sieci lokali do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KON_ID FROM INSERTED i WHERE i.KON_CzyAnonim IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Anonim do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KON_ID FROM INSERTED i WHERE i.KON_CzySplitPayment IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Split payment do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (KON_KOTID)
    BEGIN
        IF EXISTS(SELECT i.KON_KOTID FROM INSERTED i 
            WHERE KON_KOTID IS NOT NULL AND KON_KOTID NOT IN (SELECT KOT_ID FROM KOT_KontrahenciTypy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KOT_KontrahenciTypy.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (KON_KOGID)
    BEGIN
        IF EXISTS(SELECT i.KON_KOGID FROM INSERTED i 
            WHERE KON_KOGID IS NOT NULL AND KON_KOGID NOT IN (SELECT KOG_ID FROM KOG_KontrahenciGrupy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KOG_KontrahenciGrupy.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (KON_FPLID)
    BEGIN
        IF EXISTS(SELECT i.KON_FPLID FROM INSERTED i 
            WHERE KON_FPLID IS NOT NULL AND KON_FPLID NOT IN (SELECT FPL_ID FROM FPL_FormyPlatnosci))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FPL_FormyPlatnosci.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (KON_FRBID)
    BEGIN
        IF EXISTS(SELECT i.KON_FRBID FROM INSERTED i 
            WHERE KON_FRBID IS NOT NULL AND KON_FRBID NOT IN (SELECT FRB_ID FROM FRB_FormyRabatowania))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FRB_FormyRabatowania.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (KON_CENID)
    BEGIN
        IF EXISTS(SELECT i.KON_CENID FROM INSERTED i 
            WHERE KON_CENID IS NOT NULL AND KON_CENID NOT IN (SELECT CEN_ID FROM CEN_Cenniki))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem CEN_Cenniki.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (KON_OBRID)
    BEGIN
        IF EXISTS(SELECT i.KON_OBRID FROM INSERTED i 
            WHERE KON_OBRID IS NOT NULL AND KON_OBRID NOT IN (SELECT OBR_ID FROM OBR_Obrazki))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem OBR_Obrazki.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (KON_PANID)
    BEGIN
        IF EXISTS(SELECT i.KON_PANID FROM INSERTED i 
            WHERE KON_PANID IS NOT NULL AND KON_PANID NOT IN (SELECT PAN_ID FROM PAN_Panstwa))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem PAN_Panstwa.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (KON_SAUID)
    BEGIN
        IF EXISTS(SELECT i.KON_SAUID FROM INSERTED i 
            WHERE KON_SAUID IS NOT NULL AND KON_SAUID NOT IN (SELECT SAU_ID FROM SAU_SposobyAutoryzacjiTransakcji))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SAU_SposobyAutoryzacjiTransakcji.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (KON_LOKID)
    BEGIN
        IF EXISTS(SELECT i.KON_LOKID FROM INSERTED i 
            WHERE KON_LOKID IS NOT NULL AND KON_LOKID NOT IN (SELECT LOK_ID FROM LOK_Lokale))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem LOK_Lokale.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (KON_KPWID)
    BEGIN
        IF EXISTS(SELECT i.KON_KPWID FROM INSERTED i 
            WHERE KON_KPWID IS NOT NULL AND KON_KPWID NOT IN (SELECT KPW_ID FROM KPW_KontrahenciPrzedzialyWiekowe))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KPW_KontrahenciPrzedzialyWiekowe.'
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
    WHERE TAM_TabelaNazwa = 'KON_Kontrahenci' 

END 

DECLARE 
    @KON_ID int, 
    @KON_Skrot nvarchar(20), 
    @KON_KONIDNadrzednego int, 
    @KON_KOTID tinyint, 
    @KON_KOGID int, 
    @KON_FPLID tinyint, 
    @KON_FRBID int, 
    @KON_CENID int, 
    @KON_OBRID int, 
    @KON_NIP nvarchar(50), 
    @KON_EUNIP nvarchar(50), 
    @KON_Nazwa1 nvarchar(50), 
    @KON_Nazwa2 nvarchar(50), 
    @KON_Adres1 nvarchar(50), 
    @KON_Adres2 nvarchar(50), 
    @KON_Miasto nvarchar(50), 
    @KON_KodPocztowy nvarchar(10), 
    @KON_Imie nvarchar(50), 
    @KON_Nazwisko nvarchar(50), 
    @KON_Telefon nvarchar(50), 
    @KON_Email nvarchar(1000), 
    @KON_KontoBankowe nvarchar(50), 
    @KON_KontoBankowe2 nvarchar(50), 
    @KON_KontoBankowe3 nvarchar(50), 
    @KON_ZapisNaKarcie nvarchar(50), 
    @KON_DataWaznosciKarty smalldatetime, 
    @KON_DataModyfikacji smalldatetime, 
    @KON_CzyKoniecznaKarta bit, 
    @KON_CzyZablokowany bit, 
    @KON_CzyUsuniety bit, 
    @KON_Opis nvarchar(1000), 
    @KON_CzyCzarnaLista bit, 
    @KON_CzyRolnikRyczaltowy bit, 
    @KON_DowodOsobisty nvarchar(50), 
    @KON_Wydany nvarchar(50), 
    @KON_DataWydania smalldatetime, 
    @KON_TerminPlatnosciDni smallint, 
    @KON_TSZID int, 
    @KON_CzyPlatnikVAT bit, 
    @KON_PANID smallint, 
    @KON_PESEL nvarchar(50), 
    @KON_DataUrodzenia smalldatetime, 
    @KON_CzyMezczyzna bit, 
    @KON_CzyDziecko bit, 
    @KON_IndeksZewnetrzny varchar(50), 
    @KON_SAUID tinyint, 
    @KON_LOKID int, 
    @KON_UstawienieImportuUniwersalnego varchar(100), 
    @KON_CzyBlokowacNaliczanieRabatu bit, 
    @KON_KoniecOkresuKarencji smalldatetime, 
    @KON_Haslo nvarchar(50), 
    @KON_OPRIDWprowadzil int, 
    @KON_OPRIDEdytowal int, 
    @KON_Plec tinyint, 
    @KON_CzyOdmawiaPodaniaDanych bit, 
    @KON_DataWprowadzenia smalldatetime, 
    @KON_KPWID tinyint, 
    @KON_CzyWysylac bit, 
    @KON_CzyAnonim bit, 
    @KON_CzySplitPayment bit 

DECLARE 
    @KON_ID_old int, 
    @KON_Skrot_old nvarchar(20), 
    @KON_KONIDNadrzednego_old int, 
    @KON_KOTID_old tinyint, 
    @KON_KOGID_old int, 
    @KON_FPLID_old tinyint, 
    @KON_FRBID_old int, 
    @KON_CENID_old int, 
    @KON_OBRID_old int, 
    @KON_NIP_old nvarchar(50), 
    @KON_EUNIP_old nvarchar(50), 
    @KON_Nazwa1_old nvarchar(50), 
    @KON_Nazwa2_old nvarchar(50), 
    @KON_Adres1_old nvarchar(50), 
    @KON_Adres2_old nvarchar(50), 
    @KON_Miasto_old nvarchar(50), 
    @KON_KodPocztowy_old nvarchar(10), 
    @KON_Imie_old nvarchar(50), 
    @KON_Nazwisko_old nvarchar(50), 
    @KON_Telefon_old nvarchar(50), 
    @KON_Email_old nvarchar(1000), 
    @KON_KontoBankowe_old nvarchar(50), 
    @KON_KontoBankowe2_old nvarchar(50), 
    @KON_KontoBankowe3_old nvarchar(50), 
    @KON_ZapisNaKarcie_old nvarchar(50), 
    @KON_DataWaznosciKarty_old smalldatetime, 
    @KON_DataModyfikacji_old smalldatetime, 
    @KON_CzyKoniecznaKarta_old bit, 
    @KON_CzyZablokowany_old bit, 
    @KON_CzyUsuniety_old bit, 
    @KON_Opis_old nvarchar(1000), 
    @KON_CzyCzarnaLista_old bit, 
    @KON_CzyRolnikRyczaltowy_old bit, 
    @KON_DowodOsobisty_old nvarchar(50), 
    @KON_Wydany_old nvarchar(50), 
    @KON_DataWydania_old smalldatetime, 
    @KON_TerminPlatnosciDni_old smallint, 
    @KON_TSZID_old int, 
    @KON_CzyPlatnikVAT_old bit, 
    @KON_PANID_old smallint, 
    @KON_PESEL_old nvarchar(50), 
    @KON_DataUrodzenia_old smalldatetime, 
    @KON_CzyMezczyzna_old bit, 
    @KON_CzyDziecko_old bit, 
    @KON_IndeksZewnetrzny_old varchar(50), 
    @KON_SAUID_old tinyint, 
    @KON_LOKID_old int, 
    @KON_UstawienieImportuUniwersalnego_old varchar(100), 
    @KON_CzyBlokowacNaliczanieRabatu_old bit, 
    @KON_KoniecOkresuKarencji_old smalldatetime, 
    @KON_Haslo_old nvarchar(50), 
    @KON_OPRIDWprowadzil_old int, 
    @KON_OPRIDEdytowal_old int, 
    @KON_Plec_old tinyint, 
    @KON_CzyOdmawiaPodaniaDanych_old bit, 
    @KON_DataWprowadzenia_old smalldatetime, 
    @KON_KPWID_old tinyint, 
    @KON_CzyWysylac_old bit, 
    @KON_CzyAnonim_old bit, 
    @KON_CzySplitPayment_old bit 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    KON_ID, 
    KON_Skrot, 
    KON_KONIDNadrzednego, 
    KON_KOTID, 
    KON_KOGID, 
    KON_FPLID, 
    KON_FRBID, 
    KON_CENID, 
    KON_OBRID, 
    KON_NIP, 
    KON_EUNIP, 
    KON_Nazwa1, 
    KON_Nazwa2, 
    KON_Adres1, 
    KON_Adres2, 
    KON_Miasto, 
    KON_KodPocztowy, 
    KON_Imie, 
    KON_Nazwisko, 
    KON_Telefon, 
    KON_Email, 
    KON_KontoBankowe, 
    KON_KontoBankowe2, 
    KON_KontoBankowe3, 
    KON_ZapisNaKarcie, 
    KON_DataWaznosciKarty, 
    KON_DataModyfikacji, 
    KON_CzyKoniecznaKarta, 
    KON_CzyZablokowany, 
    KON_CzyUsuniety, 
    KON_Opis, 
    KON_CzyCzarnaLista, 
    KON_CzyRolnikRyczaltowy, 
    KON_DowodOsobisty, 
    KON_Wydany, 
    KON_DataWydania, 
    KON_TerminPlatnosciDni, 
    KON_TSZID, 
    KON_CzyPlatnikVAT, 
    KON_PANID, 
    KON_PESEL, 
    KON_DataUrodzenia, 
    KON_CzyMezczyzna, 
    KON_CzyDziecko, 
    KON_IndeksZewnetrzny, 
    KON_SAUID, 
    KON_LOKID, 
    KON_UstawienieImportuUniwersalnego, 
    KON_CzyBlokowacNaliczanieRabatu, 
    KON_KoniecOkresuKarencji, 
    KON_Haslo, 
    KON_OPRIDWprowadzil, 
    KON_OPRIDEdytowal, 
    KON_Plec, 
    KON_CzyOdmawiaPodaniaDanych, 
    KON_DataWprowadzenia, 
    KON_KPWID, 
    KON_CzyWysylac, 
    KON_CzyAnonim, 
    KON_CzySplitPayment FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @KON_ID, 
       @KON_Skrot, 
       @KON_KONIDNadrzednego, 
       @KON_KOTID, 
       @KON_KOGID, 
       @KON_FPLID, 
       @KON_FRBID, 
       @KON_CENID, 
       @KON_OBRID, 
       @KON_NIP, 
       @KON_EUNIP, 
       @KON_Nazwa1, 
       @KON_Nazwa2, 
       @KON_Adres1, 
       @KON_Adres2, 
       @KON_Miasto, 
       @KON_KodPocztowy, 
       @KON_Imie, 
       @KON_Nazwisko, 
       @KON_Telefon, 
       @KON_Email, 
       @KON_KontoBankowe, 
       @KON_KontoBankowe2, 
       @KON_KontoBankowe3, 
       @KON_ZapisNaKarcie, 
       @KON_DataWaznosciKarty, 
       @KON_DataModyfikacji, 
       @KON_CzyKoniecznaKarta, 
       @KON_CzyZablokowany, 
       @KON_CzyUsuniety, 
       @KON_Opis, 
       @KON_CzyCzarnaLista, 
       @KON_CzyRolnikRyczaltowy, 
       @KON_DowodOsobisty, 
       @KON_Wydany, 
       @KON_DataWydania, 
       @KON_TerminPlatnosciDni, 
       @KON_TSZID, 
       @KON_CzyPlatnikVAT, 
       @KON_PANID, 
       @KON_PESEL, 
       @KON_DataUrodzenia, 
       @KON_CzyMezczyzna, 
       @KON_CzyDziecko, 
       @KON_IndeksZewnetrzny, 
       @KON_SAUID, 
       @KON_LOKID, 
       @KON_UstawienieImportuUniwersalnego, 
       @KON_CzyBlokowacNaliczanieRabatu, 
       @KON_KoniecOkresuKarencji, 
       @KON_Haslo, 
       @KON_OPRIDWprowadzil, 
       @KON_OPRIDEdytowal, 
       @KON_Plec, 
       @KON_CzyOdmawiaPodaniaDanych, 
       @KON_DataWprowadzenia, 
       @KON_KPWID, 
       @KON_CzyWysylac, 
       @KON_CzyAnonim, 
       @KON_CzySplitPayment 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @KON_ID_old = KON_ID , 
            @KON_Skrot_old = KON_Skrot , 
            @KON_KONIDNadrzednego_old = KON_KONIDNadrzednego , 
            @KON_KOTID_old = KON_KOTID , 
            @KON_KOGID_old = KON_KOGID , 
            @KON_FPLID_old = KON_FPLID , 
            @KON_FRBID_old = KON_FRBID , 
            @KON_CENID_old = KON_CENID , 
            @KON_OBRID_old = KON_OBRID , 
            @KON_NIP_old = KON_NIP , 
            @KON_EUNIP_old = KON_EUNIP , 
            @KON_Nazwa1_old = KON_Nazwa1 , 
            @KON_Nazwa2_old = KON_Nazwa2 , 
            @KON_Adres1_old = KON_Adres1 , 
            @KON_Adres2_old = KON_Adres2 , 
            @KON_Miasto_old = KON_Miasto , 
            @KON_KodPocztowy_old = KON_KodPocztowy , 
            @KON_Imie_old = KON_Imie , 
            @KON_Nazwisko_old = KON_Nazwisko , 
            @KON_Telefon_old = KON_Telefon , 
            @KON_Email_old = KON_Email , 
            @KON_KontoBankowe_old = KON_KontoBankowe , 
            @KON_KontoBankowe2_old = KON_KontoBankowe2 , 
            @KON_KontoBankowe3_old = KON_KontoBankowe3 , 
            @KON_ZapisNaKarcie_old = KON_ZapisNaKarcie , 
            @KON_DataWaznosciKarty_old = KON_DataWaznosciKarty , 
            @KON_DataModyfikacji_old = KON_DataModyfikacji , 
            @KON_CzyKoniecznaKarta_old = KON_CzyKoniecznaKarta , 
            @KON_CzyZablokowany_old = KON_CzyZablokowany , 
            @KON_CzyUsuniety_old = KON_CzyUsuniety , 
            @KON_Opis_old = KON_Opis , 
            @KON_CzyCzarnaLista_old = KON_CzyCzarnaLista , 
            @KON_CzyRolnikRyczaltowy_old = KON_CzyRolnikRyczaltowy , 
            @KON_DowodOsobisty_old = KON_DowodOsobisty , 
            @KON_Wydany_old = KON_Wydany , 
            @KON_DataWydania_old = KON_DataWydania , 
            @KON_TerminPlatnosciDni_old = KON_TerminPlatnosciDni , 
            @KON_TSZID_old = KON_TSZID , 
            @KON_CzyPlatnikVAT_old = KON_CzyPlatnikVAT , 
            @KON_PANID_old = KON_PANID , 
            @KON_PESEL_old = KON_PESEL , 
            @KON_DataUrodzenia_old = KON_DataUrodzenia , 
            @KON_CzyMezczyzna_old = KON_CzyMezczyzna , 
            @KON_CzyDziecko_old = KON_CzyDziecko , 
            @KON_IndeksZewnetrzny_old = KON_IndeksZewnetrzny , 
            @KON_SAUID_old = KON_SAUID , 
            @KON_LOKID_old = KON_LOKID , 
            @KON_UstawienieImportuUniwersalnego_old = KON_UstawienieImportuUniwersalnego , 
            @KON_CzyBlokowacNaliczanieRabatu_old = KON_CzyBlokowacNaliczanieRabatu , 
            @KON_KoniecOkresuKarencji_old = KON_KoniecOkresuKarencji , 
            @KON_Haslo_old = KON_Haslo , 
            @KON_OPRIDWprowadzil_old = KON_OPRIDWprowadzil , 
            @KON_OPRIDEdytowal_old = KON_OPRIDEdytowal , 
            @KON_Plec_old = KON_Plec , 
            @KON_CzyOdmawiaPodaniaDanych_old = KON_CzyOdmawiaPodaniaDanych , 
            @KON_DataWprowadzenia_old = KON_DataWprowadzenia , 
            @KON_KPWID_old = KON_KPWID , 
            @KON_CzyWysylac_old = KON_CzyWysylac , 
            @KON_CzyAnonim_old = KON_CzyAnonim , 
            @KON_CzySplitPayment_old = KON_CzySplitPayment  
        FROM KON_Kontrahenci
        WHERE KON_ID = @KON_ID

        if (
            @KON_ID <> @KON_ID_old or 
            @KON_Skrot <> @KON_Skrot_old or 
            (@KON_KONIDNadrzednego <> @KON_KONIDNadrzednego_old or (@KON_KONIDNadrzednego is null and @KON_KONIDNadrzednego_old is not null) or (@KON_KONIDNadrzednego is not null and @KON_KONIDNadrzednego_old is null)) or 
            @KON_KOTID <> @KON_KOTID_old or 
            @KON_KOGID <> @KON_KOGID_old or 
            (@KON_FPLID <> @KON_FPLID_old or (@KON_FPLID is null and @KON_FPLID_old is not null) or (@KON_FPLID is not null and @KON_FPLID_old is null)) or 
            (@KON_FRBID <> @KON_FRBID_old or (@KON_FRBID is null and @KON_FRBID_old is not null) or (@KON_FRBID is not null and @KON_FRBID_old is null)) or 
            (@KON_CENID <> @KON_CENID_old or (@KON_CENID is null and @KON_CENID_old is not null) or (@KON_CENID is not null and @KON_CENID_old is null)) or 
            (@KON_OBRID <> @KON_OBRID_old or (@KON_OBRID is null and @KON_OBRID_old is not null) or (@KON_OBRID is not null and @KON_OBRID_old is null)) or 
            (@KON_NIP <> @KON_NIP_old or (@KON_NIP is null and @KON_NIP_old is not null) or (@KON_NIP is not null and @KON_NIP_old is null)) or 
            (@KON_EUNIP <> @KON_EUNIP_old or (@KON_EUNIP is null and @KON_EUNIP_old is not null) or (@KON_EUNIP is not null and @KON_EUNIP_old is null)) or 
            @KON_Nazwa1 <> @KON_Nazwa1_old or 
            (@KON_Nazwa2 <> @KON_Nazwa2_old or (@KON_Nazwa2 is null and @KON_Nazwa2_old is not null) or (@KON_Nazwa2 is not null and @KON_Nazwa2_old is null)) or 
            (@KON_Adres1 <> @KON_Adres1_old or (@KON_Adres1 is null and @KON_Adres1_old is not null) or (@KON_Adres1 is not null and @KON_Adres1_old is null)) or 
            (@KON_Adres2 <> @KON_Adres2_old or (@KON_Adres2 is null and @KON_Adres2_old is not null) or (@KON_Adres2 is not null and @KON_Adres2_old is null)) or 
            (@KON_Miasto <> @KON_Miasto_old or (@KON_Miasto is null and @KON_Miasto_old is not null) or (@KON_Miasto is not null and @KON_Miasto_old is null)) or 
            (@KON_KodPocztowy <> @KON_KodPocztowy_old or (@KON_KodPocztowy is null and @KON_KodPocztowy_old is not null) or (@KON_KodPocztowy is not null and @KON_KodPocztowy_old is null)) or 
            (@KON_Imie <> @KON_Imie_old or (@KON_Imie is null and @KON_Imie_old is not null) or (@KON_Imie is not null and @KON_Imie_old is null)) or 
            (@KON_Nazwisko <> @KON_Nazwisko_old or (@KON_Nazwisko is null and @KON_Nazwisko_old is not null) or (@KON_Nazwisko is not null and @KON_Nazwisko_old is null)) or 
            (@KON_Telefon <> @KON_Telefon_old or (@KON_Telefon is null and @KON_Telefon_old is not null) or (@KON_Telefon is not null and @KON_Telefon_old is null)) or 
            (@KON_Email <> @KON_Email_old or (@KON_Email is null and @KON_Email_old is not null) or (@KON_Email is not null and @KON_Email_old is null)) or 
            (@KON_KontoBankowe <> @KON_KontoBankowe_old or (@KON_KontoBankowe is null and @KON_KontoBankowe_old is not null) or (@KON_KontoBankowe is not null and @KON_KontoBankowe_old is null)) or 
            (@KON_KontoBankowe2 <> @KON_KontoBankowe2_old or (@KON_KontoBankowe2 is null and @KON_KontoBankowe2_old is not null) or (@KON_KontoBankowe2 is not null and @KON_KontoBankowe2_old is null)) or 
            (@KON_KontoBankowe3 <> @KON_KontoBankowe3_old or (@KON_KontoBankowe3 is null and @KON_KontoBankowe3_old is not null) or (@KON_KontoBankowe3 is not null and @KON_KontoBankowe3_old is null)) or 
            (@KON_ZapisNaKarcie <> @KON_ZapisNaKarcie_old or (@KON_ZapisNaKarcie is null and @KON_ZapisNaKarcie_old is not null) or (@KON_ZapisNaKarcie is not null and @KON_ZapisNaKarcie_old is null)) or 
            (@KON_DataWaznosciKarty <> @KON_DataWaznosciKarty_old or (@KON_DataWaznosciKarty is null and @KON_DataWaznosciKarty_old is not null) or (@KON_DataWaznosciKarty is not null and @KON_DataWaznosciKarty_old is null)) or 
            (@KON_DataModyfikacji <> @KON_DataModyfikacji_old or (@KON_DataModyfikacji is null and @KON_DataModyfikacji_old is not null) or (@KON_DataModyfikacji is not null and @KON_DataModyfikacji_old is null)) or 
            @KON_CzyKoniecznaKarta <> @KON_CzyKoniecznaKarta_old or 
            @KON_CzyZablokowany <> @KON_CzyZablokowany_old or 
            @KON_CzyUsuniety <> @KON_CzyUsuniety_old or 
            (@KON_Opis <> @KON_Opis_old or (@KON_Opis is null and @KON_Opis_old is not null) or (@KON_Opis is not null and @KON_Opis_old is null)) or 
            @KON_CzyCzarnaLista <> @KON_CzyCzarnaLista_old or 
            @KON_CzyRolnikRyczaltowy <> @KON_CzyRolnikRyczaltowy_old or 
            (@KON_DowodOsobisty <> @KON_DowodOsobisty_old or (@KON_DowodOsobisty is null and @KON_DowodOsobisty_old is not null) or (@KON_DowodOsobisty is not null and @KON_DowodOsobisty_old is null)) or 
            (@KON_Wydany <> @KON_Wydany_old or (@KON_Wydany is null and @KON_Wydany_old is not null) or (@KON_Wydany is not null and @KON_Wydany_old is null)) or 
            (@KON_DataWydania <> @KON_DataWydania_old or (@KON_DataWydania is null and @KON_DataWydania_old is not null) or (@KON_DataWydania is not null and @KON_DataWydania_old is null)) or 
            @KON_TerminPlatnosciDni <> @KON_TerminPlatnosciDni_old or 
            (@KON_TSZID <> @KON_TSZID_old or (@KON_TSZID is null and @KON_TSZID_old is not null) or (@KON_TSZID is not null and @KON_TSZID_old is null)) or 
            @KON_CzyPlatnikVAT <> @KON_CzyPlatnikVAT_old or 
            (@KON_PANID <> @KON_PANID_old or (@KON_PANID is null and @KON_PANID_old is not null) or (@KON_PANID is not null and @KON_PANID_old is null)) or 
            (@KON_PESEL <> @KON_PESEL_old or (@KON_PESEL is null and @KON_PESEL_old is not null) or (@KON_PESEL is not null and @KON_PESEL_old is null)) or 
            (@KON_DataUrodzenia <> @KON_DataUrodzenia_old or (@KON_DataUrodzenia is null and @KON_DataUrodzenia_old is not null) or (@KON_DataUrodzenia is not null and @KON_DataUrodzenia_old is null)) or 
            @KON_CzyMezczyzna <> @KON_CzyMezczyzna_old or 
            @KON_CzyDziecko <> @KON_CzyDziecko_old or 
            (@KON_IndeksZewnetrzny <> @KON_IndeksZewnetrzny_old or (@KON_IndeksZewnetrzny is null and @KON_IndeksZewnetrzny_old is not null) or (@KON_IndeksZewnetrzny is not null and @KON_IndeksZewnetrzny_old is null)) or 
            (@KON_SAUID <> @KON_SAUID_old or (@KON_SAUID is null and @KON_SAUID_old is not null) or (@KON_SAUID is not null and @KON_SAUID_old is null)) or 
            (@KON_LOKID <> @KON_LOKID_old or (@KON_LOKID is null and @KON_LOKID_old is not null) or (@KON_LOKID is not null and @KON_LOKID_old is null)) or 
            (@KON_UstawienieImportuUniwersalnego <> @KON_UstawienieImportuUniwersalnego_old or (@KON_UstawienieImportuUniwersalnego is null and @KON_UstawienieImportuUniwersalnego_old is not null) or (@KON_UstawienieImportuUniwersalnego is not null and @KON_UstawienieImportuUniwersalnego_old is null)) or 
            @KON_CzyBlokowacNaliczanieRabatu <> @KON_CzyBlokowacNaliczanieRabatu_old or 
            (@KON_KoniecOkresuKarencji <> @KON_KoniecOkresuKarencji_old or (@KON_KoniecOkresuKarencji is null and @KON_KoniecOkresuKarencji_old is not null) or (@KON_KoniecOkresuKarencji is not null and @KON_KoniecOkresuKarencji_old is null)) or 
            (@KON_Haslo <> @KON_Haslo_old or (@KON_Haslo is null and @KON_Haslo_old is not null) or (@KON_Haslo is not null and @KON_Haslo_old is null)) or 
            (@KON_OPRIDWprowadzil <> @KON_OPRIDWprowadzil_old or (@KON_OPRIDWprowadzil is null and @KON_OPRIDWprowadzil_old is not null) or (@KON_OPRIDWprowadzil is not null and @KON_OPRIDWprowadzil_old is null)) or 
            (@KON_OPRIDEdytowal <> @KON_OPRIDEdytowal_old or (@KON_OPRIDEdytowal is null and @KON_OPRIDEdytowal_old is not null) or (@KON_OPRIDEdytowal is not null and @KON_OPRIDEdytowal_old is null)) or 
            @KON_Plec <> @KON_Plec_old or 
            @KON_CzyOdmawiaPodaniaDanych <> @KON_CzyOdmawiaPodaniaDanych_old or 
            (@KON_DataWprowadzenia <> @KON_DataWprowadzenia_old or (@KON_DataWprowadzenia is null and @KON_DataWprowadzenia_old is not null) or (@KON_DataWprowadzenia is not null and @KON_DataWprowadzenia_old is null)) or 
            (@KON_KPWID <> @KON_KPWID_old or (@KON_KPWID is null and @KON_KPWID_old is not null) or (@KON_KPWID is not null and @KON_KPWID_old is null)) or 
            @KON_CzyWysylac <> @KON_CzyWysylac_old or 
            @KON_CzyAnonim <> @KON_CzyAnonim_old or 
            @KON_CzySplitPayment <> @KON_CzySplitPayment_old 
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
    UPDATE KON_Kontrahenci with (ROWLOCK) SET 
       KON_ID = @KON_ID, 
       KON_Skrot = @KON_Skrot, 
       KON_KONIDNadrzednego = @KON_KONIDNadrzednego, 
       KON_KOTID = @KON_KOTID, 
       KON_KOGID = @KON_KOGID, 
       KON_FPLID = @KON_FPLID, 
       KON_FRBID = @KON_FRBID, 
       KON_CENID = @KON_CENID, 
       KON_OBRID = @KON_OBRID, 
       KON_NIP = @KON_NIP, 
       KON_EUNIP = @KON_EUNIP, 
       KON_Nazwa1 = @KON_Nazwa1, 
       KON_Nazwa2 = @KON_Nazwa2, 
       KON_Adres1 = @KON_Adres1, 
       KON_Adres2 = @KON_Adres2, 
       KON_Miasto = @KON_Miasto, 
       KON_KodPocztowy = @KON_KodPocztowy, 
       KON_Imie = @KON_Imie, 
       KON_Nazwisko = @KON_Nazwisko, 
       KON_Telefon = @KON_Telefon, 
       KON_Email = @KON_Email, 
       KON_KontoBankowe = @KON_KontoBankowe, 
       KON_KontoBankowe2 = @KON_KontoBankowe2, 
       KON_KontoBankowe3 = @KON_KontoBankowe3, 
       KON_ZapisNaKarcie = @KON_ZapisNaKarcie, 
       KON_DataWaznosciKarty = @KON_DataWaznosciKarty, 
       KON_DataModyfikacji = @KON_DataModyfikacji, 
       KON_CzyKoniecznaKarta = @KON_CzyKoniecznaKarta, 
       KON_CzyZablokowany = @KON_CzyZablokowany, 
       KON_CzyUsuniety = @KON_CzyUsuniety, 
       KON_Opis = @KON_Opis, 
       KON_CzyCzarnaLista = @KON_CzyCzarnaLista, 
       KON_CzyRolnikRyczaltowy = @KON_CzyRolnikRyczaltowy, 
       KON_DowodOsobisty = @KON_DowodOsobisty, 
       KON_Wydany = @KON_Wydany, 
       KON_DataWydania = @KON_DataWydania, 
       KON_TerminPlatnosciDni = @KON_TerminPlatnosciDni, 
       KON_TSZID = @KON_TSZID, 
       KON_CzyPlatnikVAT = @KON_CzyPlatnikVAT, 
       KON_PANID = @KON_PANID, 
       KON_PESEL = @KON_PESEL, 
       KON_DataUrodzenia = @KON_DataUrodzenia, 
       KON_CzyMezczyzna = @KON_CzyMezczyzna, 
       KON_CzyDziecko = @KON_CzyDziecko, 
       KON_IndeksZewnetrzny = @KON_IndeksZewnetrzny, 
       KON_SAUID = @KON_SAUID, 
       KON_LOKID = @KON_LOKID, 
       KON_UstawienieImportuUniwersalnego = @KON_UstawienieImportuUniwersalnego, 
       KON_CzyBlokowacNaliczanieRabatu = @KON_CzyBlokowacNaliczanieRabatu, 
       KON_KoniecOkresuKarencji = @KON_KoniecOkresuKarencji, 
       KON_Haslo = @KON_Haslo, 
       KON_OPRIDWprowadzil = @KON_OPRIDWprowadzil, 
       KON_OPRIDEdytowal = @KON_OPRIDEdytowal, 
       KON_Plec = @KON_Plec, 
       KON_CzyOdmawiaPodaniaDanych = @KON_CzyOdmawiaPodaniaDanych, 
       KON_DataWprowadzenia = @KON_DataWprowadzenia, 
       KON_KPWID = @KON_KPWID, 
       KON_CzyWysylac = @KON_CzyWysylac, 
       KON_CzyAnonim = @KON_CzyAnonim, 
       KON_CzySplitPayment = @KON_CzySplitPayment 
    WHERE KON_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT KON_ID FROM DELETED) ELSE @KON_ID END

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @KON_Skrot + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @KON_ID,
            @LOG_Tabela = 'KON_Kontrahenci',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'KON_Kontrahenci'

END
";

            // Nothing is cached or checked here; the trigger exists only after the receiver runs
            // _Text against the database.
            return obiekt;
        }
    }
}
