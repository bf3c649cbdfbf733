namespace LorroVia
{
    /// <summary>
    /// Builds the INSTEAD OF INSERT trigger that assigns IDs to DSW rows.
    /// </summary>
    public class Trigger_DSW_DokumentySprzedazyWysylkiTransakcji_InsertNietypowy
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject dbObj = new TortaDor.DBStoredObject();
            dbObj._Name = "Trigger_DSW_DokumentySprzedazyWysylkiTransakcji_InsertNietypowy";
            dbObj._Typ = TortaDor.DBStoredObjectTypes.TR;
            // A cursor walks the incoming rows one by one. A DSW_ID that is NULL or not positive
            // gets a new ID from spPodajIDDlaTabeli; any other ID is kept. Each row is matched
            // back by its number in a numbered copy of INSERTED, so it is inserted once, under
            // its own ID.
            dbObj._Text = @"CREATE TRIGGER [dbo].[Trigger_DSW_DokumentySprzedazyWysylkiTransakcji_InsertNietypowy]
ON [dbo].[DSW_DokumentySprzedazyWysylkiTransakcji]
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #DSW_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, DSW_ID FROM #DSW_Dodane 
OPEN Dodane
WHILE 1=1
BEGIN
	FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
	IF @@FETCH_STATUS <> 0
		BREAK
    SET @ustalony_id = NULL
	IF ISNULL(@id,0) <= 0
	BEGIN
        EXEC spPodajIDDlaTabeli 'DSW_DokumentySprzedazyWysylkiTransakcji', @ustalony_id OUTPUT 
	END
	ELSE
	BEGIN
		SET @ustalony_id = @id
	END
	INSERT INTO DSW_DokumentySprzedazyWysylkiTransakcji (
	DSW_ID, 
	DSW_DSLID, 
	DSW_PunktyBazowe, 
	DSW_PunktyDodatkowe, 
	DSW_KodPromocyjny, 
	DSW_PunktyDodatkoweNaglowek, 
    DSW_KodPromocyjnyNaglowek, 
	DSW_DataWysylki, 
	DSW_OPRID, 
	DSW_NrPliku, 
	DSW_TrybPunktowBasic,
	DSW_NumerTransakcji,
	DSW_CzyWyslane ) 
	SELECT
	@ustalony_id, 
	DSW_DSLID, 
	DSW_PunktyBazowe, 
	DSW_PunktyDodatkowe, 
	DSW_KodPromocyjny, 
	DSW_PunktyDodatkoweNaglowek, 
	DSW_KodPromocyjnyNaglowek, 
	DSW_DataWysylki, 
	DSW_OPRID, 
	DSW_NrPliku, 
	DSW_TrybPunktowBasic,
	DSW_NumerTransakcji,
	DSW_CzyWyslane 
	FROM #DSW_Dodane 
	WHERE NrWiersza_Dodane = @nr_wiersza
end	
CLOSE Dodane
DEALLOCATE Dodane

END
";
            return dbObj;
        }
    }
}
