/*
 * Builds the definition of the TOK_Tokeny table: six non-nullable columns holding a BIGINT id, a
 * text identifier, the TOK_OPRID and TOK_STAID numbers, and two SMALLDATETIME values, TOK_Wydany
 * and TOK_WaznyDo. Three indexes are attached: a unique one over TOK_OPRID with TOK_STAID, a
 * lookup index on the identifier, and the clustered primary key on TOK_ID.
 */
using TortaDor;

namespace GarleVia
{
public class T_TOK
{
    public static DBTable CreateTable()
    {
        DBTable table = new DBTable();
        table._Name ="TOK_Tokeny";
        DBColumn col=new DBColumn();
		col = new DBColumn();
		col._name = "TOK_ID";
		col._type = DBTypes.BIGINT;
		col._is_nullable = false;
        table.AddColumn(col);
		col = new DBColumn();
		col._name = "TOK_Identyfikator";
		col._type = DBTypes.VARCHAR_50_;
		col._is_nullable = false;
        table.AddColumn(col);
		col = new DBColumn();
		col._name = "TOK_OPRID";
		col._type = DBTypes.INT;
		col._is_nullable = false;
        table.AddColumn(col);
		col = new DBColumn();
		col._name = "TOK_STAID";
		col._type = DBTypes.INT;
		col._is_nullable = false;
        table.AddColumn(col);
		col = new DBColumn();
		col._name = "TOK_WaznyDo";
		col._type = DBTypes.SMALLDATETIME;
		col._is_nullable = false;
        table.AddColumn(col);
		col = new DBColumn();
		col._name = "TOK_Wydany";
		col._type = DBTypes.SMALLDATETIME;
		col._is_nullable = false;
        table.AddColumn(col);
		DBIndex index=new DBIndex();
		index = new DBIndex();
		index._name = "IX_TOK_STAIDOPRID";
		// Because this index is unique, each TOK_OPRID and TOK_STAID pair can hold only one row,
		// so a second row for OPRID 5 with STAID 2 is rejected.
		index._is_unique = true;
		index.AddField(1, "TOK_OPRID", false, false);
		index.AddField(2, "TOK_STAID", false, false);
		table.AddIndex(index);
		index = new DBIndex();
		index._name = "IX_TOK_Token";
		index.AddField(1, "TOK_Identyfikator", false, false);
		table.AddIndex(index);
		index = new DBIndex();
		index._name = "PK_TOK_Tokeny";
		index._is_unique = true;
		index._is_primary_key = true;
		index._is_clustered = true;
		index._is_constraint = true;
		index.AddField(1, "TOK_ID", false, false);
		table.AddIndex(index);
        DBCheckConstraint chk=new DBCheckConstraint();
        DBForeignKey fk=new DBForeignKey();


        return table;
    }
}

}
