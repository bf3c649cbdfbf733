/*
 * Builds the text of an INSTEAD OF INSERT trigger for RST_RezerwacjeStatusy, with its name and
 * type, and runs nothing itself. For sessions outside the service names, the trigger checks the
 * whole INSERTED set for ID clashes and name rules. It then reads the HOST_NAME() workstation and
 * the table's metadata to apply the headquarters rule. Every session then copies INSERTED into a
 * numbered temp table and walks it with a cursor, settling each row's ID and inserting it. Finally
 * it calls spTZM_ZapiszZmiane once.
 */
using TortaDor;

namespace LorroVia
{
	/// <summary>
	/// Builds the INSTEAD OF INSERT trigger for RST_RezerwacjeStatusy. The three service
	/// application names skip every check.
	/// </summary>
	public class AutoTrigger_RST_RezerwacjeStatusy_Insert
	{	
		/// <summary>
		/// The ID clash check compares only the supplied RST_ID values with stored rows. A null ID
		/// never clashes, and two rows in one statement that share a new positive ID both pass.
		/// During the loop, an RST_ID that is null, 0 or below is replaced by the value
		/// spPodajIDDlaTabeli returns, while a positive one is kept. A row sent with 0 gets a fresh
		/// ID, and one sent with 15 is inserted as 15. Service sessions skip the checks but not
		/// this ID step.
		/// </summary>
		public static DBStoredObject CreateStoredObject()
		{
			// @runCzyBylaZmianaIstotnychPol starts at 1 here, so the headquarters rule on insert
			// depends only on the workstation and metadata values. With no station row for
			// HOST_NAME(), @runCzyCentrala stays 1 and inserts go through. Apart from the settled
			// ID, only RST_Nazwa and RST_CzyDomyslny are copied from INSERTED.
			DBStoredObject dbObject = new DBStoredObject();
			// Keep this name equal to the trigger name inside the script; the two are written
			// separately.
			dbObject._Name = "AutoTrigger_RST_RezerwacjeStatusy_Insert";
			dbObject._Typ = DBStoredObjectTypes.TR;
			// RST_Nazwa must be non-null, non-empty and not already present in the table. Names
			// are compared only against stored rows, so two equal names in one batch both pass.
			// LEN ignores trailing spaces, so a name made only of spaces counts as empty. Each row
			// is matched back by its number in a numbered copy of INSERTED, so it is inserted
			// once, under its own ID. Any broken rule rolls back the whole statement.
			dbObject._Text = @"
CREATE TRIGGER AutoTrigger_RST_RezerwacjeStatusy_Insert
ON RST_RezerwacjeStatusy
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'RST_RezerwacjeStatusy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'RST_RezerwacjeStatusy'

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
    IF EXISTS (SELECT i.RST_ID FROM INSERTED i, RST_RezerwacjeStatusy x WHERE i.RST_ID = x.RST_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RST_ID FROM INSERTED i WHERE i.RST_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RST_ID FROM INSERTED i WHERE LEN(i.RST_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RST_ID FROM INSERTED i, RST_RezerwacjeStatusy x WHERE i.RST_Nazwa = x.RST_Nazwa)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takiej nazwie.'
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
    WHERE TAM_TabelaNazwa = 'RST_RezerwacjeStatusy' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #RST_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, RST_ID FROM #RST_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'RST_RezerwacjeStatusy', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO RST_RezerwacjeStatusy with (ROWLOCK) (
       RST_ID, 
       RST_Nazwa, 
       RST_CzyDomyslny ) 
    SELECT
       @ustalony_id, 
       RST_Nazwa, 
       RST_CzyDomyslny 
    FROM #RST_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'RST_RezerwacjeStatusy'

END
";
			// The object is only returned; the trigger takes effect once _Text is executed against
			// the database.
			return dbObject;
		}
	}
}
