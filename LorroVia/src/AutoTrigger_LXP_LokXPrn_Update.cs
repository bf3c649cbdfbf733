/*
 * Builds a DBStoredObject of type TR whose script creates an INSTEAD OF UPDATE trigger on
 * LXP_LokXPrn, so the trigger itself must write every updated row. If the session's application
 * name is not one of three listed names, the trigger first checks the statement. It rejects the
 * statement on a key change, on a NULL LXP_LOKID or LXP_PRNID, or on a reference to a missing
 * LOK_Lokale or PRN_PromocjeNaglowki row, and then reads station and table metadata flags. A
 * cursor over INSERTED compares each row with its stored version, may reject the change for a
 * non-central station, and applies the update. spTZM_ZapiszZmiane runs once at the end, even when
 * no rows were updated.
 */
namespace LorroVia
{
    using TortaDor;

    public class AutoTrigger_LXP_LokXPrn_Update
    {
        /// <summary>
        /// Each call returns a new object, and the script text is fixed, with nothing substituted
        /// into it.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // The script rejects with RAISERROR at severity 16 followed by ROLLBACK TRAN, which
            // undoes the caller's whole transaction, not only the failing statement.
            DBStoredObject so = new DBStoredObject();

            // _Name repeats the trigger name used in the CREATE TRIGGER statement of _Text.
            so._Name = "AutoTrigger_LXP_LokXPrn_Update";
            so._Typ = DBStoredObjectTypes.TR;
			
				// Inside the cursor loop the table still holds the pre-update row, because this is
				// an INSTEAD OF trigger, so the SELECT by LXP_ID reads the old values.
				// @runCzyBylaZmianaIstotnychPol is never reset, so once one row differs, later
				// rows count as changed too. The final UPDATE matches on DELETED's LXP_ID when
				// DELETED holds exactly one row, and otherwise on the new @LXP_ID. For example,
				// with a listed application name, a single-row update from ID 7 to 9 rewrites row
				// 7. If no station row matches, @runDataAktywnosci stays NULL and the central-only
				// check cannot fire.
				so._Text =
@"
CREATE TRIGGER AutoTrigger_LXP_LokXPrn_Update
ON LXP_LokXPrn
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'LXP_LokXPrn'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'LXP_LokXPrn'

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
    IF UPDATE (LXP_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.LXP_ID FROM INSERTED i WHERE i.LXP_LOKID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Lokal do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.LXP_ID FROM INSERTED i WHERE i.LXP_PRNID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Promocja do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (LXP_LOKID)
    BEGIN
        IF EXISTS(SELECT i.LXP_LOKID FROM INSERTED i 
            WHERE LXP_LOKID IS NOT NULL AND LXP_LOKID NOT IN (SELECT LOK_ID FROM LOK_Lokale))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem LOK_Lokale.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (LXP_PRNID)
    BEGIN
        IF EXISTS(SELECT i.LXP_PRNID FROM INSERTED i 
            WHERE LXP_PRNID IS NOT NULL AND LXP_PRNID NOT IN (SELECT PRN_ID FROM PRN_PromocjeNaglowki))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem PRN_PromocjeNaglowki.'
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
    WHERE TAM_TabelaNazwa = 'LXP_LokXPrn' 

END 

DECLARE 
    @LXP_ID int, 
    @LXP_LOKID int, 
    @LXP_PRNID int 

DECLARE 
    @LXP_ID_old int, 
    @LXP_LOKID_old int, 
    @LXP_PRNID_old int 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    LXP_ID, 
    LXP_LOKID, 
    LXP_PRNID FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @LXP_ID, 
       @LXP_LOKID, 
       @LXP_PRNID 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @LXP_ID_old = LXP_ID , 
            @LXP_LOKID_old = LXP_LOKID , 
            @LXP_PRNID_old = LXP_PRNID  
        FROM LXP_LokXPrn
        WHERE LXP_ID = @LXP_ID

        if (
            @LXP_ID <> @LXP_ID_old or 
            @LXP_LOKID <> @LXP_LOKID_old or 
            @LXP_PRNID <> @LXP_PRNID_old 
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
    UPDATE LXP_LokXPrn with (ROWLOCK) SET 
       LXP_ID = @LXP_ID, 
       LXP_LOKID = @LXP_LOKID, 
       LXP_PRNID = @LXP_PRNID 
    WHERE LXP_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT LXP_ID FROM DELETED) ELSE @LXP_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'LXP_LokXPrn'

END
";
            // The LOK_Lokale and PRN_PromocjeNaglowki checks run only when IF UPDATE reports the
            // column, which is true whenever the column appears in the SET list, even if its value
            // is unchanged.
            return so;
        }
    }
}
