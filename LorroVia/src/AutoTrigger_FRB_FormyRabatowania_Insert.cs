/*
 * Supplies the text of an INSTEAD OF INSERT trigger for FRB_FormyRabatowania as a DBStoredObject.
 * Unless the connection's application name is one of the three service names, the trigger
 * validates the whole inserted set and applies the head-office refusal. For those same callers, it
 * also writes an audit entry through spLOG_ZapiszAuto after each row's insert. Rows are copied one
 * at a time from a numbered temporary table, and any ID that is null or not positive is replaced
 * by a call to spPodajIDDlaTabeli. spTZM_ZapiszZmiane runs once at the end for every caller.
 */
using System.Linq;
using TortaDor;

namespace LorroVia
    {
    /// <summary>
    /// Builds the INSTEAD OF INSERT trigger for FRB_FormyRabatowania. It uses the same app-name
    /// bypass, head-office rule and cursor-based ID assignment as the GRK trigger.
    /// </summary>
    public class AutoTrigger_FRB_FormyRabatowania_Insert
        {
        /// <summary>
        /// Returns only the trigger definition. It does not touch the database.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
            {
            // ROW_NUMBER over (SELECT NULL) gives distinct but unordered numbers in the text
            // below. As a result, the order in which rows are inserted, and so which row gets the
            // lower generated ID, is not defined.
            DBStoredObject result = new DBStoredObject();
            // Must match the trigger name inside the CREATE TRIGGER text, which is set separately.
            result._Name = @"AutoTrigger_FRB_FormyRabatowania_Insert";
            // In the text below, the head-office refusal fires only when several conditions all
            // hold. A workstation named by HOST_NAME() must be found at a sales point with
            // VSSP_CzyCentrala 0. The TAM_TabeleMetadane row for this table must have two-way
            // sending 0, not-undeletable 0 and send-data 1. The last activity must be before now
            // plus 11 months, and ZmianaIstotnychPol is always 1 on insert. If no workstation
            // matches, the activity date stays NULL, the comparison is not true, and the insert
            // goes ahead.
            result._Typ = DBStoredObjectTypes.TR;
            // Checks run in this order: the ID must be unique, Nr must be set and at least 1 and
            // unique, Skrot must be set, non-empty and unique, Nazwa must be set and non-empty,
            // and FRTID must be set and exist in FRT_FormyRabatowaniaTypy. The first failure rolls
            // back the batch. Uniqueness is checked only against existing rows, not between rows
            // in the same insert.
            result._Text = 
@"
CREATE TRIGGER AutoTrigger_FRB_FormyRabatowania_Insert
ON FRB_FormyRabatowania
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'FRB_FormyRabatowania'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'FRB_FormyRabatowania'

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime
set @runCzyCentrala = 1
set @runCzyWysylkaDwukierunkowa  = 1
set @runCzyBylaZmianaIstotnychPol  = 1
set @runCzyTabelaNieusuwalna  = 0
set @runCzyWysylacDane  = 1
DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 
IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
	BEGIN 
		SET @AppName = @AppName 
		IF EXISTS (SELECT i.FRB_ID FROM INSERTED i, FRB_FormyRabatowania x WHERE i.FRB_ID = x.FRB_ID)
			BEGIN
				SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
				RAISERROR(@Komunikat, 16, 1)
				ROLLBACK TRAN
				RETURN
			END

		IF EXISTS (SELECT i.FRB_ID FROM INSERTED i WHERE i.FRB_Nr IS NULL)
			BEGIN
				SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Numer.'
				RAISERROR(@Komunikat, 16, 1)
				ROLLBACK TRAN
				RETURN
			END

		IF EXISTS (SELECT i.FRB_ID FROM INSERTED i WHERE i.FRB_Nr< 1)
			BEGIN
				SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o niedodatnim numerze.'
				RAISERROR(@Komunikat, 16, 1)
				ROLLBACK TRAN
				RETURN
			END

		IF EXISTS (SELECT i.FRB_ID FROM INSERTED i, FRB_FormyRabatowania x WHERE i.FRB_Nr = x.FRB_Nr)
			BEGIN
				SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim numerze.'
				RAISERROR(@Komunikat, 16, 1)
				ROLLBACK TRAN
				RETURN
			END

		IF EXISTS (SELECT i.FRB_ID FROM INSERTED i WHERE i.FRB_Skrot IS NULL)
			BEGIN
				SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Symbol.'
				RAISERROR(@Komunikat, 16, 1)
				ROLLBACK TRAN
				RETURN
			END

		IF EXISTS (SELECT i.FRB_ID from inserted i where len(i.FRB_Skrot) < 1)
			BEGIN
				SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustym skrócie.'
				RAISERROR(@Komunikat, 16, 1)
				ROLLBACK TRAN
				RETURN
			END

		IF EXISTS (SELECT i.FRB_ID FROM INSERTED i, FRB_FormyRabatowania x WHERE i.FRB_Skrot = x.FRB_Skrot)
			BEGIN
				SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim skrócie.'
				RAISERROR(@Komunikat, 16, 1)
				ROLLBACK TRAN
				RETURN
			END

		IF EXISTS (SELECT i.FRB_ID FROM INSERTED i WHERE i.FRB_Nazwa IS NULL)
			BEGIN
				SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa.'
				RAISERROR(@Komunikat, 16, 1)
				ROLLBACK TRAN
				RETURN
			END

		IF EXISTS (SELECT i.FRB_ID FROM INSERTED i WHERE LEN(i.FRB_Nazwa) < 1)
			BEGIN
				SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
				RAISERROR(@Komunikat, 16, 1)
				ROLLBACK TRAN
				RETURN
			END

		IF EXISTS (SELECT i.FRB_ID FROM INSERTED i WHERE i.FRB_FRTID IS NULL)
			BEGIN
				SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Typ.'
				RAISERROR(@Komunikat, 16, 1)
				ROLLBACK TRAN
				RETURN
			END

		IF EXISTS(SELECT i.FRB_FRTID FROM INSERTED i 
			WHERE FRB_FRTID IS NOT NULL AND FRB_FRTID NOT IN (SELECT FRT_ID FROM FRT_FormyRabatowaniaTypy))
			BEGIN
				SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FRT_FormyRabatowaniaTypy.'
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
		WHERE TAM_TabelaNazwa = 'FRB_FormyRabatowania' 

		if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
		BEGIN 
			SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
			RAISERROR(@Komunikat, 16, 1)
			ROLLBACK TRAN
			RETURN
		END 

	END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #FRB_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, FRB_ID FROM #FRB_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
	FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
	IF @@FETCH_STATUS <> 0
		BREAK

	SET @ustalony_id = NULL
	IF ISNULL(@id,0) <= 0
	BEGIN
		EXEC spPodajIDDlaTabeli 'FRB_FormyRabatowania', @ustalony_id OUTPUT 
	END
	ELSE
	BEGIN
		SET @ustalony_id = @id
	END

	INSERT INTO FRB_FormyRabatowania with (ROWLOCK) (
	   FRB_ID, 
	   FRB_Nr, 
	   FRB_Skrot, 
	   FRB_Nazwa, 
	   FRB_FRTID, 
	   FRB_ProcentRabatu, 
	   FRB_Kwota, 
	   FRB_KosztPunktow, 
	   FRB_CzyPytacOIloscPunktow, 
	   FRB_CzyZaBon, 
	   FRB_CzyJednorazowy, 
	   FRB_CzyZablokowany, 
	   FRB_CzyZastrzezona, 
	   FRB_CzyRabatujePromocje, 
	   FRB_Opis, 
	   FRB_CzyRabatujePobytHotelowy, 
	   FRB_CzyRabatujeWyzywienieHotelowe, 
	   FRB_CzyRabatujeUslugiDodatkoweHotelowe, 
	   FRB_CzyRabatujeInneHotel ) 
	SELECT
	   @ustalony_id, 
	   FRB_Nr, 
	   FRB_Skrot, 
	   FRB_Nazwa, 
	   FRB_FRTID, 
	   FRB_ProcentRabatu, 
	   FRB_Kwota, 
	   FRB_KosztPunktow, 
	   FRB_CzyPytacOIloscPunktow, 
	   FRB_CzyZaBon, 
	   FRB_CzyJednorazowy, 
	   FRB_CzyZablokowany, 
	   FRB_CzyZastrzezona, 
	   FRB_CzyRabatujePromocje, 
	   FRB_Opis, 
	   FRB_CzyRabatujePobytHotelowy, 
	   FRB_CzyRabatujeWyzywienieHotelowe, 
	   FRB_CzyRabatujeUslugiDodatkoweHotelowe, 
	   FRB_CzyRabatujeInneHotel 
	FROM #FRB_Dodane 
	WHERE NrWiersza_Dodane = @nr_wiersza

	IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
	BEGIN
		DECLARE @strObiekt NVARCHAR(100)
		set @strObiekt = ''
		SELECT
			@strObiekt = FRB_Nazwa
		FROM #FRB_Dodane 
		WHERE NrWiersza_Dodane = @nr_wiersza

		DECLARE @strZapis NVARCHAR(1000)
		SET @strZapis = 'Dodano [' +  @strObiekt + '] w tabeli [' + @NazwaTabeliMianownik + ']'
		EXEC dbo.spLOG_ZapiszAuto
			@LOG_OPRID = @runOPRID,
			@LOG_LOTID = 2,
			@LOG_LOPID = 1,
			@LOG_STAID = @runSTAID,
			@LOG_Klucz = @ustalony_id,
			@LOG_Tabela = 'FRB_FormyRabatowania',
			@LOG_Zapis = @strZapis
	END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'FRB_FormyRabatowania'

END
";
            // The text's loop decides the IDs: for rows inserted with FRB_ID 0 and 57, the first
            // gets an ID from spPodajIDDlaTabeli and the second keeps 57. Each log entry uses that
            // final ID as LOG_Klucz, with LOG_LOTID 2. The log text is built from FRB_Nazwa, which
            // the NULL check has already covered whenever logging runs, because both sit behind
            // the same app-name test. @strObiekt is reset to an empty string on each pass, so one
            // row's name never carries into the next.
            return result;
            }
        }
    }
