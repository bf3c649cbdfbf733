/*
 * Builds, as a DBStoredObject, the SQL Server INSTEAD OF INSERT trigger for LXO_LokXOpr, whose
 * rows hold a LOK_Lokale ID and an OPR_Operatorzy ID. The static method only fills in the object's
 * name, type and text, and no SQL runs here. Because the trigger replaces the insert, rows reach
 * the table only through the trigger's own INSERT inside its cursor loop. That loop runs only
 * after the validation block has passed. Any failed check raises a severity 16 error, rolls back
 * the caller's whole transaction and returns before a row is written.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_LXO_LokXOpr_Insert
    {
        /// <summary>
        /// Tworzy nowy obiekt bazodanowy: AutoTrigger_LXO_LokXOpr_Insert
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // A new object is made on every call, so changes one caller makes to it do not reach
            // another.
            DBStoredObject dbObj = new DBStoredObject();

            // This repeats the name in the CREATE TRIGGER statement below, but the two strings are
            // set separately, so renaming the trigger means changing both.
            dbObj._Name = "AutoTrigger_LXO_LokXOpr_Insert";
            // TR marks the object as a trigger, matching the statement in _Text. In that statement
            // the station and metadata lookups overwrite their variables only when a row is found.
            // With no STA_Stanowiska row for HOST_NAME(), @runCzyCentrala stays 1, and with no
            // TAM_TabeleMetadane row for the table, @runCzyWysylkaDwukierunkowa stays 1, so either
            // miss lets the insert through the head-office check. When several stations share the
            // computer name, the one with the latest STA_DataOstatniejAktywnosci is used, and a
            // null activity date becomes the current time.
            dbObj._Typ = DBStoredObjectTypes.TR;
            // For applications other than the three service names, the insert is refused on a
            // duplicate LXO_ID, on a null Lokal or Operator, or on a Lokal or Operator missing
            // from LOK_Lokale or OPR_Operatorzy. It is also refused on a non-head-office
            // workstation when the table metadata marks it as one-way, deletable and sent. IDs at
            // most 0 or null are replaced by spPodajIDDlaTabeli. Each row is matched back by its
            // number in a numbered copy of INSERTED, so it is inserted once, under its own ID.
            // spTZM_ZapiszZmiane runs once after all rows, even when INSERTED is empty.
            dbObj._Text =  @"
CREATE TRIGGER AutoTrigger_LXO_LokXOpr_Insert
ON LXO_LokXOpr
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'LXO_LokXOpr'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'LXO_LokXOpr'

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
    IF EXISTS (SELECT i.LXO_ID FROM INSERTED i, LXO_LokXOpr x WHERE i.LXO_ID = x.LXO_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.LXO_ID FROM INSERTED i WHERE i.LXO_LOKID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Lokal.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.LXO_ID FROM INSERTED i WHERE i.LXO_OPRID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Operator.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.LXO_LOKID FROM INSERTED i 
        WHERE LXO_LOKID IS NOT NULL AND LXO_LOKID NOT IN (SELECT LOK_ID FROM LOK_Lokale))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem LOK_Lokale.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.LXO_OPRID FROM INSERTED i 
        WHERE LXO_OPRID IS NOT NULL AND LXO_OPRID NOT IN (SELECT OPR_ID FROM OPR_Operatorzy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem OPR_Operatorzy.'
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
    WHERE TAM_TabelaNazwa = 'LXO_LokXOpr' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #LXO_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, LXO_ID FROM #LXO_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'LXO_LokXOpr', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO LXO_LokXOpr with (ROWLOCK) (
       LXO_ID, 
       LXO_LOKID, 
       LXO_OPRID ) 
    SELECT
       @ustalony_id, 
       LXO_LOKID, 
       LXO_OPRID 
    FROM #LXO_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'LXO_LokXOpr'

END
";

            // Take one insert of rows with LXO_ID 0, NULL, -3 and 57. ISNULL turns NULL into 0, so
            // the first three rows are each at most 0 and each gets a separate value from
            // spPodajIDDlaTabeli, while 57 is written as given. The filled object is returned
            // without the trigger being created in any database.
            return dbObj;
        }

    }
}
