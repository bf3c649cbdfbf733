/*
 * Supplies an INSTEAD OF UPDATE trigger for MXK_MagXKon as a DBStoredObject carrying its name,
 * type and CREATE TRIGGER text. The trigger checks the incoming rows, reads the calling
 * workstation's settings and the table's metadata, writes each row itself through a cursor, and
 * calls spTZM_ZapiszZmiane once after the loop. Connections whose APP_NAME() is one of three
 * service names skip the checks but still have their rows written. The write matches the single
 * DELETED row's MXK_ID when the statement touched exactly one row, and otherwise each cursor row's
 * own MXK_ID, so a three-row update matches each row by its own ID.
 */
using System.Data.SqlClient;

using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Holds only the static factory below and no state.
    /// </summary>
    public class AutoTrigger_MXK_MagXKon_Update
    {
        #region Definicja procedury: MXK_MagXKon_Update_AutoTrigger

        /// <summary>
        /// Builds a fresh DBStoredObject on each call and only fills its fields; nothing here runs
        /// the SQL against a database.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            // Equals the trigger name in the CREATE TRIGGER text below.
            dbObj._Name = "AutoTrigger_MXK_MagXKon_Update";
            dbObj._Typ = DBStoredObjectTypes.TR;
            // Any failed check raises an error and rolls back the whole statement: MXK_ID in the
            // SET list, a NULL MAGID, KONID or KodMagazynu, or a changed MAGID or KONID with no
            // MAG_Magazyny or KON_Kontrahenci row. Since NULLs are refused first, the loop's plain
            // <> tests meet none for checked callers. An edit is refused only when head office is
            // 0, two-way and undeletable are 0, send data is 1, some row so far differed, and last
            // activity is earlier than now plus 11 months. With no STA_Stanowiska row for
            // HOST_NAME(), the head-office default of 1 lets the edit through.
            dbObj._Text = @"
CREATE TRIGGER AutoTrigger_MXK_MagXKon_Update
ON MXK_MagXKon
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'MXK_MagXKon'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'MXK_MagXKon'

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
    IF UPDATE (MXK_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.MXK_ID FROM INSERTED i WHERE i.MXK_MAGID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Magazyn do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.MXK_ID FROM INSERTED i WHERE i.MXK_KONID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Kontrahent do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.MXK_ID FROM INSERTED i WHERE i.MXK_KodMagazynu IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Oznaczenie u kontrahenta do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (MXK_MAGID)
    BEGIN
        IF EXISTS(SELECT i.MXK_MAGID FROM INSERTED i 
            WHERE MXK_MAGID IS NOT NULL AND MXK_MAGID NOT IN (SELECT MAG_ID FROM MAG_Magazyny))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem MAG_Magazyny.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (MXK_KONID)
    BEGIN
        IF EXISTS(SELECT i.MXK_KONID FROM INSERTED i 
            WHERE MXK_KONID IS NOT NULL AND MXK_KONID NOT IN (SELECT KON_ID FROM KON_Kontrahenci))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KON_Kontrahenci.'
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
    WHERE TAM_TabelaNazwa = 'MXK_MagXKon' 

END 

DECLARE 
    @MXK_ID int, 
    @MXK_MAGID int, 
    @MXK_KONID int, 
    @MXK_KodMagazynu nvarchar(50) 

DECLARE 
    @MXK_ID_old int, 
    @MXK_MAGID_old int, 
    @MXK_KONID_old int, 
    @MXK_KodMagazynu_old nvarchar(50) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    MXK_ID, 
    MXK_MAGID, 
    MXK_KONID, 
    MXK_KodMagazynu FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @MXK_ID, 
       @MXK_MAGID, 
       @MXK_KONID, 
       @MXK_KodMagazynu 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @MXK_ID_old = MXK_ID , 
            @MXK_MAGID_old = MXK_MAGID , 
            @MXK_KONID_old = MXK_KONID , 
            @MXK_KodMagazynu_old = MXK_KodMagazynu  
        FROM MXK_MagXKon
        WHERE MXK_ID = @MXK_ID

        if (
            @MXK_ID <> @MXK_ID_old or 
            @MXK_MAGID <> @MXK_MAGID_old or 
            @MXK_KONID <> @MXK_KONID_old or 
            @MXK_KodMagazynu <> @MXK_KodMagazynu_old 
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
    UPDATE MXK_MagXKon with (ROWLOCK) SET 
       MXK_ID = @MXK_ID, 
       MXK_MAGID = @MXK_MAGID, 
       MXK_KONID = @MXK_KONID, 
       MXK_KodMagazynu = @MXK_KodMagazynu 
    WHERE MXK_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT MXK_ID FROM DELETED) ELSE @MXK_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'MXK_MagXKon'

END
";

            return dbObj;
        }


        #endregion

    }
}
