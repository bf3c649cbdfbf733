/*
 * Produces the SQL Server definition of an INSTEAD OF INSERT trigger on SXU_SspXFer, which links a
 * sales station to a bill-screen function with an optional shortcut key and an order. The
 * definition is returned as a TortaDor.DBStoredObject. The trigger replaces the insert: it
 * validates the batch, then re-inserts the rows one at a time from a numbered temp copy using a
 * cursor. The trigger's own INSERT into the same table does not fire this INSTEAD OF trigger
 * again. It ends with a single spTZM_ZapiszZmiane call for the table.
 */
namespace LorroVia 
{ 
    /// <summary>
    /// Holds only the factory below and keeps no state.
    /// </summary>
    public class AutoTrigger_SXU_SspXFer_Insert 
    { 
        /// <summary>
        /// Fills three fields of a fresh object and does not itself run the SQL.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject() 
        { 
            TortaDor.DBStoredObject objDBStoredObject = new TortaDor.DBStoredObject(); 

            // Must stay equal to the name after CREATE TRIGGER in _Text, because the two are set
            // separately.
            objDBStoredObject._Name = "AutoTrigger_SXU_SspXFer_Insert"; 
            // The checks run in this order: an ID already in the table, a null SXU_SSPID, a null
            // SXU_FERID, an unknown station, an unknown screen function, then an unknown
            // SXU_KSFID, which may itself be null. The station is looked up by HOST_NAME(), most
            // recently active first, with a null activity date read as now. Example: a
            // non-head-office station with a null date gets now, which is earlier than now plus 11
            // months, so the refusal fires if the TAM flags match. With no TAM row the two-way
            // flag stays 1 and nothing is refused.
            objDBStoredObject._Typ = TortaDor.DBStoredObjectTypes.TR; 
            // When the connecting application is one of the three named service clients, all
            // checks are skipped and rows are inserted as given. For other clients, the first
            // failing check raises severity 16, rolls back the whole statement and inserts
            // nothing. The head-office refusal needs every metadata flag in its condition; with no
            // STA_Stanowiska row for HOST_NAME() the defaults keep the station counted as head
            // office. Rows whose SXU_ID is null or not above zero get a new id from
            // spPodajIDDlaTabeli; positive ids are kept. Each row is matched back by its number in
            // a numbered copy of INSERTED, so it is inserted once, under its own ID.
            objDBStoredObject._Text = @" 
CREATE TRIGGER AutoTrigger_SXU_SspXFer_Insert
ON SXU_SspXFer
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'SXU_SspXFer'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'SXU_SspXFer'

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
    IF EXISTS (SELECT i.SXU_ID FROM INSERTED i, SXU_SspXFer x WHERE i.SXU_ID = x.SXU_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXU_ID FROM INSERTED i WHERE i.SXU_SSPID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Stanowisko sprzedaży.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXU_ID FROM INSERTED i WHERE i.SXU_FERID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Funkcja rachunku.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SXU_SSPID FROM INSERTED i 
        WHERE SXU_SSPID IS NOT NULL AND SXU_SSPID NOT IN (SELECT SSP_ID FROM SSP_StanowiskaSprzedazy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SSP_StanowiskaSprzedazy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SXU_FERID FROM INSERTED i 
        WHERE SXU_FERID IS NOT NULL AND SXU_FERID NOT IN (SELECT FER_ID FROM FER_FunkcjeEkranuRachunku))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FER_FunkcjeEkranuRachunku.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SXU_KSFID FROM INSERTED i 
        WHERE SXU_KSFID IS NOT NULL AND SXU_KSFID NOT IN (SELECT KSF_ID FROM KSF_KlawiszeSkrotuFunkcji))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KSF_KlawiszeSkrotuFunkcji.'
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
    WHERE TAM_TabelaNazwa = 'SXU_SspXFer' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #SXU_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, SXU_ID FROM #SXU_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'SXU_SspXFer', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO SXU_SspXFer with (ROWLOCK) (
       SXU_ID, 
       SXU_SSPID, 
       SXU_FERID, 
       SXU_KSFID, 
       SXU_Kolejnosc ) 
    SELECT
       @ustalony_id, 
       SXU_SSPID, 
       SXU_FERID, 
       SXU_KSFID, 
       SXU_Kolejnosc 
    FROM #SXU_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'SXU_SspXFer'

END
"; 

            // Only the five listed columns are copied. Example: rows with SXU_ID NULL and 7 get a
            // new ID from spPodajIDDlaTabeli and keep 7. An empty INSERTED passes every EXISTS
            // check, inserts nothing and still calls spTZM_ZapiszZmiane.
            return objDBStoredObject; 
        } 

    } 
}
