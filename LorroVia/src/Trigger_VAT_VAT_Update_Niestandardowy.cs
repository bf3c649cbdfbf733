/*
 * Supplies, in a DBStoredObject, the SQL of an INSTEAD OF UPDATE trigger on VAT_VAT that applies
 * to every caller, with no APP_NAME() exemption. It runs in three stages. First come checks over
 * INSERTED and DELETED that stop on the first failure with an error and a rollback. Then a cursor
 * over INSERTED writes each row and spreads its start date across its period. Last comes a
 * whole-table check of periods against VAT_PanID. spTZM_ZapiszZmiane is called only after all
 * three stages pass.
 */
namespace LorroVia
{
    using TortaDor;
    /// <summary>
    /// Builds the INSTEAD OF UPDATE trigger for VAT_VAT. Changing VAT_ID is always refused, and the
    /// required fields are checked before any row is written.
    /// </summary>
    public class Trigger_VAT_VAT_Update_Niestandardowy
    {
        /// <summary>
        /// Builds and returns the definition only; no SQL runs here.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
			// Each call returns a new object with _Name, _Typ and _Text set.
			DBStoredObject dbObj = new DBStoredObject();
			// The name equals the trigger name inside the CREATE TRIGGER text assigned to _Text.
			dbObj._Name = "Trigger_VAT_VAT_Update_Niestandardowy";
			// UPDATE(VAT_ID) is true whenever VAT_ID is in the SET list, even with an unchanged
			// value, so updates must leave that column out. The negative VAT_Nr test runs only
			// when VAT_Nr is in the SET list, while the null tests cover every row.
			// VAT_CzyStawkaDlaRolnika is written without a null check. The symbol-use checks join
			// DELETED to INSERTED by VAT_ID and look only at rows whose symbol differs, so an
			// update that keeps its symbol never hits them.
			dbObj._Typ = DBStoredObjectTypes.TR;
			// A symbol change is refused while the old symbol is still used by sales lines,
			// invoice lines or stock batches, because those tables hold the symbol text and not
			// the ID. Each saved row then copies its VAT_DataOd, cut to midnight by fnGodzinaZero,
			// to every rate in the same VAT_Okres, so one period keeps a single start date. The
			// final check rolls back the whole update if any period ends up with more than one
			// VAT_PanID. VAT_DataDo is never written here.
			dbObj._Text = @"CREATE TRIGGER [dbo].[Trigger_VAT_VAT_Update_Niestandardowy]
ON [dbo].[VAT_VAT]
INSTEAD OF UPDATE
AS
BEGIN
    SET NOCOUNT ON

    DECLARE @Komunikat varchar(250)
    SET @Komunikat = ''
    DECLARE @NazwaTabeliMianownik varchar(50)
    SET @NazwaTabeliMianownik = 'VAT_VAT'
    DECLARE @NazwaTabeliDopelniacz varchar(50)
    SET @NazwaTabeliDopelniacz = 'VAT_VAT'

    IF UPDATE (VAT_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        
        RETURN
    END

    IF EXISTS (SELECT i.VAT_ID FROM INSERTED i WHERE i.VAT_Nr IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Numer do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        
        RETURN
    END

    IF UPDATE (VAT_Nr)
    BEGIN
        IF EXISTS (SELECT i.VAT_ID FROM INSERTED i WHERE i.VAT_Nr< 0)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić ujemnego numeru do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            
            RETURN
        END
    END

    IF EXISTS (SELECT i.VAT_ID FROM INSERTED i WHERE i.VAT_Symbol IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Symbol do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        
        RETURN
    END

    IF EXISTS (SELECT i.VAT_ID FROM INSERTED i WHERE i.VAT_Procent IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Procent do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        
        RETURN
    END
	if exists (select * from DSL_DokumentySprzedazyLinijki	where DSL_VATSymbol in (select D.VAT_Symbol from Deleted D join Inserted I on I.VAT_ID = D.VAT_ID AND D.VAT_Symbol <> I.VAT_Symbol))
    BEGIN
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - wykorzystanie w tabeli DSL_DokumentySprzedazyLinijki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        
        RETURN
    END
	if exists (select * from FVL_FakturyVATLinijki	where FVL_VATSymbol in (select D.VAT_Symbol from Deleted D join Inserted I on I.VAT_ID = D.VAT_ID AND D.VAT_Symbol <> I.VAT_Symbol))
    BEGIN
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - wykorzystanie w tabeli FVL_FakturyVATLinijki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        
        RETURN
    END
	if exists (select * from PTM_PartieTowarowMagazynowych	where PTM_VATSymbol in (select D.VAT_Symbol from Deleted D join Inserted I on I.VAT_ID = D.VAT_ID AND D.VAT_Symbol <> I.VAT_Symbol))
    BEGIN
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - wykorzystanie w tabeli PTM_PartieTowarowMagazynowych' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        
        RETURN
    END

    IF EXISTS (SELECT i.VAT_ID FROM INSERTED i WHERE i.VAT_DataOd IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Data od do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        
        RETURN
    END

    IF EXISTS (SELECT i.VAT_ID FROM INSERTED i WHERE i.VAT_CzyZwolniona IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy zwolniona do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        
        RETURN
    END

    IF EXISTS (SELECT i.VAT_ID FROM INSERTED i WHERE i.VAT_CzyNiePodlega IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy nie podlega do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        
        RETURN
    END




    DECLARE 
           @VAT_ID int, @VAT_Okres int, @VAT_Nr tinyint, 
           @VAT_Symbol char(3), @VAT_Procent decimal(9, 3), @VAT_DataOd smalldatetime, 
           /* @VAT_DataDo smalldatetime, -- nie podlega zmianom */ @VAT_CzyZwolniona bit, @VAT_CzyNiePodlega BIT,
           @VAT_CzyStawkaDlaRolnika bit
            
    DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
           VAT_ID, VAT_Okres, VAT_Nr, 
           VAT_Symbol, VAT_Procent, dbo.fnGodzinaZero(VAT_DataOd), 
           /* VAT_DataDo, -- nie podlega zmianom */ VAT_CzyZwolniona, VAT_CzyNiePodlega,VAT_CzyStawkaDlaRolnika FROM INSERTED 
    OPEN Zmienione

    WHILE 1=1
    BEGIN
        FETCH NEXT FROM Zmienione INTO 
           @VAT_ID, @VAT_Okres, @VAT_Nr, 
           @VAT_Symbol, @VAT_Procent, @VAT_DataOd, 
           /*@VAT_DataDo, - nie podlega zmianom */ @VAT_CzyZwolniona, @VAT_CzyNiePodlega,@VAT_CzyStawkaDlaRolnika 
        IF @@FETCH_STATUS <> 0
            BREAK

        UPDATE VAT_VAT SET 
           VAT_ID = @VAT_ID, VAT_Okres = @VAT_Okres, VAT_Nr = @VAT_Nr, 
           VAT_Symbol = @VAT_Symbol, VAT_Procent = @VAT_Procent, VAT_DataOd = @VAT_DataOd, 
           /* VAT_DataDo = @VAT_DataDo, -- nie podlega zmianom */
            VAT_CzyZwolniona = @VAT_CzyZwolniona, VAT_CzyNiePodlega = @VAT_CzyNiePodlega,
            VAT_CzyStawkaDlaRolnika =@VAT_CzyStawkaDlaRolnika
        WHERE VAT_ID = @VAT_ID

		-- ustaw ta sama date poczatkowa wszystkim stawkom z okresu
		UPDATE VAT_VAT SET
			VAT_DataOd = @VAT_DataOd
		WHERE VAT_Okres = @VAT_Okres
			AND VAT_DataOd <> @VAT_DataOd
    END

    CLOSE Zmienione
    DEALLOCATE Zmienione


	if exists 
	(
		select VAT_Okres from VAT_VAT
		group by VAT_Okres
		having max(VAT_PanID) <> MIN(VAT_PANID)	
	)
	begin
        SET @Komunikat = 'Nie moze istniec ten sam okres VAT w dwoch roznych panstwach.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        
        RETURN
	end	

    exec dbo.spTZM_ZapiszZmiane 'VAT_VAT'

    

END
";
			// Example: if one statement updates two rates of period 5 with different VAT_DataOd
			// values, each cursor pass resets the whole period. The row fetched last then decides
			// the date for all of period 5, in an order the cursor does not fix. Changing
			// VAT_Okres carries the row's date into its new period. The VAT_PanID check groups the
			// whole table, so a clash in a period this statement did not touch also rolls the
			// update back.
			return dbObj;
        }
    }
}
