/*
 * Builds the definition of an instead-of-update trigger on
 * SAS_SposobyAutoryzacjiTransakcjiStanowiska that checks the new rows and then writes them itself.
 * When APP_NAME() is not one of three listed names, the trigger rejects a change of SAS_ID, a null
 * SAS_SAUID, SAS_STAID or SAS_Parametry, and links to SAU or STA rows that do not exist, each with
 * RAISERROR and ROLLBACK. It then reads the workstation and table flags, walks INSERTED with a
 * cursor, updates each row, and finally calls spTZM_ZapiszZmiane with the table name. Sessions
 * with a listed name skip every check, but their rows are still written.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Wygenerowane automatycznie. Nie modyfikować
    /// </summary>
    public class AutoTrigger_SAS_SposobyAutoryzacjiTransakcjiStanowiska_Update
    {
        /// <summary>
        /// Returns a new object on each call, holding the trigger name, the TR type and the full
        /// SQL text. The trigger works row by row: each INSERTED row costs one SELECT of its old
        /// values and one UPDATE. Because the trigger runs instead of the update, the table still
        /// holds the old values when they are read.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // The head-office refusal needs all of these: @runCzyCentrala 0, two-way sending 0,
            // table not undeletable, a changed field, @runCzyWysylacDane 1, and an activity date
            // earlier than eleven months from now. If no STA_Stanowiska row matches HOST_NAME(),
            // the SELECT TOP 1 leaves @runCzyCentrala at its default of 1, so no refusal happens.
            // For example, a workstation with VSSP_CzyCentrala 0 and TAM flags 0, 0, 1 that
            // changes SAS_Parametry from 'a' to 'b' is refused. Once the change flag is set to 1,
            // it stays 1 for the later rows of the same statement. ROLLBACK TRAN undoes the whole
            // transaction, not only this statement.
            DBStoredObject obj = new DBStoredObject {
                _Name = "AutoTrigger_SAS_SposobyAutoryzacjiTransakcjiStanowiska_Update",
                _Typ = DBStoredObjectTypes.TR,
                _Text = @"
CREATE TRIGGER AutoTrigger_SAS_SposobyAutoryzacjiTransakcjiStanowiska_Update
ON SAS_SposobyAutoryzacjiTransakcjiStanowiska
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'SAS_SposobyAutoryzacjiTransakcjiStanowiska'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'SAS_SposobyAutoryzacjiTransakcjiStanowiska'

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
    IF UPDATE (SAS_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SAS_ID FROM INSERTED i WHERE i.SAS_SAUID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H> Sposób autoryzacji do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SAS_ID FROM INSERTED i WHERE i.SAS_STAID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Stanowisko do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SAS_ID FROM INSERTED i WHERE i.SAS_Parametry IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Parametry do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (SAS_SAUID)
    BEGIN
        IF EXISTS(SELECT i.SAS_SAUID FROM INSERTED i 
            WHERE SAS_SAUID IS NOT NULL AND SAS_SAUID NOT IN (SELECT SAU_ID FROM SAU_SposobyAutoryzacjiTransakcji))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SAU_SposobyAutoryzacjiTransakcji.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (SAS_STAID)
    BEGIN
        IF EXISTS(SELECT i.SAS_STAID FROM INSERTED i 
            WHERE SAS_STAID IS NOT NULL AND SAS_STAID NOT IN (SELECT STA_ID FROM STA_Stanowiska))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem STA_Stanowiska.'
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
    WHERE TAM_TabelaNazwa = 'SAS_SposobyAutoryzacjiTransakcjiStanowiska' 

END 

DECLARE 
    @SAS_ID int, 
    @SAS_SAUID tinyint, 
    @SAS_STAID int, 
    @SAS_Parametry nvarchar(500) 

DECLARE 
    @SAS_ID_old int, 
    @SAS_SAUID_old tinyint, 
    @SAS_STAID_old int, 
    @SAS_Parametry_old nvarchar(500) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    SAS_ID, 
    SAS_SAUID, 
    SAS_STAID, 
    SAS_Parametry FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @SAS_ID, 
       @SAS_SAUID, 
       @SAS_STAID, 
       @SAS_Parametry 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @SAS_ID_old = SAS_ID , 
            @SAS_SAUID_old = SAS_SAUID , 
            @SAS_STAID_old = SAS_STAID , 
            @SAS_Parametry_old = SAS_Parametry  
        FROM SAS_SposobyAutoryzacjiTransakcjiStanowiska
        WHERE SAS_ID = @SAS_ID

        if (
            @SAS_ID <> @SAS_ID_old or 
            @SAS_SAUID <> @SAS_SAUID_old or 
            @SAS_STAID <> @SAS_STAID_old or 
            @SAS_Parametry <> @SAS_Parametry_old 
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
    UPDATE SAS_SposobyAutoryzacjiTransakcjiStanowiska with (ROWLOCK) SET 
       SAS_ID = @SAS_ID, 
       SAS_SAUID = @SAS_SAUID, 
       SAS_STAID = @SAS_STAID, 
       SAS_Parametry = @SAS_Parametry 
    WHERE SAS_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT SAS_ID FROM DELETED) ELSE @SAS_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'SAS_SposobyAutoryzacjiTransakcjiStanowiska'

END
"
            };

            // When DELETED holds exactly one row, the UPDATE finds the row by its old SAS_ID.
            // Otherwise it uses the new @SAS_ID. Checked sessions cannot change the key, so for
            // them the old and new IDs match. A session with a listed name can change SAS_ID only
            // in a single-row update.
            return obj;
        }
    }
}
