/*
 * Builds the descriptor for an INSTEAD OF INSERT trigger on MXM_MenXMlf as a DBStoredObject
 * holding its name, trigger type and SQL text. For sessions whose application name is not one of
 * the three listed, the trigger first validates the inserted rows. It rejects IDs already in the
 * table, a null menu or function reference, references to missing MEN_Menu or MLF_MenuListaFunkcji
 * rows, and inserts from a non-central workstation when the table's metadata marks it one-way.
 * Each failure raises an error and rolls back. Rows that pass are inserted one at a time, and the
 * change is then recorded through spTZM_ZapiszZmiane.
 */
using TortaDor;


namespace LorroVia
{
    public class AutoTrigger_MXM_MenXMlf_Insert
    {
        /// <summary>
        /// Each call returns a new object; the SQL is only stored as text here and is not executed
        /// by this method.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject o = new DBStoredObject();
            o._Name = "AutoTrigger_MXM_MenXMlf_Insert";
            // TR marks the object as a trigger, which matches the CREATE TRIGGER statement placed
            // in _Text.
            o._Typ = DBStoredObjectTypes.TR;
            // Every validation tests the whole INSERTED set, so one bad row rejects the entire
            // statement. The run flags start at values that let the final centrala check pass, and
            // a SELECT TOP 1 that finds no row leaves them unchanged: with no workstation row for
            // HOST_NAME(), @runCzyCentrala stays 1 and no error is raised. The loop numbers
            // INSERTED with ROW_NUMBER into #MXM_Dodane so each row can be fetched and inserted on
            // its own. An MXM_ID that is null, zero or negative gets a new ID from
            // spPodajIDDlaTabeli; for example, ID 0 is replaced while ID 42 is kept.
            o._Text =
@"
CREATE TRIGGER AutoTrigger_MXM_MenXMlf_Insert
ON MXM_MenXMlf
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'MXM_MenXMlf'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'MXM_MenXMlf'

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
    IF EXISTS (SELECT i.MXM_ID FROM INSERTED i, MXM_MenXMlf x WHERE i.MXM_ID = x.MXM_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.MXM_ID FROM INSERTED i WHERE i.MXM_MENID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Identyfikator menu.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.MXM_ID FROM INSERTED i WHERE i.MXM_MLFID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Identyfikator funkcji menu.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.MXM_MENID FROM INSERTED i 
        WHERE MXM_MENID IS NOT NULL AND MXM_MENID NOT IN (SELECT MEN_ID FROM MEN_Menu))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem MEN_Menu.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.MXM_MLFID FROM INSERTED i 
        WHERE MXM_MLFID IS NOT NULL AND MXM_MLFID NOT IN (SELECT MLF_ID FROM MLF_MenuListaFunkcji))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem MLF_MenuListaFunkcji.'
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
    WHERE TAM_TabelaNazwa = 'MXM_MenXMlf' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #MXM_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, MXM_ID FROM #MXM_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'MXM_MenXMlf', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO MXM_MenXMlf with (ROWLOCK) (
       MXM_ID, 
       MXM_MENID, 
       MXM_MLFID ) 
    SELECT
       @ustalony_id, 
       MXM_MENID, 
       MXM_MLFID 
    FROM #MXM_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'MXM_MenXMlf'

END
";
            return (o);
        }
    }

}
