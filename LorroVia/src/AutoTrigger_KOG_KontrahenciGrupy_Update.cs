/*
 * Produces the stored-object record for an INSTEAD OF UPDATE trigger on KOG_KontrahenciGrupy, with
 * the full SQL held as text. Unless APP_NAME() is S4HSerwis, S4HSerwisApp or SQLRemoting, the
 * trigger first rejects and rolls back any batch that changes KOG_ID, leaves a required column
 * NULL, sets an empty or duplicate KOG_Skrot or an empty KOG_Nazwa, or points a changed FPL, EKR,
 * FRB or CEN reference at a missing row. It then reads the calling workstation's row by
 * HOST_NAME() and the table's metadata flags. Next, a cursor over INSERTED compares each row with
 * the stored row, writes it back, and logs it through spLOG_ZapiszAuto. spTZM_ZapiszZmiane runs
 * once after the loop.
 */
using TortaDor;
using System.Data.SqlClient;
using System.Linq;

namespace LorroVia
{
    /// <summary>
    /// Holds the definition of the update trigger for KOG_KontrahenciGrupy as a stored database
    /// object. The definition is text only, and nothing here executes it.
    /// </summary>
    public class AutoTrigger_KOG_KontrahenciGrupy_Update
    {
        /// <summary>
        /// Builds a new DBStoredObject on each call, so callers never share or mutate a common
        /// instance.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // The run flags start at 1, 1, 0, 0 and 1, so with no matching workstation row
            // @runCzyCentrala stays 1 and the central-only rejection cannot fire. Nullable columns
            // are compared with an explicit NULL test, because a plain <> with a NULL side is not
            // true. Once one row sets @runCzyBylaZmianaIstotnychPol, it stays set for the later
            // rows. The write-back matches the old KOG_ID only when DELETED holds exactly one row,
            // and matches @KOG_ID otherwise.
            DBStoredObject dbObj = new DBStoredObject();


            // This name must match the name in the CREATE TRIGGER text below, since it identifies
            // the same database object.
            dbObj._Name = "AutoTrigger_KOG_KontrahenciGrupy_Update";
            // Marks the object as a trigger, so the text is treated as trigger DDL rather than a
            // procedure, function or view.
            dbObj._Typ = TortaDor.DBStoredObjectTypes.TR;
            // The trigger is INSTEAD OF UPDATE, so the caller's UPDATE never reaches the table by
            // itself. The cursor loop near the end writes every INSERTED row back with its own
            // UPDATE. If that statement is removed or made conditional, edits are silently lost
            // while the caller still sees success.
            dbObj._Text = 
            @"
CREATE TRIGGER AutoTrigger_KOG_KontrahenciGrupy_Update
ON KOG_KontrahenciGrupy
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'KOG_KontrahenciGrupy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'KOG_KontrahenciGrupy'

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
    IF UPDATE (KOG_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KOG_ID FROM INSERTED i WHERE i.KOG_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Symbol do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (KOG_Skrot)
    BEGIN
        IF EXISTS (SELECT i.KOG_ID from inserted i where len(i.KOG_Skrot) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustego skrótu do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.KOG_ID FROM INSERTED i, KOG_KontrahenciGrupy x WHERE i.KOG_Skrot = x.KOG_Skrot and i.KOG_ID <> x.KOG_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim skrócie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.KOG_ID FROM INSERTED i WHERE i.KOG_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (KOG_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.KOG_ID FROM INSERTED i WHERE LEN(i.KOG_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

    END

    IF EXISTS (SELECT i.KOG_ID FROM INSERTED i WHERE i.KOG_CzyZablokowana IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Zablokowana do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KOG_ID FROM INSERTED i WHERE i.KOG_CzyWidocznaWDostawach IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy widoczna w dostawach? do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KOG_ID FROM INSERTED i WHERE i.KOG_CzyDodawanieWPOS IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy do grupy można przypisać kontrahenta w POS-ie? do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KOG_ID FROM INSERTED i WHERE i.KOG_CzyPokazywacPrzyOtwarciuNaKontrahenta IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy pokazywać przy otwarciu na stałego klienta do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KOG_ID FROM INSERTED i WHERE i.KOG_OkresNaliczaniaRabatuDni IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Okres naliczania rabatu dni do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KOG_ID FROM INSERTED i WHERE i.KOG_CzyKlientZewnetrznegoSystemuHotelowego IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy pobrana z zewnetrznego systemu hotelowego ? do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KOG_ID FROM INSERTED i WHERE i.KOG_OplataKlimatycznaDorosli IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H>Opłata klimatyczna dorośli do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KOG_ID FROM INSERTED i WHERE i.KOG_OplataKlimetycznaDzieci IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H>Opłata klimatyczna dzieci do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KOG_ID FROM INSERTED i WHERE i.KOG_CzyZbieraPunkty IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Punkty do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KOG_ID FROM INSERTED i WHERE i.KOG_CzyOznaczacKontrahentowDoWysylki IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H>Czy wysyłać kontrahentów z grupy do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KOG_ID FROM INSERTED i WHERE i.KOG_CzyZablokowaneWplatyNaSaldo IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Blokować wpłaty do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KOG_ID FROM INSERTED i WHERE i.KOG_CzyWidocznaWHotelu IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy widoczna w hotelu? do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (KOG_FPLIDDlaWyplatZKartKlientow)
    BEGIN
        IF EXISTS(SELECT i.KOG_FPLIDDlaWyplatZKartKlientow FROM INSERTED i 
            WHERE KOG_FPLIDDlaWyplatZKartKlientow IS NOT NULL AND KOG_FPLIDDlaWyplatZKartKlientow NOT IN (SELECT FPL_ID FROM FPL_FormyPlatnosci))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FPL_FormyPlatnosci.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (KOG_EKRIDStartowy)
    BEGIN
        IF EXISTS(SELECT i.KOG_EKRIDStartowy FROM INSERTED i 
            WHERE KOG_EKRIDStartowy IS NOT NULL AND KOG_EKRIDStartowy NOT IN (SELECT EKR_ID FROM EKR_Ekrany))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem EKR_Ekrany.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (KOG_FRBIDWOkresieKarencji)
    BEGIN
        IF EXISTS(SELECT i.KOG_FRBIDWOkresieKarencji FROM INSERTED i 
            WHERE KOG_FRBIDWOkresieKarencji IS NOT NULL AND KOG_FRBIDWOkresieKarencji NOT IN (SELECT FRB_ID FROM FRB_FormyRabatowania))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FRB_FormyRabatowania.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (KOG_FRBID)
    BEGIN
        IF EXISTS(SELECT i.KOG_FRBID FROM INSERTED i 
            WHERE KOG_FRBID IS NOT NULL AND KOG_FRBID NOT IN (SELECT FRB_ID FROM FRB_FormyRabatowania))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FRB_FormyRabatowania.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (KOG_FPLID)
    BEGIN
        IF EXISTS(SELECT i.KOG_FPLID FROM INSERTED i 
            WHERE KOG_FPLID IS NOT NULL AND KOG_FPLID NOT IN (SELECT FPL_ID FROM FPL_FormyPlatnosci))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FPL_FormyPlatnosci.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (KOG_CENID)
    BEGIN
        IF EXISTS(SELECT i.KOG_CENID FROM INSERTED i 
            WHERE KOG_CENID IS NOT NULL AND KOG_CENID NOT IN (SELECT CEN_ID FROM CEN_Cenniki))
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
    WHERE TAM_TabelaNazwa = 'KOG_KontrahenciGrupy' 

END 

DECLARE 
    @KOG_ID int, 
    @KOG_Skrot nchar(10), 
    @KOG_Nazwa nvarchar(50), 
    @KOG_CzyZablokowana bit, 
    @KOG_Opis nvarchar(1000), 
    @KOG_CzyWidocznaWDostawach bit, 
    @KOG_CzyDodawanieWPOS bit, 
    @KOG_CzyPokazywacPrzyOtwarciuNaKontrahenta bit, 
    @KOG_FPLIDDlaWyplatZKartKlientow tinyint, 
    @KOG_ProcentDotacji decimal(9, 2), 
    @KOG_EKRIDStartowy int, 
    @KOG_OkresNaliczaniaRabatuDni int, 
    @KOG_IloscDniPrzedluzeniaKarencji int, 
    @KOG_FRBIDWOkresieKarencji int, 
    @KOG_KwotaObrotuBlokadyNaliczaniaRabatow decimal(9, 2), 
    @KOG_CzyKlientZewnetrznegoSystemuHotelowego bit, 
    @KOG_OplataKlimatycznaDorosli decimal(9, 2), 
    @KOG_OplataKlimetycznaDzieci decimal(9, 2), 
    @KOG_FRBID int, 
    @KOG_FPLID tinyint, 
    @KOG_CENID int, 
    @KOG_CzyZbieraPunkty bit, 
    @KOG_CzyOznaczacKontrahentowDoWysylki bit, 
    @KOG_CzyZablokowaneWplatyNaSaldo bit, 
    @KOG_CzyWidocznaWHotelu bit 

DECLARE 
    @KOG_ID_old int, 
    @KOG_Skrot_old nchar(10), 
    @KOG_Nazwa_old nvarchar(50), 
    @KOG_CzyZablokowana_old bit, 
    @KOG_Opis_old nvarchar(1000), 
    @KOG_CzyWidocznaWDostawach_old bit, 
    @KOG_CzyDodawanieWPOS_old bit, 
    @KOG_CzyPokazywacPrzyOtwarciuNaKontrahenta_old bit, 
    @KOG_FPLIDDlaWyplatZKartKlientow_old tinyint, 
    @KOG_ProcentDotacji_old decimal(9, 2), 
    @KOG_EKRIDStartowy_old int, 
    @KOG_OkresNaliczaniaRabatuDni_old int, 
    @KOG_IloscDniPrzedluzeniaKarencji_old int, 
    @KOG_FRBIDWOkresieKarencji_old int, 
    @KOG_KwotaObrotuBlokadyNaliczaniaRabatow_old decimal(9, 2), 
    @KOG_CzyKlientZewnetrznegoSystemuHotelowego_old bit, 
    @KOG_OplataKlimatycznaDorosli_old decimal(9, 2), 
    @KOG_OplataKlimetycznaDzieci_old decimal(9, 2), 
    @KOG_FRBID_old int, 
    @KOG_FPLID_old tinyint, 
    @KOG_CENID_old int, 
    @KOG_CzyZbieraPunkty_old bit, 
    @KOG_CzyOznaczacKontrahentowDoWysylki_old bit, 
    @KOG_CzyZablokowaneWplatyNaSaldo_old bit, 
    @KOG_CzyWidocznaWHotelu_old bit 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    KOG_ID, 
    KOG_Skrot, 
    KOG_Nazwa, 
    KOG_CzyZablokowana, 
    KOG_Opis, 
    KOG_CzyWidocznaWDostawach, 
    KOG_CzyDodawanieWPOS, 
    KOG_CzyPokazywacPrzyOtwarciuNaKontrahenta, 
    KOG_FPLIDDlaWyplatZKartKlientow, 
    KOG_ProcentDotacji, 
    KOG_EKRIDStartowy, 
    KOG_OkresNaliczaniaRabatuDni, 
    KOG_IloscDniPrzedluzeniaKarencji, 
    KOG_FRBIDWOkresieKarencji, 
    KOG_KwotaObrotuBlokadyNaliczaniaRabatow, 
    KOG_CzyKlientZewnetrznegoSystemuHotelowego, 
    KOG_OplataKlimatycznaDorosli, 
    KOG_OplataKlimetycznaDzieci, 
    KOG_FRBID, 
    KOG_FPLID, 
    KOG_CENID, 
    KOG_CzyZbieraPunkty, 
    KOG_CzyOznaczacKontrahentowDoWysylki, 
    KOG_CzyZablokowaneWplatyNaSaldo, 
    KOG_CzyWidocznaWHotelu FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @KOG_ID, 
       @KOG_Skrot, 
       @KOG_Nazwa, 
       @KOG_CzyZablokowana, 
       @KOG_Opis, 
       @KOG_CzyWidocznaWDostawach, 
       @KOG_CzyDodawanieWPOS, 
       @KOG_CzyPokazywacPrzyOtwarciuNaKontrahenta, 
       @KOG_FPLIDDlaWyplatZKartKlientow, 
       @KOG_ProcentDotacji, 
       @KOG_EKRIDStartowy, 
       @KOG_OkresNaliczaniaRabatuDni, 
       @KOG_IloscDniPrzedluzeniaKarencji, 
       @KOG_FRBIDWOkresieKarencji, 
       @KOG_KwotaObrotuBlokadyNaliczaniaRabatow, 
       @KOG_CzyKlientZewnetrznegoSystemuHotelowego, 
       @KOG_OplataKlimatycznaDorosli, 
       @KOG_OplataKlimetycznaDzieci, 
       @KOG_FRBID, 
       @KOG_FPLID, 
       @KOG_CENID, 
       @KOG_CzyZbieraPunkty, 
       @KOG_CzyOznaczacKontrahentowDoWysylki, 
       @KOG_CzyZablokowaneWplatyNaSaldo, 
       @KOG_CzyWidocznaWHotelu 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @KOG_ID_old = KOG_ID , 
            @KOG_Skrot_old = KOG_Skrot , 
            @KOG_Nazwa_old = KOG_Nazwa , 
            @KOG_CzyZablokowana_old = KOG_CzyZablokowana , 
            @KOG_Opis_old = KOG_Opis , 
            @KOG_CzyWidocznaWDostawach_old = KOG_CzyWidocznaWDostawach , 
            @KOG_CzyDodawanieWPOS_old = KOG_CzyDodawanieWPOS , 
            @KOG_CzyPokazywacPrzyOtwarciuNaKontrahenta_old = KOG_CzyPokazywacPrzyOtwarciuNaKontrahenta , 
            @KOG_FPLIDDlaWyplatZKartKlientow_old = KOG_FPLIDDlaWyplatZKartKlientow , 
            @KOG_ProcentDotacji_old = KOG_ProcentDotacji , 
            @KOG_EKRIDStartowy_old = KOG_EKRIDStartowy , 
            @KOG_OkresNaliczaniaRabatuDni_old = KOG_OkresNaliczaniaRabatuDni , 
            @KOG_IloscDniPrzedluzeniaKarencji_old = KOG_IloscDniPrzedluzeniaKarencji , 
            @KOG_FRBIDWOkresieKarencji_old = KOG_FRBIDWOkresieKarencji , 
            @KOG_KwotaObrotuBlokadyNaliczaniaRabatow_old = KOG_KwotaObrotuBlokadyNaliczaniaRabatow , 
            @KOG_CzyKlientZewnetrznegoSystemuHotelowego_old = KOG_CzyKlientZewnetrznegoSystemuHotelowego , 
            @KOG_OplataKlimatycznaDorosli_old = KOG_OplataKlimatycznaDorosli , 
            @KOG_OplataKlimetycznaDzieci_old = KOG_OplataKlimetycznaDzieci , 
            @KOG_FRBID_old = KOG_FRBID , 
            @KOG_FPLID_old = KOG_FPLID , 
            @KOG_CENID_old = KOG_CENID , 
            @KOG_CzyZbieraPunkty_old = KOG_CzyZbieraPunkty , 
            @KOG_CzyOznaczacKontrahentowDoWysylki_old = KOG_CzyOznaczacKontrahentowDoWysylki , 
            @KOG_CzyZablokowaneWplatyNaSaldo_old = KOG_CzyZablokowaneWplatyNaSaldo , 
            @KOG_CzyWidocznaWHotelu_old = KOG_CzyWidocznaWHotelu  
        FROM KOG_KontrahenciGrupy
        WHERE KOG_ID = @KOG_ID

        if (
            @KOG_ID <> @KOG_ID_old or 
            @KOG_Skrot <> @KOG_Skrot_old or 
            @KOG_Nazwa <> @KOG_Nazwa_old or 
            @KOG_CzyZablokowana <> @KOG_CzyZablokowana_old or 
            (@KOG_Opis <> @KOG_Opis_old or (@KOG_Opis is null and @KOG_Opis_old is not null) or (@KOG_Opis is not null and @KOG_Opis_old is null)) or 
            @KOG_CzyWidocznaWDostawach <> @KOG_CzyWidocznaWDostawach_old or 
            @KOG_CzyDodawanieWPOS <> @KOG_CzyDodawanieWPOS_old or 
            @KOG_CzyPokazywacPrzyOtwarciuNaKontrahenta <> @KOG_CzyPokazywacPrzyOtwarciuNaKontrahenta_old or 
            (@KOG_FPLIDDlaWyplatZKartKlientow <> @KOG_FPLIDDlaWyplatZKartKlientow_old or (@KOG_FPLIDDlaWyplatZKartKlientow is null and @KOG_FPLIDDlaWyplatZKartKlientow_old is not null) or (@KOG_FPLIDDlaWyplatZKartKlientow is not null and @KOG_FPLIDDlaWyplatZKartKlientow_old is null)) or 
            (@KOG_ProcentDotacji <> @KOG_ProcentDotacji_old or (@KOG_ProcentDotacji is null and @KOG_ProcentDotacji_old is not null) or (@KOG_ProcentDotacji is not null and @KOG_ProcentDotacji_old is null)) or 
            (@KOG_EKRIDStartowy <> @KOG_EKRIDStartowy_old or (@KOG_EKRIDStartowy is null and @KOG_EKRIDStartowy_old is not null) or (@KOG_EKRIDStartowy is not null and @KOG_EKRIDStartowy_old is null)) or 
            @KOG_OkresNaliczaniaRabatuDni <> @KOG_OkresNaliczaniaRabatuDni_old or 
            (@KOG_IloscDniPrzedluzeniaKarencji <> @KOG_IloscDniPrzedluzeniaKarencji_old or (@KOG_IloscDniPrzedluzeniaKarencji is null and @KOG_IloscDniPrzedluzeniaKarencji_old is not null) or (@KOG_IloscDniPrzedluzeniaKarencji is not null and @KOG_IloscDniPrzedluzeniaKarencji_old is null)) or 
            (@KOG_FRBIDWOkresieKarencji <> @KOG_FRBIDWOkresieKarencji_old or (@KOG_FRBIDWOkresieKarencji is null and @KOG_FRBIDWOkresieKarencji_old is not null) or (@KOG_FRBIDWOkresieKarencji is not null and @KOG_FRBIDWOkresieKarencji_old is null)) or 
            (@KOG_KwotaObrotuBlokadyNaliczaniaRabatow <> @KOG_KwotaObrotuBlokadyNaliczaniaRabatow_old or (@KOG_KwotaObrotuBlokadyNaliczaniaRabatow is null and @KOG_KwotaObrotuBlokadyNaliczaniaRabatow_old is not null) or (@KOG_KwotaObrotuBlokadyNaliczaniaRabatow is not null and @KOG_KwotaObrotuBlokadyNaliczaniaRabatow_old is null)) or 
            @KOG_CzyKlientZewnetrznegoSystemuHotelowego <> @KOG_CzyKlientZewnetrznegoSystemuHotelowego_old or 
            @KOG_OplataKlimatycznaDorosli <> @KOG_OplataKlimatycznaDorosli_old or 
            @KOG_OplataKlimetycznaDzieci <> @KOG_OplataKlimetycznaDzieci_old or 
            (@KOG_FRBID <> @KOG_FRBID_old or (@KOG_FRBID is null and @KOG_FRBID_old is not null) or (@KOG_FRBID is not null and @KOG_FRBID_old is null)) or 
            (@KOG_FPLID <> @KOG_FPLID_old or (@KOG_FPLID is null and @KOG_FPLID_old is not null) or (@KOG_FPLID is not null and @KOG_FPLID_old is null)) or 
            (@KOG_CENID <> @KOG_CENID_old or (@KOG_CENID is null and @KOG_CENID_old is not null) or (@KOG_CENID is not null and @KOG_CENID_old is null)) or 
            @KOG_CzyZbieraPunkty <> @KOG_CzyZbieraPunkty_old or 
            @KOG_CzyOznaczacKontrahentowDoWysylki <> @KOG_CzyOznaczacKontrahentowDoWysylki_old or 
            @KOG_CzyZablokowaneWplatyNaSaldo <> @KOG_CzyZablokowaneWplatyNaSaldo_old or 
            @KOG_CzyWidocznaWHotelu <> @KOG_CzyWidocznaWHotelu_old 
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
    UPDATE KOG_KontrahenciGrupy with (ROWLOCK) SET 
       KOG_ID = @KOG_ID, 
       KOG_Skrot = @KOG_Skrot, 
       KOG_Nazwa = @KOG_Nazwa, 
       KOG_CzyZablokowana = @KOG_CzyZablokowana, 
       KOG_Opis = @KOG_Opis, 
       KOG_CzyWidocznaWDostawach = @KOG_CzyWidocznaWDostawach, 
       KOG_CzyDodawanieWPOS = @KOG_CzyDodawanieWPOS, 
       KOG_CzyPokazywacPrzyOtwarciuNaKontrahenta = @KOG_CzyPokazywacPrzyOtwarciuNaKontrahenta, 
       KOG_FPLIDDlaWyplatZKartKlientow = @KOG_FPLIDDlaWyplatZKartKlientow, 
       KOG_ProcentDotacji = @KOG_ProcentDotacji, 
       KOG_EKRIDStartowy = @KOG_EKRIDStartowy, 
       KOG_OkresNaliczaniaRabatuDni = @KOG_OkresNaliczaniaRabatuDni, 
       KOG_IloscDniPrzedluzeniaKarencji = @KOG_IloscDniPrzedluzeniaKarencji, 
       KOG_FRBIDWOkresieKarencji = @KOG_FRBIDWOkresieKarencji, 
       KOG_KwotaObrotuBlokadyNaliczaniaRabatow = @KOG_KwotaObrotuBlokadyNaliczaniaRabatow, 
       KOG_CzyKlientZewnetrznegoSystemuHotelowego = @KOG_CzyKlientZewnetrznegoSystemuHotelowego, 
       KOG_OplataKlimatycznaDorosli = @KOG_OplataKlimatycznaDorosli, 
       KOG_OplataKlimetycznaDzieci = @KOG_OplataKlimetycznaDzieci, 
       KOG_FRBID = @KOG_FRBID, 
       KOG_FPLID = @KOG_FPLID, 
       KOG_CENID = @KOG_CENID, 
       KOG_CzyZbieraPunkty = @KOG_CzyZbieraPunkty, 
       KOG_CzyOznaczacKontrahentowDoWysylki = @KOG_CzyOznaczacKontrahentowDoWysylki, 
       KOG_CzyZablokowaneWplatyNaSaldo = @KOG_CzyZablokowaneWplatyNaSaldo, 
       KOG_CzyWidocznaWHotelu = @KOG_CzyWidocznaWHotelu 
    WHERE KOG_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT KOG_ID FROM DELETED) ELSE @KOG_ID END

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @KOG_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @KOG_ID,
            @LOG_Tabela = 'KOG_KontrahenciGrupy',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'KOG_KontrahenciGrupy'

END
";
            // The object is returned fully populated. Name, type and text are the only fields set
            // here.
            return dbObj;
        }
    }
}
