/*
 * Builds the in-memory DBTable description of CLT_CennikiPozycjeLimityTresc in one static
 * CreateTable call. It adds two non-nullable BIGINT columns, then the clustered primary key on
 * CLT_ID, then the foreign key, and returns the filled object.
 */
namespace GarleVia
{
    /// <summary>
    /// Describes the CLT_CennikiPozycjeLimityTresc table, the rows under a CPL_CennikiPozycjeLimitow
    /// row. The delete trigger of CPL reads CLT_CPLID and names the foreign key below.
    /// </summary>
    public class T_CLT
    {
        public static DBTable CreateTable()
        {
            DBTable Table = new DBTable();
            Table._Name = "CLT_CennikiPozycjeLimityTresc";
            DBColumn col = new DBColumn();
            col = new DBColumn();
            col._name = @"CLT_ID";
            col._type = DBTypes.BIGINT;
            col._is_nullable = false;
            Table.AddColumn(col);
            col = new DBColumn();
            // Non-nullable, so every row must point at an existing CPL_ID.
            col._name = @"CLT_CPLID";
            col._type = DBTypes.BIGINT;
            col._is_nullable = false;
            Table.AddColumn(col);
            DBIndex idx = new DBIndex();
            idx = new DBIndex();
            idx._name = @"PK_CLT_CennikiPozycjeLimityTresc";
            idx._is_unique = true;
            idx._is_primary_key = true;
            idx._is_clustered = true;
            idx._is_constraint = true;
            // Position 1 of a single-column key.
            idx.AddField(1, @"CLT_ID", false, false);
            Table.AddIndex(idx);
            DBCheckConstraint constr = new DBCheckConstraint();
            DBForeignKey fKey = new DBForeignKey();
            fKey = new DBForeignKey();
            fKey._name = @"FK_CLT_CennikiPozycjeLimityTresc_CPL_CennikiPozycjeLimitow";
            fKey._parent_column = @"CLT_CPLID";
            fKey._referenced_object = @"CPL_CennikiPozycjeLimitow";
            fKey._referenced_column = @"CPL_ID";
            Table.AddForeignKey(fKey);
            return Table;
        }
    }
}
