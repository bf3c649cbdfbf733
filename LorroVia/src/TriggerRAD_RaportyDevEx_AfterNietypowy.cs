/*
 * Builds a trigger definition that calls dbo.spTZM_ZapiszZmiane with the table name after every
 * insert, update or delete on dbo.RAD_RaportyDevEx. CreateStoredObject returns it as a
 * DBStoredObject of type TR.
 */
using TortaDor;

namespace LorroVia
{
    public class TriggerRAD_RaportyDevEx_AfterNietypowy
    {   
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject myDBStoredObject = new DBStoredObject();
            myDBStoredObject._Name = "TriggerRAD_RaportyDevEx_AfterNietypowy";
            myDBStoredObject._Typ = DBStoredObjectTypes.TR;
            myDBStoredObject._Text = "-- =============================================" + System.Environment.NewLine;
            myDBStoredObject._Text += "-- Author:		<Author,,Name>" + System.Environment.NewLine;
            myDBStoredObject._Text += "-- Create date: <Create Date,,>" + System.Environment.NewLine;
            myDBStoredObject._Text += "-- Description:	<Description,,>" + System.Environment.NewLine;
            myDBStoredObject._Text += "-- =============================================" + System.Environment.NewLine;
            myDBStoredObject._Text += "CREATE TRIGGER TriggerRAD_RaportyDevEx_AfterNietypowy" + System.Environment.NewLine;
            myDBStoredObject._Text += "   ON  dbo.RAD_RaportyDevEx" + System.Environment.NewLine;
            // The trigger fires once per statement, not once per row, and passes only the table
            // name. A statement touching many rows leads to a single call, and the affected rows
            // are not handed to the procedure.
            myDBStoredObject._Text += "   AFTER UPDATE, INSERT, DELETE" + System.Environment.NewLine;
            myDBStoredObject._Text += "   " + System.Environment.NewLine;
            myDBStoredObject._Text += "AS " + System.Environment.NewLine;
            myDBStoredObject._Text += "BEGIN" + System.Environment.NewLine;
            // NOCOUNT stops the trigger's own statements from adding row-count messages to the
            // caller's results.
            myDBStoredObject._Text += "	SET NOCOUNT ON;" + System.Environment.NewLine;
            myDBStoredObject._Text += "	exec dbo.spTZM_ZapiszZmiane 'RAD_RaportyDevEx'    " + System.Environment.NewLine;
            myDBStoredObject._Text += "END" + System.Environment.NewLine;
            return myDBStoredObject;
        }
    }
}
