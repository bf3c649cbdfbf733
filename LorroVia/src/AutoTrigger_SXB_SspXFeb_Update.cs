/*
 * Produces, as a DBStoredObject, the script of an INSTEAD OF UPDATE trigger on SXB_SspXFeb; the C#
 * method only fills name, type and text, and nothing runs here. In the script, checks over the
 * whole INSERTED set come first. Then the calling station and the table metadata are read. A
 * cursor then compares each new row with the stored one, may apply the head-office rule and writes
 * the row back. Once the cursor ends, spTZM_ZapiszZmiane is called once for the table.
 */
namespace LorroVia
{
    using TortaDor;
    
    /// <summary>
    /// Plik wygenerwany automatycznie 2021-08-13 09:37:45
    /// Trigger do modyfikacji rekordów w tablicy SXB_SspXFeb
    /// Trigger ustala wszystkie dane i przygotowuje je do informacji o zmianie
    /// </summary>
    public class AutoTrigger_SXB_SspXFeb_Update
    {
        /// <summary>
        /// Builds the INSTEAD OF UPDATE trigger for SXB_SspXFeb. SSPID and FEBID must not be null.
        /// SSPID, FEBID and KSFID must point to existing rows, but only when UPDATE() reports that
        /// column. KSFID may stay null.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // A new object is built on each call, so callers never share one. In the script,
            // @runCzyBylaZmianaIstotnychPol is never reset between cursor rows. Once one row
            // differs from its stored values, the head-office rule is tested with a change flagged
            // for every later row too. The stored values are read from SXB_SspXFeb itself, which
            // under INSTEAD OF still holds the old row.
            var dbo = new DBStoredObject();
            // The name matches the identifier after CREATE TRIGGER in _Text. Station lookup in the
            // script takes STA_Stanowiska rows whose computer name equals HOST_NAME(), joined to
            // VSSP_WidokStanowiskSprzedazy; TOP 1 by newest activity wins. With no match,
            // @runCzyCentrala keeps its default 1, so the head-office rule can never fire. A null
            // activity date becomes GETDATE().
            dbo._Name = @"AutoTrigger_SXB_SspXFeb_Update";
            // The head-office rule refuses a row only when all of these hold: the station is not
            // head office, TAM_CzyWysylkaDwukierunkowa is 0, TAM_CzyTabelaNieusuwalna is 0, a
            // change was flagged, TAM_CzyWysylacDane is 1, and the activity date is before
            // GETDATE() plus 11 months. Example: a branch station active yesterday, metadata
            // 0/0/1, changes SXB_Kolejnosc from 2 to 3; every condition holds and the update is
            // rolled back. With no TAM row for SXB_SspXFeb, the default two-way value 1 lets it
            // through.
            dbo._Typ = DBStoredObjectTypes.TR;
            // Sync sessions skip validation and the branch-only rule. The row is then rewritten
            // from INSERTED one cursor row at a time, and no log entry is written. A change to
            // or from NULL also counts as a change.
            dbo._Text = @"
CREATE TRIGGER AutoTrigger_SXB_SspXFeb_Update
ON SXB_SspXFeb
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'SXB_SspXFeb'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'SXB_SspXFeb'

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
    IF UPDATE (SXB_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXB_ID FROM INSERTED i WHERE i.SXB_SSPID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Stanowisko sprzedaży do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXB_ID FROM INSERTED i WHERE i.SXB_FEBID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Funkcja bonowania do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (SXB_SSPID)
    BEGIN
        IF EXISTS(SELECT i.SXB_SSPID FROM INSERTED i 
            WHERE SXB_SSPID IS NOT NULL AND SXB_SSPID NOT IN (SELECT SSP_ID FROM SSP_StanowiskaSprzedazy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SSP_StanowiskaSprzedazy.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (SXB_FEBID)
    BEGIN
        IF EXISTS(SELECT i.SXB_FEBID FROM INSERTED i 
            WHERE SXB_FEBID IS NOT NULL AND SXB_FEBID NOT IN (SELECT FEB_ID FROM FEB_FunkcjeEkranuBonowania))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FEB_FunkcjeEkranuBonowania.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (SXB_KSFID)
    BEGIN
        IF EXISTS(SELECT i.SXB_KSFID FROM INSERTED i 
            WHERE SXB_KSFID IS NOT NULL AND SXB_KSFID NOT IN (SELECT KSF_ID FROM KSF_KlawiszeSkrotuFunkcji))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KSF_KlawiszeSkrotuFunkcji.'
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
    WHERE TAM_TabelaNazwa = 'SXB_SspXFeb' 

END 

DECLARE 
    @SXB_ID int, 
    @SXB_SSPID int, 
    @SXB_FEBID int, 
    @SXB_KSFID int, 
    @SXB_Kolejnosc int 

DECLARE 
    @SXB_ID_old int, 
    @SXB_SSPID_old int, 
    @SXB_FEBID_old int, 
    @SXB_KSFID_old int, 
    @SXB_Kolejnosc_old int 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    SXB_ID, 
    SXB_SSPID, 
    SXB_FEBID, 
    SXB_KSFID, 
    SXB_Kolejnosc FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @SXB_ID, 
       @SXB_SSPID, 
       @SXB_FEBID, 
       @SXB_KSFID, 
       @SXB_Kolejnosc 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @SXB_ID_old = SXB_ID , 
            @SXB_SSPID_old = SXB_SSPID , 
            @SXB_FEBID_old = SXB_FEBID , 
            @SXB_KSFID_old = SXB_KSFID , 
            @SXB_Kolejnosc_old = SXB_Kolejnosc  
        FROM SXB_SspXFeb
        WHERE SXB_ID = @SXB_ID

        if (
            @SXB_ID <> @SXB_ID_old or 
            @SXB_SSPID <> @SXB_SSPID_old or 
            @SXB_FEBID <> @SXB_FEBID_old or 
            (@SXB_KSFID <> @SXB_KSFID_old or (@SXB_KSFID is null and @SXB_KSFID_old is not null) or (@SXB_KSFID is not null and @SXB_KSFID_old is null)) or 
            (@SXB_Kolejnosc <> @SXB_Kolejnosc_old or (@SXB_Kolejnosc is null and @SXB_Kolejnosc_old is not null) or (@SXB_Kolejnosc is not null and @SXB_Kolejnosc_old is null)) 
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
    UPDATE SXB_SspXFeb with (ROWLOCK) SET 
       SXB_ID = @SXB_ID, 
       SXB_SSPID = @SXB_SSPID, 
       SXB_FEBID = @SXB_FEBID, 
       SXB_KSFID = @SXB_KSFID, 
       SXB_Kolejnosc = @SXB_Kolejnosc 
    WHERE SXB_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT SXB_ID FROM DELETED) ELSE @SXB_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'SXB_SspXFeb'

END
";
            // The returned object only carries the script. When the script runs, its UPDATE picks
            // the target through DELETED: with exactly one deleted row it matches that row's old
            // SXB_ID, otherwise the cursor's @SXB_ID. Example: a sync session sets SXB_ID 5 to 7
            // on a single row; DELETED holds 5, so row 5 is found and becomes 7. In a multi-row
            // statement the match is by the new ID.
            return dbo;
        }
    }
}
