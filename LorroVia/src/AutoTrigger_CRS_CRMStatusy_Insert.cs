// Descr: Trigger Creator


using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds an INSTEAD OF INSERT trigger on CRS_CRMStatusy. The caller's rows reach the table
    /// only through the trigger's own INSERT, done one row per cursor pass over a numbered copy of
    /// INSERTED. The trigger then calls spTZM_ZapiszZmiane once for the whole statement, after all
    /// rows.
    /// </summary>
    public class AutoTrigger_CRS_CRMStatusy_Insert
    {
        /// <summary>
        /// Returns a new DBStoredObject holding only the name, the type TR and the CREATE TRIGGER
        /// text; nothing here runs against the database.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // An ID of NULL or 0 or less gets a new value from spPodajIDDlaTabeli. Each row is
            // matched back by its number in a numbered copy of INSERTED, so it is inserted
            // once, under its own ID.
            DBStoredObject dbObj = new DBStoredObject();
            // Matches the trigger name in the CREATE TRIGGER text below; the two are written
            // separately, so a rename must change both.
            dbObj._Name = "AutoTrigger_CRS_CRMStatusy_Insert";
            dbObj._Typ = DBStoredObjectTypes.TR;
            // The checks run only when APP_NAME() is none of the three listed names; those listed
            // sessions skip every check but still go through ID assignment and insert. In order,
            // the trigger rolls back on an ID already in the table, a NULL name, a name with LEN
            // under 1 (LEN ignores trailing spaces, so an all-space name fails too) and a name
            // equal to an existing row's name. For example, a batch with CRS_ID 0, 15 and NULL
            // inserts rows 1 and 3 under new IDs and row 2 under 15.
            dbObj._Text = @"
CREATE TRIGGER AutoTrigger_CRS_CRMStatusy_Insert
ON CRS_CRMStatusy
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'CRS_CRMStatusy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'CRS_CRMStatusy'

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
    IF EXISTS (SELECT i.CRS_ID FROM INSERTED i, CRS_CRMStatusy x WHERE i.CRS_ID = x.CRS_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.CRS_ID FROM INSERTED i WHERE i.CRS_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.CRS_ID FROM INSERTED i WHERE LEN(i.CRS_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.CRS_ID FROM INSERTED i, CRS_CRMStatusy x WHERE i.CRS_Nazwa = x.CRS_Nazwa)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takiej nazwie.'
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
    WHERE TAM_TabelaNazwa = 'CRS_CRMStatusy' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #CRS_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, CRS_ID FROM #CRS_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'CRS_CRMStatusy', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO CRS_CRMStatusy with (ROWLOCK) (
       CRS_ID, 
       CRS_Nazwa, 
       CRS_CzyZamyka, 
       CRS_Poczatkowy, 
       CRS_Kolor ) 
    SELECT
       @ustalony_id, 
       CRS_Nazwa, 
       CRS_CzyZamyka, 
       CRS_Poczatkowy, 
       CRS_Kolor 
    FROM #CRS_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'CRS_CRMStatusy'

END
";

            // After the field checks, non-listed sessions face a station check. It reads the most
            // recently active STA_Stanowiska row for HOST_NAME() and the TAM_TabeleMetadane row
            // for this table. It rolls back when the station is not central, two-way sending and
            // non-deletable are off, sending data is on and the activity date is before eleven
            // months from now. With no matching station, the central flag keeps its default of 1
            // and the insert passes.
            return dbObj;
        }
    }


}
