/*
 * Builds, as a stored-object record, the SQL Server text of an INSTEAD OF UPDATE trigger on
 * SXU_SspXFer that checks an update and then writes it row by row. For connections other than the
 * three service application names, statement-level checks run first. The workstation and table
 * settings are then read once. A cursor over INSERTED then compares each row with its stored state
 * before writing it. A failed check raises an error and rolls back the transaction, and one
 * change-log procedure call ends each run that gets past the checks.
 */
using TortaDor;

namespace LorroVia
{
	/// <summary>
	/// Wyzwalacz stworzony automatycznie dla tabeli: SXU_SspXFer
	/// </summary>
	public class AutoTrigger_SXU_SspXFer_Update
	{
		/// <summary>
		/// Returns a fresh object holding the trigger text; nothing in this method runs the SQL. In
		/// the text, UPDATE(column) tests the SET list rather than the values, so SET SXU_ID =
		/// SXU_ID is refused just like a real key change. The SSP, FER and KSF existence checks run
		/// only when their column is named in the SET list, and a null KSFID passes through the IS
		/// NOT NULL filter. The not-null checks on SSPID and FERID run on every update, whether or
		/// not those columns are named.
		/// </summary>
		public static DBStoredObject CreateStoredObject()
		{
			// A new instance is made on each call, so no two callers share one.
			DBStoredObject _storedObject = new DBStoredObject();
			// The name repeats the one in the CREATE TRIGGER text; both are plain literals, so
			// renaming the trigger means changing the two together.
			_storedObject._Name = "AutoTrigger_SXU_SspXFer_Update";
			// Because the text defines an INSTEAD OF trigger, the caller's UPDATE is never applied
			// by itself: the per-row UPDATE inside the loop is the only write, and SQL Server does
			// not fire the same INSTEAD OF trigger again for it. Workstation settings come from
			// the most recently active STA row for HOST_NAME(). If no such row exists, or no TAM
			// row exists, the defaults set at the top stay, and central = 1 or two-way = 1 keeps
			// the head-office rule from firing.
			_storedObject._Typ = DBStoredObjectTypes.TR;
			// Outside the three service applications, the batch is rolled back for any change to
			// SXU_ID, a null SSPID or FERID, or an SSPID, FERID or KSFID that was changed to a
			// value missing from its table. The head-office rule is tested per row against the
			// stored values, not the values from DELETED. Once a row has a changed field, the rule
			// stays set for the rest of the batch. A change to or from NULL also counts as a
			// change. A non-central workstation, with the table neither two-way nor undeletable,
			// is refused only for a real change; rows earlier in the batch are rolled back with
			// it.
			_storedObject._Text = @"
CREATE TRIGGER AutoTrigger_SXU_SspXFer_Update
ON SXU_SspXFer
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'SXU_SspXFer'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'SXU_SspXFer'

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
    IF UPDATE (SXU_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXU_ID FROM INSERTED i WHERE i.SXU_SSPID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Stanowisko sprzedaży do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXU_ID FROM INSERTED i WHERE i.SXU_FERID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Funkcja rachunku do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (SXU_SSPID)
    BEGIN
        IF EXISTS(SELECT i.SXU_SSPID FROM INSERTED i 
            WHERE SXU_SSPID IS NOT NULL AND SXU_SSPID NOT IN (SELECT SSP_ID FROM SSP_StanowiskaSprzedazy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SSP_StanowiskaSprzedazy.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (SXU_FERID)
    BEGIN
        IF EXISTS(SELECT i.SXU_FERID FROM INSERTED i 
            WHERE SXU_FERID IS NOT NULL AND SXU_FERID NOT IN (SELECT FER_ID FROM FER_FunkcjeEkranuRachunku))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FER_FunkcjeEkranuRachunku.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (SXU_KSFID)
    BEGIN
        IF EXISTS(SELECT i.SXU_KSFID FROM INSERTED i 
            WHERE SXU_KSFID IS NOT NULL AND SXU_KSFID NOT IN (SELECT KSF_ID FROM KSF_KlawiszeSkrotuFunkcji))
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
    WHERE TAM_TabelaNazwa = 'SXU_SspXFer' 

END 

DECLARE 
    @SXU_ID int, 
    @SXU_SSPID int, 
    @SXU_FERID int, 
    @SXU_KSFID int, 
    @SXU_Kolejnosc int 

DECLARE 
    @SXU_ID_old int, 
    @SXU_SSPID_old int, 
    @SXU_FERID_old int, 
    @SXU_KSFID_old int, 
    @SXU_Kolejnosc_old int 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    SXU_ID, 
    SXU_SSPID, 
    SXU_FERID, 
    SXU_KSFID, 
    SXU_Kolejnosc FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @SXU_ID, 
       @SXU_SSPID, 
       @SXU_FERID, 
       @SXU_KSFID, 
       @SXU_Kolejnosc 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @SXU_ID_old = SXU_ID , 
            @SXU_SSPID_old = SXU_SSPID , 
            @SXU_FERID_old = SXU_FERID , 
            @SXU_KSFID_old = SXU_KSFID , 
            @SXU_Kolejnosc_old = SXU_Kolejnosc  
        FROM SXU_SspXFer
        WHERE SXU_ID = @SXU_ID

        if (
            @SXU_ID <> @SXU_ID_old or 
            @SXU_SSPID <> @SXU_SSPID_old or 
            @SXU_FERID <> @SXU_FERID_old or 
            (@SXU_KSFID <> @SXU_KSFID_old or (@SXU_KSFID is null and @SXU_KSFID_old is not null) or (@SXU_KSFID is not null and @SXU_KSFID_old is null)) or 
            (@SXU_Kolejnosc <> @SXU_Kolejnosc_old or (@SXU_Kolejnosc is null and @SXU_Kolejnosc_old is not null) or (@SXU_Kolejnosc is not null and @SXU_Kolejnosc_old is null)) 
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
    UPDATE SXU_SspXFer with (ROWLOCK) SET 
       SXU_ID = @SXU_ID, 
       SXU_SSPID = @SXU_SSPID, 
       SXU_FERID = @SXU_FERID, 
       SXU_KSFID = @SXU_KSFID, 
       SXU_Kolejnosc = @SXU_Kolejnosc 
    WHERE SXU_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT SXU_ID FROM DELETED) ELSE @SXU_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'SXU_SspXFer'

END
";
			// Inside the loop, the row to write is found by the old key from DELETED when the
			// statement touched exactly one row, so a key change from a service connection reaches
			// the right row; with more rows it is found by the INSERTED key. The activity test
			// compares the last activity date with now plus 11 months: a date from last week
			// passes, and so does the getdate() fallback for a null date. spTZM_ZapiszZmiane runs
			// once per statement after the cursor closes, for service connections too, and also
			// when INSERTED is empty.
			return _storedObject;
		}
	}
}
