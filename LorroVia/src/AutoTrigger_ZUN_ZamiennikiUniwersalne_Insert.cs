/*
 * Builds the stored-object record for an INSTEAD OF INSERT trigger on ZUN_ZamiennikiUniwersalne:
 * CreateStoredObject fills in a name, a type and the full T-SQL text and returns the object,
 * keeping no state between calls. In the trigger, the inserted rows first pass checks unless
 * APP_NAME() is one of the three service names. The station and table metadata then decide whether
 * a branch may add rows. A cursor inserts the rows one at a time, and a single call to
 * spTZM_ZapiszZmiane closes the statement.
 */
using TortaDor;

namespace LorroVia
{

    /// <summary>
    /// Has no fields or instance members; its one static method carries all of its work.
    /// </summary>
    public class AutoTrigger_ZUN_ZamiennikiUniwersalne_Insert
    {
        /// <summary>
        /// Takes no input, so every call builds the same name, type and text; changing the trigger
        /// means editing the string assigned to _Text.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
        	// A new object is made on each call, so callers never share one instance.
        	DBStoredObject theStoredObject = new DBStoredObject();
        	// This name is the same as the one in the CREATE TRIGGER statement below; changing one
        	// without the other leaves the object's name and the created trigger apart.
        	theStoredObject._Name = "AutoTrigger_ZUN_ZamiennikiUniwersalne_Insert";
            // In the branch check below, each variable keeps its SET default when its SELECT finds
            // no row. With no station matching HOST_NAME(), @runCzyCentrala stays 1 and the
            // refusal cannot fire; with no TAM_TabeleMetadane row, two-way sending stays 1 with
            // the same result. @runCzyBylaZmianaIstotnychPol is fixed at 1, so every insert counts
            // as a change. A NULL last-activity date is taken as GETDATE(). All field checks run
            // before this check, so their messages come first.
            theStoredObject._Typ = DBStoredObjectTypes.TR;
            // Outside the three service applications, the whole insert is refused if any row
            // reuses an existing ID, has an empty name, or lacks either article ID or points to a
            // missing article. It is likewise refused if it comes from a branch station under the
            // head-office flags. LEN ignores trailing spaces, so a name of spaces only counts as
            // empty; a NULL name passes. Each row is then inserted separately: an ID that is NULL,
            // 0 or negative is replaced by one from spPodajIDDlaTabeli, and a positive ID is kept.
            // Each row is matched back by its number in a numbered copy of INSERTED, so it is
            // inserted once, under its own ID.
            theStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_ZUN_ZamiennikiUniwersalne_Insert
ON ZUN_ZamiennikiUniwersalne
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ZUN_ZamiennikiUniwersalne'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ZUN_ZamiennikiUniwersalne'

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
    IF EXISTS (SELECT i.ZUN_ID FROM INSERTED i, ZUN_ZamiennikiUniwersalne x WHERE i.ZUN_ID = x.ZUN_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZUN_ID FROM INSERTED i WHERE LEN(i.ZUN_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZUN_ID FROM INSERTED i WHERE i.ZUN_ARTIDCoZamieniamy IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Co zamieniamy ?.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZUN_ID FROM INSERTED i WHERE i.ZUN_ARTIDCzymZamieniamy IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Czym zamieniamy?.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ZUN_ARTIDCoZamieniamy FROM INSERTED i 
        WHERE ZUN_ARTIDCoZamieniamy IS NOT NULL AND ZUN_ARTIDCoZamieniamy NOT IN (SELECT ART_ID FROM ART_Artykuly))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ZUN_ARTIDCzymZamieniamy FROM INSERTED i 
        WHERE ZUN_ARTIDCzymZamieniamy IS NOT NULL AND ZUN_ARTIDCzymZamieniamy NOT IN (SELECT ART_ID FROM ART_Artykuly))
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
    WHERE TAM_TabelaNazwa = 'ZUN_ZamiennikiUniwersalne' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #ZUN_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, ZUN_ID FROM #ZUN_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'ZUN_ZamiennikiUniwersalne', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO ZUN_ZamiennikiUniwersalne with (ROWLOCK) (
       ZUN_ID, 
       ZUN_Nazwa, 
       ZUN_ARTIDCoZamieniamy, 
       ZUN_ARTIDCzymZamieniamy, 
       ZUN_WspolczynnikIlosci ) 
    SELECT
       @ustalony_id, 
       ZUN_Nazwa, 
       ZUN_ARTIDCoZamieniamy, 
       ZUN_ARTIDCzymZamieniamy, 
       ZUN_WspolczynnikIlosci 
    FROM #ZUN_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'ZUN_ZamiennikiUniwersalne'

END
";
            // ROW_NUMBER is ordered by (SELECT NULL), so the order in which rows receive new IDs
            // from spPodajIDDlaTabeli is not fixed. A refusal raises severity 16 and rolls the
            // transaction back before any row is inserted. Otherwise spTZM_ZapiszZmiane runs once
            // for the whole statement, after the last row, even when INSERTED is empty.
            return theStoredObject;
		}
	}
}
