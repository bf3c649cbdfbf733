/*
 * Builds a DBStoredObject describing an INSTEAD OF UPDATE trigger on ZAP_ZasobyPinyTelefonow by
 * name, type and SQL text. Since the trigger takes the place of the caller's UPDATE, rows change
 * only through the UPDATE it issues inside its cursor loop. Except when APP_NAME() is S4HSerwis,
 * S4HSerwisApp or SQLRemoting, it rejects key changes, NULLs and unknown ZAS_Zasoby links for the
 * whole set. It then loads the station and metadata flags and checks each row for the "central
 * only" rule before writing it. spTZM_ZapiszZmiane is called after all rows are processed.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_ZAP_ZasobyPinyTelefonow_Update
    {
        /// <summary>
        /// Whole-set checks in the SQL come first: naming ZAP_ID in the SET list is refused even if
        /// the value stays the same, because UPDATE(ZAP_ID) tests the column list, not the values.
        /// Any INSERTED row with a NULL ZAP_ZASID, ZAP_Pin, ZAP_NumerTelefonuWCentrali or
        /// ZAP_NumerMiejsca rejects the statement. ZAP_ZASID is checked against ZAS_Zasoby only
        /// when it is in the SET list.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject storedObject = new DBStoredObject();
            // Identical to the trigger name inside the CREATE TRIGGER statement.
            storedObject._Name = "AutoTrigger_ZAP_ZasobyPinyTelefonow_Update";
            storedObject._Typ = DBStoredObjectTypes.TR;
            // Inside the loop, each INSERTED row is compared with the stored row of the same
            // ZAP_ID using plain <> on all five columns. The refusal needs a non-central station,
            // TAM flags of not two-way, deletable and sent, a detected change, and an activity
            // date before now plus eleven months. For example, changing ZAP_Pin from 1234 to 5678
            // on such a station is refused. A NULL STA_DataOstatniejAktywnosci is replaced by
            // getdate(), so it still passes the date test. With more than one DELETED row, the
            // write matches on the new @ZAP_ID.
            storedObject._Text =
@"
CREATE TRIGGER AutoTrigger_ZAP_ZasobyPinyTelefonow_Update
ON ZAP_ZasobyPinyTelefonow
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ZAP_ZasobyPinyTelefonow'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ZAP_ZasobyPinyTelefonow'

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
    IF UPDATE (ZAP_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZAP_ID FROM INSERTED i WHERE i.ZAP_ZASID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H> Zasób do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZAP_ID FROM INSERTED i WHERE i.ZAP_Pin IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Pin dla klienta do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZAP_ID FROM INSERTED i WHERE i.ZAP_NumerTelefonuWCentrali IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Numer telefonu w centrali do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZAP_ID FROM INSERTED i WHERE i.ZAP_NumerMiejsca IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Numer miejsca do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (ZAP_ZASID)
    BEGIN
        IF EXISTS(SELECT i.ZAP_ZASID FROM INSERTED i 
            WHERE ZAP_ZASID IS NOT NULL AND ZAP_ZASID NOT IN (SELECT ZAS_ID FROM ZAS_Zasoby))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ZAS_Zasoby.'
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
    WHERE TAM_TabelaNazwa = 'ZAP_ZasobyPinyTelefonow' 

END 

DECLARE 
    @ZAP_ID int, 
    @ZAP_ZASID int, 
    @ZAP_Pin int, 
    @ZAP_NumerTelefonuWCentrali int, 
    @ZAP_NumerMiejsca tinyint 

DECLARE 
    @ZAP_ID_old int, 
    @ZAP_ZASID_old int, 
    @ZAP_Pin_old int, 
    @ZAP_NumerTelefonuWCentrali_old int, 
    @ZAP_NumerMiejsca_old tinyint 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    ZAP_ID, 
    ZAP_ZASID, 
    ZAP_Pin, 
    ZAP_NumerTelefonuWCentrali, 
    ZAP_NumerMiejsca FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @ZAP_ID, 
       @ZAP_ZASID, 
       @ZAP_Pin, 
       @ZAP_NumerTelefonuWCentrali, 
       @ZAP_NumerMiejsca 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @ZAP_ID_old = ZAP_ID , 
            @ZAP_ZASID_old = ZAP_ZASID , 
            @ZAP_Pin_old = ZAP_Pin , 
            @ZAP_NumerTelefonuWCentrali_old = ZAP_NumerTelefonuWCentrali , 
            @ZAP_NumerMiejsca_old = ZAP_NumerMiejsca  
        FROM ZAP_ZasobyPinyTelefonow
        WHERE ZAP_ID = @ZAP_ID

        if (
            @ZAP_ID <> @ZAP_ID_old or 
            @ZAP_ZASID <> @ZAP_ZASID_old or 
            @ZAP_Pin <> @ZAP_Pin_old or 
            @ZAP_NumerTelefonuWCentrali <> @ZAP_NumerTelefonuWCentrali_old or 
            @ZAP_NumerMiejsca <> @ZAP_NumerMiejsca_old 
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
    UPDATE ZAP_ZasobyPinyTelefonow with (ROWLOCK) SET 
       ZAP_ID = @ZAP_ID, 
       ZAP_ZASID = @ZAP_ZASID, 
       ZAP_Pin = @ZAP_Pin, 
       ZAP_NumerTelefonuWCentrali = @ZAP_NumerTelefonuWCentrali, 
       ZAP_NumerMiejsca = @ZAP_NumerMiejsca 
    WHERE ZAP_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT ZAP_ID FROM DELETED) ELSE @ZAP_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'ZAP_ZasobyPinyTelefonow'

END
";

            // Only builds the description object; creating the trigger in a database is left to
            // whoever receives it.
            return storedObject;
        }
    }
}
