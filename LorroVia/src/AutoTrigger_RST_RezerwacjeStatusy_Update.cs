/*
 * Builds the CREATE TRIGGER script that takes over updates on RST_RezerwacjeStatusy and wraps it
 * in a DBStoredObject. When APP_NAME() is not one of the three names listed in the script, the
 * trigger first validates the statement. It rejects any update that sets RST_ID, a null RST_Nazwa
 * or a null RST_CzyDomyslny, and, when RST_Nazwa is set, an empty name or one another row already
 * has. It then reads the workstation and TAM_TabeleMetadane flags. A cursor over INSERTED compares
 * each row with its stored values, applies the central-only rule, writes the row back and logs it
 * through spLOG_ZapiszAuto. spTZM_ZapiszZmiane is called once at the end.
 */
using TortaDor;
#pragma warning disable 1591

namespace     LorroVia {

public class AutoTrigger_RST_RezerwacjeStatusy_Update{
	/// <summary>
	/// Returns a new DBStoredObject on each call. In the script the checks run in the order
	/// written, and the first failure raises severity 16, rolls back and returns, so no row of the
	/// statement is written. The duplicate-name check compares INSERTED with names still stored in
	/// the table, since an INSTEAD OF trigger runs before any change is applied.
	/// </summary>
	public static DBStoredObject CreateStoredObject(){
		DBStoredObject obj = new DBStoredObject();
		obj._Name = "AutoTrigger_RST_RezerwacjeStatusy_Update";
		obj._Typ = DBStoredObjectTypes.TR;
		// @runCzyBylaZmianaIstotnychPol starts at 0 and turns 1 at the first cursor row whose ID,
		// name or RST_CzyDomyslny differs from the stored row. It is never reset, so every later
		// row is judged as changed too, while an update that writes the same values keeps it 0 and
		// passes the central-only rule. The write-back matches DELETED's single RST_ID when one
		// row was updated, otherwise the cursor row's RST_ID. For example, if a service caller
		// changes one row's ID from 5 to 7, the row stored as 5 becomes 7.
		obj._Text = 
@"
CREATE TRIGGER AutoTrigger_RST_RezerwacjeStatusy_Update
ON RST_RezerwacjeStatusy
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'RST_RezerwacjeStatusy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'RST_RezerwacjeStatusy'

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
    IF UPDATE (RST_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RST_ID FROM INSERTED i WHERE i.RST_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (RST_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.RST_ID FROM INSERTED i WHERE LEN(i.RST_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.RST_ID FROM INSERTED i, RST_RezerwacjeStatusy x WHERE i.RST_Nazwa = x.RST_Nazwa and i.RST_ID <> x.RST_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takiej nazwie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.RST_ID FROM INSERTED i WHERE i.RST_CzyDomyslny IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Domyślny status do tabeli ' + @NazwaTabeliMianownik + '.'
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
    WHERE TAM_TabelaNazwa = 'RST_RezerwacjeStatusy' 

END 

DECLARE 
    @RST_ID int, 
    @RST_Nazwa nvarchar(50), 
    @RST_CzyDomyslny bit 

DECLARE 
    @RST_ID_old int, 
    @RST_Nazwa_old nvarchar(50), 
    @RST_CzyDomyslny_old bit 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    RST_ID, 
    RST_Nazwa, 
    RST_CzyDomyslny FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @RST_ID, 
       @RST_Nazwa, 
       @RST_CzyDomyslny 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @RST_ID_old = RST_ID , 
            @RST_Nazwa_old = RST_Nazwa , 
            @RST_CzyDomyslny_old = RST_CzyDomyslny  
        FROM RST_RezerwacjeStatusy
        WHERE RST_ID = @RST_ID

        if (
            @RST_ID <> @RST_ID_old or 
            @RST_Nazwa <> @RST_Nazwa_old or 
            @RST_CzyDomyslny <> @RST_CzyDomyslny_old 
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
    UPDATE RST_RezerwacjeStatusy with (ROWLOCK) SET 
       RST_ID = @RST_ID, 
       RST_Nazwa = @RST_Nazwa, 
       RST_CzyDomyslny = @RST_CzyDomyslny 
    WHERE RST_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT RST_ID FROM DELETED) ELSE @RST_ID END

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @RST_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @RST_ID,
            @LOG_Tabela = 'RST_RezerwacjeStatusy',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'RST_RezerwacjeStatusy'

END
";
		return obj;
	}
}
} //end of root namespace LorroVia
