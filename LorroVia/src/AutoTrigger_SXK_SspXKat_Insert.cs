/*
 * Yields the SQL for an INSTEAD OF INSERT trigger on SXK_SspXKat, wrapped in a DBStoredObject. For
 * connections other than the three application names it lists, the trigger rejects the whole batch
 * if any inserted SXK_ID already exists in the table, if SXK_SSPID or SXK_KATID is NULL, if either
 * points at no row of SSP_StanowiskaSprzedazy or KAT_Kategorie, or if the head-office rule fires.
 * Rows that pass are written with only SXK_ID, SXK_SSPID and SXK_KATID.
 */
#region using
using TortaDor;
#endregion

namespace LorroVia
{
    /// <summary>
    /// Static factory only; every call returns a newly built object holding the same name, type and
    /// text.
    /// </summary>
    public class AutoTrigger_SXK_SspXKat_Insert
    {
        /// <summary>
        /// Create stored object.
        /// </summary>
        /// <returns>Return created stored object.</returns>
        public static DBStoredObject CreateStoredObject()
        {
            // In the head-office lookup, several STA_Stanowiska rows can share the computer name;
            // TOP 1 with ORDER BY STA_DataOstatniejAktywnosci DESC takes the most recently active
            // one, and since SQL Server sorts NULLs last in descending order, a row with a date
            // wins over one without.
            DBStoredObject storedObject = new DBStoredObject();
            // Must equal the name in the CREATE TRIGGER line of the script, as the two are kept in
            // step only by hand.
            storedObject._Name = "AutoTrigger_SXK_SspXKat_Insert";
            // TR marks a trigger. The NOT IN reference checks filter on IS NOT NULL, but NULL keys
            // never reach them, since the two NULL checks run first and each failure rolls back
            // and returns at once. An empty INSERTED passes every EXISTS test.
            storedObject._Typ = DBStoredObjectTypes.TR;
            // Rows are inserted one at a time by cursor because each row with no valid ID needs
            // its own call to spPodajIDDlaTabeli. For example, three inserted rows with IDs 0, 0
            // and 7 give two new IDs and keep 7. Each row is matched back by its number in a
            // numbered copy of INSERTED, so it is inserted once, under its own ID.
            // spTZM_ZapiszZmiane runs once after the loop, even when INSERTED is empty.
            storedObject._Text =
@"
CREATE TRIGGER AutoTrigger_SXK_SspXKat_Insert
ON SXK_SspXKat
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'SXK_SspXKat'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'SXK_SspXKat'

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
    IF EXISTS (SELECT i.SXK_ID FROM INSERTED i, SXK_SspXKat x WHERE i.SXK_ID = x.SXK_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXK_ID FROM INSERTED i WHERE i.SXK_SSPID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Stanowisko sprzedaży.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXK_ID FROM INSERTED i WHERE i.SXK_KATID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Kategoria.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SXK_SSPID FROM INSERTED i 
        WHERE SXK_SSPID IS NOT NULL AND SXK_SSPID NOT IN (SELECT SSP_ID FROM SSP_StanowiskaSprzedazy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SSP_StanowiskaSprzedazy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SXK_KATID FROM INSERTED i 
        WHERE SXK_KATID IS NOT NULL AND SXK_KATID NOT IN (SELECT KAT_ID FROM KAT_Kategorie))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KAT_Kategorie.'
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
    WHERE TAM_TabelaNazwa = 'SXK_SspXKat' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #SXK_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, SXK_ID FROM #SXK_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'SXK_SspXKat', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO SXK_SspXKat with (ROWLOCK) (
       SXK_ID, 
       SXK_SSPID, 
       SXK_KATID ) 
    SELECT
       @ustalony_id, 
       SXK_SSPID, 
       SXK_KATID 
    FROM #SXK_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'SXK_SspXKat'

END
";
            // The head-office rule needs the station's site to have VSSP_CzyCentrala 0, plus
            // TAM_CzyWysylkaDwukierunkowa 0, TAM_CzyTabelaNieusuwalna 0 and TAM_CzyWysylacDane 1;
            // with no TAM row for SXK_SspXKat the defaults 1, 0 and 1 stay, and the default 1 for
            // two-way sending alone keeps the rule off.
            return storedObject;
        }
    }
}
