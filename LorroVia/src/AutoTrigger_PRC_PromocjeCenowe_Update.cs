/*
 * Supplies, as a DBStoredObject of type TR, the T-SQL for an INSTEAD OF UPDATE trigger on
 * PRC_PromocjeCenowe. For sessions whose APP_NAME is not one of three listed names, the trigger
 * first rejects the whole statement on a key change, a NULL in a required column, a non-positive
 * or duplicate PRC_Nr, or an empty or duplicate PRC_Nazwa. It then reads station and table
 * metadata. A cursor over INSERTED compares each row with its stored version, may block the change
 * away from the central site, writes the row and logs it. Finally, spTZM_ZapiszZmiane records that
 * the table changed.
 */
using System.Data.SqlClient;
using System.Data.OleDb;
using TortaDor;

namespace LorroVia
{
/// <summary>
/// Builds the INSTEAD OF UPDATE trigger for PRC_PromocjeCenowe. Because it replaces the update, the
/// row is only changed by the trigger's own UPDATE inside the cursor loop, so any check that
/// returns early leaves the table untouched and rolls back the caller's transaction.
/// </summary>
public class AutoTrigger_PRC_PromocjeCenowe_Update
{
	/// <summary>
	/// Returns a description object only; nothing is sent to the database here. The T-SQL text must
	/// stay a single CREATE TRIGGER batch, since CREATE TRIGGER has to be the first statement in
	/// its batch.
	/// </summary>
	public static DBStoredObject CreateStoredObject()
	{
		// Each call builds a new object holding only the name, type and trigger text set below.
		// The method reads no state and opens no connection, so repeated calls give independent
		// objects with the same content.
		DBStoredObject tr = new DBStoredObject();
		// This name must match the name in the CREATE TRIGGER statement inside _Text.
		tr._Name = "AutoTrigger_PRC_PromocjeCenowe_Update";
		// Inside the text, the centre-only block fires only when the station is not central, the
		// table is neither two-way nor undeletable, data sending is on, a significant field
		// changed, and the activity-date condition holds. If no STA_Stanowiska row matches
		// HOST_NAME(), or no TAM_TabeleMetadane row exists for the table, the preset values
		// (central = 1, two-way = 1) stay and the update goes through.
		tr._Typ = DBStoredObjectTypes.TR;
		// IF UPDATE(col) is true whenever the column appears in the SET list, even if its value is
		// unchanged. The duplicate checks join INSERTED against the table, which still holds
		// pre-update values. In the loop, ARTID, KATID and the three price columns need explicit
		// IS NULL tests, because <> with a NULL yields unknown. Once the change flag is set to 1,
		// it stays 1 for later rows. The WHERE uses DELETED's PRC_ID when exactly one row was
		// updated. For example, a listed app changing PRC_ID 5 to 7 updates row 5.
		tr._Text = @"
CREATE TRIGGER AutoTrigger_PRC_PromocjeCenowe_Update
ON PRC_PromocjeCenowe
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'PRC_PromocjeCenowe'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'PRC_PromocjeCenowe'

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
    IF UPDATE (PRC_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRC_ID FROM INSERTED i WHERE i.PRC_Nr IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (PRC_Nr)
    BEGIN
        IF EXISTS (SELECT i.PRC_ID FROM INSERTED i WHERE i.PRC_Nr<1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić niedodatniego numeru do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.PRC_ID FROM INSERTED i, PRC_PromocjeCenowe x WHERE i.PRC_Nr = x.PRC_Nr and i.PRC_ID <> x.PRC_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim numerze.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.PRC_ID FROM INSERTED i WHERE i.PRC_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (PRC_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.PRC_ID FROM INSERTED i WHERE LEN(i.PRC_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.PRC_ID FROM INSERTED i, PRC_PromocjeCenowe x WHERE i.PRC_Nazwa = x.PRC_Nazwa and i.PRC_ID <> x.PRC_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takiej nazwie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.PRC_ID FROM INSERTED i WHERE i.PRC_DataOd IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRC_ID FROM INSERTED i WHERE i.PRC_DataDo IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRC_ID FROM INSERTED i WHERE i.PRC_OdGodz IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRC_ID FROM INSERTED i WHERE i.PRC_DoGodz IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRC_ID FROM INSERTED i WHERE i.PRC_Pn IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRC_ID FROM INSERTED i WHERE i.PRC_Wt IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRC_ID FROM INSERTED i WHERE i.PRC_Sr IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRC_ID FROM INSERTED i WHERE i.PRC_Cz IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRC_ID FROM INSERTED i WHERE i.PRC_Pt IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRC_ID FROM INSERTED i WHERE i.PRC_So IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRC_ID FROM INSERTED i WHERE i.PRC_Nd IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRC_ID FROM INSERTED i WHERE i.PRC_Sw IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRC_ID FROM INSERTED i WHERE i.PRC_CzyZablokowana IS NULL)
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
    WHERE TAM_TabelaNazwa = 'PRC_PromocjeCenowe' 

END 

DECLARE 
    @PRC_ID int, 
    @PRC_Nr int, 
    @PRC_Nazwa nvarchar(50), 
    @PRC_DataOd smalldatetime, 
    @PRC_DataDo smalldatetime, 
    @PRC_OdGodz smallint, 
    @PRC_DoGodz smallint, 
    @PRC_Pn bit, 
    @PRC_Wt bit, 
    @PRC_Sr bit, 
    @PRC_Cz bit, 
    @PRC_Pt bit, 
    @PRC_So bit, 
    @PRC_Nd bit, 
    @PRC_Sw bit, 
    @PRC_CzyZablokowana bit, 
    @PRC_ARTID int, 
    @PRC_KATID int, 
    @PRC_CenaSprzedazy decimal(9, 2), 
    @PRC_ProcentRabatu decimal(9, 4), 
    @PRC_KwotaRabatu decimal(9, 2) 

DECLARE 
    @PRC_ID_old int, 
    @PRC_Nr_old int, 
    @PRC_Nazwa_old nvarchar(50), 
    @PRC_DataOd_old smalldatetime, 
    @PRC_DataDo_old smalldatetime, 
    @PRC_OdGodz_old smallint, 
    @PRC_DoGodz_old smallint, 
    @PRC_Pn_old bit, 
    @PRC_Wt_old bit, 
    @PRC_Sr_old bit, 
    @PRC_Cz_old bit, 
    @PRC_Pt_old bit, 
    @PRC_So_old bit, 
    @PRC_Nd_old bit, 
    @PRC_Sw_old bit, 
    @PRC_CzyZablokowana_old bit, 
    @PRC_ARTID_old int, 
    @PRC_KATID_old int, 
    @PRC_CenaSprzedazy_old decimal(9, 2), 
    @PRC_ProcentRabatu_old decimal(9, 4), 
    @PRC_KwotaRabatu_old decimal(9, 2) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    PRC_ID, 
    PRC_Nr, 
    PRC_Nazwa, 
    PRC_DataOd, 
    PRC_DataDo, 
    PRC_OdGodz, 
    PRC_DoGodz, 
    PRC_Pn, 
    PRC_Wt, 
    PRC_Sr, 
    PRC_Cz, 
    PRC_Pt, 
    PRC_So, 
    PRC_Nd, 
    PRC_Sw, 
    PRC_CzyZablokowana, 
    PRC_ARTID, 
    PRC_KATID, 
    PRC_CenaSprzedazy, 
    PRC_ProcentRabatu, 
    PRC_KwotaRabatu FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @PRC_ID, 
       @PRC_Nr, 
       @PRC_Nazwa, 
       @PRC_DataOd, 
       @PRC_DataDo, 
       @PRC_OdGodz, 
       @PRC_DoGodz, 
       @PRC_Pn, 
       @PRC_Wt, 
       @PRC_Sr, 
       @PRC_Cz, 
       @PRC_Pt, 
       @PRC_So, 
       @PRC_Nd, 
       @PRC_Sw, 
       @PRC_CzyZablokowana, 
       @PRC_ARTID, 
       @PRC_KATID, 
       @PRC_CenaSprzedazy, 
       @PRC_ProcentRabatu, 
       @PRC_KwotaRabatu 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @PRC_ID_old = PRC_ID , 
            @PRC_Nr_old = PRC_Nr , 
            @PRC_Nazwa_old = PRC_Nazwa , 
            @PRC_DataOd_old = PRC_DataOd , 
            @PRC_DataDo_old = PRC_DataDo , 
            @PRC_OdGodz_old = PRC_OdGodz , 
            @PRC_DoGodz_old = PRC_DoGodz , 
            @PRC_Pn_old = PRC_Pn , 
            @PRC_Wt_old = PRC_Wt , 
            @PRC_Sr_old = PRC_Sr , 
            @PRC_Cz_old = PRC_Cz , 
            @PRC_Pt_old = PRC_Pt , 
            @PRC_So_old = PRC_So , 
            @PRC_Nd_old = PRC_Nd , 
            @PRC_Sw_old = PRC_Sw , 
            @PRC_CzyZablokowana_old = PRC_CzyZablokowana , 
            @PRC_ARTID_old = PRC_ARTID , 
            @PRC_KATID_old = PRC_KATID , 
            @PRC_CenaSprzedazy_old = PRC_CenaSprzedazy , 
            @PRC_ProcentRabatu_old = PRC_ProcentRabatu , 
            @PRC_KwotaRabatu_old = PRC_KwotaRabatu  
        FROM PRC_PromocjeCenowe
        WHERE PRC_ID = @PRC_ID

        if (
            @PRC_ID <> @PRC_ID_old or 
            @PRC_Nr <> @PRC_Nr_old or 
            @PRC_Nazwa <> @PRC_Nazwa_old or 
            @PRC_DataOd <> @PRC_DataOd_old or 
            @PRC_DataDo <> @PRC_DataDo_old or 
            @PRC_OdGodz <> @PRC_OdGodz_old or 
            @PRC_DoGodz <> @PRC_DoGodz_old or 
            @PRC_Pn <> @PRC_Pn_old or 
            @PRC_Wt <> @PRC_Wt_old or 
            @PRC_Sr <> @PRC_Sr_old or 
            @PRC_Cz <> @PRC_Cz_old or 
            @PRC_Pt <> @PRC_Pt_old or 
            @PRC_So <> @PRC_So_old or 
            @PRC_Nd <> @PRC_Nd_old or 
            @PRC_Sw <> @PRC_Sw_old or 
            @PRC_CzyZablokowana <> @PRC_CzyZablokowana_old or 
            (@PRC_ARTID <> @PRC_ARTID_old or (@PRC_ARTID is null and @PRC_ARTID_old is not null) or (@PRC_ARTID is not null and @PRC_ARTID_old is null)) or 
            (@PRC_KATID <> @PRC_KATID_old or (@PRC_KATID is null and @PRC_KATID_old is not null) or (@PRC_KATID is not null and @PRC_KATID_old is null)) or 
            (@PRC_CenaSprzedazy <> @PRC_CenaSprzedazy_old or (@PRC_CenaSprzedazy is null and @PRC_CenaSprzedazy_old is not null) or (@PRC_CenaSprzedazy is not null and @PRC_CenaSprzedazy_old is null)) or 
            (@PRC_ProcentRabatu <> @PRC_ProcentRabatu_old or (@PRC_ProcentRabatu is null and @PRC_ProcentRabatu_old is not null) or (@PRC_ProcentRabatu is not null and @PRC_ProcentRabatu_old is null)) or 
            (@PRC_KwotaRabatu <> @PRC_KwotaRabatu_old or (@PRC_KwotaRabatu is null and @PRC_KwotaRabatu_old is not null) or (@PRC_KwotaRabatu is not null and @PRC_KwotaRabatu_old is null)) 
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
    UPDATE PRC_PromocjeCenowe with (ROWLOCK) SET 
       PRC_ID = @PRC_ID, 
       PRC_Nr = @PRC_Nr, 
       PRC_Nazwa = @PRC_Nazwa, 
       PRC_DataOd = @PRC_DataOd, 
       PRC_DataDo = @PRC_DataDo, 
       PRC_OdGodz = @PRC_OdGodz, 
       PRC_DoGodz = @PRC_DoGodz, 
       PRC_Pn = @PRC_Pn, 
       PRC_Wt = @PRC_Wt, 
       PRC_Sr = @PRC_Sr, 
       PRC_Cz = @PRC_Cz, 
       PRC_Pt = @PRC_Pt, 
       PRC_So = @PRC_So, 
       PRC_Nd = @PRC_Nd, 
       PRC_Sw = @PRC_Sw, 
       PRC_CzyZablokowana = @PRC_CzyZablokowana, 
       PRC_ARTID = @PRC_ARTID, 
       PRC_KATID = @PRC_KATID, 
       PRC_CenaSprzedazy = @PRC_CenaSprzedazy, 
       PRC_ProcentRabatu = @PRC_ProcentRabatu, 
       PRC_KwotaRabatu = @PRC_KwotaRabatu 
    WHERE PRC_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT PRC_ID FROM DELETED) ELSE @PRC_ID END

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @PRC_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @PRC_ID,
            @LOG_Tabela = 'PRC_PromocjeCenowe',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'PRC_PromocjeCenowe'

END
";
		// The caller is expected to create or replace the trigger from this object.
		return tr;
	}
}
}
