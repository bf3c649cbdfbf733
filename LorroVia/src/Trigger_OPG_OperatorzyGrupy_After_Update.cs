/*
 * Builds the stored-object definition of a trigger on OPG_OperatorzyGrupy. After an update that
 * sets OPG_RodzajOperatoraInternetowego, it deletes the OPR_Operatorzy dashboard rows in
 * DAS_DashBoardKomunikacja for every operator in any updated group.
 */
using System.Data.SqlClient;
using System.Linq;
using System.Data.SqlTypes;

using TortaDor;

namespace LorroVia
{
    public class Trigger_OPG_OperatorzyGrupy_After_Update
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject stoObj = new DBStoredObject();
            stoObj._Name = "Trigger_OPG_OperatorzyGrupy_After_Update";
            stoObj._Typ = DBStoredObjectTypes.TR;
            // UPDATE() is true whenever the column is in the SET list, even if its values are
            // unchanged. Operators are matched through OPR_OPGID against the updated group IDs.
            stoObj._Text = @"-- =============================================
-- Author:		<Author,,Name>
-- Create date: <Create Date,,>
-- Description:	<Description,,>
-- =============================================
CREATE TRIGGER [dbo].[Trigger_OPG_OperatorzyGrupy_After_Update]
   ON  [dbo].[OPG_OperatorzyGrupy]
   AFTER UPDATE
AS 
BEGIN	
    IF UPDATE (OPG_RodzajOperatoraInternetowego)
    BEGIN
        DELETE FROM dbo.DAS_DashBoardKomunikacja WITH (ROWLOCK)
		WHERE DAS_Tabela='OPR_Operatorzy' AND DAS_DanaID IN (Select OPR_ID from OPR_Operatorzy WITH (NOLOCK) where OPR_OPGID in (SELECT OPG_ID FROM inserted))
    END
END
";

            return stoObj;
        }
    }
}
