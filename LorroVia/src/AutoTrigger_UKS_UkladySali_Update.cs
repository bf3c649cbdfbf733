/*
 * Produces a DBStoredObject that carries the text of an INSTEAD OF UPDATE trigger on
 * UKS_UkladySali. The trigger validates the INSERTED set as a whole and looks up the calling
 * station and the table's metadata flags. It then walks INSERTED with a cursor, writes each row
 * back with its own UPDATE and logs it through spLOG_ZapiszAuto; spTZM_ZapiszZmiane runs once at
 * the end. Callers whose APP_NAME() is one of the three application names listed in the text skip
 * the checks, the lookups, the head-office test and the logging. Their rows are still written, and
 * spTZM_ZapiszZmiane still runs.
 */
using TortaDor;

namespace LorroVia
{
	
	/// <summary>
	/// Supplies the INSTEAD OF UPDATE trigger for UKS_UkladySali. Because it replaces the update,
	/// the row only changes when the trigger's own per-row UPDATE runs, so every check must finish
	/// before that UPDATE or its failure has to roll back.
	/// </summary>
	public class AutoTrigger_UKS_UkladySali_Update
	{
		/// <summary>
		/// Only the text is built here; nothing runs against a database in this method. Any edit to
		/// the SQL takes effect only once the trigger is recreated from _Text.
		/// </summary>
		public static DBStoredObject CreateStoredObject ()
		{
			// In the text below, each cursor row is compared with the stored row of the same
			// UKS_ID using <>, and any difference sets @runCzyBylaZmianaIstotnychPol. The change
			// is refused only when all of these hold: the station is not head office,
			// TAM_TabeleMetadane gives one-way sending, a deletable table and sending enabled, a
			// change was seen, and the activity-date test passes. Example: a branch station with
			// flags 0, 0, 1 renames a layout from A to B. The refusal fires and the rollback also
			// undoes rows already written in earlier loop passes.
			var result = new DBStoredObject ();
			// _Name must match the name in the CREATE TRIGGER text, since both identify the same
			// database object.
			result._Name = "AutoTrigger_UKS_UkladySali_Update";
			// If no STA_Stanowiska row matches HOST_NAME(), the SELECT TOP 1 assigns nothing.
			// @runCzyCentrala then stays 1, so the head-office refusal cannot fire, and @runOPRID
			// and @runSTAID stay NULL and are logged that way. With no TAM_TabeleMetadane row, the
			// flags keep 1, 0 and 1. When several station rows share the host name, the one with
			// the latest STA_DataOstatniejAktywnosci is used.
			result._Typ = DBStoredObjectTypes.TR;
			// When exactly one row is updated, the per-row UPDATE finds it through the UKS_ID in
			// DELETED, so a key change made by a bypassing application still reaches the old row.
			// With several rows it matches on the cursor's UKS_ID. Every value passes through the
			// declared variables before being written back, so their types must be kept in step
			// with the columns when a column is altered. Unlike the UDH trigger, the text has no
			// name-uniqueness check. The SSG_StanowiskaSprzedazyGrupy and OBR_Obrazki lookups run
			// only when their column is in the SET list.
			result._Text = @"
CREATE TRIGGER AutoTrigger_UKS_UkladySali_Update
ON UKS_UkladySali
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'UKS_UkladySali'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'UKS_UkladySali'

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
    IF UPDATE (UKS_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.UKS_ID FROM INSERTED i WHERE i.UKS_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (UKS_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.UKS_ID FROM INSERTED i WHERE LEN(i.UKS_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

    END

    IF EXISTS (SELECT i.UKS_ID FROM INSERTED i WHERE i.UKS_SSGID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Grupa stanowisk sprzedaży do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.UKS_ID FROM INSERTED i WHERE i.UKS_CzyDomyslny IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Domyślny do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.UKS_ID FROM INSERTED i WHERE i.UKS_PodkladObrazkaID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Obraz do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.UKS_ID FROM INSERTED i WHERE i.UKS_SzerokoscKrzesla IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Szerokość krzesła do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.UKS_ID FROM INSERTED i WHERE i.UKS_SkalaX IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H>Współczynnik X do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.UKS_ID FROM INSERTED i WHERE i.UKS_SkalaY IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H>Współczynnik Y do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (UKS_SSGID)
    BEGIN
        IF EXISTS(SELECT i.UKS_SSGID FROM INSERTED i 
            WHERE UKS_SSGID IS NOT NULL AND UKS_SSGID NOT IN (SELECT SSG_ID FROM SSG_StanowiskaSprzedazyGrupy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SSG_StanowiskaSprzedazyGrupy.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (UKS_PodkladObrazkaID)
    BEGIN
        IF EXISTS(SELECT i.UKS_PodkladObrazkaID FROM INSERTED i 
            WHERE UKS_PodkladObrazkaID IS NOT NULL AND UKS_PodkladObrazkaID NOT IN (SELECT OBR_ID FROM OBR_Obrazki))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem OBR_Obrazki.'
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
    WHERE TAM_TabelaNazwa = 'UKS_UkladySali' 

END 

DECLARE 
    @UKS_ID int, 
    @UKS_Nazwa nvarchar(50), 
    @UKS_SSGID smallint, 
    @UKS_CzyDomyslny bit, 
    @UKS_PodkladObrazkaID int, 
    @UKS_SzerokoscKrzesla int, 
    @UKS_SkalaX decimal(9, 4), 
    @UKS_SkalaY decimal(9, 4) 

DECLARE 
    @UKS_ID_old int, 
    @UKS_Nazwa_old nvarchar(50), 
    @UKS_SSGID_old smallint, 
    @UKS_CzyDomyslny_old bit, 
    @UKS_PodkladObrazkaID_old int, 
    @UKS_SzerokoscKrzesla_old int, 
    @UKS_SkalaX_old decimal(9, 4), 
    @UKS_SkalaY_old decimal(9, 4) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    UKS_ID, 
    UKS_Nazwa, 
    UKS_SSGID, 
    UKS_CzyDomyslny, 
    UKS_PodkladObrazkaID, 
    UKS_SzerokoscKrzesla, 
    UKS_SkalaX, 
    UKS_SkalaY FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @UKS_ID, 
       @UKS_Nazwa, 
       @UKS_SSGID, 
       @UKS_CzyDomyslny, 
       @UKS_PodkladObrazkaID, 
       @UKS_SzerokoscKrzesla, 
       @UKS_SkalaX, 
       @UKS_SkalaY 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @UKS_ID_old = UKS_ID , 
            @UKS_Nazwa_old = UKS_Nazwa , 
            @UKS_SSGID_old = UKS_SSGID , 
            @UKS_CzyDomyslny_old = UKS_CzyDomyslny , 
            @UKS_PodkladObrazkaID_old = UKS_PodkladObrazkaID , 
            @UKS_SzerokoscKrzesla_old = UKS_SzerokoscKrzesla , 
            @UKS_SkalaX_old = UKS_SkalaX , 
            @UKS_SkalaY_old = UKS_SkalaY  
        FROM UKS_UkladySali
        WHERE UKS_ID = @UKS_ID

        if (
            @UKS_ID <> @UKS_ID_old or 
            @UKS_Nazwa <> @UKS_Nazwa_old or 
            @UKS_SSGID <> @UKS_SSGID_old or 
            @UKS_CzyDomyslny <> @UKS_CzyDomyslny_old or 
            @UKS_PodkladObrazkaID <> @UKS_PodkladObrazkaID_old or 
            @UKS_SzerokoscKrzesla <> @UKS_SzerokoscKrzesla_old or 
            @UKS_SkalaX <> @UKS_SkalaX_old or 
            @UKS_SkalaY <> @UKS_SkalaY_old 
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
    UPDATE UKS_UkladySali with (ROWLOCK) SET 
       UKS_ID = @UKS_ID, 
       UKS_Nazwa = @UKS_Nazwa, 
       UKS_SSGID = @UKS_SSGID, 
       UKS_CzyDomyslny = @UKS_CzyDomyslny, 
       UKS_PodkladObrazkaID = @UKS_PodkladObrazkaID, 
       UKS_SzerokoscKrzesla = @UKS_SzerokoscKrzesla, 
       UKS_SkalaX = @UKS_SkalaX, 
       UKS_SkalaY = @UKS_SkalaY 
    WHERE UKS_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT UKS_ID FROM DELETED) ELSE @UKS_ID END

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @UKS_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @UKS_ID,
            @LOG_Tabela = 'UKS_UkladySali',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'UKS_UkladySali'

END
";
			// A new DBStoredObject is built on each call, so callers may change it without
			// affecting later calls.
			return result;
		}
	}
}
