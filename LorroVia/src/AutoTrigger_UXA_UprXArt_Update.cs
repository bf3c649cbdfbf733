/*
 * Builds a DBStoredObject with the name, type and SQL text of an INSTEAD OF UPDATE trigger on
 * UXA_UprXArt. The trigger first validates the whole INSERTED set. It then walks INSERTED row by
 * row with a cursor, deciding for each row whether the change is refused and otherwise writing the
 * new values itself, since the caller's UPDATE is replaced. Validation and the per-row refusal run
 * only when APP_NAME() is not S4HSerwis, S4HSerwisApp or SQLRemoting; for those three names rows
 * are written unchecked. spTZM_ZapiszZmiane runs once after the loop.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_UXA_UprXArt_Update
    {
        /// <summary>
        /// Validation order in the SQL: UPDATE(UXA_ID) is true whenever UXA_ID appears in the SET
        /// list, even as UXA_ID = UXA_ID, so such a statement is refused as a key change. Next, any
        /// INSERTED row with a NULL UXA_UPRID, UXA_ARTID, UXA_PLU or UXA_Tara rejects the whole
        /// statement. The parent checks against UPR_UrzadzeniaProgramowalne and ART_Artykuly run
        /// only when that column is in the SET list, and one missing parent rolls everything back.
        /// Only then are the station row and the TAM_TabeleMetadane flags read.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject storedObject = new DBStoredObject();
            // Matches the trigger name in the CREATE TRIGGER text below.
            storedObject._Name = "AutoTrigger_UXA_UprXArt_Update";
            storedObject._Typ = DBStoredObjectTypes.TR;
            // For each row, the stored values are read by UXA_ID and compared with the new ones.
            // UXA_Rodzaj also counts a move between NULL and a value (e.g. NULL to 2) as a change,
            // while the other columns use plain <>. Once @runCzyBylaZmianaIstotnychPol becomes 1
            // it is not reset, so later rows in the same statement inherit it. The write targets
            // the single DELETED row's UXA_ID when exactly one row was updated, otherwise the new
            // @UXA_ID. A refusal on row three also undoes rows one and two, because ROLLBACK TRAN
            // rolls back the whole transaction.
            storedObject._Text =
@"
CREATE TRIGGER AutoTrigger_UXA_UprXArt_Update
ON UXA_UprXArt
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'UXA_UprXArt'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'UXA_UprXArt'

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
    IF UPDATE (UXA_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.UXA_ID FROM INSERTED i WHERE i.UXA_UPRID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H> ID urządzenia do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.UXA_ID FROM INSERTED i WHERE i.UXA_ARTID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Artykuł do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.UXA_ID FROM INSERTED i WHERE i.UXA_PLU IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Numer na wadze do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.UXA_ID FROM INSERTED i WHERE i.UXA_Tara IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Tara do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (UXA_UPRID)
    BEGIN
        IF EXISTS(SELECT i.UXA_UPRID FROM INSERTED i 
            WHERE UXA_UPRID IS NOT NULL AND UXA_UPRID NOT IN (SELECT UPR_ID FROM UPR_UrzadzeniaProgramowalne))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem UPR_UrzadzeniaProgramowalne.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (UXA_ARTID)
    BEGIN
        IF EXISTS(SELECT i.UXA_ARTID FROM INSERTED i 
            WHERE UXA_ARTID IS NOT NULL AND UXA_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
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
    WHERE TAM_TabelaNazwa = 'UXA_UprXArt' 

END 

DECLARE 
    @UXA_ID int, 
    @UXA_UPRID int, 
    @UXA_ARTID int, 
    @UXA_PLU int, 
    @UXA_Tara decimal(9, 4), 
    @UXA_Rodzaj int 

DECLARE 
    @UXA_ID_old int, 
    @UXA_UPRID_old int, 
    @UXA_ARTID_old int, 
    @UXA_PLU_old int, 
    @UXA_Tara_old decimal(9, 4), 
    @UXA_Rodzaj_old int 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    UXA_ID, 
    UXA_UPRID, 
    UXA_ARTID, 
    UXA_PLU, 
    UXA_Tara, 
    UXA_Rodzaj FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @UXA_ID, 
       @UXA_UPRID, 
       @UXA_ARTID, 
       @UXA_PLU, 
       @UXA_Tara, 
       @UXA_Rodzaj 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @UXA_ID_old = UXA_ID , 
            @UXA_UPRID_old = UXA_UPRID , 
            @UXA_ARTID_old = UXA_ARTID , 
            @UXA_PLU_old = UXA_PLU , 
            @UXA_Tara_old = UXA_Tara , 
            @UXA_Rodzaj_old = UXA_Rodzaj  
        FROM UXA_UprXArt
        WHERE UXA_ID = @UXA_ID

        if (
            @UXA_ID <> @UXA_ID_old or 
            @UXA_UPRID <> @UXA_UPRID_old or 
            @UXA_ARTID <> @UXA_ARTID_old or 
            @UXA_PLU <> @UXA_PLU_old or 
            @UXA_Tara <> @UXA_Tara_old or 
            (@UXA_Rodzaj <> @UXA_Rodzaj_old or (@UXA_Rodzaj is null and @UXA_Rodzaj_old is not null) or (@UXA_Rodzaj is not null and @UXA_Rodzaj_old is null)) 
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
    UPDATE UXA_UprXArt with (ROWLOCK) SET 
       UXA_ID = @UXA_ID, 
       UXA_UPRID = @UXA_UPRID, 
       UXA_ARTID = @UXA_ARTID, 
       UXA_PLU = @UXA_PLU, 
       UXA_Tara = @UXA_Tara, 
       UXA_Rodzaj = @UXA_Rodzaj 
    WHERE UXA_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT UXA_ID FROM DELETED) ELSE @UXA_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'UXA_UprXArt'

END
";

            // The returned object carries only the name, the TR type and the statement text;
            // nothing is run against the database here.
            return storedObject;
        }
    }
}
