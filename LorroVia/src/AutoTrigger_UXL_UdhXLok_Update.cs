using System;using System.Collections.Generic;using System.Text

;namespace LorroVia{public class AutoTrigger_UXL_UdhXLok_Update{static public TortaDor.DBStoredObject CreateStoredObject(){var a=new TortaDor.DBStoredObject();a._Name="AutoTrigger_UXL_UdhXLok_Update";a._Typ=TortaDor.DBStoredObjectTypes.TR;a._Text=@"
CREATE TRIGGER AutoTrigger_UXL_UdhXLok_Update
ON UXL_UdhXLok
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'UXL_UdhXLok'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'UXL_UdhXLok'

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime  
set @runCzyCentrala = 1
set @runCzyWysylkaDwukierunkowa  = 1
set @runCzyBylaZmianaIstotnychPol  = 0
set @runCzyTabelaNieusuwalna  = 0
set @runCzyWysylacDane  = 1
DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 
IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    SET @AppName = @AppName 
    IF UPDATE (UXL_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.UXL_ID FROM INSERTED i WHERE i.UXL_UDHID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Usługa dodatkowa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.UXL_ID FROM INSERTED i WHERE i.UXL_LOKID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Lokal do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (UXL_UDHID)
    BEGIN
        IF EXISTS(SELECT i.UXL_UDHID FROM INSERTED i 
            WHERE UXL_UDHID IS NOT NULL AND UXL_UDHID NOT IN (SELECT UDH_ID FROM UDH_UslugiDodatkoweHotel))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem UDH_UslugiDodatkoweHotel.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (UXL_LOKID)
    BEGIN
        IF EXISTS(SELECT i.UXL_LOKID FROM INSERTED i 
            WHERE UXL_LOKID IS NOT NULL AND UXL_LOKID NOT IN (SELECT LOK_ID FROM LOK_Lokale))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem LOK_Lokale.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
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
    FROM dbo.TAM_TabeleMetadane with (NOLOCK)
    WHERE TAM_TabelaNazwa = 'UXL_UdhXLok' 

END 

DECLARE 
    @UXL_ID int, 
    @UXL_UDHID int, 
    @UXL_LOKID int 

DECLARE 
    @UXL_ID_old int, 
    @UXL_UDHID_old int, 
    @UXL_LOKID_old int 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    UXL_ID, 
    UXL_UDHID, 
    UXL_LOKID FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @UXL_ID, 
       @UXL_UDHID, 
       @UXL_LOKID 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @UXL_ID_old = UXL_ID , 
            @UXL_UDHID_old = UXL_UDHID , 
            @UXL_LOKID_old = UXL_LOKID  
        FROM UXL_UdhXLok
        WHERE UXL_ID = @UXL_ID

        if (
            @UXL_ID <> @UXL_ID_old or 
            @UXL_UDHID <> @UXL_UDHID_old or 
            @UXL_LOKID <> @UXL_LOKID_old 
        )
        BEGIN 
            set @runCzyBylaZmianaIstotnychPol = 1 
        END 

        if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1  and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
        BEGIN 
            SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END 
    END
    UPDATE UXL_UdhXLok with (ROWLOCK) SET 
       UXL_ID = @UXL_ID, 
       UXL_UDHID = @UXL_UDHID, 
       UXL_LOKID = @UXL_LOKID 
    WHERE UXL_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT UXL_ID FROM DELETED) ELSE @UXL_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'UXL_UdhXLok'

END
";return a;}}}
