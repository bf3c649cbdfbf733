/*
 * Produces a DBStoredObject with the T-SQL of an AFTER INSERT, UPDATE trigger on
 * dbo.ROZ_RodzajeZasobow that enforces three consistency rules. The checks are skipped when
 * APP_NAME() is one of the three listed names. Otherwise the first violated rule raises a severity
 * 16 error and rolls back the statement's transaction.
 */
using TortaDor;

namespace LorroVia
{
	public class Trigger_ROZ_RodzajeZasobow_AfterUI
	{
		public static DBStoredObject CreateStoredObject()
		{
			var o = new DBStoredObject();
			o._Name = "Trigger_ROZ_RodzajeZasobow_AfterUI";
			o._Typ = DBStoredObjectTypes.TR;
			// The rules apply in order. First, a row with Roz_CzyPokojWHotelu = 1 and
			// ROZ_CzyPokojWirtualny = 0 needs ROZ_ARTIDCalosc. Second, with
			// ROZ_CzyMoznaRezerwowacNaMiejsca = 1, the standard count may not exceed the maximum:
			// 4 and 3 fails, while 3 and 3 passes. Third, such rows that are not virtual need both
			// counts non-zero. One offending row in INSERTED rejects the whole statement.
			o._Text =
@"CREATE TRIGGER [dbo].[Trigger_ROZ_RodzajeZasobow_AfterUI]
ON dbo.ROZ_RodzajeZasobow
AFTER INSERT, UPDATE
AS
BEGIN
    SET NOCOUNT ON

    DECLARE @Komunikat varchar(250)
    SET @Komunikat = ''

    DECLARE @AppName NVARCHAR(50) 
    SET @AppName = APP_NAME() 
    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
    BEGIN 
        IF EXISTS(SELECT * FROM INSERTED i 
		    WHERE Roz_CzyPokojWHotelu=1 AND i.ROZ_CzyPokojWirtualny=0 AND ROZ_ARTIDCalosc IS NULL )
        BEGIN
            SET @Komunikat = 'Nie można dodać rodzaju zasobów hotelowych bez zdefiniowanego artykułu'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            
            RETURN
        END
	
	    declare @standardowaIlosc SMALLINT, @maksIlosc SMALLINT
	    DECLARE @czyIloscMiejsc bit

        if exists
        (
            select 1 from INSERTED
            where ROZ_CzyMoznaRezerwowacNaMiejsca = 1
            and ROZ_StandardowaIloscMiejsc > ROZ_MaksymalnaIloscMiejsc
        )
        BEGIN
            SET @Komunikat = 'Maksymalna ilość miejsc powinna być równa bądź większa niż standardowa ilość miejsc'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            
            RETURN
		END

        if exists
        (
            select 1 from INSERTED
            where ROZ_CzyMoznaRezerwowacNaMiejsca = 1 AND Inserted.ROZ_CzyPokojWirtualny=0
            and (ROZ_StandardowaIloscMiejsc = 0 or ROZ_MaksymalnaIloscMiejsc = 0)
        )
		BEGIN
			SET @Komunikat = 'Standardowa oraz maksymalna ilość miejsc nie może być równa 0'
			RAISERROR(@Komunikat, 16, 1)
			ROLLBACK TRAN
			
			RETURN
		END	
		
    end

    

END
";
			return o;
		}
	}
}
