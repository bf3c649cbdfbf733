/*
 * Builds a TortaDor.DBStoredObject whose text creates the INSTEAD OF UPDATE trigger for
 * ZXR_ZabXRoz, whose rows carry ZXR_ZABID and ZXR_ROZID references. The script runs in a fixed
 * order: NOT NULL and reference checks, then the station and metadata lookup. A cursor then
 * compares each INSERTED row with the stored row, may refuse the statement, and writes the row
 * back, and spTZM_ZapiszZmiane runs once at the end. Both the outer check block and the per-row
 * comparison block test the same three APP_NAME() values, so the two lists have to be edited
 * together.
 */
using TortaDor;
using System.Data.SqlClient;

namespace LorroVia { 
    /// <summary>
    /// Builds the INSTEAD OF UPDATE trigger on ZXR_ZabXRoz; outside callers get key, null and
    /// reference checks before each row is written back.
    /// </summary>
    public class AutoTrigger_ZXR_ZabXRoz_Update
    {
        /// <summary>
        /// The method is static and keeps no state. Each call builds a fresh object with the same
        /// three fields set, and nothing in this method runs the script against a database.
        /// </summary>
        public static DBStoredObject CreateStoredObject() {
            // The reference checks against ZAB_Zabiegi and ROZ_RodzajeZasobow run only when their
            // column is in the SET list. The NOT NULL checks on ZXR_ZABID and ZXR_ROZID scan all
            // INSERTED rows on every statement.
            DBStoredObject result = new DBStoredObject();
            // Only ZXR_ZABID and ZXR_ROZID can actually differ in the per-row comparison, and both
            // are refused earlier when NULL, so plain <> is enough to detect a change. The ZXR_ID
            // test always finds the values equal when the stored row exists, because the old
            // values are read by that same ID.
            result._Name = "AutoTrigger_ZXR_ZabXRoz_Update";
            // The trigger refuses a statement with RAISERROR at severity 16, then ROLLBACK TRAN
            // and RETURN. Rows already written back by earlier cursor passes are undone with the
            // transaction, and spTZM_ZapiszZmiane is not reached.
            result._Typ = DBStoredObjectTypes.TR;
            // UPDATE(ZXR_ID) is true whenever the column appears in the SET list, even with an
            // unchanged value, so such statements are always rejected for outside callers.
            result._Text = @"
CREATE TRIGGER AutoTrigger_ZXR_ZabXRoz_Update
ON ZXR_ZabXRoz
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ZXR_ZabXRoz'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ZXR_ZabXRoz'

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
    IF UPDATE (ZXR_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZXR_ID FROM INSERTED i WHERE i.ZXR_ZABID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZXR_ID FROM INSERTED i WHERE i.ZXR_ROZID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Rodzaj zasobu do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (ZXR_ZABID)
    BEGIN
        IF EXISTS(SELECT i.ZXR_ZABID FROM INSERTED i 
            WHERE ZXR_ZABID IS NOT NULL AND ZXR_ZABID NOT IN (SELECT ZAB_ID FROM ZAB_Zabiegi))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ZAB_Zabiegi.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (ZXR_ROZID)
    BEGIN
        IF EXISTS(SELECT i.ZXR_ROZID FROM INSERTED i 
            WHERE ZXR_ROZID IS NOT NULL AND ZXR_ROZID NOT IN (SELECT ROZ_ID FROM ROZ_RodzajeZasobow))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ROZ_RodzajeZasobow.'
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
    WHERE TAM_TabelaNazwa = 'ZXR_ZabXRoz' 

END 

DECLARE 
    @ZXR_ID int, 
    @ZXR_ZABID int, 
    @ZXR_ROZID int 

DECLARE 
    @ZXR_ID_old int, 
    @ZXR_ZABID_old int, 
    @ZXR_ROZID_old int 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    ZXR_ID, 
    ZXR_ZABID, 
    ZXR_ROZID FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @ZXR_ID, 
       @ZXR_ZABID, 
       @ZXR_ROZID 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @ZXR_ID_old = ZXR_ID , 
            @ZXR_ZABID_old = ZXR_ZABID , 
            @ZXR_ROZID_old = ZXR_ROZID  
        FROM ZXR_ZabXRoz
        WHERE ZXR_ID = @ZXR_ID

        if (
            @ZXR_ID <> @ZXR_ID_old or 
            @ZXR_ZABID <> @ZXR_ZABID_old or 
            @ZXR_ROZID <> @ZXR_ROZID_old 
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
    UPDATE ZXR_ZabXRoz with (ROWLOCK) SET 
       ZXR_ID = @ZXR_ID, 
       ZXR_ZABID = @ZXR_ZABID, 
       ZXR_ROZID = @ZXR_ROZID 
    WHERE ZXR_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT ZXR_ID FROM DELETED) ELSE @ZXR_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'ZXR_ZabXRoz'

END
";
            // The write-back UPDATE matches on the DELETED row's ZXR_ID when exactly one row was
            // affected, otherwise on the INSERTED row's own ZXR_ID. For example, in a single-row
            // statement on ID 12, DELETED holds 12, so row 12 is rewritten with the new values.
            return result;

        }
    }
}
