/*
 * Builds a DBStoredObject carrying the SQL text of an INSTEAD OF UPDATE trigger on KXO_KnfXOpr,
 * with its name and trigger type. The trigger first checks the whole INSERTED set. Then, for
 * non-service connections only, it reads the workstation matched by HOST_NAME and the table's
 * TAM_TabeleMetadane flags into the @run variables. A cursor walks INSERTED, compares each row
 * with its stored values, may raise the head-office block, and writes the row itself. After the
 * loop, dbo.spTZM_ZapiszZmiane runs once for the table for every connection, even when INSERTED is
 * empty.
 */
using System.Data.SqlClient;
using TortaDor;

namespace LorroVia
{
    //144. Konfiguracja dla operatorów
    public class AutoTrigger_KXO_KnfXOpr_Update
    {
        /// <summary>
        /// Builds the INSTEAD OF UPDATE trigger for KXO_KnfXOpr. The row is written only by the
        /// UPDATE in the cursor loop.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // The object is filled field by field below and returned without touching the
            // database. In the trigger text, UPDATE(column) reports whether the column appears in
            // the SET list, not whether its value differs. So for ordinary connections any
            // statement that lists KXO_ID in SET is rejected, even if it writes the same ID back.
            // The checks run in a fixed order, and the first failing one raises its message, rolls
            // back and returns, so later checks and the row writes never run.
            DBStoredObject dbStoredObject = new DBStoredObject();

            // This is the same string as the name in the CREATE TRIGGER statement of _Text. In
            // that text, the workstation lookup takes the STA_Stanowiska row for HOST_NAME() with
            // the latest activity date. If none matches, the SELECT assigns nothing and
            // @runCzyCentrala keeps its default 1, so no row is blocked. A missing
            // TAM_TabeleMetadane row leaves @runCzyWysylkaDwukierunkowa at 1, with the same
            // effect.
            dbStoredObject._Name = "AutoTrigger_KXO_KnfXOpr_Update";
            // Marks the object as a trigger. In the loop, the date test compares the last
            // activity, or getdate() when it is null, with a point eleven months ahead, so a
            // workstation last active today passes it. KXO_KNFID and KXO_CzyZablokowany are
            // compared with plain <>, since null new values were already rejected. The final
            // UPDATE finds the row by DELETED's ID when exactly one row was updated, and by
            // @KXO_ID otherwise. For example, a single-row update from a service connection that
            // changes ID 5 to 7 matches KXO_ID = 5 and stores 7.
            dbStoredObject._Typ = DBStoredObjectTypes.TR;
            // For connections other than S4HSerwis, S4HSerwisApp and SQLRemoting, the trigger
            // rejects any key change and rejects null KXO_KNFID or KXO_CzyZablokowany. Each
            // foreign key is checked only when UPDATE() reports that its column was in the SET
            // list, and null links are allowed. The old values are read from the table before the
            // trigger's own UPDATE, so they still hold the pre-update state. A column going to or
            // from NULL is also seen as a change.
            // @runCzyBylaZmianaIstotnychPol is never reset between rows: once one row changes,
            // every later row in the batch counts as changed. If the block is raised on a later
            // row, ROLLBACK also undoes the rows already written. Service connections skip these
            // checks and the head-office block, and every row is written through unchanged.
            dbStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_KXO_KnfXOpr_Update
ON KXO_KnfXOpr
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'KXO_KnfXOpr'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'KXO_KnfXOpr'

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
    IF UPDATE (KXO_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KXO_ID FROM INSERTED i WHERE i.KXO_KNFID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Parametr do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KXO_ID FROM INSERTED i WHERE i.KXO_CzyZablokowany IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Zablokowany do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (KXO_KNFID)
    BEGIN
        IF EXISTS(SELECT i.KXO_KNFID FROM INSERTED i 
            WHERE KXO_KNFID IS NOT NULL AND KXO_KNFID NOT IN (SELECT KNF_ID FROM KNF_Konfiguracja))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KNF_Konfiguracja.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (KXO_OPRID)
    BEGIN
        IF EXISTS(SELECT i.KXO_OPRID FROM INSERTED i 
            WHERE KXO_OPRID IS NOT NULL AND KXO_OPRID NOT IN (SELECT OPR_ID FROM OPR_Operatorzy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem OPR_Operatorzy.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (KXO_LOKID)
    BEGIN
        IF EXISTS(SELECT i.KXO_LOKID FROM INSERTED i 
            WHERE KXO_LOKID IS NOT NULL AND KXO_LOKID NOT IN (SELECT LOK_ID FROM LOK_Lokale))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem LOK_Lokale.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (KXO_SSGID)
    BEGIN
        IF EXISTS(SELECT i.KXO_SSGID FROM INSERTED i 
            WHERE KXO_SSGID IS NOT NULL AND KXO_SSGID NOT IN (SELECT SSG_ID FROM SSG_StanowiskaSprzedazyGrupy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SSG_StanowiskaSprzedazyGrupy.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (KXO_SSPID)
    BEGIN
        IF EXISTS(SELECT i.KXO_SSPID FROM INSERTED i 
            WHERE KXO_SSPID IS NOT NULL AND KXO_SSPID NOT IN (SELECT SSP_ID FROM SSP_StanowiskaSprzedazy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SSP_StanowiskaSprzedazy.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (KXO_STAID)
    BEGIN
        IF EXISTS(SELECT i.KXO_STAID FROM INSERTED i 
            WHERE KXO_STAID IS NOT NULL AND KXO_STAID NOT IN (SELECT STA_ID FROM STA_Stanowiska))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem STA_Stanowiska.'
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
    WHERE TAM_TabelaNazwa = 'KXO_KnfXOpr' 

END 

DECLARE 
    @KXO_ID int, 
    @KXO_KNFID int, 
    @KXO_OPRID int, 
    @KXO_LOKID int, 
    @KXO_SSGID smallint, 
    @KXO_SSPID int, 
    @KXO_STAID int, 
    @KXO_Wartosc nvarchar(1000), 
    @KXO_CzyZablokowany bit 

DECLARE 
    @KXO_ID_old int, 
    @KXO_KNFID_old int, 
    @KXO_OPRID_old int, 
    @KXO_LOKID_old int, 
    @KXO_SSGID_old smallint, 
    @KXO_SSPID_old int, 
    @KXO_STAID_old int, 
    @KXO_Wartosc_old nvarchar(1000), 
    @KXO_CzyZablokowany_old bit 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    KXO_ID, 
    KXO_KNFID, 
    KXO_OPRID, 
    KXO_LOKID, 
    KXO_SSGID, 
    KXO_SSPID, 
    KXO_STAID, 
    KXO_Wartosc, 
    KXO_CzyZablokowany FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @KXO_ID, 
       @KXO_KNFID, 
       @KXO_OPRID, 
       @KXO_LOKID, 
       @KXO_SSGID, 
       @KXO_SSPID, 
       @KXO_STAID, 
       @KXO_Wartosc, 
       @KXO_CzyZablokowany 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @KXO_ID_old = KXO_ID , 
            @KXO_KNFID_old = KXO_KNFID , 
            @KXO_OPRID_old = KXO_OPRID , 
            @KXO_LOKID_old = KXO_LOKID , 
            @KXO_SSGID_old = KXO_SSGID , 
            @KXO_SSPID_old = KXO_SSPID , 
            @KXO_STAID_old = KXO_STAID , 
            @KXO_Wartosc_old = KXO_Wartosc , 
            @KXO_CzyZablokowany_old = KXO_CzyZablokowany  
        FROM KXO_KnfXOpr
        WHERE KXO_ID = @KXO_ID

        if (
            @KXO_ID <> @KXO_ID_old or 
            @KXO_KNFID <> @KXO_KNFID_old or 
            (@KXO_OPRID <> @KXO_OPRID_old or (@KXO_OPRID is null and @KXO_OPRID_old is not null) or (@KXO_OPRID is not null and @KXO_OPRID_old is null)) or 
            (@KXO_LOKID <> @KXO_LOKID_old or (@KXO_LOKID is null and @KXO_LOKID_old is not null) or (@KXO_LOKID is not null and @KXO_LOKID_old is null)) or 
            (@KXO_SSGID <> @KXO_SSGID_old or (@KXO_SSGID is null and @KXO_SSGID_old is not null) or (@KXO_SSGID is not null and @KXO_SSGID_old is null)) or 
            (@KXO_SSPID <> @KXO_SSPID_old or (@KXO_SSPID is null and @KXO_SSPID_old is not null) or (@KXO_SSPID is not null and @KXO_SSPID_old is null)) or 
            (@KXO_STAID <> @KXO_STAID_old or (@KXO_STAID is null and @KXO_STAID_old is not null) or (@KXO_STAID is not null and @KXO_STAID_old is null)) or 
            (@KXO_Wartosc <> @KXO_Wartosc_old or (@KXO_Wartosc is null and @KXO_Wartosc_old is not null) or (@KXO_Wartosc is not null and @KXO_Wartosc_old is null)) or 
            @KXO_CzyZablokowany <> @KXO_CzyZablokowany_old 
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
    UPDATE KXO_KnfXOpr with (ROWLOCK) SET 
       KXO_ID = @KXO_ID, 
       KXO_KNFID = @KXO_KNFID, 
       KXO_OPRID = @KXO_OPRID, 
       KXO_LOKID = @KXO_LOKID, 
       KXO_SSGID = @KXO_SSGID, 
       KXO_SSPID = @KXO_SSPID, 
       KXO_STAID = @KXO_STAID, 
       KXO_Wartosc = @KXO_Wartosc, 
       KXO_CzyZablokowany = @KXO_CzyZablokowany 
    WHERE KXO_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT KXO_ID FROM DELETED) ELSE @KXO_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'KXO_KnfXOpr'

END
";

            // The text is returned unrun; the caller creates the trigger from it.
            return dbStoredObject;
        }
    }
}
