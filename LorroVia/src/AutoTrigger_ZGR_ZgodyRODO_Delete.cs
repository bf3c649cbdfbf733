/*
 * Builds the stored-object description of an INSTEAD OF DELETE trigger on ZGR_ZgodyRODO. For
 * sessions whose APP_NAME() is not S4HSerwis, S4HSerwisApp or SQLRemoting, the trigger looks up
 * the current workstation by HOST_NAME() and the table's TAM_TabeleMetadane row. It refuses the
 * delete with a severity 16 error and a rollback on a branch workstation, unless the metadata
 * allows two-way sending, marks the table undeletable or turns sending off. If not refused, it
 * logs each deleted row through spLOG_ZapiszAuto. Every session then removes the rows itself, and
 * spTZM_ZapiszZmiane is called once.
 */
using System.Data.SqlClient;
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Wyzwalacz AutoTrigger_ZGR_ZgodyRODO_Delete
    /// </summary> 
    public class AutoTrigger_ZGR_ZgodyRODO_Delete
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject _dbStoredObject = new DBStoredObject();
            // Dane opisowe obiektu - prezentowane na liście obiektów
            _dbStoredObject._Name = "AutoTrigger_ZGR_ZgodyRODO_Delete";
            _dbStoredObject._Typ = DBStoredObjectTypes.TR;
            // Definicja obiektu
            _dbStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_ZGR_ZgodyRODO_Delete
ON ZGR_ZgodyRODO
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ZGR_ZgodyRODO'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ZGR_ZgodyRODO'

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
    WHERE TAM_TabelaNazwa = 'ZGR_ZgodyRODO' 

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
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT ZGR_ID, ZGR_Nazwa FROM DELETED 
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
            @LOG_Tabela = 'ZGR_ZgodyRODO',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM ZGR_ZgodyRODO WHERE ZGR_ID IN (SELECT d.ZGR_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'ZGR_ZgodyRODO'

END
";
            // Because the trigger replaces the delete, its own DELETE of the DELETED ids is what
            // removes the rows, for service sessions too. The date test passes for any last
            // activity earlier than now plus eleven months. With activity yesterday, for example,
            // the refusal can fire.
            return _dbStoredObject;
        }
    }
}
