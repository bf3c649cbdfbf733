/*
 * Builds the definition of an INSTEAD OF INSERT trigger for PAN_Panstwa as a DBStoredObject.
 * Outside the three listed application names, the trigger validates the whole batch first: the ID
 * is not already stored; the name is present, non-empty and not already stored; the VAT flag and
 * currency are present; the abbreviation is not empty; the currency exists in WAL_Waluty; and
 * finally the central-only rule holds. Any failure rolls back the transaction, so nothing is
 * inserted. Rows then pass through a numbered temporary copy, are inserted and logged one per
 * cursor step, and are followed by one spTZM_ZapiszZmiane call.
 */
using System.Data.SqlClient;
using System.Data.SqlTypes;

using TortaDor;

namespace LorroVia
{
	/// <summary>
	/// Holds no state; its single static method is its only member. ROW_NUMBER over (SELECT NULL)
	/// gives arbitrary but distinct numbers, which is all the per-row lookup into #PAN_Dodane
	/// needs. The order of inserts and of generated IDs follows the cursor over that table.
	/// </summary>
	public class AutoTrigger_PAN_Panstwa_Insert
	{
		/// <summary>
		/// Returns a new, filled object on each call and runs no SQL itself. The insert copies
		/// PAN_CzyDomyslne without any check. LEN ignores trailing spaces, so a name made only of
		/// spaces counts as empty and is rejected, and the same holds for the abbreviation.
		/// </summary>
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject DBSO = new DBStoredObject();
			DBSO._Name = "AutoTrigger_PAN_Panstwa_Insert";
			// The change flag starts at 1 here, so the central-only rule is decided once for the
			// whole batch from the workstation and metadata flags alone. It refuses the insert
			// when @runCzyCentrala, @runCzyWysylkaDwukierunkowa and @runCzyTabelaNieusuwalna are
			// 0, @runCzyWysylacDane is 1, and the activity date is before eleven months from now.
			// If no workstation row matches HOST_NAME(), @runCzyCentrala stays 1 and nothing is
			// refused. Unlike the update triggers, this trigger reads the metadata without a
			// NOLOCK hint.
			DBSO._Typ = DBStoredObjectTypes.TR;
			// A PAN_ID that is NULL or not above 0 gets a new ID from spPodajIDDlaTabeli. A
			// positive ID is kept as given. Each row is matched back by its number in a numbered
			// copy of INSERTED, so it is inserted once, under its own ID. The duplicate-name check
			// compares against existing rows only, not against other rows in the same insert. The
			// abbreviation check uses LEN < 1, so a NULL abbreviation passes. The log uses LOTID 2
			// and writes the new key.
			DBSO._Text = @"
CREATE TRIGGER AutoTrigger_PAN_Panstwa_Insert
ON PAN_Panstwa
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'PAN_Panstwa'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'PAN_Panstwa'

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
    IF EXISTS (SELECT i.PAN_ID FROM INSERTED i, PAN_Panstwa x WHERE i.PAN_ID = x.PAN_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PAN_ID FROM INSERTED i WHERE i.PAN_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PAN_ID FROM INSERTED i WHERE LEN(i.PAN_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PAN_ID FROM INSERTED i, PAN_Panstwa x WHERE i.PAN_Nazwa = x.PAN_Nazwa)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takiej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PAN_ID FROM INSERTED i WHERE i.PAN_CzyVAT IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Czy jest podatek VAT ?.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PAN_ID FROM INSERTED i WHERE i.PAN_WALID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Waluta w państwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PAN_ID from inserted i where len(i.PAN_Skrot) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustym skrócie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PAN_WALID FROM INSERTED i 
        WHERE PAN_WALID IS NOT NULL AND PAN_WALID NOT IN (SELECT WAL_ID FROM WAL_Waluty))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem WAL_Waluty.'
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
    WHERE TAM_TabelaNazwa = 'PAN_Panstwa' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #PAN_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, PAN_ID FROM #PAN_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'PAN_Panstwa', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO PAN_Panstwa with (ROWLOCK) (
       PAN_ID, 
       PAN_Nazwa, 
       PAN_CzyVAT, 
       PAN_WALID, 
       PAN_CzyDomyslne, 
       PAN_Skrot ) 
    SELECT
       @ustalony_id, 
       PAN_Nazwa, 
       PAN_CzyVAT, 
       PAN_WALID, 
       PAN_CzyDomyslne, 
       PAN_Skrot 
    FROM #PAN_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
        SELECT
            @strObiekt = PAN_Nazwa
        FROM #PAN_Dodane 
        WHERE NrWiersza_Dodane = @nr_wiersza

        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Dodano [' +  @strObiekt + '] w tabeli [' + @NazwaTabeliMianownik + ']'
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 2,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @ustalony_id,
            @LOG_Tabela = 'PAN_Panstwa',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'PAN_Panstwa'

END
";
			// The log text is 'Dodano [name] w tabeli [PAN_Panstwa]' with LOPID 1. It is built
			// only in the same branch whose checks reject NULL names, so the concatenation does
			// not turn NULL there. Sessions with a listed application name insert without
			// validation or logging.
			return DBSO;
		}
	}
}
