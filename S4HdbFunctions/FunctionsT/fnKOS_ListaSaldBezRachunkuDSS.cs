using TortaDor;

namespace S4HdbFunctions
{
    /// <summary>
    /// The balances of a contractor not tied to a bill (KOS_DSRID empty), for a bill's printout
    /// (026 PrintSpooler, WydrukRachunku through SqlKomendy.fnKOS_ListaSaldBezRachunkuDSS:
    /// select * from dbo.fnKOS_ListaSaldBezRachunkuDSS(@DSSID, @KONID)); the printout takes the first
    /// row's columns into the bill's header. Balances belong to the contractor, so @DSSID (the merged
    /// document, DSS, the printout may be for) does not narrow them.
    /// </summary>
    public class fnKOS_ListaSaldBezRachunkuDSS
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "fnKOS_ListaSaldBezRachunkuDSS";

            dbObj._Typ = DBStoredObjectTypes.IF;

            dbObj._Text = @"CREATE FUNCTION [dbo].[fnKOS_ListaSaldBezRachunkuDSS]
(
    @DSSID int,
    @KONID int
)
RETURNS TABLE
AS
RETURN
(
    SELECT KOS_ID, KOS_KONID, KOS_KGRID, KOS_Saldo, KOS_OstatniaZmiana
    FROM KOS_KontrahenciSalda WITH (NOLOCK)
    WHERE KOS_DSRID IS NULL AND KOS_KONID = @KONID
)
";

            return (dbObj);
        }
    }
}
