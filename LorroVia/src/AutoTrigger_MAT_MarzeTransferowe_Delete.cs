/*
 * Builds the stored definition of an INSTEAD OF DELETE trigger on MAT_MarzeTransferowe, carrying
 * the whole T-SQL as text in a DBStoredObject. The trigger looks up the calling workstation by
 * HOST_NAME() and the table's row in TAM_TabeleMetadane, and may refuse the delete outside the
 * central site. It then writes one spLOG_ZapiszAuto entry per deleted row, deletes the rows itself
 * and finishes with spTZM_ZapiszZmiane.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_MAT_MarzeTransferowe_Delete
    {
        /// <summary>
        /// Each call returns a new object, and all three fields are constants, so every call gives
        /// the same definition.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject t = new DBStoredObject();
            // Equal to the trigger name in the CREATE TRIGGER statement of the text.
            t._Name = "AutoTrigger_MAT_MarzeTransferowe_Delete";
            t._Typ = DBStoredObjectTypes.TR;
            // A refusal needs a non-central workstation plus metadata that turns off two-way
            // sending and leaves the table deletable. With no workstation row for HOST_NAME(),
            // @runCzyCentrala stays 1 and the date stays NULL, so nothing is refused. With no
            // metadata row, two-way sending stays 1, with the same result. If APP_NAME() is a
            // service name or NULL, the <> tests are not true and both guarded blocks are skipped.
            // The closing DELETE still runs in every case, since an INSTEAD OF trigger removes
            // nothing by itself.
            t._Text =   @"
CREATE TRIGGER AutoTrigger_MAT_MarzeTransferowe_Delete
ON MAT_MarzeTransferowe
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'MAT_MarzeTransferowe'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'MAT_MarzeTransferowe'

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
    WHERE TAM_TabelaNazwa = 'MAT_MarzeTransferowe' 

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
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT MAT_ID, MAT_Nazwa FROM DELETED 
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
            @LOG_Tabela = 'MAT_MarzeTransferowe',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM MAT_MarzeTransferowe WHERE MAT_ID IN (SELECT d.MAT_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'MAT_MarzeTransferowe'

END
";
            return t;
        }
    }
}
