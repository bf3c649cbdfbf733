/*
 * Builds the INSTEAD OF UPDATE trigger for IXU_IspXUdh, which validates the incoming rows and then
 * applies them itself, one by one. For sessions outside the service list, it rejects key changes,
 * NULL foreign keys or a NULL external index, and links to missing ISP or UDH rows. It then loads
 * the workstation and TAM_TabeleMetadane flags. A cursor over INSERTED compares each row with the
 * stored one to decide whether a central-only refusal applies and writes the row with an UPDATE;
 * after the loop, spTZM_ZapiszZmiane records the change.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the INSTEAD OF UPDATE trigger for IXU_IspXUdh. Sessions whose APP_NAME() is
    /// ZALTARENSerwis, ZALTARENSerwisApp or SQLRemoting skip every check and only have their rows
    /// written through and the change recorded.
    /// </summary>
    public class AutoTrigger_IXU_IspXUdh_Update
    {
        /// <summary>
        /// Returns a fresh object on each call; _Name repeats the trigger name used in the CREATE
        /// TRIGGER text.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // The station lookup, metadata lookup and central-only test work as in the delete
            // triggers, but here the test runs per row inside the cursor, after the comparison
            // with the stored values.
            DBStoredObject objTrg = new DBStoredObject();
            objTrg._Name = "AutoTrigger_IXU_IspXUdh_Update";
            // In the final UPDATE, a statement that touches one row targets it by its old IXU_ID
            // from DELETED, so a service session changing id 5 to 7 updates row 5 and writes 7.
            // With two or more rows, each INSERTED row is matched on its new IXU_ID. The stored
            // row read before the UPDATE still holds the old values, because an INSTEAD OF trigger
            // runs in place of the statement.
            objTrg._Typ = DBStoredObjectTypes.TR;
            // UPDATE(IXU_ID) and the other UPDATE() tests are true whenever the column appears in
            // the SET list, even if its value is unchanged, so setting IXU_ID to itself is still
            // refused for non-service sessions. Unlike in the delete triggers,
            // @runCzyBylaZmianaIstotnychPol starts at 0 and becomes 1 at the first row whose
            // ISPID, UDHID or index differs from the stored value. It is never reset, so every
            // later row in the same statement counts as changed. A comparison with a NULL stored
            // value is not true and does not set the flag.
            objTrg._Text = @"
CREATE TRIGGER AutoTrigger_IXU_IspXUdh_Update
ON IXU_IspXUdh
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'IXU_IspXUdh'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'IXU_IspXUdh'

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime  
set @runCzyCentrala = 1
set @runCzyWysylkaDwukierunkowa  = 1
set @runCzyBylaZmianaIstotnychPol  = 0
set @runCzyTabelaNieusuwalna  = 0
set @runCzyWysylacDane  = 1
DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 
IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    SET @AppName = @AppName 
    IF UPDATE (IXU_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.IXU_ID FROM INSERTED i WHERE i.IXU_ISPID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Internetowy system rezerwacji do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.IXU_ID FROM INSERTED i WHERE i.IXU_UDHID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Usługa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.IXU_ID FROM INSERTED i WHERE i.IXU_IndeksZewnetrzny IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Indeks w zewnętrznym systemie internetowym do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (IXU_ISPID)
    BEGIN
        IF EXISTS(SELECT i.IXU_ISPID FROM INSERTED i 
            WHERE IXU_ISPID IS NOT NULL AND IXU_ISPID NOT IN (SELECT ISP_ID FROM ISP_InternetoweSystemyRezerwacjiPolaczenia))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ISP_InternetoweSystemyRezerwacjiPolaczenia.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (IXU_UDHID)
    BEGIN
        IF EXISTS(SELECT i.IXU_UDHID FROM INSERTED i 
            WHERE IXU_UDHID IS NOT NULL AND IXU_UDHID NOT IN (SELECT UDH_ID FROM UDH_UslugiDodatkoweHotel))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem UDH_UslugiDodatkoweHotel.'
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
    WHERE TAM_TabelaNazwa = 'IXU_IspXUdh' 

END 

DECLARE 
    @IXU_ID int, 
    @IXU_ISPID int, 
    @IXU_UDHID int, 
    @IXU_IndeksZewnetrzny nvarchar(50) 

DECLARE 
    @IXU_ID_old int, 
    @IXU_ISPID_old int, 
    @IXU_UDHID_old int, 
    @IXU_IndeksZewnetrzny_old nvarchar(50) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    IXU_ID, 
    IXU_ISPID, 
    IXU_UDHID, 
    IXU_IndeksZewnetrzny FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @IXU_ID, 
       @IXU_ISPID, 
       @IXU_UDHID, 
       @IXU_IndeksZewnetrzny 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @IXU_ID_old = IXU_ID , 
            @IXU_ISPID_old = IXU_ISPID , 
            @IXU_UDHID_old = IXU_UDHID , 
            @IXU_IndeksZewnetrzny_old = IXU_IndeksZewnetrzny  
        FROM IXU_IspXUdh
        WHERE IXU_ID = @IXU_ID

        if (
            @IXU_ID <> @IXU_ID_old or 
            @IXU_ISPID <> @IXU_ISPID_old or 
            @IXU_UDHID <> @IXU_UDHID_old or 
            @IXU_IndeksZewnetrzny <> @IXU_IndeksZewnetrzny_old 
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
    UPDATE IXU_IspXUdh with (ROWLOCK) SET 
       IXU_ID = @IXU_ID, 
       IXU_ISPID = @IXU_ISPID, 
       IXU_UDHID = @IXU_UDHID, 
       IXU_IndeksZewnetrzny = @IXU_IndeksZewnetrzny 
    WHERE IXU_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT IXU_ID FROM DELETED) ELSE @IXU_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'IXU_IspXUdh'

END
";
            return objTrg;
        }
    }
}
