using TortaDor;
namespace LorroVia
{
	/// <summary>
	/// Holds the script for an INSTEAD OF INSERT trigger on UPR_UrzadzeniaProgramowalne. No row is
	/// stored unless the trigger inserts it itself, so every column listed in the trigger's INSERT
	/// is the full set that gets written.
	/// </summary>
	public class AutoTrigger_UPR_UrzadzeniaProgramowalne_Insert
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject ret = new DBStoredObject();
			ret._Name = "AutoTrigger_UPR_UrzadzeniaProgramowalne_Insert";
			ret._Typ = DBStoredObjectTypes.TR;
			// Checks run only when APP_NAME() is not one of the three service names, so rows sent
			// by those sessions skip validation and the head-office rule. Each failed check raises
			// severity 16, rolls back the caller's transaction and returns. The head-office rule
			// blocks the insert only when the workstation's site is not head office, the table's
			// metadata marks it one-way, deletable and sent, and the activity date is before now
			// plus 11 months. A host with no STA_Stanowiska row keeps @runCzyCentrala = 1, and a
			// table with no TAM_TabeleMetadane row keeps one-way sending at 1, so neither is
			// blocked. Each INSERTED row is then copied through a cursor, and an ID that is NULL
			// or <= 0 is replaced by one from spPodajIDDlaTabeli. Each row is matched back by its
			// number in a numbered copy of INSERTED, so it is inserted once, under its own ID.
			ret._Text = @"
CREATE TRIGGER AutoTrigger_UPR_UrzadzeniaProgramowalne_Insert
ON UPR_UrzadzeniaProgramowalne
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'UPR_UrzadzeniaProgramowalne'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'UPR_UrzadzeniaProgramowalne'

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime
set @runCzyCentrala = 1
set @runCzyWysylkaDwukierunkowa  = 1
set @runCzyBylaZmianaIstotnychPol  = 1
set @runCzyTabelaNieusuwalna  = 0
set @runCzyWysylacDane  = 1
DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 
IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    SET @AppName = @AppName 
    IF EXISTS (SELECT i.UPR_ID FROM INSERTED i, UPR_UrzadzeniaProgramowalne x WHERE i.UPR_ID = x.UPR_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.UPR_ID FROM INSERTED i WHERE i.UPR_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.UPR_ID FROM INSERTED i WHERE LEN(i.UPR_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.UPR_ID FROM INSERTED i WHERE i.UPR_STAID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Stanowisko programowania.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.UPR_ID FROM INSERTED i WHERE i.UPR_UPTID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Rodzaj.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.UPR_ID FROM INSERTED i WHERE i.UPR_Port IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Port.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.UPR_STAID FROM INSERTED i 
        WHERE UPR_STAID IS NOT NULL AND UPR_STAID NOT IN (SELECT STA_ID FROM STA_Stanowiska))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem STA_Stanowiska.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.UPR_UPTID FROM INSERTED i 
        WHERE UPR_UPTID IS NOT NULL AND UPR_UPTID NOT IN (SELECT UPT_ID FROM UPT_UrzadzeniaProgramowalneTypy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem UPT_UrzadzeniaProgramowalneTypy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.UPR_AKTID FROM INSERTED i 
        WHERE UPR_AKTID IS NOT NULL AND UPR_AKTID NOT IN (SELECT AKT_ID FROM AKT_ArtykulyKodyKreskoweTypy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem AKT_ArtykulyKodyKreskoweTypy.'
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
    FROM dbo.TAM_TabeleMetadane 
    WHERE TAM_TabelaNazwa = 'UPR_UrzadzeniaProgramowalne' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #UPR_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, UPR_ID FROM #UPR_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'UPR_UrzadzeniaProgramowalne', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO UPR_UrzadzeniaProgramowalne with (ROWLOCK) (
       UPR_ID, 
       UPR_Numer, 
       UPR_Nazwa, 
       UPR_STAID, 
       UPR_UPTID, 
       UPR_Port, 
       UPR_Adres, 
       UPR_PoczatekKodu, 
       UPR_DlugoscKodu, 
       UPR_AKTID ) 
    SELECT
       @ustalony_id, 
       UPR_Numer, 
       UPR_Nazwa, 
       UPR_STAID, 
       UPR_UPTID, 
       UPR_Port, 
       UPR_Adres, 
       UPR_PoczatekKodu, 
       UPR_DlugoscKodu, 
       UPR_AKTID 
    FROM #UPR_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'UPR_UrzadzeniaProgramowalne'

END
";
			// The caller receives the object with its name, type and T-SQL text filled in.
			return ret;
		}
	}
}
