/*
 * Supplies the SQL text of an INSTEAD OF INSERT trigger on HXO_OhnXObr, packed into a
 * DBStoredObject with the trigger's name and type TR. Because the trigger replaces the insert,
 * rows reach the table only through its own per-row INSERT. For connections other than the three
 * application names listed in the text, it first checks the whole batch and reads the workstation
 * and table metadata. Any failed check raises a severity-16 error and rolls back the transaction.
 * It then assigns IDs row by row and finally calls spTZM_ZapiszZmiane once.
 */
using System.Data.SqlClient;
using TortaDor;

namespace LorroVia
{
	/// <summary>
	/// Opis obiektu: HXO_OhnXObr::Tabela
	/// </summary>
	public class AutoTrigger_HXO_OhnXObr_Insert
	{
		/// <summary>
		/// Builds an INSTEAD OF INSERT trigger on HXO_OhnXObr.
		/// </summary>
		public static DBStoredObject CreateStoredObject()
		{
			// No SQL runs here; the method only builds the object, so each call returns a new
			// instance holding the same three values.
			DBStoredObject obj =
				new DBStoredObject();
			// _Name is the same string as the trigger name in the CREATE TRIGGER text, so the
			// object and the trigger it creates carry one name.
			obj._Name = "AutoTrigger_HXO_OhnXObr_Insert";
			// The head-office check depends on defaults when lookups find nothing. With no
			// STA_Stanowiska row for HOST_NAME(), CzyCentrala stays 1 and the activity date stays
			// NULL. With no TAM_TabeleMetadane row, two-way sending stays 1. In either case the
			// block cannot fire. If several workstation rows match, the most recently active one
			// is used. A NULL last-activity date becomes GETDATE(), which is below GETDATE() plus
			// eleven months, so that part of the condition holds.
			obj._Typ = DBStoredObjectTypes.TR;
			// For ordinary applications it rejects duplicate IDs, NULL or dangling OHNID and
			// OBRID, and branch inserts into one-way tables. IsBylaZmianaIstotnychPol starts at 1,
			// so every insert counts as a change. A row whose ID is NULL or zero or below gets a
			// new ID from spPodajIDDlaTabeli. Each row is matched back by its number in a numbered
			// copy of INSERTED, so it is inserted once, under its own ID.
			obj._Text = @"
CREATE TRIGGER AutoTrigger_HXO_OhnXObr_Insert
ON HXO_OhnXObr
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'HXO_OhnXObr'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'HXO_OhnXObr'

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
    IF EXISTS (SELECT i.HXO_ID FROM INSERTED i, HXO_OhnXObr x WHERE i.HXO_ID = x.HXO_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.HXO_ID FROM INSERTED i WHERE i.HXO_OHNID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Oferta hotelowa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.HXO_ID FROM INSERTED i WHERE i.HXO_OBRID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Zdjęcie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.HXO_OHNID FROM INSERTED i 
        WHERE HXO_OHNID IS NOT NULL AND HXO_OHNID NOT IN (SELECT OHN_ID FROM OHN_OfertyHoteloweNaglowki))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem OHN_OfertyHoteloweNaglowki.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.HXO_OBRID FROM INSERTED i 
        WHERE HXO_OBRID IS NOT NULL AND HXO_OBRID NOT IN (SELECT OBR_ID FROM OBR_Obrazki))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem OBR_Obrazki.'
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
    WHERE TAM_TabelaNazwa = 'HXO_OhnXObr' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #HXO_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, HXO_ID FROM #HXO_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'HXO_OhnXObr', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO HXO_OhnXObr with (ROWLOCK) (
       HXO_ID, 
       HXO_OHNID, 
       HXO_OBRID, 
       HXO_Kolejnosc ) 
    SELECT
       @ustalony_id, 
       HXO_OHNID, 
       HXO_OBRID, 
       HXO_Kolejnosc 
    FROM #HXO_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'HXO_OhnXObr'

END
";
			// ROW_NUMBER with ORDER BY (SELECT NULL) numbers INSERTED in no defined order, and
			// only the pairing of number and row matters. Example: IDs 5, 0 and NULL in one insert
			// are stored as 5 plus two IDs returned by spPodajIDDlaTabeli, with one call per row.
			// Connections under the three listed application names skip every check, so their rows
			// go straight into this loop. spTZM_ZapiszZmiane runs for them as well.
			return obj;
		}
	}
}
