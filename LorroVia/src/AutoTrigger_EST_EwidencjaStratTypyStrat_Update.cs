/*
 * Produces the definition of an INSTEAD OF UPDATE trigger as a DBStoredObject holding its name,
 * type TR and SQL text. For ordinary sessions the trigger first checks the whole statement: the
 * key is unchanged, names are present, non-empty and unique, and a price is present. It then reads
 * the calling workstation's settings by HOST_NAME and the table's metadata row. A cursor walks
 * each new row, compares it with the stored row, may block the edit at a branch, writes the row
 * back and logs it. After the loop, spTZM_ZapiszZmiane records the table change once per
 * statement.
 */
namespace LorroVia
{
	using TortaDor;

	/// <summary>
	/// Builds the INSTEAD OF UPDATE trigger for EST_EwidencjaStratTypyStrat. Sessions whose
	/// APP_NAME is S4HSerwis, S4HSerwisApp or SQLRemoting skip validation, the head-office check
	/// and logging, but their rows are still written and the change is still recorded.
	/// </summary>
	public class AutoTrigger_EST_EwidencjaStratTypyStrat_Update
	{
		/// <summary>
		/// Returns a fresh definition on each call; only name, type and text are set.
		/// </summary>
		public static DBStoredObject CreateStoredObject()
		{
			// The statement-wide checks in the text run before any row is written. LEN ignores
			// trailing spaces, so a name made only of spaces fails the empty-name check. The
			// uniqueness check compares the new names with the rows still stored, so swapping two
			// names in one statement fails: A 'X' and B 'Y' becoming A 'Y' and B 'X' finds B still
			// holding 'Y', and the error is raised.
			DBStoredObject dbObj = new DBStoredObject();
			// Must match the CREATE TRIGGER name in the text below.
			dbObj._Name = "AutoTrigger_EST_EwidencjaStratTypyStrat_Update";
			// The head-office variables start at values that never fire the branch block. If no
			// workstation matches HOST_NAME, @runCzyCentrala stays 1, and without a metadata row
			// two-way sending stays 1. The field-change flag is not reset inside the loop, so once
			// one row differs from its stored version, every later row counts as changed too.
			// Fields are compared with <>, so a NULL old value does not set the flag.
			dbObj._Typ = DBStoredObjectTypes.TR;
			// Because the trigger replaces the update, the cursor must re-issue the UPDATE for
			// every row; skipping it would silently drop the edit. Any rule that fails raises
			// severity 16 and rolls back the whole statement, not just one row.
			dbObj._Text = @"
CREATE TRIGGER AutoTrigger_EST_EwidencjaStratTypyStrat_Update
ON EST_EwidencjaStratTypyStrat
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'EST_EwidencjaStratTypyStrat'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'EST_EwidencjaStratTypyStrat'

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime  
set @runCzyCentrala = 1
set @runCzyWysylkaDwukierunkowa  = 1
set @runCzyBylaZmianaIstotnychPol  = 0
set @runCzyTabelaNieusuwalna  = 0
set @runCzyWysylacDane  = 1
DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 
IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    SET @AppName = @AppName 
    IF UPDATE (EST_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.EST_ID FROM INSERTED i WHERE i.EST_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (EST_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.EST_ID FROM INSERTED i WHERE LEN(i.EST_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.EST_ID FROM INSERTED i, EST_EwidencjaStratTypyStrat x WHERE i.EST_Nazwa = x.EST_Nazwa and i.EST_ID <> x.EST_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takiej nazwie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.EST_ID FROM INSERTED i WHERE i.EST_Cena IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Średni koszt do tabeli ' + @NazwaTabeliMianownik + '.'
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
    FROM dbo.TAM_TabeleMetadane with (NOLOCK)
    WHERE TAM_TabelaNazwa = 'EST_EwidencjaStratTypyStrat' 

END 

DECLARE 
    @EST_ID int, 
    @EST_Nazwa nvarchar(50), 
    @EST_Cena decimal(9, 2) 

DECLARE 
    @EST_ID_old int, 
    @EST_Nazwa_old nvarchar(50), 
    @EST_Cena_old decimal(9, 2) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    EST_ID, 
    EST_Nazwa, 
    EST_Cena FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @EST_ID, 
       @EST_Nazwa, 
       @EST_Cena 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @EST_ID_old = EST_ID , 
            @EST_Nazwa_old = EST_Nazwa , 
            @EST_Cena_old = EST_Cena  
        FROM EST_EwidencjaStratTypyStrat
        WHERE EST_ID = @EST_ID

        if (
            @EST_ID <> @EST_ID_old or 
            @EST_Nazwa <> @EST_Nazwa_old or 
            @EST_Cena <> @EST_Cena_old 
        )
        BEGIN 
            set @runCzyBylaZmianaIstotnychPol = 1 
        END 

        if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1  and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
        BEGIN 
            SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END 
    END
    UPDATE EST_EwidencjaStratTypyStrat with (ROWLOCK) SET 
       EST_ID = @EST_ID, 
       EST_Nazwa = @EST_Nazwa, 
       EST_Cena = @EST_Cena 
    WHERE EST_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT EST_ID FROM DELETED) ELSE @EST_ID END

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @EST_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @EST_ID,
            @LOG_Tabela = 'EST_EwidencjaStratTypyStrat',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'EST_EwidencjaStratTypyStrat'

END
";
			// Only the text is built here, and nothing runs against the database. In the cursor's
			// UPDATE, a one-row statement matches on the DELETED key, so a service session that
			// changes EST_ID from 5 to 7 updates the row still keyed 5. When several rows are
			// updated, the new key from the cursor is used for matching instead.
			return dbObj;
		}
	}
}
