/*
 * Builds a trigger on SNL_SpisyZNaturyLinijki, returned as a DBStoredObject of type TR, that
 * rejects updates pointing a line at an article whose ART_CzyMagazynowany is 0.
 */
using TortaDor;

namespace LorroVia
{
    public class TriggerSNLUpdateNietypowy
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject o = new DBStoredObject();
            o._Name = "TriggerSNLUpdateNietypowy";
            o._Typ = DBStoredObjectTypes.TR;
            // UPDATE(SNL_ARTID) is true whenever the column appears in the SET list, even with an
            // unchanged value; one offending row raises a severity-16 error and rolls back the
            // whole transaction, including the caller's earlier work.
            o._Text = @"-- =============================================
-- Author:		<Author,,Name>
-- Create date: <Create Date,,>
-- Description:	<Description,,>
-- =============================================
CREATE TRIGGER [dbo].[TriggerSNLUpdateNietypowy]
   ON  dbo.SNL_SpisyZNaturyLinijki
   AFTER UPDATE
AS 
BEGIN
	IF UPDATE(SNL_ARTID)
	begin
		IF EXISTS(SELECT * FROM INSERTED JOIN dbo.ART_Artykuly with (nolock) ON SNL_ARTID=ART_ID AND ART_CzyMagazynowany=0)
		BEGIN
			DECLARE @komunikat VARCHAR(1000)
			SET @Komunikat = 'Nie można dodać artykułu niemagazynowanego do spisu z natury'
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
