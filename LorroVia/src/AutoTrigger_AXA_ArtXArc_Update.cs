/*
 * Builds the descriptor for an INSTEAD OF UPDATE trigger on AXA_ArtXArc, so the incoming UPDATE
 * writes no rows by itself and the trigger reapplies each INSERTED row with its own UPDATE.
 * Sessions whose APP_NAME is not one of the three listed service names are checked first. A key
 * change, a duplicate article/feature pair, a NULL required field or a link to a missing parent
 * row raises an error and rolls back. The workstation and table metadata flags then decide whether
 * a branch site may change the row. Every completed statement ends with spTZM_ZapiszZmiane for the
 * table.
 */
using TortaDor;
namespace LorroVia
{
    public class AutoTrigger_AXA_ArtXArc_Update
    {
        public static DBStoredObject CreateStoredObject()
        {
            // An INSTEAD OF trigger runs before any row is written, so the checks compare INSERTED
            // with the table as it stood before the statement. Example: row 5 holds (article 10,
            // feature 3) and row 6 holds (article 10, feature 4); setting row 6 to feature 3 fails
            // because row 5 already holds that pair. UPDATE() only tests whether a column was in
            // the SET list, so the parent checks also run when the value is unchanged. A failure
            // raises severity 16 and rolls back the whole transaction, including the caller's
            // work.
            var dbStoredObject = new DBStoredObject();
            // The central-office lock fires only when all of these hold: the station is not
            // central, the table is not two-way, it is not undeletable, data sending is on, a
            // field changed, and the last activity is before now plus 11 months. If no
            // STA_Stanowiska row matches HOST_NAME(), @runCzyCentrala keeps its default of 1. If
            // no TAM_TabeleMetadane row exists, the two-way flag stays 1. In either case the lock
            // cannot fire.
            dbStoredObject._Name = "AutoTrigger_AXA_ArtXArc_Update";
            // In the loop, old values are read from the table, which is still unchanged at that
            // point. When DELETED holds one row, the target row is found by its old AXA_ID, so a
            // service session, which skips the key check, can change AXA_ID. When DELETED holds
            // several rows, the target is found by the new AXA_ID. Service sessions skip every
            // check and the lock, but still reach this loop.
            dbStoredObject._Typ = DBStoredObjectTypes.TR;
            // Checks run in a fixed order: key change, duplicate pair, null fields, then parent
            // existence. The station and metadata lookups come after all of them, so a rejected
            // row never reads those tables. A change to or from NULL also counts as a change.
            dbStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_AXA_ArtXArc_Update
ON AXA_ArtXArc
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'AXA_ArtXArc'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'AXA_ArtXArc'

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
    IF UPDATE (AXA_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.AXA_ID FROM INSERTED i, AXA_ArtXArc x 
    WHERE i.AXA_ID <> x.AXA_ID and i.AXA_ARCID = x.AXA_ARCID  and i.AXA_ARTID = x.AXA_ARTID )
    BEGIN
        SET @Komunikat = 'Nie można zmienić. Istnieje już wpis dla zestawu obiektow: Cecha artykułu i Artykuł.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.AXA_ID FROM INSERTED i WHERE i.AXA_ARTID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Artykuł do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.AXA_ID FROM INSERTED i WHERE i.AXA_ARCID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Cecha artykułu do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.AXA_ID FROM INSERTED i WHERE i.AXA_Wartosc IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Wartość cechy do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (AXA_ARTID)
    BEGIN
        IF EXISTS(SELECT i.AXA_ARTID FROM INSERTED i 
            WHERE AXA_ARTID IS NOT NULL AND AXA_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (AXA_ARCID)
    BEGIN
        IF EXISTS(SELECT i.AXA_ARCID FROM INSERTED i 
            WHERE AXA_ARCID IS NOT NULL AND AXA_ARCID NOT IN (SELECT ARC_ID FROM ARC_ArtykulyCechy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ARC_ArtykulyCechy.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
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
    WHERE TAM_TabelaNazwa = 'AXA_ArtXArc' 

END 

DECLARE 
    @AXA_ID int, 
    @AXA_ARTID int, 
    @AXA_ARCID smallint, 
    @AXA_Wartosc decimal(19, 6), 
    @AXA_WartoscText nvarchar(100) 

DECLARE 
    @AXA_ID_old int, 
    @AXA_ARTID_old int, 
    @AXA_ARCID_old smallint, 
    @AXA_Wartosc_old decimal(19, 6), 
    @AXA_WartoscText_old nvarchar(100) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    AXA_ID, 
    AXA_ARTID, 
    AXA_ARCID, 
    AXA_Wartosc, 
    AXA_WartoscText FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @AXA_ID, 
       @AXA_ARTID, 
       @AXA_ARCID, 
       @AXA_Wartosc, 
       @AXA_WartoscText 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @AXA_ID_old = AXA_ID , 
            @AXA_ARTID_old = AXA_ARTID , 
            @AXA_ARCID_old = AXA_ARCID , 
            @AXA_Wartosc_old = AXA_Wartosc , 
            @AXA_WartoscText_old = AXA_WartoscText  
        FROM AXA_ArtXArc
        WHERE AXA_ID = @AXA_ID

        if (
            @AXA_ID <> @AXA_ID_old or 
            @AXA_ARTID <> @AXA_ARTID_old or 
            @AXA_ARCID <> @AXA_ARCID_old or 
            @AXA_Wartosc <> @AXA_Wartosc_old or 
            (@AXA_WartoscText <> @AXA_WartoscText_old or (@AXA_WartoscText is null and @AXA_WartoscText_old is not null) or (@AXA_WartoscText is not null and @AXA_WartoscText_old is null)) 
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
    UPDATE AXA_ArtXArc with (ROWLOCK) SET 
       AXA_ID = @AXA_ID, 
       AXA_ARTID = @AXA_ARTID, 
       AXA_ARCID = @AXA_ARCID, 
       AXA_Wartosc = @AXA_Wartosc, 
       AXA_WartoscText = @AXA_WartoscText 
    WHERE AXA_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT AXA_ID FROM DELETED) ELSE @AXA_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'AXA_ArtXArc'

END
";
            // The cursor is closed after the loop, and spTZM_ZapiszZmiane runs once per statement.
            // A rollback path returns before that call, and the LOCAL cursor is freed when the
            // trigger ends.
            return dbStoredObject;
        }
    }
}
