/*
 * Produces the definition of an INSTEAD OF UPDATE trigger on SWG_StanyWartosciGraniczne, so the
 * caller's UPDATE is never applied by the database and the trigger must write each row back
 * itself. For ordinary sessions it first validates the whole statement and then loads workstation
 * and table metadata flags. The statement-wide checks reject a key change, a NULL in SWG_ARTID,
 * SWG_Maksymalny or SWG_Minimalny, and references to missing ART_Artykuly or MAG_Magazyny rows. A
 * LOCAL FAST_FORWARD cursor over INSERTED then compares each new row with the stored one, applies
 * the head-office rule and writes the row.
 */
using TortaDor;
namespace LorroVia
{
	/// <summary>
	/// Has no fields; the trigger text is a fixed literal, and the single method turns it into a
	/// stored-object record.
	/// </summary>
	public class AutoTrigger_SWG_StanyWartosciGraniczne_Update
	{
		/// <summary>
		/// Each call creates and returns a new DBStoredObject, so one caller's changes to its
		/// fields do not reach another.
		/// </summary>
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject o = new DBStoredObject();
			// _Name repeats the name given in CREATE TRIGGER inside _Text, so a rename has to
			// change both.
			o._Name = "AutoTrigger_SWG_StanyWartosciGraniczne_Update";
			// Any failed check raises severity 16, then ROLLBACK TRAN undoes the whole
			// transaction, including rows already written by earlier cursor passes and anything
			// the caller did before the UPDATE. The NULL checks scan every INSERTED row whichever
			// columns were set, while the reference checks run only when UPDATE() reports that
			// column in the SET list. A NULL STA_DataOstatniejAktywnosci becomes GETDATE(), which
			// is earlier than GETDATE() plus 11 months, so a workstation with no recorded activity
			// still meets the date condition. Old values are read from the table itself, which
			// still holds the pre-update row because the trigger replaces the UPDATE. The
			// write-back matches on the DELETED ID when exactly one row was affected, otherwise on
			// the ID from INSERTED. For example, a service session changing SWG_ID from 5 to 7 in
			// a one-row update finds row 5 and sets its key to 7.
			o._Typ = DBStoredObjectTypes.TR;
			// Sessions whose APP_NAME() is S4HSerwis, S4HSerwisApp or SQLRemoting skip every check
			// and the head-office rule, and only have their rows written and the change recorded.
			// The run flags start at values under which the head-office rule cannot fire, so with
			// no matching STA_Stanowiska row for HOST_NAME() or no TAM_TabeleMetadane row the edit
			// is allowed. The head-office block needs all of these: the workstation is not head
			// office, the table is one-way, deletable and sent, some compared column differs, and
			// the last activity is before now plus 11 months. The change flag is never reset
			// inside the loop, so once one row differs, every later row in the same statement is
			// tested as changed. A change to or from NULL also counts as a change. The final
			// spTZM_ZapiszZmiane call runs once per statement, after all rows are written.
			o._Text = @"
CREATE TRIGGER AutoTrigger_SWG_StanyWartosciGraniczne_Update
ON SWG_StanyWartosciGraniczne
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'SWG_StanyWartosciGraniczne'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'SWG_StanyWartosciGraniczne'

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
    IF UPDATE (SWG_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SWG_ID FROM INSERTED i WHERE i.SWG_ARTID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SWG_ID FROM INSERTED i WHERE i.SWG_Maksymalny IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SWG_ID FROM INSERTED i WHERE i.SWG_Minimalny IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (SWG_ARTID)
    BEGIN
        IF EXISTS(SELECT i.SWG_ARTID FROM INSERTED i 
            WHERE SWG_ARTID IS NOT NULL AND SWG_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (SWG_MAGID)
    BEGIN
        IF EXISTS(SELECT i.SWG_MAGID FROM INSERTED i 
            WHERE SWG_MAGID IS NOT NULL AND SWG_MAGID NOT IN (SELECT MAG_ID FROM MAG_Magazyny))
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
    WHERE TAM_TabelaNazwa = 'SWG_StanyWartosciGraniczne' 

END 

DECLARE 
    @SWG_ID int, 
    @SWG_ARTID int, 
    @SWG_MAGID int, 
    @SWG_Maksymalny decimal(9, 3), 
    @SWG_Minimalny decimal(9, 3), 
    @SWG_Polozenie nvarchar(50) 

DECLARE 
    @SWG_ID_old int, 
    @SWG_ARTID_old int, 
    @SWG_MAGID_old int, 
    @SWG_Maksymalny_old decimal(9, 3), 
    @SWG_Minimalny_old decimal(9, 3), 
    @SWG_Polozenie_old nvarchar(50) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    SWG_ID, 
    SWG_ARTID, 
    SWG_MAGID, 
    SWG_Maksymalny, 
    SWG_Minimalny, 
    SWG_Polozenie FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @SWG_ID, 
       @SWG_ARTID, 
       @SWG_MAGID, 
       @SWG_Maksymalny, 
       @SWG_Minimalny, 
       @SWG_Polozenie 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @SWG_ID_old = SWG_ID , 
            @SWG_ARTID_old = SWG_ARTID , 
            @SWG_MAGID_old = SWG_MAGID , 
            @SWG_Maksymalny_old = SWG_Maksymalny , 
            @SWG_Minimalny_old = SWG_Minimalny , 
            @SWG_Polozenie_old = SWG_Polozenie  
        FROM SWG_StanyWartosciGraniczne
        WHERE SWG_ID = @SWG_ID

        if (
            @SWG_ID <> @SWG_ID_old or 
            @SWG_ARTID <> @SWG_ARTID_old or 
            (@SWG_MAGID <> @SWG_MAGID_old or (@SWG_MAGID is null and @SWG_MAGID_old is not null) or (@SWG_MAGID is not null and @SWG_MAGID_old is null)) or 
            @SWG_Maksymalny <> @SWG_Maksymalny_old or 
            @SWG_Minimalny <> @SWG_Minimalny_old or 
            (@SWG_Polozenie <> @SWG_Polozenie_old or (@SWG_Polozenie is null and @SWG_Polozenie_old is not null) or (@SWG_Polozenie is not null and @SWG_Polozenie_old is null)) 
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
    UPDATE SWG_StanyWartosciGraniczne with (ROWLOCK) SET 
       SWG_ID = @SWG_ID, 
       SWG_ARTID = @SWG_ARTID, 
       SWG_MAGID = @SWG_MAGID, 
       SWG_Maksymalny = @SWG_Maksymalny, 
       SWG_Minimalny = @SWG_Minimalny, 
       SWG_Polozenie = @SWG_Polozenie 
    WHERE SWG_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT SWG_ID FROM DELETED) ELSE @SWG_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'SWG_StanyWartosciGraniczne'

END
";

			// The cursor is closed and deallocated before spTZM_ZapiszZmiane runs. A RETURN after
			// a rollback inside the loop never reaches that call, and the LOCAL cursor is released
			// when the trigger ends.
			return o;
		}
	}
}
