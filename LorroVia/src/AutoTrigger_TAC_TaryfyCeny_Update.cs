using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the INSTEAD OF UPDATE trigger for TAC_TaryfyCeny. For callers other than
    /// ZALTARENSerwis, ZALTARENSerwisApp and SQLRemoting, it rejects any change to TAC_ID. It rejects
    /// NULL in TARID, PoczatekNumeruWybieranego, OdGodziny, DoGodziny or Koszt1Impulsu, and it
    /// rejects a TARID that is missing from TAR_Taryfy. Any failure rolls back the whole statement.
    /// The service callers bypass all of these checks. Rows are then applied one at a time through
    /// a cursor, and the change is recorded once per statement.
    /// </summary>
    public class AutoTrigger_TAC_TaryfyCeny_Update
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject triggerobject = new DBStoredObject();

            triggerobject._Name = "AutoTrigger_TAC_TaryfyCeny_Update";

            triggerobject._Typ = DBStoredObjectTypes.TR;

            // @runCzyBylaZmianaIstotnychPol starts at 0 here, unlike the delete triggers, so a
            // non-head-office workstation is blocked only when a compared field really differs.
            // Once the flag is set to 1 it is never reset, so every later row in the same
            // statement is also treated as changed. A change to or from NULL also counts as a
            // change. The old values are read from the table before this trigger's own UPDATE
            // runs, so they are still the stored values. The comparison of TAC_ID with itself can
            // never differ, because the lookup is by that same ID. The trailing UPDATE writes
            // every column from the cursor, and it is the only step that applies the change. If no
            // row has that TAC_ID, the old variables keep the previous row's values.
            triggerobject._Text =
 @"
CREATE TRIGGER AutoTrigger_TAC_TaryfyCeny_Update
ON TAC_TaryfyCeny
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'TAC_TaryfyCeny'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'TAC_TaryfyCeny'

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
    IF UPDATE (TAC_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.TAC_ID FROM INSERTED i WHERE i.TAC_TARID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Rodzaj taryfy do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.TAC_ID FROM INSERTED i WHERE i.TAC_PoczatekNumeruWybieranego IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Początek numeru do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.TAC_ID FROM INSERTED i WHERE i.TAC_OdGodziny IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Od godziny do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.TAC_ID FROM INSERTED i WHERE i.TAC_DoGodziny IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Do godziny do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.TAC_ID FROM INSERTED i WHERE i.TAC_Koszt1Impulsu IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Koszt impulsu do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (TAC_TARID)
    BEGIN
        IF EXISTS(SELECT i.TAC_TARID FROM INSERTED i 
            WHERE TAC_TARID IS NOT NULL AND TAC_TARID NOT IN (SELECT TAR_ID FROM TAR_Taryfy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem TAR_Taryfy.'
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
    WHERE TAM_TabelaNazwa = 'TAC_TaryfyCeny' 

END 

DECLARE 
    @TAC_ID int, 
    @TAC_TARID tinyint, 
    @TAC_PoczatekNumeruWybieranego varchar(50), 
    @TAC_DzienTygodnia tinyint, 
    @TAC_OdGodziny tinyint, 
    @TAC_DoGodziny tinyint, 
    @TAC_ImpulsCoSekund int, 
    @TAC_Koszt1Impulsu decimal(9, 5) 

DECLARE 
    @TAC_ID_old int, 
    @TAC_TARID_old tinyint, 
    @TAC_PoczatekNumeruWybieranego_old varchar(50), 
    @TAC_DzienTygodnia_old tinyint, 
    @TAC_OdGodziny_old tinyint, 
    @TAC_DoGodziny_old tinyint, 
    @TAC_ImpulsCoSekund_old int, 
    @TAC_Koszt1Impulsu_old decimal(9, 5) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    TAC_ID, 
    TAC_TARID, 
    TAC_PoczatekNumeruWybieranego, 
    TAC_DzienTygodnia, 
    TAC_OdGodziny, 
    TAC_DoGodziny, 
    TAC_ImpulsCoSekund, 
    TAC_Koszt1Impulsu FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @TAC_ID, 
       @TAC_TARID, 
       @TAC_PoczatekNumeruWybieranego, 
       @TAC_DzienTygodnia, 
       @TAC_OdGodziny, 
       @TAC_DoGodziny, 
       @TAC_ImpulsCoSekund, 
       @TAC_Koszt1Impulsu 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @TAC_ID_old = TAC_ID , 
            @TAC_TARID_old = TAC_TARID , 
            @TAC_PoczatekNumeruWybieranego_old = TAC_PoczatekNumeruWybieranego , 
            @TAC_DzienTygodnia_old = TAC_DzienTygodnia , 
            @TAC_OdGodziny_old = TAC_OdGodziny , 
            @TAC_DoGodziny_old = TAC_DoGodziny , 
            @TAC_ImpulsCoSekund_old = TAC_ImpulsCoSekund , 
            @TAC_Koszt1Impulsu_old = TAC_Koszt1Impulsu  
        FROM TAC_TaryfyCeny
        WHERE TAC_ID = @TAC_ID

        if (
            @TAC_ID <> @TAC_ID_old or 
            @TAC_TARID <> @TAC_TARID_old or 
            @TAC_PoczatekNumeruWybieranego <> @TAC_PoczatekNumeruWybieranego_old or 
            (@TAC_DzienTygodnia <> @TAC_DzienTygodnia_old or (@TAC_DzienTygodnia is null and @TAC_DzienTygodnia_old is not null) or (@TAC_DzienTygodnia is not null and @TAC_DzienTygodnia_old is null)) or 
            @TAC_OdGodziny <> @TAC_OdGodziny_old or 
            @TAC_DoGodziny <> @TAC_DoGodziny_old or 
            (@TAC_ImpulsCoSekund <> @TAC_ImpulsCoSekund_old or (@TAC_ImpulsCoSekund is null and @TAC_ImpulsCoSekund_old is not null) or (@TAC_ImpulsCoSekund is not null and @TAC_ImpulsCoSekund_old is null)) or 
            @TAC_Koszt1Impulsu <> @TAC_Koszt1Impulsu_old 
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
    UPDATE TAC_TaryfyCeny with (ROWLOCK) SET 
       TAC_ID = @TAC_ID, 
       TAC_TARID = @TAC_TARID, 
       TAC_PoczatekNumeruWybieranego = @TAC_PoczatekNumeruWybieranego, 
       TAC_DzienTygodnia = @TAC_DzienTygodnia, 
       TAC_OdGodziny = @TAC_OdGodziny, 
       TAC_DoGodziny = @TAC_DoGodziny, 
       TAC_ImpulsCoSekund = @TAC_ImpulsCoSekund, 
       TAC_Koszt1Impulsu = @TAC_Koszt1Impulsu 
    WHERE TAC_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT TAC_ID FROM DELETED) ELSE @TAC_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'TAC_TaryfyCeny'

END
";
            return triggerobject;
        }
    }
}
