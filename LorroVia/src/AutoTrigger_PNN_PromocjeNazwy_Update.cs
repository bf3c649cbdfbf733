/*
 * Produces a description object that holds the SQL text of an INSTEAD OF UPDATE trigger on
 * PNN_PromocjeNazwy. The trigger checks the key, the required fields, the name and the links to
 * PRN_PromocjeNaglowki and JEZ_Jezyki, then loads workstation and table-metadata flags. A local
 * cursor over INSERTED compares each row with its stored version and may refuse changes made
 * outside the head office. It then writes the row back and logs it through spLOG_ZapiszAuto. A
 * failed check rolls back the transaction, including rows the loop has already written.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the INSTEAD OF UPDATE trigger for PNN_PromocjeNazwy. Validation, the branch check and
    /// logging are skipped for the service and remoting application names. The row UPDATE itself
    /// runs for every caller.
    /// </summary>
    public class AutoTrigger_PNN_PromocjeNazwy_Update
    {
        /// <summary>
        /// Returns a fresh DBStoredObject whose _Text is the full CREATE TRIGGER script. _Name must
        /// equal the trigger name in that script.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // LEN ignores trailing spaces, so a name made only of spaces fails the empty-name
            // check. The uniqueness check compares the new names with the table as it stands
            // before the write, skipping the row with the same PNN_ID. For example, swapping names
            // between rows 5 and 7 in one statement is rejected, because row 5's new name still
            // belongs to row 7. Two rows renamed to the same new value in one statement pass,
            // since neither name is stored yet.
            DBStoredObject NewObj = new DBStoredObject();
            // The literal must stay equal to the trigger name in the script. The write-back UPDATE
            // finds its row through DELETED's PNN_ID when exactly one row is affected, and through
            // the cursor's own @PNN_ID when several are. For the service application names the key
            // check is skipped, so a changed PNN_ID is applied only in a single-row update.
            NewObj._Name = "AutoTrigger_PNN_PromocjeNazwy_Update";
            // spLOG_ZapiszAuto runs once per cursor row, after that row's UPDATE, with LOG_Klucz
            // set to PNN_ID and the text built from the new name. The earlier null check keeps
            // @PNN_Nazwa non-null when that text is built. When no STA_Stanowiska row matches
            // HOST_NAME(), @runOPRID and @runSTAID reach the log call as null and @runCzyCentrala
            // stays 1, so the head-office block never fires. @runCzyBylaZmianaIstotnychPol is not
            // reset per row, so once one row changes, later rows count as changed too.
            NewObj._Typ = DBStoredObjectTypes.TR;
            // UPDATE(column) is true whenever the column appears in the SET list, even if its
            // value is unchanged. Setting PNN_ID to itself is therefore still rejected. The name,
            // PRNID and JEZID checks run only when those columns are in the SET list. The null
            // checks on PRNID, JEZID and Nazwa run on every update.
            NewObj._Text =  @"
CREATE TRIGGER AutoTrigger_PNN_PromocjeNazwy_Update
ON PNN_PromocjeNazwy
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'PNN_PromocjeNazwy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'PNN_PromocjeNazwy'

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
    IF UPDATE (PNN_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PNN_ID FROM INSERTED i WHERE i.PNN_PRNID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Promocja do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PNN_ID FROM INSERTED i WHERE i.PNN_JEZID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Jezyk do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PNN_ID FROM INSERTED i WHERE i.PNN_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (PNN_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.PNN_ID FROM INSERTED i WHERE LEN(i.PNN_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.PNN_ID FROM INSERTED i, PNN_PromocjeNazwy x WHERE i.PNN_Nazwa = x.PNN_Nazwa and i.PNN_ID <> x.PNN_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takiej nazwie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (PNN_PRNID)
    BEGIN
        IF EXISTS(SELECT i.PNN_PRNID FROM INSERTED i 
            WHERE PNN_PRNID IS NOT NULL AND PNN_PRNID NOT IN (SELECT PRN_ID FROM PRN_PromocjeNaglowki))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem PRN_PromocjeNaglowki.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (PNN_JEZID)
    BEGIN
        IF EXISTS(SELECT i.PNN_JEZID FROM INSERTED i 
            WHERE PNN_JEZID IS NOT NULL AND PNN_JEZID NOT IN (SELECT JEZ_ID FROM JEZ_Jezyki))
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
    WHERE TAM_TabelaNazwa = 'PNN_PromocjeNazwy' 

END 

DECLARE 
    @PNN_ID int, 
    @PNN_PRNID int, 
    @PNN_JEZID tinyint, 
    @PNN_Nazwa nvarchar(50) 

DECLARE 
    @PNN_ID_old int, 
    @PNN_PRNID_old int, 
    @PNN_JEZID_old tinyint, 
    @PNN_Nazwa_old nvarchar(50) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    PNN_ID, 
    PNN_PRNID, 
    PNN_JEZID, 
    PNN_Nazwa FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @PNN_ID, 
       @PNN_PRNID, 
       @PNN_JEZID, 
       @PNN_Nazwa 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @PNN_ID_old = PNN_ID , 
            @PNN_PRNID_old = PNN_PRNID , 
            @PNN_JEZID_old = PNN_JEZID , 
            @PNN_Nazwa_old = PNN_Nazwa  
        FROM PNN_PromocjeNazwy
        WHERE PNN_ID = @PNN_ID

        if (
            @PNN_ID <> @PNN_ID_old or 
            @PNN_PRNID <> @PNN_PRNID_old or 
            @PNN_JEZID <> @PNN_JEZID_old or 
            @PNN_Nazwa <> @PNN_Nazwa_old 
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
    UPDATE PNN_PromocjeNazwy with (ROWLOCK) SET 
       PNN_ID = @PNN_ID, 
       PNN_PRNID = @PNN_PRNID, 
       PNN_JEZID = @PNN_JEZID, 
       PNN_Nazwa = @PNN_Nazwa 
    WHERE PNN_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT PNN_ID FROM DELETED) ELSE @PNN_ID END

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @PNN_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @PNN_ID,
            @LOG_Tabela = 'PNN_PromocjeNazwy',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'PNN_PromocjeNazwy'

END
";
            // The change is recorded in spTZM_ZapiszZmiane once per statement, after the cursor
            // loop.
            return NewObj;
        }
    }
}
