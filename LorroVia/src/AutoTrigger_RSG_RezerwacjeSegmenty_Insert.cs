/*
 * Describes, as a TR stored object, an INSTEAD OF INSERT trigger on RSG_RezerwacjeSegmenty that
 * checks each batch and then performs the insert itself. For callers other than the listed service
 * applications, it refuses the batch on a clashing ID or name, a missing or empty name, or the
 * head-office rule, raising an error and rolling back. It then walks a numbered copy of INSERTED
 * with a cursor, settles each row's ID, and inserts only RSG_ID and RSG_Nazwa. Finally it calls
 * dbo.spTZM_ZapiszZmiane with the table name.
 */
namespace LorroVia
{
	public class AutoTrigger_RSG_RezerwacjeSegmenty_Insert
	{
		/// <summary>
		/// The duplicate-ID test joins INSERTED to stored rows, so a NULL or non-positive ID never
		/// matches, and two batch rows sharing one positive ID are not caught by it. Because the
		/// trigger replaces the insert, ROLLBACK TRAN undoes the caller's whole transaction, not
		/// just this statement.
		/// </summary>
		public static TortaDor.DBStoredObject CreateStoredObject()
		{
			var dbObj = new TortaDor.DBStoredObject();
			dbObj._Name = "AutoTrigger_RSG_RezerwacjeSegmenty_Insert";
			// Head-office rule: the most recently active station whose STA_NazwaKomputera equals
			// HOST_NAME() supplies the head-office flag and activity date, and the
			// TAM_TabeleMetadane row for this table supplies three flags. Example: a station that
			// is not head office, last active yesterday, with two-way 0, non-deletable 0 and
			// send-data 1, gives yesterday < now + 11 months, so the insert is refused. With no
			// matching station or no TAM row, the defaults (head office 1, two-way 1) keep the
			// rule from firing.
			dbObj._Typ = TortaDor.DBStoredObjectTypes.TR;
			// The name must be non-NULL and have a LEN of at least 1. LEN ignores trailing spaces,
			// so a name made only of spaces is rejected. Names are compared only with rows already
			// stored, so two equal names within one batch both pass. A positive ID is kept; NULL,
			// 0 or a negative ID gets a new one from spPodajIDDlaTabeli. Each row is matched back
			// by its number in a numbered copy of INSERTED, so it is inserted once, under its own
			// ID. The listed service applications skip every check.
			dbObj._Text = @"
CREATE TRIGGER AutoTrigger_RSG_RezerwacjeSegmenty_Insert
ON RSG_RezerwacjeSegmenty
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'RSG_RezerwacjeSegmenty'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'RSG_RezerwacjeSegmenty'

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime
set @runCzyCentrala = 1
set @runCzyWysylkaDwukierunkowa  = 1
set @runCzyBylaZmianaIstotnychPol  = 1
set @runCzyTabelaNieusuwalna  = 0
set @runCzyWysylacDane  = 1
DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 
IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    SET @AppName = @AppName 
    IF EXISTS (SELECT i.RSG_ID FROM INSERTED i, RSG_RezerwacjeSegmenty x WHERE i.RSG_ID = x.RSG_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RSG_ID FROM INSERTED i WHERE i.RSG_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RSG_ID FROM INSERTED i WHERE LEN(i.RSG_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RSG_ID FROM INSERTED i, RSG_RezerwacjeSegmenty x WHERE i.RSG_Nazwa = x.RSG_Nazwa)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takiej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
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
    FROM dbo.TAM_TabeleMetadane 
    WHERE TAM_TabelaNazwa = 'RSG_RezerwacjeSegmenty' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #RSG_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, RSG_ID FROM #RSG_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'RSG_RezerwacjeSegmenty', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO RSG_RezerwacjeSegmenty with (ROWLOCK) (
       RSG_ID, 
       RSG_Nazwa ) 
    SELECT
       @ustalony_id, 
       RSG_Nazwa 
    FROM #RSG_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'RSG_RezerwacjeSegmenty'

END
";
			// The spTZM_ZapiszZmiane call follows the closed cursor, so it runs once per firing,
			// for service applications too, and even when INSERTED held no rows.
			return dbObj;
		}
	}
}
