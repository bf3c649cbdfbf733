// Descr: Trigger Creator


using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds an INSTEAD OF UPDATE trigger on DXD_DorXDog. The caller's changes are written by the
    /// trigger's own UPDATE, one row per pass of a cursor over INSERTED, and spTZM_ZapiszZmiane is
    /// then called once per statement.
    /// </summary>
    public class AutoTrigger_DXD_DorXDog_Update
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();
            // Matches the trigger name in the CREATE TRIGGER text below; a rename must change
            // both.
            dbObj._Name = "AutoTrigger_DXD_DorXDog_Update";
            dbObj._Typ = DBStoredObjectTypes.TR;
            // For sessions whose APP_NAME() is none of the three listed names, UPDATE(DXD_ID) is
            // true whenever DXD_ID appears in the SET list, even with an unchanged value, so any
            // such statement is rolled back. A NULL DXD_DOGID or DXD_DORID is rejected on every
            // update. Existence in DOG_DokumentyGrupy or DOR_DokumentyRodzaje is checked only when
            // that column is in the SET list. After that, station and TAM metadata flags are
            // loaded for the per-row check.
            dbObj._Text = @"
CREATE TRIGGER AutoTrigger_DXD_DorXDog_Update
ON DXD_DorXDog
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'DXD_DorXDog'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'DXD_DorXDog'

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
    IF UPDATE (DXD_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.DXD_ID FROM INSERTED i WHERE i.DXD_DOGID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Grupa dokumentu do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.DXD_ID FROM INSERTED i WHERE i.DXD_DORID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Dokument do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (DXD_DOGID)
    BEGIN
        IF EXISTS(SELECT i.DXD_DOGID FROM INSERTED i 
            WHERE DXD_DOGID IS NOT NULL AND DXD_DOGID NOT IN (SELECT DOG_ID FROM DOG_DokumentyGrupy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem DOG_DokumentyGrupy.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (DXD_DORID)
    BEGIN
        IF EXISTS(SELECT i.DXD_DORID FROM INSERTED i 
            WHERE DXD_DORID IS NOT NULL AND DXD_DORID NOT IN (SELECT DOR_ID FROM DOR_DokumentyRodzaje))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem DOR_DokumentyRodzaje.'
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
    WHERE TAM_TabelaNazwa = 'DXD_DorXDog' 

END 

DECLARE 
    @DXD_ID int, 
    @DXD_DOGID smallint, 
    @DXD_DORID tinyint 

DECLARE 
    @DXD_ID_old int, 
    @DXD_DOGID_old smallint, 
    @DXD_DORID_old tinyint 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    DXD_ID, 
    DXD_DOGID, 
    DXD_DORID FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @DXD_ID, 
       @DXD_DOGID, 
       @DXD_DORID 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @DXD_ID_old = DXD_ID , 
            @DXD_DOGID_old = DXD_DOGID , 
            @DXD_DORID_old = DXD_DORID  
        FROM DXD_DorXDog
        WHERE DXD_ID = @DXD_ID

        if (
            @DXD_ID <> @DXD_ID_old or 
            @DXD_DOGID <> @DXD_DOGID_old or 
            @DXD_DORID <> @DXD_DORID_old 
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
    UPDATE DXD_DorXDog with (ROWLOCK) SET 
       DXD_ID = @DXD_ID, 
       DXD_DOGID = @DXD_DOGID, 
       DXD_DORID = @DXD_DORID 
    WHERE DXD_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT DXD_ID FROM DELETED) ELSE @DXD_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'DXD_DorXDog'

END
";

            // In the loop, the table still holds the old values because this is an INSTEAD OF
            // trigger, so the _old variables read them. Any difference sets the change flag from
            // its start of 0 to 1; it is never reset, so once one row differs, every later row
            // counts as changed for the central-station rollback. The UPDATE targets DELETED's ID
            // when the statement touched one row: a listed application changing ID 7 to 9 finds
            // row 7 and writes 9. With more rows, rows are matched by the ID from INSERTED.
            return dbObj;
        }
    }


}
