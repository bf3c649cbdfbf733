/*
 * Produces an INSTEAD OF UPDATE trigger on ERR_ErrorsSQL that refuses key changes and null
 * ERR_Data. Otherwise it writes each updated row back itself, one row at a time, through a cursor
 * over INSERTED.
 */
namespace LorroVia
{
    using TortaDor;

    public class Trigger_ERR_ErrorsSQL_UpdateNietypowy
    {
        // Metoda zwraca obiekt zawierajacy nazwe oraz tekst triggera/procedury skladowanej.
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();
            dbObj._Name ="Trigger_ERR_ErrorsSQL_UpdateNietypowy";
            dbObj._Typ=DBStoredObjectTypes.TR;
            // UPDATE(ERR_ID) is true whenever ERR_ID appears in the SET list, even when its value
            // is unchanged, so such a statement is refused. After raising the error, the trigger
            // returns without a rollback; because it is INSTEAD OF, the requested update is simply
            // not applied. Since the key cannot change, each cursor row finds its table row by its
            // own ERR_ID, and writing ERR_ID back leaves it as it was.
            dbObj._Text = @"CREATE TRIGGER [dbo].[Trigger_ERR_ErrorsSQL_UpdateNietypowy]
ON dbo.ERR_ErrorsSQL
INSTEAD OF UPDATE
AS
BEGIN
    SET NOCOUNT ON

    DECLARE @Komunikat varchar(250)
    SET @Komunikat = ''
    DECLARE @NazwaTabeliMianownik varchar(50)
    SET @NazwaTabeliMianownik = 'ERR_ErrorsSQL'
    DECLARE @NazwaTabeliDopelniacz varchar(50)
    SET @NazwaTabeliDopelniacz = 'ERR_ErrorsSQL'

    IF UPDATE (ERR_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        
        RETURN
    END

    IF EXISTS (SELECT i.ERR_ID FROM INSERTED i WHERE i.ERR_Data IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        
        RETURN
    END


    DECLARE 
           @ERR_ID bigint, @ERR_Data smalldatetime, @ERR_NumerBledu int, 
           @ERR_NazwaProcedury varchar(200), @ERR_Linijka int, @ERR_Komunikat varchar(7000) 
    DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
           ERR_ID, ERR_Data, ERR_NumerBledu, 
           ERR_NazwaProcedury, ERR_Linijka, ERR_Komunikat FROM INSERTED 
    OPEN Zmienione

    WHILE 1=1
    BEGIN
        FETCH NEXT FROM Zmienione INTO 
           @ERR_ID, @ERR_Data, @ERR_NumerBledu, 
           @ERR_NazwaProcedury, @ERR_Linijka, @ERR_Komunikat 
        IF @@FETCH_STATUS <> 0
            BREAK

        UPDATE ERR_ErrorsSQL SET 
           ERR_ID = @ERR_ID, ERR_Data = @ERR_Data, ERR_NumerBledu = @ERR_NumerBledu, 
           ERR_NazwaProcedury = @ERR_NazwaProcedury, ERR_Linijka = @ERR_Linijka, ERR_Komunikat = @ERR_Komunikat 
        WHERE ERR_ID = @ERR_ID
    END

    CLOSE Zmienione
    DEALLOCATE Zmienione


    

END

";
            return dbObj;
        }
    }
}
