/*
 * Builds the SQL text of an INSTEAD OF UPDATE trigger for SXD_SSGXRAD and returns it in a
 * DBStoredObject; the C# itself touches no database. In the trigger, ordinary callers first pass
 * the key, NULL and reference checks, then the station is looked up by HOST_NAME() and the table's
 * flags are read from TAM_TabeleMetadane. Callers whose APP_NAME() is S4HSerwis, S4HSerwisApp or
 * SQLRemoting skip all of that and only go through the write-back. A cursor over INSERTED then
 * writes each row back by key, so the change reaches the table only through the trigger's own
 * UPDATE.
 */
using TortaDor;

namespace LorroVia
{
/// <summary>
/// Builds the INSTEAD OF UPDATE trigger for SXD_SSGXRAD.
/// </summary>
public class AutoTrigger_SXD_SSGXRAD_Update
{
    /// <summary>
    /// The group, report, PDF, XLS and packing columns must not be NULL on any update, while
    /// SXD_Zasob may be NULL. The SSG and RAD references are checked only when their columns are
    /// assigned.
    /// </summary>
    public static DBStoredObject CreateStoredObject()
    {
        // Only _Name, _Typ and _Text are set here; any other members of DBStoredObject keep
        // whatever its constructor gives them.
        DBStoredObject dbso = new DBStoredObject();
        // This matches the name in the CREATE TRIGGER text below, while the table name
        // 'SXD_SSGXRAD' is what goes into the messages, the metadata lookup and
        // spTZM_ZapiszZmiane.
        dbso._Name = "AutoTrigger_SXD_SSGXRAD_Update";
        // Old values are read from SXD_SSGXRAD itself, which still holds them because an INSTEAD
        // OF trigger runs before any change is made. Each write-back matches the single DELETED
        // key when exactly one row was updated, otherwise the cursor's @SXD_ID. For example, a
        // statement touching rows 5 and 7 runs two UPDATEs, WHERE SXD_ID = 5 and then WHERE SXD_ID
        // = 7. Only SXD_Zasob has explicit NULL tests in the comparison; the other six columns use
        // plain <>. If TAM_TabeleMetadane has no row for the table, two-way sending stays at 1 and
        // the update is allowed.
        dbso._Typ = DBStoredObjectTypes.TR;
        // The rows are processed one at a time: each row's old values are read by SXD_ID and
        // compared across all seven columns. On a branch station, a differing row in a one-way,
        // sent, deletable table rolls back the whole statement. SXD_SSGID is a smallint, so the
        // cursor variables must keep that type to avoid conversion errors. A change to or from
        // NULL also counts as a change. The flag stays at 1 for later rows once any row has
        // changed. A host name that matches no station leaves the head-office flag at its default
        // of 1, which allows the update.
        dbso._Text = @"
CREATE TRIGGER AutoTrigger_SXD_SSGXRAD_Update
ON SXD_SSGXRAD
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'SXD_SSGXRAD'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'SXD_SSGXRAD'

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
    IF UPDATE (SXD_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXD_ID FROM INSERTED i WHERE i.SXD_SSGID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Grupa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXD_ID FROM INSERTED i WHERE i.SXD_RADID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Raport do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXD_ID FROM INSERTED i WHERE i.SXD_CzyPDF IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola PDF do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXD_ID FROM INSERTED i WHERE i.SXD_CzyXLS IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola XLS do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXD_ID FROM INSERTED i WHERE i.SXD_CzyPakowac IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Pakować do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (SXD_SSGID)
    BEGIN
        IF EXISTS(SELECT i.SXD_SSGID FROM INSERTED i 
            WHERE SXD_SSGID IS NOT NULL AND SXD_SSGID NOT IN (SELECT SSG_ID FROM SSG_StanowiskaSprzedazyGrupy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SSG_StanowiskaSprzedazyGrupy.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (SXD_RADID)
    BEGIN
        IF EXISTS(SELECT i.SXD_RADID FROM INSERTED i 
            WHERE SXD_RADID IS NOT NULL AND SXD_RADID NOT IN (SELECT RAD_ID FROM RAD_RaportyDevEx))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem RAD_RaportyDevEx.'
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
    WHERE TAM_TabelaNazwa = 'SXD_SSGXRAD' 

END 

DECLARE 
    @SXD_ID int, 
    @SXD_SSGID smallint, 
    @SXD_RADID int, 
    @SXD_Zasob nvarchar(50), 
    @SXD_CzyPDF bit, 
    @SXD_CzyXLS bit, 
    @SXD_CzyPakowac bit 

DECLARE 
    @SXD_ID_old int, 
    @SXD_SSGID_old smallint, 
    @SXD_RADID_old int, 
    @SXD_Zasob_old nvarchar(50), 
    @SXD_CzyPDF_old bit, 
    @SXD_CzyXLS_old bit, 
    @SXD_CzyPakowac_old bit 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    SXD_ID, 
    SXD_SSGID, 
    SXD_RADID, 
    SXD_Zasob, 
    SXD_CzyPDF, 
    SXD_CzyXLS, 
    SXD_CzyPakowac FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @SXD_ID, 
       @SXD_SSGID, 
       @SXD_RADID, 
       @SXD_Zasob, 
       @SXD_CzyPDF, 
       @SXD_CzyXLS, 
       @SXD_CzyPakowac 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @SXD_ID_old = SXD_ID , 
            @SXD_SSGID_old = SXD_SSGID , 
            @SXD_RADID_old = SXD_RADID , 
            @SXD_Zasob_old = SXD_Zasob , 
            @SXD_CzyPDF_old = SXD_CzyPDF , 
            @SXD_CzyXLS_old = SXD_CzyXLS , 
            @SXD_CzyPakowac_old = SXD_CzyPakowac  
        FROM SXD_SSGXRAD
        WHERE SXD_ID = @SXD_ID

        if (
            @SXD_ID <> @SXD_ID_old or 
            @SXD_SSGID <> @SXD_SSGID_old or 
            @SXD_RADID <> @SXD_RADID_old or 
            (@SXD_Zasob <> @SXD_Zasob_old or (@SXD_Zasob is null and @SXD_Zasob_old is not null) or (@SXD_Zasob is not null and @SXD_Zasob_old is null)) or 
            @SXD_CzyPDF <> @SXD_CzyPDF_old or 
            @SXD_CzyXLS <> @SXD_CzyXLS_old or 
            @SXD_CzyPakowac <> @SXD_CzyPakowac_old 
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
    UPDATE SXD_SSGXRAD with (ROWLOCK) SET 
       SXD_ID = @SXD_ID, 
       SXD_SSGID = @SXD_SSGID, 
       SXD_RADID = @SXD_RADID, 
       SXD_Zasob = @SXD_Zasob, 
       SXD_CzyPDF = @SXD_CzyPDF, 
       SXD_CzyXLS = @SXD_CzyXLS, 
       SXD_CzyPakowac = @SXD_CzyPakowac 
    WHERE SXD_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT SXD_ID FROM DELETED) ELSE @SXD_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'SXD_SSGXRAD'

END
";
        // Inside the trigger, spTZM_ZapiszZmiane runs once after the loop, for service callers too
        // and even when INSERTED is empty and the cursor fetches nothing; any check that fails
        // returns after ROLLBACK TRAN and so skips both the write-back and this call.
        return dbso;
    }
}
}
