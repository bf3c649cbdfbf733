/*
 * Produces a DBStoredObject whose text is an INSTEAD OF INSERT trigger, so SQL Server runs the
 * script in place of the insert and rows reach the table only through the script's own INSERT. The
 * script first runs set-wide checks on INSERTED. It then reads the workstation row matched by
 * HOST_NAME and the table's metadata row to apply the head-office rule. Only after all checks pass
 * does it copy INSERTED into a temp table and walk it with a cursor. @AppName is read once at the
 * start and gates both the checks and the per-row block inside the loop.
 */
using TortaDor;

namespace LorroVia
{
	/// <summary>
	/// Builds the INSTEAD OF INSERT trigger for ZGW_ZywienieGrupyZywienioweWycena. It rejects
	/// duplicate IDs, a missing group and links to missing records, then inserts row by row.
	/// </summary>
	public class AutoTrigger_ZGW_ZywienieGrupyZywienioweWycena_Insert
	{

        /// <summary>
        /// Returns the trigger description; the T-SQL lives in _Text.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // A new description is built on each call and filled by the three assignments below,
            // and nothing here touches a database. In the script, the duplicate test joins
            // INSERTED to the table on ZGW_ID. A row whose ID is NULL never matches that join, so
            // it passes the test and gets a new ID later in the loop.
            var dbStoredObject = new DBStoredObject();
            // This is the same string the script uses in CREATE TRIGGER, so the object's name and
            // the trigger it creates agree.
            dbStoredObject._Name = "AutoTrigger_ZGW_ZywienieGrupyZywienioweWycena_Insert";
			// TR marks the object as a trigger, matching the CREATE TRIGGER text. In the script,
			// each failed check raises a severity 16 error, rolls back the caller's whole
			// transaction and returns, so one bad row stops the statement and no row is inserted.
			// The head-office test refuses only when every condition holds. For example, a
			// workstation with VSSP_CzyCentrala 0, whose metadata gives two-way sending 0,
			// undeletable 0 and send-data 1, is refused. If no workstation row matches HOST_NAME,
			// @runCzyCentrala keeps its default of 1 and the insert goes ahead.
			dbStoredObject._Typ = DBStoredObjectTypes.TR;
            // Every insert counts as a significant change, so the head-office test here depends
            // only on the workstation and the metadata. Each row is matched back by its number in
            // a numbered copy of INSERTED, so it is inserted once, under its own ID. Rows whose ID
            // is NULL, zero or negative get a new ID from spPodajIDDlaTabeli; positive IDs are
            // kept as given. The block that sets @strObiekt writes no log entry. As in the update
            // trigger, service sessions bypass all checks, and
            // spTZM_ZapiszZmiane runs once at the end of the statement.
            dbStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_ZGW_ZywienieGrupyZywienioweWycena_Insert
ON ZGW_ZywienieGrupyZywienioweWycena
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ZGW_ZywienieGrupyZywienioweWycena'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ZGW_ZywienieGrupyZywienioweWycena'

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
    IF EXISTS (SELECT i.ZGW_ID FROM INSERTED i, ZGW_ZywienieGrupyZywienioweWycena x WHERE i.ZGW_ID = x.ZGW_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZGW_ID FROM INSERTED i WHERE i.ZGW_ZGZID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola <H> Grupa żywionych.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ZGW_ZGZID FROM INSERTED i 
        WHERE ZGW_ZGZID IS NOT NULL AND ZGW_ZGZID NOT IN (SELECT ZGZ_ID FROM ZGZ_ZywienieGrupyZywieniowe))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ZGZ_ZywienieGrupyZywieniowe.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ZGW_POSID1 FROM INSERTED i 
        WHERE ZGW_POSID1 IS NOT NULL AND ZGW_POSID1 NOT IN (SELECT POS_ID FROM POS_Posilki))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem POS_Posilki.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ZGW_POSID2 FROM INSERTED i 
        WHERE ZGW_POSID2 IS NOT NULL AND ZGW_POSID2 NOT IN (SELECT POS_ID FROM POS_Posilki))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem POS_Posilki.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ZGW_POSID3 FROM INSERTED i 
        WHERE ZGW_POSID3 IS NOT NULL AND ZGW_POSID3 NOT IN (SELECT POS_ID FROM POS_Posilki))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem POS_Posilki.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ZGW_ARTID FROM INSERTED i 
        WHERE ZGW_ARTID IS NOT NULL AND ZGW_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))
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
    WHERE TAM_TabelaNazwa = 'ZGW_ZywienieGrupyZywienioweWycena' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #ZGW_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, ZGW_ID FROM #ZGW_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'ZGW_ZywienieGrupyZywienioweWycena', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO ZGW_ZywienieGrupyZywienioweWycena with (ROWLOCK) (
       ZGW_ID, 
       ZGW_ZGZID, 
       ZGW_POSID1, 
       ZGW_POSID2, 
       ZGW_POSID3, 
       ZGW_Wspolczynnik, 
       ZGW_Cena, 
       ZGW_ARTID ) 
    SELECT
       @ustalony_id, 
       ZGW_ZGZID, 
       ZGW_POSID1, 
       ZGW_POSID2, 
       ZGW_POSID3, 
       ZGW_Wspolczynnik, 
       ZGW_Cena, 
       ZGW_ARTID 
    FROM #ZGW_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'ZGW_ZywienieGrupyZywienioweWycena'

END
";
            // Only the description is returned. In the script, a NULL STA_DataOstatniejAktywnosci
            // becomes GETDATE(), which is earlier than GETDATE() plus eleven months, so that date
            // term lets the test go on. If no metadata row exists, two-way sending stays 1 and the
            // test passes. ZGW_Wspolczynnik and ZGW_Cena are copied as given, with no check.
            return dbStoredObject;
        }
        
	}
}
