/*
 * Builds a descriptor whose text creates an INSTEAD OF INSERT trigger on SXT_SspXTor, so inserts
 * pass through the trigger rather than straight into the table. For callers other than the three
 * named service applications, the trigger first validates all inserted rows at once. It then looks
 * up the calling workstation by HOST_NAME() and the table's metadata to decide whether a branch
 * site may insert. Every caller then reaches the cursor loop, which inserts rows one at a time,
 * and the trigger ends with one spTZM_ZapiszZmiane call for the table. Any refusal raises severity
 * 16 and rolls back the whole transaction.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the INSTEAD OF INSERT trigger for SXT_SspXTor, which checks keys and references and
    /// assigns IDs where none were given.
    /// </summary>
    public class AutoTrigger_SXT_SspXTor_Insert
    {
        /// <summary>
        /// Static and without shared state. In the trigger text, a branch refusal needs both a
        /// workstation row matching HOST_NAME() and a metadata row for the table. Without the
        /// first, the site flag keeps its default of 1. Without the second, the two-way flag keeps
        /// its default of 1. Either way the insert is allowed. A null last-activity date is
        /// replaced by the current time, which is earlier than eleven months ahead, so it does not
        /// stop a refusal.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            // Each call creates a new descriptor, so changing a returned object does not affect
            // later calls.
            DBStoredObject ret = new DBStoredObject();
            // The name repeats the one given in the CREATE TRIGGER statement inside the text.
            ret._Name = "AutoTrigger_SXT_SspXTor_Insert";
            // Rows in a multi-row insert get generated IDs in no defined order, because the
            // numbered copy of INSERTED is built with ORDER BY (SELECT NULL).
            ret._Typ = DBStoredObjectTypes.TR;
            // An explicit ID that already exists is refused. Both references must be non-null and
            // must exist in their parent tables. A row with a null, zero or negative ID gets a new
            // ID from spPodajIDDlaTabeli. Each row is matched back by its number in a numbered
            // copy of INSERTED, so it is inserted once, under its own ID. The site check uses a
            // change flag that starts at 1, so any insert from a restricted branch is refused.
            ret._Text = @"
CREATE TRIGGER AutoTrigger_SXT_SspXTor_Insert
ON SXT_SspXTor
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'SXT_SspXTor'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'SXT_SspXTor'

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
    IF EXISTS (SELECT i.SXT_ID FROM INSERTED i, SXT_SspXTor x WHERE i.SXT_ID = x.SXT_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXT_ID FROM INSERTED i WHERE i.SXT_SSPID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Stanowisko sprzedaży.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXT_ID FROM INSERTED i WHERE i.SXT_TORID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Typ otwarcia rachunku.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SXT_SSPID FROM INSERTED i 
        WHERE SXT_SSPID IS NOT NULL AND SXT_SSPID NOT IN (SELECT SSP_ID FROM SSP_StanowiskaSprzedazy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SSP_StanowiskaSprzedazy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SXT_TORID FROM INSERTED i 
        WHERE SXT_TORID IS NOT NULL AND SXT_TORID NOT IN (SELECT TOR_ID FROM TOR_TypyOtwarciaRachunku))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem TOR_TypyOtwarciaRachunku.'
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
    WHERE TAM_TabelaNazwa = 'SXT_SspXTor' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #SXT_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, SXT_ID FROM #SXT_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'SXT_SspXTor', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO SXT_SspXTor with (ROWLOCK) (
       SXT_ID, 
       SXT_SSPID, 
       SXT_TORID, 
       SXT_Kolejnosc, 
       SXT_CzyZablokowacNapiwki ) 
    SELECT
       @ustalony_id, 
       SXT_SSPID, 
       SXT_TORID, 
       SXT_Kolejnosc, 
       SXT_CzyZablokowacNapiwki 
    FROM #SXT_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'SXT_SspXTor'

END
";
            // The descriptor is returned without touching the database, and nothing here runs the
            // trigger text.
            return ret;

        }
    }
}
