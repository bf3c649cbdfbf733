/*
 * Builds the stored-object definition of an INSTEAD OF DELETE trigger on
 * PWM_PrzedzialyWiekoweMiedzynarodoweOpisy. For applications other than the three named service
 * names, it reads the caller's workstation and the table's metadata, may refuse the delete, and
 * logs each deleted row through spLOG_ZapiszAuto. It then deletes the rows itself and records the
 * change with spTZM_ZapiszZmiane.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_PWM_PrzedzialyWiekoweMiedzynarodoweOpisy_Delete
    {
        /// <summary>
        /// Each call returns a new object holding only the name, the TR type and the trigger's SQL
        /// text; nothing here runs that SQL.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject obj = new DBStoredObject();
            obj._Name = "AutoTrigger_PWM_PrzedzialyWiekoweMiedzynarodoweOpisy_Delete";
            obj._Typ = DBStoredObjectTypes.TR;
            // Because the trigger runs instead of the delete, its closing DELETE is what removes
            // the rows; for the three service names only that DELETE and the spTZM call run. The
            // defaults (central, two-way) let the delete through when no STA row matches
            // HOST_NAME() or no TAM row exists. Refusal needs a non-central workstation, no
            // two-way sending, a table that is not undeletable, data sending on, and last activity
            // before eleven months from now. For example, VSSP_CzyCentrala 0 with TAM flags 0, 0,
            // 1 raises severity 16 and rolls back.
            obj._Text = @"
CREATE TRIGGER AutoTrigger_PWM_PrzedzialyWiekoweMiedzynarodoweOpisy_Delete
ON PWM_PrzedzialyWiekoweMiedzynarodoweOpisy
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'PWM_PrzedzialyWiekoweMiedzynarodoweOpisy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'PWM_PrzedzialyWiekoweMiedzynarodoweOpisy'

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
    WHERE TAM_TabelaNazwa = 'PWM_PrzedzialyWiekoweMiedzynarodoweOpisy' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    DECLARE @id bigint, @kolumna nvarchar(100) 
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT PWM_ID, PWM_Nazwa FROM DELETED 
    OPEN Usuniete 
    WHILE 1=1
    BEGIN
        FETCH NEXT FROM Usuniete INTO @id, @kolumna 
        IF @@FETCH_STATUS <> 0
            BREAK

        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Usunieto [' +  @kolumna  + '] z tabeli [' + @NazwaTabeliMianownik + ']'
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 3,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @id,
            @LOG_Tabela = 'PWM_PrzedzialyWiekoweMiedzynarodoweOpisy',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM PWM_PrzedzialyWiekoweMiedzynarodoweOpisy WHERE PWM_ID IN (SELECT d.PWM_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'PWM_PrzedzialyWiekoweMiedzynarodoweOpisy'

END
";
            return obj;
        }
    }
}
