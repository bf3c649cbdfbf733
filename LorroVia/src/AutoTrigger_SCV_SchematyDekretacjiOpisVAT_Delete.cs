/*
 * Builds the DBStoredObject for an INSTEAD OF DELETE trigger on SCV_SchematyDekretacjiOpisVAT. For
 * sessions whose APP_NAME() is not S4HSerwis, S4HSerwisApp or SQLRemoting, the trigger may first
 * reject the delete based on workstation and table metadata, and then logs each deleted row
 * through spLOG_ZapiszAuto. Any session that is not rejected then deletes the rows itself and
 * calls spTZM_ZapiszZmiane.
 */
using System.Data.SqlClient;
using TortaDor;



namespace LorroVia
{
    public class AutoTrigger_SCV_SchematyDekretacjiOpisVAT_Delete
    {

        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject storedObject = new DBStoredObject();
            storedObject._Name = "AutoTrigger_SCV_SchematyDekretacjiOpisVAT_Delete";
            // A rejection needs a station row for HOST_NAME() with VSSP_CzyCentrala 0, plus a
            // TAM_TabeleMetadane row with two-way sending 0, non-deletable 0 and sending 1. If no
            // station row matches, @runCzyCentrala keeps its default of 1, and if no TAM row
            // exists, two-way sending stays 1; in either case the delete goes ahead. A NULL
            // activity date becomes getdate(), which falls before the date eleven months ahead.
            // RAISERROR plus ROLLBACK TRAN undoes the caller's whole transaction.
            storedObject._Typ = DBStoredObjectTypes.TR;
            // The trigger runs instead of the delete, so the final DELETE is what actually removes
            // the rows; without it, the statement would succeed but leave the rows in place.
            // Logging comes before that DELETE, with one call per deleted row, SCV_ID as the key
            // and SCV_Nazwa in the message.
            storedObject._Text = @"
CREATE TRIGGER AutoTrigger_SCV_SchematyDekretacjiOpisVAT_Delete
ON SCV_SchematyDekretacjiOpisVAT
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'SCV_SchematyDekretacjiOpisVAT'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'SCV_SchematyDekretacjiOpisVAT'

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
    WHERE TAM_TabelaNazwa = 'SCV_SchematyDekretacjiOpisVAT' 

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
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT SCV_ID, SCV_Nazwa FROM DELETED 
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
            @LOG_Tabela = 'SCV_SchematyDekretacjiOpisVAT',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM SCV_SchematyDekretacjiOpisVAT WHERE SCV_ID IN (SELECT d.SCV_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'SCV_SchematyDekretacjiOpisVAT'

END
";
            return storedObject;
        }
    }
}
