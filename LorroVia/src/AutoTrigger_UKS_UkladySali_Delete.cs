using System;using System.Collections.Generic;using System.Text

;namespace LorroVia{public class AutoTrigger_UKS_UkladySali_Delete{static public TortaDor.DBStoredObject CreateStoredObject(){var a=new TortaDor.DBStoredObject();a._Name="AutoTrigger_UKS_UkladySali_Delete";a._Typ=TortaDor.DBStoredObjectTypes.TR;a._Text=@"
CREATE TRIGGER AutoTrigger_UKS_UkladySali_Delete
ON UKS_UkladySali
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'UKS_UkladySali'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'UKS_UkladySali'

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
    WHERE TAM_TabelaNazwa = 'UKS_UkladySali' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

    IF EXISTS (SELECT d.UKS_ID FROM DELETED d WHERE UKS_ID = 1)
    BEGIN
        RAISERROR('Obiekt domyślny - nie można usunąć.', 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_PAR_Parametry_UKS_UkladySali PAR_Parametry.PAR_UKSIDPreferowany -> UKS_ID
    IF EXISTS (SELECT x.PAR_UKSIDPreferowany FROM PAR_Parametry x JOIN DELETED d ON x.PAR_UKSIDPreferowany = d.UKS_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'UKS' AND KMR_TabelaID IN 
            (SELECT x.PAR_UKSIDPreferowany FROM PAR_Parametry x JOIN DELETED d ON x.PAR_UKSIDPreferowany = d.UKS_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą PAR_Parametry' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_PUS_PulpitySterowania_UKS_UkladySali PUS_PulpitySterowania.PUS_UKSIDDomyslny -> UKS_ID
    IF EXISTS (SELECT x.PUS_UKSIDDomyslny FROM PUS_PulpitySterowania x JOIN DELETED d ON x.PUS_UKSIDDomyslny = d.UKS_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'UKS' AND KMR_TabelaID IN 
            (SELECT x.PUS_UKSIDDomyslny FROM PUS_PulpitySterowania x JOIN DELETED d ON x.PUS_UKSIDDomyslny = d.UKS_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą PUS_PulpitySterowania' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

END 
-- FK_CD_STO_Stoliki_UKS_UkladySali STO_Stoliki.STO_UKSID -> UKS_ID
IF EXISTS (SELECT x.STO_UKSID FROM STO_Stoliki x JOIN DELETED d ON x.STO_UKSID = d.UKS_ID)
    DELETE FROM STO_Stoliki WHERE STO_UKSID IN (SELECT d.UKS_ID FROM DELETED d)

IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    DECLARE @id bigint, @kolumna nvarchar(100) 
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT UKS_ID, UKS_Nazwa FROM DELETED 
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
            @LOG_Tabela = 'UKS_UkladySali',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM UKS_UkladySali WHERE UKS_ID IN (SELECT d.UKS_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'UKS_UkladySali'

END
";return a;}}}
