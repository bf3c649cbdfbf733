/*
 * Produces a DBStoredObject with the T-SQL of an INSTEAD OF UPDATE trigger on dbo.PLK_Pliki. The
 * trigger validates the new rows from INSERTED and stops at the first failed rule with a severity
 * 16 error and a rollback. Otherwise it performs the update itself, row by row, through a cursor.
 * After the loop it calls dbo.spTZM_ZapiszZmiane for 'PLK_Pliki' once, whatever the number of
 * rows.
 */
using TortaDor;

namespace LorroVia
{
	public class Trigger_PLK_Update
	{
		public static DBStoredObject CreateStoredObject()
		{
			var o = new DBStoredObject();
			o._Name = "Trigger_PLK_Update";
			o._Typ = DBStoredObjectTypes.TR;
			// UPDATE(PLK_ID) is true whenever PLK_ID appears in the SET list, even with an
			// unchanged value, so such statements always fail. NULL name, kind and content are
			// rejected on every update, while empty names and duplicates are checked only when
			// PLK_Nazwa or PLK_PLRID is set. LEN ignores trailing spaces, so a name of three
			// spaces counts as empty. The duplicate test compares against rows as they stand
			// before the update, so renaming one file to another file's name under the same
			// PLK_PLRID fails. Writes to its own table inside an INSTEAD OF trigger do not fire it
			// again.
			o._Text =
@"CREATE TRIGGER [dbo].[Trigger_PLK_Update]
ON [dbo].[PLK_Pliki]
INSTEAD OF UPDATE
AS
BEGIN
    SET NOCOUNT ON

    DECLARE @Komunikat varchar(250)
    SET @Komunikat = ''
    DECLARE @NazwaTabeliMianownik varchar(50)
    SET @NazwaTabeliMianownik = 'PLK_Pliki'
    DECLARE @NazwaTabeliDopelniacz varchar(50)
    SET @NazwaTabeliDopelniacz = 'PLK_Pliki'

    IF UPDATE (PLK_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        
        RETURN
    END

    IF EXISTS (SELECT i.PLK_ID FROM INSERTED i WHERE i.PLK_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        
        RETURN
    END

    IF UPDATE (PLK_Nazwa) OR UPDATE (PLK_PLRID)
    BEGIN
        IF EXISTS (SELECT i.PLK_ID FROM INSERTED i WHERE LEN(i.PLK_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            
            RETURN
        END

        IF EXISTS (SELECT i.PLK_ID FROM INSERTED i, PLK_Pliki x 
        WHERE i.PLK_Nazwa = x.PLK_Nazwa and i.plk_plrid = x.PLK_PLRID and i.PLK_ID <> x.PLK_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takiej nazwie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            
            RETURN
        END
    END

    IF EXISTS (SELECT i.PLK_ID FROM INSERTED i WHERE i.PLK_PLRID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Rodzaj pliku do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        
        RETURN
    END

    IF EXISTS (SELECT i.PLK_ID FROM INSERTED i WHERE i.PLK_Tresc IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Zawartość do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        
        RETURN
    END

    IF UPDATE (PLK_PLRID)
    BEGIN
        IF EXISTS(SELECT i.PLK_PLRID FROM INSERTED i 
            WHERE PLK_PLRID IS NOT NULL AND PLK_PLRID NOT IN (SELECT PLR_ID FROM PLR_PlikiRodzaje))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem PLR_PlikiRodzaje.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            
            RETURN
        END
    END

    DECLARE @PLK_ID int, @PLK_Nazwa nvarchar(255), 
           @PLK_PLRID INT, @PLK_Hash NVARCHAR(256), @PLK_Wersja NVARCHAR(256)
           
    DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR
    SELECT PLK_ID, PLK_Nazwa, PLK_PLRID, PLK_Hash, PLK_Wersja
    FROM INSERTED 
    OPEN Zmienione

    WHILE 1=1
    BEGIN
        FETCH NEXT FROM Zmienione INTO 
           @PLK_ID, @PLK_Nazwa, 
           @PLK_PLRID, @PLK_Hash, @PLK_Wersja
        IF @@FETCH_STATUS <> 0
            BREAK

        UPDATE PLK_Pliki SET 
           PLK_ID = @PLK_ID, 
           PLK_Nazwa = @PLK_Nazwa, 
           PLK_PLRID = @PLK_PLRID,
           PLK_Hash = @PLK_Hash,
           PLK_Wersja = @PLK_Wersja
        WHERE PLK_ID = @PLK_ID

        UPDATE PLK_Pliki SET PLK_Tresc 
            = ( select TOP 1 i.PLK_Tresc 
                from inserted i 
                WHERE i.PLK_ID = @PLK_ID)
        WHERE PLK_ID = @PLK_ID
    END

    CLOSE Zmienione
    DEALLOCATE Zmienione

    exec dbo.spTZM_ZapiszZmiane 'PLK_Pliki'

    

END






";
			return o;
		}
	}
}
