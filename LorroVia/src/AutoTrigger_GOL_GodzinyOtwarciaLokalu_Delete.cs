/*
 * Builds the INSTEAD OF DELETE trigger for GOL_GodzinyOtwarciaLokalu, which takes over every
 * delete and performs it itself. For sessions whose APP_NAME() is not one of the three listed
 * names, it first finds the workstation for HOST_NAME() and the table's row in TAM_TabeleMetadane.
 * It may then refuse the delete as a central-only change, refuses any statement that includes
 * GOL_ID 1, and writes one log entry per deleted row through spLOG_ZapiszAuto. Every session that
 * passes these checks then has its DELETED ids removed and the change recorded with
 * spTZM_ZapiszZmiane.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_GOL_GodzinyOtwarciaLokalu_Delete
    {
        /// <summary>
        /// Returns a new object on each call, holding the name, type and CREATE TRIGGER text.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject objTrg = new DBStoredObject();
            objTrg._Name = "AutoTrigger_GOL_GodzinyOtwarciaLokalu_Delete";
            objTrg._Typ = DBStoredObjectTypes.TR;
            // The central-only refusal needs all of these: a non-central station, a table that is
            // neither two-way nor non-deletable, sending enabled, and a last activity date earlier
            // than eleven months from now. The significant-change flag starts at 1 and stays
            // there. If no STA row matches HOST_NAME(), TOP 1 assigns nothing, so @runCzyCentrala
            // stays 1 and the delete goes through. ORDER BY desc makes the most recently active
            // matching station supply the ids passed to the log.
            objTrg._Text = @"
CREATE TRIGGER AutoTrigger_GOL_GodzinyOtwarciaLokalu_Delete
ON GOL_GodzinyOtwarciaLokalu
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'GOL_GodzinyOtwarciaLokalu'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'GOL_GodzinyOtwarciaLokalu'

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime 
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
    WHERE TAM_TabelaNazwa = 'GOL_GodzinyOtwarciaLokalu' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

    IF EXISTS (SELECT d.GOL_ID FROM DELETED d WHERE GOL_ID = 1)
    BEGIN
        RAISERROR('Obiekt domyślny - nie można usunąć.', 16, 1)
        ROLLBACK TRAN
        RETURN
    END

END 
IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    DECLARE @id bigint, @kolumna nvarchar(100) 
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT GOL_ID, GOL_Nazwa FROM DELETED 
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
            @LOG_Tabela = 'GOL_GodzinyOtwarciaLokalu',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM GOL_GodzinyOtwarciaLokalu WHERE GOL_ID IN (SELECT d.GOL_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'GOL_GodzinyOtwarciaLokalu'

END
";
            return objTrg;
        }
    }
}
