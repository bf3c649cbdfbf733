/*
 * Produces the stored-object definition of an INSTEAD OF UPDATE trigger on
 * POD_PomieszczeniaDodatkowe, so the table is changed only by the trigger's own UPDATE. For
 * ordinary sessions it first validates the whole statement: the key is not assigned, the name is
 * present, non-empty and unique, and the LOK_ID and ART_ID links exist. It then reads the
 * workstation and table metadata. A cursor walks INSERTED row by row, compares each row with its
 * stored values, applies it, and logs it. After the loop, spTZM_ZapiszZmiane records the table
 * change for the statement.
 */
using TortaDor;
namespace LorroVia
{
    /// <summary>
    /// INSTEAD OF UPDATE trigger for POD_PomieszczeniaDodatkowe. Sessions whose APP_NAME() is
    /// ZALTARENSerwis, ZALTARENSerwisApp or SQLRemoting skip every check and the log entry, so
    /// synchronised rows are applied as sent.
    /// </summary>
    public class AutoTrigger_POD_PomieszczeniaDodatkowe_Update
    {
        /// <summary>
        /// Creates a new object on every call; the trigger text is constant, so every returned
        /// object carries the same name, type and text.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            // In the trigger text, the activity date (the current time when
            // STA_DataOstatniejAktywnosci is NULL) is compared with a point 11 months ahead. Any
            // past or present date satisfies that test; for example, activity yesterday is earlier
            // than now plus 11 months.
            TortaDor.DBStoredObject dbStoredObject = new TortaDor.DBStoredObject();
            // Same name as in the CREATE TRIGGER statement of the text.
            dbStoredObject._Name = "AutoTrigger_POD_PomieszczeniaDodatkowe_Update";
            // UPDATE(column) is true when the column appears in the SET list even if its value
            // stays the same. So the name and link checks run only for statements that assign
            // those columns, while the NULL-name check runs on every statement. LEN ignores
            // trailing spaces, so a name made only of spaces has length 0 and is rejected as
            // empty. A NULL POD_LOKID or POD_ARTID passes the link checks. If no workstation or
            // metadata row matches, the presets (headquarters 1, two-way 1) remain and the
            // headquarters rule cannot block.
            dbStoredObject._Typ = DBStoredObjectTypes.TR;
            // Every RAISERROR is followed by ROLLBACK TRAN and RETURN, so one bad row in INSERTED
            // rejects all rows of the statement. The headquarters rule blocks a change only if the
            // workstation is not headquarters, the table is not two-way, not undeletable, is sent,
            // and a compared field changed. Because the change flag is never reset inside the
            // loop, once one row changes, later rows count as changed too. A change to or from
            // NULL also counts as a change. The name uniqueness check also compares against rows
            // already in the table, so swapping names between two rows in one statement is
            // rejected.
            dbStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_POD_PomieszczeniaDodatkowe_Update
ON POD_PomieszczeniaDodatkowe
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'POD_PomieszczeniaDodatkowe'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'POD_PomieszczeniaDodatkowe'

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
    IF UPDATE (POD_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.POD_ID FROM INSERTED i WHERE i.POD_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (POD_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.POD_ID FROM INSERTED i WHERE LEN(i.POD_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.POD_ID FROM INSERTED i, POD_PomieszczeniaDodatkowe x WHERE i.POD_Nazwa = x.POD_Nazwa and i.POD_ID <> x.POD_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takiej nazwie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (POD_LOKID)
    BEGIN
        IF EXISTS(SELECT i.POD_LOKID FROM INSERTED i 
            WHERE POD_LOKID IS NOT NULL AND POD_LOKID NOT IN (SELECT LOK_ID FROM LOK_Lokale))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem LOK_Lokale.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (POD_ARTID)
    BEGIN
        IF EXISTS(SELECT i.POD_ARTID FROM INSERTED i 
            WHERE POD_ARTID IS NOT NULL AND POD_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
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
    WHERE TAM_TabelaNazwa = 'POD_PomieszczeniaDodatkowe' 

END 

DECLARE 
    @POD_ID int, 
    @POD_LOKID int, 
    @POD_Nazwa nvarchar(50), 
    @POD_Zamek varchar(50), 
    @POD_ARTID int 

DECLARE 
    @POD_ID_old int, 
    @POD_LOKID_old int, 
    @POD_Nazwa_old nvarchar(50), 
    @POD_Zamek_old varchar(50), 
    @POD_ARTID_old int 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    POD_ID, 
    POD_LOKID, 
    POD_Nazwa, 
    POD_Zamek, 
    POD_ARTID FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @POD_ID, 
       @POD_LOKID, 
       @POD_Nazwa, 
       @POD_Zamek, 
       @POD_ARTID 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @POD_ID_old = POD_ID , 
            @POD_LOKID_old = POD_LOKID , 
            @POD_Nazwa_old = POD_Nazwa , 
            @POD_Zamek_old = POD_Zamek , 
            @POD_ARTID_old = POD_ARTID  
        FROM POD_PomieszczeniaDodatkowe
        WHERE POD_ID = @POD_ID

        if (
            @POD_ID <> @POD_ID_old or 
            (@POD_LOKID <> @POD_LOKID_old or (@POD_LOKID is null and @POD_LOKID_old is not null) or (@POD_LOKID is not null and @POD_LOKID_old is null)) or 
            @POD_Nazwa <> @POD_Nazwa_old or 
            (@POD_Zamek <> @POD_Zamek_old or (@POD_Zamek is null and @POD_Zamek_old is not null) or (@POD_Zamek is not null and @POD_Zamek_old is null)) or 
            (@POD_ARTID <> @POD_ARTID_old or (@POD_ARTID is null and @POD_ARTID_old is not null) or (@POD_ARTID is not null and @POD_ARTID_old is null)) 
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
    UPDATE POD_PomieszczeniaDodatkowe with (ROWLOCK) SET 
       POD_ID = @POD_ID, 
       POD_LOKID = @POD_LOKID, 
       POD_Nazwa = @POD_Nazwa, 
       POD_Zamek = @POD_Zamek, 
       POD_ARTID = @POD_ARTID 
    WHERE POD_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT POD_ID FROM DELETED) ELSE @POD_ID END

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @POD_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @POD_ID,
            @LOG_Tabela = 'POD_PomieszczeniaDodatkowe',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'POD_PomieszczeniaDodatkowe'

END
";
            // Inside the loop, old values come from the table itself, which still holds the
            // pre-update row because the trigger replaces the update. The name comparison has no
            // NULL branches since ordinary sessions already rejected NULL names. The row UPDATE
            // matches the DELETED key when the statement touched one row, and the new POD_ID
            // otherwise. For example, a one-row service update of ID 5 to 7 rewrites row 5. Each
            // ordinary row gets one spLOG_ZapiszAuto entry. With zero rows, the first fetch ends
            // the loop but spTZM_ZapiszZmiane still runs.
            return dbStoredObject;
        }
    }
}
