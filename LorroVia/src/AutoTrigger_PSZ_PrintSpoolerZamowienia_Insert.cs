/*
 * Describes a SQL Server INSTEAD OF INSERT trigger on PSZ_PrintSpoolerZamowienia as an object
 * whose text is the full CREATE TRIGGER statement. Unless APP_NAME() is one of the three names
 * listed in the text, the trigger first checks the inserted rows. On the first failed check it
 * raises a severity 16 error, rolls back and returns, so nothing from the batch is stored. Rows
 * are then copied one per cursor step from a temp table numbered by ROW_NUMBER. A row keeps its
 * PSZ_ID when it is above zero, while null, 0 or -5 get an ID from spPodajIDDlaTabeli.
 * spTZM_ZapiszZmiane runs once after the loop.
 */
using TortaDor;

namespace LorroVia {
/// <summary>
/// Holds no state, and its one static method builds the description anew on each call. The trigger
/// rejects a batch when an inserted ID already exists or Nazwa is null or has LEN below one; LEN
/// drops trailing spaces, so a name of only spaces fails. It also rejects PSTID, PSKID or Zasob
/// being null, and a non-null PSTID, PLKID, PSKID or STAID with no parent row. Its last check
/// blocks the insert when the newest station row for HOST_NAME() is not central and the metadata
/// row turns two-way sending and non-deletable off but sending on. If either lookup finds no row,
/// the defaults of 1 for central and two-way skip that check.
/// </summary>
public class AutoTrigger_PSZ_PrintSpoolerZamowienia_Insert
{

    /// <summary>
    /// Builds the description of this trigger. The SQL is held as text, so it is only checked when
    /// the database runs it.
    /// </summary>
    public static DBStoredObject CreateStoredObject()
    {
        // A new instance is made on every call, so changing fields on a returned object does not
        // affect the result of later calls.
        DBStoredObject storedObject = new DBStoredObject();
        // This name must match the name in the CREATE TRIGGER text, since both identify the same
        // database object.
        storedObject._Name = "AutoTrigger_PSZ_PrintSpoolerZamowienia_Insert";
        storedObject._Typ = DBStoredObjectTypes.TR;
        // The trigger is INSTEAD OF INSERT, so rows reach PSZ_PrintSpoolerZamowienia only through
        // the INSERT inside the cursor loop. If that statement is removed, inserts succeed but
        // store nothing.
        storedObject._Text = @"
CREATE TRIGGER AutoTrigger_PSZ_PrintSpoolerZamowienia_Insert
ON PSZ_PrintSpoolerZamowienia
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'PSZ_PrintSpoolerZamowienia'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'PSZ_PrintSpoolerZamowienia'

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
    IF EXISTS (SELECT i.PSZ_ID FROM INSERTED i, PSZ_PrintSpoolerZamowienia x WHERE i.PSZ_ID = x.PSZ_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PSZ_ID FROM INSERTED i WHERE i.PSZ_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PSZ_ID FROM INSERTED i WHERE LEN(i.PSZ_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PSZ_ID FROM INSERTED i WHERE i.PSZ_PSTID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Typ.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PSZ_ID FROM INSERTED i WHERE i.PSZ_PSKID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Kodowanie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PSZ_ID FROM INSERTED i WHERE i.PSZ_Zasob IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Zasób/Numer drukarki ECR.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PSZ_PSTID FROM INSERTED i 
        WHERE PSZ_PSTID IS NOT NULL AND PSZ_PSTID NOT IN (SELECT PST_ID FROM PST_PrintSpoolerTypy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem PST_PrintSpoolerTypy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PSZ_PLKID FROM INSERTED i 
        WHERE PSZ_PLKID IS NOT NULL AND PSZ_PLKID NOT IN (SELECT PLK_ID FROM PLK_Pliki))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem PLK_Pliki.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PSZ_PSKID FROM INSERTED i 
        WHERE PSZ_PSKID IS NOT NULL AND PSZ_PSKID NOT IN (SELECT PSK_ID FROM PSK_PrintSpoolerKodowanieZnakow))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem PSK_PrintSpoolerKodowanieZnakow.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PSZ_STAID FROM INSERTED i 
        WHERE PSZ_STAID IS NOT NULL AND PSZ_STAID NOT IN (SELECT STA_ID FROM STA_Stanowiska))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem STA_Stanowiska.'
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
    WHERE TAM_TabelaNazwa = 'PSZ_PrintSpoolerZamowienia' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #PSZ_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, PSZ_ID FROM #PSZ_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'PSZ_PrintSpoolerZamowienia', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO PSZ_PrintSpoolerZamowienia with (ROWLOCK) (
       PSZ_ID, 
       PSZ_Nazwa, 
       PSZ_PSTID, 
       PSZ_PLKID, 
       PSZ_PSKID, 
       PSZ_STAID, 
       PSZ_Zasob, 
       PSZ_NazwaKomputeraObslugujacego, 
       PSZ_CzyRazemZZestawamiWybieracSkladniki, 
       PSZ_CzyZablokowany, 
       PSZ_CzyPrezentowacNaKDS, 
       PSZ_CzyDlaRachunkowLokalnych, 
       PSZ_CzyDlaRachunkowNaStolik, 
       PSZ_CzyDlaRachunkowNaWynos, 
       PSZ_CzyDlaRachunkowZDostawa, 
       PSZ_CzyStorna, 
       PSZ_CzyZwroty, 
       PSZ_CzyZwykle, 
       PSZ_OdGodz, 
       PSZ_DoGodz ) 
    SELECT
       @ustalony_id, 
       PSZ_Nazwa, 
       PSZ_PSTID, 
       PSZ_PLKID, 
       PSZ_PSKID, 
       PSZ_STAID, 
       PSZ_Zasob, 
       PSZ_NazwaKomputeraObslugujacego, 
       PSZ_CzyRazemZZestawamiWybieracSkladniki, 
       PSZ_CzyZablokowany, 
       PSZ_CzyPrezentowacNaKDS, 
       PSZ_CzyDlaRachunkowLokalnych, 
       PSZ_CzyDlaRachunkowNaStolik, 
       PSZ_CzyDlaRachunkowNaWynos, 
       PSZ_CzyDlaRachunkowZDostawa, 
       PSZ_CzyStorna, 
       PSZ_CzyZwroty, 
       PSZ_CzyZwykle, 
       PSZ_OdGodz, 
       PSZ_DoGodz 
    FROM #PSZ_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'PSZ_PrintSpoolerZamowienia'

END
";
        // The object is returned unsaved; creating the trigger in the database is left to the
        // caller.
        return storedObject;
    }
}
}
