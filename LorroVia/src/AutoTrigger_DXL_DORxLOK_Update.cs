/*
 * Builds, as a TortaDor.DBStoredObject, an INSTEAD OF UPDATE trigger on DXL_DORxLOK. For callers
 * other than the S4HSerwis, S4HSerwisApp and SQLRemoting app names, the trigger refuses a SET that
 * names DXL_ID and refuses NULLs in the Lokal, Usunięte and Email columns. When the DOR, LOK or
 * OPR reference columns are updated, it also refuses references to missing rows. It then reads the
 * calling workstation and the table metadata. A cursor over INSERTED writes each row back with its
 * own UPDATE after the per-row head-office check, and spTZM_ZapiszZmiane runs once at the end.
 */
namespace LorroVia
{
    /// <summary>
    /// When a service caller changes DXL_ID, the final UPDATE uses DELETED's ID if the statement
    /// touched exactly one row: updating ID 5 to 7 sets DXL_ID = 7 WHERE DXL_ID = 5. With more rows
    /// it matches on the new ID from INSERTED. Rows are written one by one, so a refusal at the
    /// third row also undoes the first two, since ROLLBACK TRAN rolls back the whole transaction.
    /// </summary>
    public class AutoTrigger_DXL_DORxLOK_Update
    {
        /// <summary>
        /// Returns a new object on each call; building it does not create or run the trigger.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject dsoDBStoredObject = new TortaDor.DBStoredObject();
            // Kept equal to the name in the CREATE TRIGGER text.
            dsoDBStoredObject._Name = "AutoTrigger_DXL_DORxLOK_Update";
            // TR marks the object as a trigger. In the text below, the workstation and metadata
            // lookups run once per statement, before the cursor, so every row is judged against
            // the same settings; the head-office check then applies them row by row.
            dsoDBStoredObject._Typ = TortaDor.DBStoredObjectTypes.TR;
            // IF UPDATE(DXL_ID) is true whenever DXL_ID is in the SET list, even when it is set to
            // its own value, so such a statement is refused for non-service callers. For those
            // callers the key is fixed, and the per-row lookup by @DXL_ID finds the stored row.
            // The DORID and OPRID checks skip NULL, so those links may be cleared, while LOKID is
            // already required to be non-null. The old-new comparison adds IS NULL tests only for
            // DORID and OPRID, because <> with NULL gives unknown and would miss a change to or
            // from NULL.
            dsoDBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_DXL_DORxLOK_Update
ON DXL_DORxLOK
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'DXL_DORxLOK'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'DXL_DORxLOK'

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
    IF UPDATE (DXL_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.DXL_ID FROM INSERTED i WHERE i.DXL_LOKID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Lokal do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.DXL_ID FROM INSERTED i WHERE i.DXL_CzyUsuniete IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Usunięte do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.DXL_ID FROM INSERTED i WHERE i.DXL_CzyEmail IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Email do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (DXL_DORID)
    BEGIN
        IF EXISTS(SELECT i.DXL_DORID FROM INSERTED i 
            WHERE DXL_DORID IS NOT NULL AND DXL_DORID NOT IN (SELECT DOR_ID FROM DOR_DokumentyRodzaje))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem DOR_DokumentyRodzaje.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (DXL_LOKID)
    BEGIN
        IF EXISTS(SELECT i.DXL_LOKID FROM INSERTED i 
            WHERE DXL_LOKID IS NOT NULL AND DXL_LOKID NOT IN (SELECT LOK_ID FROM LOK_Lokale))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem LOK_Lokale.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (DXL_OPRID)
    BEGIN
        IF EXISTS(SELECT i.DXL_OPRID FROM INSERTED i 
            WHERE DXL_OPRID IS NOT NULL AND DXL_OPRID NOT IN (SELECT OPR_ID FROM OPR_Operatorzy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem OPR_Operatorzy.'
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
    WHERE TAM_TabelaNazwa = 'DXL_DORxLOK' 

END 

DECLARE 
    @DXL_ID int, 
    @DXL_DORID tinyint, 
    @DXL_LOKID int, 
    @DXL_OPRID int, 
    @DXL_CzyUsuniete bit, 
    @DXL_CzyEmail bit 

DECLARE 
    @DXL_ID_old int, 
    @DXL_DORID_old tinyint, 
    @DXL_LOKID_old int, 
    @DXL_OPRID_old int, 
    @DXL_CzyUsuniete_old bit, 
    @DXL_CzyEmail_old bit 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    DXL_ID, 
    DXL_DORID, 
    DXL_LOKID, 
    DXL_OPRID, 
    DXL_CzyUsuniete, 
    DXL_CzyEmail FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @DXL_ID, 
       @DXL_DORID, 
       @DXL_LOKID, 
       @DXL_OPRID, 
       @DXL_CzyUsuniete, 
       @DXL_CzyEmail 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @DXL_ID_old = DXL_ID , 
            @DXL_DORID_old = DXL_DORID , 
            @DXL_LOKID_old = DXL_LOKID , 
            @DXL_OPRID_old = DXL_OPRID , 
            @DXL_CzyUsuniete_old = DXL_CzyUsuniete , 
            @DXL_CzyEmail_old = DXL_CzyEmail  
        FROM DXL_DORxLOK
        WHERE DXL_ID = @DXL_ID

        if (
            @DXL_ID <> @DXL_ID_old or 
            (@DXL_DORID <> @DXL_DORID_old or (@DXL_DORID is null and @DXL_DORID_old is not null) or (@DXL_DORID is not null and @DXL_DORID_old is null)) or 
            @DXL_LOKID <> @DXL_LOKID_old or 
            (@DXL_OPRID <> @DXL_OPRID_old or (@DXL_OPRID is null and @DXL_OPRID_old is not null) or (@DXL_OPRID is not null and @DXL_OPRID_old is null)) or 
            @DXL_CzyUsuniete <> @DXL_CzyUsuniete_old or 
            @DXL_CzyEmail <> @DXL_CzyEmail_old 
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
    UPDATE DXL_DORxLOK with (ROWLOCK) SET 
       DXL_ID = @DXL_ID, 
       DXL_DORID = @DXL_DORID, 
       DXL_LOKID = @DXL_LOKID, 
       DXL_OPRID = @DXL_OPRID, 
       DXL_CzyUsuniete = @DXL_CzyUsuniete, 
       DXL_CzyEmail = @DXL_CzyEmail 
    WHERE DXL_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT DXL_ID FROM DELETED) ELSE @DXL_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'DXL_DORxLOK'

END
";

    // Each row is compared with its stored values one by one. A change to or from NULL also
    // counts as an essential change. The flag
    // is never reset, so once one row differs, every later row in the batch is treated as changed.
    // A branch (VSSP_CzyCentrala = 0) is refused when the table is one-way, deletable, sent,
    // changed and the last activity is before now plus 11 months. If the host has no STA row, the
    // defaults (head office) apply and nothing is blocked.
    return dsoDBStoredObject;
        }
    }
} 
