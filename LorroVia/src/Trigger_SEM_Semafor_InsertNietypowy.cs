/*
 * Builds the definition of an INSTEAD OF INSERT trigger that keeps SEM_Semafor at one row. If any
 * row already exists, the statement fails and is rolled back. Otherwise a single row with SEM_ID 1
 * is written, whatever values or number of rows were supplied.
 */
namespace LorroVia
{
    public class Trigger_SEM_Semafor_InsertNietypowy
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject obj = new TortaDor.DBStoredObject();
            obj._Name = "Trigger_SEM_Semafor_InsertNietypowy";
            obj._Typ = TortaDor.DBStoredObjectTypes.TR;
            obj._Text = @"CREATE TRIGGER [dbo].[Trigger_SEM_Semafor_InsertNietypowy]
ON dbo.SEM_Semafor
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON
IF EXISTS (SELECT * FROM dbo.SEM_Semafor)
begin
    RAISERROR('Tabela SEM_Semafor może mieć tylko jeden rekord', 16, 1)
    ROLLBACK TRAN
    
    RETURN
END
INSERT INTO SEM_Semafor (SEM_ID) VALUES (1)
END
";
            return obj;
        }
    }
}
