/*
 * Supplies the definition of an INSTEAD OF INSERT trigger on OXT_OprXOpt as a
 * TortaDor.DBStoredObject whose _Text holds the full CREATE TRIGGER script. The trigger replaces
 * the insert, so rows reach the table only through the INSERT inside its cursor loop, and that
 * INSERT writes just OXT_ID, OXT_OPRID and OXT_OPTID. Ordinary sessions go through validation and
 * a headquarters rule first, and any failure raises an error and rolls back the whole statement.
 * After the loop, dbo.spTZM_ZapiszZmiane is called for the table, even when INSERTED is empty.
 */
using TortaDor;
namespace LorroVia
{
    /// <summary>
    /// INSTEAD OF INSERT trigger for OXT_OprXOpt. It rejects IDs that already exist, NULL operator
    /// or task type, and references to missing OPR_Operatorzy or OPT_OperatorzyTypy rows, then
    /// inserts row by row.
    /// </summary>
    public class AutoTrigger_OXT_OprXOpt_Insert
    {
        /// <summary>
        /// Builds a new object on each call and returns it unexecuted; nothing is sent to the
        /// database here.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            // Worked case for the cursor in _Text: INSERTED rows with IDs 0, NULL and 15 get row
            // numbers 1 to 3 in no set order. The 0 and NULL rows each get their own ID from
            // spPodajIDDlaTabeli, and the third row is written as 15.
            TortaDor.DBStoredObject dbStoredObject = new TortaDor.DBStoredObject();
            dbStoredObject._Name = "AutoTrigger_OXT_OprXOpt_Insert";
            // The change flag is preset to 1, so an insert from a workstation whose sales point is
            // not headquarters is refused when the table's TAM_TabeleMetadane row marks it
            // one-way, deletable and sent, and the activity date is before eleven months from now.
            // If HOST_NAME() matches no workstation, or the table has no metadata row, the
            // defaults keep headquarters = 1 and two-way = 1, and the insert passes.
            dbStoredObject._Typ = DBStoredObjectTypes.TR;
            // A row with ID NULL or <= 0 gets a new ID from spPodajIDDlaTabeli. Each row is
            // matched back by its number in a numbered copy of INSERTED, so it is inserted once,
            // under its own ID. Rows from synchronisation keep their given IDs unchecked.
            dbStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_OXT_OprXOpt_Insert
ON OXT_OprXOpt
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'OXT_OprXOpt'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'OXT_OprXOpt'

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
    IF EXISTS (SELECT i.OXT_ID FROM INSERTED i, OXT_OprXOpt x WHERE i.OXT_ID = x.OXT_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OXT_ID FROM INSERTED i WHERE i.OXT_OPRID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Operator.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OXT_ID FROM INSERTED i WHERE i.OXT_OPTID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Typ zadania.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.OXT_OPRID FROM INSERTED i 
        WHERE OXT_OPRID IS NOT NULL AND OXT_OPRID NOT IN (SELECT OPR_ID FROM OPR_Operatorzy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem OPR_Operatorzy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.OXT_OPTID FROM INSERTED i 
        WHERE OXT_OPTID IS NOT NULL AND OXT_OPTID NOT IN (SELECT OPT_ID FROM OPT_OperatorzyTypy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem OPT_OperatorzyTypy.'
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
    WHERE TAM_TabelaNazwa = 'OXT_OprXOpt' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #OXT_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, OXT_ID FROM #OXT_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'OXT_OprXOpt', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO OXT_OprXOpt with (ROWLOCK) (
       OXT_ID, 
       OXT_OPRID, 
       OXT_OPTID ) 
    SELECT
       @ustalony_id, 
       OXT_OPRID, 
       OXT_OPTID 
    FROM #OXT_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'OXT_OprXOpt'

END
";
            // The existing-ID check in _Text compares INSERTED only with rows already in the
            // table. Two incoming rows that share one positive ID are therefore not caught by that
            // check.
            return dbStoredObject;
        }
    }
}
