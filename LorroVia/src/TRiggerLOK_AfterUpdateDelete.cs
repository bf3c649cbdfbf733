/*
 * Builds the definition of a trigger on dbo.LOK_Lokale that removes the dashboard communication
 * rows kept for the affected locations after any delete or update. CreateStoredObject returns a
 * DBStoredObject holding the name, type TR and the SQL text, assembled line by line.
 */
using TortaDor;

namespace LorroVia
{
    public class TRiggerLOK_AfterUpdateDelete
    {   
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject myDBStoredObject = new DBStoredObject();
            myDBStoredObject._Name = "TRiggerLOK_AfterUpdateDelete";
            myDBStoredObject._Typ = DBStoredObjectTypes.TR;
            myDBStoredObject._Text = "-- =============================================" + System.Environment.NewLine;
            myDBStoredObject._Text += "-- Author:		<Author,,Name>" + System.Environment.NewLine;
            myDBStoredObject._Text += "-- Create date: <Create Date,,>" + System.Environment.NewLine;
            myDBStoredObject._Text += "-- Description:	<Description,,>" + System.Environment.NewLine;
            myDBStoredObject._Text += "-- =============================================" + System.Environment.NewLine;
            myDBStoredObject._Text += "CREATE TRIGGER TRiggerLOK_AfterUpdateDelete" + System.Environment.NewLine;
            myDBStoredObject._Text += "   ON  dbo.LOK_Lokale" + System.Environment.NewLine;
            // Update is included because Deleted then holds the pre-update rows. Editing location
            // 7 therefore drops the DAS rows with DAS_DanaID 7, just as deleting it would.
            myDBStoredObject._Text += "   AFTER DELETE,update" + System.Environment.NewLine;
            myDBStoredObject._Text += "AS " + System.Environment.NewLine;
            myDBStoredObject._Text += "BEGIN" + System.Environment.NewLine;
            // Rows are matched on both table name and id, so dashboard rows of other tables that
            // share the same id stay.
            myDBStoredObject._Text += "	DELETE FROM dbo.DAS_DashBoardKomunikacja WITH (ROWLOCK)" + System.Environment.NewLine;
            myDBStoredObject._Text += "	WHERE DAS_Tabela='LOK_Lokale' AND DAS_DanaID IN (SELECT LOK_ID FROM Deleted)" + System.Environment.NewLine;
            myDBStoredObject._Text += "END" + System.Environment.NewLine;
            return myDBStoredObject;
        }
    }
}
