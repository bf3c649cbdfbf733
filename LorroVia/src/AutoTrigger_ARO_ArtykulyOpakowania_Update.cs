/*
 * Builds, as a DBStoredObject of type TR, the script for an INSTEAD OF UPDATE trigger on
 * ARO_ArtykulyOpakowania that validates the statement and then writes each INSERTED row back
 * itself through a cursor. Outside the S4HSerwis, S4HSerwisApp and SQLRemoting sessions, certain
 * inputs raise severity 16 and roll back the statement: a key change, a NULL in ARO_ARTID,
 * ARO_JEMID, ARO_Zawartosc or ARO_WielkoscOpakowania, or an ARO_ARTID or ARO_JEMID missing from
 * ART_Artykuly or JEM_JednostkiMiary. The reference checks run only for columns named in the SET
 * list. The workstation and metadata lookups then fill the @run variables read on every loop pass,
 * and spTZM_ZapiszZmiane runs once after the loop.
 */
using TortaDor;
namespace LorroVia
{
	/// <summary>
	/// Holds only the static factory below and no instance state.
	/// </summary>
	public class AutoTrigger_ARO_ArtykulyOpakowania_Update
	{
		/// <summary>
		/// Each call returns a new, separately filled DBStoredObject.
		/// </summary>
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject o = new DBStoredObject();
			// Must match the trigger name in the script's CREATE TRIGGER line.
			o._Name = "AutoTrigger_ARO_ArtykulyOpakowania_Update";
			o._Typ = DBStoredObjectTypes.TR;
			// For each row, the stored row is read by ARO_ID before that row's UPDATE, so the
			// comparison sees the values from before the statement. Every compared column other
			// than ARO_ID is checked NOT NULL first, so the plain <> tests need no NULL branches.
			// The change flag starts at 0 and is only ever set to 1; once one row differs, later
			// rows count as changed even when identical. A workstation matched by HOST_NAME() with
			// VSSP_CzyCentrala 0 can be blocked. When no workstation matches, the default
			// @runCzyCentrala of 1 keeps it unblocked.
			o._Text = 
@"
CREATE TRIGGER AutoTrigger_ARO_ArtykulyOpakowania_Update
ON ARO_ArtykulyOpakowania
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ARO_ArtykulyOpakowania'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ARO_ArtykulyOpakowania'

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
    IF UPDATE (ARO_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ARO_ID FROM INSERTED i WHERE i.ARO_ARTID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ARO_ID FROM INSERTED i WHERE i.ARO_JEMID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ARO_ID FROM INSERTED i WHERE i.ARO_Zawartosc IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ARO_ID FROM INSERTED i WHERE i.ARO_WielkoscOpakowania IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Wielkość opakowania (pojemność puszki, słoika) do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (ARO_ARTID)
    BEGIN
        IF EXISTS(SELECT i.ARO_ARTID FROM INSERTED i 
            WHERE ARO_ARTID IS NOT NULL AND ARO_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (ARO_JEMID)
    BEGIN
        IF EXISTS(SELECT i.ARO_JEMID FROM INSERTED i 
            WHERE ARO_JEMID IS NOT NULL AND ARO_JEMID NOT IN (SELECT JEM_ID FROM JEM_JednostkiMiary))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem JEM_JednostkiMiary.'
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
    WHERE TAM_TabelaNazwa = 'ARO_ArtykulyOpakowania' 

END 

DECLARE 
    @ARO_ID int, 
    @ARO_ARTID int, 
    @ARO_JEMID tinyint, 
    @ARO_Zawartosc decimal(9, 3), 
    @ARO_WielkoscOpakowania decimal(9, 3) 

DECLARE 
    @ARO_ID_old int, 
    @ARO_ARTID_old int, 
    @ARO_JEMID_old tinyint, 
    @ARO_Zawartosc_old decimal(9, 3), 
    @ARO_WielkoscOpakowania_old decimal(9, 3) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    ARO_ID, 
    ARO_ARTID, 
    ARO_JEMID, 
    ARO_Zawartosc, 
    ARO_WielkoscOpakowania FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @ARO_ID, 
       @ARO_ARTID, 
       @ARO_JEMID, 
       @ARO_Zawartosc, 
       @ARO_WielkoscOpakowania 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @ARO_ID_old = ARO_ID , 
            @ARO_ARTID_old = ARO_ARTID , 
            @ARO_JEMID_old = ARO_JEMID , 
            @ARO_Zawartosc_old = ARO_Zawartosc , 
            @ARO_WielkoscOpakowania_old = ARO_WielkoscOpakowania  
        FROM ARO_ArtykulyOpakowania
        WHERE ARO_ID = @ARO_ID

        if (
            @ARO_ID <> @ARO_ID_old or 
            @ARO_ARTID <> @ARO_ARTID_old or 
            @ARO_JEMID <> @ARO_JEMID_old or 
            @ARO_Zawartosc <> @ARO_Zawartosc_old or 
            @ARO_WielkoscOpakowania <> @ARO_WielkoscOpakowania_old 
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
    UPDATE ARO_ArtykulyOpakowania with (ROWLOCK) SET 
       ARO_ID = @ARO_ID, 
       ARO_ARTID = @ARO_ARTID, 
       ARO_JEMID = @ARO_JEMID, 
       ARO_Zawartosc = @ARO_Zawartosc, 
       ARO_WielkoscOpakowania = @ARO_WielkoscOpakowania 
    WHERE ARO_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT ARO_ID FROM DELETED) ELSE @ARO_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'ARO_ArtykulyOpakowania'

END
";
			// The write-back UPDATE matches on the DELETED row's ARO_ID when exactly one row was
			// changed, and on each cursor row's ARO_ID otherwise. For example, a three-row
			// statement runs three single-row UPDATEs, each found by its own ARO_ID from INSERTED.
			return o;
		}
	}
}
