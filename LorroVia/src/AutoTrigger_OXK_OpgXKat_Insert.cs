/*
 * Builds the definition of an INSTEAD OF INSERT trigger on OXK_OpgXKat as a DBStoredObject holding
 * the trigger's name, type and SQL text. Inside the trigger, checks for non-service logins run
 * first in a fixed order. The first check that fails raises severity 16, rolls back and returns,
 * so no row of the statement is kept. Rows that pass are then copied one at a time from a numbered
 * temporary copy of INSERTED into the table, for every login. After the loop, spTZM_ZapiszZmiane
 * is called once for the table.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// INSTEAD OF INSERT trigger for OXK_OpgXKat. For non-service logins it rejects an existing ID,
    /// a duplicate category and group pair, null group, category or commission, and missing
    /// parents. Outside head office it applies the same rule as the OXO update, with the changed
    /// flag fixed at 1 because every insert counts as a change.
    /// </summary>
    public class AutoTrigger_OXK_OpgXKat_Insert
    {
        /// <summary>
        /// Each call builds a new object from fixed text with no parameters, so nothing is shared
        /// between calls and repeated calls give equal definitions.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject o = new DBStoredObject();
        // This value matches the trigger name in the CREATE TRIGGER statement inside _Text, so the
        // stored name and the created trigger agree.
        o._Name = @"AutoTrigger_OXK_OpgXKat_Insert";
        // In the SQL text, null values never match in the duplicate-pair join. A row with a null
        // group or category therefore passes that check and is stopped by the null checks that
        // follow it. The station is looked up by HOST_NAME(), taking the row with the latest last
        // activity. If no station row or no TAM_TabeleMetadane row matches, the head-office and
        // two-way defaults of 1 stay in place and the insert is allowed. For a station outside
        // head office, on a table that is one-way, deletable and sent, last activity from any past
        // date satisfies the 11-month test, so the insert is refused. Service logins skip every
        // check, including the existing-ID check, and go straight to the insert loop.
        o._Typ = DBStoredObjectTypes.TR;
        // A row with a null, zero or negative OXK_ID gets a new ID from spPodajIDDlaTabeli, and
        // other IDs are kept as given. Each row is matched back by its number in a numbered copy
        // of INSERTED, so it is inserted once, under its own ID. The duplicate-pair check
        // compares only against existing rows, not between the rows being inserted.
        o._Text = @"
CREATE TRIGGER AutoTrigger_OXK_OpgXKat_Insert
ON OXK_OpgXKat
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'OXK_OpgXKat'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'OXK_OpgXKat'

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
    IF EXISTS (SELECT i.OXK_ID FROM INSERTED i, OXK_OpgXKat x WHERE i.OXK_ID = x.OXK_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OXK_ID FROM INSERTED i, OXK_OpgXKat x 
    WHERE  i.OXK_KATID = x.OXK_KATID  and  i.OXK_OPGID = x.OXK_OPGID )
    BEGIN
        SET @Komunikat = 'Nie można dodać. Istnieje już wpis dla zestawu obiektow: Kategoria i Grupa operatorów.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OXK_ID FROM INSERTED i WHERE i.OXK_OPGID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Grupa operatorów.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OXK_ID FROM INSERTED i WHERE i.OXK_KATID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Kategoria.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OXK_ID FROM INSERTED i WHERE i.OXK_ProcentProwizji IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola OXK_ProcentProwizji.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.OXK_OPGID FROM INSERTED i 
        WHERE OXK_OPGID IS NOT NULL AND OXK_OPGID NOT IN (SELECT OPG_ID FROM OPG_OperatorzyGrupy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem OPG_OperatorzyGrupy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.OXK_KATID FROM INSERTED i 
        WHERE OXK_KATID IS NOT NULL AND OXK_KATID NOT IN (SELECT KAT_ID FROM KAT_Kategorie))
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
    WHERE TAM_TabelaNazwa = 'OXK_OpgXKat' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #OXK_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, OXK_ID FROM #OXK_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'OXK_OpgXKat', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO OXK_OpgXKat with (ROWLOCK) (
       OXK_ID, 
       OXK_OPGID, 
       OXK_KATID, 
       OXK_ProcentProwizji ) 
    SELECT
       @ustalony_id, 
       OXK_OPGID, 
       OXK_KATID, 
       OXK_ProcentProwizji 
    FROM #OXK_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'OXK_OpgXKat'

END
";

            // The returned object carries only the three fields set above. Running the CREATE
            // TRIGGER text against the database happens outside this method, so a syntax error in
            // the SQL only surfaces at that point.
            return o;
        }
    }
}
