/*
 * Supplies the text of an INSTEAD OF INSERT trigger on SSX_SchematySurowcowPowiazania, stored with
 * its name and TR tag. For clients whose application name is not one of the three listed, the
 * trigger validates the inserted rows and applies the same central-workstation check as the delete
 * trigger, aborting the whole statement on the first failure. The three listed names skip all of
 * that. All callers' rows then go through a cursor one at a time, and each row with a null or
 * non-positive SSX_ID gets a new ID from spPodajIDDlaTabeli. Finally one change is recorded
 * through spTZM_ZapiszZmiane for the whole statement.
 */
using System.Data.SqlClient;
using System.Transactions;
using TortaDor;

namespace LorroVia
{
	public class AutoTrigger_SSX_SchematySurowcowPowiazania_Insert
	{
		/// <summary>
		/// Returns a new object on each call; the trigger is only described here, not created.
		/// </summary>
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject StoredObject = new DBStoredObject();
			StoredObject._Name = "AutoTrigger_SSX_SchematySurowcowPowiazania_Insert";
			StoredObject._Typ = DBStoredObjectTypes.TR;
			// The checks run in a fixed order and stop at the first hit: an ID already in the
			// table, null SSX_SSNID, null SSX_LOKID, null SSX_Opis, SSX_SSNID missing from
			// SSN_SchematySurowcowNaglowki, SSX_LOKID missing from LOK_Lokale, then the central
			// check. The duplicate test sees only rows stored before this statement. Rows are
			// copied to #SSX_Dodane with a row number, so that each cursor step selects exactly
			// one row even when several share the same SSX_ID. Example: IDs 0, 0 and 57 yield two
			// generated IDs, and 57 is kept.
			StoredObject._Text = @"
CREATE TRIGGER AutoTrigger_SSX_SchematySurowcowPowiazania_Insert
ON SSX_SchematySurowcowPowiazania
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'SSX_SchematySurowcowPowiazania'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'SSX_SchematySurowcowPowiazania'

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
    IF EXISTS (SELECT i.SSX_ID FROM INSERTED i, SSX_SchematySurowcowPowiazania x WHERE i.SSX_ID = x.SSX_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SSX_ID FROM INSERTED i WHERE i.SSX_SSNID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola <H> powiązanie do nagłowka.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SSX_ID FROM INSERTED i WHERE i.SSX_LOKID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Lokal.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SSX_ID FROM INSERTED i WHERE i.SSX_Opis IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Opis.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SSX_SSNID FROM INSERTED i 
        WHERE SSX_SSNID IS NOT NULL AND SSX_SSNID NOT IN (SELECT SSN_ID FROM SSN_SchematySurowcowNaglowki))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SSN_SchematySurowcowNaglowki.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SSX_LOKID FROM INSERTED i 
        WHERE SSX_LOKID IS NOT NULL AND SSX_LOKID NOT IN (SELECT LOK_ID FROM LOK_Lokale))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem LOK_Lokale.'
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
    WHERE TAM_TabelaNazwa = 'SSX_SchematySurowcowPowiazania' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #SSX_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, SSX_ID FROM #SSX_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'SSX_SchematySurowcowPowiazania', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO SSX_SchematySurowcowPowiazania with (ROWLOCK) (
       SSX_ID, 
       SSX_SSNID, 
       SSX_LOKID, 
       SSX_Opis ) 
    SELECT
       @ustalony_id, 
       SSX_SSNID, 
       SSX_LOKID, 
       SSX_Opis 
    FROM #SSX_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'SSX_SchematySurowcowPowiazania'

END
";
		return StoredObject;
		}
	}
}
