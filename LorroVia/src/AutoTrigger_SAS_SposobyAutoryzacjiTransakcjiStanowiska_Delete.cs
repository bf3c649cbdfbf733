/*
 * Produces the name, type value and CREATE TRIGGER text of an INSTEAD OF DELETE trigger on
 * SAS_SposobyAutoryzacjiTransakcjiStanowiska. Because the trigger replaces the delete, rows are
 * removed only by its own DELETE, which matches SAS_ID against DELETED. Ordinary callers must
 * first pass the head-office and default-row checks, and a refusal raises an error, rolls back and
 * returns. spTZM_ZapiszZmiane then runs once with the table name.
 */
namespace LorroVia
{
    using TortaDor;
    
    /// <summary>
    /// Builds the INSTEAD OF DELETE trigger for SAS_SposobyAutoryzacjiTransakcjiStanowiska. The
    /// changed-field flag starts at 1, so outside head office a delete is refused whenever the TAM
    /// metadata allows it.
    /// </summary>
    public class AutoTrigger_SAS_SposobyAutoryzacjiTransakcjiStanowiska_Delete
    {
        public static DBStoredObject CreateStoredObject()
        { 
            // A new object is built on each call, and nothing is sent to the database here.
            DBStoredObject storedObject = new DBStoredObject();
            // Matches the trigger name after CREATE TRIGGER in the text.
            storedObject._Name = "AutoTrigger_SAS_SposobyAutoryzacjiTransakcjiStanowiska_Delete";
            // Same type value as every other builder in this document.
            storedObject._Typ = DBStoredObjectTypes.TR;
            // The head-office check runs before the default-row check. SAS_ID = 1 can never be
            // deleted by a normal client. The three service applications skip both checks and can
            // delete it.
            storedObject._Text = @"
CREATE TRIGGER AutoTrigger_SAS_SposobyAutoryzacjiTransakcjiStanowiska_Delete
ON SAS_SposobyAutoryzacjiTransakcjiStanowiska
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'SAS_SposobyAutoryzacjiTransakcjiStanowiska'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'SAS_SposobyAutoryzacjiTransakcjiStanowiska'

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime 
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
    WHERE TAM_TabelaNazwa = 'SAS_SposobyAutoryzacjiTransakcjiStanowiska' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

    IF EXISTS (SELECT d.SAS_ID FROM DELETED d WHERE SAS_ID = 1)
    BEGIN
        RAISERROR('Obiekt domyślny - nie można usunąć.', 16, 1)
        ROLLBACK TRAN
        RETURN
    END

END 
DELETE FROM SAS_SposobyAutoryzacjiTransakcjiStanowiska WHERE SAS_ID IN (SELECT d.SAS_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'SAS_SposobyAutoryzacjiTransakcjiStanowiska'

END
";
            // The text is returned without being run. The spTZM_ZapiszZmiane call inside it also
            // runs when the delete matched no rows, because a trigger fires once per statement
            // even when the statement affects no rows.
            return storedObject;
        }
    }
}
