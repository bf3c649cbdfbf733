/*
 * Builds the DBStoredObject for an INSTEAD OF UPDATE trigger on LXK_LokXKog, carrying its name,
 * the TR type and the full CREATE TRIGGER text. Because the trigger replaces the update, rows
 * change only through the trigger's own UPDATE inside a cursor loop over INSERTED. Control runs in
 * a fixed order: first the set-wide checks and the station and metadata lookup, then one pass per
 * row that compares the new values with the stored ones, may refuse the change and writes the row,
 * and finally the closing log call.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Has no fields or instance members; the trigger definition is reached only through the static
    /// CreateStoredObject.
    /// </summary>
    public class AutoTrigger_LXK_LokXKog_Update
    {
        /// <summary>
        /// Each call builds a fresh object from constant strings, so repeated calls give the same
        /// name, type and text. Inside the trigger, IF UPDATE (column) is true whenever the column
        /// appears in the SET list, whether or not its value differs. An UPDATE that sets LXK_ID =
        /// LXK_ID is still refused, and a SET that names LXK_LOKID has every new LOKID checked
        /// against LOK_Lokale even if it is unchanged. The NULL checks run before the foreign-key
        /// checks, so a NULL LXK_LOKID is reported as an unset field rather than as a missing
        /// LOK_Lokale row.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // The old values come from LXK_LokXKog itself, looked up by the cursor row's ID; in an
            // INSTEAD OF trigger the table still holds the pre-update row until the loop writes
            // it. Example: a stored LXK_OplataKlimatycznaDorosli of 2.00 and an INSERTED value of
            // 2.50 make 2.50 <> 2.00 true, so the change flag becomes 1.
            DBStoredObject dbStoredObject = new DBStoredObject();
            // The per-row check sits before that row's UPDATE, so rows earlier in cursor order are
            // already written when a later row is refused. ROLLBACK TRAN undoes them along with
            // the rest of the caller's transaction, and the rows after it are never reached. The
            // RETURN skips CLOSE and DEALLOCATE; the cursor, being LOCAL, is released when the
            // trigger ends.
            dbStoredObject._Name = "AutoTrigger_LXK_LokXKog_Update";
            // Each write finds its target through the CASE. When DELETED holds exactly one row,
            // the key is taken from DELETED; otherwise it is taken from the cursor's INSERTED row.
            // Example: a one-row update of ID 5 matches WHERE LXK_ID = 5 from DELETED, while a
            // three-row update runs three UPDATEs, each matching its own INSERTED ID. The COUNT(*)
            // and key subqueries over DELETED run again for every row written. The loop fetches
            // before testing @@FETCH_STATUS, so an empty INSERTED leaves the loop at once and
            // writes nothing, while the log procedure is still called.
            dbStoredObject._Typ = DBStoredObjectTypes.TR;
            // Calls from the connections named ZALTARENSerwis, ZALTARENSerwisApp and SQLRemoting
            // skip every check and write straight through. The key may not change, and the
            // required fields and both foreign keys are validated over the whole INSERTED set
            // before any row is written. Each failure raises a severity 16 error and rolls back
            // the whole statement. The station is found by HOST_NAME(), taking the most recently
            // active one. If no station matches, the defaults (head office = 1) leave the
            // head-office block off. The block applies only when a non-head-office station changes
            // a listed field in a table whose metadata marks it one-way, deletable and sent. A
            // compared field that is NULL on either side never counts as a change. The change flag
            // is never reset, so once one row sets it, every later row in the same statement is
            // judged as changed. Finally spTZM_ZapiszZmiane logs the table, once per statement.
            dbStoredObject._Text =
@"
CREATE TRIGGER AutoTrigger_LXK_LokXKog_Update
ON LXK_LokXKog
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'LXK_LokXKog'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'LXK_LokXKog'

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime  
set @runCzyCentrala = 1
set @runCzyWysylkaDwukierunkowa  = 1
set @runCzyBylaZmianaIstotnychPol  = 0
set @runCzyTabelaNieusuwalna  = 0
set @runCzyWysylacDane  = 1
DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 
IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    SET @AppName = @AppName 
    IF UPDATE (LXK_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.LXK_ID FROM INSERTED i WHERE i.LXK_LOKID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Lokal do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.LXK_ID FROM INSERTED i WHERE i.LXK_KOGID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Grupa kontrahentów do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.LXK_ID FROM INSERTED i WHERE i.LXK_OplataKlimatycznaDorosli IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Opłata klimatyczna dorośli do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.LXK_ID FROM INSERTED i WHERE i.LXK_OplataKlimatycznaDzieci IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Opłata klimatyczna dzieci do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.LXK_ID FROM INSERTED i WHERE i.LXK_DzienOdJakiegoNaliczamyOplate IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Dzień od jakiego naliczamy opłatę do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.LXK_ID FROM INSERTED i WHERE i.LXK_CzyOplataWedlugDobHotelowych IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy według dób hotelowych do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.LXK_ID FROM INSERTED i WHERE i.LXK_CzyPoPrzekroczeniuLimituLiczycCalyPObyt IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy po przekroczeniu liczyć za cały okres ? do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (LXK_LOKID)
    BEGIN
        IF EXISTS(SELECT i.LXK_LOKID FROM INSERTED i 
            WHERE LXK_LOKID IS NOT NULL AND LXK_LOKID NOT IN (SELECT LOK_ID FROM LOK_Lokale))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem LOK_Lokale.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (LXK_KOGID)
    BEGIN
        IF EXISTS(SELECT i.LXK_KOGID FROM INSERTED i 
            WHERE LXK_KOGID IS NOT NULL AND LXK_KOGID NOT IN (SELECT KOG_ID FROM KOG_KontrahenciGrupy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KOG_KontrahenciGrupy.'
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
    WHERE TAM_TabelaNazwa = 'LXK_LokXKog' 

END 

DECLARE 
    @LXK_ID int, 
    @LXK_LOKID int, 
    @LXK_KOGID int, 
    @LXK_OplataKlimatycznaDorosli decimal(9, 2), 
    @LXK_OplataKlimatycznaDzieci decimal(9, 2), 
    @LXK_DzienOdJakiegoNaliczamyOplate int, 
    @LXK_CzyOplataWedlugDobHotelowych bit, 
    @LXK_CzyPoPrzekroczeniuLimituLiczycCalyPObyt bit 

DECLARE 
    @LXK_ID_old int, 
    @LXK_LOKID_old int, 
    @LXK_KOGID_old int, 
    @LXK_OplataKlimatycznaDorosli_old decimal(9, 2), 
    @LXK_OplataKlimatycznaDzieci_old decimal(9, 2), 
    @LXK_DzienOdJakiegoNaliczamyOplate_old int, 
    @LXK_CzyOplataWedlugDobHotelowych_old bit, 
    @LXK_CzyPoPrzekroczeniuLimituLiczycCalyPObyt_old bit 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    LXK_ID, 
    LXK_LOKID, 
    LXK_KOGID, 
    LXK_OplataKlimatycznaDorosli, 
    LXK_OplataKlimatycznaDzieci, 
    LXK_DzienOdJakiegoNaliczamyOplate, 
    LXK_CzyOplataWedlugDobHotelowych, 
    LXK_CzyPoPrzekroczeniuLimituLiczycCalyPObyt FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @LXK_ID, 
       @LXK_LOKID, 
       @LXK_KOGID, 
       @LXK_OplataKlimatycznaDorosli, 
       @LXK_OplataKlimatycznaDzieci, 
       @LXK_DzienOdJakiegoNaliczamyOplate, 
       @LXK_CzyOplataWedlugDobHotelowych, 
       @LXK_CzyPoPrzekroczeniuLimituLiczycCalyPObyt 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @LXK_ID_old = LXK_ID , 
            @LXK_LOKID_old = LXK_LOKID , 
            @LXK_KOGID_old = LXK_KOGID , 
            @LXK_OplataKlimatycznaDorosli_old = LXK_OplataKlimatycznaDorosli , 
            @LXK_OplataKlimatycznaDzieci_old = LXK_OplataKlimatycznaDzieci , 
            @LXK_DzienOdJakiegoNaliczamyOplate_old = LXK_DzienOdJakiegoNaliczamyOplate , 
            @LXK_CzyOplataWedlugDobHotelowych_old = LXK_CzyOplataWedlugDobHotelowych , 
            @LXK_CzyPoPrzekroczeniuLimituLiczycCalyPObyt_old = LXK_CzyPoPrzekroczeniuLimituLiczycCalyPObyt  
        FROM LXK_LokXKog
        WHERE LXK_ID = @LXK_ID

        if (
            @LXK_ID <> @LXK_ID_old or 
            @LXK_LOKID <> @LXK_LOKID_old or 
            @LXK_KOGID <> @LXK_KOGID_old or 
            @LXK_OplataKlimatycznaDorosli <> @LXK_OplataKlimatycznaDorosli_old or 
            @LXK_OplataKlimatycznaDzieci <> @LXK_OplataKlimatycznaDzieci_old or 
            @LXK_DzienOdJakiegoNaliczamyOplate <> @LXK_DzienOdJakiegoNaliczamyOplate_old or 
            @LXK_CzyOplataWedlugDobHotelowych <> @LXK_CzyOplataWedlugDobHotelowych_old or 
            @LXK_CzyPoPrzekroczeniuLimituLiczycCalyPObyt <> @LXK_CzyPoPrzekroczeniuLimituLiczycCalyPObyt_old 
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
    UPDATE LXK_LokXKog with (ROWLOCK) SET 
       LXK_ID = @LXK_ID, 
       LXK_LOKID = @LXK_LOKID, 
       LXK_KOGID = @LXK_KOGID, 
       LXK_OplataKlimatycznaDorosli = @LXK_OplataKlimatycznaDorosli, 
       LXK_OplataKlimatycznaDzieci = @LXK_OplataKlimatycznaDzieci, 
       LXK_DzienOdJakiegoNaliczamyOplate = @LXK_DzienOdJakiegoNaliczamyOplate, 
       LXK_CzyOplataWedlugDobHotelowych = @LXK_CzyOplataWedlugDobHotelowych, 
       LXK_CzyPoPrzekroczeniuLimituLiczycCalyPObyt = @LXK_CzyPoPrzekroczeniuLimituLiczycCalyPObyt 
    WHERE LXK_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT LXK_ID FROM DELETED) ELSE @LXK_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'LXK_LokXKog'

END
";

            // Only _Name, _Typ and _Text are set before the object is returned; any other
            // DBStoredObject members keep the values the constructor leaves.
            return dbStoredObject;
        }
    }
}
