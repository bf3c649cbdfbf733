/*
 * Produces the SQL Server definition of an INSTEAD OF INSERT trigger on SXB_SspXFeb, packaged as a
 * TortaDor.DBStoredObject with its name, type and CREATE TRIGGER text. Because the trigger
 * replaces the insert, no row reaches the table except through the trigger's own per-row INSERT.
 * For most clients the trigger first validates the whole batch. It then walks a numbered temp copy
 * of INSERTED with a cursor, settles each row's ID and inserts the row. After the loop it calls
 * spTZM_ZapiszZmiane for the table once per statement, even when INSERTED is empty.
 */
namespace LorroVia 
{ 
    /// <summary>
    /// Holds only the factory below and keeps no state.
    /// </summary>
    public class AutoTrigger_SXB_SspXFeb_Insert 
    { 
        /// <summary>
        /// Fills three fields of a fresh object and does not itself run the SQL.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject() 
        { 
            TortaDor.DBStoredObject objDBStoredObject = new TortaDor.DBStoredObject(); 

            // Must stay equal to the name after CREATE TRIGGER in _Text, because the two are set
            // separately.
            objDBStoredObject._Name = "AutoTrigger_SXB_SspXFeb_Insert"; 
            // The checks run in a fixed order, and the first one that fails rolls back the
            // caller's transaction and returns: an ID already in the table, a null SXB_SSPID, a
            // null SXB_FEBID, then an unknown station, screen function or shortcut key. Only after
            // these does the trigger read the station for HOST_NAME(), taking the most recently
            // active one, with a null activity date replaced by now. Example: a non-head-office
            // station with a null date gets now, which is earlier than now plus 11 months, so the
            // refusal fires if the TAM flags match. With no station row, @runCzyCentrala stays 1
            // and nothing is refused.
            objDBStoredObject._Typ = TortaDor.DBStoredObjectTypes.TR; 
            // The three named service applications bypass every check, including the head-office-
            // only refusal, which also needs TAM_TabeleMetadane flags allowing it. SXB_KSFID may
            // be null, but if it is set it must exist. Ids at or below zero, or null, are assigned
            // by spPodajIDDlaTabeli. Each row is matched back by its number in a numbered copy of
            // INSERTED, so it is inserted once, under its own ID.
            objDBStoredObject._Text = @" 
CREATE TRIGGER AutoTrigger_SXB_SspXFeb_Insert
ON SXB_SspXFeb
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'SXB_SspXFeb'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'SXB_SspXFeb'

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
    IF EXISTS (SELECT i.SXB_ID FROM INSERTED i, SXB_SspXFeb x WHERE i.SXB_ID = x.SXB_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXB_ID FROM INSERTED i WHERE i.SXB_SSPID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Stanowisko sprzedaży.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXB_ID FROM INSERTED i WHERE i.SXB_FEBID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Funkcja bonowania.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SXB_SSPID FROM INSERTED i 
        WHERE SXB_SSPID IS NOT NULL AND SXB_SSPID NOT IN (SELECT SSP_ID FROM SSP_StanowiskaSprzedazy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SSP_StanowiskaSprzedazy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SXB_FEBID FROM INSERTED i 
        WHERE SXB_FEBID IS NOT NULL AND SXB_FEBID NOT IN (SELECT FEB_ID FROM FEB_FunkcjeEkranuBonowania))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FEB_FunkcjeEkranuBonowania.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SXB_KSFID FROM INSERTED i 
        WHERE SXB_KSFID IS NOT NULL AND SXB_KSFID NOT IN (SELECT KSF_ID FROM KSF_KlawiszeSkrotuFunkcji))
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
    WHERE TAM_TabelaNazwa = 'SXB_SspXFeb' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #SXB_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, SXB_ID FROM #SXB_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'SXB_SspXFeb', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO SXB_SspXFeb with (ROWLOCK) (
       SXB_ID, 
       SXB_SSPID, 
       SXB_FEBID, 
       SXB_KSFID, 
       SXB_Kolejnosc ) 
    SELECT
       @ustalony_id, 
       SXB_SSPID, 
       SXB_FEBID, 
       SXB_KSFID, 
       SXB_Kolejnosc 
    FROM #SXB_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'SXB_SspXFeb'

END
"; 

            // The row number is needed because several rows may share an SXB_ID of 0 or null, so
            // the ID cannot pick out one temp row. Example: IDs 0, NULL and 42 get two IDs from
            // spPodajIDDlaTabeli and keep 42. Only the five listed columns are copied.
            return objDBStoredObject; 
        } 

    } 
}
