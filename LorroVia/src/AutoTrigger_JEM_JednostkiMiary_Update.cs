/*
 * Supplies, as a DBStoredObject of type TR, the SQL text of an INSTEAD OF UPDATE trigger on
 * JEM_JednostkiMiary. The trigger works in two phases. First, a statement-wide block rejects bad
 * values and reads the workstation and table metadata into variables. Then a cursor over INSERTED
 * compares each new row with the row still stored, applies the head-office rule, writes the row
 * back and logs it. Any rejection raises a severity-16 error and rolls back the whole transaction,
 * including rows the loop has already written.
 */
using System.Data.SqlClient;
using TortaDor;

namespace LorroVia
{
	/// <summary>
	/// Opis obiektu: JEM_JednostkiMiary::Tabela
	/// </summary>
	public class AutoTrigger_JEM_JednostkiMiary_Update
	{
		/// <summary>
		/// Builds the definition of an INSTEAD OF UPDATE trigger on JEM_JednostkiMiary. Because it
		/// replaces the update, the table only changes through the per-row UPDATE inside the
		/// trigger text.
		/// </summary>
		public static DBStoredObject CreateStoredObject()
		{
			// UPDATE(JEM_ID) is true whenever JEM_ID appears in the SET list, even if its value
			// stays the same, so SET JEM_ID = JEM_ID is refused too. The Przelicznik100G NULL
			// check applies to every row. The empty-name check runs only when JEM_Nazwa is in the
			// SET list. LEN ignores trailing spaces, so a name of three spaces gives 0 and is
			// refused, while 'g' passes.
			DBStoredObject obj =
				new DBStoredObject();
			// Old values are read from the table itself, which an INSTEAD OF trigger has not yet
			// changed, so they are the pre-update values. The key, Nazwa and Przelicznik100G are
			// compared with plain <>, which the NULL checks above make enough for checked
			// connections. The three nullable fields also test IS NULL both ways, because NULL <>
			// 'x' is not true. Example: Opis going from NULL to 'litr' sets the change flag. The
			// flag is not reset between rows, so once set it stays 1 for the rest of the cursor.
			obj._Name = "AutoTrigger_JEM_JednostkiMiary_Update";
			// When the statement touched exactly one row, the UPDATE finds that row by the old key
			// from DELETED. So on a connection under one of the three listed names, a single-row
			// change of JEM_ID from 5 to 7 still reaches row 5. With several rows it matches on
			// the new key from INSERTED. Every row is written back even when no field differs.
			obj._Typ = DBStoredObjectTypes.TR;
			// Validation, the head-office check and logging run only when APP_NAME() is not one of
			// the three service names, so those connections skip them. The key may never change,
			// and Nazwa may be neither NULL nor empty. The head-office block fires only at a
			// branch, for tables flagged one-way, deletable and sent, when a compared field
			// differs. A change to or from NULL also counts as a change. Each row is written back
			// and logged separately, and spTZM_ZapiszZmiane then runs once per statement.
			obj._Text = @"
CREATE TRIGGER AutoTrigger_JEM_JednostkiMiary_Update
ON JEM_JednostkiMiary
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'JEM_JednostkiMiary'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'JEM_JednostkiMiary'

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
    IF UPDATE (JEM_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.JEM_ID FROM INSERTED i WHERE i.JEM_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (JEM_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.JEM_ID FROM INSERTED i WHERE LEN(i.JEM_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

    END

    IF EXISTS (SELECT i.JEM_ID FROM INSERTED i WHERE i.JEM_Przelicznik100G IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Przelicznik do 100 g do tabeli ' + @NazwaTabeliMianownik + '.'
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
    WHERE TAM_TabelaNazwa = 'JEM_JednostkiMiary' 

END 

DECLARE 
    @JEM_ID tinyint, 
    @JEM_Nazwa char(3), 
    @JEM_Opis nvarchar(50), 
    @JEM_Przelicznik100G decimal(9, 4), 
    @JEM_JednostkaPodzielonaPrzez1000 char(3), 
    @JEM_OpisDlaEDI char(3) 

DECLARE 
    @JEM_ID_old tinyint, 
    @JEM_Nazwa_old char(3), 
    @JEM_Opis_old nvarchar(50), 
    @JEM_Przelicznik100G_old decimal(9, 4), 
    @JEM_JednostkaPodzielonaPrzez1000_old char(3), 
    @JEM_OpisDlaEDI_old char(3) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    JEM_ID, 
    JEM_Nazwa, 
    JEM_Opis, 
    JEM_Przelicznik100G, 
    JEM_JednostkaPodzielonaPrzez1000, 
    JEM_OpisDlaEDI FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @JEM_ID, 
       @JEM_Nazwa, 
       @JEM_Opis, 
       @JEM_Przelicznik100G, 
       @JEM_JednostkaPodzielonaPrzez1000, 
       @JEM_OpisDlaEDI 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @JEM_ID_old = JEM_ID , 
            @JEM_Nazwa_old = JEM_Nazwa , 
            @JEM_Opis_old = JEM_Opis , 
            @JEM_Przelicznik100G_old = JEM_Przelicznik100G , 
            @JEM_JednostkaPodzielonaPrzez1000_old = JEM_JednostkaPodzielonaPrzez1000 , 
            @JEM_OpisDlaEDI_old = JEM_OpisDlaEDI  
        FROM JEM_JednostkiMiary
        WHERE JEM_ID = @JEM_ID

        if (
            @JEM_ID <> @JEM_ID_old or 
            @JEM_Nazwa <> @JEM_Nazwa_old or 
            (@JEM_Opis <> @JEM_Opis_old or (@JEM_Opis is null and @JEM_Opis_old is not null) or (@JEM_Opis is not null and @JEM_Opis_old is null)) or 
            @JEM_Przelicznik100G <> @JEM_Przelicznik100G_old or 
            (@JEM_JednostkaPodzielonaPrzez1000 <> @JEM_JednostkaPodzielonaPrzez1000_old or (@JEM_JednostkaPodzielonaPrzez1000 is null and @JEM_JednostkaPodzielonaPrzez1000_old is not null) or (@JEM_JednostkaPodzielonaPrzez1000 is not null and @JEM_JednostkaPodzielonaPrzez1000_old is null)) or 
            (@JEM_OpisDlaEDI <> @JEM_OpisDlaEDI_old or (@JEM_OpisDlaEDI is null and @JEM_OpisDlaEDI_old is not null) or (@JEM_OpisDlaEDI is not null and @JEM_OpisDlaEDI_old is null)) 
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
    UPDATE JEM_JednostkiMiary with (ROWLOCK) SET 
       JEM_ID = @JEM_ID, 
       JEM_Nazwa = @JEM_Nazwa, 
       JEM_Opis = @JEM_Opis, 
       JEM_Przelicznik100G = @JEM_Przelicznik100G, 
       JEM_JednostkaPodzielonaPrzez1000 = @JEM_JednostkaPodzielonaPrzez1000, 
       JEM_OpisDlaEDI = @JEM_OpisDlaEDI 
    WHERE JEM_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT JEM_ID FROM DELETED) ELSE @JEM_ID END

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @JEM_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @JEM_ID,
            @LOG_Tabela = 'JEM_JednostkiMiary',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'JEM_JednostkiMiary'

END
";
			// The log text uses the new Nazwa, which its char(3) variable pads to three
			// characters. So 'kg' gives 'Zmieniono [kg ] w tabeli [JEM_JednostkiMiary]', keyed by
			// JEM_ID and by the operator and workstation IDs found through HOST_NAME(). A row is
			// logged even when it was written back unchanged. If no workstation row matched,
			// @runOPRID and @runSTAID are passed as NULL.
			return obj;
		}
	}
}
