/*
 * Builds an INSTEAD OF UPDATE trigger on BIL_Bilety and returns it as a DBStoredObject. The
 * trigger first validates the whole INSERTED set, rejecting key changes, nulls in required
 * columns, an empty name, and dangling BRS or DSL references. It then walks INSERTED with a cursor
 * and writes each row itself. While doing so it fills in validity times and records the previous
 * zone when BIL_BRSID was part of the update. Unlike the ZXL and ZXZ triggers, it has no app-name
 * bypass and calls no logging procedure.
 */
using TortaDor;
namespace LorroVia
{
    /// <summary>
    /// Null checks on BIL_Nazwa, BIL_Kod, BIL_Wydany, BIL_CzyWydrukowany, BIL_CzyKodAutomatyczny
    /// and BIL_CzyWyslane run on every update. The empty-name check and the BRS_BramkiStrefy and
    /// DSL_DokumentySprzedazyLinijki existence checks run only when those columns are in the SET
    /// list. Any failure rolls back with a severity-16 error before a row is written.
    /// </summary>
    public class Trigger_BIL_Bilety_UpdateNietypowy
    {
        /// <summary>
        /// Returns a new object on each call; the SQL is stored as text and not run here.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbTrigger = new DBStoredObject();
            // Matches the bracketed name in the CREATE TRIGGER text.
            dbTrigger._Name = @"Trigger_BIL_Bilety_UpdateNietypowy";
            dbTrigger._Typ = DBStoredObjectTypes.TR;
            // @CzyZmianaStrefy is 1 whenever BIL_BRSID is in the SET list, even when its value is
            // unchanged. For each row, the stored BIL_BRSID is read before the row is overwritten.
            // If that flag is set and both validity dates are null, WaznyOd becomes now and
            // WaznyDo becomes now plus BIL_IloscMinut; a null IloscMinut leaves WaznyDo null.
            // BIL_BRSIDPoprzednia receives the stored zone when it differs from the new one,
            // treating null as 0: a move from 3 to 5 stores 3, while from null to 5 stores null.
            // BIL_CzyWyslane is reset to 0 on each written row.
            dbTrigger._Text =
@"CREATE TRIGGER [dbo].[Trigger_BIL_Bilety_UpdateNietypowy]
ON [dbo].[BIL_Bilety]
INSTEAD OF UPDATE
AS
BEGIN
    SET NOCOUNT ON
	DECLARE @CzyZmianaStrefy bit
    DECLARE @Komunikat varchar(250)
    SET @Komunikat = ''
    DECLARE @NazwaTabeliMianownik varchar(50)
    SET @NazwaTabeliMianownik = 'BIL_Bilety'
    DECLARE @NazwaTabeliDopelniacz varchar(50)
    SET @NazwaTabeliDopelniacz = 'BIL_Bilety'

    IF UPDATE (BIL_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        
        RETURN
    END
    IF UPDATE(BIL_BRSID)
    BEGIN
		SET @CzyZmianaStrefy=1
    END
    ELSE
		SET @CzyZmianaStrefy=0
    IF EXISTS (SELECT i.BIL_ID FROM INSERTED i WHERE i.BIL_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        
        RETURN
    END

    IF UPDATE (BIL_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.BIL_ID FROM INSERTED i WHERE LEN(i.BIL_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            
            RETURN
        END

    END

    IF EXISTS (SELECT i.BIL_ID FROM INSERTED i WHERE i.BIL_Kod IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        
        RETURN
    END

    IF EXISTS (SELECT i.BIL_ID FROM INSERTED i WHERE i.BIL_Wydany IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        
        RETURN
    END

    IF EXISTS (SELECT i.BIL_ID FROM INSERTED i WHERE i.BIL_CzyWydrukowany IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        
        RETURN
    END

    IF EXISTS (SELECT i.BIL_ID FROM INSERTED i WHERE i.BIL_CzyKodAutomatyczny IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        
        RETURN
    END

    IF EXISTS (SELECT i.BIL_ID FROM INSERTED i WHERE i.BIL_CzyWyslane IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        
        RETURN
    END

    IF UPDATE (BIL_BRSID)
    BEGIN
        IF EXISTS(SELECT i.BIL_BRSID FROM INSERTED i 
            WHERE BIL_BRSID IS NOT NULL AND BIL_BRSID NOT IN (SELECT BRS_ID FROM BRS_BramkiStrefy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem BRS_BramkiStrefy.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            
            RETURN
        END
    END

    IF UPDATE (BIL_DSLID)
    BEGIN
        IF EXISTS(SELECT i.BIL_DSLID FROM INSERTED i 
            WHERE BIL_DSLID IS NOT NULL AND BIL_DSLID NOT IN (SELECT DSL_ID FROM DSL_DokumentySprzedazyLinijki))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem DSL_DokumentySprzedazyLinijki.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            
            RETURN
        END
    END


    DECLARE 
           @BIL_ID int, @BIL_Nazwa nvarchar(50), @BIL_Kod nvarchar(50), 
           @BIL_Wydany smalldatetime, @BIL_WaznyOd smalldatetime, @BIL_WaznyDo smalldatetime, 
           @BIL_DataWejscia smalldatetime, @BIL_DataWyjscia smalldatetime, @BIL_IloscMinut smallint, 
           @BIL_BRSID int, @BIL_CzyWydrukowany bit, @BIL_CzyKodAutomatyczny bit, 
           @BIL_DSLID bigint,  @BIL_BRSIDPoprzednia int
    DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
           BIL_ID, BIL_Nazwa, BIL_Kod, 
           BIL_Wydany, BIL_WaznyOd, BIL_WaznyDo, 
           BIL_DataWejscia, BIL_DataWyjscia, BIL_IloscMinut, 
           BIL_BRSID, BIL_CzyWydrukowany, BIL_CzyKodAutomatyczny, 
           BIL_DSLID,BIL_BRSIDPoprzednia FROM INSERTED 
    OPEN Zmienione
	DECLARE @BRSPOPRZEDNIA INT
	
    WHILE 1=1
    BEGIN
        FETCH NEXT FROM Zmienione INTO 
           @BIL_ID, @BIL_Nazwa, @BIL_Kod, 
           @BIL_Wydany, @BIL_WaznyOd, @BIL_WaznyDo, 
           @BIL_DataWejscia, @BIL_DataWyjscia, @BIL_IloscMinut, 
           @BIL_BRSID, @BIL_CzyWydrukowany, @BIL_CzyKodAutomatyczny, 
           @BIL_DSLID, @BIL_BRSIDPoprzednia
        IF @@FETCH_STATUS <> 0
            BREAK
        SELECT @BRSPOPRZEDNIA=BIL_BRSID FROM dbo.BIL_Bilety WITH (NOLOCK) WHERE BIL_ID=@BIL_ID   
		IF @CZYZMIANASTREFY=1 AND @BIL_WaznyDo IS NULL AND @BIL_WaznyOd IS null
		BEGIN
			SET @BIL_WaznyOd=GETDATE()
			SET @BIL_waznyDO=DATEADD(MINUTE,@BIL_IloscMInut,@Bil_waznyod)
		END
        UPDATE BIL_Bilety WITH (ROWLOCK) SET 
           BIL_ID = @BIL_ID, BIL_Nazwa = @BIL_Nazwa, BIL_Kod = @BIL_Kod, 
           BIL_Wydany = @BIL_Wydany, BIL_WaznyOd = @BIL_WaznyOd, BIL_WaznyDo = @BIL_WaznyDo, 
           BIL_DataWejscia = @BIL_DataWejscia, BIL_DataWyjscia = @BIL_DataWyjscia, BIL_IloscMinut = @BIL_IloscMinut, 
           BIL_BRSID = @BIL_BRSID, BIL_CzyWydrukowany = @BIL_CzyWydrukowany, BIL_CzyKodAutomatyczny = @BIL_CzyKodAutomatyczny, 
           BIL_DSLID = @BIL_DSLID, BIL_CzyWyslane = 0 ,
           BIL_BRSIDPoprzednia=CASE WHEN ISNULL(@BRSPOPRZEDNIA,0)<>ISNULL(@BIL_BRSID,0) AND @CZYZMIANASTREFY=1 THEN @BRSPOPRZEDNIA ELSE @BIL_BRSIDPoprzednia end
        WHERE BIL_ID = @BIL_ID
    END
    CLOSE Zmienione
    DEALLOCATE Zmienione
    
END";
            return dbTrigger;
        }

    }
}
