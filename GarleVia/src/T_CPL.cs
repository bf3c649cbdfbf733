namespace GarleVia
{
    /// <summary>
    /// Describes the CPL_CennikiPozycjeLimitow table. Only its key is known: the delete trigger of 030
    /// (AutoTrigger_CPL_CennikiPozycjeLimitow_Delete) reads CPL_ID into a bigint and refuses to delete
    /// a row that CLT_CennikiPozycjeLimityTresc still points at.
    /// </summary>
    public class T_CPL
    {
        public static DBTable CreateTable()
        {
            DBTable Table = new DBTable();
            Table._Name = "CPL_CennikiPozycjeLimitow";
            DBColumn col = new DBColumn();
            col = new DBColumn();
            col._name = @"CPL_ID";
            col._type = DBTypes.BIGINT;
            col._is_nullable = false;
            Table.AddColumn(col);
            DBIndex idx = new DBIndex();
            idx = new DBIndex();
            idx._name = @"PK_CPL_CennikiPozycjeLimitow";
            idx._is_unique = true;
            idx._is_primary_key = true;
            idx._is_clustered = true;
            idx._is_constraint = true;
            idx.AddField(1, @"CPL_ID", false, false);
            Table.AddIndex(idx);
            DBCheckConstraint constr = new DBCheckConstraint();
            DBForeignKey fKey = new DBForeignKey();
            return Table;
        }
    }
}
