/*
 * Builds an INSTEAD OF UPDATE trigger on ZXZ_ZdiXZgz and returns it as a DBStoredObject. For app
 * names other than the three service names, the trigger rejects key changes and null or dangling
 * ZGZ and ZDI references. It then compares each row's new values with the stored ones and may
 * block the change on non-central workstations. Each row is then written by the trigger itself
 * through a cursor, and dbo.spTZM_ZapiszZmiane is called with the table name. The three service
 * names skip every check but still get the row writes and the procedure call.
 */
using TortaDor;
namespace LorroVia
{
    /// <summary>
    /// Checks run in this order: key change, null ZGZID, null ZDIID, then existence of the
    /// referenced ZGZ and ZDI rows. Each failure raises a severity-16 error and rolls back before
    /// any row is written. The existence checks run only when that column appears in the SET list.
    /// </summary>
    public class AutoTrigger_ZXZ_ZdiXZgz_Update
    {
        /// <summary>
        /// Creates a new DBStoredObject on each call and keeps no state between calls.
        /// </summary>
        public static  DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbTrigger = new DBStoredObject();
            // Matches the name in the CREATE TRIGGER text.
            dbTrigger._Name = @"AutoTrigger_ZXZ_ZdiXZgz_Update";
            dbTrigger._Typ = DBStoredObjectTypes.TR;
            // Because the trigger runs instead of the update, reading ZXZ_ZdiXZgz by @ZXZ_ID still
            // returns the pre-update values. @runCzyBylaZmianaIstotnychPol therefore becomes 1
            // when ZGZID or ZDIID differs, for example a stored ZDIID of 2 with 4 incoming, and it
            // is not reset for later rows. The final UPDATE targets the DELETED row's ID when
            // exactly one row was updated, and otherwise the incoming @ZXZ_ID, which outside
            // service apps equals the stored key since key changes were rejected.
            dbTrigger._Text = @"
CREATE TRIGGER AutoTrigger_ZXZ_ZdiXZgz_Update
ON ZXZ_ZdiXZgz
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ZXZ_ZdiXZgz'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ZXZ_ZdiXZgz'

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
    IF UPDATE (ZXZ_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZXZ_ID FROM INSERTED i WHERE i.ZXZ_ZGZID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Grupa żywionych do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZXZ_ID FROM INSERTED i WHERE i.ZXZ_ZDIID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Dieta do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (ZXZ_ZGZID)
    BEGIN
        IF EXISTS(SELECT i.ZXZ_ZGZID FROM INSERTED i 
            WHERE ZXZ_ZGZID IS NOT NULL AND ZXZ_ZGZID NOT IN (SELECT ZGZ_ID FROM ZGZ_ZywienieGrupyZywieniowe))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ZGZ_ZywienieGrupyZywieniowe.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (ZXZ_ZDIID)
    BEGIN
        IF EXISTS(SELECT i.ZXZ_ZDIID FROM INSERTED i 
            WHERE ZXZ_ZDIID IS NOT NULL AND ZXZ_ZDIID NOT IN (SELECT ZDI_ID FROM ZDI_ZywienieDiety))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ZDI_ZywienieDiety.'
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
    WHERE TAM_TabelaNazwa = 'ZXZ_ZdiXZgz' 

END 

DECLARE 
    @ZXZ_ID int, 
    @ZXZ_ZGZID int, 
    @ZXZ_ZDIID smallint 

DECLARE 
    @ZXZ_ID_old int, 
    @ZXZ_ZGZID_old int, 
    @ZXZ_ZDIID_old smallint 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    ZXZ_ID, 
    ZXZ_ZGZID, 
    ZXZ_ZDIID FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @ZXZ_ID, 
       @ZXZ_ZGZID, 
       @ZXZ_ZDIID 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @ZXZ_ID_old = ZXZ_ID , 
            @ZXZ_ZGZID_old = ZXZ_ZGZID , 
            @ZXZ_ZDIID_old = ZXZ_ZDIID  
        FROM ZXZ_ZdiXZgz
        WHERE ZXZ_ID = @ZXZ_ID

        if (
            @ZXZ_ID <> @ZXZ_ID_old or 
            @ZXZ_ZGZID <> @ZXZ_ZGZID_old or 
            @ZXZ_ZDIID <> @ZXZ_ZDIID_old 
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
    UPDATE ZXZ_ZdiXZgz with (ROWLOCK) SET 
       ZXZ_ID = @ZXZ_ID, 
       ZXZ_ZGZID = @ZXZ_ZGZID, 
       ZXZ_ZDIID = @ZXZ_ZDIID 
    WHERE ZXZ_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT ZXZ_ID FROM DELETED) ELSE @ZXZ_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'ZXZ_ZdiXZgz'

END
";
            // The SQL text is only stored in the object, not executed, in this method.
            return dbTrigger;
        }

    }
}
