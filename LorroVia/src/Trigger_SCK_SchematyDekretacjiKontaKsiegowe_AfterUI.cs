using System.Data.SqlClient;
using Microsoft.SqlServer.Server;
using TortaDor;

namespace LorroVia 
{
    /// <summary>
    /// Marks the contractor of an inserted or updated SCK row for sending, unless the service or
    /// remoting application made the change.
    /// </summary>
    public class Trigger_SCK_SchematyDekretacjiKontaKsiegowe_AfterUI
    {
        /// <summary>
        /// Every row of INSERTED is used, so a multi-row change flags each contractor it
        /// touches. A null SCK_KONID becomes 0, which is expected to match no contractor.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject StoredObject = new DBStoredObject();
			StoredObject._Name = "Trigger_SCK_SchematyDekretacjiKontaKsiegowe_AfterUI";
			StoredObject._Typ = DBStoredObjectTypes.TR;
			StoredObject._Text = @"-- =============================================
-- Author:		<Author,,Name>
-- Create date: <Create Date,,>
-- Description:	<Description,,>
-- =============================================
create TRIGGER [dbo].[Trigger_SCK_SchematyDekretacjiKontaKsiegowe_AfterUI] 
   ON  [dbo].[SCK_SchematyDekretacjiKontaKsiegowe]
   AFTER UPDATE, INSERT
AS 
BEGIN
	SET NOCOUNT ON
	DECLARE @AppName NVARCHAR(50) 
	SET @AppName = APP_NAME() 
	IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') 
	BEGIN 
		UPDATE KON_Kontrahenci WITH (ROWLOCK) SET KON_CzyWysylac = 1
		WHERE KON_ID IN (SELECT isnull(SCK_KONID,0) FROM INSERTED) 
		AND KON_CzyWysylac = 0
	END
END
";
			
			return StoredObject;
        }
    }
};
