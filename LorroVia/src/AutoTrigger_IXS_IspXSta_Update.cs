/*
 * Produces the text of an INSTEAD OF UPDATE trigger on IXS_IspXSta that performs each update
 * itself, one INSERTED row at a time through a cursor. Sessions outside three listed application
 * names are checked first: there must be no key change, no NULL IXS_STAID or IXS_ISPID, and no
 * link to a missing STA_Stanowiska or ISP_InternetoweSystemyRezerwacjiPolaczenia row. After those
 * checks, the workstation and table metadata are read to decide whether changes must come from
 * headquarters. Once every row is written, spTZM_ZapiszZmiane is called with the table name.
 */
using TortaDor;

namespace LorroVia
{
   /// <summary>
   /// Stateless holder of the static factory below.
   /// </summary>
   public class AutoTrigger_IXS_IspXSta_Update
    {
        /// <summary>
        /// The SQL compares each INSERTED row with the stored row using plain &lt;&gt; on all three
        /// columns. Because non-listed sessions have already been denied a NULL IXS_STAID or
        /// IXS_ISPID, changing either value sets the changed flag, and that flag then stays set for
        /// the rest of the cursor. Listed applications skip all validation and the headquarters
        /// rule, so they reach only the write-back and the final procedure call.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // If one cursor row is refused, RAISERROR and ROLLBACK TRAN also undo the rows already
            // written by this statement, because they run in the same transaction. RETURN then
            // skips the cursor cleanup and the procedure call.
            DBStoredObject dbObj = new DBStoredObject();
            // Kept identical to the name in the CREATE TRIGGER statement.
            dbObj._Name = @"AutoTrigger_IXS_IspXSta_Update";
            // Example of the headquarters rule: a workstation whose sales point is not
            // headquarters, with TAM flags two-way 0, non-removable 0 and send 1 and last activity
            // earlier than now plus 11 months, gets the error when it changes IXS_STAID from 2 to
            // 5. The same change from a headquarters workstation goes through and is written back
            // by IXS_ID.
            dbObj._Typ = DBStoredObjectTypes.TR;

            // ------- Start of SQL Text -------
dbObj._Text = @"
CREATE TRIGGER AutoTrigger_IXS_IspXSta_Update
ON IXS_IspXSta
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'IXS_IspXSta'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'IXS_IspXSta'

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
    IF UPDATE (IXS_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.IXS_ID FROM INSERTED i WHERE i.IXS_STAID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Stanowisko do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.IXS_ID FROM INSERTED i WHERE i.IXS_ISPID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola System rezerwacji do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (IXS_STAID)
    BEGIN
        IF EXISTS(SELECT i.IXS_STAID FROM INSERTED i 
            WHERE IXS_STAID IS NOT NULL AND IXS_STAID NOT IN (SELECT STA_ID FROM STA_Stanowiska))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem STA_Stanowiska.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (IXS_ISPID)
    BEGIN
        IF EXISTS(SELECT i.IXS_ISPID FROM INSERTED i 
            WHERE IXS_ISPID IS NOT NULL AND IXS_ISPID NOT IN (SELECT ISP_ID FROM ISP_InternetoweSystemyRezerwacjiPolaczenia))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ISP_InternetoweSystemyRezerwacjiPolaczenia.'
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
    WHERE TAM_TabelaNazwa = 'IXS_IspXSta' 

END 

DECLARE 
    @IXS_ID int, 
    @IXS_STAID int, 
    @IXS_ISPID int 

DECLARE 
    @IXS_ID_old int, 
    @IXS_STAID_old int, 
    @IXS_ISPID_old int 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    IXS_ID, 
    IXS_STAID, 
    IXS_ISPID FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @IXS_ID, 
       @IXS_STAID, 
       @IXS_ISPID 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @IXS_ID_old = IXS_ID , 
            @IXS_STAID_old = IXS_STAID , 
            @IXS_ISPID_old = IXS_ISPID  
        FROM IXS_IspXSta
        WHERE IXS_ID = @IXS_ID

        if (
            @IXS_ID <> @IXS_ID_old or 
            @IXS_STAID <> @IXS_STAID_old or 
            @IXS_ISPID <> @IXS_ISPID_old 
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
    UPDATE IXS_IspXSta with (ROWLOCK) SET 
       IXS_ID = @IXS_ID, 
       IXS_STAID = @IXS_STAID, 
       IXS_ISPID = @IXS_ISPID 
    WHERE IXS_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT IXS_ID FROM DELETED) ELSE @IXS_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'IXS_IspXSta'

END
";
            // ------- End of SQL Text ---------

            return dbObj;
        }
    }
}
