/*
 * Builds a trigger definition that stamps the current time into SEM_ZmianaArtykulow of
 * dbo.SEM_Semafor whenever rows are deleted from dbo.AXK_ArtXKat. CreateStoredObject returns it as
 * a DBStoredObject of type TR.
 */
using TortaDor;

namespace LorroVia
{
    public class Trigger_AXK_After_Delete
    {   
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject myDBStoredObject = new DBStoredObject();
            myDBStoredObject._Name = "Trigger_AXK_After_Delete";
            myDBStoredObject._Typ = DBStoredObjectTypes.TR;
            myDBStoredObject._Text = "-- =============================================" + System.Environment.NewLine;
            myDBStoredObject._Text += "-- Author:		<Author,,Name>" + System.Environment.NewLine;
            myDBStoredObject._Text += "-- Create date: <Create Date,,>" + System.Environment.NewLine;
            myDBStoredObject._Text += "-- Description:	<Description,,>" + System.Environment.NewLine;
            myDBStoredObject._Text += "-- =============================================" + System.Environment.NewLine;
            myDBStoredObject._Text += "CREATE TRIGGER Trigger_AXK_After_Delete" + System.Environment.NewLine;
            myDBStoredObject._Text += "   ON  dbo.AXK_ArtXKat" + System.Environment.NewLine;
            // Only deletes fire it, so inserts and updates of AXK_ArtXKat leave the timestamp
            // alone. It runs once per delete statement, whatever the row count.
            myDBStoredObject._Text += "   AFTER Delete" + System.Environment.NewLine;
            myDBStoredObject._Text += "AS " + System.Environment.NewLine;
            myDBStoredObject._Text += "BEGIN" + System.Environment.NewLine;
            myDBStoredObject._Text += "	SET NOCOUNT ON;" + System.Environment.NewLine;
            // The update has no WHERE, so every SEM_Semafor row gets the same time. Deleting from
            // SEM_Semafor is itself blocked by Trigger_SEM_Semafor_DeleteNietypowy.
            myDBStoredObject._Text += "	UPDATE dbo.SEM_Semafor WITH (ROWLOCK) SET SEM_ZmianaArtykulow=GETDATE()" + System.Environment.NewLine;
            myDBStoredObject._Text += "END" + System.Environment.NewLine;
            return myDBStoredObject;
        }
    }
}
