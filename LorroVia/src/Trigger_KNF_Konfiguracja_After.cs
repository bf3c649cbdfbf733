/*
 * Produces an AFTER INSERT, UPDATE trigger on KNF_Konfiguracja that keeps KNF_Nazwa unique and
 * stamps SEM_ZmianaParametrow after each accepted change.
 */
namespace LorroVia
{
    using System.Linq;
    using TortaDor;

    public class Trigger_KNF_Konfiguracja_After
    {
        // Metoda zwraca obiekt zawierajacy nazwe oraz tekst triggera/procedury skladowanej.
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();
            dbObj._Name ="Trigger_KNF_Konfiguracja_After";
            dbObj._Typ=DBStoredObjectTypes.TR;
            // Rows written by the statement are excluded by KNF_ID, so only names held by other
            // rows count. A clash rolls back the whole transaction before the stamp is written.
            dbObj._Text = @"CREATE TRIGGER [dbo].[Trigger_KNF_Konfiguracja_After]
ON [dbo].[KNF_Konfiguracja]
AFTER INSERT, UPDATE
AS
BEGIN
	SET NOCOUNT ON
	
	if exists(select * from KNF_Konfiguracja where KNF_Nazwa in (select KNF_Nazwa from inserted) and KNF_ID not in (select KNF_ID from inserted))
	begin
        RAISERROR('Istnieje zapis konfiguracyjny o wskazanej nazwie.', 16, 1)
        ROLLBACK TRAN
        
        RETURN
	end	
	
	
	UPDATE dbo.SEM_Semafor SET SEM_ZmianaParametrow = GETDATE()
	
END
";
            return dbObj;
        }
    }
}
