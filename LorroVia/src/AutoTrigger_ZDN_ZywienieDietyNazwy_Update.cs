/*
 * Produces a DBStoredObject that carries a name, a type tag and the full CREATE TRIGGER text for
 * an INSTEAD OF UPDATE trigger on ZDN_ZywienieDietyNazwy. The static method only fills the object
 * and returns it. Inside the trigger, checks over the whole INSERTED set run first. The station
 * and table-metadata settings are then read into local flags. A cursor then walks INSERTED row by
 * row: it compares each row with the stored one, may reject a branch edit, writes the row back and
 * logs it. After the loop, spTZM_ZapiszZmiane is called once with the table name.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Supplies the INSTEAD OF UPDATE trigger for ZDN_ZywienieDietyNazwy. It follows the same
    /// pattern as the set-line trigger, and also writes a log entry for each row.
    /// </summary>
    public class AutoTrigger_ZDN_ZywienieDietyNazwy_Update
    {
         /// <summary>
         /// Builds the stored-object description that is used to create the trigger.
         /// </summary>
         public static DBStoredObject CreateStoredObject()
        {
            // Inside the loop, a row counts as changed when any of the four columns differs from
            // the stored row under a plain <> test. The three non-key columns are checked for NULL
            // before the loop, so for non-service connections this test needs no NULL handling.
            // The change flag is only ever set to 1 and never cleared, so after one changed row
            // every later row in the same statement is treated as changed. The branch check sits
            // inside the loop, so a rejection there also undoes rows already written earlier in
            // the loop, because ROLLBACK TRAN rolls back the whole transaction.
            DBStoredObject _StoredObject = new DBStoredObject();
            // The name must match the name in the CREATE TRIGGER statement below.
            _StoredObject._Name = "AutoTrigger_ZDN_ZywienieDietyNazwy_Update";
            // The write finds the row by the key taken from DELETED when the statement touched
            // exactly one row, and by the cursor's own ZDN_ID otherwise. A service connection may
            // change the key, so a one-row update from it finds the row by the old key and stores
            // the new one. The log text wraps the new name and the table name in brackets: a name
            // of Lekka gives "Zmieniono [Lekka] w tabeli [ZDN_ZywienieDietyNazwy]". If no station
            // row matches HOST_NAME(), the operator and station passed to spLOG_ZapiszAuto stay
            // NULL. The activity date also stays NULL, so the branch-only rejection cannot fire.
            _StoredObject._Typ = DBStoredObjectTypes.TR;
            // For non-service connections, the name must not be NULL. When Nazwa is in the SET
            // list, LEN(Nazwa) < 1 is also rejected. Because LEN ignores trailing spaces, a name
            // of only spaces counts as empty. Diet and language references are checked only when
            // those columns are updated. After each row is written, a log entry records the new
            // name under the row key, using the operator and station found by HOST_NAME(). Service
            // connections write rows without validation or logging.
            _StoredObject._Text = 
@"
CREATE TRIGGER AutoTrigger_ZDN_ZywienieDietyNazwy_Update
ON ZDN_ZywienieDietyNazwy
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ZDN_ZywienieDietyNazwy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ZDN_ZywienieDietyNazwy'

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
    IF UPDATE (ZDN_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZDN_ID FROM INSERTED i WHERE i.ZDN_ZDIID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Dieta do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZDN_ID FROM INSERTED i WHERE i.ZDN_JEZID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Język do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZDN_ID FROM INSERTED i WHERE i.ZDN_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (ZDN_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.ZDN_ID FROM INSERTED i WHERE LEN(i.ZDN_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

    END

    IF UPDATE (ZDN_ZDIID)
    BEGIN
        IF EXISTS(SELECT i.ZDN_ZDIID FROM INSERTED i 
            WHERE ZDN_ZDIID IS NOT NULL AND ZDN_ZDIID NOT IN (SELECT ZDI_ID FROM ZDI_ZywienieDiety))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ZDI_ZywienieDiety.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (ZDN_JEZID)
    BEGIN
        IF EXISTS(SELECT i.ZDN_JEZID FROM INSERTED i 
            WHERE ZDN_JEZID IS NOT NULL AND ZDN_JEZID NOT IN (SELECT JEZ_ID FROM JEZ_Jezyki))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem JEZ_Jezyki.'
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
    WHERE TAM_TabelaNazwa = 'ZDN_ZywienieDietyNazwy' 

END 

DECLARE 
    @ZDN_ID int, 
    @ZDN_ZDIID smallint, 
    @ZDN_JEZID tinyint, 
    @ZDN_Nazwa nvarchar(50) 

DECLARE 
    @ZDN_ID_old int, 
    @ZDN_ZDIID_old smallint, 
    @ZDN_JEZID_old tinyint, 
    @ZDN_Nazwa_old nvarchar(50) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    ZDN_ID, 
    ZDN_ZDIID, 
    ZDN_JEZID, 
    ZDN_Nazwa FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @ZDN_ID, 
       @ZDN_ZDIID, 
       @ZDN_JEZID, 
       @ZDN_Nazwa 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @ZDN_ID_old = ZDN_ID , 
            @ZDN_ZDIID_old = ZDN_ZDIID , 
            @ZDN_JEZID_old = ZDN_JEZID , 
            @ZDN_Nazwa_old = ZDN_Nazwa  
        FROM ZDN_ZywienieDietyNazwy
        WHERE ZDN_ID = @ZDN_ID

        if (
            @ZDN_ID <> @ZDN_ID_old or 
            @ZDN_ZDIID <> @ZDN_ZDIID_old or 
            @ZDN_JEZID <> @ZDN_JEZID_old or 
            @ZDN_Nazwa <> @ZDN_Nazwa_old 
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
    UPDATE ZDN_ZywienieDietyNazwy with (ROWLOCK) SET 
       ZDN_ID = @ZDN_ID, 
       ZDN_ZDIID = @ZDN_ZDIID, 
       ZDN_JEZID = @ZDN_JEZID, 
       ZDN_Nazwa = @ZDN_Nazwa 
    WHERE ZDN_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT ZDN_ID FROM DELETED) ELSE @ZDN_ID END

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @ZDN_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @ZDN_ID,
            @LOG_Tabela = 'ZDN_ZywienieDietyNazwy',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'ZDN_ZywienieDietyNazwy'

END
";
            // The caller owns the returned object. Nothing here runs the SQL.
            return _StoredObject;
        }
    }
}
