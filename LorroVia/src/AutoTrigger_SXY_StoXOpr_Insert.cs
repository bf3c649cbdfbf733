/*
 * Builds the definition of an INSTEAD OF INSERT trigger on SXY_StoXOpr as a DBStoredObject that
 * carries the trigger's name, its TR type and its CREATE TRIGGER text. The trigger validates the
 * inserted rows and then replaces the insert with its own per-row INSERT, run by a cursor over a
 * numbered temporary copy of INSERTED. It ends by calling dbo.spTZM_ZapiszZmiane with the table
 * name. A failed check raises severity 16, rolls back the transaction and returns, so no row is
 * written and the change is not logged.
 */
namespace LorroVia
{
    using System.Runtime.Remoting;
    using TortaDor;

    public class AutoTrigger_SXY_StoXOpr_Insert
    {
		/// <summary>
		/// Fills a new object on each call and keeps no state in the class. The text is only
		/// returned, not executed here.
		/// </summary>
		public static DBStoredObject CreateStoredObject()
		{
			// The trigger copies SXY_OPRID and SXY_STOID unchanged and decides only the ID.
			// dbo.spTZM_ZapiszZmiane runs once per statement, after the cursor, even when INSERTED
			// has no rows.
			DBStoredObject ret = new DBStoredObject();
			// Must stay equal to the name inside the CREATE TRIGGER text below.
			ret._Name = "AutoTrigger_SXY_StoXOpr_Insert";
			// In the trigger, checks stop at the first failure, in this order: an SXY_ID already
			// in SXY_StoXOpr, a null SXY_OPRID, a null SXY_STOID, an SXY_OPRID absent from
			// OPR_Operatorzy, an SXY_STOID absent from STO_Stoliki, and then the VSSP_CzyCentrala
			// rule. That rule fires only when VSSP_CzyCentrala is 0, TAM_CzyWysylkaDwukierunkowa
			// and TAM_CzyTabelaNieusuwalna are 0, and TAM_CzyWysylacDane is 1. If HOST_NAME
			// matches no STA_Stanowiska row, @runCzyCentrala keeps its default of 1. If there is
			// no TAM_TabeleMetadane row, @runCzyWysylkaDwukierunkowa stays 1. Either way the rule
			// cannot fire.
			ret._Typ = DBStoredObjectTypes.TR;
			// Checks run only for sessions whose APP_NAME is not S4HSerwis, S4HSerwisApp or
			// SQLRemoting; those sessions skip the duplicate, null, reference and head-office
			// checks but still get IDs assigned and the change logged. An ID of zero, negative or
			// null gets a fresh value from spPodajIDDlaTabeli, and a positive ID is kept. Example:
			// inserted IDs 0 and 57 end up as a generated ID and 57. Each row is matched back by
			// its number in a numbered copy of INSERTED, so it is inserted once, under its own ID.
			ret._Text = @"
CREATE TRIGGER AutoTrigger_SXY_StoXOpr_Insert
ON SXY_StoXOpr
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'SXY_StoXOpr'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'SXY_StoXOpr'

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
    IF EXISTS (SELECT i.SXY_ID FROM INSERTED i, SXY_StoXOpr x WHERE i.SXY_ID = x.SXY_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXY_ID FROM INSERTED i WHERE i.SXY_OPRID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola <H>Operator.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXY_ID FROM INSERTED i WHERE i.SXY_STOID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Stolik.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SXY_OPRID FROM INSERTED i 
        WHERE SXY_OPRID IS NOT NULL AND SXY_OPRID NOT IN (SELECT OPR_ID FROM OPR_Operatorzy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem OPR_Operatorzy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SXY_STOID FROM INSERTED i 
        WHERE SXY_STOID IS NOT NULL AND SXY_STOID NOT IN (SELECT STO_ID FROM STO_Stoliki))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem STO_Stoliki.'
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
    WHERE TAM_TabelaNazwa = 'SXY_StoXOpr' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #SXY_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, SXY_ID FROM #SXY_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'SXY_StoXOpr', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO SXY_StoXOpr with (ROWLOCK) (
       SXY_ID, 
       SXY_OPRID, 
       SXY_STOID ) 
    SELECT
       @ustalony_id, 
       SXY_OPRID, 
       SXY_STOID 
    FROM #SXY_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'SXY_StoXOpr'

END
";
			// The returned text takes effect only when it is executed against the database. CREATE
			// TRIGGER must then be the first statement of its batch.
			return ret;
		}
    }
}
