/*
 * Builds a trigger definition that marks the linked contractor in KON_Kontrahenci for sending
 * after raw material schema headers in dbo.SSN_SchematySurowcowNaglowki are inserted or updated.
 * CreateStoredObject returns it as a DBStoredObject of type TR, with the SQL lines joined by
 * Environment.NewLine.
 */
using TortaDor;

namespace LorroVia
{
    public class Trigger_SSN_SchematySurowcowNaglowki_AfterUI
    {   
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject myDBStoredObject = new DBStoredObject();
            myDBStoredObject._Name = "Trigger_SSN_SchematySurowcowNaglowki_AfterUI";
            myDBStoredObject._Typ = DBStoredObjectTypes.TR;
            myDBStoredObject._Text = "-- =============================================" + System.Environment.NewLine;
            myDBStoredObject._Text += "-- Author:		<Author,,Name>" + System.Environment.NewLine;
            myDBStoredObject._Text += "-- Create date: <Create Date,,>" + System.Environment.NewLine;
            myDBStoredObject._Text += "-- Description:	<Description,,>" + System.Environment.NewLine;
            myDBStoredObject._Text += "-- =============================================" + System.Environment.NewLine;
            myDBStoredObject._Text += "create TRIGGER [dbo].[Trigger_SSN_SchematySurowcowNaglowki_AfterUI] " + System.Environment.NewLine;
            myDBStoredObject._Text += "   ON  [dbo].[SSN_SchematySurowcowNaglowki]" + System.Environment.NewLine;
            // Deletes of headers do not fire the trigger, so removing a schema never flags its
            // contractor.
            myDBStoredObject._Text += "   AFTER UPDATE, INSERT" + System.Environment.NewLine;
            myDBStoredObject._Text += "AS " + System.Environment.NewLine;
            myDBStoredObject._Text += "BEGIN" + System.Environment.NewLine;
            myDBStoredObject._Text += "	SET NOCOUNT ON" + System.Environment.NewLine;
            myDBStoredObject._Text += "	DECLARE @AppName NVARCHAR(50) " + System.Environment.NewLine;
            myDBStoredObject._Text += "	SET @AppName = APP_NAME() " + System.Environment.NewLine;
            // Writes from ZALTARENSerwis, ZALTARENSerwisApp or SQLRemoting skip the flagging. Data
            // these connections write therefore does not set the send flag again.
            myDBStoredObject._Text += "	IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') " + System.Environment.NewLine;
            myDBStoredObject._Text += "	BEGIN " + System.Environment.NewLine;
            // On an update INSERTED holds the new values. Moving a header from contractor 5 to
            // contractor 8 therefore flags contractor 8 only, and contractor 5 keeps its current
            // flag.
            myDBStoredObject._Text += "		UPDATE KON_Kontrahenci WITH (ROWLOCK) SET KON_CzyWysylac = 1" + System.Environment.NewLine;
            // Every row of INSERTED is taken, so a multi-row statement
            // flags each contractor it touches. A null SSN_KONID is turned into 0.
            myDBStoredObject._Text += "		WHERE KON_ID IN (SELECT isnull(SSN_KONID,0) FROM INSERTED) " + System.Environment.NewLine;
            // Contractors already at 1 are left out of the update, so only rows that actually
            // change are written and locked.
            myDBStoredObject._Text += "		AND KON_CzyWysylac = 0" + System.Environment.NewLine;
            myDBStoredObject._Text += "	END" + System.Environment.NewLine;
            myDBStoredObject._Text += "END" + System.Environment.NewLine;
            return myDBStoredObject;
        }
    }
}
