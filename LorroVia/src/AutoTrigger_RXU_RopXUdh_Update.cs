/*
 * Describes an INSTEAD OF UPDATE trigger on RXU_RopXUdh as a DBStoredObject, whose name, type
 * value and T-SQL text CreateStoredObject fills in and returns. For non-service connections the
 * T-SQL first rejects any change to RXU_ID, NULLs in the four data columns, and references to
 * missing ROP_RodzajePobytu or UDH_UslugiDodatkoweHotel rows. It then loads the workstation and
 * table metadata. A cursor walks INSERTED, compares each row with its stored row, applies the
 * head-office rule and writes the row itself, and spTZM_ZapiszZmiane runs once after the loop.
 */
using TortaDor;

namespace LorroVia
{
	//Trigger operujący na tabeli RXU_RopXUdh przy aktualizacji rekordu
	public class AutoTrigger_RXU_RopXUdh_Update
	{ 
		/// <summary>
		/// Only builds and returns a new object on each call; it runs no SQL itself.
		/// </summary>
		public static DBStoredObject CreateStoredObject()
		{
			// In the T-SQL, UPDATE(column) is true whenever the column appears in the statement's
			// SET list, even if its value does not change. So setting RXU_ID to its own value is
			// still refused, and the ROP/UDH existence checks run only when those columns are
			// named.
			DBStoredObject newtrigger = new DBStoredObject();
			newtrigger._Name = "AutoTrigger_RXU_RopXUdh_Update";
			// Here @runCzyBylaZmianaIstotnychPol starts at 0 and becomes 1 as soon as one cursor
			// row differs from its stored row in any of the five columns. It is never reset, so
			// every later row in the same statement is also treated as changed. Example: in a
			// two-row update on a branch workstation where only the first row's RXU_Ilosc goes
			// from 1.000 to 2.000, the first row already fails and both rows are rolled back.
			newtrigger._Typ = DBStoredObjectTypes.TR;
			// The final UPDATE matches the DELETED row's ID when the statement touched exactly one
			// row, and the new @RXU_ID otherwise. Non-service connections cannot change RXU_ID, so
			// both choices give the same row for them. A single-row service update that changes
			// the key is applied to the old row.
			newtrigger._Text = @"
CREATE TRIGGER AutoTrigger_RXU_RopXUdh_Update
ON RXU_RopXUdh
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'RXU_RopXUdh'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'RXU_RopXUdh'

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
    IF UPDATE (RXU_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RXU_ID FROM INSERTED i WHERE i.RXU_ROPID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Rodzaj pobytu do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RXU_ID FROM INSERTED i WHERE i.RXU_UDHID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Usługa dodatkowa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RXU_ID FROM INSERTED i WHERE i.RXU_Ilosc IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Ilość usługi dodatkowej do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RXU_ID FROM INSERTED i WHERE i.RXU_CzyDlaKazdejOsoby IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy usługa dla każdej osoby ? do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (RXU_ROPID)
    BEGIN
        IF EXISTS(SELECT i.RXU_ROPID FROM INSERTED i 
            WHERE RXU_ROPID IS NOT NULL AND RXU_ROPID NOT IN (SELECT ROP_ID FROM ROP_RodzajePobytu))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ROP_RodzajePobytu.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (RXU_UDHID)
    BEGIN
        IF EXISTS(SELECT i.RXU_UDHID FROM INSERTED i 
            WHERE RXU_UDHID IS NOT NULL AND RXU_UDHID NOT IN (SELECT UDH_ID FROM UDH_UslugiDodatkoweHotel))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem UDH_UslugiDodatkoweHotel.'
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
    WHERE TAM_TabelaNazwa = 'RXU_RopXUdh' 

END 

DECLARE 
    @RXU_ID int, 
    @RXU_ROPID int, 
    @RXU_UDHID int, 
    @RXU_Ilosc decimal(9, 3), 
    @RXU_CzyDlaKazdejOsoby bit 

DECLARE 
    @RXU_ID_old int, 
    @RXU_ROPID_old int, 
    @RXU_UDHID_old int, 
    @RXU_Ilosc_old decimal(9, 3), 
    @RXU_CzyDlaKazdejOsoby_old bit 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    RXU_ID, 
    RXU_ROPID, 
    RXU_UDHID, 
    RXU_Ilosc, 
    RXU_CzyDlaKazdejOsoby FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @RXU_ID, 
       @RXU_ROPID, 
       @RXU_UDHID, 
       @RXU_Ilosc, 
       @RXU_CzyDlaKazdejOsoby 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @RXU_ID_old = RXU_ID , 
            @RXU_ROPID_old = RXU_ROPID , 
            @RXU_UDHID_old = RXU_UDHID , 
            @RXU_Ilosc_old = RXU_Ilosc , 
            @RXU_CzyDlaKazdejOsoby_old = RXU_CzyDlaKazdejOsoby  
        FROM RXU_RopXUdh
        WHERE RXU_ID = @RXU_ID

        if (
            @RXU_ID <> @RXU_ID_old or 
            @RXU_ROPID <> @RXU_ROPID_old or 
            @RXU_UDHID <> @RXU_UDHID_old or 
            @RXU_Ilosc <> @RXU_Ilosc_old or 
            @RXU_CzyDlaKazdejOsoby <> @RXU_CzyDlaKazdejOsoby_old 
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
    UPDATE RXU_RopXUdh with (ROWLOCK) SET 
       RXU_ID = @RXU_ID, 
       RXU_ROPID = @RXU_ROPID, 
       RXU_UDHID = @RXU_UDHID, 
       RXU_Ilosc = @RXU_Ilosc, 
       RXU_CzyDlaKazdejOsoby = @RXU_CzyDlaKazdejOsoby 
    WHERE RXU_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT RXU_ID FROM DELETED) ELSE @RXU_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'RXU_RopXUdh'

END
";
			// When no STA_Stanowiska row matches HOST_NAME(), SELECT TOP 1 leaves @runCzyCentrala
			// at 1, so the head-office rule never blocks. Likewise, a missing TAM_TabeleMetadane
			// row keeps @runCzyWysylkaDwukierunkowa at 1. Service connections skip both lookups
			// and the per-row comparison and go straight to the UPDATE.
			return newtrigger;
		}
	}
}
