/*
 * Builds the descriptor for an INSTEAD OF UPDATE trigger on EXS_EwidencjaStratDefinicjaKlawiszy
 * that validates changed rows and then writes them one at a time. For sessions outside the three
 * listed application names, it refuses key changes, NULL station or number values, a number below
 * 1, and links to missing stations, loss kinds, articles, categories, loss types or images. It
 * then reads the caller's station and the table's metadata, which decide whether a branch may
 * edit. A cursor over INSERTED compares each row with the stored one and issues the UPDATE.
 * spTZM_ZapiszZmiane runs once after the loop, and no per-row log entry is written.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Has no fields and no instance members; callers only use the static factory.
    /// </summary>
    public class AutoTrigger_EXS_EwidencjaStratDefinicjaKlawiszy_Update
    {
        /// <summary>
        /// Builds the stored-object descriptor whose text creates the trigger. The name in _Name
        /// must match the name in the CREATE TRIGGER text.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // The NULL checks on EXS_STAID and EXS_Nr run on every update, but the range test on
            // EXS_Nr runs only when EXS_Nr is in the SET list. For example, Nr = 0 or -3 is
            // refused, while Nr = 1 passes. A NULL number never reaches the range test, because
            // the earlier NULL check has already rolled back.
            DBStoredObject stor = new DBStoredObject();
            // Each of the six link checks runs only when its column is in the SET list. A NULL
            // link is allowed, and a non-null one must exist in the referenced table at the moment
            // the trigger runs. If no station matches HOST_NAME() or the table has no
            // TAM_TabeleMetadane row, the defaults CzyCentrala = 1 and WysylkaDwukierunkowa = 1
            // remain, and the central-only rule cannot fire.
            stor._Name = "AutoTrigger_EXS_EwidencjaStratDefinicjaKlawiszy_Update";
            // The central-only rule needs all six conditions: not central, no two-way sending, not
            // non-deletable, a compared field changed, sending on, and an activity date before
            // GETDATE() plus eleven months. A NULL activity date is replaced by GETDATE(), so the
            // date test passes. For example, a branch with metadata 0, 0, 1 that changes Opis from
            // NULL to text is refused. The explicit null tests count that change, while plain <>
            // alone would give unknown and not count it.
            stor._Typ = DBStoredObjectTypes.TR;
// INSTEAD OF UPDATE trigger text: the table is only written by the trigger's own per-row UPDATE,
// so a check that rolls back leaves the row as it was. Every check raises severity 16, rolls back
// the caller's whole transaction and returns.
stor._Text = @"
CREATE TRIGGER AutoTrigger_EXS_EwidencjaStratDefinicjaKlawiszy_Update
ON EXS_EwidencjaStratDefinicjaKlawiszy
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'EXS_EwidencjaStratDefinicjaKlawiszy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'EXS_EwidencjaStratDefinicjaKlawiszy'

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
    IF UPDATE (EXS_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.EXS_ID FROM INSERTED i WHERE i.EXS_STAID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Stanowisko do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.EXS_ID FROM INSERTED i WHERE i.EXS_Nr IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Numer do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (EXS_Nr)
    BEGIN
        IF EXISTS (SELECT i.EXS_ID FROM INSERTED i WHERE i.EXS_Nr<1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić niedodatniego numeru do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

    END

    IF UPDATE (EXS_STAID)
    BEGIN
        IF EXISTS(SELECT i.EXS_STAID FROM INSERTED i 
            WHERE EXS_STAID IS NOT NULL AND EXS_STAID NOT IN (SELECT STA_ID FROM STA_Stanowiska))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem STA_Stanowiska.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (EXS_ESRID)
    BEGIN
        IF EXISTS(SELECT i.EXS_ESRID FROM INSERTED i 
            WHERE EXS_ESRID IS NOT NULL AND EXS_ESRID NOT IN (SELECT ESR_ID FROM ESR_EwidencjaStratRodzaje))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ESR_EwidencjaStratRodzaje.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (EXS_ARTID)
    BEGIN
        IF EXISTS(SELECT i.EXS_ARTID FROM INSERTED i 
            WHERE EXS_ARTID IS NOT NULL AND EXS_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (EXS_KATID)
    BEGIN
        IF EXISTS(SELECT i.EXS_KATID FROM INSERTED i 
            WHERE EXS_KATID IS NOT NULL AND EXS_KATID NOT IN (SELECT KAT_ID FROM KAT_Kategorie))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KAT_Kategorie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (EXS_ESTID)
    BEGIN
        IF EXISTS(SELECT i.EXS_ESTID FROM INSERTED i 
            WHERE EXS_ESTID IS NOT NULL AND EXS_ESTID NOT IN (SELECT EST_ID FROM EST_EwidencjaStratTypyStrat))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem EST_EwidencjaStratTypyStrat.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (EXS_OBRID)
    BEGIN
        IF EXISTS(SELECT i.EXS_OBRID FROM INSERTED i 
            WHERE EXS_OBRID IS NOT NULL AND EXS_OBRID NOT IN (SELECT OBR_ID FROM OBR_Obrazki))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem OBR_Obrazki.'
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
    WHERE TAM_TabelaNazwa = 'EXS_EwidencjaStratDefinicjaKlawiszy' 

END 

DECLARE 
    @EXS_ID int, 
    @EXS_STAID int, 
    @EXS_ESRID int, 
    @EXS_ARTID int, 
    @EXS_KATID int, 
    @EXS_ESTID int, 
    @EXS_Opis nvarchar(50), 
    @EXS_Nr int, 
    @EXS_OBRID int 

DECLARE 
    @EXS_ID_old int, 
    @EXS_STAID_old int, 
    @EXS_ESRID_old int, 
    @EXS_ARTID_old int, 
    @EXS_KATID_old int, 
    @EXS_ESTID_old int, 
    @EXS_Opis_old nvarchar(50), 
    @EXS_Nr_old int, 
    @EXS_OBRID_old int 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    EXS_ID, 
    EXS_STAID, 
    EXS_ESRID, 
    EXS_ARTID, 
    EXS_KATID, 
    EXS_ESTID, 
    EXS_Opis, 
    EXS_Nr, 
    EXS_OBRID FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @EXS_ID, 
       @EXS_STAID, 
       @EXS_ESRID, 
       @EXS_ARTID, 
       @EXS_KATID, 
       @EXS_ESTID, 
       @EXS_Opis, 
       @EXS_Nr, 
       @EXS_OBRID 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @EXS_ID_old = EXS_ID , 
            @EXS_STAID_old = EXS_STAID , 
            @EXS_ESRID_old = EXS_ESRID , 
            @EXS_ARTID_old = EXS_ARTID , 
            @EXS_KATID_old = EXS_KATID , 
            @EXS_ESTID_old = EXS_ESTID , 
            @EXS_Opis_old = EXS_Opis , 
            @EXS_Nr_old = EXS_Nr , 
            @EXS_OBRID_old = EXS_OBRID  
        FROM EXS_EwidencjaStratDefinicjaKlawiszy
        WHERE EXS_ID = @EXS_ID

        if (
            @EXS_ID <> @EXS_ID_old or 
            @EXS_STAID <> @EXS_STAID_old or 
            (@EXS_ESRID <> @EXS_ESRID_old or (@EXS_ESRID is null and @EXS_ESRID_old is not null) or (@EXS_ESRID is not null and @EXS_ESRID_old is null)) or 
            (@EXS_ARTID <> @EXS_ARTID_old or (@EXS_ARTID is null and @EXS_ARTID_old is not null) or (@EXS_ARTID is not null and @EXS_ARTID_old is null)) or 
            (@EXS_KATID <> @EXS_KATID_old or (@EXS_KATID is null and @EXS_KATID_old is not null) or (@EXS_KATID is not null and @EXS_KATID_old is null)) or 
            (@EXS_ESTID <> @EXS_ESTID_old or (@EXS_ESTID is null and @EXS_ESTID_old is not null) or (@EXS_ESTID is not null and @EXS_ESTID_old is null)) or 
            (@EXS_Opis <> @EXS_Opis_old or (@EXS_Opis is null and @EXS_Opis_old is not null) or (@EXS_Opis is not null and @EXS_Opis_old is null)) or 
            @EXS_Nr <> @EXS_Nr_old or 
            (@EXS_OBRID <> @EXS_OBRID_old or (@EXS_OBRID is null and @EXS_OBRID_old is not null) or (@EXS_OBRID is not null and @EXS_OBRID_old is null)) 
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
    UPDATE EXS_EwidencjaStratDefinicjaKlawiszy with (ROWLOCK) SET 
       EXS_ID = @EXS_ID, 
       EXS_STAID = @EXS_STAID, 
       EXS_ESRID = @EXS_ESRID, 
       EXS_ARTID = @EXS_ARTID, 
       EXS_KATID = @EXS_KATID, 
       EXS_ESTID = @EXS_ESTID, 
       EXS_Opis = @EXS_Opis, 
       EXS_Nr = @EXS_Nr, 
       EXS_OBRID = @EXS_OBRID 
    WHERE EXS_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT EXS_ID FROM DELETED) ELSE @EXS_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'EXS_EwidencjaStratDefinicjaKlawiszy'

END
";
            // When DELETED has exactly one row, the UPDATE finds its target by DELETED's key.
            // Otherwise it uses the INSERTED key, which for non-service sessions matches the
            // stored key because key changes are refused. EXS_STAID and EXS_Nr use plain <> since
            // the checks keep them non-null. No early exit exists, so spTZM_ZapiszZmiane also runs
            // for service sessions and for statements that match no rows.
            return stor;
        }
    }
}
