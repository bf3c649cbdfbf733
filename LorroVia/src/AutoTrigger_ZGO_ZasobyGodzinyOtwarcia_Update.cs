/*
 * Supplies the script of an INSTEAD OF UPDATE trigger on ZGO_ZasobyGodzinyOtwarcia as a
 * DBStoredObject of type TR. Because the trigger replaces the statement, rows change only through
 * its own UPDATE, which a cursor issues once per INSERTED row. Ordinary connections are validated
 * first. It then loads workstation flags from STA_Stanowiska joined with
 * VSSP_WidokStanowiskSprzedazy, and table flags from TAM_TabeleMetadane, for a per-row rule. Every
 * firing ends with a call to dbo.spTZM_ZapiszZmiane for the table.
 */
using TortaDor;
namespace LorroVia
{
    /// <summary>
    /// Builds the INSTEAD OF UPDATE trigger for ZGO_ZasobyGodzinyOtwarcia. Connections whose
    /// APP_NAME() is ZALTARENSerwis, ZALTARENSerwisApp or SQLRemoting skip every check and the
    /// head-office rule but still have their rows written back. Every other connection is checked
    /// on key, required dates and resource link before anything is written.
    /// </summary>
    public class AutoTrigger_ZGO_ZasobyGodzinyOtwarcia_Update
    {
        /// <summary>
        /// Builds a fresh object on each call; the script takes no parameters, so every call
        /// returns the same name, type and text.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject obj = new DBStoredObject();
            // Matches the trigger name in the CREATE TRIGGER line of the script.
            obj._Name = "AutoTrigger_ZGO_ZasobyGodzinyOtwarcia_Update";
            obj._Typ = DBStoredObjectTypes.TR;
            // The checks run in order, and each one raises a severity 16 error, rolls back and
            // returns. They reject any change to ZGO_ID, a NULL ZGO_OtwarteOd or ZGO_OtwarteDo,
            // and, only when ZGO_ZASID is in the SET list, a non-NULL ZGO_ZASID missing from
            // ZAS_Zasoby. The flag defaults (head office 1, send data 1, two-way 1) stay in place
            // when no STA row matches HOST_NAME() or no TAM row exists. With head office 1 and
            // @runDataAktywnosci NULL, the later head-office test is false, so the update goes
            // through. Among several matching STA rows, the most recently active one wins.
            obj._Text = @"
CREATE TRIGGER AutoTrigger_ZGO_ZasobyGodzinyOtwarcia_Update
ON ZGO_ZasobyGodzinyOtwarcia
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ZGO_ZasobyGodzinyOtwarcia'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ZGO_ZasobyGodzinyOtwarcia'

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
    IF UPDATE (ZGO_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZGO_ID FROM INSERTED i WHERE i.ZGO_OtwarteOd IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Zasób otwarty od wskazanej daty i godziny do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZGO_ID FROM INSERTED i WHERE i.ZGO_OtwarteDo IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Zasób otwarty do wskazanej daty i godziny do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (ZGO_ZASID)
    BEGIN
        IF EXISTS(SELECT i.ZGO_ZASID FROM INSERTED i 
            WHERE ZGO_ZASID IS NOT NULL AND ZGO_ZASID NOT IN (SELECT ZAS_ID FROM ZAS_Zasoby))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ZAS_Zasoby.'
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
    WHERE TAM_TabelaNazwa = 'ZGO_ZasobyGodzinyOtwarcia' 

END 

DECLARE 
    @ZGO_ID int, 
    @ZGO_ZASID int, 
    @ZGO_OtwarteOd smalldatetime, 
    @ZGO_OtwarteDo smalldatetime 

DECLARE 
    @ZGO_ID_old int, 
    @ZGO_ZASID_old int, 
    @ZGO_OtwarteOd_old smalldatetime, 
    @ZGO_OtwarteDo_old smalldatetime 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    ZGO_ID, 
    ZGO_ZASID, 
    ZGO_OtwarteOd, 
    ZGO_OtwarteDo FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @ZGO_ID, 
       @ZGO_ZASID, 
       @ZGO_OtwarteOd, 
       @ZGO_OtwarteDo 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @ZGO_ID_old = ZGO_ID , 
            @ZGO_ZASID_old = ZGO_ZASID , 
            @ZGO_OtwarteOd_old = ZGO_OtwarteOd , 
            @ZGO_OtwarteDo_old = ZGO_OtwarteDo  
        FROM ZGO_ZasobyGodzinyOtwarcia
        WHERE ZGO_ID = @ZGO_ID

        if (
            @ZGO_ID <> @ZGO_ID_old or 
            (@ZGO_ZASID <> @ZGO_ZASID_old or (@ZGO_ZASID is null and @ZGO_ZASID_old is not null) or (@ZGO_ZASID is not null and @ZGO_ZASID_old is null)) or 
            @ZGO_OtwarteOd <> @ZGO_OtwarteOd_old or 
            @ZGO_OtwarteDo <> @ZGO_OtwarteDo_old 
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
    UPDATE ZGO_ZasobyGodzinyOtwarcia with (ROWLOCK) SET 
       ZGO_ID = @ZGO_ID, 
       ZGO_ZASID = @ZGO_ZASID, 
       ZGO_OtwarteOd = @ZGO_OtwarteOd, 
       ZGO_OtwarteDo = @ZGO_OtwarteDo 
    WHERE ZGO_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT ZGO_ID FROM DELETED) ELSE @ZGO_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'ZGO_ZasobyGodzinyOtwarcia'

END
";
            // In the script's loop, the stored row is read by the new ZGO_ID before it is
            // rewritten, so it still holds the old values. A NULL-aware difference in ZGO_ZASID,
            // or any change to the two dates, sets the change flag, which then stays set for later
            // rows. The write matches the DELETED row's ID when exactly one row was updated, and
            // otherwise the row's own ZGO_ID. For example, a one-row update from a service
            // connection that moves ZGO_ID from 5 to 7 rewrites row 5.
            return obj;
        }
    }
}
