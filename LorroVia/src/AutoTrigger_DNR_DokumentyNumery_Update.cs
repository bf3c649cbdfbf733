/*
 * Builds the definition of an INSTEAD OF UPDATE trigger on DNR_DokumentyNumery, which replaces the
 * caller's update with its own per-row writes. The SQL first runs statement-level checks and reads
 * workstation and table-metadata settings into variables. It then walks INSERTED with a cursor,
 * compares each row with the stored one, and writes it back with a single-row UPDATE. After the
 * loop it calls dbo.spTZM_ZapiszZmiane with the table name once per statement. CreateStoredObject
 * only fills in a DBStoredObject and executes nothing.
 */
using System.Data.SqlClient;
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Because the trigger is INSTEAD OF, a row changes only when the loop's own UPDATE reaches it.
    /// IF UPDATE(col) is true whenever the column appears in the SET list, so setting DNR_ID to its
    /// current value is still rejected. The link checks on DNR_FVRID, DNR_SSPID and DNR_DORID run
    /// only when those columns are named; a NULL link passes, and a non-NULL one must exist in the
    /// target table.
    /// </summary>
    public class AutoTrigger_DNR_DokumentyNumery_Update
    {
        /// <summary>
        /// Any row in INSERTED with a NULL DNR_Numer or DNR_DataZerowania rejects the whole
        /// statement. The workstation lookup matches STA_NazwaKomputera to HOST_NAME() and takes
        /// the most recently active row, turning a NULL activity date into getdate(). The metadata
        /// lookup reads the single TAM row named 'DNR_DokumentyNumery'.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // The three link fields treat NULL on one side as a change. DNR_Numer and
            // DNR_DataZerowania use plain <>, so a stored NULL there makes the test unknown and
            // leaves the flag unset.
            DBStoredObject o = new DBStoredObject();
            // The final UPDATE matches on the DELETED key when the statement touched exactly one
            // row, and on the new key otherwise. Example: a service session changing DNR_ID 5 to 7
            // in a one-row statement finds row 5 and writes 7. For checked sessions keys cannot
            // change, so both forms find the same row.
            o._Name = "AutoTrigger_DNR_DokumentyNumery_Update";
            // TR marks the object as a trigger; the name set above is the same as the one in the
            // CREATE TRIGGER text.
            o._Typ = DBStoredObjectTypes.TR;
            // Checks run only for sessions whose APP_NAME is not one of the three service names;
            // those sessions skip key, required-field, link and central-site checks but still get
            // the row update. A rejected check rolls back the whole statement, including rows that
            // passed. The branch-site rule blocks an edit only when the site is not central, the
            // table is one-way, deletable and sent, a compared field changed, and the last-
            // activity date is before now plus eleven months. Since the change flag is never
            // reset, one changed row makes later unchanged rows in the same statement fail too. A
            // change to or from NULL also counts as a change. Without a matching workstation or
            // metadata row, the defaults (central, two-way, sent) let the edit through.
            o._Text = @"
CREATE TRIGGER AutoTrigger_DNR_DokumentyNumery_Update
ON DNR_DokumentyNumery
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'DNR_DokumentyNumery'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'DNR_DokumentyNumery'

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
    IF UPDATE (DNR_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.DNR_ID FROM INSERTED i WHERE i.DNR_Numer IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Numer do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.DNR_ID FROM INSERTED i WHERE i.DNR_DataZerowania IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Data do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (DNR_FVRID)
    BEGIN
        IF EXISTS(SELECT i.DNR_FVRID FROM INSERTED i 
            WHERE DNR_FVRID IS NOT NULL AND DNR_FVRID NOT IN (SELECT FVR_ID FROM FVR_FakturyVATRejestry))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FVR_FakturyVATRejestry.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (DNR_SSPID)
    BEGIN
        IF EXISTS(SELECT i.DNR_SSPID FROM INSERTED i 
            WHERE DNR_SSPID IS NOT NULL AND DNR_SSPID NOT IN (SELECT SSP_ID FROM SSP_StanowiskaSprzedazy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SSP_StanowiskaSprzedazy.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (DNR_DORID)
    BEGIN
        IF EXISTS(SELECT i.DNR_DORID FROM INSERTED i 
            WHERE DNR_DORID IS NOT NULL AND DNR_DORID NOT IN (SELECT DOR_ID FROM DOR_DokumentyRodzaje))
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
    WHERE TAM_TabelaNazwa = 'DNR_DokumentyNumery' 

END 

DECLARE 
    @DNR_ID smallint, 
    @DNR_FVRID int, 
    @DNR_SSPID int, 
    @DNR_DORID tinyint, 
    @DNR_Numer int, 
    @DNR_DataZerowania smalldatetime 

DECLARE 
    @DNR_ID_old smallint, 
    @DNR_FVRID_old int, 
    @DNR_SSPID_old int, 
    @DNR_DORID_old tinyint, 
    @DNR_Numer_old int, 
    @DNR_DataZerowania_old smalldatetime 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    DNR_ID, 
    DNR_FVRID, 
    DNR_SSPID, 
    DNR_DORID, 
    DNR_Numer, 
    DNR_DataZerowania FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @DNR_ID, 
       @DNR_FVRID, 
       @DNR_SSPID, 
       @DNR_DORID, 
       @DNR_Numer, 
       @DNR_DataZerowania 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @DNR_ID_old = DNR_ID , 
            @DNR_FVRID_old = DNR_FVRID , 
            @DNR_SSPID_old = DNR_SSPID , 
            @DNR_DORID_old = DNR_DORID , 
            @DNR_Numer_old = DNR_Numer , 
            @DNR_DataZerowania_old = DNR_DataZerowania  
        FROM DNR_DokumentyNumery
        WHERE DNR_ID = @DNR_ID

        if (
            @DNR_ID <> @DNR_ID_old or 
            (@DNR_FVRID <> @DNR_FVRID_old or (@DNR_FVRID is null and @DNR_FVRID_old is not null) or (@DNR_FVRID is not null and @DNR_FVRID_old is null)) or 
            (@DNR_SSPID <> @DNR_SSPID_old or (@DNR_SSPID is null and @DNR_SSPID_old is not null) or (@DNR_SSPID is not null and @DNR_SSPID_old is null)) or 
            (@DNR_DORID <> @DNR_DORID_old or (@DNR_DORID is null and @DNR_DORID_old is not null) or (@DNR_DORID is not null and @DNR_DORID_old is null)) or 
            @DNR_Numer <> @DNR_Numer_old or 
            @DNR_DataZerowania <> @DNR_DataZerowania_old 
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
    UPDATE DNR_DokumentyNumery with (ROWLOCK) SET 
       DNR_ID = @DNR_ID, 
       DNR_FVRID = @DNR_FVRID, 
       DNR_SSPID = @DNR_SSPID, 
       DNR_DORID = @DNR_DORID, 
       DNR_Numer = @DNR_Numer, 
       DNR_DataZerowania = @DNR_DataZerowania 
    WHERE DNR_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT DNR_ID FROM DELETED) ELSE @DNR_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'DNR_DokumentyNumery'

END
";
            // When INSERTED is empty, the statement-level checks still run and the loop exits on
            // its first fetch, yet dbo.spTZM_ZapiszZmiane is still called.
            return o;
        }
    }
}
