namespace LorroVia
{
	using TortaDor;

	/// <summary>
	/// Builds the INSTEAD OF UPDATE trigger for TRX_TrasyPowiazania. Unless the connecting
	/// application is S4HSerwis, S4HSerwisApp or SQLRemoting, it rejects key changes, null
	/// TRX_TRAID or TRX_Kolejnosc and links to missing TRA, LOK or KON rows, then re-applies each
	/// row itself.
	/// </summary>
	public class AutoTrigger_TRX_TrasyPowiazania_Update
	{
		/// <summary>
		/// Returns a new descriptor each call; only name, type and text are set.
		/// </summary>
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject _result = new DBStoredObject();
			_result._Name = "AutoTrigger_TRX_TrasyPowiazania_Update";
			_result._Typ  = DBStoredObjectTypes.TR;
			// A branch edit is refused only when the workstation is not head office, the table is
			// not two-way, is not marked undeletable, is sent, and at least one field really
			// changed. Any failing check raises severity 16, rolls back the whole statement and
			// returns, so one bad row blocks every row. Because the trigger replaces the update,
			// the cursor loop must write each row back or nothing is stored. A column moving to or
			// from NULL also counts as a change. The activity date
			// falls back to getdate(), which is always earlier than eleven months ahead, so that
			// term only holds off a stored date that far in the future. If no workstation or
			// metadata row matches, the preset defaults (head office, two-way, sent) stay in force
			// and nothing is refused. spTZM_ZapiszZmiane runs once per statement after the loop.
			_result._Text = @"
CREATE TRIGGER AutoTrigger_TRX_TrasyPowiazania_Update
ON TRX_TrasyPowiazania
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'TRX_TrasyPowiazania'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'TRX_TrasyPowiazania'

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
    IF UPDATE (TRX_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.TRX_ID FROM INSERTED i WHERE i.TRX_TRAID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H>TRasa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.TRX_ID FROM INSERTED i WHERE i.TRX_Kolejnosc IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Kolejność do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (TRX_TRAID)
    BEGIN
        IF EXISTS(SELECT i.TRX_TRAID FROM INSERTED i 
            WHERE TRX_TRAID IS NOT NULL AND TRX_TRAID NOT IN (SELECT TRA_ID FROM TRA_Trasy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem TRA_Trasy.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (TRX_LOKID)
    BEGIN
        IF EXISTS(SELECT i.TRX_LOKID FROM INSERTED i 
            WHERE TRX_LOKID IS NOT NULL AND TRX_LOKID NOT IN (SELECT LOK_ID FROM LOK_Lokale))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem LOK_Lokale.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (TRX_KONID)
    BEGIN
        IF EXISTS(SELECT i.TRX_KONID FROM INSERTED i 
            WHERE TRX_KONID IS NOT NULL AND TRX_KONID NOT IN (SELECT KON_ID FROM KON_Kontrahenci))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KON_Kontrahenci.'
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
    WHERE TAM_TabelaNazwa = 'TRX_TrasyPowiazania' 

END 

DECLARE 
    @TRX_ID int, 
    @TRX_TRAID int, 
    @TRX_LOKID int, 
    @TRX_KONID int, 
    @TRX_Kolejnosc int 

DECLARE 
    @TRX_ID_old int, 
    @TRX_TRAID_old int, 
    @TRX_LOKID_old int, 
    @TRX_KONID_old int, 
    @TRX_Kolejnosc_old int 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    TRX_ID, 
    TRX_TRAID, 
    TRX_LOKID, 
    TRX_KONID, 
    TRX_Kolejnosc FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @TRX_ID, 
       @TRX_TRAID, 
       @TRX_LOKID, 
       @TRX_KONID, 
       @TRX_Kolejnosc 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @TRX_ID_old = TRX_ID , 
            @TRX_TRAID_old = TRX_TRAID , 
            @TRX_LOKID_old = TRX_LOKID , 
            @TRX_KONID_old = TRX_KONID , 
            @TRX_Kolejnosc_old = TRX_Kolejnosc  
        FROM TRX_TrasyPowiazania
        WHERE TRX_ID = @TRX_ID

        if (
            @TRX_ID <> @TRX_ID_old or 
            @TRX_TRAID <> @TRX_TRAID_old or 
            (@TRX_LOKID <> @TRX_LOKID_old or (@TRX_LOKID is null and @TRX_LOKID_old is not null) or (@TRX_LOKID is not null and @TRX_LOKID_old is null)) or 
            (@TRX_KONID <> @TRX_KONID_old or (@TRX_KONID is null and @TRX_KONID_old is not null) or (@TRX_KONID is not null and @TRX_KONID_old is null)) or 
            @TRX_Kolejnosc <> @TRX_Kolejnosc_old 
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
    UPDATE TRX_TrasyPowiazania with (ROWLOCK) SET 
       TRX_ID = @TRX_ID, 
       TRX_TRAID = @TRX_TRAID, 
       TRX_LOKID = @TRX_LOKID, 
       TRX_KONID = @TRX_KONID, 
       TRX_Kolejnosc = @TRX_Kolejnosc 
    WHERE TRX_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT TRX_ID FROM DELETED) ELSE @TRX_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'TRX_TrasyPowiazania'

END
";
			return _result;
		}
	}
}
