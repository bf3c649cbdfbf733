/*
 * Produces an INSTEAD OF INSERT trigger on BIL_Bilety and returns it as a DBStoredObject. Unlike
 * the application-name checks elsewhere in this namespace, its checks apply to every caller. A
 * statement is rejected when it holds an ID already in the table, a null BIL_Wydany, a BIL_Wydany
 * later than a set BIL_WaznyDo, or a BIL_DSLID not found in DSL_DokumentySprzedazyLinijki. Each
 * rejection raises severity 16, rolls back and returns. Passing rows are inserted one by one, with
 * ID, bar code and name filled in where they are absent.
 */
using TortaDor;

namespace LorroVia
{
    public class Trigger_BIL_Bilety_InsertNietypowy
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject storedObject = new DBStoredObject();
            storedObject._Name = "Trigger_BIL_Bilety_InsertNietypowy";
            // In the text, equal issue and expiry dates pass, while an issue date one day after
            // BIL_WaznyDo is rejected. A null or non-positive BIL_ID becomes 1 plus the current
            // MAX(BIL_ID), which is 1 for an empty table. For example, with a maximum of 41 the
            // first such row gets 42. Each row is inserted before the next is fetched, so a second
            // such row gets 43. An empty or null BIL_Kod, after left trimming, is replaced by
            // fnEANGenerujDlaBase of the ID as text. LTRIM strips the padding STR adds, so 42 is
            // passed as '42'.
            storedObject._Typ = DBStoredObjectTypes.TR;
            // Each row is matched back by its number in a numbered copy of INSERTED, so it is
            // inserted once, under its own ID.
            storedObject._Text = @"CREATE TRIGGER [dbo].[Trigger_BIL_Bilety_InsertNietypowy]
ON [dbo].[BIL_Bilety]
INSTEAD OF INSERT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @Komunikat varchar(250)
    SET @Komunikat = ''
    DECLARE @NazwaTabeliMianownik varchar(50)
    SET @NazwaTabeliMianownik = 'BIL_Bilety'
    DECLARE @NazwaTabeliDopelniacz varchar(50)
    SET @NazwaTabeliDopelniacz = 'BIL_Bilety'

    IF EXISTS (SELECT i.BIL_ID FROM INSERTED i, BIL_Bilety x WHERE i.BIL_ID = x.BIL_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        
        RETURN
    END

    IF EXISTS (SELECT i.BIL_ID FROM INSERTED i WHERE i.BIL_Wydany IS NULL OR (i.BIL_WaznyDo IS NOT NULL and i.Bil_wydany>i.Bil_Waznydo))
    BEGIN
        SET @Komunikat = 'Niewłaściwe data wydania lub ważności biletu'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        
        RETURN
    END
    
    IF EXISTS(SELECT i.BIL_DSLID FROM INSERTED i 
        WHERE BIL_DSLID IS NOT NULL AND BIL_DSLID NOT IN (SELECT DSL_ID FROM DSL_DokumentySprzedazyLinijki))
    BEGIN
        SET @Komunikat = 'Brak określenia definicji dokumentu sprzedaży'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        
        RETURN
    END


    DECLARE @id BIGINT, @ustalony_id INT ,@NadanyKodKreskowy VARCHAR(50), @DSLID BIGINT , @ARTID INT, @nr_wiersza BIGINT
    SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #BIL_Dodane FROM INSERTED 
    DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, BIL_ID,LTRIM(ISNULL(BIL_Kod,'')), BIL_DSLID FROM #BIL_Dodane 
    OPEN Dodane

    WHILE 1=1
    BEGIN
        FETCH NEXT FROM Dodane INTO @nr_wiersza, @id,@NadanyKodKreskowy, @DSLID
        IF @@FETCH_STATUS <> 0
            BREAK
		SELECT @ARTID = DSL_ARTID FROM dbo.DSL_DokumentySprzedazyLinijki WITH (NOLOCK) WHERE dsl_id = @DSLID
		
        SET @ustalony_id = NULL
        IF ISNULL(@id,0) <= 0
        BEGIN
            SELECT @ustalony_id=1+ISNULL(MAX(BIL_ID),0) FROM dbo.BIL_Bilety
        END
        ELSE
        BEGIN
            SET @ustalony_id = @id
        END
        IF LEN(@NADanykodkreskowy)=0
        BEGIN
			/*IF @ARTID = 500004
			BEGIN
				SET @NadanyKodKreskowy=dbo.fnEANEnergyGeneruj(@ustalony_id)
			END
			ELSE*/
			begin
				SET @NadanyKodKreskowy=dbo.fnEANGenerujDlaBase(LTRIM(str(@ustalony_id)))
			end
        end
        INSERT INTO BIL_Bilety WITH (ROWLOCK)(
           BIL_ID, 
           BIL_Nazwa, 
           BIL_Kod, 
           BIL_Wydany, 
           BIL_WaznyOd, 
           BIL_WaznyDo, 
           BIL_DataWejscia, 
           BIL_DataWyjscia, 
           BIL_ILoscMinut, 
           BIL_BRSID,
           BIL_CzyWydrukowany, 
           BIL_CzyKodAutomatyczny, 
           BIL_DSLID,BIL_BRSIDPoprzednia ) 
        SELECT
           @ustalony_id, 
           CASE WHEN LEN(LTRIM(ISNULL(BIL_Nazwa,'')))>1 then BIL_Nazwa  
           --WHEN @ARTID = 500004 THEN LTRIM(dbo.fnBigInt2String(@ustalony_id%127)) 
           ELSE 'BIL'+LTRIM(dbo.fnBigInt2String(@ustalony_id)) END ,
           @NadanyKodKreskowy, 
           BIL_Wydany,
           BIL_WaznyOd,  
           BIL_WaznyDo, 
           BIL_DataWejscia,
           BIL_DataWyjscia,
           BIL_IloscMinut, 
           BIL_BRSID,
           ISNULL(BIL_CzyWydrukowany,0), 
           ISNULL(BIL_CzyKodAutomatyczny,0), 
           BIL_DSLID ,BIL_BRSIDPoprzednia
        FROM #BIL_Dodane 
        WHERE NrWiersza_Dodane = @nr_wiersza
    END
    CLOSE Dodane
    DEALLOCATE Dodane
    
END";


            // In the text, BIL_Nazwa is kept only when its trimmed length exceeds 1, so a
            // one-character name is also replaced by 'BIL' followed by fnBigInt2String of the ID.
            // Null BIL_CzyWydrukowany and BIL_CzyKodAutomatyczny are stored as 0.
            return storedObject;
        }
    }
}
