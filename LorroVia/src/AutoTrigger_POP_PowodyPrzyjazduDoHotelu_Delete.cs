/*
 * Builds the definition of an INSTEAD OF DELETE trigger on POP_PowodyPrzyjazduDoHotelu. For
 * sessions outside three service names, it first applies the same workstation lookup and
 * central-only rejection as the other delete triggers. It then walks the deleted rows with a
 * cursor and logs each one through dbo.spLOG_ZapiszAuto. Finally it deletes the rows itself and
 * calls dbo.spTZM_ZapiszZmiane with the table name.
 */
namespace LorroVia
{
    public class AutoTrigger_POP_PowodyPrzyjazduDoHotelu_Delete
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            // @runOPRID and @runSTAID have no preset value, so if HOST_NAME() matches no
            // workstation they stay NULL and are passed to the log procedure as NULL.
            TortaDor.DBStoredObject storedObject = new TortaDor.DBStoredObject();
            storedObject._Name = "AutoTrigger_POP_PowodyPrzyjazduDoHotelu_Delete";
            // No row is protected as a default object here, unlike the PAR and PXA triggers.
            storedObject._Typ = TortaDor.DBStoredObjectTypes.TR;

            // The second IF repeats the app-name test because the logging runs only for sessions
            // that went through the lookup.
            string sqlStatement;

//BEGIN 'Auto-generated code for S4H

sqlStatement = @"
CREATE TRIGGER AutoTrigger_POP_PowodyPrzyjazduDoHotelu_Delete
ON POP_PowodyPrzyjazduDoHotelu
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'POP_PowodyPrzyjazduDoHotelu'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'POP_PowodyPrzyjazduDoHotelu'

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
    WHERE TAM_TabelaNazwa = 'POP_PowodyPrzyjazduDoHotelu' 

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
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT POP_ID, POP_Nazwa FROM DELETED 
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
            @LOG_Tabela = 'POP_PowodyPrzyjazduDoHotelu',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM POP_PowodyPrzyjazduDoHotelu WHERE POP_ID IN (SELECT d.POP_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'POP_PowodyPrzyjazduDoHotelu'

END
";
//END 'Auto-generated code for S4H

            storedObject._Text = sqlStatement;
            // The cursor loop ends when @@FETCH_STATUS is nonzero. For a row named A it logs
            // 'Usunieto [A] z tabeli [POP_PowodyPrzyjazduDoHotelu]', keyed by POP_ID. A NULL
            // POP_Nazwa makes the whole message NULL under the default CONCAT_NULL_YIELDS_NULL
            // setting.
            return storedObject;
        }
    }
}
