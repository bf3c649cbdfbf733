/*
 * Builds an INSTEAD OF INSERT trigger on PXA_PosXArt as a DBStoredObject of type TR. Because the
 * trigger replaces the insert, rows reach the table only through its own INSERT. When APP_NAME()
 * is none of the three listed names, it first rejects IDs already in the table, NULL foreign keys
 * and links to missing POS, ZDI, ZGZ or ART rows. It may also refuse the insert, depending on
 * station and table flags. It then inserts each row under an assigned ID and calls
 * spTZM_ZapiszZmiane once per statement.
 */
using TortaDor;

	/// <summary>
	/// Klasa tworzy wyzwalacz PXA_PosXArt_Insert
	/// </summary>
	

namespace LorroVia
{

	/// <summary>
	/// Holds only the static factory below and keeps no state, so each call returns a new
	/// DBStoredObject.
	/// </summary>
	public class AutoTrigger_PXA_PosXArt_Insert
	{
        /// <summary>
        /// The checks stop at the first failure: the script raises severity 16, rolls back the
        /// whole transaction including the caller's statement, and returns before any row is
        /// inserted.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // Station flags come from the newest STA_Stanowiska row whose STA_NazwaKomputera
            // equals HOST_NAME(). If no row matches, SELECT TOP 1 assigns nothing, so
            // @runCzyCentrala keeps its default 1 and the central-only check cannot fire. A
            // missing TAM_TabeleMetadane row likewise leaves the defaults 1, 0 and 1.
            DBStoredObject dbObj = new DBStoredObject();
            // The central-only check fires only when all of these hold: the station is not central
            // (0), and the table's flags read two-way sending 0, non-deletable 0 and send-data 1.
            // The last activity must also be earlier than eleven months from now.
            // @runCzyBylaZmianaIstotnychPol is fixed at 1 for inserts. A NULL activity date is
            // treated as now, so it meets the date test.
            dbObj._Name = "AutoTrigger_PXA_PosXArt_Insert" ;
            // Sessions with the three listed application names skip every check but still go
            // through the ID assignment and insert loop. Numbering is needed because rows can
            // share an ID. For example, two inserted rows both with ID 0 would each match both
            // rows if matched by ID and be inserted twice; their numbers 1 and 2 keep them apart.
            dbObj._Typ = DBStoredObjectTypes.TR ;
            // An id of NULL or at most 0 gets a fresh one from spPodajIDDlaTabeli. For example,
            // inserting ids 0 and 57 gives the first a generated id and keeps 57. Each row is
            // matched back by its number in a numbered copy of INSERTED, so it is inserted once,
            // under its own ID.
            dbObj._Text = @"
CREATE TRIGGER AutoTrigger_PXA_PosXArt_Insert
ON PXA_PosXArt
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'PXA_PosXArt'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'PXA_PosXArt'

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
    IF EXISTS (SELECT i.PXA_ID FROM INSERTED i, PXA_PosXArt x WHERE i.PXA_ID = x.PXA_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PXA_ID FROM INSERTED i WHERE i.PXA_POSID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Posiłek.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PXA_ID FROM INSERTED i WHERE i.PXA_ZDIID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Dieta.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PXA_ID FROM INSERTED i WHERE i.PXA_ZGZID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Grupa żywionych.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PXA_ID FROM INSERTED i WHERE i.PXA_ARTID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Artykuł.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PXA_POSID FROM INSERTED i 
        WHERE PXA_POSID IS NOT NULL AND PXA_POSID NOT IN (SELECT POS_ID FROM POS_Posilki))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem POS_Posilki.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PXA_ZDIID FROM INSERTED i 
        WHERE PXA_ZDIID IS NOT NULL AND PXA_ZDIID NOT IN (SELECT ZDI_ID FROM ZDI_ZywienieDiety))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ZDI_ZywienieDiety.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PXA_ZGZID FROM INSERTED i 
        WHERE PXA_ZGZID IS NOT NULL AND PXA_ZGZID NOT IN (SELECT ZGZ_ID FROM ZGZ_ZywienieGrupyZywieniowe))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ZGZ_ZywienieGrupyZywieniowe.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PXA_ARTID FROM INSERTED i 
        WHERE PXA_ARTID IS NOT NULL AND PXA_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))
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
    WHERE TAM_TabelaNazwa = 'PXA_PosXArt' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #PXA_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, PXA_ID FROM #PXA_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'PXA_PosXArt', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO PXA_PosXArt with (ROWLOCK) (
       PXA_ID, 
       PXA_POSID, 
       PXA_ZDIID, 
       PXA_ZGZID, 
       PXA_ARTID ) 
    SELECT
       @ustalony_id, 
       PXA_POSID, 
       PXA_ZDIID, 
       PXA_ZGZID, 
       PXA_ARTID 
    FROM #PXA_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'PXA_PosXArt'

END
";

            // spTZM_ZapiszZmiane runs once, after the cursor is closed, even when INSERTED is
            // empty and the loop did nothing.
            return dbObj;
        }
    }
}
