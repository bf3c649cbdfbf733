/*
 * Builds the stored-object description for an INSTEAD OF INSERT trigger on ULI_Ulice, whose script
 * is kept as text and not run here. For sessions other than the three service application names,
 * the script checks the whole INSERTED set in a fixed order: ID clash, Skrot, Nazwa, OBSID and its
 * OBS_Obszary link, then the head-office rule. The first failing check rolls back and returns, so
 * none of the batch is stored. Rows that pass are copied one at a time through a cursor and each
 * is logged for non-service sessions. After the loop, spTZM_ZapiszZmiane is called once for the
 * table.
 */
using TortaDor;
namespace LorroVia
{
	/// <summary>
	/// Holds the script for an INSTEAD OF INSERT trigger on ULI_Ulice. It follows the same flow as
	/// the UPR trigger and adds a uniqueness check on ULI_Skrot and an audit log entry per added
	/// row.
	/// </summary>
	public class AutoTrigger_ULI_Ulice_Insert
	{
		/// <summary>
		/// Each call returns a fresh object, and the method touches no database: it only fills the
		/// name, type and script text.
		/// </summary>
		public static DBStoredObject CreateStoredObject()
		{
			// The object starts empty, and only _Name, _Typ and _Text are set before it is
			// returned.
			DBStoredObject ret = new DBStoredObject();
			// The name repeats the one in the CREATE TRIGGER statement of the text below, so
			// renaming one without the other leaves them out of step.
			ret._Name = "AutoTrigger_ULI_Ulice_Insert";
			// TR is the same type every trigger class in this document sets. The empty checks in
			// the script use LEN, which ignores trailing spaces, so a ULI_Skrot or ULI_Nazwa made
			// only of spaces has length 0 and is rejected like an empty one.
			ret._Typ = DBStoredObjectTypes.TR;
			// The duplicate-ULI_Skrot check compares only against rows already in ULI_Ulice, not
			// rows within the same batch. The log text concatenates ULI_Nazwa. ULI_Nazwa was
			// checked non-null only for non-service sessions, and the log step runs only for those
			// same sessions. The log gets the workstation's operator and STA_ID, which stay NULL
			// when HOST_NAME() matches no workstation, and it is written after the row's INSERT
			// inside the loop, keyed by the assigned ID.
			ret._Text = @"
CREATE TRIGGER AutoTrigger_ULI_Ulice_Insert
ON ULI_Ulice
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ULI_Ulice'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ULI_Ulice'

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
    IF EXISTS (SELECT i.ULI_ID FROM INSERTED i, ULI_Ulice x WHERE i.ULI_ID = x.ULI_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ULI_ID FROM INSERTED i WHERE i.ULI_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Skrót.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ULI_ID from inserted i where len(i.ULI_Skrot) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustym skrócie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ULI_ID FROM INSERTED i, ULI_Ulice x WHERE i.ULI_Skrot = x.ULI_Skrot)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim skrócie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ULI_ID FROM INSERTED i WHERE i.ULI_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa ulicy .'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ULI_ID FROM INSERTED i WHERE LEN(i.ULI_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ULI_ID FROM INSERTED i WHERE i.ULI_OBSID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Obszar.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ULI_OBSID FROM INSERTED i 
        WHERE ULI_OBSID IS NOT NULL AND ULI_OBSID NOT IN (SELECT OBS_ID FROM OBS_Obszary))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem OBS_Obszary.'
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
    WHERE TAM_TabelaNazwa = 'ULI_Ulice' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #ULI_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, ULI_ID FROM #ULI_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'ULI_Ulice', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO ULI_Ulice with (ROWLOCK) (
       ULI_ID, 
       ULI_Skrot, 
       ULI_Nazwa, 
       ULI_OBSID, 
       ULI_Uwagi, 
       ULI_Opis ) 
    SELECT
       @ustalony_id, 
       ULI_Skrot, 
       ULI_Nazwa, 
       ULI_OBSID, 
       ULI_Uwagi, 
       ULI_Opis 
    FROM #ULI_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
        SELECT
            @strObiekt = ULI_Nazwa
        FROM #ULI_Dodane 
        WHERE NrWiersza_Dodane = @nr_wiersza

        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Dodano [' +  @strObiekt + '] w tabeli [' + @NazwaTabeliMianownik + ']'
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 2,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @ustalony_id,
            @LOG_Tabela = 'ULI_Ulice',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'ULI_Ulice'

END
";
			// For example, a non-service batch with ULI_ID values 5, 0 and NULL, none clashing,
			// stores the first row as 5 and takes IDs for the other two from spPodajIDDlaTabeli.
			// It then writes three log entries keyed by those IDs and records one table change.
			// From a service session the same batch skips every check and every log entry, so a
			// row whose ID already exists goes straight to the INSERT.
			return ret;
		}
	}
}
