/*
 * Builds the definition of an INSTEAD OF UPDATE trigger for PKW_PoziomKwalifikacji as a
 * DBStoredObject. Outside the three listed application names, the trigger rejects key changes and
 * NULL numbers or names. For columns in the SET list it also rejects numbers below 1, empty names,
 * and a number or name already held by another row. It then reads workstation and metadata flags.
 * A cursor checks each row against its stored values for the central-only rule, writes it back and
 * logs it, and finally spTZM_ZapiszZmiane is called once.
 */
using System.Data.SqlClient;
using System.Data.SqlTypes;

using TortaDor;

namespace LorroVia
{
	public class AutoTrigger_PKW_PoziomKwalifikacji_Update
	{
		/// <summary>
		/// Returns a new object on each call and runs no SQL itself. In the text, every rejection
		/// rolls back the whole transaction, including the firing UPDATE. A refusal by the
		/// central-only rule on a later row therefore also undoes the rows already written back
		/// earlier in the loop.
		/// </summary>
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject DBSO = new DBStoredObject();
			DBSO._Name = "AutoTrigger_PKW_PoziomKwalifikacji_Update";
			// Uniqueness is tested against stored values, which an INSTEAD OF trigger sees before
			// any change. Example: swapping numbers, with row 1 going from 1 to 2 and row 2 from 2
			// to 1, is rejected, because the new 2 matches row 2's stored 2 and the IDs differ.
			// PKW_Nr < 1 rejects 0 and every negative number.
			DBSO._Typ = DBStoredObjectTypes.TR;
			// The change flag starts at 0, is set when any compared column differs and is never
			// reset, so later rows in the same statement count as changed too. A comparison
			// involving NULL is not true and leaves the flag as it is. If no workstation row
			// matches HOST_NAME(), @runCzyCentrala stays 1 and nothing is refused. The write-back
			// finds its row through DELETED when exactly one row was updated, and otherwise
			// through the row's own PKW_ID. A log entry with LOTID 1, LOPID 1 and the row key is
			// written for each row, whether or not its values changed.
			DBSO._Text = @"
CREATE TRIGGER AutoTrigger_PKW_PoziomKwalifikacji_Update
ON PKW_PoziomKwalifikacji
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'PKW_PoziomKwalifikacji'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'PKW_PoziomKwalifikacji'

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
    IF UPDATE (PKW_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PKW_ID FROM INSERTED i WHERE i.PKW_Nr IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Poziom do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (PKW_Nr)
    BEGIN
        IF EXISTS (SELECT i.PKW_ID FROM INSERTED i WHERE i.PKW_Nr<1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić niedodatniego numeru do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.PKW_ID FROM INSERTED i, PKW_PoziomKwalifikacji x WHERE i.PKW_Nr = x.PKW_Nr and i.PKW_ID <> x.PKW_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim numerze.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.PKW_ID FROM INSERTED i WHERE i.PKW_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (PKW_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.PKW_ID FROM INSERTED i WHERE LEN(i.PKW_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.PKW_ID FROM INSERTED i, PKW_PoziomKwalifikacji x WHERE i.PKW_Nazwa = x.PKW_Nazwa and i.PKW_ID <> x.PKW_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takiej nazwie.'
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
    WHERE TAM_TabelaNazwa = 'PKW_PoziomKwalifikacji' 

END 

DECLARE 
    @PKW_ID int, 
    @PKW_Nr int, 
    @PKW_Nazwa nvarchar(50) 

DECLARE 
    @PKW_ID_old int, 
    @PKW_Nr_old int, 
    @PKW_Nazwa_old nvarchar(50) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    PKW_ID, 
    PKW_Nr, 
    PKW_Nazwa FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @PKW_ID, 
       @PKW_Nr, 
       @PKW_Nazwa 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @PKW_ID_old = PKW_ID , 
            @PKW_Nr_old = PKW_Nr , 
            @PKW_Nazwa_old = PKW_Nazwa  
        FROM PKW_PoziomKwalifikacji
        WHERE PKW_ID = @PKW_ID

        if (
            @PKW_ID <> @PKW_ID_old or 
            @PKW_Nr <> @PKW_Nr_old or 
            @PKW_Nazwa <> @PKW_Nazwa_old 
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
    UPDATE PKW_PoziomKwalifikacji with (ROWLOCK) SET 
       PKW_ID = @PKW_ID, 
       PKW_Nr = @PKW_Nr, 
       PKW_Nazwa = @PKW_Nazwa 
    WHERE PKW_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT PKW_ID FROM DELETED) ELSE @PKW_ID END

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @PKW_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @PKW_ID,
            @LOG_Tabela = 'PKW_PoziomKwalifikacji',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'PKW_PoziomKwalifikacji'

END
";
			return DBSO;
		}
	}
}
