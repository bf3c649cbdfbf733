  
/*
 * Fills a TortaDor.DBStoredObject with the name, type and SQL text of an INSTEAD OF INSERT trigger
 * on RXO_RozXObr. The trigger first checks the inserted rows as a set. If APP_NAME() is one of the
 * three service names, it skips those checks and the station lookup. It then copies INSERTED into
 * a numbered temp table and walks it with a cursor, inserting each row itself. Finally it calls
 * spTZM_ZapiszZmiane once for the whole statement. Because the trigger replaces the insert, rows
 * reach RXO_RozXObr only through that loop.
 */
namespace LorroVia  
{  
    public class AutoTrigger_RXO_RozXObr_Insert  
    {  
        /// <summary>
        /// Any RXO_ID that is NULL or at most 0 gets a new key from spPodajIDDlaTabeli. Each row is
        /// matched back by its number in a numbered copy of INSERTED, so it is inserted once, under
        /// its own ID. Only the four listed columns are copied from INSERTED.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()  
        {  
            // A new object is built on each call, so separate calls hand back separate instances.
            var storedObject = new TortaDor.DBStoredObject();  
            // _Name repeats the name written after CREATE TRIGGER in _Text, so a rename has to
            // change both or the stored name and the created trigger will differ.
            storedObject._Name = "AutoTrigger_RXO_RozXObr_Insert";  
            storedObject._Typ = TortaDor.DBStoredObjectTypes.TR;  
            // The checks run in a fixed order: an ID already in RXO_RozXObr, a NULL RXO_OBRID, a
            // NULL RXO_ROZID, an RXO_OBRID missing from OBR_Obrazki, then an RXO_ROZID missing
            // from ROZ_RodzajeZasobow. The first hit raises severity 16, rolls back and returns.
            // The change flag is preset to 1, so for an insert the head-office guard depends only
            // on the lookups. If no station matches HOST_NAME(), @runCzyCentrala stays 1, and if
            // no TAM_TabeleMetadane row exists, the two-way flag stays 1; either way the guard
            // stays off. Example: a branch station (VSSP_CzyCentrala 0) with metadata flags 0, 0,
            // 1 is refused.
            storedObject._Text =  
                @"
CREATE TRIGGER AutoTrigger_RXO_RozXObr_Insert
ON RXO_RozXObr
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'RXO_RozXObr'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'RXO_RozXObr'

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
    IF EXISTS (SELECT i.RXO_ID FROM INSERTED i, RXO_RozXObr x WHERE i.RXO_ID = x.RXO_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RXO_ID FROM INSERTED i WHERE i.RXO_OBRID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Zdjęcie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RXO_ID FROM INSERTED i WHERE i.RXO_ROZID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Rodzaj zasobu.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.RXO_OBRID FROM INSERTED i 
        WHERE RXO_OBRID IS NOT NULL AND RXO_OBRID NOT IN (SELECT OBR_ID FROM OBR_Obrazki))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem OBR_Obrazki.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.RXO_ROZID FROM INSERTED i 
        WHERE RXO_ROZID IS NOT NULL AND RXO_ROZID NOT IN (SELECT ROZ_ID FROM ROZ_RodzajeZasobow))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ROZ_RodzajeZasobow.'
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
    WHERE TAM_TabelaNazwa = 'RXO_RozXObr' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #RXO_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, RXO_ID FROM #RXO_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'RXO_RozXObr', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO RXO_RozXObr with (ROWLOCK) (
       RXO_ID, 
       RXO_OBRID, 
       RXO_ROZID, 
       RXO_Kolejnosc ) 
    SELECT
       @ustalony_id, 
       RXO_OBRID, 
       RXO_ROZID, 
       RXO_Kolejnosc 
    FROM #RXO_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'RXO_RozXObr'

END
";
            // The method only builds and returns the object; it opens no connection and runs none
            // of the SQL itself.
            return storedObject;  
        }  
    }  
} 
