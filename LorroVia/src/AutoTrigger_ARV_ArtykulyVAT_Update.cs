/*
 * Supplies, as a DBStoredObject, an INSTEAD OF UPDATE trigger on ARV_ArtykulyVAT. The trigger
 * checks the incoming rows, then walks INSERTED with a cursor and writes each row back itself.
 * Last, it calls dbo.spTZM_ZapiszZmiane with the table name. When APP_NAME() is ZALTARENSerwis,
 * ZALTARENSerwisApp or SQLRemoting, every check is skipped, so those callers get only the
 * write-back and that procedure call.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_ARV_ArtykulyVAT_Update
    {
        /// <summary>
        /// Builds a new DBStoredObject on each call with the name, type TR and the full CREATE
        /// TRIGGER text. The _Name value is the same as the trigger name inside the SQL.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject SO = new DBStoredObject();
            SO._Name = "AutoTrigger_ARV_ArtykulyVAT_Update";
            SO._Typ = DBStoredObjectTypes.TR;
            // For other callers, each failed check raises a severity 16 error and rolls back. The
            // checks reject any update naming ARV_ID, a null ARV_ARTID or ARV_VATNr, and an
            // ARV_ARTID that is not in ART_Artykuly. Station flags come from the most recently
            // active STA_Stanowiska row for HOST_NAME(). Table flags come from the
            // TAM_TabeleMetadane row. If neither row exists, the defaults stay (central 1, two-way
            // 1), so the central-only rule cannot fire. That rule rolls back when a fetched row
            // differs from the stored one, the station is not central, and the flags are two-way
            // 0, undeletable 0 and send-data 1.
            SO._Text = @"
CREATE TRIGGER AutoTrigger_ARV_ArtykulyVAT_Update
ON ARV_ArtykulyVAT
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ARV_ArtykulyVAT'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ARV_ArtykulyVAT'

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
    IF UPDATE (ARV_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ARV_ID FROM INSERTED i WHERE i.ARV_ARTID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ARV_ID FROM INSERTED i WHERE i.ARV_VATNr IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (ARV_ARTID)
    BEGIN
        IF EXISTS(SELECT i.ARV_ARTID FROM INSERTED i 
            WHERE ARV_ARTID IS NOT NULL AND ARV_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))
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
    WHERE TAM_TabelaNazwa = 'ARV_ArtykulyVAT' 

END 

DECLARE 
    @ARV_ID int, 
    @ARV_ARTID int, 
    @ARV_VATNr tinyint 

DECLARE 
    @ARV_ID_old int, 
    @ARV_ARTID_old int, 
    @ARV_VATNr_old tinyint 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    ARV_ID, 
    ARV_ARTID, 
    ARV_VATNr FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @ARV_ID, 
       @ARV_ARTID, 
       @ARV_VATNr 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @ARV_ID_old = ARV_ID , 
            @ARV_ARTID_old = ARV_ARTID , 
            @ARV_VATNr_old = ARV_VATNr  
        FROM ARV_ArtykulyVAT
        WHERE ARV_ID = @ARV_ID

        if (
            @ARV_ID <> @ARV_ID_old or 
            @ARV_ARTID <> @ARV_ARTID_old or 
            @ARV_VATNr <> @ARV_VATNr_old 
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
    UPDATE ARV_ArtykulyVAT with (ROWLOCK) SET 
       ARV_ID = @ARV_ID, 
       ARV_ARTID = @ARV_ARTID, 
       ARV_VATNr = @ARV_VATNr 
    WHERE ARV_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT ARV_ID FROM DELETED) ELSE @ARV_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'ARV_ArtykulyVAT'

END
";
			// In the write-back, an update of one row finds its target by the ARV_ID in DELETED.
			// An update of several rows uses each fetched @ARV_ID. For example, if DELETED holds
			// only ARV_ID 5, the new values go to the row with key 5.
			return SO;
        }

    }
}
