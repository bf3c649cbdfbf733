/*
 * Returns the CREATE TRIGGER text for an INSTEAD OF UPDATE trigger on PON_PosilkiNazwy, packed
 * with its name in a new DBStoredObject. All of the logic is in the SQL. It checks the incoming
 * rows and reads workstation and table settings. It then walks INSERTED with a cursor, re-applies
 * each row with its own UPDATE and logs it. A failing check raises an error and rolls back the
 * whole transaction, so no row of the triggering statement is kept.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the stored-object description for the PON_PosilkiNazwy update trigger, which follows
    /// the same pattern as the POS_Posilki one.
    /// </summary>
    public class AutoTrigger_PON_PosilkiNazwy_Update
    {
        /// <summary>
        /// Static and stateless. Nothing here touches a database; the returned text only takes
        /// effect when some caller executes it.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // Each call yields a fresh object; callers own it.
            DBStoredObject Result = new DBStoredObject();
            // This must match the identifier after CREATE TRIGGER in _Text, or the descriptor and
            // the trigger it creates will carry different names.
            Result._Name = "AutoTrigger_PON_PosilkiNazwy_Update";
            Result._Typ = DBStoredObjectTypes.TR;
            // The checks run only when APP_NAME() is not one of the three listed names.
            // UPDATE(PON_ID) fails whenever PON_ID is in the SET list, even if its value is
            // unchanged. The pair check compares INSERTED with the table as it is before the
            // write. If row 1 holds language 1 and meal 2 and row 2 holds language 1 and meal 3,
            // moving row 1 to meal 3 is refused. The null checks run on every update. LEN ignores
            // trailing spaces, so a name of only spaces counts as empty. If no workstation or
            // metadata row matches, the SET defaults stay.
            Result._Text = @"
CREATE TRIGGER AutoTrigger_PON_PosilkiNazwy_Update
ON PON_PosilkiNazwy
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'PON_PosilkiNazwy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'PON_PosilkiNazwy'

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
    IF UPDATE (PON_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PON_ID FROM INSERTED i, PON_PosilkiNazwy x 
    WHERE i.PON_ID <> x.PON_ID and i.PON_JEZID = x.PON_JEZID  and i.PON_POSID = x.PON_POSID )
    BEGIN
        SET @Komunikat = 'Nie można zmienić. Istnieje już wpis dla zestawu obiektow: Język i Posiłek.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PON_ID FROM INSERTED i WHERE i.PON_POSID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Posiłek do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PON_ID FROM INSERTED i WHERE i.PON_JEZID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Język do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PON_ID FROM INSERTED i WHERE i.PON_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (PON_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.PON_ID FROM INSERTED i WHERE LEN(i.PON_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

    END

    IF UPDATE (PON_POSID)
    BEGIN
        IF EXISTS(SELECT i.PON_POSID FROM INSERTED i 
            WHERE PON_POSID IS NOT NULL AND PON_POSID NOT IN (SELECT POS_ID FROM POS_Posilki))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem POS_Posilki.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (PON_JEZID)
    BEGIN
        IF EXISTS(SELECT i.PON_JEZID FROM INSERTED i 
            WHERE PON_JEZID IS NOT NULL AND PON_JEZID NOT IN (SELECT JEZ_ID FROM JEZ_Jezyki))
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
    WHERE TAM_TabelaNazwa = 'PON_PosilkiNazwy' 

END 

DECLARE 
    @PON_ID smallint, 
    @PON_POSID tinyint, 
    @PON_JEZID tinyint, 
    @PON_Nazwa nvarchar(50) 

DECLARE 
    @PON_ID_old smallint, 
    @PON_POSID_old tinyint, 
    @PON_JEZID_old tinyint, 
    @PON_Nazwa_old nvarchar(50) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    PON_ID, 
    PON_POSID, 
    PON_JEZID, 
    PON_Nazwa FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @PON_ID, 
       @PON_POSID, 
       @PON_JEZID, 
       @PON_Nazwa 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @PON_ID_old = PON_ID , 
            @PON_POSID_old = PON_POSID , 
            @PON_JEZID_old = PON_JEZID , 
            @PON_Nazwa_old = PON_Nazwa  
        FROM PON_PosilkiNazwy
        WHERE PON_ID = @PON_ID

        if (
            @PON_ID <> @PON_ID_old or 
            @PON_POSID <> @PON_POSID_old or 
            @PON_JEZID <> @PON_JEZID_old or 
            @PON_Nazwa <> @PON_Nazwa_old 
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
    UPDATE PON_PosilkiNazwy with (ROWLOCK) SET 
       PON_ID = @PON_ID, 
       PON_POSID = @PON_POSID, 
       PON_JEZID = @PON_JEZID, 
       PON_Nazwa = @PON_Nazwa 
    WHERE PON_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT PON_ID FROM DELETED) ELSE @PON_ID END

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @PON_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @PON_ID,
            @LOG_Tabela = 'PON_PosilkiNazwy',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'PON_PosilkiNazwy'

END
";
            // In the loop the change flag is never reset, so once one row changes, every later row
            // counts as changed too. A plain <> against NULL is never true. The block needs all of
            // these: a non-central station, one-way sending, a removable table, sending enabled,
            // and an activity date earlier than now plus 11 months. When exactly one row changed,
            // the UPDATE matches DELETED's key, so a key change made by a listed application still
            // finds its old row. spTZM_ZapiszZmiane runs after the loop for every caller.
            return Result;
        }
        
    }
}
