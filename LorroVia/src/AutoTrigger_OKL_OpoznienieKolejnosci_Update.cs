/*
 * Builds the definition of an INSTEAD OF UPDATE trigger for OKL_OpoznienieKolejnosci as a
 * DBStoredObject holding a name, the TR type and the SQL text. The trigger applies its checks only
 * for sessions whose APP_NAME() is not one of the three listed names. For those sessions it
 * rejects key changes, NULL group, order and delay values, and group IDs missing from
 * SSG_StanowiskaSprzedazyGrupy. It may then refuse changed rows on a workstation that is not the
 * central one. Each updated row is written back one at a time, and spTZM_ZapiszZmiane is called
 * once with the table name.
 */
using System.Data.SqlClient;
using System.Data.SqlTypes;

using TortaDor;

namespace LorroVia
{
	public class AutoTrigger_OKL_OpoznienieKolejnosci_Update
	{
		/// <summary>
		/// Returns a new object on each call and runs no SQL itself, so the text takes effect only
		/// when other code creates the trigger from it. The name set in _Name matches the one in
		/// the CREATE TRIGGER statement.
		/// </summary>
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject DBSO = new DBStoredObject();
			DBSO._Name = "AutoTrigger_OKL_OpoznienieKolejnosci_Update";
			// TR marks the object as a trigger. In its text, the write-back UPDATE picks the
			// target row by the single DELETED key when exactly one row was updated, and otherwise
			// by the row's own OKL_ID. Example: a one-row update from a listed application that
			// changes OKL_ID 7 to 9 finds row 7 through DELETED and stores 9 there, because the
			// key checks are skipped for those applications.
			DBSO._Typ = DBStoredObjectTypes.TR;
			// Each rejection raises severity 16, rolls back the whole transaction (including the
			// UPDATE that fired the trigger) and returns, so no row is written. UPDATE(OKL_ID) is
			// true whenever the column is in the SET list, even with an unchanged value. The
			// workstation row is the most recently active one whose computer name equals
			// HOST_NAME(). If none matches, @runCzyCentrala stays 1 and the central-only check
			// never fires. The change flag starts at 0 and is never reset, and a comparison
			// involving NULL does not set it.
			DBSO._Text = @"
CREATE TRIGGER AutoTrigger_OKL_OpoznienieKolejnosci_Update
ON OKL_OpoznienieKolejnosci
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'OKL_OpoznienieKolejnosci'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'OKL_OpoznienieKolejnosci'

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
    IF UPDATE (OKL_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OKL_ID FROM INSERTED i WHERE i.OKL_SSGID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Grupa stanowisk do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OKL_ID FROM INSERTED i WHERE i.OKL_Kolejnosc IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Kolejność do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OKL_ID FROM INSERTED i WHERE i.OKL_Opoznienie IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Opóźnienie do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (OKL_SSGID)
    BEGIN
        IF EXISTS(SELECT i.OKL_SSGID FROM INSERTED i 
            WHERE OKL_SSGID IS NOT NULL AND OKL_SSGID NOT IN (SELECT SSG_ID FROM SSG_StanowiskaSprzedazyGrupy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SSG_StanowiskaSprzedazyGrupy.'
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
    WHERE TAM_TabelaNazwa = 'OKL_OpoznienieKolejnosci' 

END 

DECLARE 
    @OKL_ID int, 
    @OKL_SSGID smallint, 
    @OKL_Kolejnosc tinyint, 
    @OKL_Opoznienie smallint 

DECLARE 
    @OKL_ID_old int, 
    @OKL_SSGID_old smallint, 
    @OKL_Kolejnosc_old tinyint, 
    @OKL_Opoznienie_old smallint 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    OKL_ID, 
    OKL_SSGID, 
    OKL_Kolejnosc, 
    OKL_Opoznienie FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @OKL_ID, 
       @OKL_SSGID, 
       @OKL_Kolejnosc, 
       @OKL_Opoznienie 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @OKL_ID_old = OKL_ID , 
            @OKL_SSGID_old = OKL_SSGID , 
            @OKL_Kolejnosc_old = OKL_Kolejnosc , 
            @OKL_Opoznienie_old = OKL_Opoznienie  
        FROM OKL_OpoznienieKolejnosci
        WHERE OKL_ID = @OKL_ID

        if (
            @OKL_ID <> @OKL_ID_old or 
            @OKL_SSGID <> @OKL_SSGID_old or 
            @OKL_Kolejnosc <> @OKL_Kolejnosc_old or 
            @OKL_Opoznienie <> @OKL_Opoznienie_old 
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
    UPDATE OKL_OpoznienieKolejnosci with (ROWLOCK) SET 
       OKL_ID = @OKL_ID, 
       OKL_SSGID = @OKL_SSGID, 
       OKL_Kolejnosc = @OKL_Kolejnosc, 
       OKL_Opoznienie = @OKL_Opoznienie 
    WHERE OKL_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT OKL_ID FROM DELETED) ELSE @OKL_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'OKL_OpoznienieKolejnosci'

END
";
			return DBSO;
		}
	}
}
