/*
 * Builds the definition of an INSTEAD OF UPDATE trigger on SXR_SspXFrb that checks each update and
 * then applies it row by row itself. For sessions whose APP_NAME() is not one of three listed
 * names, it first rejects key changes, NULL foreign keys and links to missing SSP or FRB rows. It
 * then loads workstation and table-metadata flags that can block changes outside the central site.
 * A failed check raises an error, rolls back and returns. A run that passes every check ends by
 * calling spTZM_ZapiszZmiane with the table name.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_SXR_SspXFrb_Update
    {
        /// <summary>
        /// Each call creates a new object, so every caller gets its own independent definition.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject _DBStoredObject = new DBStoredObject();
            _DBStoredObject._Name = @"AutoTrigger_SXR_SspXFrb_Update";
            // Inside the cursor loop, the trigger's own UPDATE targets the ID from Deleted when
            // exactly one row was updated, so a single-row key change from a listed application
            // still finds the old row. For multi-row updates it uses the ID fetched from Inserted.
            _DBStoredObject._Typ = DBStoredObjectTypes.TR;
            // Because the trigger is INSTEAD OF, the table still holds the old values while the
            // cursor runs, so the per-row SELECT reads them for comparison before the trigger
            // writes the new ones. The run flags start as central, two-way and sendable, and are
            // overwritten only when matching STA/VSSP or TAM rows exist. For example, if no
            // workstation matches HOST_NAME(), @runCzyCentrala stays 1 and the central-only error
            // never fires. That error needs all six of its conditions true, including a changed
            // field.
            _DBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_SXR_SspXFrb_Update
ON SXR_SspXFrb
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'SXR_SspXFrb'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'SXR_SspXFrb'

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
    IF UPDATE (SXR_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXR_ID FROM INSERTED i WHERE i.SXR_SSPID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Stanowisko sprzedaży do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXR_ID FROM INSERTED i WHERE i.SXR_FRBID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Forma rabatowania do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (SXR_SSPID)
    BEGIN
        IF EXISTS(SELECT i.SXR_SSPID FROM INSERTED i 
            WHERE SXR_SSPID IS NOT NULL AND SXR_SSPID NOT IN (SELECT SSP_ID FROM SSP_StanowiskaSprzedazy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SSP_StanowiskaSprzedazy.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (SXR_FRBID)
    BEGIN
        IF EXISTS(SELECT i.SXR_FRBID FROM INSERTED i 
            WHERE SXR_FRBID IS NOT NULL AND SXR_FRBID NOT IN (SELECT FRB_ID FROM FRB_FormyRabatowania))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FRB_FormyRabatowania.'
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
    WHERE TAM_TabelaNazwa = 'SXR_SspXFrb' 

END 

DECLARE 
    @SXR_ID int, 
    @SXR_SSPID int, 
    @SXR_FRBID int 

DECLARE 
    @SXR_ID_old int, 
    @SXR_SSPID_old int, 
    @SXR_FRBID_old int 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    SXR_ID, 
    SXR_SSPID, 
    SXR_FRBID FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @SXR_ID, 
       @SXR_SSPID, 
       @SXR_FRBID 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @SXR_ID_old = SXR_ID , 
            @SXR_SSPID_old = SXR_SSPID , 
            @SXR_FRBID_old = SXR_FRBID  
        FROM SXR_SspXFrb
        WHERE SXR_ID = @SXR_ID

        if (
            @SXR_ID <> @SXR_ID_old or 
            @SXR_SSPID <> @SXR_SSPID_old or 
            @SXR_FRBID <> @SXR_FRBID_old 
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
    UPDATE SXR_SspXFrb with (ROWLOCK) SET 
       SXR_ID = @SXR_ID, 
       SXR_SSPID = @SXR_SSPID, 
       SXR_FRBID = @SXR_FRBID 
    WHERE SXR_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT SXR_ID FROM DELETED) ELSE @SXR_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'SXR_SspXFrb'

END
";
            // This returns only the definition; nothing here runs the SQL.
            return _DBStoredObject;
        }
    }
}
