/*
 * Produces a DBStoredObject whose text is an INSTEAD OF INSERT trigger for
 * SSS_StanowiskaSprzedazyStruktura, so every insert into that table runs through the trigger body
 * instead of going straight into the table. When APP_NAME() is not one of three service names, the
 * trigger first checks the whole batch. It stops with RAISERROR and ROLLBACK on the first rule
 * that fails. It then copies INSERTED into a numbered temp table and walks it with a cursor,
 * giving each row an ID and inserting it one row at a time. Per-row audit logging follows the same
 * app-name test. spTZM_ZapiszZmiane runs once at the end for every caller.
 */
using TortaDor;

namespace LorroVia
{
	/// <summary>
	/// Builds the INSTEAD OF INSERT trigger for SSS_StanowiskaSprzedazyStruktura, which validates
	/// new rows, assigns IDs and writes the audit log.
	/// </summary>
	public class AutoTrigger_SSS_StanowiskaSprzedazyStruktura_Insert
	{

		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject storedObject = new DBStoredObject();
			// Must equal the name after CREATE TRIGGER in _Text below, because no code ties the
			// two strings together, so a rename has to change both.
			storedObject._Name = "AutoTrigger_SSS_StanowiskaSprzedazyStruktura_Insert";
			// TR marks this object as a trigger among DBStoredObjectTypes.
			storedObject._Typ = TortaDor.DBStoredObjectTypes.TR;
			// The uniqueness checks on ID, name, number and abbreviation compare INSERTED only
			// against rows already in the table, since an INSTEAD OF trigger has not yet written
			// the new ones. The branch-only rule fires only when three things hold. The
			// workstation found by HOST_NAME() must have VSSP_CzyCentrala 0. The
			// TAM_TabeleMetadane flags must read two-way off, non-deletable off and send-data on.
			// If no STA_Stanowiska row matches, @runCzyCentrala keeps its default of 1 and the
			// insert passes. In the cursor, an SSS_ID of NULL, 0 or -5 fails ISNULL(@id,0) > 0 and
			// takes a new value from spPodajIDDlaTabeli, while 57 is kept as given.
			storedObject._Text = @"
CREATE TRIGGER AutoTrigger_SSS_StanowiskaSprzedazyStruktura_Insert
ON SSS_StanowiskaSprzedazyStruktura
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'SSS_StanowiskaSprzedazyStruktura'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'SSS_StanowiskaSprzedazyStruktura'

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
    IF EXISTS (SELECT i.SSS_ID FROM INSERTED i, SSS_StanowiskaSprzedazyStruktura x WHERE i.SSS_ID = x.SSS_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SSS_ID FROM INSERTED i WHERE i.SSS_SSGID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Grupa stanowisk sprzedaży.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SSS_ID FROM INSERTED i WHERE i.SSS_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SSS_ID FROM INSERTED i WHERE LEN(i.SSS_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SSS_ID FROM INSERTED i, SSS_StanowiskaSprzedazyStruktura x WHERE i.SSS_Nazwa = x.SSS_Nazwa)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takiej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SSS_ID FROM INSERTED i WHERE i.SSS_Nr IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Numer.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SSS_ID FROM INSERTED i WHERE i.SSS_Nr< 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o niedodatnim numerze.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SSS_ID FROM INSERTED i, SSS_StanowiskaSprzedazyStruktura x WHERE i.SSS_Nr = x.SSS_Nr)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim numerze.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SSS_ID FROM INSERTED i WHERE i.SSS_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Skrót.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SSS_ID from inserted i where len(i.SSS_Skrot) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustym skrócie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SSS_ID FROM INSERTED i, SSS_StanowiskaSprzedazyStruktura x WHERE i.SSS_Skrot = x.SSS_Skrot)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim skrócie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SSS_ID FROM INSERTED i WHERE i.SSS_Opis IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Opis.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SSS_SSGID FROM INSERTED i 
        WHERE SSS_SSGID IS NOT NULL AND SSS_SSGID NOT IN (SELECT SSG_ID FROM SSG_StanowiskaSprzedazyGrupy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SSG_StanowiskaSprzedazyGrupy.'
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
    WHERE TAM_TabelaNazwa = 'SSS_StanowiskaSprzedazyStruktura' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #SSS_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, SSS_ID FROM #SSS_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'SSS_StanowiskaSprzedazyStruktura', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO SSS_StanowiskaSprzedazyStruktura with (ROWLOCK) (
       SSS_ID, 
       SSS_SSGID, 
       SSS_Nazwa, 
       SSS_Nr, 
       SSS_Skrot, 
       SSS_Opis ) 
    SELECT
       @ustalony_id, 
       SSS_SSGID, 
       SSS_Nazwa, 
       SSS_Nr, 
       SSS_Skrot, 
       SSS_Opis 
    FROM #SSS_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
        SELECT
            @strObiekt = SSS_Nazwa
        FROM #SSS_Dodane 
        WHERE NrWiersza_Dodane = @nr_wiersza

        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Dodano [' +  @strObiekt + '] w tabeli [' + @NazwaTabeliMianownik + ']'
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 2,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @ustalony_id,
            @LOG_Tabela = 'SSS_StanowiskaSprzedazyStruktura',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'SSS_StanowiskaSprzedazyStruktura'

END
";
			// The returned object only carries the CREATE TRIGGER text, and nothing in this method
			// touches the database.
			return storedObject;
		}

	}
}
