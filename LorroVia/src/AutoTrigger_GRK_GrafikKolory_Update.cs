/*
 * Builds the definition of an SQL Server INSTEAD OF UPDATE trigger for table GRK_GrafikKolory as a
 * DBStoredObject that holds its name, a type marker and the full T-SQL text that creates it. The
 * single static method returns a new object on each call and does not run the script itself. The
 * trigger the text creates takes over every update of the table. It validates the incoming rows,
 * applies rules from workstation and table metadata, writes each row through its own UPDATE, logs
 * it, and records one table change per statement. Because the trigger replaces the update, a row
 * changes only if the script reaches that UPDATE.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Klasa wyzwalacza bazdy danych jako trigera: dla operacji Aktualizacji
    /// </summary>
    public class AutoTrigger_GRK_GrafikKolory_Update
    {
        /// <summary>
        /// Tworzy obiekt bazy danych
        /// </summary>
        /// <returns>Trigger klasy DBstoredObject</returns>
        public static DBStoredObject CreateStoredObject()
        {
            // Each call creates a separate instance, so a caller that changes one returned object
            // does not affect objects from other calls. Only the three fields below are filled
            // here; everything else keeps whatever the constructor leaves.
            DBStoredObject obj = new DBStoredObject();
            // This name must match the one in the CREATE TRIGGER statement of the text below. If
            // only one of them is renamed, the object's name no longer describes the trigger the
            // script creates.
            obj._Name = "AutoTrigger_GRK_GrafikKolory_Update";
            // The type is set separately from the name and the text. A copy of this method made
            // for another table has to set all three so that they match each other.
            obj._Typ = DBStoredObjectTypes.TR;
            // The script runs its checks only when APP_NAME() is none of three listed names; for
            // those three connections the key, the name and every colour column pass through
            // unchecked. Each failed check raises a severity 16 error, rolls back the caller's
            // transaction and returns before any row is written. The duplicate test compares the
            // new names with stored rows that have other IDs: renaming ID 5 to a name already held
            // by ID 7 fails. The workstation flags start as central and two-way, so the later
            // only-in-central rejection cannot fire if HOST_NAME() matches no station or if no TAM
            // row names this table.
            obj._Text = @"
CREATE TRIGGER AutoTrigger_GRK_GrafikKolory_Update
ON GRK_GrafikKolory
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'GRK_GrafikKolory'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'GRK_GrafikKolory'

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
    IF UPDATE (GRK_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.GRK_ID FROM INSERTED i WHERE i.GRK_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa schematu do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (GRK_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.GRK_ID FROM INSERTED i WHERE LEN(i.GRK_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.GRK_ID FROM INSERTED i, GRK_GrafikKolory x WHERE i.GRK_Nazwa = x.GRK_Nazwa and i.GRK_ID <> x.GRK_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takiej nazwie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.GRK_ID FROM INSERTED i WHERE i.GRK_CzyDomyslny IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H> do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.GRK_ID FROM INSERTED i WHERE i.GRK_KolorRezerwacjiPojedynczejNiepotwierdzonejTlo IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Kolor rezerwacji pojedynczej niepotwierdzonej (tło) do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.GRK_ID FROM INSERTED i WHERE i.GRK_KolorRezerwacjiPojedynczejNiepotwierdzonejTekst IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Kolor rezerwacji pojedynczej niepotwierdzonej (tekst) do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.GRK_ID FROM INSERTED i WHERE i.GRK_KolorRezerwacjiPojedynczejPotwierdzonejTlo IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Kolor rezerwacji pojedynczej potwierdzonej (tło) do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.GRK_ID FROM INSERTED i WHERE i.GRK_KolorRezerwacjiPojedynczejPotwierdzonejTekst IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Kolor rezerwacji pojedynczej potwierdzonej (tekst) do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.GRK_ID FROM INSERTED i WHERE i.GRK_KolorRezerwacjiPojedynczejZablokowanejTlo IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Kolor rezerwacji typu blokada (tło) do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.GRK_ID FROM INSERTED i WHERE i.GRK_KolorRezerwacjiPojedynczejZablokowanejTekst IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Kolor  rezerwacji typu blokada (tekst) do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.GRK_ID FROM INSERTED i WHERE i.GRK_KolorRezerwacjiGrupowejNiepotwierdzonejTlo IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Kolor rezerwacji grupowej niepotwierdzonej (tło) do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.GRK_ID FROM INSERTED i WHERE i.GRK_KolorRezerwacjiGrupowejNiepotwierdzonejTekst IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Kolor rezerwacji grupowej niepotwierdzonej (tekst) do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.GRK_ID FROM INSERTED i WHERE i.GRK_KolorRezerwacjiGrupowejPotwierdzonejTlo IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Kolor rezerwacji grupowej potwierdzonej (tło) do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.GRK_ID FROM INSERTED i WHERE i.GRK_KolorRezerwacjiGrupowejPotwierdzonejTekst IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Kolor rezerwacji grupowej potwierdzonej (tekst) do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.GRK_ID FROM INSERTED i WHERE i.GRK_KolorRezerwacjiGrupowejZablokowanejTlo IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H> do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.GRK_ID FROM INSERTED i WHERE i.GRK_KolorRezerwacjiGrupowejZablokowanejTekst IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H> do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.GRK_ID FROM INSERTED i WHERE i.GRK_KolorMeldukuNierozliczonegoTlo IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Kolor meldunku (tło) do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.GRK_ID FROM INSERTED i WHERE i.GRK_KolorMeldukuNierozliczonegoTekst IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Kolor meldunku (tekst) do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.GRK_ID FROM INSERTED i WHERE i.GRK_KolorMeldunkuRozliczonegoTlo IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H> do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.GRK_ID FROM INSERTED i WHERE i.GRK_KolorMeldunkuRozliczonegoTekst IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H> do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.GRK_ID FROM INSERTED i WHERE i.GRK_KolorSiatkiDostepnychZasobowTlo IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Kolor siatki dostępnych zasobów (tło) do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.GRK_ID FROM INSERTED i WHERE i.GRK_KolorSiatkiDostepnychZasobowTekst IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Kolor siatki dostępnych zasobów (tekst) do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.GRK_ID FROM INSERTED i WHERE i.GRK_KolorDniWeekendowych IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Kolor dni weekendowych do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.GRK_ID FROM INSERTED i WHERE i.GRK_KolorPionowegoSeparatoraInterwalow IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Kolor separatora interwałów do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.GRK_ID FROM INSERTED i WHERE i.GRK_KolorKursora IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Kolor kursora do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.GRK_ID FROM INSERTED i WHERE i.GRK_KolorEdytowanegoZasobuTlo IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Kolor edytowanego zasobu (tło) do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.GRK_ID FROM INSERTED i WHERE i.GRK_KolorEdytowanegoZasobuTekst IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Kolor edytowanego zasobu (tekst) do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.GRK_ID FROM INSERTED i WHERE i.GRK_KolorZanaczeniaNaDiagramiePierwszy IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Kolor zaznaczenia na diagramie (pierwszy) do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.GRK_ID FROM INSERTED i WHERE i.GRK_KolorZaznaczeniaNaDiagramieDrugi IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Kolor zaznaczenia na diagramie (drugi) do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.GRK_ID FROM INSERTED i WHERE i.GRK_KolorRezerwacjiArchiwalnejTlo IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Kolor rezerwacji archiwalnej (tło) do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.GRK_ID FROM INSERTED i WHERE i.GRK_KolorRezerwacjiArchiwalnejTekst IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Kolor rezerwacji archiwalnej (tekst) do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.GRK_ID FROM INSERTED i WHERE i.GRK_KolorAwarii IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Kolor awarii do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.GRK_ID FROM INSERTED i WHERE i.GRK_KolorRezerwacjiOnlineTlo IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Kolor rezerwacji internetowej (tło) do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.GRK_ID FROM INSERTED i WHERE i.GRK_KolorRezerwacjiOnlineTekst IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Kolor rezerwacji internetowej (tekst) do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.GRK_ID FROM INSERTED i WHERE i.GRK_KolorTlaGrafika IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Tło grafika do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.GRK_ID FROM INSERTED i WHERE i.GRK_KolorTlaRezerwacjiNiezaplaconej IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Kolor tła niezapłaconej rezerwacji do tabeli ' + @NazwaTabeliMianownik + '.'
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
    WHERE TAM_TabelaNazwa = 'GRK_GrafikKolory' 

END 

DECLARE 
    @GRK_ID int, 
    @GRK_Nazwa nvarchar(50), 
    @GRK_CzyDomyslny bit, 
    @GRK_KolorRezerwacjiPojedynczejNiepotwierdzonejTlo int, 
    @GRK_KolorRezerwacjiPojedynczejNiepotwierdzonejTekst int, 
    @GRK_KolorRezerwacjiPojedynczejPotwierdzonejTlo int, 
    @GRK_KolorRezerwacjiPojedynczejPotwierdzonejTekst int, 
    @GRK_KolorRezerwacjiPojedynczejZablokowanejTlo int, 
    @GRK_KolorRezerwacjiPojedynczejZablokowanejTekst int, 
    @GRK_KolorRezerwacjiGrupowejNiepotwierdzonejTlo int, 
    @GRK_KolorRezerwacjiGrupowejNiepotwierdzonejTekst int, 
    @GRK_KolorRezerwacjiGrupowejPotwierdzonejTlo int, 
    @GRK_KolorRezerwacjiGrupowejPotwierdzonejTekst int, 
    @GRK_KolorRezerwacjiGrupowejZablokowanejTlo int, 
    @GRK_KolorRezerwacjiGrupowejZablokowanejTekst int, 
    @GRK_KolorMeldukuNierozliczonegoTlo int, 
    @GRK_KolorMeldukuNierozliczonegoTekst int, 
    @GRK_KolorMeldunkuRozliczonegoTlo int, 
    @GRK_KolorMeldunkuRozliczonegoTekst int, 
    @GRK_KolorSiatkiDostepnychZasobowTlo int, 
    @GRK_KolorSiatkiDostepnychZasobowTekst int, 
    @GRK_KolorDniWeekendowych int, 
    @GRK_KolorPionowegoSeparatoraInterwalow int, 
    @GRK_KolorKursora int, 
    @GRK_KolorEdytowanegoZasobuTlo int, 
    @GRK_KolorEdytowanegoZasobuTekst int, 
    @GRK_KolorZanaczeniaNaDiagramiePierwszy int, 
    @GRK_KolorZaznaczeniaNaDiagramieDrugi int, 
    @GRK_KolorRezerwacjiArchiwalnejTlo int, 
    @GRK_KolorRezerwacjiArchiwalnejTekst int, 
    @GRK_KolorAwarii int, 
    @GRK_KolorRezerwacjiOnlineTlo int, 
    @GRK_KolorRezerwacjiOnlineTekst int, 
    @GRK_KolorTlaGrafika int, 
    @GRK_KolorTlaRezerwacjiNiezaplaconej int 

DECLARE 
    @GRK_ID_old int, 
    @GRK_Nazwa_old nvarchar(50), 
    @GRK_CzyDomyslny_old bit, 
    @GRK_KolorRezerwacjiPojedynczejNiepotwierdzonejTlo_old int, 
    @GRK_KolorRezerwacjiPojedynczejNiepotwierdzonejTekst_old int, 
    @GRK_KolorRezerwacjiPojedynczejPotwierdzonejTlo_old int, 
    @GRK_KolorRezerwacjiPojedynczejPotwierdzonejTekst_old int, 
    @GRK_KolorRezerwacjiPojedynczejZablokowanejTlo_old int, 
    @GRK_KolorRezerwacjiPojedynczejZablokowanejTekst_old int, 
    @GRK_KolorRezerwacjiGrupowejNiepotwierdzonejTlo_old int, 
    @GRK_KolorRezerwacjiGrupowejNiepotwierdzonejTekst_old int, 
    @GRK_KolorRezerwacjiGrupowejPotwierdzonejTlo_old int, 
    @GRK_KolorRezerwacjiGrupowejPotwierdzonejTekst_old int, 
    @GRK_KolorRezerwacjiGrupowejZablokowanejTlo_old int, 
    @GRK_KolorRezerwacjiGrupowejZablokowanejTekst_old int, 
    @GRK_KolorMeldukuNierozliczonegoTlo_old int, 
    @GRK_KolorMeldukuNierozliczonegoTekst_old int, 
    @GRK_KolorMeldunkuRozliczonegoTlo_old int, 
    @GRK_KolorMeldunkuRozliczonegoTekst_old int, 
    @GRK_KolorSiatkiDostepnychZasobowTlo_old int, 
    @GRK_KolorSiatkiDostepnychZasobowTekst_old int, 
    @GRK_KolorDniWeekendowych_old int, 
    @GRK_KolorPionowegoSeparatoraInterwalow_old int, 
    @GRK_KolorKursora_old int, 
    @GRK_KolorEdytowanegoZasobuTlo_old int, 
    @GRK_KolorEdytowanegoZasobuTekst_old int, 
    @GRK_KolorZanaczeniaNaDiagramiePierwszy_old int, 
    @GRK_KolorZaznaczeniaNaDiagramieDrugi_old int, 
    @GRK_KolorRezerwacjiArchiwalnejTlo_old int, 
    @GRK_KolorRezerwacjiArchiwalnejTekst_old int, 
    @GRK_KolorAwarii_old int, 
    @GRK_KolorRezerwacjiOnlineTlo_old int, 
    @GRK_KolorRezerwacjiOnlineTekst_old int, 
    @GRK_KolorTlaGrafika_old int, 
    @GRK_KolorTlaRezerwacjiNiezaplaconej_old int 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    GRK_ID, 
    GRK_Nazwa, 
    GRK_CzyDomyslny, 
    GRK_KolorRezerwacjiPojedynczejNiepotwierdzonejTlo, 
    GRK_KolorRezerwacjiPojedynczejNiepotwierdzonejTekst, 
    GRK_KolorRezerwacjiPojedynczejPotwierdzonejTlo, 
    GRK_KolorRezerwacjiPojedynczejPotwierdzonejTekst, 
    GRK_KolorRezerwacjiPojedynczejZablokowanejTlo, 
    GRK_KolorRezerwacjiPojedynczejZablokowanejTekst, 
    GRK_KolorRezerwacjiGrupowejNiepotwierdzonejTlo, 
    GRK_KolorRezerwacjiGrupowejNiepotwierdzonejTekst, 
    GRK_KolorRezerwacjiGrupowejPotwierdzonejTlo, 
    GRK_KolorRezerwacjiGrupowejPotwierdzonejTekst, 
    GRK_KolorRezerwacjiGrupowejZablokowanejTlo, 
    GRK_KolorRezerwacjiGrupowejZablokowanejTekst, 
    GRK_KolorMeldukuNierozliczonegoTlo, 
    GRK_KolorMeldukuNierozliczonegoTekst, 
    GRK_KolorMeldunkuRozliczonegoTlo, 
    GRK_KolorMeldunkuRozliczonegoTekst, 
    GRK_KolorSiatkiDostepnychZasobowTlo, 
    GRK_KolorSiatkiDostepnychZasobowTekst, 
    GRK_KolorDniWeekendowych, 
    GRK_KolorPionowegoSeparatoraInterwalow, 
    GRK_KolorKursora, 
    GRK_KolorEdytowanegoZasobuTlo, 
    GRK_KolorEdytowanegoZasobuTekst, 
    GRK_KolorZanaczeniaNaDiagramiePierwszy, 
    GRK_KolorZaznaczeniaNaDiagramieDrugi, 
    GRK_KolorRezerwacjiArchiwalnejTlo, 
    GRK_KolorRezerwacjiArchiwalnejTekst, 
    GRK_KolorAwarii, 
    GRK_KolorRezerwacjiOnlineTlo, 
    GRK_KolorRezerwacjiOnlineTekst, 
    GRK_KolorTlaGrafika, 
    GRK_KolorTlaRezerwacjiNiezaplaconej FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @GRK_ID, 
       @GRK_Nazwa, 
       @GRK_CzyDomyslny, 
       @GRK_KolorRezerwacjiPojedynczejNiepotwierdzonejTlo, 
       @GRK_KolorRezerwacjiPojedynczejNiepotwierdzonejTekst, 
       @GRK_KolorRezerwacjiPojedynczejPotwierdzonejTlo, 
       @GRK_KolorRezerwacjiPojedynczejPotwierdzonejTekst, 
       @GRK_KolorRezerwacjiPojedynczejZablokowanejTlo, 
       @GRK_KolorRezerwacjiPojedynczejZablokowanejTekst, 
       @GRK_KolorRezerwacjiGrupowejNiepotwierdzonejTlo, 
       @GRK_KolorRezerwacjiGrupowejNiepotwierdzonejTekst, 
       @GRK_KolorRezerwacjiGrupowejPotwierdzonejTlo, 
       @GRK_KolorRezerwacjiGrupowejPotwierdzonejTekst, 
       @GRK_KolorRezerwacjiGrupowejZablokowanejTlo, 
       @GRK_KolorRezerwacjiGrupowejZablokowanejTekst, 
       @GRK_KolorMeldukuNierozliczonegoTlo, 
       @GRK_KolorMeldukuNierozliczonegoTekst, 
       @GRK_KolorMeldunkuRozliczonegoTlo, 
       @GRK_KolorMeldunkuRozliczonegoTekst, 
       @GRK_KolorSiatkiDostepnychZasobowTlo, 
       @GRK_KolorSiatkiDostepnychZasobowTekst, 
       @GRK_KolorDniWeekendowych, 
       @GRK_KolorPionowegoSeparatoraInterwalow, 
       @GRK_KolorKursora, 
       @GRK_KolorEdytowanegoZasobuTlo, 
       @GRK_KolorEdytowanegoZasobuTekst, 
       @GRK_KolorZanaczeniaNaDiagramiePierwszy, 
       @GRK_KolorZaznaczeniaNaDiagramieDrugi, 
       @GRK_KolorRezerwacjiArchiwalnejTlo, 
       @GRK_KolorRezerwacjiArchiwalnejTekst, 
       @GRK_KolorAwarii, 
       @GRK_KolorRezerwacjiOnlineTlo, 
       @GRK_KolorRezerwacjiOnlineTekst, 
       @GRK_KolorTlaGrafika, 
       @GRK_KolorTlaRezerwacjiNiezaplaconej 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @GRK_ID_old = GRK_ID , 
            @GRK_Nazwa_old = GRK_Nazwa , 
            @GRK_CzyDomyslny_old = GRK_CzyDomyslny , 
            @GRK_KolorRezerwacjiPojedynczejNiepotwierdzonejTlo_old = GRK_KolorRezerwacjiPojedynczejNiepotwierdzonejTlo , 
            @GRK_KolorRezerwacjiPojedynczejNiepotwierdzonejTekst_old = GRK_KolorRezerwacjiPojedynczejNiepotwierdzonejTekst , 
            @GRK_KolorRezerwacjiPojedynczejPotwierdzonejTlo_old = GRK_KolorRezerwacjiPojedynczejPotwierdzonejTlo , 
            @GRK_KolorRezerwacjiPojedynczejPotwierdzonejTekst_old = GRK_KolorRezerwacjiPojedynczejPotwierdzonejTekst , 
            @GRK_KolorRezerwacjiPojedynczejZablokowanejTlo_old = GRK_KolorRezerwacjiPojedynczejZablokowanejTlo , 
            @GRK_KolorRezerwacjiPojedynczejZablokowanejTekst_old = GRK_KolorRezerwacjiPojedynczejZablokowanejTekst , 
            @GRK_KolorRezerwacjiGrupowejNiepotwierdzonejTlo_old = GRK_KolorRezerwacjiGrupowejNiepotwierdzonejTlo , 
            @GRK_KolorRezerwacjiGrupowejNiepotwierdzonejTekst_old = GRK_KolorRezerwacjiGrupowejNiepotwierdzonejTekst , 
            @GRK_KolorRezerwacjiGrupowejPotwierdzonejTlo_old = GRK_KolorRezerwacjiGrupowejPotwierdzonejTlo , 
            @GRK_KolorRezerwacjiGrupowejPotwierdzonejTekst_old = GRK_KolorRezerwacjiGrupowejPotwierdzonejTekst , 
            @GRK_KolorRezerwacjiGrupowejZablokowanejTlo_old = GRK_KolorRezerwacjiGrupowejZablokowanejTlo , 
            @GRK_KolorRezerwacjiGrupowejZablokowanejTekst_old = GRK_KolorRezerwacjiGrupowejZablokowanejTekst , 
            @GRK_KolorMeldukuNierozliczonegoTlo_old = GRK_KolorMeldukuNierozliczonegoTlo , 
            @GRK_KolorMeldukuNierozliczonegoTekst_old = GRK_KolorMeldukuNierozliczonegoTekst , 
            @GRK_KolorMeldunkuRozliczonegoTlo_old = GRK_KolorMeldunkuRozliczonegoTlo , 
            @GRK_KolorMeldunkuRozliczonegoTekst_old = GRK_KolorMeldunkuRozliczonegoTekst , 
            @GRK_KolorSiatkiDostepnychZasobowTlo_old = GRK_KolorSiatkiDostepnychZasobowTlo , 
            @GRK_KolorSiatkiDostepnychZasobowTekst_old = GRK_KolorSiatkiDostepnychZasobowTekst , 
            @GRK_KolorDniWeekendowych_old = GRK_KolorDniWeekendowych , 
            @GRK_KolorPionowegoSeparatoraInterwalow_old = GRK_KolorPionowegoSeparatoraInterwalow , 
            @GRK_KolorKursora_old = GRK_KolorKursora , 
            @GRK_KolorEdytowanegoZasobuTlo_old = GRK_KolorEdytowanegoZasobuTlo , 
            @GRK_KolorEdytowanegoZasobuTekst_old = GRK_KolorEdytowanegoZasobuTekst , 
            @GRK_KolorZanaczeniaNaDiagramiePierwszy_old = GRK_KolorZanaczeniaNaDiagramiePierwszy , 
            @GRK_KolorZaznaczeniaNaDiagramieDrugi_old = GRK_KolorZaznaczeniaNaDiagramieDrugi , 
            @GRK_KolorRezerwacjiArchiwalnejTlo_old = GRK_KolorRezerwacjiArchiwalnejTlo , 
            @GRK_KolorRezerwacjiArchiwalnejTekst_old = GRK_KolorRezerwacjiArchiwalnejTekst , 
            @GRK_KolorAwarii_old = GRK_KolorAwarii , 
            @GRK_KolorRezerwacjiOnlineTlo_old = GRK_KolorRezerwacjiOnlineTlo , 
            @GRK_KolorRezerwacjiOnlineTekst_old = GRK_KolorRezerwacjiOnlineTekst , 
            @GRK_KolorTlaGrafika_old = GRK_KolorTlaGrafika , 
            @GRK_KolorTlaRezerwacjiNiezaplaconej_old = GRK_KolorTlaRezerwacjiNiezaplaconej  
        FROM GRK_GrafikKolory
        WHERE GRK_ID = @GRK_ID

        if (
            @GRK_ID <> @GRK_ID_old or 
            @GRK_Nazwa <> @GRK_Nazwa_old or 
            @GRK_CzyDomyslny <> @GRK_CzyDomyslny_old or 
            @GRK_KolorRezerwacjiPojedynczejNiepotwierdzonejTlo <> @GRK_KolorRezerwacjiPojedynczejNiepotwierdzonejTlo_old or 
            @GRK_KolorRezerwacjiPojedynczejNiepotwierdzonejTekst <> @GRK_KolorRezerwacjiPojedynczejNiepotwierdzonejTekst_old or 
            @GRK_KolorRezerwacjiPojedynczejPotwierdzonejTlo <> @GRK_KolorRezerwacjiPojedynczejPotwierdzonejTlo_old or 
            @GRK_KolorRezerwacjiPojedynczejPotwierdzonejTekst <> @GRK_KolorRezerwacjiPojedynczejPotwierdzonejTekst_old or 
            @GRK_KolorRezerwacjiPojedynczejZablokowanejTlo <> @GRK_KolorRezerwacjiPojedynczejZablokowanejTlo_old or 
            @GRK_KolorRezerwacjiPojedynczejZablokowanejTekst <> @GRK_KolorRezerwacjiPojedynczejZablokowanejTekst_old or 
            @GRK_KolorRezerwacjiGrupowejNiepotwierdzonejTlo <> @GRK_KolorRezerwacjiGrupowejNiepotwierdzonejTlo_old or 
            @GRK_KolorRezerwacjiGrupowejNiepotwierdzonejTekst <> @GRK_KolorRezerwacjiGrupowejNiepotwierdzonejTekst_old or 
            @GRK_KolorRezerwacjiGrupowejPotwierdzonejTlo <> @GRK_KolorRezerwacjiGrupowejPotwierdzonejTlo_old or 
            @GRK_KolorRezerwacjiGrupowejPotwierdzonejTekst <> @GRK_KolorRezerwacjiGrupowejPotwierdzonejTekst_old or 
            @GRK_KolorRezerwacjiGrupowejZablokowanejTlo <> @GRK_KolorRezerwacjiGrupowejZablokowanejTlo_old or 
            @GRK_KolorRezerwacjiGrupowejZablokowanejTekst <> @GRK_KolorRezerwacjiGrupowejZablokowanejTekst_old or 
            @GRK_KolorMeldukuNierozliczonegoTlo <> @GRK_KolorMeldukuNierozliczonegoTlo_old or 
            @GRK_KolorMeldukuNierozliczonegoTekst <> @GRK_KolorMeldukuNierozliczonegoTekst_old or 
            @GRK_KolorMeldunkuRozliczonegoTlo <> @GRK_KolorMeldunkuRozliczonegoTlo_old or 
            @GRK_KolorMeldunkuRozliczonegoTekst <> @GRK_KolorMeldunkuRozliczonegoTekst_old or 
            @GRK_KolorSiatkiDostepnychZasobowTlo <> @GRK_KolorSiatkiDostepnychZasobowTlo_old or 
            @GRK_KolorSiatkiDostepnychZasobowTekst <> @GRK_KolorSiatkiDostepnychZasobowTekst_old or 
            @GRK_KolorDniWeekendowych <> @GRK_KolorDniWeekendowych_old or 
            @GRK_KolorPionowegoSeparatoraInterwalow <> @GRK_KolorPionowegoSeparatoraInterwalow_old or 
            @GRK_KolorKursora <> @GRK_KolorKursora_old or 
            @GRK_KolorEdytowanegoZasobuTlo <> @GRK_KolorEdytowanegoZasobuTlo_old or 
            @GRK_KolorEdytowanegoZasobuTekst <> @GRK_KolorEdytowanegoZasobuTekst_old or 
            @GRK_KolorZanaczeniaNaDiagramiePierwszy <> @GRK_KolorZanaczeniaNaDiagramiePierwszy_old or 
            @GRK_KolorZaznaczeniaNaDiagramieDrugi <> @GRK_KolorZaznaczeniaNaDiagramieDrugi_old or 
            @GRK_KolorRezerwacjiArchiwalnejTlo <> @GRK_KolorRezerwacjiArchiwalnejTlo_old or 
            @GRK_KolorRezerwacjiArchiwalnejTekst <> @GRK_KolorRezerwacjiArchiwalnejTekst_old or 
            @GRK_KolorAwarii <> @GRK_KolorAwarii_old or 
            @GRK_KolorRezerwacjiOnlineTlo <> @GRK_KolorRezerwacjiOnlineTlo_old or 
            @GRK_KolorRezerwacjiOnlineTekst <> @GRK_KolorRezerwacjiOnlineTekst_old or 
            @GRK_KolorTlaGrafika <> @GRK_KolorTlaGrafika_old or 
            @GRK_KolorTlaRezerwacjiNiezaplaconej <> @GRK_KolorTlaRezerwacjiNiezaplaconej_old 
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
    UPDATE GRK_GrafikKolory with (ROWLOCK) SET 
       GRK_ID = @GRK_ID, 
       GRK_Nazwa = @GRK_Nazwa, 
       GRK_CzyDomyslny = @GRK_CzyDomyslny, 
       GRK_KolorRezerwacjiPojedynczejNiepotwierdzonejTlo = @GRK_KolorRezerwacjiPojedynczejNiepotwierdzonejTlo, 
       GRK_KolorRezerwacjiPojedynczejNiepotwierdzonejTekst = @GRK_KolorRezerwacjiPojedynczejNiepotwierdzonejTekst, 
       GRK_KolorRezerwacjiPojedynczejPotwierdzonejTlo = @GRK_KolorRezerwacjiPojedynczejPotwierdzonejTlo, 
       GRK_KolorRezerwacjiPojedynczejPotwierdzonejTekst = @GRK_KolorRezerwacjiPojedynczejPotwierdzonejTekst, 
       GRK_KolorRezerwacjiPojedynczejZablokowanejTlo = @GRK_KolorRezerwacjiPojedynczejZablokowanejTlo, 
       GRK_KolorRezerwacjiPojedynczejZablokowanejTekst = @GRK_KolorRezerwacjiPojedynczejZablokowanejTekst, 
       GRK_KolorRezerwacjiGrupowejNiepotwierdzonejTlo = @GRK_KolorRezerwacjiGrupowejNiepotwierdzonejTlo, 
       GRK_KolorRezerwacjiGrupowejNiepotwierdzonejTekst = @GRK_KolorRezerwacjiGrupowejNiepotwierdzonejTekst, 
       GRK_KolorRezerwacjiGrupowejPotwierdzonejTlo = @GRK_KolorRezerwacjiGrupowejPotwierdzonejTlo, 
       GRK_KolorRezerwacjiGrupowejPotwierdzonejTekst = @GRK_KolorRezerwacjiGrupowejPotwierdzonejTekst, 
       GRK_KolorRezerwacjiGrupowejZablokowanejTlo = @GRK_KolorRezerwacjiGrupowejZablokowanejTlo, 
       GRK_KolorRezerwacjiGrupowejZablokowanejTekst = @GRK_KolorRezerwacjiGrupowejZablokowanejTekst, 
       GRK_KolorMeldukuNierozliczonegoTlo = @GRK_KolorMeldukuNierozliczonegoTlo, 
       GRK_KolorMeldukuNierozliczonegoTekst = @GRK_KolorMeldukuNierozliczonegoTekst, 
       GRK_KolorMeldunkuRozliczonegoTlo = @GRK_KolorMeldunkuRozliczonegoTlo, 
       GRK_KolorMeldunkuRozliczonegoTekst = @GRK_KolorMeldunkuRozliczonegoTekst, 
       GRK_KolorSiatkiDostepnychZasobowTlo = @GRK_KolorSiatkiDostepnychZasobowTlo, 
       GRK_KolorSiatkiDostepnychZasobowTekst = @GRK_KolorSiatkiDostepnychZasobowTekst, 
       GRK_KolorDniWeekendowych = @GRK_KolorDniWeekendowych, 
       GRK_KolorPionowegoSeparatoraInterwalow = @GRK_KolorPionowegoSeparatoraInterwalow, 
       GRK_KolorKursora = @GRK_KolorKursora, 
       GRK_KolorEdytowanegoZasobuTlo = @GRK_KolorEdytowanegoZasobuTlo, 
       GRK_KolorEdytowanegoZasobuTekst = @GRK_KolorEdytowanegoZasobuTekst, 
       GRK_KolorZanaczeniaNaDiagramiePierwszy = @GRK_KolorZanaczeniaNaDiagramiePierwszy, 
       GRK_KolorZaznaczeniaNaDiagramieDrugi = @GRK_KolorZaznaczeniaNaDiagramieDrugi, 
       GRK_KolorRezerwacjiArchiwalnejTlo = @GRK_KolorRezerwacjiArchiwalnejTlo, 
       GRK_KolorRezerwacjiArchiwalnejTekst = @GRK_KolorRezerwacjiArchiwalnejTekst, 
       GRK_KolorAwarii = @GRK_KolorAwarii, 
       GRK_KolorRezerwacjiOnlineTlo = @GRK_KolorRezerwacjiOnlineTlo, 
       GRK_KolorRezerwacjiOnlineTekst = @GRK_KolorRezerwacjiOnlineTekst, 
       GRK_KolorTlaGrafika = @GRK_KolorTlaGrafika, 
       GRK_KolorTlaRezerwacjiNiezaplaconej = @GRK_KolorTlaRezerwacjiNiezaplaconej 
    WHERE GRK_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT GRK_ID FROM DELETED) ELSE @GRK_ID END

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @GRK_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @GRK_ID,
            @LOG_Tabela = 'GRK_GrafikKolory',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'GRK_GrafikKolory'

END
";
            // When the returned script runs, its cursor walks INSERTED one row at a time. For
            // checked connections it reads the stored row and sets a changed flag if any column
            // differs. It then rejects the edit only if the station is not central, the table is
            // one-way, deletable and sent, and the station was last active before now plus eleven
            // months. The UPDATE uses the key from DELETED when exactly one row is affected, so a
            // single-row key change from 3 to 9 matches row 3; otherwise it matches the new key. A
            // log entry follows each row, then one spTZM_ZapiszZmiane call covers the whole
            // statement.
            return obj;
        }
    }
}
