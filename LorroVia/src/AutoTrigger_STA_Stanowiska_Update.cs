/*
 * Builds the definition of an INSTEAD OF UPDATE trigger on STA_Stanowiska as a DBStoredObject
 * holding the full SQL text. For sessions whose APP_NAME() is not one of the three service names,
 * the trigger first rejects the whole statement on any of these: a key change, a missing required
 * value, a number below 1, an empty or already used STA_Skrot, an empty name, or a link to a
 * missing SSP_StanowiskaSprzedazy or parent STA_Stanowiska row. It then reads workstation and
 * table metadata flags. Each INSERTED row is compared with its stored row, tested against the
 * head-office rule, written back and logged.
 */
using TortaDor;
namespace LorroVia
{
	/// <summary>
	/// Supplies the INSTEAD OF UPDATE trigger for STA_Stanowiska. The table changes only through
	/// the per-row UPDATE in the trigger body, so all fourteen columns must stay listed in the
	/// cursor, both variable sets, the comparison and that UPDATE.
	/// </summary>
	public class AutoTrigger_STA_Stanowiska_Update
	{
		/// <summary>
		/// Returns a new DBStoredObject of type Trigger whose name matches the name in the CREATE
		/// TRIGGER text.
		/// </summary>
		public static DBStoredObject CreateStoredObject()
		{
			// Only three fields are set before the object is returned, and this method runs no SQL
			// itself, so the trigger exists in the database only once some caller executes _Text.
			DBStoredObject o = new DBStoredObject();
			// _Name repeats the trigger name written after CREATE TRIGGER in _Text, so renaming
			// the trigger means changing both strings in the same way.
			o._Name = "AutoTrigger_STA_Stanowiska_Update";
			// The type is TR to match the CREATE TRIGGER text. SQL Server requires CREATE TRIGGER
			// to be the only statement in its batch, so no other statement can be added to _Text.
			o._Typ = DBStoredObjectTypes.TR;
			// The run flags start at values under which the head-office rule cannot fire. So an
			// edit is allowed when no STA_Stanowiska row matches HOST_NAME(), or when
			// TAM_TabeleMetadane has no row for this table. The change flag is set but never
			// cleared inside the cursor loop, so once one row differs, every later row counts as
			// changed. Nullable columns get explicit IS NULL tests, so a change to or from NULL
			// counts. The per-row UPDATE matches DELETED's STA_ID when exactly one row was
			// updated, and otherwise matches the cursor's @STA_ID.
			o._Text = @"
CREATE TRIGGER AutoTrigger_STA_Stanowiska_Update
ON STA_Stanowiska
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'STA_Stanowiska'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'STA_Stanowiska'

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
    IF UPDATE (STA_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.STA_ID FROM INSERTED i WHERE i.STA_Nr IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Numer stanowiska do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (STA_Nr)
    BEGIN
        IF EXISTS (SELECT i.STA_ID FROM INSERTED i WHERE i.STA_Nr<1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić niedodatniego numeru do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

    END

    IF EXISTS (SELECT i.STA_ID FROM INSERTED i WHERE i.STA_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Symbol do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (STA_Skrot)
    BEGIN
        IF EXISTS (SELECT i.STA_ID from inserted i where len(i.STA_Skrot) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustego skrótu do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.STA_ID FROM INSERTED i, STA_Stanowiska x WHERE i.STA_Skrot = x.STA_Skrot and i.STA_ID <> x.STA_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim skrócie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.STA_ID FROM INSERTED i WHERE i.STA_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (STA_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.STA_ID FROM INSERTED i WHERE LEN(i.STA_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

    END

    IF EXISTS (SELECT i.STA_ID FROM INSERTED i WHERE i.STA_SSPID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Stanowisko sprzedaży do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.STA_ID FROM INSERTED i WHERE i.STA_CzyAutomatycznePobieranieDanych IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy automatycznie pobierać dane do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.STA_ID FROM INSERTED i WHERE i.STA_CzyPobieracDane IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy pobierać dane do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.STA_ID FROM INSERTED i WHERE i.STA_CzyStanowiskoPowiadomienCRM IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy obsługa wysyłek powiadomień CRM do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (STA_SSPID)
    BEGIN
        IF EXISTS(SELECT i.STA_SSPID FROM INSERTED i 
            WHERE STA_SSPID IS NOT NULL AND STA_SSPID NOT IN (SELECT SSP_ID FROM SSP_StanowiskaSprzedazy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SSP_StanowiskaSprzedazy.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (STA_STAIDNadrzedne)
    BEGIN
        IF EXISTS(SELECT i.STA_STAIDNadrzedne FROM INSERTED i 
            WHERE STA_STAIDNadrzedne IS NOT NULL AND STA_STAIDNadrzedne NOT IN (SELECT STA_ID FROM STA_Stanowiska))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem STA_Stanowiska.'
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
    WHERE TAM_TabelaNazwa = 'STA_Stanowiska' 

END 

DECLARE 
    @STA_ID int, 
    @STA_Nr int, 
    @STA_Skrot nchar(10), 
    @STA_Nazwa nvarchar(50), 
    @STA_SSPID int, 
    @STA_NazwaKomputera nvarchar(50), 
    @STA_DataOstatniejAktywnosci smalldatetime, 
    @STA_Opis nvarchar(1000), 
    @STA_CzyAutomatycznePobieranieDanych bit, 
    @STA_CzyPobieracDane bit, 
    @STA_OPRIDOstatnioZalogowany int, 
    @STA_STAIDNadrzedne int, 
    @STA_CzyStanowiskoPowiadomienCRM bit, 
    @STA_NumerSeryjnyTerminala nvarchar(50) 

DECLARE 
    @STA_ID_old int, 
    @STA_Nr_old int, 
    @STA_Skrot_old nchar(10), 
    @STA_Nazwa_old nvarchar(50), 
    @STA_SSPID_old int, 
    @STA_NazwaKomputera_old nvarchar(50), 
    @STA_DataOstatniejAktywnosci_old smalldatetime, 
    @STA_Opis_old nvarchar(1000), 
    @STA_CzyAutomatycznePobieranieDanych_old bit, 
    @STA_CzyPobieracDane_old bit, 
    @STA_OPRIDOstatnioZalogowany_old int, 
    @STA_STAIDNadrzedne_old int, 
    @STA_CzyStanowiskoPowiadomienCRM_old bit, 
    @STA_NumerSeryjnyTerminala_old nvarchar(50) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    STA_ID, 
    STA_Nr, 
    STA_Skrot, 
    STA_Nazwa, 
    STA_SSPID, 
    STA_NazwaKomputera, 
    STA_DataOstatniejAktywnosci, 
    STA_Opis, 
    STA_CzyAutomatycznePobieranieDanych, 
    STA_CzyPobieracDane, 
    STA_OPRIDOstatnioZalogowany, 
    STA_STAIDNadrzedne, 
    STA_CzyStanowiskoPowiadomienCRM, 
    STA_NumerSeryjnyTerminala FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @STA_ID, 
       @STA_Nr, 
       @STA_Skrot, 
       @STA_Nazwa, 
       @STA_SSPID, 
       @STA_NazwaKomputera, 
       @STA_DataOstatniejAktywnosci, 
       @STA_Opis, 
       @STA_CzyAutomatycznePobieranieDanych, 
       @STA_CzyPobieracDane, 
       @STA_OPRIDOstatnioZalogowany, 
       @STA_STAIDNadrzedne, 
       @STA_CzyStanowiskoPowiadomienCRM, 
       @STA_NumerSeryjnyTerminala 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @STA_ID_old = STA_ID , 
            @STA_Nr_old = STA_Nr , 
            @STA_Skrot_old = STA_Skrot , 
            @STA_Nazwa_old = STA_Nazwa , 
            @STA_SSPID_old = STA_SSPID , 
            @STA_NazwaKomputera_old = STA_NazwaKomputera , 
            @STA_DataOstatniejAktywnosci_old = STA_DataOstatniejAktywnosci , 
            @STA_Opis_old = STA_Opis , 
            @STA_CzyAutomatycznePobieranieDanych_old = STA_CzyAutomatycznePobieranieDanych , 
            @STA_CzyPobieracDane_old = STA_CzyPobieracDane , 
            @STA_OPRIDOstatnioZalogowany_old = STA_OPRIDOstatnioZalogowany , 
            @STA_STAIDNadrzedne_old = STA_STAIDNadrzedne , 
            @STA_CzyStanowiskoPowiadomienCRM_old = STA_CzyStanowiskoPowiadomienCRM , 
            @STA_NumerSeryjnyTerminala_old = STA_NumerSeryjnyTerminala  
        FROM STA_Stanowiska
        WHERE STA_ID = @STA_ID

        if (
            @STA_ID <> @STA_ID_old or 
            @STA_Nr <> @STA_Nr_old or 
            @STA_Skrot <> @STA_Skrot_old or 
            @STA_Nazwa <> @STA_Nazwa_old or 
            @STA_SSPID <> @STA_SSPID_old or 
            (@STA_NazwaKomputera <> @STA_NazwaKomputera_old or (@STA_NazwaKomputera is null and @STA_NazwaKomputera_old is not null) or (@STA_NazwaKomputera is not null and @STA_NazwaKomputera_old is null)) or 
            (@STA_DataOstatniejAktywnosci <> @STA_DataOstatniejAktywnosci_old or (@STA_DataOstatniejAktywnosci is null and @STA_DataOstatniejAktywnosci_old is not null) or (@STA_DataOstatniejAktywnosci is not null and @STA_DataOstatniejAktywnosci_old is null)) or 
            (@STA_Opis <> @STA_Opis_old or (@STA_Opis is null and @STA_Opis_old is not null) or (@STA_Opis is not null and @STA_Opis_old is null)) or 
            @STA_CzyAutomatycznePobieranieDanych <> @STA_CzyAutomatycznePobieranieDanych_old or 
            @STA_CzyPobieracDane <> @STA_CzyPobieracDane_old or 
            (@STA_OPRIDOstatnioZalogowany <> @STA_OPRIDOstatnioZalogowany_old or (@STA_OPRIDOstatnioZalogowany is null and @STA_OPRIDOstatnioZalogowany_old is not null) or (@STA_OPRIDOstatnioZalogowany is not null and @STA_OPRIDOstatnioZalogowany_old is null)) or 
            (@STA_STAIDNadrzedne <> @STA_STAIDNadrzedne_old or (@STA_STAIDNadrzedne is null and @STA_STAIDNadrzedne_old is not null) or (@STA_STAIDNadrzedne is not null and @STA_STAIDNadrzedne_old is null)) or 
            @STA_CzyStanowiskoPowiadomienCRM <> @STA_CzyStanowiskoPowiadomienCRM_old or 
            (@STA_NumerSeryjnyTerminala <> @STA_NumerSeryjnyTerminala_old or (@STA_NumerSeryjnyTerminala is null and @STA_NumerSeryjnyTerminala_old is not null) or (@STA_NumerSeryjnyTerminala is not null and @STA_NumerSeryjnyTerminala_old is null)) 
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
    UPDATE STA_Stanowiska with (ROWLOCK) SET 
       STA_ID = @STA_ID, 
       STA_Nr = @STA_Nr, 
       STA_Skrot = @STA_Skrot, 
       STA_Nazwa = @STA_Nazwa, 
       STA_SSPID = @STA_SSPID, 
       STA_NazwaKomputera = @STA_NazwaKomputera, 
       STA_DataOstatniejAktywnosci = @STA_DataOstatniejAktywnosci, 
       STA_Opis = @STA_Opis, 
       STA_CzyAutomatycznePobieranieDanych = @STA_CzyAutomatycznePobieranieDanych, 
       STA_CzyPobieracDane = @STA_CzyPobieracDane, 
       STA_OPRIDOstatnioZalogowany = @STA_OPRIDOstatnioZalogowany, 
       STA_STAIDNadrzedne = @STA_STAIDNadrzedne, 
       STA_CzyStanowiskoPowiadomienCRM = @STA_CzyStanowiskoPowiadomienCRM, 
       STA_NumerSeryjnyTerminala = @STA_NumerSeryjnyTerminala 
    WHERE STA_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT STA_ID FROM DELETED) ELSE @STA_ID END

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @STA_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @STA_ID,
            @LOG_Tabela = 'STA_Stanowiska',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'STA_Stanowiska'

END
";

			// Example of the head-office rule: take a workstation whose VSSP_CzyCentrala is 0 and
			// that was last active yesterday. The table metadata marks it one-way, deletable and
			// sent, and the edit changes STA_Opis. That edit is rolled back with an error, because
			// yesterday is before now plus 11 months. Service sessions skip the checks and the
			// per-row spLOG_ZapiszAuto entry. spTZM_ZapiszZmiane runs once, after every row is
			// written.
			return o;
		}
	}
}
