/*
 * Produces an AFTER DELETE, UPDATE trigger on MAG_Magazyny that removes DAS_DashBoardKomunikacja
 * rows tagged 'MAG_Magazyny' whose DAS_DanaID is an affected MAG_ID. Deleted holds the rows as
 * they were before the change, so on an update the old MAG_ID is the one matched.
 */
using TortaDor;

namespace LorroVia
{
    public class TriggerMAG_NietypowyPODELETEUPDATE
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject storedObject = new DBStoredObject();
            storedObject._Name = "TriggerMAG_NietypowyPODELETEUPDATE";
            storedObject._Typ = DBStoredObjectTypes.TR;
            storedObject._Text = @"-- =============================================
-- Author:		<Author,,Name>
-- Create date: <Create Date,,>
-- Description:	<Description,,>
-- =============================================
CREATE TRIGGER TriggerMAG_NietypowyPODELETEUPDATE
   ON  dbo.MAG_Magazyny 
   AFTER DELETE,UPDATE
 AS 
BEGIN
DELETE FROM dbo.DAS_DashBoardKomunikacja WITH (ROWLOCK)
WHERE DAS_Tabela='MAG_Magazyny' AND DAS_DanaID IN (SELECT MAG_ID FROM Deleted)
END
";


            return storedObject;
        }
    }
}
