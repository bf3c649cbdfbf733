/*
 * Builds the descriptor of an INSTEAD OF UPDATE trigger on RXS_RadXSsp that checks each updated
 * row and then writes it back with its own UPDATE. When APP_NAME() is not one of the three service
 * names, it rejects any statement that assigns RXS_ID and any row with a null RXS_SSPID,
 * RXS_RADID, RXS_CzyDomyslny or RXS_CzyUkryty. It then loads workstation and table metadata for
 * the central-only rule. A cursor over INSERTED compares each new row with the stored one and
 * writes it back, and the trigger finishes with spTZM_ZapiszZmiane.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_RXS_RadXSsp_Update
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbStoredObject = new DBStoredObject();
            dbStoredObject._Name = "AutoTrigger_RXS_RadXSsp_Update";
            dbStoredObject._Typ = DBStoredObjectTypes.TR;
            // Here @runCzyBylaZmianaIstotnychPol starts at 0 and becomes 1 at the first row whose
            // values differ from the stored row. It is never reset, so later rows in the same
            // statement are judged with it still at 1. A row resent with identical values
            // therefore passes the central-only rule on a non-central workstation, unless an
            // earlier row in the statement changed. IF UPDATE(RXS_ID) is true whenever the column
            // appears in the SET list, even when its value stays the same.
            dbStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_RXS_RadXSsp_Update
ON RXS_RadXSsp
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'RXS_RadXSsp'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'RXS_RadXSsp'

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
    IF UPDATE (RXS_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RXS_ID FROM INSERTED i WHERE i.RXS_SSPID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RXS_ID FROM INSERTED i WHERE i.RXS_RADID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RXS_ID FROM INSERTED i WHERE i.RXS_CzyDomyslny IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RXS_ID FROM INSERTED i WHERE i.RXS_CzyUkryty IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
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
    FROM dbo.TAM_TabeleMetadane with (NOLOCK)
    WHERE TAM_TabelaNazwa = 'RXS_RadXSsp' 

END 

DECLARE 
    @RXS_ID int, 
    @RXS_SSPID int, 
    @RXS_RADID int, 
    @RXS_CzyDomyslny bit, 
    @RXS_CzyUkryty bit 

DECLARE 
    @RXS_ID_old int, 
    @RXS_SSPID_old int, 
    @RXS_RADID_old int, 
    @RXS_CzyDomyslny_old bit, 
    @RXS_CzyUkryty_old bit 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    RXS_ID, 
    RXS_SSPID, 
    RXS_RADID, 
    RXS_CzyDomyslny, 
    RXS_CzyUkryty FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @RXS_ID, 
       @RXS_SSPID, 
       @RXS_RADID, 
       @RXS_CzyDomyslny, 
       @RXS_CzyUkryty 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @RXS_ID_old = RXS_ID , 
            @RXS_SSPID_old = RXS_SSPID , 
            @RXS_RADID_old = RXS_RADID , 
            @RXS_CzyDomyslny_old = RXS_CzyDomyslny , 
            @RXS_CzyUkryty_old = RXS_CzyUkryty  
        FROM RXS_RadXSsp
        WHERE RXS_ID = @RXS_ID

        if (
            @RXS_ID <> @RXS_ID_old or 
            @RXS_SSPID <> @RXS_SSPID_old or 
            @RXS_RADID <> @RXS_RADID_old or 
            @RXS_CzyDomyslny <> @RXS_CzyDomyslny_old or 
            @RXS_CzyUkryty <> @RXS_CzyUkryty_old 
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
    UPDATE RXS_RadXSsp with (ROWLOCK) SET 
       RXS_ID = @RXS_ID, 
       RXS_SSPID = @RXS_SSPID, 
       RXS_RADID = @RXS_RADID, 
       RXS_CzyDomyslny = @RXS_CzyDomyslny, 
       RXS_CzyUkryty = @RXS_CzyUkryty 
    WHERE RXS_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT RXS_ID FROM DELETED) ELSE @RXS_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'RXS_RadXSsp'

END
";
            // When exactly one row was updated, the write-back targets the pre-update RXS_ID taken
            // from DELETED; otherwise it targets the cursor row's RXS_ID. Service connections skip
            // the key check, so a single-row update from them can move a row to a new RXS_ID. The
            // comparisons use <>, so a stored NULL next to a new value is not counted as a change.
            // Service connections also skip the comparison and the central-only rule entirely.
            return dbStoredObject;
        }
    }
}
