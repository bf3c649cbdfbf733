/*
 * Returns the CREATE TRIGGER script for TNP_TabeleNazwyPrzyjazne as a DBStoredObject. Because the
 * trigger is INSTEAD OF UPDATE, a requested change reaches the table only through the script's own
 * UPDATE, issued one INSERTED row at a time from a cursor. Validation and the station and metadata
 * lookups run first, then a head-office check runs before each row is written. Each RAISERROR is
 * followed by ROLLBACK TRAN, so a failure on a later row also undoes rows already written. The
 * script ends with spTZM_ZapiszZmiane.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the INSTEAD OF UPDATE trigger on TNP_TabeleNazwyPrzyjazne. For callers whose APP_NAME
    /// is not ZALTARENSerwis, ZALTARENSerwisApp or SQLRemoting, it rejects key changes and null or
    /// empty names. Away from head office it blocks real changes, and it writes one log entry per
    /// row. Rows from those three applications are applied without checks or logging.
    /// </summary>
    public class AutoTrigger_TNP_TabeleNazwyPrzyjazne_Update
    {
        /// <summary>
        /// Fills a new DBStoredObject with the trigger name, the TR type and the script text. The
        /// method itself runs nothing against a database and hands the object back to its caller.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject _dbstoredobject = new DBStoredObject();
            _dbstoredobject._Name = "AutoTrigger_TNP_TabeleNazwyPrzyjazne_Update";
            // UPDATE(TNP_ID) is true whenever TNP_ID appears in the SET list, so even SET TNP_ID =
            // TNP_ID is rejected. The null checks scan every INSERTED row. The empty-name check
            // runs only when TNP_Nazwa is in the SET list. LEN ignores trailing spaces, so a name
            // made only of spaces has length 0 and is rejected. @runCzyBylaZmianaIstotnychPol
            // starts at 0 here, so rows with no real change are never blocked.
            _dbstoredobject._Typ = DBStoredObjectTypes.TR;
            // In the cursor loop, a row counts as changed when any of its three values differs
            // from the stored row. The flag is not reset, so once one row differs, later rows are
            // treated as changed too. The UPDATE targets the DELETED ID when exactly one row was
            // updated, which lets a listed application change a key: changing 5 to 7 writes TNP_ID
            // = 7 WHERE TNP_ID = 5. With several rows it matches on the new ID. Rows from other
            // callers are logged with LOTID and LOPID 1 and the station's operator and ID.
            _dbstoredobject._Text = @"
CREATE TRIGGER AutoTrigger_TNP_TabeleNazwyPrzyjazne_Update
ON TNP_TabeleNazwyPrzyjazne
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'TNP_TabeleNazwyPrzyjazne'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'TNP_TabeleNazwyPrzyjazne'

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
    IF UPDATE (TNP_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.TNP_ID FROM INSERTED i WHERE i.TNP_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa pola do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (TNP_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.TNP_ID FROM INSERTED i WHERE LEN(i.TNP_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

    END

    IF EXISTS (SELECT i.TNP_ID FROM INSERTED i WHERE i.TNP_Przyjazna IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa przyjazna do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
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
    WHERE TAM_TabelaNazwa = 'TNP_TabeleNazwyPrzyjazne' 

END 

DECLARE 
    @TNP_ID int, 
    @TNP_Nazwa nvarchar(50), 
    @TNP_Przyjazna nvarchar(50) 

DECLARE 
    @TNP_ID_old int, 
    @TNP_Nazwa_old nvarchar(50), 
    @TNP_Przyjazna_old nvarchar(50) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    TNP_ID, 
    TNP_Nazwa, 
    TNP_Przyjazna FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @TNP_ID, 
       @TNP_Nazwa, 
       @TNP_Przyjazna 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @TNP_ID_old = TNP_ID , 
            @TNP_Nazwa_old = TNP_Nazwa , 
            @TNP_Przyjazna_old = TNP_Przyjazna  
        FROM TNP_TabeleNazwyPrzyjazne
        WHERE TNP_ID = @TNP_ID

        if (
            @TNP_ID <> @TNP_ID_old or 
            @TNP_Nazwa <> @TNP_Nazwa_old or 
            @TNP_Przyjazna <> @TNP_Przyjazna_old 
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
    UPDATE TNP_TabeleNazwyPrzyjazne with (ROWLOCK) SET 
       TNP_ID = @TNP_ID, 
       TNP_Nazwa = @TNP_Nazwa, 
       TNP_Przyjazna = @TNP_Przyjazna 
    WHERE TNP_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT TNP_ID FROM DELETED) ELSE @TNP_ID END

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @TNP_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @TNP_ID,
            @LOG_Tabela = 'TNP_TabeleNazwyPrzyjazne',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'TNP_TabeleNazwyPrzyjazne'

END
";
            return _dbstoredobject;
        }
    }
}
