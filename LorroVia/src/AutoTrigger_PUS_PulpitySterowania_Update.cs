/*
 * Builds and returns, without running it, a DBStoredObject whose text is the T-SQL for an INSTEAD
 * OF UPDATE trigger on PUS_PulpitySterowania. Inside the trigger, control runs in a fixed order.
 * First come set-based checks on INSERTED, then a lookup of the current workstation by HOST_NAME
 * and of the table's TAM_TabeleMetadane flags. After that a cursor takes one row at a time,
 * compares it with the stored row, writes it and logs it. Sessions whose APP_NAME is S4HSerwis,
 * S4HSerwisApp or SQLRemoting skip the checks, the lookups and the logging, but still get the
 * per-row write. A statement that is not rolled back ends by calling spTZM_ZapiszZmiane with the
 * table name.
 */
using TortaDor;

namespace LorroVia
{
	/// <summary>
	/// Supplies the definition of the INSTEAD OF UPDATE trigger on PUS_PulpitySterowania. It
	/// validates each edit, blocks changes made away from headquarters when the sync metadata
	/// requires it, applies the update itself and writes an audit entry.
	/// </summary>
	public class AutoTrigger_PUS_PulpitySterowania_Update
{
/// <summary>
/// Builds a fresh DBStoredObject on every call. The trigger's name is set in _Name and again inside
/// the SQL text, so a rename must change both.
/// </summary>
public static DBStoredObject CreateStoredObject()
{
    // The WHERE of the cursor's UPDATE takes the target row's ID from DELETED when the statement
    // touched exactly one row, and from the new @PUS_ID otherwise. For example, a single-row edit
    // of the row with PUS_ID 7 matches WHERE PUS_ID = 7 whatever PUS_ID now holds, while with
    // three rows in DELETED each row is matched by its own new ID. Naming PUS_ID in the SET list
    // is refused before the loop for sessions outside the three service names. Every column is
    // written back from INSERTED, including columns the caller's SET list did not name.
    DBStoredObject so = new DBStoredObject();
    // The branch-only refusal in the loop fires only when all of these hold: the workstation's
    // VSSP_CzyCentrala is 0; the TAM flags give two-way sending 0, non-deletable 0 and send-data
    // 1; some compared column differs; and the activity date is earlier than now plus 11 months.
    // Headquarters and two-way sending default to 1, so a host with no STA_Stanowiska row is never
    // refused, and its @runDataAktywnosci stays NULL. The changed flag is set but never reset, so
    // after one changed row every later row of the same statement counts as changed. Nullable
    // columns get extra IS NULL tests because a plain <> involving NULL is never true.
    so._Name = "AutoTrigger_PUS_PulpitySterowania_Update";
    // Each check runs over all of INSERTED at once, and the first failure raises severity 16,
    // rolls back and returns, so one bad row rejects the whole multi-row statement. UPDATE(column)
    // only tells whether the column was named in the SET list. The NULL checks on PUS_Nazwa,
    // PUS_Nr and PUS_CzyPytanieOIloscGosci therefore run on every edit, while the emptiness,
    // uniqueness, positive-number and reference checks run only for named columns. LEN ignores
    // trailing spaces, so a name of three spaces gives 0 and is refused. Uniqueness compares
    // INSERTED with the rows already stored, skipping each row's own PUS_ID.
    so._Typ = DBStoredObjectTypes.TR;
    // Because the trigger is INSTEAD OF UPDATE, the incoming UPDATE never reaches the table on its
    // own. The per-row UPDATE inside the cursor loop is what stores the data, so dropping it would
    // silently discard every edit.
    so._Text = @"
CREATE TRIGGER AutoTrigger_PUS_PulpitySterowania_Update
ON PUS_PulpitySterowania
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'PUS_PulpitySterowania'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'PUS_PulpitySterowania'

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
    IF UPDATE (PUS_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PUS_ID FROM INSERTED i WHERE i.PUS_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (PUS_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.PUS_ID FROM INSERTED i WHERE LEN(i.PUS_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.PUS_ID FROM INSERTED i, PUS_PulpitySterowania x WHERE i.PUS_Nazwa = x.PUS_Nazwa and i.PUS_ID <> x.PUS_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takiej nazwie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.PUS_ID FROM INSERTED i WHERE i.PUS_Nr IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (PUS_Nr)
    BEGIN
        IF EXISTS (SELECT i.PUS_ID FROM INSERTED i WHERE i.PUS_Nr<1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić niedodatniego numeru do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.PUS_ID FROM INSERTED i, PUS_PulpitySterowania x WHERE i.PUS_Nr = x.PUS_Nr and i.PUS_ID <> x.PUS_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim numerze.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.PUS_ID FROM INSERTED i WHERE i.PUS_CzyPytanieOIloscGosci IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (PUS_PULIDPoZalogowaniu)
    BEGIN
        IF EXISTS(SELECT i.PUS_PULIDPoZalogowaniu FROM INSERTED i 
            WHERE PUS_PULIDPoZalogowaniu IS NOT NULL AND PUS_PULIDPoZalogowaniu NOT IN (SELECT PUL_ID FROM PUL_Pulpity))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem PUL_Pulpity.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (PUS_PULIDDomyslnyEkranSprzedazy)
    BEGIN
        IF EXISTS(SELECT i.PUS_PULIDDomyslnyEkranSprzedazy FROM INSERTED i 
            WHERE PUS_PULIDDomyslnyEkranSprzedazy IS NOT NULL AND PUS_PULIDDomyslnyEkranSprzedazy NOT IN (SELECT PUL_ID FROM PUL_Pulpity))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem PUL_Pulpity.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (PUS_PULIDPoOdlozeniuRachunku)
    BEGIN
        IF EXISTS(SELECT i.PUS_PULIDPoOdlozeniuRachunku FROM INSERTED i 
            WHERE PUS_PULIDPoOdlozeniuRachunku IS NOT NULL AND PUS_PULIDPoOdlozeniuRachunku NOT IN (SELECT PUL_ID FROM PUL_Pulpity))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem PUL_Pulpity.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (PUS_PULIDEkranListyRachunkow)
    BEGIN
        IF EXISTS(SELECT i.PUS_PULIDEkranListyRachunkow FROM INSERTED i 
            WHERE PUS_PULIDEkranListyRachunkow IS NOT NULL AND PUS_PULIDEkranListyRachunkow NOT IN (SELECT PUL_ID FROM PUL_Pulpity))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem PUL_Pulpity.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (PUS_PULIDEkranPoZamknieciuRachunku)
    BEGIN
        IF EXISTS(SELECT i.PUS_PULIDEkranPoZamknieciuRachunku FROM INSERTED i 
            WHERE PUS_PULIDEkranPoZamknieciuRachunku IS NOT NULL AND PUS_PULIDEkranPoZamknieciuRachunku NOT IN (SELECT PUL_ID FROM PUL_Pulpity))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem PUL_Pulpity.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (PUS_PULIDPulpitBezLogowania)
    BEGIN
        IF EXISTS(SELECT i.PUS_PULIDPulpitBezLogowania FROM INSERTED i 
            WHERE PUS_PULIDPulpitBezLogowania IS NOT NULL AND PUS_PULIDPulpitBezLogowania NOT IN (SELECT PUL_ID FROM PUL_Pulpity))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem PUL_Pulpity.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (PUS_TORIDDomyslny)
    BEGIN
        IF EXISTS(SELECT i.PUS_TORIDDomyslny FROM INSERTED i 
            WHERE PUS_TORIDDomyslny IS NOT NULL AND PUS_TORIDDomyslny NOT IN (SELECT TOR_ID FROM TOR_TypyOtwarciaRachunku))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem TOR_TypyOtwarciaRachunku.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (PUS_UKSIDDomyslny)
    BEGIN
        IF EXISTS(SELECT i.PUS_UKSIDDomyslny FROM INSERTED i 
            WHERE PUS_UKSIDDomyslny IS NOT NULL AND PUS_UKSIDDomyslny NOT IN (SELECT UKS_ID FROM UKS_UkladySali))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem UKS_UkladySali.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (PUS_FRBIDDomyslny)
    BEGIN
        IF EXISTS(SELECT i.PUS_FRBIDDomyslny FROM INSERTED i 
            WHERE PUS_FRBIDDomyslny IS NOT NULL AND PUS_FRBIDDomyslny NOT IN (SELECT FRB_ID FROM FRB_FormyRabatowania))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FRB_FormyRabatowania.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (PUS_NAPIDDomyslny)
    BEGIN
        IF EXISTS(SELECT i.PUS_NAPIDDomyslny FROM INSERTED i 
            WHERE PUS_NAPIDDomyslny IS NOT NULL AND PUS_NAPIDDomyslny NOT IN (SELECT NAP_ID FROM NAP_RodzajeNapiwkow))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem NAP_RodzajeNapiwkow.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (PUS_PULIDPoWydrukowaniuRachunkuWstepnego)
    BEGIN
        IF EXISTS(SELECT i.PUS_PULIDPoWydrukowaniuRachunkuWstepnego FROM INSERTED i 
            WHERE PUS_PULIDPoWydrukowaniuRachunkuWstepnego IS NOT NULL AND PUS_PULIDPoWydrukowaniuRachunkuWstepnego NOT IN (SELECT PUL_ID FROM PUL_Pulpity))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem PUL_Pulpity.'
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
    WHERE TAM_TabelaNazwa = 'PUS_PulpitySterowania' 

END 

DECLARE 
    @PUS_ID int, 
    @PUS_Nazwa nvarchar(50), 
    @PUS_Nr int, 
    @PUS_PULIDPoZalogowaniu int, 
    @PUS_PULIDDomyslnyEkranSprzedazy int, 
    @PUS_PULIDPoOdlozeniuRachunku int, 
    @PUS_PULIDEkranListyRachunkow int, 
    @PUS_PULIDEkranPoZamknieciuRachunku int, 
    @PUS_CzyPytanieOIloscGosci tinyint, 
    @PUS_PULIDPulpitBezLogowania int, 
    @PUS_TORIDDomyslny tinyint, 
    @PUS_UKSIDDomyslny int, 
    @PUS_FRBIDDomyslny int, 
    @PUS_NAPIDDomyslny tinyint, 
    @PUS_PULIDPoWydrukowaniuRachunkuWstepnego int, 
    @PUS_SposobWylogowaniaAutomatycznego tinyint 

DECLARE 
    @PUS_ID_old int, 
    @PUS_Nazwa_old nvarchar(50), 
    @PUS_Nr_old int, 
    @PUS_PULIDPoZalogowaniu_old int, 
    @PUS_PULIDDomyslnyEkranSprzedazy_old int, 
    @PUS_PULIDPoOdlozeniuRachunku_old int, 
    @PUS_PULIDEkranListyRachunkow_old int, 
    @PUS_PULIDEkranPoZamknieciuRachunku_old int, 
    @PUS_CzyPytanieOIloscGosci_old tinyint, 
    @PUS_PULIDPulpitBezLogowania_old int, 
    @PUS_TORIDDomyslny_old tinyint, 
    @PUS_UKSIDDomyslny_old int, 
    @PUS_FRBIDDomyslny_old int, 
    @PUS_NAPIDDomyslny_old tinyint, 
    @PUS_PULIDPoWydrukowaniuRachunkuWstepnego_old int, 
    @PUS_SposobWylogowaniaAutomatycznego_old tinyint 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    PUS_ID, 
    PUS_Nazwa, 
    PUS_Nr, 
    PUS_PULIDPoZalogowaniu, 
    PUS_PULIDDomyslnyEkranSprzedazy, 
    PUS_PULIDPoOdlozeniuRachunku, 
    PUS_PULIDEkranListyRachunkow, 
    PUS_PULIDEkranPoZamknieciuRachunku, 
    PUS_CzyPytanieOIloscGosci, 
    PUS_PULIDPulpitBezLogowania, 
    PUS_TORIDDomyslny, 
    PUS_UKSIDDomyslny, 
    PUS_FRBIDDomyslny, 
    PUS_NAPIDDomyslny, 
    PUS_PULIDPoWydrukowaniuRachunkuWstepnego, 
    PUS_SposobWylogowaniaAutomatycznego FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @PUS_ID, 
       @PUS_Nazwa, 
       @PUS_Nr, 
       @PUS_PULIDPoZalogowaniu, 
       @PUS_PULIDDomyslnyEkranSprzedazy, 
       @PUS_PULIDPoOdlozeniuRachunku, 
       @PUS_PULIDEkranListyRachunkow, 
       @PUS_PULIDEkranPoZamknieciuRachunku, 
       @PUS_CzyPytanieOIloscGosci, 
       @PUS_PULIDPulpitBezLogowania, 
       @PUS_TORIDDomyslny, 
       @PUS_UKSIDDomyslny, 
       @PUS_FRBIDDomyslny, 
       @PUS_NAPIDDomyslny, 
       @PUS_PULIDPoWydrukowaniuRachunkuWstepnego, 
       @PUS_SposobWylogowaniaAutomatycznego 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @PUS_ID_old = PUS_ID , 
            @PUS_Nazwa_old = PUS_Nazwa , 
            @PUS_Nr_old = PUS_Nr , 
            @PUS_PULIDPoZalogowaniu_old = PUS_PULIDPoZalogowaniu , 
            @PUS_PULIDDomyslnyEkranSprzedazy_old = PUS_PULIDDomyslnyEkranSprzedazy , 
            @PUS_PULIDPoOdlozeniuRachunku_old = PUS_PULIDPoOdlozeniuRachunku , 
            @PUS_PULIDEkranListyRachunkow_old = PUS_PULIDEkranListyRachunkow , 
            @PUS_PULIDEkranPoZamknieciuRachunku_old = PUS_PULIDEkranPoZamknieciuRachunku , 
            @PUS_CzyPytanieOIloscGosci_old = PUS_CzyPytanieOIloscGosci , 
            @PUS_PULIDPulpitBezLogowania_old = PUS_PULIDPulpitBezLogowania , 
            @PUS_TORIDDomyslny_old = PUS_TORIDDomyslny , 
            @PUS_UKSIDDomyslny_old = PUS_UKSIDDomyslny , 
            @PUS_FRBIDDomyslny_old = PUS_FRBIDDomyslny , 
            @PUS_NAPIDDomyslny_old = PUS_NAPIDDomyslny , 
            @PUS_PULIDPoWydrukowaniuRachunkuWstepnego_old = PUS_PULIDPoWydrukowaniuRachunkuWstepnego , 
            @PUS_SposobWylogowaniaAutomatycznego_old = PUS_SposobWylogowaniaAutomatycznego  
        FROM PUS_PulpitySterowania
        WHERE PUS_ID = @PUS_ID

        if (
            @PUS_ID <> @PUS_ID_old or 
            @PUS_Nazwa <> @PUS_Nazwa_old or 
            @PUS_Nr <> @PUS_Nr_old or 
            (@PUS_PULIDPoZalogowaniu <> @PUS_PULIDPoZalogowaniu_old or (@PUS_PULIDPoZalogowaniu is null and @PUS_PULIDPoZalogowaniu_old is not null) or (@PUS_PULIDPoZalogowaniu is not null and @PUS_PULIDPoZalogowaniu_old is null)) or 
            (@PUS_PULIDDomyslnyEkranSprzedazy <> @PUS_PULIDDomyslnyEkranSprzedazy_old or (@PUS_PULIDDomyslnyEkranSprzedazy is null and @PUS_PULIDDomyslnyEkranSprzedazy_old is not null) or (@PUS_PULIDDomyslnyEkranSprzedazy is not null and @PUS_PULIDDomyslnyEkranSprzedazy_old is null)) or 
            (@PUS_PULIDPoOdlozeniuRachunku <> @PUS_PULIDPoOdlozeniuRachunku_old or (@PUS_PULIDPoOdlozeniuRachunku is null and @PUS_PULIDPoOdlozeniuRachunku_old is not null) or (@PUS_PULIDPoOdlozeniuRachunku is not null and @PUS_PULIDPoOdlozeniuRachunku_old is null)) or 
            (@PUS_PULIDEkranListyRachunkow <> @PUS_PULIDEkranListyRachunkow_old or (@PUS_PULIDEkranListyRachunkow is null and @PUS_PULIDEkranListyRachunkow_old is not null) or (@PUS_PULIDEkranListyRachunkow is not null and @PUS_PULIDEkranListyRachunkow_old is null)) or 
            (@PUS_PULIDEkranPoZamknieciuRachunku <> @PUS_PULIDEkranPoZamknieciuRachunku_old or (@PUS_PULIDEkranPoZamknieciuRachunku is null and @PUS_PULIDEkranPoZamknieciuRachunku_old is not null) or (@PUS_PULIDEkranPoZamknieciuRachunku is not null and @PUS_PULIDEkranPoZamknieciuRachunku_old is null)) or 
            @PUS_CzyPytanieOIloscGosci <> @PUS_CzyPytanieOIloscGosci_old or 
            (@PUS_PULIDPulpitBezLogowania <> @PUS_PULIDPulpitBezLogowania_old or (@PUS_PULIDPulpitBezLogowania is null and @PUS_PULIDPulpitBezLogowania_old is not null) or (@PUS_PULIDPulpitBezLogowania is not null and @PUS_PULIDPulpitBezLogowania_old is null)) or 
            (@PUS_TORIDDomyslny <> @PUS_TORIDDomyslny_old or (@PUS_TORIDDomyslny is null and @PUS_TORIDDomyslny_old is not null) or (@PUS_TORIDDomyslny is not null and @PUS_TORIDDomyslny_old is null)) or 
            (@PUS_UKSIDDomyslny <> @PUS_UKSIDDomyslny_old or (@PUS_UKSIDDomyslny is null and @PUS_UKSIDDomyslny_old is not null) or (@PUS_UKSIDDomyslny is not null and @PUS_UKSIDDomyslny_old is null)) or 
            (@PUS_FRBIDDomyslny <> @PUS_FRBIDDomyslny_old or (@PUS_FRBIDDomyslny is null and @PUS_FRBIDDomyslny_old is not null) or (@PUS_FRBIDDomyslny is not null and @PUS_FRBIDDomyslny_old is null)) or 
            (@PUS_NAPIDDomyslny <> @PUS_NAPIDDomyslny_old or (@PUS_NAPIDDomyslny is null and @PUS_NAPIDDomyslny_old is not null) or (@PUS_NAPIDDomyslny is not null and @PUS_NAPIDDomyslny_old is null)) or 
            (@PUS_PULIDPoWydrukowaniuRachunkuWstepnego <> @PUS_PULIDPoWydrukowaniuRachunkuWstepnego_old or (@PUS_PULIDPoWydrukowaniuRachunkuWstepnego is null and @PUS_PULIDPoWydrukowaniuRachunkuWstepnego_old is not null) or (@PUS_PULIDPoWydrukowaniuRachunkuWstepnego is not null and @PUS_PULIDPoWydrukowaniuRachunkuWstepnego_old is null)) or 
            (@PUS_SposobWylogowaniaAutomatycznego <> @PUS_SposobWylogowaniaAutomatycznego_old or (@PUS_SposobWylogowaniaAutomatycznego is null and @PUS_SposobWylogowaniaAutomatycznego_old is not null) or (@PUS_SposobWylogowaniaAutomatycznego is not null and @PUS_SposobWylogowaniaAutomatycznego_old is null)) 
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
    UPDATE PUS_PulpitySterowania with (ROWLOCK) SET 
       PUS_ID = @PUS_ID, 
       PUS_Nazwa = @PUS_Nazwa, 
       PUS_Nr = @PUS_Nr, 
       PUS_PULIDPoZalogowaniu = @PUS_PULIDPoZalogowaniu, 
       PUS_PULIDDomyslnyEkranSprzedazy = @PUS_PULIDDomyslnyEkranSprzedazy, 
       PUS_PULIDPoOdlozeniuRachunku = @PUS_PULIDPoOdlozeniuRachunku, 
       PUS_PULIDEkranListyRachunkow = @PUS_PULIDEkranListyRachunkow, 
       PUS_PULIDEkranPoZamknieciuRachunku = @PUS_PULIDEkranPoZamknieciuRachunku, 
       PUS_CzyPytanieOIloscGosci = @PUS_CzyPytanieOIloscGosci, 
       PUS_PULIDPulpitBezLogowania = @PUS_PULIDPulpitBezLogowania, 
       PUS_TORIDDomyslny = @PUS_TORIDDomyslny, 
       PUS_UKSIDDomyslny = @PUS_UKSIDDomyslny, 
       PUS_FRBIDDomyslny = @PUS_FRBIDDomyslny, 
       PUS_NAPIDDomyslny = @PUS_NAPIDDomyslny, 
       PUS_PULIDPoWydrukowaniuRachunkuWstepnego = @PUS_PULIDPoWydrukowaniuRachunkuWstepnego, 
       PUS_SposobWylogowaniaAutomatycznego = @PUS_SposobWylogowaniaAutomatycznego 
    WHERE PUS_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT PUS_ID FROM DELETED) ELSE @PUS_ID END

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @PUS_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @PUS_ID,
            @LOG_Tabela = 'PUS_PulpitySterowania',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'PUS_PulpitySterowania'

END
";
    // The caller receives the object unexecuted; this method does not touch the database.
    return so;
}
}
}
