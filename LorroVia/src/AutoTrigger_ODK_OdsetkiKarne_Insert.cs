/*
 * Produces the definition of an INSTEAD OF INSERT trigger for ODK_OdsetkiKarne as a DBStoredObject
 * whose _Text holds the trigger's T-SQL. The trigger screens the incoming rows and the calling
 * workstation, then writes the rows itself one at a time, choosing each row's ID, and finally
 * records the change through dbo.spTZM_ZapiszZmiane. A rejection raises an error and rolls back
 * the whole transaction, so no row of the statement is kept.
 */
using System.Data.SqlTypes;
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_ODK_OdsetkiKarne_Insert
    {
        /// <summary>
        /// Each call builds and fills a new object, so callers never share one instance.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject storedObject = new DBStoredObject();

            // _Name repeats the name in the CREATE TRIGGER text below; changing only one leaves
            // the object and the trigger it creates under different names.
            storedObject._Name = "AutoTrigger_ODK_OdsetkiKarne_Insert";
            storedObject._Typ = DBStoredObjectTypes.TR;

            // Checks run only when APP_NAME() is not S4HSerwis, S4HSerwisApp or SQLRemoting: an
            // ODK_ID already in the table, or a NULL ODK_Data, ODK_Stopa or ODK_Opis, fails with
            // RAISERROR severity 16. The insert is also refused when the latest-active
            // STA_Stanowiska row for HOST_NAME() has VSSP_CzyCentrala 0, the table's
            // TAM_TabeleMetadane row has two-way sending 0, non-deletable 0 and send-data 1, and
            // the activity date (now when NULL) is before now plus 11 months; if either row is
            // missing, the preset defaults keep this check from firing.
            storedObject._Text = @"
CREATE TRIGGER AutoTrigger_ODK_OdsetkiKarne_Insert
ON ODK_OdsetkiKarne
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ODK_OdsetkiKarne'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ODK_OdsetkiKarne'

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime
set @runCzyCentrala = 1
set @runCzyWysylkaDwukierunkowa  = 1
set @runCzyBylaZmianaIstotnychPol  = 1
set @runCzyTabelaNieusuwalna  = 0
set @runCzyWysylacDane  = 1
DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 
IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    SET @AppName = @AppName 
    IF EXISTS (SELECT i.ODK_ID FROM INSERTED i, ODK_OdsetkiKarne x WHERE i.ODK_ID = x.ODK_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ODK_ID FROM INSERTED i WHERE i.ODK_Data IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Data obowiązywania od.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ODK_ID FROM INSERTED i WHERE i.ODK_Stopa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Stopa procentowa roczna.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ODK_ID FROM INSERTED i WHERE i.ODK_Opis IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Opis.'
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
    WHERE TAM_TabelaNazwa = 'ODK_OdsetkiKarne' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #ODK_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, ODK_ID FROM #ODK_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'ODK_OdsetkiKarne', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO ODK_OdsetkiKarne with (ROWLOCK) (
       ODK_ID, 
       ODK_Data, 
       ODK_Stopa, 
       ODK_Opis ) 
    SELECT
       @ustalony_id, 
       ODK_Data, 
       ODK_Stopa, 
       ODK_Opis 
    FROM #ODK_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'ODK_OdsetkiKarne'

END
";
            // In the returned text, INSERTED rows are numbered into #ODK_Dodane and inserted
            // singly, writing only ID, Data, Stopa and Opis: ODK_ID NULL or 0 takes a value from
            // spPodajIDDlaTabeli, while 42 stays 42. That nested INSERT does not fire this INSTEAD
            // OF trigger again, and spTZM_ZapiszZmiane runs once per statement.
            return storedObject;
        }
    }
}
