/*
 * Builds a stored-object definition of type TR that holds an INSTEAD OF INSERT trigger for
 * ZXP_ZgzXOpr, which links ZXP_ZGZID with ZXP_OPRID and an edit-rights flag. The trigger replaces
 * the insert, so rows reach the table only through its own per-row INSERT. If APP_NAME() is not
 * one of three listed names, it first checks the whole batch and the workstation. Any failure
 * raises severity 16, rolls back and returns before anything is written. It then assigns IDs,
 * inserts the rows one at a time and, once they are all in, calls spTZM_ZapiszZmiane once with the
 * table name.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_ZXP_ZgzXOpr_Insert
    {
        /// <summary>
        /// Returns a new object on each call with _Name, _Typ and _Text set, and _Name matches the
        /// trigger name in the CREATE TRIGGER text.
        /// </summary>
        static public DBStoredObject CreateStoredObject()
        {
            DBStoredObject o = new DBStoredObject();
            o._Name = @"AutoTrigger_ZXP_ZgzXOpr_Insert";
            // The checks run in this order: an ID already present in ZXP_ZgzXOpr, a NULL
            // ZXP_ZGZID, a NULL ZXP_OPRID, then a ZXP_ZGZID missing from
            // ZGZ_ZywienieGrupyZywieniowe or a ZXP_OPRID missing from OPR_Operatorzy, and the
            // first one that fails stops the trigger. A row with a NULL ID never matches the
            // duplicate test. The workstation check reads the newest STA_Stanowiska row for
            // HOST_NAME() and this table's TAM_TabeleMetadane row. When a query finds no row, its
            // defaults stay in place (for example @runCzyCentrala = 1), so the insert goes ahead.
            o._Typ = DBStoredObjectTypes.TR;
            // A row whose ZXP_ID is NULL or not above 0 gets a new ID from spPodajIDDlaTabeli, and
            // other IDs are kept. Each row is matched back by its number in a numbered copy of
            // INSERTED, so it is inserted once, under its own ID.
            o._Text = @"
CREATE TRIGGER AutoTrigger_ZXP_ZgzXOpr_Insert
ON ZXP_ZgzXOpr
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ZXP_ZgzXOpr'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ZXP_ZgzXOpr'

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime
set @runCzyCentrala = 1
set @runCzyWysylkaDwukierunkowa  = 1
set @runCzyBylaZmianaIstotnychPol  = 1
set @runCzyTabelaNieusuwalna  = 0
set @runCzyWysylacDane  = 1
DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 
IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    SET @AppName = @AppName 
    IF EXISTS (SELECT i.ZXP_ID FROM INSERTED i, ZXP_ZgzXOpr x WHERE i.ZXP_ID = x.ZXP_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZXP_ID FROM INSERTED i WHERE i.ZXP_ZGZID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Grupa żywionych.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZXP_ID FROM INSERTED i WHERE i.ZXP_OPRID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Operator.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ZXP_ZGZID FROM INSERTED i 
        WHERE ZXP_ZGZID IS NOT NULL AND ZXP_ZGZID NOT IN (SELECT ZGZ_ID FROM ZGZ_ZywienieGrupyZywieniowe))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ZGZ_ZywienieGrupyZywieniowe.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ZXP_OPRID FROM INSERTED i 
        WHERE ZXP_OPRID IS NOT NULL AND ZXP_OPRID NOT IN (SELECT OPR_ID FROM OPR_Operatorzy))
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
    WHERE TAM_TabelaNazwa = 'ZXP_ZgzXOpr' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #ZXP_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, ZXP_ID FROM #ZXP_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'ZXP_ZgzXOpr', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO ZXP_ZgzXOpr with (ROWLOCK) (
       ZXP_ID, 
       ZXP_ZGZID, 
       ZXP_OPRID, 
       ZXP_CzyMaPrawoEdycji ) 
    SELECT
       @ustalony_id, 
       ZXP_ZGZID, 
       ZXP_OPRID, 
       ZXP_CzyMaPrawoEdycji 
    FROM #ZXP_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'ZXP_ZgzXOpr'

END
";
            // @runCzyBylaZmianaIstotnychPol is set to 1 and never changed, so a rejection depends
            // on the other values: a non-central station (0), one-way sending (0), a deletable
            // table (0), data sending switched on (1), and an activity date earlier than now plus
            // 11 months. The ID loop and the final spTZM_ZapiszZmiane call run for every session,
            // including the listed application names that skip the checks.
            return o;
        }
    }
}
