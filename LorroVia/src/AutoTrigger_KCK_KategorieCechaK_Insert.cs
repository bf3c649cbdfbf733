/*
 * Supplies the text of an INSTEAD OF INSERT trigger on KCK_KategorieCechaK. For callers whose
 * APP_NAME() is not one of three service names, it first rejects the batch on a clash with an
 * existing KCK_ID, a NULL KCK_KATID or KCK_CechaK, or a KCK_KATID missing from KAT_Kategorie. It
 * then applies the same workstation and metadata edit lock as the delete trigger on KAL_Kalendarz.
 * Rows that pass are copied to a numbered temp table and inserted one by one through a cursor,
 * each under a kept or freshly issued ID. Finally, spTZM_ZapiszZmiane is called once.
 */
namespace LorroVia {
    public class AutoTrigger_KCK_KategorieCechaK_Insert
    {
        /// <summary>
        /// Returns a new descriptor on each call; it only carries the SQL and runs nothing itself.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject o = new TortaDor.DBStoredObject();
            o._Name = "AutoTrigger_KCK_KategorieCechaK_Insert";
            // Each check raises its error and rolls back the whole transaction, so one bad row
            // stops every row of the statement. Only the first failing check, in order, is
            // reported. The duplicate test compares INSERTED with rows already in the table, not
            // with each other. Service callers skip all checks and the lock.
            o._Typ = TortaDor.DBStoredObjectTypes.TR;
            // Rows with KCK_ID NULL, zero or negative get an ID from spPodajIDDlaTabeli; positive
            // ones are kept. For IDs 0, 0 and 57, the first two receive separate issued IDs and 57
            // is kept. Matching by NrWiersza_Dodane rather than KCK_ID keeps the two zero rows
            // from each being inserted twice. Only KCK_KATID, KCK_Kolejnosc and KCK_CechaK are
            // taken from INSERTED.
            o._Text = @"
CREATE TRIGGER AutoTrigger_KCK_KategorieCechaK_Insert
ON KCK_KategorieCechaK
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'KCK_KategorieCechaK'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'KCK_KategorieCechaK'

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
    IF EXISTS (SELECT i.KCK_ID FROM INSERTED i, KCK_KategorieCechaK x WHERE i.KCK_ID = x.KCK_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KCK_ID FROM INSERTED i WHERE i.KCK_KATID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Kategoria.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KCK_ID FROM INSERTED i WHERE i.KCK_CechaK IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Określenie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.KCK_KATID FROM INSERTED i 
        WHERE KCK_KATID IS NOT NULL AND KCK_KATID NOT IN (SELECT KAT_ID FROM KAT_Kategorie))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KAT_Kategorie.'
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
    WHERE TAM_TabelaNazwa = 'KCK_KategorieCechaK' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #KCK_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, KCK_ID FROM #KCK_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'KCK_KategorieCechaK', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO KCK_KategorieCechaK with (ROWLOCK) (
       KCK_ID, 
       KCK_KATID, 
       KCK_Kolejnosc, 
       KCK_CechaK ) 
    SELECT
       @ustalony_id, 
       KCK_KATID, 
       KCK_Kolejnosc, 
       KCK_CechaK 
    FROM #KCK_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'KCK_KategorieCechaK'

END
";
            return o;
        }
    }
}
