/*
 * Produces the SQL text of an INSTEAD OF UPDATE trigger, so a client's UPDATE never changes
 * ZHL_ZasobyHandloweLinijki directly and the trigger writes each row itself. For connections
 * outside the three service application names, it first checks every INSERTED row for required
 * values and foreign keys. It then reads the current workstation and the table's metadata flags
 * once per statement. A cursor walks INSERTED, compares each row with the stored copy, may refuse
 * the change at a branch site, and issues that row's own UPDATE. Every path, the services'
 * included, ends with spTZM_ZapiszZmiane for the table.
 */
namespace LorroVia
{
    using System.Data.SqlClient;
    using Microsoft.SqlServer.Server;
    using TortaDor;
    
    /// <summary>
    /// Builds the INSTEAD OF UPDATE trigger for ZHL_ZasobyHandloweLinijki. It validates the new
    /// rows, blocks relevant changes at branch sites, and reapplies each row itself.
    /// </summary>
    public class AutoTrigger_ZHL_ZasobyHandloweLinijki_Update
    {
        /// <summary>
        /// Builds a new DBStoredObject on each call and fills in only its name, its type and its
        /// script. Nothing here runs the script, so the trigger exists in a database only after
        /// some caller executes _Text there.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();
            // The name is the same text as the trigger name on the CREATE TRIGGER line. A rename
            // has to change both, or the object and its script end up under different names.
            dbObj._Name = "AutoTrigger_ZHL_ZasobyHandloweLinijki_Update";
            // Inside the script, every refusal raises severity 16, rolls back the whole
            // transaction and returns, so rows the cursor has already rewritten are undone as
            // well. @runCzyCentrala starts at 1 and changes only when a STA_Stanowiska row matches
            // HOST_NAME(). @runCzyBylaZmianaIstotnychPol starts at 0 and is never reset in the
            // loop, so once one row differs from its stored copy, the branch check applies to that
            // row and every later one. Example: at a branch site with a null activity date,
            // GETDATE() is below GETDATE() plus 11 months, so a changed ZHL_DataOd is refused.
            dbObj._Typ = DBStoredObjectTypes.TR;
            // Changing ZHL_ID is refused outright, because every later step matches old and new
            // rows on ZHL_ID.
            dbObj._Text = @"
CREATE TRIGGER AutoTrigger_ZHL_ZasobyHandloweLinijki_Update
ON ZHL_ZasobyHandloweLinijki
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ZHL_ZasobyHandloweLinijki'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ZHL_ZasobyHandloweLinijki'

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
    IF UPDATE (ZHL_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZHL_ID FROM INSERTED i WHERE i.ZHL_ZHNID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H> Wskaźnik na nagłówek do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZHL_ID FROM INSERTED i WHERE i.ZHL_ROZID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Rodzaj zasobów do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZHL_ID FROM INSERTED i WHERE i.ZHL_DataOd IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Od dnia do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZHL_ID FROM INSERTED i WHERE i.ZHL_DataDo IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Do dnia do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZHL_ID FROM INSERTED i WHERE i.ZHL_Kolejnosc IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Kolejność do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (ZHL_ZHNID)
    BEGIN
        IF EXISTS(SELECT i.ZHL_ZHNID FROM INSERTED i 
            WHERE ZHL_ZHNID IS NOT NULL AND ZHL_ZHNID NOT IN (SELECT ZHN_ID FROM ZHN_ZasobyHandloweNaglowki))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ZHN_ZasobyHandloweNaglowki.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (ZHL_ROZID)
    BEGIN
        IF EXISTS(SELECT i.ZHL_ROZID FROM INSERTED i 
            WHERE ZHL_ROZID IS NOT NULL AND ZHL_ROZID NOT IN (SELECT ROZ_ID FROM ROZ_RodzajeZasobow))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ROZ_RodzajeZasobow.'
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
    WHERE TAM_TabelaNazwa = 'ZHL_ZasobyHandloweLinijki' 

END 

DECLARE 
    @ZHL_ID int, 
    @ZHL_ZHNID int, 
    @ZHL_ROZID int, 
    @ZHL_DataOd smalldatetime, 
    @ZHL_DataDo smalldatetime, 
    @ZHL_Kolejnosc int 

DECLARE 
    @ZHL_ID_old int, 
    @ZHL_ZHNID_old int, 
    @ZHL_ROZID_old int, 
    @ZHL_DataOd_old smalldatetime, 
    @ZHL_DataDo_old smalldatetime, 
    @ZHL_Kolejnosc_old int 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    ZHL_ID, 
    ZHL_ZHNID, 
    ZHL_ROZID, 
    ZHL_DataOd, 
    ZHL_DataDo, 
    ZHL_Kolejnosc FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @ZHL_ID, 
       @ZHL_ZHNID, 
       @ZHL_ROZID, 
       @ZHL_DataOd, 
       @ZHL_DataDo, 
       @ZHL_Kolejnosc 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @ZHL_ID_old = ZHL_ID , 
            @ZHL_ZHNID_old = ZHL_ZHNID , 
            @ZHL_ROZID_old = ZHL_ROZID , 
            @ZHL_DataOd_old = ZHL_DataOd , 
            @ZHL_DataDo_old = ZHL_DataDo , 
            @ZHL_Kolejnosc_old = ZHL_Kolejnosc  
        FROM ZHL_ZasobyHandloweLinijki
        WHERE ZHL_ID = @ZHL_ID

        if (
            @ZHL_ID <> @ZHL_ID_old or 
            @ZHL_ZHNID <> @ZHL_ZHNID_old or 
            @ZHL_ROZID <> @ZHL_ROZID_old or 
            @ZHL_DataOd <> @ZHL_DataOd_old or 
            @ZHL_DataDo <> @ZHL_DataDo_old or 
            @ZHL_Kolejnosc <> @ZHL_Kolejnosc_old 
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
    UPDATE ZHL_ZasobyHandloweLinijki with (ROWLOCK) SET 
       ZHL_ID = @ZHL_ID, 
       ZHL_ZHNID = @ZHL_ZHNID, 
       ZHL_ROZID = @ZHL_ROZID, 
       ZHL_DataOd = @ZHL_DataOd, 
       ZHL_DataDo = @ZHL_DataDo, 
       ZHL_Kolejnosc = @ZHL_Kolejnosc 
    WHERE ZHL_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT ZHL_ID FROM DELETED) ELSE @ZHL_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'ZHL_ZasobyHandloweLinijki'

END
";
            // The refusal also needs TAM_CzyWysylkaDwukierunkowa and TAM_CzyTabelaNieusuwalna at 0
            // and TAM_CzyWysylacDane at 1. If no TAM row names this table, the default 1 for
            // two-way sending stays in place and no refusal happens. Foreign keys are checked only
            // for columns that UPDATE() reports in the SET list. Each row's UPDATE targets the
            // single DELETED key when the statement touched exactly one row, and otherwise the key
            // fetched from INSERTED.
            return dbObj;
        }
    }
}
