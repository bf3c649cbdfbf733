/*
 * Supplies the SQL text of an INSTEAD OF INSERT trigger on AIZ_ArtykulyIndeksyZewnetrzne, packed
 * into a DBStoredObject together with its name and type. For ordinary callers the trigger runs its
 * checks in a fixed order: ID clash with stored rows, the required AIZ_ARTID, AIZ_TypKodu and
 * AIZ_Kod, the article's presence in ART_Artykuly, and then the head-office rule read from
 * STA_Stanowiska and TAM_TabeleMetadane. The first failed check raises an error, rolls back and
 * returns before any row is written. Rows that pass are copied to a numbered temp table and
 * inserted one at a time through a cursor.
 */
namespace LorroVia
{
    using TortaDor;
    /// <summary>
    /// Builds the INSTEAD OF INSERT trigger for AIZ_ArtykulyIndeksyZewnetrzne. Rows from S4HSerwis,
    /// S4HSerwisApp or SQLRemoting skip every validation and the head-office check, and only get
    /// IDs assigned and inserted.
    /// </summary>
    public class AutoTrigger_AIZ_ArtykulyIndeksyZewnetrzne_Insert
    {
        /// <summary>
        /// Builds and returns the definition only; no SQL runs here, and each call creates a fresh
        /// object.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
			// Example: inserting rows with AIZ_ID NULL, 0 and 57 calls spPodajIDDlaTabeli for the
			// first two and stores the third as 57. If 57 is already stored, an ordinary caller
			// gets the duplicate-ID error and none of the three rows is written. That check
			// compares INSERTED only with rows already stored.
			DBStoredObject dbObj = new DBStoredObject();
			// The name equals the trigger name inside the CREATE TRIGGER text assigned to _Text.
			dbObj._Name = "AutoTrigger_AIZ_ArtykulyIndeksyZewnetrzne_Insert";
			// The head-office check refuses the insert only when all of these hold: a workstation
			// row for HOST_NAME() is found with VSSP_CzyCentrala 0; its last activity, or now when
			// null, is earlier than eleven months ahead; and the metadata row gives two-way
			// sending 0, non-deletable 0 and send data 1. If either lookup finds no row, the
			// preset values stay and the insert goes ahead.
			dbObj._Typ = DBStoredObjectTypes.TR;
			// A row whose AIZ_ID is null, zero or negative gets a new ID from spPodajIDDlaTabeli;
			// any other ID is kept. Each inserted row is numbered and inserted once, on its own
			// cursor pass.
			dbObj._Text = @"
CREATE TRIGGER AutoTrigger_AIZ_ArtykulyIndeksyZewnetrzne_Insert
ON AIZ_ArtykulyIndeksyZewnetrzne
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'AIZ_ArtykulyIndeksyZewnetrzne'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'AIZ_ArtykulyIndeksyZewnetrzne'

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
    IF EXISTS (SELECT i.AIZ_ID FROM INSERTED i, AIZ_ArtykulyIndeksyZewnetrzne x WHERE i.AIZ_ID = x.AIZ_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.AIZ_ID FROM INSERTED i WHERE i.AIZ_ARTID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola AIZ_ARTID.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.AIZ_ID FROM INSERTED i WHERE i.AIZ_TypKodu IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola AIZ_TypKodu.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.AIZ_ID FROM INSERTED i WHERE i.AIZ_Kod IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola AIZ_Kod.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.AIZ_ARTID FROM INSERTED i 
        WHERE AIZ_ARTID IS NOT NULL AND AIZ_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))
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
    WHERE TAM_TabelaNazwa = 'AIZ_ArtykulyIndeksyZewnetrzne' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @lp BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS Lp, AIZ_ID, AIZ_ARTID, AIZ_TypKodu, AIZ_Kod INTO #AIZ_Dodane FROM INSERTED
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT Lp, AIZ_ID FROM #AIZ_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @lp, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'AIZ_ArtykulyIndeksyZewnetrzne', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO AIZ_ArtykulyIndeksyZewnetrzne with (ROWLOCK) (
       AIZ_ID, 
       AIZ_ARTID, 
       AIZ_TypKodu, 
       AIZ_Kod ) 
    SELECT
       @ustalony_id, 
       AIZ_ARTID, 
       AIZ_TypKodu, 
       AIZ_Kod 
    FROM #AIZ_Dodane 
    WHERE Lp = @lp

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane
DROP TABLE #AIZ_Dodane

exec dbo.spTZM_ZapiszZmiane 'AIZ_ArtykulyIndeksyZewnetrzne'

END
";
			// In the returned text, spTZM_ZapiszZmiane is called once per insert statement after
			// every row, for service callers too.
			return dbObj;
        }
    }
}
