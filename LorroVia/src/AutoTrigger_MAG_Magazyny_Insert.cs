/*
 * Builds the definition of an INSTEAD OF INSERT trigger on MAG_Magazyny and returns it as a
 * DBStoredObject. When the trigger fires for a caller whose APP_NAME() is not one of the three
 * application names it lists, it first validates the inserted rows and reads the workstation and
 * table metadata. For every caller it then inserts each row itself through a cursor, assigning an
 * ID where none was supplied. Non-listed callers also get a log entry per row, and
 * spTZM_ZapiszZmiane is called once at the end. A failed check raises an error at severity 16 and
 * rolls back the whole transaction.
 */
using System.Linq;
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// The validation checks run in a fixed order and stop at the first failure: a duplicate
    /// MAG_ID, then MAG_Nr (null, below 1, or already used), then MAG_Skrot (null, empty, or
    /// already used), then MAG_Nazwa (null or empty), then the required MAG_LOKID and MAG_SSPID,
    /// and last the references to LOK_Lokale, SSP_StanowiskaSprzedazy, DOR_DokumentyRodzaje and
    /// CEN_Cenniki, where a null reference passes. Uniqueness is tested only against rows already
    /// in the table, so two inserted rows that share a number or symbol are not compared with each
    /// other. LEN ignores trailing spaces, so a symbol made only of spaces counts as empty.
    /// </summary>
    public class AutoTrigger_MAG_Magazyny_Insert
    {
        /// <summary>
        /// Returns the trigger definition for MAG_Magazyny, carrying the name, type and SQL text.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // After validation the trigger finds the caller's workstation by HOST_NAME(), taking
            // the match with the latest activity, and reads the table's flags from
            // TAM_TabeleMetadane. If either lookup finds no row, the preset defaults remain:
            // central 1 and two-way sending 1, either of which lets the central-only check pass. A
            // missing workstation also leaves the operator and workstation IDs that go into the
            // log null.
            DBStoredObject stoObj = new DBStoredObject();
            // This name is identical to the one in the CREATE TRIGGER text, and the two must be
            // kept the same if either is renamed.
            stoObj._Name = "AutoTrigger_MAG_Magazyny_Insert";
            // TR marks the object as a trigger, matching the CREATE TRIGGER text. On insert the
            // significant-change flag is preset to 1. The central-only rule therefore rejects the
            // batch whenever all of these hold: the workstation is not central, the metadata marks
            // the table as neither two-way nor undeletable but as sent, and the last activity date
            // is earlier than eleven months from now. An unset activity date is replaced by the
            // current time.
            stoObj._Typ = DBStoredObjectTypes.TR;
            // Text of an INSTEAD OF INSERT trigger. The rows are written only by the cursor's
            // INSERT, so dropping it loses every insert.
            stoObj._Text = @"
CREATE TRIGGER AutoTrigger_MAG_Magazyny_Insert
ON MAG_Magazyny
INSTEAD OF INSERT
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
set @runCzyBylaZmianaIstotnychPol  = 1
set @runCzyTabelaNieusuwalna  = 0
set @runCzyWysylacDane  = 1
DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 
IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    SET @AppName = @AppName 
    IF EXISTS (SELECT i.MAG_ID FROM INSERTED i, MAG_Magazyny x WHERE i.MAG_ID = x.MAG_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.MAG_ID FROM INSERTED i WHERE i.MAG_Nr IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Numer.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.MAG_ID FROM INSERTED i WHERE i.MAG_Nr< 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o niedodatnim numerze.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.MAG_ID FROM INSERTED i, MAG_Magazyny x WHERE i.MAG_Nr = x.MAG_Nr)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim numerze.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.MAG_ID FROM INSERTED i WHERE i.MAG_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Symbol.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.MAG_ID from inserted i where len(i.MAG_Skrot) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustym skrócie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.MAG_ID FROM INSERTED i, MAG_Magazyny x WHERE i.MAG_Skrot = x.MAG_Skrot)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim skrócie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.MAG_ID FROM INSERTED i WHERE i.MAG_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.MAG_ID FROM INSERTED i WHERE LEN(i.MAG_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.MAG_ID FROM INSERTED i WHERE i.MAG_LOKID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Lokal w jakim magazyn się znajduje.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.MAG_ID FROM INSERTED i WHERE i.MAG_SSPID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Przypisane stanowisko sprzedaży.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.MAG_LOKID FROM INSERTED i 
        WHERE MAG_LOKID IS NOT NULL AND MAG_LOKID NOT IN (SELECT LOK_ID FROM LOK_Lokale))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem LOK_Lokale.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.MAG_SSPID FROM INSERTED i 
        WHERE MAG_SSPID IS NOT NULL AND MAG_SSPID NOT IN (SELECT SSP_ID FROM SSP_StanowiskaSprzedazy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SSP_StanowiskaSprzedazy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.MAG_DORIDPrzyjmowany FROM INSERTED i 
        WHERE MAG_DORIDPrzyjmowany IS NOT NULL AND MAG_DORIDPrzyjmowany NOT IN (SELECT DOR_ID FROM DOR_DokumentyRodzaje))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem DOR_DokumentyRodzaje.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.MAG_CENIDTransferow FROM INSERTED i 
        WHERE MAG_CENIDTransferow IS NOT NULL AND MAG_CENIDTransferow NOT IN (SELECT CEN_ID FROM CEN_Cenniki))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem CEN_Cenniki.'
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
    FROM dbo.TAM_TabeleMetadane 
    WHERE TAM_TabelaNazwa = 'MAG_Magazyny' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #MAG_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, MAG_ID FROM #MAG_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'MAG_Magazyny', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO MAG_Magazyny with (ROWLOCK) (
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
       MAG_NumerGrupyMagazynow ) 
    SELECT
       @ustalony_id, 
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
       MAG_NumerGrupyMagazynow 
    FROM #MAG_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
        SELECT
            @strObiekt = MAG_Nazwa
        FROM #MAG_Dodane 
        WHERE NrWiersza_Dodane = @nr_wiersza

        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Dodano [' +  @strObiekt + '] w tabeli [' + @NazwaTabeliMianownik + ']'
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 2,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @ustalony_id,
            @LOG_Tabela = 'MAG_Magazyny',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'MAG_Magazyny'

END
";
            // Once the checks pass, or are skipped for the listed applications, the inserted rows
            // are copied into #MAG_Dodane with a row number, so the cursor can pick out each row
            // even when several share a null or zero MAG_ID. A MAG_ID that is null or at most 0 is
            // replaced by the ID that spPodajIDDlaTabeli returns, while a positive one is kept.
            // For example, inserting MAG_ID 0 stores a newly issued ID, and inserting 7 stores 7.
            // The log entry (LOTID 2) uses that final ID as its key.
            return stoObj;
        }
    }
}
