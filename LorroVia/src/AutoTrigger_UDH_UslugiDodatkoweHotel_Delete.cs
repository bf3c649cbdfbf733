using System;using System.Collections.Generic;using System.Text

;namespace LorroVia{public class AutoTrigger_UDH_UslugiDodatkoweHotel_Delete{static public TortaDor.DBStoredObject CreateStoredObject(){var a=new TortaDor.DBStoredObject();a._Name="AutoTrigger_UDH_UslugiDodatkoweHotel_Delete";a._Typ=TortaDor.DBStoredObjectTypes.TR;a._Text=@"
CREATE TRIGGER AutoTrigger_UDH_UslugiDodatkoweHotel_Delete
ON UDH_UslugiDodatkoweHotel
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'UDH_UslugiDodatkoweHotel'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'UDH_UslugiDodatkoweHotel'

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
    WHERE TAM_TabelaNazwa = 'UDH_UslugiDodatkoweHotel' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

    IF EXISTS (SELECT d.UDH_ID FROM DELETED d WHERE UDH_ID = 1)
    BEGIN
        RAISERROR('Obiekt domyślny - nie można usunąć.', 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_IXU_IspXUdh_UDH_UslugiDodatkoweHotel IXU_IspXUdh.IXU_UDHID -> UDH_ID
    IF EXISTS (SELECT x.IXU_UDHID FROM IXU_IspXUdh x JOIN DELETED d ON x.IXU_UDHID = d.UDH_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'UDH' AND KMR_TabelaID IN 
            (SELECT x.IXU_UDHID FROM IXU_IspXUdh x JOIN DELETED d ON x.IXU_UDHID = d.UDH_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą IXU_IspXUdh' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_RUD_RezerwacjeUslugiDodatkowe_ART_Artykuly RUD_RezerwacjeUslugiDodatkowe.RUD_UDHID -> UDH_ID
    IF EXISTS (SELECT x.RUD_UDHID FROM RUD_RezerwacjeUslugiDodatkowe x JOIN DELETED d ON x.RUD_UDHID = d.UDH_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'UDH' AND KMR_TabelaID IN 
            (SELECT x.RUD_UDHID FROM RUD_RezerwacjeUslugiDodatkowe x JOIN DELETED d ON x.RUD_UDHID = d.UDH_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą RUD_RezerwacjeUslugiDodatkowe' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_RXU_RopXUdh_UDH_UslugiDodatkoweHotel RXU_RopXUdh.RXU_UDHID -> UDH_ID
    IF EXISTS (SELECT x.RXU_UDHID FROM RXU_RopXUdh x JOIN DELETED d ON x.RXU_UDHID = d.UDH_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'UDH' AND KMR_TabelaID IN 
            (SELECT x.RXU_UDHID FROM RXU_RopXUdh x JOIN DELETED d ON x.RXU_UDHID = d.UDH_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą RXU_RopXUdh' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_UXL_UdhXLok_UDH_UslugiDodatkoweHotel UXL_UdhXLok.UXL_UDHID -> UDH_ID
    IF EXISTS (SELECT x.UXL_UDHID FROM UXL_UdhXLok x JOIN DELETED d ON x.UXL_UDHID = d.UDH_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'UDH' AND KMR_TabelaID IN 
            (SELECT x.UXL_UDHID FROM UXL_UdhXLok x JOIN DELETED d ON x.UXL_UDHID = d.UDH_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą UXL_UdhXLok' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

END 
IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    DECLARE @id bigint, @kolumna nvarchar(100) 
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT UDH_ID, UDH_Nazwa FROM DELETED 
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
            @LOG_Tabela = 'UDH_UslugiDodatkoweHotel',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM UDH_UslugiDodatkoweHotel WHERE UDH_ID IN (SELECT d.UDH_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'UDH_UslugiDodatkoweHotel'

END
";return a;}}}
