/*
 * Builds the definition of an INSTEAD OF UPDATE trigger on JSL_JadlospisySzablonyLinijki as a
 * named stored object. Unless APP_NAME() is one of three listed names, the SQL rejects a statement
 * that sets the key or leaves a required column NULL. It also rejects one that points a set
 * foreign-key column at a missing parent row, then reads station and table metadata. A cursor over
 * INSERTED compares each new row with the row still in the table, flags a significant change,
 * applies the central-only rule and performs the update itself. One spTZM_ZapiszZmiane call
 * follows the loop.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Holds no state; its single static method supplies the trigger definition.
    /// </summary>
    public class AutoTrigger_JSL_JadlospisySzablonyLinijki_Update
    {
        /// <summary>
        /// Each call constructs and returns a new DBStoredObject filled with the trigger's name,
        /// type and SQL text.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // Only rows whose key or one of the listed columns changed count as a significant
            // change. A change to or from NULL in a nullable column such as JSL_RENID or
            // JSL_Wariant is significant too.
            DBStoredObject _StoredObj = new DBStoredObject();
            // Matches the trigger name given in the CREATE TRIGGER statement of _Text.
            _StoredObj._Name = @"AutoTrigger_JSL_JadlospisySzablonyLinijki_Update";
            // In the trigger text, IF UPDATE(col) is true whenever the column appears in the SET
            // list, even with an unchanged value. So an UPDATE from a gated caller that names
            // JSL_ID is rejected, and the foreign-key checks run only for the columns the
            // statement sets. The eight NULL checks look at every INSERTED row regardless of the
            // SET list, so they also catch a NULL in a column the statement did not set. Each
            // ROLLBACK TRAN undoes the whole transaction, not just this statement.
            _StoredObj._Typ = DBStoredObjectTypes.TR;
            // The significant-change flag starts at 0 and is set to 1 by the first row that
            // differs. It is never reset, so later rows in the same statement are treated as
            // significant too. Example: JSL_RENID going from 5 to NULL makes 5 <> NULL unknown,
            // but the IS NULL branch is true, so the flag is set. The central-only rule fires only
            // when a station row for HOST_NAME() has VSSP_CzyCentrala = 0 and a metadata row has
            // TAM_CzyWysylkaDwukierunkowa = 0, since both default to 1. It is checked per row
            // inside the loop, and its rollback also undoes rows already updated by earlier
            // iterations.
            _StoredObj._Text =  @"
CREATE TRIGGER AutoTrigger_JSL_JadlospisySzablonyLinijki_Update
ON JSL_JadlospisySzablonyLinijki
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'JSL_JadlospisySzablonyLinijki'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'JSL_JadlospisySzablonyLinijki'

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
    IF UPDATE (JSL_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.JSL_ID FROM INSERTED i WHERE i.JSL_JSNID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.JSL_ID FROM INSERTED i WHERE i.JSL_Dzien IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.JSL_ID FROM INSERTED i WHERE i.JSL_ZDIID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.JSL_ID FROM INSERTED i WHERE i.JSL_POSID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.JSL_ID FROM INSERTED i WHERE i.JSL_ARTID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.JSL_ID FROM INSERTED i WHERE i.JSL_NrPozycji IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.JSL_ID FROM INSERTED i WHERE i.JSL_ILosc IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.JSL_ID FROM INSERTED i WHERE i.JSL_Zawartosc IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (JSL_JSNID)
    BEGIN
        IF EXISTS(SELECT i.JSL_JSNID FROM INSERTED i 
            WHERE JSL_JSNID IS NOT NULL AND JSL_JSNID NOT IN (SELECT JSN_ID FROM JSN_JadlospisySzablonyNaglowki))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem JSN_JadlospisySzablonyNaglowki.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (JSL_ZDIID)
    BEGIN
        IF EXISTS(SELECT i.JSL_ZDIID FROM INSERTED i 
            WHERE JSL_ZDIID IS NOT NULL AND JSL_ZDIID NOT IN (SELECT ZDI_ID FROM ZDI_ZywienieDiety))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ZDI_ZywienieDiety.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (JSL_POSID)
    BEGIN
        IF EXISTS(SELECT i.JSL_POSID FROM INSERTED i 
            WHERE JSL_POSID IS NOT NULL AND JSL_POSID NOT IN (SELECT POS_ID FROM POS_Posilki))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem POS_Posilki.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (JSL_ARTID)
    BEGIN
        IF EXISTS(SELECT i.JSL_ARTID FROM INSERTED i 
            WHERE JSL_ARTID IS NOT NULL AND JSL_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (JSL_RENID)
    BEGIN
        IF EXISTS(SELECT i.JSL_RENID FROM INSERTED i 
            WHERE JSL_RENID IS NOT NULL AND JSL_RENID NOT IN (SELECT REN_ID FROM REN_RecepturyNaglowki))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem REN_RecepturyNaglowki.'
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
    WHERE TAM_TabelaNazwa = 'JSL_JadlospisySzablonyLinijki' 

END 

DECLARE 
    @JSL_ID int, 
    @JSL_JSNID int, 
    @JSL_Dzien tinyint, 
    @JSL_ZDIID smallint, 
    @JSL_POSID tinyint, 
    @JSL_ARTID int, 
    @JSL_RENID int, 
    @JSL_NrPozycji smallint, 
    @JSL_Wariant tinyint, 
    @JSL_ILosc decimal(9, 3), 
    @JSL_Zawartosc decimal(9, 3) 

DECLARE 
    @JSL_ID_old int, 
    @JSL_JSNID_old int, 
    @JSL_Dzien_old tinyint, 
    @JSL_ZDIID_old smallint, 
    @JSL_POSID_old tinyint, 
    @JSL_ARTID_old int, 
    @JSL_RENID_old int, 
    @JSL_NrPozycji_old smallint, 
    @JSL_Wariant_old tinyint, 
    @JSL_ILosc_old decimal(9, 3), 
    @JSL_Zawartosc_old decimal(9, 3) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    JSL_ID, 
    JSL_JSNID, 
    JSL_Dzien, 
    JSL_ZDIID, 
    JSL_POSID, 
    JSL_ARTID, 
    JSL_RENID, 
    JSL_NrPozycji, 
    JSL_Wariant, 
    JSL_ILosc, 
    JSL_Zawartosc FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @JSL_ID, 
       @JSL_JSNID, 
       @JSL_Dzien, 
       @JSL_ZDIID, 
       @JSL_POSID, 
       @JSL_ARTID, 
       @JSL_RENID, 
       @JSL_NrPozycji, 
       @JSL_Wariant, 
       @JSL_ILosc, 
       @JSL_Zawartosc 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @JSL_ID_old = JSL_ID , 
            @JSL_JSNID_old = JSL_JSNID , 
            @JSL_Dzien_old = JSL_Dzien , 
            @JSL_ZDIID_old = JSL_ZDIID , 
            @JSL_POSID_old = JSL_POSID , 
            @JSL_ARTID_old = JSL_ARTID , 
            @JSL_RENID_old = JSL_RENID , 
            @JSL_NrPozycji_old = JSL_NrPozycji , 
            @JSL_Wariant_old = JSL_Wariant , 
            @JSL_ILosc_old = JSL_ILosc , 
            @JSL_Zawartosc_old = JSL_Zawartosc  
        FROM JSL_JadlospisySzablonyLinijki
        WHERE JSL_ID = @JSL_ID

        if (
            @JSL_ID <> @JSL_ID_old or 
            @JSL_JSNID <> @JSL_JSNID_old or 
            @JSL_Dzien <> @JSL_Dzien_old or 
            @JSL_ZDIID <> @JSL_ZDIID_old or 
            @JSL_POSID <> @JSL_POSID_old or 
            @JSL_ARTID <> @JSL_ARTID_old or 
            (@JSL_RENID <> @JSL_RENID_old or (@JSL_RENID is null and @JSL_RENID_old is not null) or (@JSL_RENID is not null and @JSL_RENID_old is null)) or 
            @JSL_NrPozycji <> @JSL_NrPozycji_old or 
            (@JSL_Wariant <> @JSL_Wariant_old or (@JSL_Wariant is null and @JSL_Wariant_old is not null) or (@JSL_Wariant is not null and @JSL_Wariant_old is null)) or 
            @JSL_ILosc <> @JSL_ILosc_old or 
            @JSL_Zawartosc <> @JSL_Zawartosc_old 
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
    UPDATE JSL_JadlospisySzablonyLinijki with (ROWLOCK) SET 
       JSL_ID = @JSL_ID, 
       JSL_JSNID = @JSL_JSNID, 
       JSL_Dzien = @JSL_Dzien, 
       JSL_ZDIID = @JSL_ZDIID, 
       JSL_POSID = @JSL_POSID, 
       JSL_ARTID = @JSL_ARTID, 
       JSL_RENID = @JSL_RENID, 
       JSL_NrPozycji = @JSL_NrPozycji, 
       JSL_Wariant = @JSL_Wariant, 
       JSL_ILosc = @JSL_ILosc, 
       JSL_Zawartosc = @JSL_Zawartosc 
    WHERE JSL_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT JSL_ID FROM DELETED) ELSE @JSL_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'JSL_JadlospisySzablonyLinijki'

END
";
            // Old values are read from the base table by the new JSL_ID, because an INSTEAD OF
            // trigger runs before the table changes. In the UPDATE, when DELETED holds exactly one
            // row, the row is found by its old key. So a one-row update from an ungated caller
            // that changes JSL_ID from 10 to 12 matches 10 and writes 12. With more rows, each is
            // matched by its new key from INSERTED. Callers whose APP_NAME() is one of the listed
            // names, or NULL, skip the comparison and the rule but still get the update and the
            // spTZM_ZapiszZmiane call.
            return _StoredObj;
        }
    }
}
