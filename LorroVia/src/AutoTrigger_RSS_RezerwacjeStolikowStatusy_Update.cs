/*
 * Supplies the SQL text of an SQL Server INSTEAD OF UPDATE trigger through one static factory,
 * which packs it with a name and a trigger type into a DBStoredObject. When the trigger fires, the
 * table is left as it was, with the new rows in INSERTED and the old ones in DELETED. The script
 * checks INSERTED as a whole and reads the workstation and table metadata flags. It then walks
 * INSERTED with a cursor, testing each row against its stored version, writing it back and logging
 * it.
 */
namespace LorroVia
{
	/// <summary>
	/// INSTEAD OF UPDATE trigger for RSS_RezerwacjeStolikowStatusy. Connections whose APP_NAME() is
	/// ZALTARENSerwis, ZALTARENSerwisApp or SQLRemoting skip every check and the log entry; all
	/// others are validated row by row before the update is reapplied.
	/// </summary>
	public class AutoTrigger_RSS_RezerwacjeStolikowStatusy_Update
	{
		/// <summary>
		/// Returns the trigger definition; the name in _Name must match the name in the CREATE
		/// TRIGGER text.
		/// </summary>
		public static TortaDor.DBStoredObject CreateStoredObject()
		{
			// A new object is built on every call, and all three fields are set before it is
			// returned. In the script, the write-back UPDATE matches DELETED's RSS_ID when exactly
			// one row is affected and the fetched @RSS_ID otherwise. For ordinary connections that
			// equals the old key, since a statement that names RSS_ID in its SET list is refused.
			// For example, an UPDATE touching three rows gives COUNT(*) = 3 from DELETED, so each
			// cursor pass updates the row whose RSS_ID it just fetched.
			TortaDor.DBStoredObject DBStoredObject = new TortaDor.DBStoredObject();
			// Must match the name after CREATE TRIGGER in the script.
			DBStoredObject._Name = "AutoTrigger_RSS_RezerwacjeStolikowStatusy_Update";
			// TR marks the object as a trigger. The uniqueness checks on RSS_Nr, RSS_Skrot and
			// RSS_Nazwa run only when that column is in the SET list. They join INSERTED to the
			// table, which still holds pre-update values, and skip the same RSS_ID so a row never
			// counts as its own duplicate. @runCzyBylaZmianaIstotnychPol starts at 0 and is only
			// ever set to 1, so once one row changes it stays 1 for later rows. A NULL
			// last-activity date becomes GETDATE(), which is before now plus 11 months, so that
			// term of the branch test holds.
			DBStoredObject._Typ = TortaDor.DBStoredObjectTypes.TR;
			// The checks run in order and each one rolls back the whole statement on the first
			// failure. The branch-only block refuses a row only when the workstation is not head
			// office, the table is one-way, deletable and sent, a field really changed, and the
			// last activity is before now plus 11 months. A missing STA row keeps the defaults,
			// with head office = 1, so the change is allowed.
			DBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_RSS_RezerwacjeStolikowStatusy_Update
ON RSS_RezerwacjeStolikowStatusy
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'RSS_RezerwacjeStolikowStatusy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'RSS_RezerwacjeStolikowStatusy'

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
    IF UPDATE (RSS_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RSS_ID FROM INSERTED i WHERE i.RSS_Nr IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Numer do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (RSS_Nr)
    BEGIN
        IF EXISTS (SELECT i.RSS_ID FROM INSERTED i WHERE i.RSS_Nr<0)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić niedodatniego numeru do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.RSS_ID FROM INSERTED i, RSS_RezerwacjeStolikowStatusy x WHERE i.RSS_Nr = x.RSS_Nr and i.RSS_ID <> x.RSS_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim numerze.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.RSS_ID FROM INSERTED i WHERE i.RSS_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Symbol do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (RSS_Skrot)
    BEGIN
        IF EXISTS (SELECT i.RSS_ID from inserted i where len(i.RSS_Skrot) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustego skrótu do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.RSS_ID FROM INSERTED i, RSS_RezerwacjeStolikowStatusy x WHERE i.RSS_Skrot = x.RSS_Skrot and i.RSS_ID <> x.RSS_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim skrócie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.RSS_ID FROM INSERTED i WHERE i.RSS_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (RSS_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.RSS_ID FROM INSERTED i WHERE LEN(i.RSS_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.RSS_ID FROM INSERTED i, RSS_RezerwacjeStolikowStatusy x WHERE i.RSS_Nazwa = x.RSS_Nazwa and i.RSS_ID <> x.RSS_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takiej nazwie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.RSS_ID FROM INSERTED i WHERE i.RSS_Kolor IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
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
    FROM dbo.TAM_TabeleMetadane with (NOLOCK)
    WHERE TAM_TabelaNazwa = 'RSS_RezerwacjeStolikowStatusy' 

END 

DECLARE 
    @RSS_ID int, 
    @RSS_Nr int, 
    @RSS_Skrot nchar(10), 
    @RSS_Nazwa nvarchar(50), 
    @RSS_Kolor int 

DECLARE 
    @RSS_ID_old int, 
    @RSS_Nr_old int, 
    @RSS_Skrot_old nchar(10), 
    @RSS_Nazwa_old nvarchar(50), 
    @RSS_Kolor_old int 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    RSS_ID, 
    RSS_Nr, 
    RSS_Skrot, 
    RSS_Nazwa, 
    RSS_Kolor FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @RSS_ID, 
       @RSS_Nr, 
       @RSS_Skrot, 
       @RSS_Nazwa, 
       @RSS_Kolor 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @RSS_ID_old = RSS_ID , 
            @RSS_Nr_old = RSS_Nr , 
            @RSS_Skrot_old = RSS_Skrot , 
            @RSS_Nazwa_old = RSS_Nazwa , 
            @RSS_Kolor_old = RSS_Kolor  
        FROM RSS_RezerwacjeStolikowStatusy
        WHERE RSS_ID = @RSS_ID

        if (
            @RSS_ID <> @RSS_ID_old or 
            @RSS_Nr <> @RSS_Nr_old or 
            @RSS_Skrot <> @RSS_Skrot_old or 
            @RSS_Nazwa <> @RSS_Nazwa_old or 
            @RSS_Kolor <> @RSS_Kolor_old 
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
    UPDATE RSS_RezerwacjeStolikowStatusy with (ROWLOCK) SET 
       RSS_ID = @RSS_ID, 
       RSS_Nr = @RSS_Nr, 
       RSS_Skrot = @RSS_Skrot, 
       RSS_Nazwa = @RSS_Nazwa, 
       RSS_Kolor = @RSS_Kolor 
    WHERE RSS_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT RSS_ID FROM DELETED) ELSE @RSS_ID END

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @RSS_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @RSS_ID,
            @LOG_Tabela = 'RSS_RezerwacjeStolikowStatusy',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'RSS_RezerwacjeStolikowStatusy'

END
";
			// The caller is expected to create the trigger from _Text under the type set in _Typ.
			return DBStoredObject;
		}
	}
}
