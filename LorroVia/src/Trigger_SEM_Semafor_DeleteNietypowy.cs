/*
 * Builds a trigger definition that blocks every delete from dbo.SEM_Semafor. CreateStoredObject
 * returns it as a DBStoredObject of type TR.
 */
using TortaDor;

namespace LorroVia
{
    public class Trigger_SEM_Semafor_DeleteNietypowy
    {   
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject myDBStoredObject = new DBStoredObject();
            myDBStoredObject._Name = "Trigger_SEM_Semafor_DeleteNietypowy";
            myDBStoredObject._Typ = DBStoredObjectTypes.TR;
            myDBStoredObject._Text = "create TRIGGER [dbo].[Trigger_SEM_Semafor_DeleteNietypowy]" + System.Environment.NewLine;
            myDBStoredObject._Text += "ON dbo.SEM_Semafor" + System.Environment.NewLine;
            // INSTEAD OF means the delete is never carried out. The error at severity 16 reaches
            // the caller, and the rollback ends its whole transaction. There is no application
            // check, so the service connections are blocked too.
            myDBStoredObject._Text += "INSTEAD OF DELETE" + System.Environment.NewLine;
            myDBStoredObject._Text += "AS" + System.Environment.NewLine;
            myDBStoredObject._Text += "BEGIN" + System.Environment.NewLine;
            myDBStoredObject._Text += "   RAISERROR('Usuwanie rekordow z tej tabeli niemozliwe', 16, 1)" + System.Environment.NewLine;
            myDBStoredObject._Text += "   ROLLBACK TRAN" + System.Environment.NewLine;
            myDBStoredObject._Text += "   RETURN" + System.Environment.NewLine;
            myDBStoredObject._Text += "END" + System.Environment.NewLine;
            return myDBStoredObject;
        }
    }
}
