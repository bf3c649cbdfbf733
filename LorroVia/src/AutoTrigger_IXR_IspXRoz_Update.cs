/*
 * Produces the definition of an INSTEAD OF UPDATE trigger for IXR_IspXRoz as a DBStoredObject of
 * type TR, whose text is the full CREATE TRIGGER statement. When it runs, the trigger first
 * validates the new rows. It then reads the caller's workstation flags from STA_Stanowiska joined
 * to VSSP_WidokStanowiskSprzedazy, taking the most recently active station whose computer name
 * equals HOST_NAME(), and reads the table's flags from TAM_TabeleMetadane. A cursor then walks
 * INSERTED, compares each row with the stored one, applies the head-office rule and writes the row
 * back. The variables set before the loop are shared by every pass of the cursor.
 */
using System.Data.SqlClient;
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the INSTEAD OF UPDATE trigger for IXR_IspXRoz. Changing IXR_ID is refused outright,
    /// because every later step finds the stored row by that key. NULL ISP, ROZ or IndeksZewnetrzny
    /// values are rejected. Parent links are checked only for columns named in the SET clause.
    /// </summary>
    public class AutoTrigger_IXR_IspXRoz_Update
    {
        public static DBStoredObject CreateStoredObject()
        {
            // The head-office check runs inside the loop, before each row's UPDATE. A refusal
            // rolls back the whole transaction, including rows that were already written. Service
            // connections skip both the comparison and the check.
            DBStoredObject ret = new DBStoredObject()
            {
                _Name = "AutoTrigger_IXR_IspXRoz_Update",
                _Typ = DBStoredObjectTypes.TR,
                _Text = @"
CREATE TRIGGER AutoTrigger_IXR_IspXRoz_Update
ON IXR_IspXRoz
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'IXR_IspXRoz'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'IXR_IspXRoz'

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
    IF UPDATE (IXR_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.IXR_ID FROM INSERTED i WHERE i.IXR_ISPID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Internetowy system rezerwacji do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.IXR_ID FROM INSERTED i WHERE i.IXR_ROZID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Rodzaj zasobu do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.IXR_ID FROM INSERTED i WHERE i.IXR_IndeksZewnetrzny IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Indeks w zewnętrznym systemie internetowym do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (IXR_ISPID)
    BEGIN
        IF EXISTS(SELECT i.IXR_ISPID FROM INSERTED i 
            WHERE IXR_ISPID IS NOT NULL AND IXR_ISPID NOT IN (SELECT ISP_ID FROM ISP_InternetoweSystemyRezerwacjiPolaczenia))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ISP_InternetoweSystemyRezerwacjiPolaczenia.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (IXR_ROZID)
    BEGIN
        IF EXISTS(SELECT i.IXR_ROZID FROM INSERTED i 
            WHERE IXR_ROZID IS NOT NULL AND IXR_ROZID NOT IN (SELECT ROZ_ID FROM ROZ_RodzajeZasobow))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ROZ_RodzajeZasobow.'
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
    WHERE TAM_TabelaNazwa = 'IXR_IspXRoz' 

END 

DECLARE 
    @IXR_ID int, 
    @IXR_ISPID int, 
    @IXR_ROZID int, 
    @IXR_IndeksZewnetrzny nvarchar(50), 
    @IXR_Ilosc int, 
    @IXR_RodzajIndeksu nvarchar(50) 

DECLARE 
    @IXR_ID_old int, 
    @IXR_ISPID_old int, 
    @IXR_ROZID_old int, 
    @IXR_IndeksZewnetrzny_old nvarchar(50), 
    @IXR_Ilosc_old int, 
    @IXR_RodzajIndeksu_old nvarchar(50) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    IXR_ID, 
    IXR_ISPID, 
    IXR_ROZID, 
    IXR_IndeksZewnetrzny, 
    IXR_Ilosc, 
    IXR_RodzajIndeksu FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @IXR_ID, 
       @IXR_ISPID, 
       @IXR_ROZID, 
       @IXR_IndeksZewnetrzny, 
       @IXR_Ilosc, 
       @IXR_RodzajIndeksu 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @IXR_ID_old = IXR_ID , 
            @IXR_ISPID_old = IXR_ISPID , 
            @IXR_ROZID_old = IXR_ROZID , 
            @IXR_IndeksZewnetrzny_old = IXR_IndeksZewnetrzny , 
            @IXR_Ilosc_old = IXR_Ilosc , 
            @IXR_RodzajIndeksu_old = IXR_RodzajIndeksu  
        FROM IXR_IspXRoz
        WHERE IXR_ID = @IXR_ID

        if (
            @IXR_ID <> @IXR_ID_old or 
            @IXR_ISPID <> @IXR_ISPID_old or 
            @IXR_ROZID <> @IXR_ROZID_old or 
            @IXR_IndeksZewnetrzny <> @IXR_IndeksZewnetrzny_old or 
            (@IXR_Ilosc <> @IXR_Ilosc_old or (@IXR_Ilosc is null and @IXR_Ilosc_old is not null) or (@IXR_Ilosc is not null and @IXR_Ilosc_old is null)) or 
            (@IXR_RodzajIndeksu <> @IXR_RodzajIndeksu_old or (@IXR_RodzajIndeksu is null and @IXR_RodzajIndeksu_old is not null) or (@IXR_RodzajIndeksu is not null and @IXR_RodzajIndeksu_old is null)) 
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
    UPDATE IXR_IspXRoz with (ROWLOCK) SET 
       IXR_ID = @IXR_ID, 
       IXR_ISPID = @IXR_ISPID, 
       IXR_ROZID = @IXR_ROZID, 
       IXR_IndeksZewnetrzny = @IXR_IndeksZewnetrzny, 
       IXR_Ilosc = @IXR_Ilosc, 
       IXR_RodzajIndeksu = @IXR_RodzajIndeksu 
    WHERE IXR_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT IXR_ID FROM DELETED) ELSE @IXR_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'IXR_IspXRoz'

END
"
            };

            // Each row is written back by IXR_ID. spTZM_ZapiszZmiane is then called once for the
            // table, even when nothing actually changed.
            return ret;
        }
    }
}
