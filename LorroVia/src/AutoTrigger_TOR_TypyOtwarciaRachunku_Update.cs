/*
 * Returns, as a stored-object definition, the SQL text of a trigger that takes over every update
 * to TOR_TypyOtwarciaRachunku. When APP_NAME() is not one of the three listed application names,
 * the whole statement is checked first. A key change, a NULL in a required column, an empty or
 * duplicate Skrot, an empty Nazwa, or a foreign key pointing to a missing FPL, FRB, CEN, EKR or
 * SAU row raises an error and rolls back. The trigger then reads the caller's workstation by
 * HOST_NAME() and this table's TAM_TabeleMetadane flags, and walks INSERTED with a cursor. For
 * each row it compares the new values with the stored ones, raises an error when the workstation
 * and metadata flags forbid the change, writes the row and logs it. After the loop,
 * spTZM_ZapiszZmiane runs once for the table, whichever application ran the update.
 */
namespace LorroVia
{
    /// <summary>
    /// Holds the SQL Server INSTEAD OF UPDATE trigger for TOR_TypyOtwarciaRachunku. Because it
    /// replaces the update, the row only changes when its cursor loop writes it back; returning
    /// early leaves the table untouched and rolls back the caller's transaction.
    /// </summary>
    public class AutoTrigger_TOR_TypyOtwarciaRachunku_Update
    {

        /// <summary>
        /// Builds the stored object definition; callers read _Name, _Typ and _Text and run the text
        /// themselves. The name must match the CREATE TRIGGER name inside the text.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            // Each call builds a new object, and only _Name, _Typ and _Text are assigned below;
            // any other member keeps what the constructor sets.
            TortaDor.DBStoredObject lStoredObject = new TortaDor.DBStoredObject();
            lStoredObject._Name = "AutoTrigger_TOR_TypyOtwarciaRachunku_Update";
            lStoredObject._Typ = TortaDor.DBStoredObjectTypes.TR;
            // LEN ignores trailing spaces, so a Skrot of ten spaces has length 0 and is rejected.
            // Nullable columns need three comparison clauses because NULL <> 5 is unknown, not
            // true; columns already checked for NULL use a plain <>. @runCzyBylaZmianaIstotnychPol
            // is never reset inside the loop, so once one row differs, every later row counts as
            // changed. When exactly one row was updated, the write-back targets DELETED's TOR_ID,
            // so a listed application changing row 5 to ID 7 moves row 5; with several rows it
            // matches on the new ID.
            lStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_TOR_TypyOtwarciaRachunku_Update
ON TOR_TypyOtwarciaRachunku
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'TOR_TypyOtwarciaRachunku'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'TOR_TypyOtwarciaRachunku'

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
    IF UPDATE (TOR_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.TOR_ID FROM INSERTED i WHERE i.TOR_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Skrót do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (TOR_Skrot)
    BEGIN
        IF EXISTS (SELECT i.TOR_ID from inserted i where len(i.TOR_Skrot) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustego skrótu do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.TOR_ID FROM INSERTED i, TOR_TypyOtwarciaRachunku x WHERE i.TOR_Skrot = x.TOR_Skrot and i.TOR_ID <> x.TOR_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim skrócie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.TOR_ID FROM INSERTED i WHERE i.TOR_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (TOR_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.TOR_ID FROM INSERTED i WHERE LEN(i.TOR_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

    END

    IF EXISTS (SELECT i.TOR_ID FROM INSERTED i WHERE i.TOR_Kolor IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Kolor do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.TOR_ID FROM INSERTED i WHERE i.TOR_CzyWymagaWskazaniaStolika IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Podawać stolik do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.TOR_ID FROM INSERTED i WHERE i.TOR_CzyGrupowy IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Grupowy do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.TOR_ID FROM INSERTED i WHERE i.TOR_CzyNaWynos IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Na wynos do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.TOR_ID FROM INSERTED i WHERE i.TOR_CzyNaKarte IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Na kartę do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.TOR_ID FROM INSERTED i WHERE i.TOR_CzyWidocznyNaEkranie IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Widoczny na ekranie do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.TOR_ID FROM INSERTED i WHERE i.TOR_CzyZDostawa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Z dostawą do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.TOR_ID FROM INSERTED i WHERE i.TOR_CzyWymagaWskazaniaKontrahenta IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Wymaga kontrahenta do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.TOR_ID FROM INSERTED i WHERE i.TOR_CzyZRezerwacji IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy z rezerwacji do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.TOR_ID FROM INSERTED i WHERE i.TOR_CzyZastrzezony IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Zastrzeżony typ otwarcia do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.TOR_ID FROM INSERTED i WHERE i.TOR_CzyZwiekszaLicznikDzienny IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Zwiększa licznik dzienny do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.TOR_ID FROM INSERTED i WHERE i.TOR_CzyZwiekszaLicznikNaWynos IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Zwiększa licznik na wynos do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.TOR_ID FROM INSERTED i WHERE i.TOR_CzyWstrzymywacZamowienia IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Wstrzymywać zamówienia do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (TOR_FPLID)
    BEGIN
        IF EXISTS(SELECT i.TOR_FPLID FROM INSERTED i 
            WHERE TOR_FPLID IS NOT NULL AND TOR_FPLID NOT IN (SELECT FPL_ID FROM FPL_FormyPlatnosci))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FPL_FormyPlatnosci.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (TOR_FRBID)
    BEGIN
        IF EXISTS(SELECT i.TOR_FRBID FROM INSERTED i 
            WHERE TOR_FRBID IS NOT NULL AND TOR_FRBID NOT IN (SELECT FRB_ID FROM FRB_FormyRabatowania))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FRB_FormyRabatowania.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (TOR_CENID)
    BEGIN
        IF EXISTS(SELECT i.TOR_CENID FROM INSERTED i 
            WHERE TOR_CENID IS NOT NULL AND TOR_CENID NOT IN (SELECT CEN_ID FROM CEN_Cenniki))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem CEN_Cenniki.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (TOR_EKRID)
    BEGIN
        IF EXISTS(SELECT i.TOR_EKRID FROM INSERTED i 
            WHERE TOR_EKRID IS NOT NULL AND TOR_EKRID NOT IN (SELECT EKR_ID FROM EKR_Ekrany))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem EKR_Ekrany.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (TOR_SAUIDPrzedOtwarciem)
    BEGIN
        IF EXISTS(SELECT i.TOR_SAUIDPrzedOtwarciem FROM INSERTED i 
            WHERE TOR_SAUIDPrzedOtwarciem IS NOT NULL AND TOR_SAUIDPrzedOtwarciem NOT IN (SELECT SAU_ID FROM SAU_SposobyAutoryzacjiTransakcji))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SAU_SposobyAutoryzacjiTransakcji.'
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
    WHERE TAM_TabelaNazwa = 'TOR_TypyOtwarciaRachunku' 

END 

DECLARE 
    @TOR_ID tinyint, 
    @TOR_Skrot nchar(10), 
    @TOR_Nazwa nvarchar(50), 
    @TOR_FPLID tinyint, 
    @TOR_FRBID int, 
    @TOR_CENID int, 
    @TOR_Kolor int, 
    @TOR_CzyWymagaWskazaniaStolika bit, 
    @TOR_CzyGrupowy bit, 
    @TOR_CzyNaWynos bit, 
    @TOR_CzyNaKarte bit, 
    @TOR_CzyWidocznyNaEkranie bit, 
    @TOR_CzyZDostawa bit, 
    @TOR_CzyWymagaWskazaniaKontrahenta bit, 
    @TOR_CzyPozwalaNaOpis bit, 
    @TOR_CzyZRezerwacji bit, 
    @TOR_VATNr tinyint, 
    @TOR_CzyZastrzezony bit, 
    @TOR_CzyZwiekszaLicznikDzienny bit, 
    @TOR_CzyZwiekszaLicznikNaWynos bit, 
    @TOR_CzyWymagaOpisu bit, 
    @TOR_CzyWstrzymywacZamowienia bit, 
    @TOR_IloscEgzemplarzyWydrukuRachunku tinyint, 
    @TOR_EKRID int, 
    @TOR_SAUIDPrzedOtwarciem tinyint 

DECLARE 
    @TOR_ID_old tinyint, 
    @TOR_Skrot_old nchar(10), 
    @TOR_Nazwa_old nvarchar(50), 
    @TOR_FPLID_old tinyint, 
    @TOR_FRBID_old int, 
    @TOR_CENID_old int, 
    @TOR_Kolor_old int, 
    @TOR_CzyWymagaWskazaniaStolika_old bit, 
    @TOR_CzyGrupowy_old bit, 
    @TOR_CzyNaWynos_old bit, 
    @TOR_CzyNaKarte_old bit, 
    @TOR_CzyWidocznyNaEkranie_old bit, 
    @TOR_CzyZDostawa_old bit, 
    @TOR_CzyWymagaWskazaniaKontrahenta_old bit, 
    @TOR_CzyPozwalaNaOpis_old bit, 
    @TOR_CzyZRezerwacji_old bit, 
    @TOR_VATNr_old tinyint, 
    @TOR_CzyZastrzezony_old bit, 
    @TOR_CzyZwiekszaLicznikDzienny_old bit, 
    @TOR_CzyZwiekszaLicznikNaWynos_old bit, 
    @TOR_CzyWymagaOpisu_old bit, 
    @TOR_CzyWstrzymywacZamowienia_old bit, 
    @TOR_IloscEgzemplarzyWydrukuRachunku_old tinyint, 
    @TOR_EKRID_old int, 
    @TOR_SAUIDPrzedOtwarciem_old tinyint 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    TOR_ID, 
    TOR_Skrot, 
    TOR_Nazwa, 
    TOR_FPLID, 
    TOR_FRBID, 
    TOR_CENID, 
    TOR_Kolor, 
    TOR_CzyWymagaWskazaniaStolika, 
    TOR_CzyGrupowy, 
    TOR_CzyNaWynos, 
    TOR_CzyNaKarte, 
    TOR_CzyWidocznyNaEkranie, 
    TOR_CzyZDostawa, 
    TOR_CzyWymagaWskazaniaKontrahenta, 
    TOR_CzyPozwalaNaOpis, 
    TOR_CzyZRezerwacji, 
    TOR_VATNr, 
    TOR_CzyZastrzezony, 
    TOR_CzyZwiekszaLicznikDzienny, 
    TOR_CzyZwiekszaLicznikNaWynos, 
    TOR_CzyWymagaOpisu, 
    TOR_CzyWstrzymywacZamowienia, 
    TOR_IloscEgzemplarzyWydrukuRachunku, 
    TOR_EKRID, 
    TOR_SAUIDPrzedOtwarciem FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @TOR_ID, 
       @TOR_Skrot, 
       @TOR_Nazwa, 
       @TOR_FPLID, 
       @TOR_FRBID, 
       @TOR_CENID, 
       @TOR_Kolor, 
       @TOR_CzyWymagaWskazaniaStolika, 
       @TOR_CzyGrupowy, 
       @TOR_CzyNaWynos, 
       @TOR_CzyNaKarte, 
       @TOR_CzyWidocznyNaEkranie, 
       @TOR_CzyZDostawa, 
       @TOR_CzyWymagaWskazaniaKontrahenta, 
       @TOR_CzyPozwalaNaOpis, 
       @TOR_CzyZRezerwacji, 
       @TOR_VATNr, 
       @TOR_CzyZastrzezony, 
       @TOR_CzyZwiekszaLicznikDzienny, 
       @TOR_CzyZwiekszaLicznikNaWynos, 
       @TOR_CzyWymagaOpisu, 
       @TOR_CzyWstrzymywacZamowienia, 
       @TOR_IloscEgzemplarzyWydrukuRachunku, 
       @TOR_EKRID, 
       @TOR_SAUIDPrzedOtwarciem 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @TOR_ID_old = TOR_ID , 
            @TOR_Skrot_old = TOR_Skrot , 
            @TOR_Nazwa_old = TOR_Nazwa , 
            @TOR_FPLID_old = TOR_FPLID , 
            @TOR_FRBID_old = TOR_FRBID , 
            @TOR_CENID_old = TOR_CENID , 
            @TOR_Kolor_old = TOR_Kolor , 
            @TOR_CzyWymagaWskazaniaStolika_old = TOR_CzyWymagaWskazaniaStolika , 
            @TOR_CzyGrupowy_old = TOR_CzyGrupowy , 
            @TOR_CzyNaWynos_old = TOR_CzyNaWynos , 
            @TOR_CzyNaKarte_old = TOR_CzyNaKarte , 
            @TOR_CzyWidocznyNaEkranie_old = TOR_CzyWidocznyNaEkranie , 
            @TOR_CzyZDostawa_old = TOR_CzyZDostawa , 
            @TOR_CzyWymagaWskazaniaKontrahenta_old = TOR_CzyWymagaWskazaniaKontrahenta , 
            @TOR_CzyPozwalaNaOpis_old = TOR_CzyPozwalaNaOpis , 
            @TOR_CzyZRezerwacji_old = TOR_CzyZRezerwacji , 
            @TOR_VATNr_old = TOR_VATNr , 
            @TOR_CzyZastrzezony_old = TOR_CzyZastrzezony , 
            @TOR_CzyZwiekszaLicznikDzienny_old = TOR_CzyZwiekszaLicznikDzienny , 
            @TOR_CzyZwiekszaLicznikNaWynos_old = TOR_CzyZwiekszaLicznikNaWynos , 
            @TOR_CzyWymagaOpisu_old = TOR_CzyWymagaOpisu , 
            @TOR_CzyWstrzymywacZamowienia_old = TOR_CzyWstrzymywacZamowienia , 
            @TOR_IloscEgzemplarzyWydrukuRachunku_old = TOR_IloscEgzemplarzyWydrukuRachunku , 
            @TOR_EKRID_old = TOR_EKRID , 
            @TOR_SAUIDPrzedOtwarciem_old = TOR_SAUIDPrzedOtwarciem  
        FROM TOR_TypyOtwarciaRachunku
        WHERE TOR_ID = @TOR_ID

        if (
            @TOR_ID <> @TOR_ID_old or 
            @TOR_Skrot <> @TOR_Skrot_old or 
            @TOR_Nazwa <> @TOR_Nazwa_old or 
            (@TOR_FPLID <> @TOR_FPLID_old or (@TOR_FPLID is null and @TOR_FPLID_old is not null) or (@TOR_FPLID is not null and @TOR_FPLID_old is null)) or 
            (@TOR_FRBID <> @TOR_FRBID_old or (@TOR_FRBID is null and @TOR_FRBID_old is not null) or (@TOR_FRBID is not null and @TOR_FRBID_old is null)) or 
            (@TOR_CENID <> @TOR_CENID_old or (@TOR_CENID is null and @TOR_CENID_old is not null) or (@TOR_CENID is not null and @TOR_CENID_old is null)) or 
            @TOR_Kolor <> @TOR_Kolor_old or 
            @TOR_CzyWymagaWskazaniaStolika <> @TOR_CzyWymagaWskazaniaStolika_old or 
            @TOR_CzyGrupowy <> @TOR_CzyGrupowy_old or 
            @TOR_CzyNaWynos <> @TOR_CzyNaWynos_old or 
            @TOR_CzyNaKarte <> @TOR_CzyNaKarte_old or 
            @TOR_CzyWidocznyNaEkranie <> @TOR_CzyWidocznyNaEkranie_old or 
            @TOR_CzyZDostawa <> @TOR_CzyZDostawa_old or 
            @TOR_CzyWymagaWskazaniaKontrahenta <> @TOR_CzyWymagaWskazaniaKontrahenta_old or 
            (@TOR_CzyPozwalaNaOpis <> @TOR_CzyPozwalaNaOpis_old or (@TOR_CzyPozwalaNaOpis is null and @TOR_CzyPozwalaNaOpis_old is not null) or (@TOR_CzyPozwalaNaOpis is not null and @TOR_CzyPozwalaNaOpis_old is null)) or 
            @TOR_CzyZRezerwacji <> @TOR_CzyZRezerwacji_old or 
            (@TOR_VATNr <> @TOR_VATNr_old or (@TOR_VATNr is null and @TOR_VATNr_old is not null) or (@TOR_VATNr is not null and @TOR_VATNr_old is null)) or 
            @TOR_CzyZastrzezony <> @TOR_CzyZastrzezony_old or 
            @TOR_CzyZwiekszaLicznikDzienny <> @TOR_CzyZwiekszaLicznikDzienny_old or 
            @TOR_CzyZwiekszaLicznikNaWynos <> @TOR_CzyZwiekszaLicznikNaWynos_old or 
            (@TOR_CzyWymagaOpisu <> @TOR_CzyWymagaOpisu_old or (@TOR_CzyWymagaOpisu is null and @TOR_CzyWymagaOpisu_old is not null) or (@TOR_CzyWymagaOpisu is not null and @TOR_CzyWymagaOpisu_old is null)) or 
            @TOR_CzyWstrzymywacZamowienia <> @TOR_CzyWstrzymywacZamowienia_old or 
            (@TOR_IloscEgzemplarzyWydrukuRachunku <> @TOR_IloscEgzemplarzyWydrukuRachunku_old or (@TOR_IloscEgzemplarzyWydrukuRachunku is null and @TOR_IloscEgzemplarzyWydrukuRachunku_old is not null) or (@TOR_IloscEgzemplarzyWydrukuRachunku is not null and @TOR_IloscEgzemplarzyWydrukuRachunku_old is null)) or 
            (@TOR_EKRID <> @TOR_EKRID_old or (@TOR_EKRID is null and @TOR_EKRID_old is not null) or (@TOR_EKRID is not null and @TOR_EKRID_old is null)) or 
            (@TOR_SAUIDPrzedOtwarciem <> @TOR_SAUIDPrzedOtwarciem_old or (@TOR_SAUIDPrzedOtwarciem is null and @TOR_SAUIDPrzedOtwarciem_old is not null) or (@TOR_SAUIDPrzedOtwarciem is not null and @TOR_SAUIDPrzedOtwarciem_old is null)) 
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
    UPDATE TOR_TypyOtwarciaRachunku with (ROWLOCK) SET 
       TOR_ID = @TOR_ID, 
       TOR_Skrot = @TOR_Skrot, 
       TOR_Nazwa = @TOR_Nazwa, 
       TOR_FPLID = @TOR_FPLID, 
       TOR_FRBID = @TOR_FRBID, 
       TOR_CENID = @TOR_CENID, 
       TOR_Kolor = @TOR_Kolor, 
       TOR_CzyWymagaWskazaniaStolika = @TOR_CzyWymagaWskazaniaStolika, 
       TOR_CzyGrupowy = @TOR_CzyGrupowy, 
       TOR_CzyNaWynos = @TOR_CzyNaWynos, 
       TOR_CzyNaKarte = @TOR_CzyNaKarte, 
       TOR_CzyWidocznyNaEkranie = @TOR_CzyWidocznyNaEkranie, 
       TOR_CzyZDostawa = @TOR_CzyZDostawa, 
       TOR_CzyWymagaWskazaniaKontrahenta = @TOR_CzyWymagaWskazaniaKontrahenta, 
       TOR_CzyPozwalaNaOpis = @TOR_CzyPozwalaNaOpis, 
       TOR_CzyZRezerwacji = @TOR_CzyZRezerwacji, 
       TOR_VATNr = @TOR_VATNr, 
       TOR_CzyZastrzezony = @TOR_CzyZastrzezony, 
       TOR_CzyZwiekszaLicznikDzienny = @TOR_CzyZwiekszaLicznikDzienny, 
       TOR_CzyZwiekszaLicznikNaWynos = @TOR_CzyZwiekszaLicznikNaWynos, 
       TOR_CzyWymagaOpisu = @TOR_CzyWymagaOpisu, 
       TOR_CzyWstrzymywacZamowienia = @TOR_CzyWstrzymywacZamowienia, 
       TOR_IloscEgzemplarzyWydrukuRachunku = @TOR_IloscEgzemplarzyWydrukuRachunku, 
       TOR_EKRID = @TOR_EKRID, 
       TOR_SAUIDPrzedOtwarciem = @TOR_SAUIDPrzedOtwarciem 
    WHERE TOR_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT TOR_ID FROM DELETED) ELSE @TOR_ID END

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @TOR_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @TOR_ID,
            @LOG_Tabela = 'TOR_TypyOtwarciaRachunku',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'TOR_TypyOtwarciaRachunku'

END
";
            return lStoredObject;
        }
    }
}
