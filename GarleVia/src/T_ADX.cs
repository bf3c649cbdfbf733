namespace GarleVia
{
    /// <summary>
    /// Describes the ADX_AleDokXtypy table. Only its key is known: the branch-sync trigger of 030
    /// (AutoTrigger_ADX_AleDokXtypy_Insert_Komunikacja) matches ADX_ID with KMR_TabelaID, a bigint.
    /// </summary>
    public class T_ADX
    {
        public static DBTable CreateTable()
        {
            DBTable Table = new DBTable();
            Table._Name = "ADX_AleDokXtypy";
            DBColumn col = new DBColumn();
            col = new DBColumn();
            col._name = @"ADX_ID";
            col._type = DBTypes.BIGINT;
            col._is_nullable = false;
            Table.AddColumn(col);
            DBIndex idx = new DBIndex();
            idx = new DBIndex();
            idx._name = @"PK_ADX_AleDokXtypy";
            idx._is_unique = true;
            idx._is_primary_key = true;
            idx._is_clustered = true;
            idx._is_constraint = true;
            idx.AddField(1, @"ADX_ID", false, false);
            Table.AddIndex(idx);
            DBCheckConstraint constr = new DBCheckConstraint();
            DBForeignKey fKey = new DBForeignKey();
            return Table;
        }
    }
}
