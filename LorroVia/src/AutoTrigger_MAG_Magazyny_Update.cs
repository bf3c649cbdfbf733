/*
 * Produces a DBStoredObject whose SQL creates an INSTEAD OF UPDATE trigger on MAG_Magazyny, so row
 * updates reach the table only through the trigger's own UPDATE. Sessions whose APP_NAME() is not
 * one of three service names first pass column checks, then read their station by HOST_NAME() and
 * the table's TAM metadata. A cursor over INSERTED compares each row with its stored version and
 * writes it; for those sessions it may refuse edits outside head office and writes a log entry. If
 * no station row matches, @runCzyCentrala stays 1 and that refusal never fires. spTZM_ZapiszZmiane
 * runs once after the loop.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Supplies the INSTEAD OF UPDATE trigger on MAG_Magazyny. The trigger rewrites every updated
    /// row itself, field by field, and logs each row as changed.
    /// </summary>
    public class AutoTrigger_MAG_Magazyny_Update
    {
        /// <summary>
        /// Builds a new descriptor on each call, with the trigger text as a verbatim string.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // Only _Name, _Typ and _Text are assigned below; any other member of the descriptor
            // keeps whatever the DBStoredObject constructor gives it.
            DBStoredObject obj = new DBStoredObject();
            // Must stay equal to the name in the CREATE TRIGGER text, or the descriptor and the
            // created trigger diverge.
            obj._Name = "AutoTrigger_MAG_Magazyny_Update";
            // None of these three assignments reads another, so their order does not matter, and
            // nothing here checks that _Typ agrees with the kind of object _Text creates.
            obj._Typ = DBStoredObjectTypes.TR;
            // In checked sessions, null checks run on every update, while range, empty-text,
            // uniqueness and foreign-key checks run only when UPDATE() reports that column, and
            // any MAG_ID in the SET list is refused. Each failure raises severity 16, rolls back
            // and returns, undoing rows already written. MAG_Opis, MAG_DORIDPrzyjmowany and
            // MAG_CENIDTransferow get explicit null tests, since <> with a NULL side is never
            // true. The change flag starts at 0 and is never reset, so after one changed row later
            // rows count as changed too. With one DELETED row the UPDATE finds it by its old ID: a
            // service session setting MAG_ID from 5 to 7 targets row 5.
            obj._Text = @"
CREATE TRIGGER AutoTrigger_MAG_Magazyny_Update
ON MAG_Magazyny
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'MAG_Magazyny'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'MAG_Magazyny'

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
    IF UPDATE (MAG_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.MAG_ID FROM INSERTED i WHERE i.MAG_Nr IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Numer do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (MAG_Nr)
    BEGIN
        IF EXISTS (SELECT i.MAG_ID FROM INSERTED i WHERE i.MAG_Nr<1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić niedodatniego numeru do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.MAG_ID FROM INSERTED i, MAG_Magazyny x WHERE i.MAG_Nr = x.MAG_Nr and i.MAG_ID <> x.MAG_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim numerze.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.MAG_ID FROM INSERTED i WHERE i.MAG_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Symbol do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (MAG_Skrot)
    BEGIN
        IF EXISTS (SELECT i.MAG_ID from inserted i where len(i.MAG_Skrot) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustego skrótu do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.MAG_ID FROM INSERTED i, MAG_Magazyny x WHERE i.MAG_Skrot = x.MAG_Skrot and i.MAG_ID <> x.MAG_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim skrócie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.MAG_ID FROM INSERTED i WHERE i.MAG_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (MAG_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.MAG_ID FROM INSERTED i WHERE LEN(i.MAG_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

    END

    IF EXISTS (SELECT i.MAG_ID FROM INSERTED i WHERE i.MAG_LOKID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Lokal w jakim magazyn się znajduje do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.MAG_ID FROM INSERTED i WHERE i.MAG_SSPID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Przypisane stanowisko sprzedaży do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.MAG_ID FROM INSERTED i WHERE i.MAG_CzyZablokowany IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Zablokowany do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.MAG_ID FROM INSERTED i WHERE i.MAG_CzyDomyslny IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy domyślny magazyn ?  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.MAG_ID FROM INSERTED i WHERE i.MAG_CzyCenaBrutto IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy cena transferu brutto ? do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.MAG_ID FROM INSERTED i WHERE i.MAG_CzyDomyslnyMagazynDystrybucji IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy magazyn dystrybucji ? do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.MAG_ID FROM INSERTED i WHERE i.MAG_NumerGrupyMagazynow IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Numer grupy magazynów do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (MAG_LOKID)
    BEGIN
        IF EXISTS(SELECT i.MAG_LOKID FROM INSERTED i 
            WHERE MAG_LOKID IS NOT NULL AND MAG_LOKID NOT IN (SELECT LOK_ID FROM LOK_Lokale))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem LOK_Lokale.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (MAG_SSPID)
    BEGIN
        IF EXISTS(SELECT i.MAG_SSPID FROM INSERTED i 
            WHERE MAG_SSPID IS NOT NULL AND MAG_SSPID NOT IN (SELECT SSP_ID FROM SSP_StanowiskaSprzedazy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SSP_StanowiskaSprzedazy.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (MAG_DORIDPrzyjmowany)
    BEGIN
        IF EXISTS(SELECT i.MAG_DORIDPrzyjmowany FROM INSERTED i 
            WHERE MAG_DORIDPrzyjmowany IS NOT NULL AND MAG_DORIDPrzyjmowany NOT IN (SELECT DOR_ID FROM DOR_DokumentyRodzaje))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem DOR_DokumentyRodzaje.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (MAG_CENIDTransferow)
    BEGIN
        IF EXISTS(SELECT i.MAG_CENIDTransferow FROM INSERTED i 
            WHERE MAG_CENIDTransferow IS NOT NULL AND MAG_CENIDTransferow NOT IN (SELECT CEN_ID FROM CEN_Cenniki))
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
    WHERE TAM_TabelaNazwa = 'MAG_Magazyny' 

END 

DECLARE 
    @MAG_ID int, 
    @MAG_Nr int, 
    @MAG_Skrot nchar(10), 
    @MAG_Nazwa nvarchar(50), 
    @MAG_LOKID int, 
    @MAG_SSPID int, 
    @MAG_Opis nvarchar(1000), 
    @MAG_CzyZablokowany bit, 
    @MAG_CzyDomyslny bit, 
    @MAG_DORIDPrzyjmowany tinyint, 
    @MAG_CENIDTransferow int, 
    @MAG_CzyCenaBrutto bit, 
    @MAG_CzyDomyslnyMagazynDystrybucji bit, 
    @MAG_NumerGrupyMagazynow int 

DECLARE 
    @MAG_ID_old int, 
    @MAG_Nr_old int, 
    @MAG_Skrot_old nchar(10), 
    @MAG_Nazwa_old nvarchar(50), 
    @MAG_LOKID_old int, 
    @MAG_SSPID_old int, 
    @MAG_Opis_old nvarchar(1000), 
    @MAG_CzyZablokowany_old bit, 
    @MAG_CzyDomyslny_old bit, 
    @MAG_DORIDPrzyjmowany_old tinyint, 
    @MAG_CENIDTransferow_old int, 
    @MAG_CzyCenaBrutto_old bit, 
    @MAG_CzyDomyslnyMagazynDystrybucji_old bit, 
    @MAG_NumerGrupyMagazynow_old int 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    MAG_ID, 
    MAG_Nr, 
    MAG_Skrot, 
    MAG_Nazwa, 
    MAG_LOKID, 
    MAG_SSPID, 
    MAG_Opis, 
    MAG_CzyZablokowany, 
    MAG_CzyDomyslny, 
    MAG_DORIDPrzyjmowany, 
    MAG_CENIDTransferow, 
    MAG_CzyCenaBrutto, 
    MAG_CzyDomyslnyMagazynDystrybucji, 
    MAG_NumerGrupyMagazynow FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @MAG_ID, 
       @MAG_Nr, 
       @MAG_Skrot, 
       @MAG_Nazwa, 
       @MAG_LOKID, 
       @MAG_SSPID, 
       @MAG_Opis, 
       @MAG_CzyZablokowany, 
       @MAG_CzyDomyslny, 
       @MAG_DORIDPrzyjmowany, 
       @MAG_CENIDTransferow, 
       @MAG_CzyCenaBrutto, 
       @MAG_CzyDomyslnyMagazynDystrybucji, 
       @MAG_NumerGrupyMagazynow 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @MAG_ID_old = MAG_ID , 
            @MAG_Nr_old = MAG_Nr , 
            @MAG_Skrot_old = MAG_Skrot , 
            @MAG_Nazwa_old = MAG_Nazwa , 
            @MAG_LOKID_old = MAG_LOKID , 
            @MAG_SSPID_old = MAG_SSPID , 
            @MAG_Opis_old = MAG_Opis , 
            @MAG_CzyZablokowany_old = MAG_CzyZablokowany , 
            @MAG_CzyDomyslny_old = MAG_CzyDomyslny , 
            @MAG_DORIDPrzyjmowany_old = MAG_DORIDPrzyjmowany , 
            @MAG_CENIDTransferow_old = MAG_CENIDTransferow , 
            @MAG_CzyCenaBrutto_old = MAG_CzyCenaBrutto , 
            @MAG_CzyDomyslnyMagazynDystrybucji_old = MAG_CzyDomyslnyMagazynDystrybucji , 
            @MAG_NumerGrupyMagazynow_old = MAG_NumerGrupyMagazynow  
        FROM MAG_Magazyny
        WHERE MAG_ID = @MAG_ID

        if (
            @MAG_ID <> @MAG_ID_old or 
            @MAG_Nr <> @MAG_Nr_old or 
            @MAG_Skrot <> @MAG_Skrot_old or 
            @MAG_Nazwa <> @MAG_Nazwa_old or 
            @MAG_LOKID <> @MAG_LOKID_old or 
            @MAG_SSPID <> @MAG_SSPID_old or 
            (@MAG_Opis <> @MAG_Opis_old or (@MAG_Opis is null and @MAG_Opis_old is not null) or (@MAG_Opis is not null and @MAG_Opis_old is null)) or 
            @MAG_CzyZablokowany <> @MAG_CzyZablokowany_old or 
            @MAG_CzyDomyslny <> @MAG_CzyDomyslny_old or 
            (@MAG_DORIDPrzyjmowany <> @MAG_DORIDPrzyjmowany_old or (@MAG_DORIDPrzyjmowany is null and @MAG_DORIDPrzyjmowany_old is not null) or (@MAG_DORIDPrzyjmowany is not null and @MAG_DORIDPrzyjmowany_old is null)) or 
            (@MAG_CENIDTransferow <> @MAG_CENIDTransferow_old or (@MAG_CENIDTransferow is null and @MAG_CENIDTransferow_old is not null) or (@MAG_CENIDTransferow is not null and @MAG_CENIDTransferow_old is null)) or 
            @MAG_CzyCenaBrutto <> @MAG_CzyCenaBrutto_old or 
            @MAG_CzyDomyslnyMagazynDystrybucji <> @MAG_CzyDomyslnyMagazynDystrybucji_old or 
            @MAG_NumerGrupyMagazynow <> @MAG_NumerGrupyMagazynow_old 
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
    UPDATE MAG_Magazyny with (ROWLOCK) SET 
       MAG_ID = @MAG_ID, 
       MAG_Nr = @MAG_Nr, 
       MAG_Skrot = @MAG_Skrot, 
       MAG_Nazwa = @MAG_Nazwa, 
       MAG_LOKID = @MAG_LOKID, 
       MAG_SSPID = @MAG_SSPID, 
       MAG_Opis = @MAG_Opis, 
       MAG_CzyZablokowany = @MAG_CzyZablokowany, 
       MAG_CzyDomyslny = @MAG_CzyDomyslny, 
       MAG_DORIDPrzyjmowany = @MAG_DORIDPrzyjmowany, 
       MAG_CENIDTransferow = @MAG_CENIDTransferow, 
       MAG_CzyCenaBrutto = @MAG_CzyCenaBrutto, 
       MAG_CzyDomyslnyMagazynDystrybucji = @MAG_CzyDomyslnyMagazynDystrybucji, 
       MAG_NumerGrupyMagazynow = @MAG_NumerGrupyMagazynow 
    WHERE MAG_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT MAG_ID FROM DELETED) ELSE @MAG_ID END

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @MAG_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @MAG_ID,
            @LOG_Tabela = 'MAG_Magazyny',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'MAG_Magazyny'

END
";
            // Returns the descriptor without touching the database. Deploying the SQL text is left
            // to the caller.
            return obj;
        }
    }
}
