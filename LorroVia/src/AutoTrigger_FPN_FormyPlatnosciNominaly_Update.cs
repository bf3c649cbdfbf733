/*
 * Builds, through CreateStoredObject, a DBStoredObject that holds the text of an INSTEAD OF UPDATE
 * trigger on FPN_FormyPlatnosciNominaly, named after the trigger and typed DBStoredObjectTypes.TR.
 * Callers outside the three listed application names are checked first: key changes, a NULL
 * FPN_FPLID or FPN_Nominal, and links to missing FPL_FormyPlatnosci rows are refused, and the
 * workstation and table-metadata flags are loaded. A cursor over INSERTED then writes each row
 * itself, and spTZM_ZapiszZmiane is called once with the table name after the loop.
 */
using TortaDor;

namespace LorroVia {
    public class AutoTrigger_FPN_FormyPlatnosciNominaly_Update {
        public static DBStoredObject CreateStoredObject() {
            DBStoredObject dbObj = new DBStoredObject();
            dbObj._Name = "AutoTrigger_FPN_FormyPlatnosciNominaly_Update";
            dbObj._Typ = DBStoredObjectTypes.TR;
            // IF UPDATE(FPN_ID) is true whenever the statement's SET list names FPN_ID, so setting
            // it even to its current value is refused. The FPL_FormyPlatnosci check runs only when
            // FPN_FPLID is in the SET list. The flags start at values that keep the headquarters
            // rule off: with no STA_Stanowiska row for HOST_NAME(), @runCzyCentrala stays 1 and
            // @runDataAktywnosci stays NULL, and with no TAM_TabeleMetadane row, two-way sending
            // stays 1. Otherwise a non-central workstation last active, say, today is before
            // eleven months from now, so its change is rejected.
            dbObj._Text = @"
CREATE TRIGGER AutoTrigger_FPN_FormyPlatnosciNominaly_Update
ON FPN_FormyPlatnosciNominaly
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'FPN_FormyPlatnosciNominaly'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'FPN_FormyPlatnosciNominaly'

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
    IF UPDATE (FPN_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.FPN_ID FROM INSERTED i WHERE i.FPN_FPLID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.FPN_ID FROM INSERTED i WHERE i.FPN_Nominal IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (FPN_FPLID)
    BEGIN
        IF EXISTS(SELECT i.FPN_FPLID FROM INSERTED i 
            WHERE FPN_FPLID IS NOT NULL AND FPN_FPLID NOT IN (SELECT FPL_ID FROM FPL_FormyPlatnosci))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FPL_FormyPlatnosci.'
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
    WHERE TAM_TabelaNazwa = 'FPN_FormyPlatnosciNominaly' 

END 

DECLARE 
    @FPN_ID int, 
    @FPN_FPLID tinyint, 
    @FPN_Nominal decimal(9, 2) 

DECLARE 
    @FPN_ID_old int, 
    @FPN_FPLID_old tinyint, 
    @FPN_Nominal_old decimal(9, 2) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    FPN_ID, 
    FPN_FPLID, 
    FPN_Nominal FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @FPN_ID, 
       @FPN_FPLID, 
       @FPN_Nominal 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @FPN_ID_old = FPN_ID , 
            @FPN_FPLID_old = FPN_FPLID , 
            @FPN_Nominal_old = FPN_Nominal  
        FROM FPN_FormyPlatnosciNominaly
        WHERE FPN_ID = @FPN_ID

        if (
            @FPN_ID <> @FPN_ID_old or 
            @FPN_FPLID <> @FPN_FPLID_old or 
            @FPN_Nominal <> @FPN_Nominal_old 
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
    UPDATE FPN_FormyPlatnosciNominaly with (ROWLOCK) SET 
       FPN_ID = @FPN_ID, 
       FPN_FPLID = @FPN_FPLID, 
       FPN_Nominal = @FPN_Nominal 
    WHERE FPN_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT FPN_ID FROM DELETED) ELSE @FPN_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'FPN_FormyPlatnosciNominaly'

END
";

            // Each row's old values are read from the table itself, which an INSTEAD OF trigger
            // has not yet changed. Once any row differs, @runCzyBylaZmianaIstotnychPol stays 1 for
            // every row after it. The final UPDATE finds the row by the DELETED key when the
            // statement touched exactly one row, so a one-row key change by a listed application
            // still reaches the original row; with several rows it matches on the new FPN_ID.
            // spTZM_ZapiszZmiane runs even when no rows were touched.
            return dbObj;
        }


    }
}
