/*
 * Builds a DBStoredObject that carries an INSTEAD OF UPDATE trigger for
 * RPG_RozliczenieProdukcjiGrupy. For sessions whose APP_NAME is not one of three listed names, the
 * trigger first validates the whole statement and rolls back on the first failure: the key must be
 * unchanged, the number must be non-null, positive and unique, the name must be non-null and
 * non-empty, and the parent must exist. It then loads the workstation and table-metadata flags. A
 * cursor over Inserted writes each row itself, blocks changed rows on non-central workstations and
 * logs every update through spLOG_ZapiszAuto. Finally spTZM_ZapiszZmiane is called with the table
 * name.
 */
using TortaDor;

namespace LorroVia
{   public class AutoTrigger_RPG_RozliczenieProdukcjiGrupy_Update
    {
        /// <summary>
        /// Each call builds a new object from constant values, so calls do not depend on one
        /// another.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // No SQL runs here, because the object only carries the name, the type marker and the
            // script text.
            DBStoredObject objDBStoredObject = new DBStoredObject();

// _Name repeats the trigger name from the CREATE TRIGGER statement in _Text, so a rename has to
// change both.
objDBStoredObject._Name = "AutoTrigger_RPG_RozliczenieProdukcjiGrupy_Update";
// In the trigger, UPDATE(column) is true when the column appears in the SET list, not when its
// value differs. The positive-number and uniqueness checks therefore run only when RPG_Nr is
// assigned, and the empty-name check only when RPG_Nazwa is. The two NULL checks run on every
// update. Uniqueness is tested against the rows as stored before this statement, because an
// INSTEAD OF trigger has written nothing yet. A parent id may be NULL, and otherwise it must match
// an existing RPG_ID.
objDBStoredObject._Typ = DBStoredObjectTypes.TR; //5
// Each row is written back one at a time through a cursor. The old values are read before that
// row's UPDATE, so the comparison sees the stored row. A change to or from NULL also counts as a
// change. The flag is never reset, so once one row changes, every later row in the same statement
// is checked as changed. The block also needs the last activity to be earlier than eleven months
// from now. A null activity date falls back to getdate(), which always passes.
objDBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_RPG_RozliczenieProdukcjiGrupy_Update
ON RPG_RozliczenieProdukcjiGrupy
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'RPG_RozliczenieProdukcjiGrupy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'RPG_RozliczenieProdukcjiGrupy'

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
    IF UPDATE (RPG_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RPG_ID FROM INSERTED i WHERE i.RPG_Nr IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Numer do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (RPG_Nr)
    BEGIN
        IF EXISTS (SELECT i.RPG_ID FROM INSERTED i WHERE i.RPG_Nr<1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić niedodatniego numeru do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.RPG_ID FROM INSERTED i, RPG_RozliczenieProdukcjiGrupy x WHERE i.RPG_Nr = x.RPG_Nr and i.RPG_ID <> x.RPG_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim numerze.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.RPG_ID FROM INSERTED i WHERE i.RPG_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (RPG_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.RPG_ID FROM INSERTED i WHERE LEN(i.RPG_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

    END

    IF UPDATE (RPG_RPGIDNadrzednej)
    BEGIN
        IF EXISTS(SELECT i.RPG_RPGIDNadrzednej FROM INSERTED i 
            WHERE RPG_RPGIDNadrzednej IS NOT NULL AND RPG_RPGIDNadrzednej NOT IN (SELECT RPG_ID FROM RPG_RozliczenieProdukcjiGrupy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem RPG_RozliczenieProdukcjiGrupy.'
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
    WHERE TAM_TabelaNazwa = 'RPG_RozliczenieProdukcjiGrupy' 

END 

DECLARE 
    @RPG_ID int, 
    @RPG_Nr int, 
    @RPG_Nazwa nvarchar(50), 
    @RPG_RPGIDNadrzednej int 

DECLARE 
    @RPG_ID_old int, 
    @RPG_Nr_old int, 
    @RPG_Nazwa_old nvarchar(50), 
    @RPG_RPGIDNadrzednej_old int 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    RPG_ID, 
    RPG_Nr, 
    RPG_Nazwa, 
    RPG_RPGIDNadrzednej FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @RPG_ID, 
       @RPG_Nr, 
       @RPG_Nazwa, 
       @RPG_RPGIDNadrzednej 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @RPG_ID_old = RPG_ID , 
            @RPG_Nr_old = RPG_Nr , 
            @RPG_Nazwa_old = RPG_Nazwa , 
            @RPG_RPGIDNadrzednej_old = RPG_RPGIDNadrzednej  
        FROM RPG_RozliczenieProdukcjiGrupy
        WHERE RPG_ID = @RPG_ID

        if (
            @RPG_ID <> @RPG_ID_old or 
            @RPG_Nr <> @RPG_Nr_old or 
            @RPG_Nazwa <> @RPG_Nazwa_old or 
            (@RPG_RPGIDNadrzednej <> @RPG_RPGIDNadrzednej_old or (@RPG_RPGIDNadrzednej is null and @RPG_RPGIDNadrzednej_old is not null) or (@RPG_RPGIDNadrzednej is not null and @RPG_RPGIDNadrzednej_old is null)) 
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
    UPDATE RPG_RozliczenieProdukcjiGrupy with (ROWLOCK) SET 
       RPG_ID = @RPG_ID, 
       RPG_Nr = @RPG_Nr, 
       RPG_Nazwa = @RPG_Nazwa, 
       RPG_RPGIDNadrzednej = @RPG_RPGIDNadrzednej 
    WHERE RPG_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT RPG_ID FROM DELETED) ELSE @RPG_ID END

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @RPG_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @RPG_ID,
            @LOG_Tabela = 'RPG_RozliczenieProdukcjiGrupy',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'RPG_RozliczenieProdukcjiGrupy'

END
";
            // If no STA_Stanowiska row matches HOST_NAME(), the central flag stays 1, so the
            // central-only block cannot fire, and the operator and workstation ids stay NULL for
            // the log. A missing TAM_TabeleMetadane row leaves two-way sending at 1, which also
            // turns the block off. Sessions with the three excluded application names skip
            // validation, the block and logging, but their rows are still written and
            // spTZM_ZapiszZmiane still runs. The UPDATE targets the single Deleted id when one row
            // changes, and otherwise the Inserted id. A ROLLBACK inside the loop undoes the whole
            // transaction, including rows already written.
            return objDBStoredObject;
        }
    }
}
