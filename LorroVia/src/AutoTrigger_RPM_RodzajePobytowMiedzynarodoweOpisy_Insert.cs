/*
 * Builds the DBStoredObject for an INSTEAD OF INSERT trigger on
 * RPM_RodzajePobytowMiedzynarodoweOpisy, carrying its name, trigger type and full CREATE TRIGGER
 * script. In the script, callers other than ZALTARENSerwis, ZALTARENSerwisApp and SQLRemoting pass
 * the field and link checks first. A station lookup by HOST_NAME and a TAM_TabeleMetadane lookup
 * then decide whether a branch site is refused. Rows that get through are copied from INSERTED
 * into a numbered temp table and written one at a time by cursor, each under its kept or newly
 * issued ID. spTZM_ZapiszZmiane then runs once for the whole statement.
 */
using System.Data.SqlClient;

using Microsoft.SqlServer.Server;
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Supplies an INSTEAD OF INSERT trigger for RPM_RodzajePobytowMiedzynarodoweOpisy that
    /// validates rows and assigns missing IDs.
    /// </summary>
    public class AutoTrigger_RPM_RodzajePobytowMiedzynarodoweOpisy_Insert
    {
        /// <summary>
        /// Each call builds a new object and only fills in its fields before returning it, so
        /// nothing in this method runs against the database.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // The checks run in a fixed order: duplicate ID, null ROPID, null JEZID, null Nazwa,
            // empty Nazwa, null Opis, then the ROP and JEZ links. The first check that fails
            // supplies the message, so a row missing both JEZID and Opis reports only Język. The
            // duplicate test joins on equality, so a NULL RPM_ID never counts as a duplicate. The
            // head-office rule is judged only after every field check has passed.
            DBStoredObject _DBStoredObject = new DBStoredObject();
            // This is the same name the script's CREATE TRIGGER statement gives the trigger.
            _DBStoredObject._Name = @"AutoTrigger_RPM_RodzajePobytowMiedzynarodoweOpisy_Insert";
            // TR is the SQL Server object type code for a trigger, matching the CREATE TRIGGER
            // text set next.
            _DBStoredObject._Typ = DBStoredObjectTypes.TR;
            // Here the changed-fields flag starts at 1, because every insert counts as a change,
            // so a branch site without two-way sending is refused. Only non-service callers are
            // checked for duplicate IDs, required fields, an empty name and the ROP and JEZ links.
            // A NULL or non-positive RPM_ID gets a fresh ID from spPodajIDDlaTabeli. For example,
            // RPM_ID 0 or -5 is replaced, while 42 is kept. Each row is matched back by its number
            // in a numbered copy of INSERTED, so it is inserted once, under its own ID. RPM_Nazwa
            // with only spaces counts as empty, because LEN drops trailing spaces.
            _DBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_RPM_RodzajePobytowMiedzynarodoweOpisy_Insert
ON RPM_RodzajePobytowMiedzynarodoweOpisy
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'RPM_RodzajePobytowMiedzynarodoweOpisy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'RPM_RodzajePobytowMiedzynarodoweOpisy'

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime
set @runCzyCentrala = 1
set @runCzyWysylkaDwukierunkowa  = 1
set @runCzyBylaZmianaIstotnychPol  = 1
set @runCzyTabelaNieusuwalna  = 0
set @runCzyWysylacDane  = 1
DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 
IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    SET @AppName = @AppName 
    IF EXISTS (SELECT i.RPM_ID FROM INSERTED i, RPM_RodzajePobytowMiedzynarodoweOpisy x WHERE i.RPM_ID = x.RPM_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RPM_ID FROM INSERTED i WHERE i.RPM_ROPID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola <H>ROP.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RPM_ID FROM INSERTED i WHERE i.RPM_JEZID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Język.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RPM_ID FROM INSERTED i WHERE i.RPM_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RPM_ID FROM INSERTED i WHERE LEN(i.RPM_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RPM_ID FROM INSERTED i WHERE i.RPM_Opis IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Opis.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.RPM_ROPID FROM INSERTED i 
        WHERE RPM_ROPID IS NOT NULL AND RPM_ROPID NOT IN (SELECT ROP_ID FROM ROP_RodzajePobytu))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ROP_RodzajePobytu.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.RPM_JEZID FROM INSERTED i 
        WHERE RPM_JEZID IS NOT NULL AND RPM_JEZID NOT IN (SELECT JEZ_ID FROM JEZ_Jezyki))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem JEZ_Jezyki.'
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
    FROM dbo.TAM_TabeleMetadane 
    WHERE TAM_TabelaNazwa = 'RPM_RodzajePobytowMiedzynarodoweOpisy' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #RPM_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, RPM_ID FROM #RPM_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'RPM_RodzajePobytowMiedzynarodoweOpisy', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO RPM_RodzajePobytowMiedzynarodoweOpisy with (ROWLOCK) (
       RPM_ID, 
       RPM_ROPID, 
       RPM_JEZID, 
       RPM_Nazwa, 
       RPM_Opis ) 
    SELECT
       @ustalony_id, 
       RPM_ROPID, 
       RPM_JEZID, 
       RPM_Nazwa, 
       RPM_Opis 
    FROM #RPM_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'RPM_RodzajePobytowMiedzynarodoweOpisy'

END
";

            // Each refusal runs ROLLBACK TRAN before RETURN, so a failed check undoes the caller's
            // whole transaction and no row from the statement is written. Take an ordinary insert
            // of three rows with RPM_ID NULL, 0 and 7 that passes every check: the loop calls
            // spPodajIDDlaTabeli twice, keeps 7, and runs three single-row INSERTs. Service
            // callers go through the same loop with no checks. If several STA_Stanowiska rows
            // share the host name, the one with the latest activity date decides the head-office
            // flag.
            return _DBStoredObject;
        }
    }
}
