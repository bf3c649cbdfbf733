/*
 * Produces, as a DBStoredObject, the T-SQL that creates a trigger taking over each INSERT
 * statement on PRC_PromocjeCenowe; CreateStoredObject only assembles the name, type and script and
 * runs nothing. Inside the script, control passes through the field checks in a fixed order, then
 * the station and TAM_TabeleMetadane lookups that feed the head-office test, and only then to the
 * copy of INSERTED into #PRC_Dodane. A cursor walks that numbered copy, choosing an ID for each
 * row and inserting it on its own. After the loop, spTZM_ZapiszZmiane is called once for the whole
 * statement.
 */
using TortaDor; 
namespace LorroVia
{ 
    /// <summary>
    /// Builds the INSTEAD OF INSERT trigger for PRC_PromocjeCenowe. It has the same skeleton as the
    /// PRG trigger, but adds uniqueness checks against rows already stored for both PRC_Nr and
    /// PRC_Nazwa. It also requires non-null dates, hours, the eight day flags and
    /// PRC_CzyZablokowana.
    /// </summary>
    public class AutoTrigger_PRC_PromocjeCenowe_Insert 
    {
        /// <summary>
        /// The uniqueness checks compare INSERTED only with the existing table. Two rows in one
        /// batch with the same number or name are not caught here. The PRC_ARTID, PRC_KATID, price
        /// and discount columns are copied without any check.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            // Each check in the script tests the whole INSERTED set, so the first rule that fails
            // sets the message for the batch. For example, a row with PRC_Nr NULL stops at the IS
            // NULL check, while PRC_Nr 0 passes it and stops at the < 1 check. A PRC_Nazwa made
            // only of spaces has LEN 0, because LEN ignores trailing spaces, so it is rejected as
            // an empty name. The existing-ID check runs first, so a row that reuses a stored
            // PRC_ID fails with that message even if its other fields are also invalid.
            TortaDor.DBStoredObject triggerStoredObject = new TortaDor.DBStoredObject();
            // The cursor sets the stored ID per row: PRC_ID NULL or 0 gives ISNULL(@id,0) = 0, so
            // a new ID is requested, while PRC_ID 57 is kept as 57. Because the three service
            // connections skip every check, their rows reach the INSERT without the existing-ID
            // test. The station lookup takes the STA_Stanowiska row for HOST_NAME() with the
            // latest STA_DataOstatniejAktywnosci. SQL Server sorts NULLs last in a descending
            // order, so a row with a NULL date is chosen only when no other row matches, and its
            // date is then replaced by GETDATE().
            triggerStoredObject._Name = "AutoTrigger_PRC_PromocjeCenowe_Insert";
            // The same three application names bypass every check. Unlike the PRG trigger, nothing
            // is written through spLOG_ZapiszAuto. Inside the per-row application block only
            // @strObiekt is set.
            triggerStoredObject._Typ = TortaDor.DBStoredObjectTypes.TR;
            // The head-office block uses the same rule as the PRG trigger, read from the
            // TAM_TabeleMetadane row for PRC_PromocjeCenowe. If that row is missing, the defaults
            // stay at 1, 0 and 1, and a branch station is still blocked.
            triggerStoredObject._Text =
@"
CREATE TRIGGER AutoTrigger_PRC_PromocjeCenowe_Insert
ON PRC_PromocjeCenowe
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'PRC_PromocjeCenowe'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'PRC_PromocjeCenowe'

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
    IF EXISTS (SELECT i.PRC_ID FROM INSERTED i, PRC_PromocjeCenowe x WHERE i.PRC_ID = x.PRC_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRC_ID FROM INSERTED i WHERE i.PRC_Nr IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola PRC_Nr.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRC_ID FROM INSERTED i WHERE i.PRC_Nr< 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o niedodatnim numerze.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRC_ID FROM INSERTED i, PRC_PromocjeCenowe x WHERE i.PRC_Nr = x.PRC_Nr)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim numerze.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRC_ID FROM INSERTED i WHERE i.PRC_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola PRC_Nazwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRC_ID FROM INSERTED i WHERE LEN(i.PRC_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRC_ID FROM INSERTED i, PRC_PromocjeCenowe x WHERE i.PRC_Nazwa = x.PRC_Nazwa)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takiej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRC_ID FROM INSERTED i WHERE i.PRC_DataOd IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola PRC_DataOd.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRC_ID FROM INSERTED i WHERE i.PRC_DataDo IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola PRC_DataDo.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRC_ID FROM INSERTED i WHERE i.PRC_OdGodz IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola PRC_OdGodz.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRC_ID FROM INSERTED i WHERE i.PRC_DoGodz IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola PRC_DoGodz.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRC_ID FROM INSERTED i WHERE i.PRC_Pn IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola PRC_Pn.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRC_ID FROM INSERTED i WHERE i.PRC_Wt IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola PRC_Wt.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRC_ID FROM INSERTED i WHERE i.PRC_Sr IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola PRC_Sr.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRC_ID FROM INSERTED i WHERE i.PRC_Cz IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola PRC_Cz.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRC_ID FROM INSERTED i WHERE i.PRC_Pt IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola PRC_Pt.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRC_ID FROM INSERTED i WHERE i.PRC_So IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola PRC_So.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRC_ID FROM INSERTED i WHERE i.PRC_Nd IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola PRC_Nd.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRC_ID FROM INSERTED i WHERE i.PRC_Sw IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola PRC_Sw.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRC_ID FROM INSERTED i WHERE i.PRC_CzyZablokowana IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola PRC_CzyZablokowana.'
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
    WHERE TAM_TabelaNazwa = 'PRC_PromocjeCenowe' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #PRC_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, PRC_ID FROM #PRC_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'PRC_PromocjeCenowe', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO PRC_PromocjeCenowe with (ROWLOCK) (
       PRC_ID, 
       PRC_Nr, 
       PRC_Nazwa, 
       PRC_DataOd, 
       PRC_DataDo, 
       PRC_OdGodz, 
       PRC_DoGodz, 
       PRC_Pn, 
       PRC_Wt, 
       PRC_Sr, 
       PRC_Cz, 
       PRC_Pt, 
       PRC_So, 
       PRC_Nd, 
       PRC_Sw, 
       PRC_CzyZablokowana, 
       PRC_ARTID, 
       PRC_KATID, 
       PRC_CenaSprzedazy, 
       PRC_ProcentRabatu, 
       PRC_KwotaRabatu ) 
    SELECT
       @ustalony_id, 
       PRC_Nr, 
       PRC_Nazwa, 
       PRC_DataOd, 
       PRC_DataDo, 
       PRC_OdGodz, 
       PRC_DoGodz, 
       PRC_Pn, 
       PRC_Wt, 
       PRC_Sr, 
       PRC_Cz, 
       PRC_Pt, 
       PRC_So, 
       PRC_Nd, 
       PRC_Sw, 
       PRC_CzyZablokowana, 
       PRC_ARTID, 
       PRC_KATID, 
       PRC_CenaSprzedazy, 
       PRC_ProcentRabatu, 
       PRC_KwotaRabatu 
    FROM #PRC_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'PRC_PromocjeCenowe'

END
";
            // IDs of at most 0 are replaced from spPodajIDDlaTabeli one row at a time, because the
            // cursor handles a single row per pass.
            return triggerStoredObject;
        }
    } 
}
