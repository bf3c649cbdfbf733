/*
 * Produces the definition of an INSTEAD OF INSERT trigger on RML_RaportyMakraLinijki, returned as
 * a DBStoredObject carrying its name, type and T-SQL text. The trigger validates the incoming
 * batch, inserts the rows one by one through a cursor, and then calls spTZM_ZapiszZmiane with the
 * table name. Validation centres on the two parent links, RML_RMNID and RML_RADID, which must be
 * set and must exist in RMN_RaportyMakraNaglowki and RAD_RaportyDevEx respectively. Only the ID,
 * RMNID and RADID columns are written to the table.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the INSTEAD OF INSERT trigger for RML_RaportyMakraLinijki. Service and remoting
    /// sessions, identified by APP_NAME(), bypass all checks.
    /// </summary>
    public class AutoTrigger_RML_RaportyMakraLinijki_Insert
    {
        /// <summary>
        /// Each call returns a newly built object. Because the checks stop at the first failure, a
        /// batch where RMNID is 5, no RMN_ID 5 exists and RADID is also unknown reports only the
        /// RMN error. The RAD check is never reached, so fixing one link can reveal the next error
        /// on resubmission.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // A new instance is created here and returned after its three fields are set.
            DBStoredObject dbObj = new DBStoredObject();

            // Must match the name in the CREATE TRIGGER statement of the text below.
            dbObj._Name = "AutoTrigger_RML_RaportyMakraLinijki_Insert";
            // TR is the type value paired with this CREATE TRIGGER text. For ID values in the
            // trigger: an incoming ID of 7 that is not yet stored stays 7, and a 7 that is already
            // stored is rejected for validated sessions. An ID of -1 or NULL takes a value from
            // spPodajIDDlaTabeli. The branch-only rule uses the preset flags (head office 1,
            // two-way 1) whenever no workstation matches HOST_NAME() or no TAM row names this
            // table, so the rule stays off in that case.
            dbObj._Typ = DBStoredObjectTypes.TR;

            // The checks run in a fixed order: duplicate ID, null RMNID, null RADID, then
            // existence of the RMN and RAD parents, then the head-office rule. The first failure
            // rolls back the transaction. Rows with ID null or 0 or below get a generated ID.
            // Each row is matched back by its number in a numbered copy of INSERTED, so it is
            // inserted once, under its own ID.
            dbObj._Text =
"\r\n" +
@"CREATE TRIGGER AutoTrigger_RML_RaportyMakraLinijki_Insert
ON RML_RaportyMakraLinijki
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'RML_RaportyMakraLinijki'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'RML_RaportyMakraLinijki'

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
    IF EXISTS (SELECT i.RML_ID FROM INSERTED i, RML_RaportyMakraLinijki x WHERE i.RML_ID = x.RML_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RML_ID FROM INSERTED i WHERE i.RML_RMNID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola <H>Nagłówek makra raportu.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RML_ID FROM INSERTED i WHERE i.RML_RADID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Raport.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.RML_RMNID FROM INSERTED i 
        WHERE RML_RMNID IS NOT NULL AND RML_RMNID NOT IN (SELECT RMN_ID FROM RMN_RaportyMakraNaglowki))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem RMN_RaportyMakraNaglowki.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.RML_RADID FROM INSERTED i 
        WHERE RML_RADID IS NOT NULL AND RML_RADID NOT IN (SELECT RAD_ID FROM RAD_RaportyDevEx))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem RAD_RaportyDevEx.'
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
    WHERE TAM_TabelaNazwa = 'RML_RaportyMakraLinijki' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #RML_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, RML_ID FROM #RML_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'RML_RaportyMakraLinijki', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO RML_RaportyMakraLinijki with (ROWLOCK) (
       RML_ID, 
       RML_RMNID, 
       RML_RADID ) 
    SELECT
       @ustalony_id, 
       RML_RMNID, 
       RML_RADID 
    FROM #RML_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'RML_RaportyMakraLinijki'

END
";
            // Nothing is executed against the database here; running the returned text is up to
            // the caller.
            return dbObj;
        }
    }
}
