/*
 * Produces the SQL Server definition of an INSTEAD OF INSERT trigger on SXR_SspXFrb, which links a
 * sales station to a discount form. The definition is returned as a TortaDor.DBStoredObject. The
 * trigger validates the batch and applies a head-office-only refusal. It then copies INSERTED into
 * a numbered temp table and walks it with a local fast-forward cursor, settling one ID per row and
 * inserting that row alone. Once the cursor is closed it calls spTZM_ZapiszZmiane for the table,
 * and this happens also for service clients and for an empty insert.
 */
namespace LorroVia 
{ 
    /// <summary>
    /// Holds only the factory below and keeps no state.
    /// </summary>
    public class AutoTrigger_SXR_SspXFrb_Insert 
    { 
        /// <summary>
        /// Fills three fields of a fresh object and does not itself run the SQL.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject() 
        { 
            TortaDor.DBStoredObject objDBStoredObject = new TortaDor.DBStoredObject(); 

            // Must stay equal to the name after CREATE TRIGGER in _Text, because the two are set
            // separately.
            objDBStoredObject._Name = "AutoTrigger_SXR_SspXFrb_Insert"; 
            // A failed check rolls back the caller's whole transaction, not only this statement.
            // After the link checks, the station for HOST_NAME() is read, most recently active
            // first, with a null activity date replaced by now. The refusal needs a
            // non-head-office station and TAM flags of no two-way sending, not undeletable, and
            // sending data, plus an activity date before now plus 11 months. Example: with no
            // TAM_TabeleMetadane row for SXR_SspXFrb, the two-way flag keeps its default of 1, so
            // nothing is refused. @runCzyBylaZmianaIstotnychPol is fixed at 1 and never blocks the
            // refusal.
            objDBStoredObject._Typ = TortaDor.DBStoredObjectTypes.TR; 
            // Validation runs only for clients other than the three named services: duplicate id,
            // null station or form, and unknown station or form each roll back the whole insert.
            // There is no shortcut-key check, unlike the screen-function tables. Ids at or below
            // zero, or null, are taken from spPodajIDDlaTabeli. Each row is matched back by its
            // number in a numbered copy of INSERTED, so it is inserted once, under its own ID.
            objDBStoredObject._Text = @" 
CREATE TRIGGER AutoTrigger_SXR_SspXFrb_Insert
ON SXR_SspXFrb
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'SXR_SspXFrb'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'SXR_SspXFrb'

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
    IF EXISTS (SELECT i.SXR_ID FROM INSERTED i, SXR_SspXFrb x WHERE i.SXR_ID = x.SXR_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXR_ID FROM INSERTED i WHERE i.SXR_SSPID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Stanowisko sprzedaży.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXR_ID FROM INSERTED i WHERE i.SXR_FRBID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Forma rabatowania.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SXR_SSPID FROM INSERTED i 
        WHERE SXR_SSPID IS NOT NULL AND SXR_SSPID NOT IN (SELECT SSP_ID FROM SSP_StanowiskaSprzedazy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SSP_StanowiskaSprzedazy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SXR_FRBID FROM INSERTED i 
        WHERE SXR_FRBID IS NOT NULL AND SXR_FRBID NOT IN (SELECT FRB_ID FROM FRB_FormyRabatowania))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FRB_FormyRabatowania.'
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
    WHERE TAM_TabelaNazwa = 'SXR_SspXFrb' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #SXR_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, SXR_ID FROM #SXR_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'SXR_SspXFrb', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO SXR_SspXFrb with (ROWLOCK) (
       SXR_ID, 
       SXR_SSPID, 
       SXR_FRBID ) 
    SELECT
       @ustalony_id, 
       SXR_SSPID, 
       SXR_FRBID 
    FROM #SXR_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'SXR_SspXFrb'

END
"; 

            // Only SXR_ID, SXR_SSPID and SXR_FRBID are copied into the table. Example: rows with
            // IDs 0 and 0 each call spPodajIDDlaTabeli and get separate IDs, which matching by ID
            // alone could not tell apart.
            return objDBStoredObject; 
        } 

    } 
}
