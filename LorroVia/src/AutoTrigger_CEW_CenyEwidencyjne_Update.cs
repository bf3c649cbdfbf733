/*
 * Builds a DBStoredObject whose text is the T-SQL of a trigger that takes the place of every
 * UPDATE on CEW_CenyEwidencyjne. The trigger first runs statement-level checks and loads settings
 * for the most recently active workstation with the session's HOST_NAME, plus the table's metadata
 * row. It then walks INSERTED with a cursor, compares each new row with the stored one, and writes
 * it back with its own UPDATE. After the loop it calls spTZM_ZapiszZmiane with the table name. A
 * failed check raises an error, rolls back and returns before that call, so the procedure runs
 * only for statements that got through.
 */
using System.Data.SqlClient;
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Supplies the INSTEAD OF UPDATE trigger for CEW_CenyEwidencyjne, with the same flow as the
    /// DNR trigger; the table changes only through this trigger's own UPDATE.
    /// </summary>
    public class AutoTrigger_CEW_CenyEwidencyjne_Update
    {
        /// <summary>
        /// Service sessions (by APP_NAME) skip all checks but still update. For others: a changed
        /// key, a NULL ARTID, Data or Wartosc, or an ARTID/MAGID not found in its parent table
        /// rolls back the whole statement. On a non-central site, once a compared field has
        /// changed, that row and all later rows are rejected when the table metadata marks it one-
        /// way, deletable and sent. A change to or from NULL also counts as a change. Wartosc is
        /// decimal(9,2), so a value such as 1234567.89 fits and anything with more integer digits
        /// fails on assignment.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // The three fields set below are the only ones this method fills in; any other
            // DBStoredObject members keep the defaults the type gives them.
            DBStoredObject o = new DBStoredObject();
            // _Name repeats the trigger name from the CREATE TRIGGER line in _Text; renaming one
            // without the other leaves them out of step.
            o._Name = "AutoTrigger_CEW_CenyEwidencyjne_Update";
            // TR marks the definition as a trigger, which matches the CREATE TRIGGER statement in
            // the text.
            o._Typ = DBStoredObjectTypes.TR;
            // Inside the loop, old values are read from CEW_CenyEwidencyjne itself, because an
            // INSTEAD OF trigger runs before any change and the table still holds the pre-update
            // row. ARTID, Data and Wartosc are compared with plain <>, which relies on the earlier
            // NULL checks. MAGID may be NULL, so it needs explicit NULL cases. The write-back
            // targets DELETED's single ID when the statement touched one row, and the fetched ID
            // otherwise. As an example of the time condition, a workstation last active two months
            // ago is well before now plus eleven months, so that condition holds and the other
            // flags decide.
            o._Text = @"
CREATE TRIGGER AutoTrigger_CEW_CenyEwidencyjne_Update
ON CEW_CenyEwidencyjne
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'CEW_CenyEwidencyjne'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'CEW_CenyEwidencyjne'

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
    IF UPDATE (CEW_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.CEW_ID FROM INSERTED i WHERE i.CEW_ARTID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.CEW_ID FROM INSERTED i WHERE i.CEW_Data IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.CEW_ID FROM INSERTED i WHERE i.CEW_Wartosc IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (CEW_ARTID)
    BEGIN
        IF EXISTS(SELECT i.CEW_ARTID FROM INSERTED i 
            WHERE CEW_ARTID IS NOT NULL AND CEW_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (CEW_MAGID)
    BEGIN
        IF EXISTS(SELECT i.CEW_MAGID FROM INSERTED i 
            WHERE CEW_MAGID IS NOT NULL AND CEW_MAGID NOT IN (SELECT MAG_ID FROM MAG_Magazyny))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem MAG_Magazyny.'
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
    WHERE TAM_TabelaNazwa = 'CEW_CenyEwidencyjne' 

END 

DECLARE 
    @CEW_ID int, 
    @CEW_ARTID int, 
    @CEW_MAGID int, 
    @CEW_Data smalldatetime, 
    @CEW_Wartosc decimal(9, 2) 

DECLARE 
    @CEW_ID_old int, 
    @CEW_ARTID_old int, 
    @CEW_MAGID_old int, 
    @CEW_Data_old smalldatetime, 
    @CEW_Wartosc_old decimal(9, 2) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    CEW_ID, 
    CEW_ARTID, 
    CEW_MAGID, 
    CEW_Data, 
    CEW_Wartosc FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @CEW_ID, 
       @CEW_ARTID, 
       @CEW_MAGID, 
       @CEW_Data, 
       @CEW_Wartosc 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @CEW_ID_old = CEW_ID , 
            @CEW_ARTID_old = CEW_ARTID , 
            @CEW_MAGID_old = CEW_MAGID , 
            @CEW_Data_old = CEW_Data , 
            @CEW_Wartosc_old = CEW_Wartosc  
        FROM CEW_CenyEwidencyjne
        WHERE CEW_ID = @CEW_ID

        if (
            @CEW_ID <> @CEW_ID_old or 
            @CEW_ARTID <> @CEW_ARTID_old or 
            (@CEW_MAGID <> @CEW_MAGID_old or (@CEW_MAGID is null and @CEW_MAGID_old is not null) or (@CEW_MAGID is not null and @CEW_MAGID_old is null)) or 
            @CEW_Data <> @CEW_Data_old or 
            @CEW_Wartosc <> @CEW_Wartosc_old 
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
    UPDATE CEW_CenyEwidencyjne with (ROWLOCK) SET 
       CEW_ID = @CEW_ID, 
       CEW_ARTID = @CEW_ARTID, 
       CEW_MAGID = @CEW_MAGID, 
       CEW_Data = @CEW_Data, 
       CEW_Wartosc = @CEW_Wartosc 
    WHERE CEW_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT CEW_ID FROM DELETED) ELSE @CEW_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'CEW_CenyEwidencyjne'

END
";
            // Each call returns a new definition object.
            return o;
        }
    }
}
