/*
 * Builds a descriptor holding the CREATE TRIGGER script that replaces every UPDATE on
 * SPO_StanowiskaPracyOperatorow. For ordinary connections, the script first checks the whole
 * INSERTED set: no SPO_ID change, Skrot and Nazwa present and non-empty, Skrot unused by other
 * rows, and CzyZablokowane present. Only after these checks pass does it read the workstation and
 * metadata flags once. A cursor then compares each row with its stored version, applies the
 * head-office block, writes the row and logs it. A failed check raises an error and rolls back,
 * undoing rows the cursor already wrote, and spTZM_ZapiszZmiane runs once after the cursor closes.
 */
using System.Data.SqlClient;
using System.Transactions;
using TortaDor;

namespace LorroVia
{
	/// <summary>
	/// Supplies the INSTEAD OF UPDATE trigger for SPO_StanowiskaPracyOperatorow. It validates the
	/// rows, applies them one by one, logs each change and records the table change.
	/// </summary>
	public class AutoTrigger_SPO_StanowiskaPracyOperatorow_Update
	{
		public static DBStoredObject CreateStoredObject()
		{
			// Each call creates its own instance, so changing a field on a returned descriptor
			// does not affect later calls.
			DBStoredObject StoredObject = new DBStoredObject();
			// This is the same text as the name in the script's CREATE TRIGGER line, so renaming
			// one without the other makes the descriptor and the trigger it creates disagree.
			StoredObject._Name = "AutoTrigger_SPO_StanowiskaPracyOperatorow_Update";
			// TR is the type value given to every trigger descriptor here, INSTEAD OF and AFTER
			// triggers alike.
			StoredObject._Typ = DBStoredObjectTypes.TR;
			// Key changes are refused outright, because the row-by-row UPDATE finds old rows by
			// SPO_ID. @runCzyBylaZmianaIstotnychPol starts at 0 and becomes 1 only when a compared
			// field differs. It is never reset inside the loop, so once one row differs, later
			// rows are treated as changed too. A change to or from NULL also counts as a change. A
			// duplicate Skrot is checked against the table before the update, so two rows in one
			// statement given the same new Skrot pass the check. The log text concatenates
			// SPO_Nazwa, which the earlier check requires to be non-NULL for non-service
			// connections. Service connections bypass both the checks and the logging.
			StoredObject._Text = @"
CREATE TRIGGER AutoTrigger_SPO_StanowiskaPracyOperatorow_Update
ON SPO_StanowiskaPracyOperatorow
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'SPO_StanowiskaPracyOperatorow'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'SPO_StanowiskaPracyOperatorow'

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
    IF UPDATE (SPO_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SPO_ID FROM INSERTED i WHERE i.SPO_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Symbol do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (SPO_Skrot)
    BEGIN
        IF EXISTS (SELECT i.SPO_ID from inserted i where len(i.SPO_Skrot) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustego skrótu do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.SPO_ID FROM INSERTED i, SPO_StanowiskaPracyOperatorow x WHERE i.SPO_Skrot = x.SPO_Skrot and i.SPO_ID <> x.SPO_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim skrócie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.SPO_ID FROM INSERTED i WHERE i.SPO_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (SPO_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.SPO_ID FROM INSERTED i WHERE LEN(i.SPO_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

    END

    IF EXISTS (SELECT i.SPO_ID FROM INSERTED i WHERE i.SPO_CzyZablokowane IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Zablokowane do tabeli ' + @NazwaTabeliMianownik + '.'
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
    WHERE TAM_TabelaNazwa = 'SPO_StanowiskaPracyOperatorow' 

END 

DECLARE 
    @SPO_ID int, 
    @SPO_Skrot nchar(10), 
    @SPO_Nazwa nvarchar(50), 
    @SPO_KolorStanowiska int, 
    @SPO_CzyZablokowane bit 

DECLARE 
    @SPO_ID_old int, 
    @SPO_Skrot_old nchar(10), 
    @SPO_Nazwa_old nvarchar(50), 
    @SPO_KolorStanowiska_old int, 
    @SPO_CzyZablokowane_old bit 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    SPO_ID, 
    SPO_Skrot, 
    SPO_Nazwa, 
    SPO_KolorStanowiska, 
    SPO_CzyZablokowane FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @SPO_ID, 
       @SPO_Skrot, 
       @SPO_Nazwa, 
       @SPO_KolorStanowiska, 
       @SPO_CzyZablokowane 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @SPO_ID_old = SPO_ID , 
            @SPO_Skrot_old = SPO_Skrot , 
            @SPO_Nazwa_old = SPO_Nazwa , 
            @SPO_KolorStanowiska_old = SPO_KolorStanowiska , 
            @SPO_CzyZablokowane_old = SPO_CzyZablokowane  
        FROM SPO_StanowiskaPracyOperatorow
        WHERE SPO_ID = @SPO_ID

        if (
            @SPO_ID <> @SPO_ID_old or 
            @SPO_Skrot <> @SPO_Skrot_old or 
            @SPO_Nazwa <> @SPO_Nazwa_old or 
            (@SPO_KolorStanowiska <> @SPO_KolorStanowiska_old or (@SPO_KolorStanowiska is null and @SPO_KolorStanowiska_old is not null) or (@SPO_KolorStanowiska is not null and @SPO_KolorStanowiska_old is null)) or 
            @SPO_CzyZablokowane <> @SPO_CzyZablokowane_old 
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
    UPDATE SPO_StanowiskaPracyOperatorow with (ROWLOCK) SET 
       SPO_ID = @SPO_ID, 
       SPO_Skrot = @SPO_Skrot, 
       SPO_Nazwa = @SPO_Nazwa, 
       SPO_KolorStanowiska = @SPO_KolorStanowiska, 
       SPO_CzyZablokowane = @SPO_CzyZablokowane 
    WHERE SPO_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT SPO_ID FROM DELETED) ELSE @SPO_ID END

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @SPO_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @SPO_ID,
            @LOG_Tabela = 'SPO_StanowiskaPracyOperatorow',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'SPO_StanowiskaPracyOperatorow'

END
";
		// The caller is responsible for executing the returned script.
		return StoredObject;
		}
	}
}
