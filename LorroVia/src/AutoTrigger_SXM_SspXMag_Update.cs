/*
 * Builds the definition of an INSTEAD OF UPDATE trigger on SXM_SspXMag and returns it as a
 * DBStoredObject. It holds the SQL as text and does not run it. For connections whose APP_NAME()
 * is not one of three service names, the trigger rejects key changes, NULL SSP, KRM or MAG values,
 * and links to missing rows. It then reads the site and table metadata. A cursor then rewrites
 * each INSERTED row and may block changes made outside head office. spTZM_ZapiszZmiane runs once
 * after the loop.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Automatyczny trigger, który nie ingeruje w żadne funkcje biznesowe.
    /// Stanowi zbiór podstawowych operacji przy aktualizowaniu danych 
    /// konkretnej tabeli: zmianie klucza głównego, weryfikacji powiązań z
    /// innymi tabelami, rozproszeniu informacji o zmianie aktualizacji
    /// danych na stanowiska położone odległe.
    /// </summary>
    public class AutoTrigger_SXM_SspXMag_Update
    {
        /// <summary>
        /// Each call creates a new object with the same name, type and text.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject thisSO = new DBStoredObject();
            // This name matches the trigger name inside the CREATE TRIGGER text.
            thisSO._Name = "AutoTrigger_SXM_SspXMag_Update";
            // TR marks the object as a trigger, matching the CREATE TRIGGER text.
            thisSO._Typ = DBStoredObjectTypes.TR;
            // The site row is picked by HOST_NAME(), with the latest activity first. If no row
            // matches, @runCzyCentrala stays 1 and the head-office block never fires. If no TAM
            // row exists, two-way sending stays 1, which also disables the block. The change flag
            // is never reset inside the loop. Plain <> treats a change to or from NULL as no
            // change. The block also needs the activity date to be before now plus 11 months. The
            // UPDATE's WHERE clause depends on the row count. For a single-row update, DELETED has
            // 1 row, so its SXM_ID is used. With two rows, the count is 2, so the cursor's @SXM_ID
            // is used.
            thisSO._Text = @"
CREATE TRIGGER AutoTrigger_SXM_SspXMag_Update
ON SXM_SspXMag
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'SXM_SspXMag'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'SXM_SspXMag'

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
    IF UPDATE (SXM_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXM_ID FROM INSERTED i WHERE i.SXM_SSPID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Stanowisko sprzedaży do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXM_ID FROM INSERTED i WHERE i.SXM_KRMID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Kierunek do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXM_ID FROM INSERTED i WHERE i.SXM_MAGID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Magazyn do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (SXM_SSPID)
    BEGIN
        IF EXISTS(SELECT i.SXM_SSPID FROM INSERTED i 
            WHERE SXM_SSPID IS NOT NULL AND SXM_SSPID NOT IN (SELECT SSP_ID FROM SSP_StanowiskaSprzedazy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SSP_StanowiskaSprzedazy.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (SXM_KRMID)
    BEGIN
        IF EXISTS(SELECT i.SXM_KRMID FROM INSERTED i 
            WHERE SXM_KRMID IS NOT NULL AND SXM_KRMID NOT IN (SELECT KRM_ID FROM KRM_KierunkiRozchodowMagazynowych))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KRM_KierunkiRozchodowMagazynowych.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (SXM_MAGID)
    BEGIN
        IF EXISTS(SELECT i.SXM_MAGID FROM INSERTED i 
            WHERE SXM_MAGID IS NOT NULL AND SXM_MAGID NOT IN (SELECT MAG_ID FROM MAG_Magazyny))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem MAG_Magazyny.'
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
    WHERE TAM_TabelaNazwa = 'SXM_SspXMag' 

END 

DECLARE 
    @SXM_ID int, 
    @SXM_SSPID int, 
    @SXM_KRMID int, 
    @SXM_MAGID int 

DECLARE 
    @SXM_ID_old int, 
    @SXM_SSPID_old int, 
    @SXM_KRMID_old int, 
    @SXM_MAGID_old int 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    SXM_ID, 
    SXM_SSPID, 
    SXM_KRMID, 
    SXM_MAGID FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @SXM_ID, 
       @SXM_SSPID, 
       @SXM_KRMID, 
       @SXM_MAGID 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @SXM_ID_old = SXM_ID , 
            @SXM_SSPID_old = SXM_SSPID , 
            @SXM_KRMID_old = SXM_KRMID , 
            @SXM_MAGID_old = SXM_MAGID  
        FROM SXM_SspXMag
        WHERE SXM_ID = @SXM_ID

        if (
            @SXM_ID <> @SXM_ID_old or 
            @SXM_SSPID <> @SXM_SSPID_old or 
            @SXM_KRMID <> @SXM_KRMID_old or 
            @SXM_MAGID <> @SXM_MAGID_old 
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
    UPDATE SXM_SspXMag with (ROWLOCK) SET 
       SXM_ID = @SXM_ID, 
       SXM_SSPID = @SXM_SSPID, 
       SXM_KRMID = @SXM_KRMID, 
       SXM_MAGID = @SXM_MAGID 
    WHERE SXM_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT SXM_ID FROM DELETED) ELSE @SXM_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'SXM_SspXMag'

END
";
            // The caller gets the object with name, type and SQL text set.
            return thisSO;
        }
    }
}
