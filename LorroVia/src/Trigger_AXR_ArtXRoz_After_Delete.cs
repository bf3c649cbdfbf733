/*
 * Builds the stored-object definition of a trigger that fires after rows are deleted from
 * AXR_ArtXRoz. It then deletes the DAS_DashBoardKomunikacja rows whose DAS_Tabela is 'AXR_ArtXRoz'
 * and whose DAS_DanaID matches any deleted AXR_ID.
 */
namespace LorroVia
{
    public class Trigger_AXR_ArtXRoz_After_Delete
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject dbObj = new TortaDor.DBStoredObject();
            dbObj._Name = "Trigger_AXR_ArtXRoz_After_Delete";
            dbObj._Typ = TortaDor.DBStoredObjectTypes.TR;
            // The IN (SELECT ... FROM Deleted) form covers a multi-row delete in one statement.
            dbObj._Text = @"-- =============================================
-- Author:		<Author,,Name>
-- Create date: <Create Date,,>
-- Description:	<Description,,>
-- =============================================
CREATE TRIGGER [dbo].[Trigger_AXR_ArtXRoz_After_Delete]
   ON  [dbo].[AXR_ArtXRoz]
   AFTER delete
AS 
BEGIN
	DELETE FROM dbo.DAS_DashBoardKomunikacja WITH (ROWLOCK)
	WHERE DAS_Tabela='AXR_ArtXRoz' AND DAS_DanaID IN (SELECT AXR_ID FROM Deleted)
END
";
            return dbObj;
        }
    }
}
