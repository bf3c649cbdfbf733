/*
 * Builds a trigger definition that copies the VAT symbol and percentage from the VAT table onto a
 * receipt line in dbo.PFL_ParagonyFiskalneLinijki after the line is inserted or updated.
 * CreateStoredObject fills a DBStoredObject with the trigger's name, type TR and SQL text.
 */
using TortaDor;

namespace LorroVia
{
    public class TriggerPFL_UzupelnienieOpisuVAT
    {   
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject myDBStoredObject = new DBStoredObject();
            myDBStoredObject._Name = "TriggerPFL_UzupelnienieOpisuVAT";
            myDBStoredObject._Typ = DBStoredObjectTypes.TR;
            myDBStoredObject._Text = "-- =============================================" + System.Environment.NewLine;
            myDBStoredObject._Text += "-- Author:		<Author,,Name>" + System.Environment.NewLine;
            myDBStoredObject._Text += "-- Create date: <Create Date,,>" + System.Environment.NewLine;
            myDBStoredObject._Text += "-- Description:	<Description,,>" + System.Environment.NewLine;
            myDBStoredObject._Text += "-- =============================================" + System.Environment.NewLine;
            myDBStoredObject._Text += "CREATE TRIGGER TriggerPFL_UzupelnienieOpisuVAT" + System.Environment.NewLine;
            myDBStoredObject._Text += "   ON  dbo.PFL_ParagonyFiskalneLinijki" + System.Environment.NewLine;
            myDBStoredObject._Text += "   AFTER INSERT,UPDATE" + System.Environment.NewLine;
            myDBStoredObject._Text += "AS " + System.Environment.NewLine;
            myDBStoredObject._Text += "BEGIN" + System.Environment.NewLine;
            myDBStoredObject._Text += "	SET NOCOUNT ON" + System.Environment.NewLine;
            myDBStoredObject._Text += "	DECLARE @D SMALLDATETIME" + System.Environment.NewLine;
            // The date is taken once, so every line in the statement is checked against the same
            // moment. SMALLDATETIME rounds it to the minute.
            myDBStoredObject._Text += "	SET @D=GETDATE()" + System.Environment.NewLine;
            myDBStoredObject._Text += "	UPDATE dbo.PFL_ParagonyFiskalneLinijki WITH (ROWLOCK)" + System.Environment.NewLine;
            myDBStoredObject._Text += "	SET PFL_VATSymbol=VAT_Symbol,PFL_VATProcent=VAT_Procent" + System.Environment.NewLine;
            myDBStoredObject._Text += "	FROM dbo.PFL_ParagonyFiskalneLinijki " + System.Environment.NewLine;
            myDBStoredObject._Text += "	JOIN Inserted ON Inserted.PFL_ID = PFL_ParagonyFiskalneLinijki.PFL_ID" + System.Environment.NewLine;
            // The inner join means a line whose rate number has no VAT row valid at the current
            // date keeps its old symbol and percentage rather than being cleared.
            myDBStoredObject._Text += "	JOIN dbo.VAT_VAT WITH (NOLOCK) ON VAT_Nr=Inserted.PFL_StawkaVAT" + System.Environment.NewLine;
            // A rate with a null VAT_DataDo counts as valid through 2049-12-31. A rate that
            // started in the past and has no end date therefore matches today's lines. Only rows
            // with VAT_PANID 1 are used.
            myDBStoredObject._Text += "	AND @D BETWEEN VAT_DataOd AND ISNULL(VAT_DataDo,'2049-12-31') AND VAT_PANID=1" + System.Environment.NewLine;
            myDBStoredObject._Text += "END" + System.Environment.NewLine;
            return myDBStoredObject;
        }
    }
}
