/*
 * Builds a DBStoredObject holding an INSTEAD OF UPDATE trigger for KCR_KategorieCechaR. For
 * connections other than ZALTARENSerwis, ZALTARENSerwisApp and SQLRemoting, the trigger first
 * rejects key changes and NULL category, order or value fields. When KCR_KATID is in the SET list,
 * it also rejects category IDs missing from KAT_Kategorie. It then reads the workstation and
 * TAM_TabeleMetadane settings. A cursor over INSERTED checks each row against its stored values
 * and writes it back itself, and spTZM_ZapiszZmiane runs once after the loop.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_KCR_KategorieCechaR_Update
    {
        /// <summary>
        /// Each call returns a new DBStoredObject with only its name, type and SQL text set;
        /// nothing is executed here.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject o = new DBStoredObject();
            // Same as the name after CREATE TRIGGER in _Text.
            o._Name = "AutoTrigger_KCR_KategorieCechaR_Update";
            o._Typ = DBStoredObjectTypes.TR;
            // Because the trigger is INSTEAD OF, the stored row still holds the old values when
            // the cursor reads it. The trigger's own UPDATE is the only thing that changes the
            // table, so dropping it would make every update a silent no-op. The WHERE uses
            // DELETED's ID when exactly one row is updated. A service connection changing KCR_ID
            // from 5 to 7 therefore matches row 5 and sets it to 7; with several rows it matches
            // on the INSERTED ID.
            o._Text = @"
CREATE TRIGGER AutoTrigger_KCR_KategorieCechaR_Update
ON KCR_KategorieCechaR
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'KCR_KategorieCechaR'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'KCR_KategorieCechaR'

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
    IF UPDATE (KCR_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KCR_ID FROM INSERTED i WHERE i.KCR_KATID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Kategoria do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KCR_ID FROM INSERTED i WHERE i.KCR_Kolejnosc IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Kolejność do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KCR_ID FROM INSERTED i WHERE i.KCR_CechaR IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Określenie do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (KCR_KATID)
    BEGIN
        IF EXISTS(SELECT i.KCR_KATID FROM INSERTED i 
            WHERE KCR_KATID IS NOT NULL AND KCR_KATID NOT IN (SELECT KAT_ID FROM KAT_Kategorie))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KAT_Kategorie.'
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
    WHERE TAM_TabelaNazwa = 'KCR_KategorieCechaR' 

END 

DECLARE 
    @KCR_ID int, 
    @KCR_KATID int, 
    @KCR_Kolejnosc int, 
    @KCR_CechaR nvarchar(25) 

DECLARE 
    @KCR_ID_old int, 
    @KCR_KATID_old int, 
    @KCR_Kolejnosc_old int, 
    @KCR_CechaR_old nvarchar(25) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    KCR_ID, 
    KCR_KATID, 
    KCR_Kolejnosc, 
    KCR_CechaR FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @KCR_ID, 
       @KCR_KATID, 
       @KCR_Kolejnosc, 
       @KCR_CechaR 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @KCR_ID_old = KCR_ID , 
            @KCR_KATID_old = KCR_KATID , 
            @KCR_Kolejnosc_old = KCR_Kolejnosc , 
            @KCR_CechaR_old = KCR_CechaR  
        FROM KCR_KategorieCechaR
        WHERE KCR_ID = @KCR_ID

        if (
            @KCR_ID <> @KCR_ID_old or 
            @KCR_KATID <> @KCR_KATID_old or 
            @KCR_Kolejnosc <> @KCR_Kolejnosc_old or 
            @KCR_CechaR <> @KCR_CechaR_old 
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
    UPDATE KCR_KategorieCechaR with (ROWLOCK) SET 
       KCR_ID = @KCR_ID, 
       KCR_KATID = @KCR_KATID, 
       KCR_Kolejnosc = @KCR_Kolejnosc, 
       KCR_CechaR = @KCR_CechaR 
    WHERE KCR_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT KCR_ID FROM DELETED) ELSE @KCR_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'KCR_KategorieCechaR'

END
";
            return o;
        }
    }
}
