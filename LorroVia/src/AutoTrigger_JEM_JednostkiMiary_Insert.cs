/*
 * Produces the definition of an INSTEAD OF INSERT trigger for JEM_JednostkiMiary as a
 * DBStoredObject of type TR. Outside the service connections, the trigger validates the incoming
 * rows and reads the workstation and table flags. It then applies the head-office rule once for
 * the whole statement. Here @runCzyBylaZmianaIstotnychPol starts at 1, so every insert counts as a
 * change. Next, the trigger copies INSERTED into a numbered temp table, walks it with a cursor to
 * settle each row's ID and insert it, and finally calls spTZM_ZapiszZmiane.
 */
using System.Data.SqlClient;
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the INSTEAD OF INSERT trigger for JEM_JednostkiMiary. Outside the service connections
    /// it refuses duplicate IDs, a NULL JEM_Nazwa and a name with LEN below 1. LEN ignores trailing
    /// spaces, so a name of only spaces also counts as empty.
    /// </summary>
    public class AutoTrigger_JEM_JednostkiMiary_Insert
    {
        /// <summary>
        /// Each call returns a new object holding the trigger's name, type and T-SQL text. The name
        /// appears twice, once in _Name and once after CREATE TRIGGER, as two separate literals.
        /// Renaming the trigger means changing both.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // ROW_NUMBER over (SELECT NULL) numbers the copied rows 1 to n in no set order, which
            // lets the cursor tell apart rows that share a JEM_ID. For example, two rows sent with
            // ID 0 become rows 1 and 2, and each is fetched and inserted once, with its own ID
            // from spPodajIDDlaTabeli. The duplicate check compares INSERTED only with rows
            // already stored. The head-office rule fires only when VSSP_CzyCentrala,
            // TAM_CzyWysylkaDwukierunkowa and TAM_CzyTabelaNieusuwalna are 0 and
            // TAM_CzyWysylacDane is 1.
            DBStoredObject ret = new DBStoredObject()
            {
                _Name = "AutoTrigger_JEM_JednostkiMiary_Insert",
                _Typ = DBStoredObjectTypes.TR,
                _Text = @"
CREATE TRIGGER AutoTrigger_JEM_JednostkiMiary_Insert
ON JEM_JednostkiMiary
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'JEM_JednostkiMiary'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'JEM_JednostkiMiary'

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
    IF EXISTS (SELECT i.JEM_ID FROM INSERTED i, JEM_JednostkiMiary x WHERE i.JEM_ID = x.JEM_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.JEM_ID FROM INSERTED i WHERE i.JEM_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.JEM_ID FROM INSERTED i WHERE LEN(i.JEM_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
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
    WHERE TAM_TabelaNazwa = 'JEM_JednostkiMiary' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #JEM_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, JEM_ID FROM #JEM_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'JEM_JednostkiMiary', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO JEM_JednostkiMiary with (ROWLOCK) (
       JEM_ID, 
       JEM_Nazwa, 
       JEM_Opis, 
       JEM_Przelicznik100G, 
       JEM_JednostkaPodzielonaPrzez1000, 
       JEM_OpisDlaEDI ) 
    SELECT
       @ustalony_id, 
       JEM_Nazwa, 
       JEM_Opis, 
       JEM_Przelicznik100G, 
       JEM_JednostkaPodzielonaPrzez1000, 
       JEM_OpisDlaEDI 
    FROM #JEM_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'JEM_JednostkiMiary'

END
"
            };

            // IDs of NULL or 0 or less are replaced with one from spPodajIDDlaTabeli. The insert
            // copies only the listed columns, so any other column of the table takes its default.
            // spTZM_ZapiszZmiane runs once per statement, after the cursor has been closed.
            return ret;
        }
    }
}
