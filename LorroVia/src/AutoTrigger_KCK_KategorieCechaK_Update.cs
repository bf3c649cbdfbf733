/*
 * Supplies the name, type and SQL text that register an INSTEAD OF UPDATE trigger on
 * KCK_KategorieCechaK. For sessions whose APP_NAME() is not one of the three listed service names,
 * the trigger first rejects a key change and a NULL KCK_KATID, KCK_Kolejnosc or KCK_CechaK. It
 * then reads the workstation's head-office flag and the table's sending settings from
 * TAM_TabeleMetadane. A cursor over INSERTED compares each new row with the table row, which still
 * holds the old values because the original update has not run. It refuses the whole statement at
 * a non-head-office workstation whose table settings match the blocking condition. Each row is
 * then written by its own UPDATE, and spTZM_ZapiszZmiane runs once at the end.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the INSTEAD OF UPDATE trigger for KCK_KategorieCechaK. It follows the same pattern as
    /// the KNF trigger and writes each row through the cursor, but it adds no log entry.
    /// </summary>
    public class AutoTrigger_KCK_KategorieCechaK_Update
    {
        /// <summary>
        /// Returns a new descriptor holding this trigger's name, type and CREATE TRIGGER text.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // Each call builds a new descriptor, so changes a caller makes to the returned object
            // do not reach later calls.
            DBStoredObject obj = new DBStoredObject();
            // This name matches the one in the CREATE TRIGGER statement below; changing one
            // without the other leaves the descriptor and the created trigger with different
            // names.
            obj._Name = "AutoTrigger_KCK_KategorieCechaK_Update";
            obj._Typ = DBStoredObjectTypes.TR;
            // A KATID that is not NULL must exist in KAT_Kategorie, and this is checked only when
            // KCK_KATID is in the SET list. Service sessions skip this check along with the NOT
            // NULL checks. Because the change flag sticks once set, one changed row makes every
            // later row count as changed for the head-office block. A NULL on either side of a
            // comparison never sets the flag.
            obj._Text = @"
CREATE TRIGGER AutoTrigger_KCK_KategorieCechaK_Update
ON KCK_KategorieCechaK
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'KCK_KategorieCechaK'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'KCK_KategorieCechaK'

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
    IF UPDATE (KCK_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KCK_ID FROM INSERTED i WHERE i.KCK_KATID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Kategoria do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KCK_ID FROM INSERTED i WHERE i.KCK_Kolejnosc IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Kolejność do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KCK_ID FROM INSERTED i WHERE i.KCK_CechaK IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Określenie do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (KCK_KATID)
    BEGIN
        IF EXISTS(SELECT i.KCK_KATID FROM INSERTED i 
            WHERE KCK_KATID IS NOT NULL AND KCK_KATID NOT IN (SELECT KAT_ID FROM KAT_Kategorie))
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
    WHERE TAM_TabelaNazwa = 'KCK_KategorieCechaK' 

END 

DECLARE 
    @KCK_ID int, 
    @KCK_KATID int, 
    @KCK_Kolejnosc int, 
    @KCK_CechaK nvarchar(25) 

DECLARE 
    @KCK_ID_old int, 
    @KCK_KATID_old int, 
    @KCK_Kolejnosc_old int, 
    @KCK_CechaK_old nvarchar(25) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    KCK_ID, 
    KCK_KATID, 
    KCK_Kolejnosc, 
    KCK_CechaK FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @KCK_ID, 
       @KCK_KATID, 
       @KCK_Kolejnosc, 
       @KCK_CechaK 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @KCK_ID_old = KCK_ID , 
            @KCK_KATID_old = KCK_KATID , 
            @KCK_Kolejnosc_old = KCK_Kolejnosc , 
            @KCK_CechaK_old = KCK_CechaK  
        FROM KCK_KategorieCechaK
        WHERE KCK_ID = @KCK_ID

        if (
            @KCK_ID <> @KCK_ID_old or 
            @KCK_KATID <> @KCK_KATID_old or 
            @KCK_Kolejnosc <> @KCK_Kolejnosc_old or 
            @KCK_CechaK <> @KCK_CechaK_old 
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
    UPDATE KCK_KategorieCechaK with (ROWLOCK) SET 
       KCK_ID = @KCK_ID, 
       KCK_KATID = @KCK_KATID, 
       KCK_Kolejnosc = @KCK_Kolejnosc, 
       KCK_CechaK = @KCK_CechaK 
    WHERE KCK_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT KCK_ID FROM DELETED) ELSE @KCK_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'KCK_KategorieCechaK'

END
";
            // The text is returned without being run. The per-row UPDATE in it matches on
            // DELETED's KCK_ID when DELETED holds exactly one row, and otherwise on the fetched
            // @KCK_ID. So a one-row update writes that row by its old key, and a three-row update
            // writes each row by its own key. The head-office block fires only when the activity
            // date is before GETDATE() plus 11 months. A NULL last-activity date is replaced with
            // GETDATE(), which is always earlier than that limit, so the date test then passes.
            return obj;
        }

    }
}
