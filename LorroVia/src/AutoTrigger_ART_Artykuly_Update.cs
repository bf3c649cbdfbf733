/*
 * Builds the stored definition of an INSTEAD OF UPDATE trigger on ART_Artykuly and returns it as a
 * DBStoredObject holding its name, its type marker and its full SQL text. CreateStoredObject is
 * the only entry point. It creates the object, sets _Name, _Typ and _Text, and returns it without
 * opening any connection. When the trigger runs, it validates the rows being updated and then
 * reapplies the update one row at a time through a cursor. It writes a log entry for each row and
 * finally calls spTZM_ZapiszZmiane once for the table.
 */
using System.Data.SqlClient;

using LorroVia;
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Holds the definition of the INSTEAD OF UPDATE trigger on ART_Artykuly as a single stored
    /// object, so the trigger text and its metadata are kept in one place.
    /// </summary>
    public class AutoTrigger_ART_Artykuly_Update
    {
        /// <summary>
        /// Builds a new DBStoredObject whose _Name matches the name in the CREATE TRIGGER statement
        /// and whose _Typ marks it as a trigger. Each call returns a fresh instance.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // Only _Name, _Typ and _Text are assigned below. Any other member of the object keeps
            // whatever value the DBStoredObject constructor gives it.
            DBStoredObject o = new DBStoredObject();

            // This name is kept identical to the name after CREATE TRIGGER in _Text. If one is
            // renamed, the other has to be renamed with it.
            o._Name = @"AutoTrigger_ART_Artykuly_Update";
            // The Trigger type tells the caller that _Text is a CREATE TRIGGER batch bound to
            // ART_Artykuly, not a procedure or a view.
            o._Typ = DBStoredObjectTypes.TR;
            // Because the trigger is INSTEAD OF, the caller's UPDATE never runs itself; the cursor
            // over INSERTED reapplies each row with its own UPDATE, which SQL Server does not send
            // back into this trigger. For apps not named in the APP_NAME test, set-based checks
            // run first, with foreign keys checked only for columns in the SET list; any failure
            // raises severity 16, rolls back and returns. Per row, nullable columns are compared
            // with explicit null tests, since <> alone yields unknown. If DELETED holds exactly
            // one row, its ART_ID picks the target row; with three rows, @ART_ID does.
            o._Text = @"
CREATE TRIGGER AutoTrigger_ART_Artykuly_Update
ON ART_Artykuly
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ART_Artykuly'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ART_Artykuly'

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
    IF UPDATE (ART_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ART_ID FROM INSERTED i, ART_Artykuly x 
    WHERE i.ART_ID <> x.ART_ID and i.ART_Nr = x.ART_Nr )
    BEGIN
        SET @Komunikat = 'Nie można zmienić. Istnieje już wpis dla zestawu obiektow: Numer.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ART_ID FROM INSERTED i WHERE i.ART_Nr IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Numer do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (ART_Nr)
    BEGIN
        IF EXISTS (SELECT i.ART_ID FROM INSERTED i WHERE i.ART_Nr<1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić niedodatniego numeru do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.ART_ID FROM INSERTED i, ART_Artykuly x WHERE i.ART_Nr = x.ART_Nr and i.ART_ID <> x.ART_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim numerze.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.ART_ID FROM INSERTED i WHERE i.ART_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Symbol do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (ART_Skrot)
    BEGIN
        IF EXISTS (SELECT i.ART_ID from inserted i where len(i.ART_Skrot) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustego skrótu do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.ART_ID FROM INSERTED i, ART_Artykuly x WHERE i.ART_Skrot = x.ART_Skrot and i.ART_ID <> x.ART_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim skrócie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.ART_ID FROM INSERTED i WHERE i.ART_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (ART_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.ART_ID FROM INSERTED i WHERE LEN(i.ART_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.ART_ID FROM INSERTED i, ART_Artykuly x WHERE i.ART_Nazwa = x.ART_Nazwa and i.ART_ID <> x.ART_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takiej nazwie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.ART_ID FROM INSERTED i WHERE i.ART_ARRID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H>Typ artykułu do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ART_ID FROM INSERTED i WHERE i.ART_KRMID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H>Kier. rozchodu do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ART_ID FROM INSERTED i WHERE i.ART_JEMIDZawartosci IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola J.m. zawartości do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ART_ID FROM INSERTED i WHERE i.ART_JEMIDSprzedazy IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola J.m. sprzedaży do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ART_ID FROM INSERTED i WHERE i.ART_ATCID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H>Typ ceny do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ART_ID FROM INSERTED i WHERE i.ART_VATNr IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Stawka VAT do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ART_ID FROM INSERTED i WHERE i.ART_CenaKatalogowa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Cena do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ART_ID FROM INSERTED i WHERE i.ART_MarzaProcent IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H>Narzut procent do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ART_ID FROM INSERTED i WHERE i.ART_MarzaKwota IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H>Narzut kwota do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ART_ID FROM INSERTED i WHERE i.ART_CzyPodlegaRozbiorowi IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H>Podl. rozbiorowi do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ART_ID FROM INSERTED i WHERE i.ART_CzyProduktDotowany IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H>Dotowany do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ART_ID FROM INSERTED i WHERE i.ART_CzySprzedazNaMinuty IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H>Sprzed. na minuty do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ART_ID FROM INSERTED i WHERE i.ART_CzySprzedawany IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Sprzedawany do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ART_ID FROM INSERTED i WHERE i.ART_CzyMagazynowany IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Magazynowany do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ART_ID FROM INSERTED i WHERE i.ART_CzyZastrzezonyWSprzedazy IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Sprzedaż zastrz. do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ART_ID FROM INSERTED i WHERE i.ART_CzyZablokowanySprzedazowo IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Zabl. sprzedaż do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ART_ID FROM INSERTED i WHERE i.ART_CzyZablokowanyMagazynowo IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H>Zabl. przyjęcia do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ART_ID FROM INSERTED i WHERE i.ART_CzyUsuniety IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H>Usunięty do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ART_ID FROM INSERTED i WHERE i.ART_CzyRozchodTylkoZWlasnegoStanu IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H>Rozchód tylko z wł. stanu do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ART_ID FROM INSERTED i WHERE i.ART_CzyWazony IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H>Ważony do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ART_ID FROM INSERTED i WHERE i.ART_ProcentUbytkow IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H>Procent ubytków naturalnych dla danego surowca do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ART_ID FROM INSERTED i WHERE i.ART_CzyMaRecepture IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H>Czy ma recepture do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ART_ID FROM INSERTED i WHERE i.ART_VATNrZakupu IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H>VAT Zakupu do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ART_ID FROM INSERTED i WHERE i.ART_Waga IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H>Waga do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ART_ID FROM INSERTED i WHERE i.ART_IloscJMAkcyzowych IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H>Ilość akcyzowa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ART_ID FROM INSERTED i WHERE i.ART_CzasProdukcjiGodzin IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H>Czas produkcji do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ART_ID FROM INSERTED i WHERE i.ART_DopuszczalnyCzasSkladowania IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H>Trwałość godzin do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ART_ID FROM INSERTED i WHERE i.ART_IloscProdukowanaJednorazowo IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H>Ilość produkowana 1-raz do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ART_ID FROM INSERTED i WHERE i.ART_IloscMinimalnaProdukcji IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H>Ilość produkowana min do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ART_ID FROM INSERTED i WHERE i.ART_Pracochlonnosc IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H>Pracochłonność do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ART_ID FROM INSERTED i WHERE i.ART_CzyPracochlonnoscStala IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H>Czy pracochłonność stała do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ART_ID FROM INSERTED i WHERE i.ART_OgraniczenieSprzedazy IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H>Ograniczenie do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ART_ID FROM INSERTED i WHERE i.ART_MarzaMaksymalnaProcent IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (ART_ARRID)
    BEGIN
        IF EXISTS(SELECT i.ART_ARRID FROM INSERTED i 
            WHERE ART_ARRID IS NOT NULL AND ART_ARRID NOT IN (SELECT ARR_ID FROM ARR_ArtykulyRodzaje))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ARR_ArtykulyRodzaje.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (ART_KRMID)
    BEGIN
        IF EXISTS(SELECT i.ART_KRMID FROM INSERTED i 
            WHERE ART_KRMID IS NOT NULL AND ART_KRMID NOT IN (SELECT KRM_ID FROM KRM_KierunkiRozchodowMagazynowych))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KRM_KierunkiRozchodowMagazynowych.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (ART_JEMIDZawartosci)
    BEGIN
        IF EXISTS(SELECT i.ART_JEMIDZawartosci FROM INSERTED i 
            WHERE ART_JEMIDZawartosci IS NOT NULL AND ART_JEMIDZawartosci NOT IN (SELECT JEM_ID FROM JEM_JednostkiMiary))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem JEM_JednostkiMiary.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (ART_JEMIDSprzedazy)
    BEGIN
        IF EXISTS(SELECT i.ART_JEMIDSprzedazy FROM INSERTED i 
            WHERE ART_JEMIDSprzedazy IS NOT NULL AND ART_JEMIDSprzedazy NOT IN (SELECT JEM_ID FROM JEM_JednostkiMiary))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem JEM_JednostkiMiary.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (ART_OBRIDDuzy)
    BEGIN
        IF EXISTS(SELECT i.ART_OBRIDDuzy FROM INSERTED i 
            WHERE ART_OBRIDDuzy IS NOT NULL AND ART_OBRIDDuzy NOT IN (SELECT OBR_ID FROM OBR_Obrazki))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem OBR_Obrazki.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (ART_OBRIDMaly)
    BEGIN
        IF EXISTS(SELECT i.ART_OBRIDMaly FROM INSERTED i 
            WHERE ART_OBRIDMaly IS NOT NULL AND ART_OBRIDMaly NOT IN (SELECT OBR_ID FROM OBR_Obrazki))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem OBR_Obrazki.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (ART_ATCID)
    BEGIN
        IF EXISTS(SELECT i.ART_ATCID FROM INSERTED i 
            WHERE ART_ATCID IS NOT NULL AND ART_ATCID NOT IN (SELECT ATC_ID FROM ATC_ArtykulyTypCeny))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ATC_ArtykulyTypCeny.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (ART_WAGID)
    BEGIN
        IF EXISTS(SELECT i.ART_WAGID FROM INSERTED i 
            WHERE ART_WAGID IS NOT NULL AND ART_WAGID NOT IN (SELECT WAG_ID FROM WAG_Wagi))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem WAG_Wagi.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (ART_KONIDProducenta)
    BEGIN
        IF EXISTS(SELECT i.ART_KONIDProducenta FROM INSERTED i 
            WHERE ART_KONIDProducenta IS NOT NULL AND ART_KONIDProducenta NOT IN (SELECT KON_ID FROM KON_Kontrahenci))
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
    WHERE TAM_TabelaNazwa = 'ART_Artykuly' 

END 

DECLARE 
    @ART_ID int, 
    @ART_Nr int, 
    @ART_Skrot nvarchar(25), 
    @ART_Nazwa nvarchar(50), 
    @ART_ARRID tinyint, 
    @ART_KRMID int, 
    @ART_JEMIDZawartosci tinyint, 
    @ART_JEMIDSprzedazy tinyint, 
    @ART_OBRIDDuzy int, 
    @ART_OBRIDMaly int, 
    @ART_ATCID tinyint, 
    @ART_Kolor int, 
    @ART_VATNr tinyint, 
    @ART_PKWiU nvarchar(50), 
    @ART_CenaKatalogowa decimal(9, 2), 
    @ART_MarzaProcent decimal(19, 6), 
    @ART_MarzaKwota decimal(19, 6), 
    @ART_PunktyPlus smallint, 
    @ART_PunktyMinus smallint, 
    @ART_ZaokraglenieDlaAsygnat tinyint, 
    @ART_PrecyzjaSprzedazy tinyint, 
    @ART_NrDF tinyint, 
    @ART_CiezarWlasciwy decimal(9, 6), 
    @ART_CzyPodlegaRozbiorowi bit, 
    @ART_CzyProduktDotowany bit, 
    @ART_CzySprzedazNaMinuty bit, 
    @ART_CzySprzedawany bit, 
    @ART_CzyMagazynowany bit, 
    @ART_CzyZastrzezonyWSprzedazy bit, 
    @ART_CzyZablokowanySprzedazowo bit, 
    @ART_CzyZablokowanyMagazynowo bit, 
    @ART_CzyUsuniety bit, 
    @ART_CzyRozchodTylkoZWlasnegoStanu bit, 
    @ART_Opis nvarchar(4000), 
    @ART_CzyWazony bit, 
    @ART_WAGID int, 
    @ART_ProcentUbytkow decimal(9, 4), 
    @ART_CzyMaRecepture bit, 
    @ART_VATNrZakupu tinyint, 
    @ART_CzasWykonania smallint, 
    @ART_KONIDProducenta int, 
    @ART_Waga decimal(9, 4), 
    @ART_JEMIDAkcycowa tinyint, 
    @ART_IloscJMAkcyzowych decimal(9, 3), 
    @ART_CzasProdukcjiGodzin smallint, 
    @ART_DopuszczalnyCzasSkladowania smallint, 
    @ART_NazwaProcesuProdukcyjnego nvarchar(500), 
    @ART_IloscProdukowanaJednorazowo decimal(9, 3), 
    @ART_IloscMinimalnaProdukcji decimal(9, 3), 
    @ART_Pracochlonnosc decimal(9, 4), 
    @ART_CzyPracochlonnoscStala bit, 
    @ART_CenaMinimalna decimal(9, 2), 
    @ART_VATNrWynos tinyint, 
    @ART_KosztSzacunkowy decimal(9, 2), 
    @ART_OgraniczenieSprzedazy tinyint, 
    @ART_MarzaMaksymalnaProcent decimal(9, 4) 

DECLARE 
    @ART_ID_old int, 
    @ART_Nr_old int, 
    @ART_Skrot_old nvarchar(25), 
    @ART_Nazwa_old nvarchar(50), 
    @ART_ARRID_old tinyint, 
    @ART_KRMID_old int, 
    @ART_JEMIDZawartosci_old tinyint, 
    @ART_JEMIDSprzedazy_old tinyint, 
    @ART_OBRIDDuzy_old int, 
    @ART_OBRIDMaly_old int, 
    @ART_ATCID_old tinyint, 
    @ART_Kolor_old int, 
    @ART_VATNr_old tinyint, 
    @ART_PKWiU_old nvarchar(50), 
    @ART_CenaKatalogowa_old decimal(9, 2), 
    @ART_MarzaProcent_old decimal(19, 6), 
    @ART_MarzaKwota_old decimal(19, 6), 
    @ART_PunktyPlus_old smallint, 
    @ART_PunktyMinus_old smallint, 
    @ART_ZaokraglenieDlaAsygnat_old tinyint, 
    @ART_PrecyzjaSprzedazy_old tinyint, 
    @ART_NrDF_old tinyint, 
    @ART_CiezarWlasciwy_old decimal(9, 6), 
    @ART_CzyPodlegaRozbiorowi_old bit, 
    @ART_CzyProduktDotowany_old bit, 
    @ART_CzySprzedazNaMinuty_old bit, 
    @ART_CzySprzedawany_old bit, 
    @ART_CzyMagazynowany_old bit, 
    @ART_CzyZastrzezonyWSprzedazy_old bit, 
    @ART_CzyZablokowanySprzedazowo_old bit, 
    @ART_CzyZablokowanyMagazynowo_old bit, 
    @ART_CzyUsuniety_old bit, 
    @ART_CzyRozchodTylkoZWlasnegoStanu_old bit, 
    @ART_Opis_old nvarchar(4000), 
    @ART_CzyWazony_old bit, 
    @ART_WAGID_old int, 
    @ART_ProcentUbytkow_old decimal(9, 4), 
    @ART_CzyMaRecepture_old bit, 
    @ART_VATNrZakupu_old tinyint, 
    @ART_CzasWykonania_old smallint, 
    @ART_KONIDProducenta_old int, 
    @ART_Waga_old decimal(9, 4), 
    @ART_JEMIDAkcycowa_old tinyint, 
    @ART_IloscJMAkcyzowych_old decimal(9, 3), 
    @ART_CzasProdukcjiGodzin_old smallint, 
    @ART_DopuszczalnyCzasSkladowania_old smallint, 
    @ART_NazwaProcesuProdukcyjnego_old nvarchar(500), 
    @ART_IloscProdukowanaJednorazowo_old decimal(9, 3), 
    @ART_IloscMinimalnaProdukcji_old decimal(9, 3), 
    @ART_Pracochlonnosc_old decimal(9, 4), 
    @ART_CzyPracochlonnoscStala_old bit, 
    @ART_CenaMinimalna_old decimal(9, 2), 
    @ART_VATNrWynos_old tinyint, 
    @ART_KosztSzacunkowy_old decimal(9, 2), 
    @ART_OgraniczenieSprzedazy_old tinyint, 
    @ART_MarzaMaksymalnaProcent_old decimal(9, 4) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    ART_ID, 
    ART_Nr, 
    ART_Skrot, 
    ART_Nazwa, 
    ART_ARRID, 
    ART_KRMID, 
    ART_JEMIDZawartosci, 
    ART_JEMIDSprzedazy, 
    ART_OBRIDDuzy, 
    ART_OBRIDMaly, 
    ART_ATCID, 
    ART_Kolor, 
    ART_VATNr, 
    ART_PKWiU, 
    ART_CenaKatalogowa, 
    ART_MarzaProcent, 
    ART_MarzaKwota, 
    ART_PunktyPlus, 
    ART_PunktyMinus, 
    ART_ZaokraglenieDlaAsygnat, 
    ART_PrecyzjaSprzedazy, 
    ART_NrDF, 
    ART_CiezarWlasciwy, 
    ART_CzyPodlegaRozbiorowi, 
    ART_CzyProduktDotowany, 
    ART_CzySprzedazNaMinuty, 
    ART_CzySprzedawany, 
    ART_CzyMagazynowany, 
    ART_CzyZastrzezonyWSprzedazy, 
    ART_CzyZablokowanySprzedazowo, 
    ART_CzyZablokowanyMagazynowo, 
    ART_CzyUsuniety, 
    ART_CzyRozchodTylkoZWlasnegoStanu, 
    ART_Opis, 
    ART_CzyWazony, 
    ART_WAGID, 
    ART_ProcentUbytkow, 
    ART_CzyMaRecepture, 
    ART_VATNrZakupu, 
    ART_CzasWykonania, 
    ART_KONIDProducenta, 
    ART_Waga, 
    ART_JEMIDAkcycowa, 
    ART_IloscJMAkcyzowych, 
    ART_CzasProdukcjiGodzin, 
    ART_DopuszczalnyCzasSkladowania, 
    ART_NazwaProcesuProdukcyjnego, 
    ART_IloscProdukowanaJednorazowo, 
    ART_IloscMinimalnaProdukcji, 
    ART_Pracochlonnosc, 
    ART_CzyPracochlonnoscStala, 
    ART_CenaMinimalna, 
    ART_VATNrWynos, 
    ART_KosztSzacunkowy, 
    ART_OgraniczenieSprzedazy, 
    ART_MarzaMaksymalnaProcent FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @ART_ID, 
       @ART_Nr, 
       @ART_Skrot, 
       @ART_Nazwa, 
       @ART_ARRID, 
       @ART_KRMID, 
       @ART_JEMIDZawartosci, 
       @ART_JEMIDSprzedazy, 
       @ART_OBRIDDuzy, 
       @ART_OBRIDMaly, 
       @ART_ATCID, 
       @ART_Kolor, 
       @ART_VATNr, 
       @ART_PKWiU, 
       @ART_CenaKatalogowa, 
       @ART_MarzaProcent, 
       @ART_MarzaKwota, 
       @ART_PunktyPlus, 
       @ART_PunktyMinus, 
       @ART_ZaokraglenieDlaAsygnat, 
       @ART_PrecyzjaSprzedazy, 
       @ART_NrDF, 
       @ART_CiezarWlasciwy, 
       @ART_CzyPodlegaRozbiorowi, 
       @ART_CzyProduktDotowany, 
       @ART_CzySprzedazNaMinuty, 
       @ART_CzySprzedawany, 
       @ART_CzyMagazynowany, 
       @ART_CzyZastrzezonyWSprzedazy, 
       @ART_CzyZablokowanySprzedazowo, 
       @ART_CzyZablokowanyMagazynowo, 
       @ART_CzyUsuniety, 
       @ART_CzyRozchodTylkoZWlasnegoStanu, 
       @ART_Opis, 
       @ART_CzyWazony, 
       @ART_WAGID, 
       @ART_ProcentUbytkow, 
       @ART_CzyMaRecepture, 
       @ART_VATNrZakupu, 
       @ART_CzasWykonania, 
       @ART_KONIDProducenta, 
       @ART_Waga, 
       @ART_JEMIDAkcycowa, 
       @ART_IloscJMAkcyzowych, 
       @ART_CzasProdukcjiGodzin, 
       @ART_DopuszczalnyCzasSkladowania, 
       @ART_NazwaProcesuProdukcyjnego, 
       @ART_IloscProdukowanaJednorazowo, 
       @ART_IloscMinimalnaProdukcji, 
       @ART_Pracochlonnosc, 
       @ART_CzyPracochlonnoscStala, 
       @ART_CenaMinimalna, 
       @ART_VATNrWynos, 
       @ART_KosztSzacunkowy, 
       @ART_OgraniczenieSprzedazy, 
       @ART_MarzaMaksymalnaProcent 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @ART_ID_old = ART_ID , 
            @ART_Nr_old = ART_Nr , 
            @ART_Skrot_old = ART_Skrot , 
            @ART_Nazwa_old = ART_Nazwa , 
            @ART_ARRID_old = ART_ARRID , 
            @ART_KRMID_old = ART_KRMID , 
            @ART_JEMIDZawartosci_old = ART_JEMIDZawartosci , 
            @ART_JEMIDSprzedazy_old = ART_JEMIDSprzedazy , 
            @ART_OBRIDDuzy_old = ART_OBRIDDuzy , 
            @ART_OBRIDMaly_old = ART_OBRIDMaly , 
            @ART_ATCID_old = ART_ATCID , 
            @ART_Kolor_old = ART_Kolor , 
            @ART_VATNr_old = ART_VATNr , 
            @ART_PKWiU_old = ART_PKWiU , 
            @ART_CenaKatalogowa_old = ART_CenaKatalogowa , 
            @ART_MarzaProcent_old = ART_MarzaProcent , 
            @ART_MarzaKwota_old = ART_MarzaKwota , 
            @ART_PunktyPlus_old = ART_PunktyPlus , 
            @ART_PunktyMinus_old = ART_PunktyMinus , 
            @ART_ZaokraglenieDlaAsygnat_old = ART_ZaokraglenieDlaAsygnat , 
            @ART_PrecyzjaSprzedazy_old = ART_PrecyzjaSprzedazy , 
            @ART_NrDF_old = ART_NrDF , 
            @ART_CiezarWlasciwy_old = ART_CiezarWlasciwy , 
            @ART_CzyPodlegaRozbiorowi_old = ART_CzyPodlegaRozbiorowi , 
            @ART_CzyProduktDotowany_old = ART_CzyProduktDotowany , 
            @ART_CzySprzedazNaMinuty_old = ART_CzySprzedazNaMinuty , 
            @ART_CzySprzedawany_old = ART_CzySprzedawany , 
            @ART_CzyMagazynowany_old = ART_CzyMagazynowany , 
            @ART_CzyZastrzezonyWSprzedazy_old = ART_CzyZastrzezonyWSprzedazy , 
            @ART_CzyZablokowanySprzedazowo_old = ART_CzyZablokowanySprzedazowo , 
            @ART_CzyZablokowanyMagazynowo_old = ART_CzyZablokowanyMagazynowo , 
            @ART_CzyUsuniety_old = ART_CzyUsuniety , 
            @ART_CzyRozchodTylkoZWlasnegoStanu_old = ART_CzyRozchodTylkoZWlasnegoStanu , 
            @ART_Opis_old = ART_Opis , 
            @ART_CzyWazony_old = ART_CzyWazony , 
            @ART_WAGID_old = ART_WAGID , 
            @ART_ProcentUbytkow_old = ART_ProcentUbytkow , 
            @ART_CzyMaRecepture_old = ART_CzyMaRecepture , 
            @ART_VATNrZakupu_old = ART_VATNrZakupu , 
            @ART_CzasWykonania_old = ART_CzasWykonania , 
            @ART_KONIDProducenta_old = ART_KONIDProducenta , 
            @ART_Waga_old = ART_Waga , 
            @ART_JEMIDAkcycowa_old = ART_JEMIDAkcycowa , 
            @ART_IloscJMAkcyzowych_old = ART_IloscJMAkcyzowych , 
            @ART_CzasProdukcjiGodzin_old = ART_CzasProdukcjiGodzin , 
            @ART_DopuszczalnyCzasSkladowania_old = ART_DopuszczalnyCzasSkladowania , 
            @ART_NazwaProcesuProdukcyjnego_old = ART_NazwaProcesuProdukcyjnego , 
            @ART_IloscProdukowanaJednorazowo_old = ART_IloscProdukowanaJednorazowo , 
            @ART_IloscMinimalnaProdukcji_old = ART_IloscMinimalnaProdukcji , 
            @ART_Pracochlonnosc_old = ART_Pracochlonnosc , 
            @ART_CzyPracochlonnoscStala_old = ART_CzyPracochlonnoscStala , 
            @ART_CenaMinimalna_old = ART_CenaMinimalna , 
            @ART_VATNrWynos_old = ART_VATNrWynos , 
            @ART_KosztSzacunkowy_old = ART_KosztSzacunkowy , 
            @ART_OgraniczenieSprzedazy_old = ART_OgraniczenieSprzedazy , 
            @ART_MarzaMaksymalnaProcent_old = ART_MarzaMaksymalnaProcent  
        FROM ART_Artykuly
        WHERE ART_ID = @ART_ID

        if (
            @ART_ID <> @ART_ID_old or 
            @ART_Nr <> @ART_Nr_old or 
            @ART_Skrot <> @ART_Skrot_old or 
            @ART_Nazwa <> @ART_Nazwa_old or 
            @ART_ARRID <> @ART_ARRID_old or 
            @ART_KRMID <> @ART_KRMID_old or 
            @ART_JEMIDZawartosci <> @ART_JEMIDZawartosci_old or 
            @ART_JEMIDSprzedazy <> @ART_JEMIDSprzedazy_old or 
            (@ART_OBRIDDuzy <> @ART_OBRIDDuzy_old or (@ART_OBRIDDuzy is null and @ART_OBRIDDuzy_old is not null) or (@ART_OBRIDDuzy is not null and @ART_OBRIDDuzy_old is null)) or 
            (@ART_OBRIDMaly <> @ART_OBRIDMaly_old or (@ART_OBRIDMaly is null and @ART_OBRIDMaly_old is not null) or (@ART_OBRIDMaly is not null and @ART_OBRIDMaly_old is null)) or 
            @ART_ATCID <> @ART_ATCID_old or 
            (@ART_Kolor <> @ART_Kolor_old or (@ART_Kolor is null and @ART_Kolor_old is not null) or (@ART_Kolor is not null and @ART_Kolor_old is null)) or 
            @ART_VATNr <> @ART_VATNr_old or 
            (@ART_PKWiU <> @ART_PKWiU_old or (@ART_PKWiU is null and @ART_PKWiU_old is not null) or (@ART_PKWiU is not null and @ART_PKWiU_old is null)) or 
            @ART_CenaKatalogowa <> @ART_CenaKatalogowa_old or 
            @ART_MarzaProcent <> @ART_MarzaProcent_old or 
            @ART_MarzaKwota <> @ART_MarzaKwota_old or 
            (@ART_PunktyPlus <> @ART_PunktyPlus_old or (@ART_PunktyPlus is null and @ART_PunktyPlus_old is not null) or (@ART_PunktyPlus is not null and @ART_PunktyPlus_old is null)) or 
            (@ART_PunktyMinus <> @ART_PunktyMinus_old or (@ART_PunktyMinus is null and @ART_PunktyMinus_old is not null) or (@ART_PunktyMinus is not null and @ART_PunktyMinus_old is null)) or 
            (@ART_ZaokraglenieDlaAsygnat <> @ART_ZaokraglenieDlaAsygnat_old or (@ART_ZaokraglenieDlaAsygnat is null and @ART_ZaokraglenieDlaAsygnat_old is not null) or (@ART_ZaokraglenieDlaAsygnat is not null and @ART_ZaokraglenieDlaAsygnat_old is null)) or 
            (@ART_PrecyzjaSprzedazy <> @ART_PrecyzjaSprzedazy_old or (@ART_PrecyzjaSprzedazy is null and @ART_PrecyzjaSprzedazy_old is not null) or (@ART_PrecyzjaSprzedazy is not null and @ART_PrecyzjaSprzedazy_old is null)) or 
            (@ART_NrDF <> @ART_NrDF_old or (@ART_NrDF is null and @ART_NrDF_old is not null) or (@ART_NrDF is not null and @ART_NrDF_old is null)) or 
            (@ART_CiezarWlasciwy <> @ART_CiezarWlasciwy_old or (@ART_CiezarWlasciwy is null and @ART_CiezarWlasciwy_old is not null) or (@ART_CiezarWlasciwy is not null and @ART_CiezarWlasciwy_old is null)) or 
            @ART_CzyPodlegaRozbiorowi <> @ART_CzyPodlegaRozbiorowi_old or 
            @ART_CzyProduktDotowany <> @ART_CzyProduktDotowany_old or 
            @ART_CzySprzedazNaMinuty <> @ART_CzySprzedazNaMinuty_old or 
            @ART_CzySprzedawany <> @ART_CzySprzedawany_old or 
            @ART_CzyMagazynowany <> @ART_CzyMagazynowany_old or 
            @ART_CzyZastrzezonyWSprzedazy <> @ART_CzyZastrzezonyWSprzedazy_old or 
            @ART_CzyZablokowanySprzedazowo <> @ART_CzyZablokowanySprzedazowo_old or 
            @ART_CzyZablokowanyMagazynowo <> @ART_CzyZablokowanyMagazynowo_old or 
            @ART_CzyUsuniety <> @ART_CzyUsuniety_old or 
            @ART_CzyRozchodTylkoZWlasnegoStanu <> @ART_CzyRozchodTylkoZWlasnegoStanu_old or 
            (@ART_Opis <> @ART_Opis_old or (@ART_Opis is null and @ART_Opis_old is not null) or (@ART_Opis is not null and @ART_Opis_old is null)) or 
            @ART_CzyWazony <> @ART_CzyWazony_old or 
            (@ART_WAGID <> @ART_WAGID_old or (@ART_WAGID is null and @ART_WAGID_old is not null) or (@ART_WAGID is not null and @ART_WAGID_old is null)) or 
            @ART_ProcentUbytkow <> @ART_ProcentUbytkow_old or 
            @ART_CzyMaRecepture <> @ART_CzyMaRecepture_old or 
            @ART_VATNrZakupu <> @ART_VATNrZakupu_old or 
            (@ART_CzasWykonania <> @ART_CzasWykonania_old or (@ART_CzasWykonania is null and @ART_CzasWykonania_old is not null) or (@ART_CzasWykonania is not null and @ART_CzasWykonania_old is null)) or 
            (@ART_KONIDProducenta <> @ART_KONIDProducenta_old or (@ART_KONIDProducenta is null and @ART_KONIDProducenta_old is not null) or (@ART_KONIDProducenta is not null and @ART_KONIDProducenta_old is null)) or 
            @ART_Waga <> @ART_Waga_old or 
            (@ART_JEMIDAkcycowa <> @ART_JEMIDAkcycowa_old or (@ART_JEMIDAkcycowa is null and @ART_JEMIDAkcycowa_old is not null) or (@ART_JEMIDAkcycowa is not null and @ART_JEMIDAkcycowa_old is null)) or 
            @ART_IloscJMAkcyzowych <> @ART_IloscJMAkcyzowych_old or 
            @ART_CzasProdukcjiGodzin <> @ART_CzasProdukcjiGodzin_old or 
            @ART_DopuszczalnyCzasSkladowania <> @ART_DopuszczalnyCzasSkladowania_old or 
            (@ART_NazwaProcesuProdukcyjnego <> @ART_NazwaProcesuProdukcyjnego_old or (@ART_NazwaProcesuProdukcyjnego is null and @ART_NazwaProcesuProdukcyjnego_old is not null) or (@ART_NazwaProcesuProdukcyjnego is not null and @ART_NazwaProcesuProdukcyjnego_old is null)) or 
            @ART_IloscProdukowanaJednorazowo <> @ART_IloscProdukowanaJednorazowo_old or 
            @ART_IloscMinimalnaProdukcji <> @ART_IloscMinimalnaProdukcji_old or 
            @ART_Pracochlonnosc <> @ART_Pracochlonnosc_old or 
            @ART_CzyPracochlonnoscStala <> @ART_CzyPracochlonnoscStala_old or 
            (@ART_CenaMinimalna <> @ART_CenaMinimalna_old or (@ART_CenaMinimalna is null and @ART_CenaMinimalna_old is not null) or (@ART_CenaMinimalna is not null and @ART_CenaMinimalna_old is null)) or 
            (@ART_VATNrWynos <> @ART_VATNrWynos_old or (@ART_VATNrWynos is null and @ART_VATNrWynos_old is not null) or (@ART_VATNrWynos is not null and @ART_VATNrWynos_old is null)) or 
            (@ART_KosztSzacunkowy <> @ART_KosztSzacunkowy_old or (@ART_KosztSzacunkowy is null and @ART_KosztSzacunkowy_old is not null) or (@ART_KosztSzacunkowy is not null and @ART_KosztSzacunkowy_old is null)) or 
            @ART_OgraniczenieSprzedazy <> @ART_OgraniczenieSprzedazy_old or 
            @ART_MarzaMaksymalnaProcent <> @ART_MarzaMaksymalnaProcent_old 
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
    UPDATE ART_Artykuly with (ROWLOCK) SET 
       ART_ID = @ART_ID, 
       ART_Nr = @ART_Nr, 
       ART_Skrot = @ART_Skrot, 
       ART_Nazwa = @ART_Nazwa, 
       ART_ARRID = @ART_ARRID, 
       ART_KRMID = @ART_KRMID, 
       ART_JEMIDZawartosci = @ART_JEMIDZawartosci, 
       ART_JEMIDSprzedazy = @ART_JEMIDSprzedazy, 
       ART_OBRIDDuzy = @ART_OBRIDDuzy, 
       ART_OBRIDMaly = @ART_OBRIDMaly, 
       ART_ATCID = @ART_ATCID, 
       ART_Kolor = @ART_Kolor, 
       ART_VATNr = @ART_VATNr, 
       ART_PKWiU = @ART_PKWiU, 
       ART_CenaKatalogowa = @ART_CenaKatalogowa, 
       ART_MarzaProcent = @ART_MarzaProcent, 
       ART_MarzaKwota = @ART_MarzaKwota, 
       ART_PunktyPlus = @ART_PunktyPlus, 
       ART_PunktyMinus = @ART_PunktyMinus, 
       ART_ZaokraglenieDlaAsygnat = @ART_ZaokraglenieDlaAsygnat, 
       ART_PrecyzjaSprzedazy = @ART_PrecyzjaSprzedazy, 
       ART_NrDF = @ART_NrDF, 
       ART_CiezarWlasciwy = @ART_CiezarWlasciwy, 
       ART_CzyPodlegaRozbiorowi = @ART_CzyPodlegaRozbiorowi, 
       ART_CzyProduktDotowany = @ART_CzyProduktDotowany, 
       ART_CzySprzedazNaMinuty = @ART_CzySprzedazNaMinuty, 
       ART_CzySprzedawany = @ART_CzySprzedawany, 
       ART_CzyMagazynowany = @ART_CzyMagazynowany, 
       ART_CzyZastrzezonyWSprzedazy = @ART_CzyZastrzezonyWSprzedazy, 
       ART_CzyZablokowanySprzedazowo = @ART_CzyZablokowanySprzedazowo, 
       ART_CzyZablokowanyMagazynowo = @ART_CzyZablokowanyMagazynowo, 
       ART_CzyUsuniety = @ART_CzyUsuniety, 
       ART_CzyRozchodTylkoZWlasnegoStanu = @ART_CzyRozchodTylkoZWlasnegoStanu, 
       ART_Opis = @ART_Opis, 
       ART_CzyWazony = @ART_CzyWazony, 
       ART_WAGID = @ART_WAGID, 
       ART_ProcentUbytkow = @ART_ProcentUbytkow, 
       ART_CzyMaRecepture = @ART_CzyMaRecepture, 
       ART_VATNrZakupu = @ART_VATNrZakupu, 
       ART_CzasWykonania = @ART_CzasWykonania, 
       ART_KONIDProducenta = @ART_KONIDProducenta, 
       ART_Waga = @ART_Waga, 
       ART_JEMIDAkcycowa = @ART_JEMIDAkcycowa, 
       ART_IloscJMAkcyzowych = @ART_IloscJMAkcyzowych, 
       ART_CzasProdukcjiGodzin = @ART_CzasProdukcjiGodzin, 
       ART_DopuszczalnyCzasSkladowania = @ART_DopuszczalnyCzasSkladowania, 
       ART_NazwaProcesuProdukcyjnego = @ART_NazwaProcesuProdukcyjnego, 
       ART_IloscProdukowanaJednorazowo = @ART_IloscProdukowanaJednorazowo, 
       ART_IloscMinimalnaProdukcji = @ART_IloscMinimalnaProdukcji, 
       ART_Pracochlonnosc = @ART_Pracochlonnosc, 
       ART_CzyPracochlonnoscStala = @ART_CzyPracochlonnoscStala, 
       ART_CenaMinimalna = @ART_CenaMinimalna, 
       ART_VATNrWynos = @ART_VATNrWynos, 
       ART_KosztSzacunkowy = @ART_KosztSzacunkowy, 
       ART_OgraniczenieSprzedazy = @ART_OgraniczenieSprzedazy, 
       ART_MarzaMaksymalnaProcent = @ART_MarzaMaksymalnaProcent 
    WHERE ART_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT ART_ID FROM DELETED) ELSE @ART_ID END

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @ART_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @ART_ID,
            @LOG_Tabela = 'ART_Artykuly',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'ART_Artykuly'

END
";

            // The object is returned without being executed. Creating the trigger in the database
            // is left to whoever receives it.
            return o;
        }
}
}
