/*
 * Builds the CREATE TRIGGER script that takes over inserts into RXB_RopXRozXArt and wraps it in a
 * DBStoredObject. For other callers the script first rejects any inserted RXB_ID that is already
 * stored, and any null RXB_ROPID, RXB_ROZID or RXB_ARTID. It also rejects any of those values
 * missing from ROP_RodzajePobytu, ROZ_RodzajeZasobow or ART_Artykuly. It then reads the
 * workstation and TAM_TabeleMetadane flags for the central-only rule. Surviving rows go through a
 * temp table and a cursor into the table, and spTZM_ZapiszZmiane is called once after the cursor
 * is closed.
 */
using TortaDor;
#pragma warning disable 1591

namespace     LorroVia {

/// <summary>
/// Builds the INSTEAD OF INSERT trigger for RXB_RopXRozXArt. Because it replaces the insert, no row
/// reaches the table unless the cursor loop below inserts it. Calls from ZALTARENSerwis,
/// ZALTARENSerwisApp or SQLRemoting skip every check and go straight to the insert loop.
/// </summary>
public class AutoTrigger_RXB_RopXRozXArt_Insert{
	/// <summary>
	/// The checks run in the order written, and the first that fails raises severity 16, rolls back
	/// the transaction and returns, so one bad row stops the whole statement. The null checks come
	/// before the lookups. A row with RXB_ARTID null is therefore reported as an unset Artykuł
	/// sprzedawany, not as a missing ART_Artykuly link.
	/// </summary>
	public static DBStoredObject CreateStoredObject(){
		DBStoredObject obj = new DBStoredObject();
		obj._Name = "AutoTrigger_RXB_RopXRozXArt_Insert";
		// #RXB_Dodane holds INSERTED plus a NrWiersza_Dodane column from ROW_NUMBER() OVER (ORDER
		// BY (SELECT NULL)), which numbers rows in no set order. The numbers only keep rows apart,
		// so rows sharing an RXB_ID, for instance two rows with 0, are still inserted separately.
		// A local temp table created inside a trigger is dropped when the trigger finishes.
		obj._Typ = DBStoredObjectTypes.TR;
		// @runCzyBylaZmianaIstotnychPol is preset to 1 and never changed, so for inserts the
		// central-only rule turns on the looked-up flags alone. Take a workstation with
		// VSSP_CzyCentrala 0, TAM flags WysylkaDwukierunkowa 0, Nieusuwalna 0 and WysylacDane 1,
		// and a last activity earlier than eleven months from now: its insert is refused. If
		// HOST_NAME() matches no STA_Stanowiska row, @runCzyCentrala keeps its preset 1 and the
		// insert goes ahead.
		obj._Text = 
@"
CREATE TRIGGER AutoTrigger_RXB_RopXRozXArt_Insert
ON RXB_RopXRozXArt
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'RXB_RopXRozXArt'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'RXB_RopXRozXArt'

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
    IF EXISTS (SELECT i.RXB_ID FROM INSERTED i, RXB_RopXRozXArt x WHERE i.RXB_ID = x.RXB_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RXB_ID FROM INSERTED i WHERE i.RXB_ROPID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Rodzaj pobytu.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RXB_ID FROM INSERTED i WHERE i.RXB_ROZID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Rodzaj zasobów.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RXB_ID FROM INSERTED i WHERE i.RXB_ARTID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Artykuł sprzedawany.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.RXB_ROPID FROM INSERTED i 
        WHERE RXB_ROPID IS NOT NULL AND RXB_ROPID NOT IN (SELECT ROP_ID FROM ROP_RodzajePobytu))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ROP_RodzajePobytu.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.RXB_ROZID FROM INSERTED i 
        WHERE RXB_ROZID IS NOT NULL AND RXB_ROZID NOT IN (SELECT ROZ_ID FROM ROZ_RodzajeZasobow))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ROZ_RodzajeZasobow.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.RXB_ARTID FROM INSERTED i 
        WHERE RXB_ARTID IS NOT NULL AND RXB_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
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
    WHERE TAM_TabelaNazwa = 'RXB_RopXRozXArt' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #RXB_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, RXB_ID FROM #RXB_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'RXB_RopXRozXArt', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO RXB_RopXRozXArt with (ROWLOCK) (
       RXB_ID, 
       RXB_ROPID, 
       RXB_ROZID, 
       RXB_ARTID ) 
    SELECT
       @ustalony_id, 
       RXB_ROPID, 
       RXB_ROZID, 
       RXB_ARTID 
    FROM #RXB_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'RXB_RopXRozXArt'

END
";
		// Rows with RXB_ID null or at most 0 get a new key from spPodajIDDlaTabeli, one per cursor
		// row. Each row is matched back by its number in a numbered copy of INSERTED, so it is
		// inserted once, under its own ID.
		return obj;
	}
}
} //end of root namespace LorroVia
