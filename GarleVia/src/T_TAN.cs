/*
 * Builds an in-memory definition of the TAN_TabeleNadpisania table: six columns holding a table
 * name, a TAN_LOKNr and a TAN_STANr number, a skip flag and two clause texts, plus one index on
 * the table name. CreateTable creates a new DBTable on each call and returns it to the caller.
 */
using TortaDor;

namespace GarleVia
{
public class T_TAN
{
    public static DBTable CreateTable()
    {
        DBTable table = new DBTable();
        table._Name ="TAN_TabeleNadpisania";
        DBColumn col=new DBColumn();
		col = new DBColumn();
		col._name = "TAN_TabelaNazwa";
		col._type = DBTypes.NVARCHAR_250_;
		col._is_nullable = false;
        table.AddColumn(col);
		col = new DBColumn();
		col._name = "TAN_LOKNr";
		col._type = DBTypes.INT;
        table.AddColumn(col);
		col = new DBColumn();
		col._name = "TAN_STANr";
		col._type = DBTypes.INT;
        table.AddColumn(col);
		col = new DBColumn();
		col._name = "TAN_CzyPomijac";
		col._type = DBTypes.BIT;
		// TAN_CzyPomijac is non-nullable with "((0))" as its default, so an insert that omits it
		// stores 0 instead of failing.
		col._is_nullable = false;
		col._default_value = "((0))";
        table.AddColumn(col);
		col = new DBColumn();
		col._name = "TAN_KlauzulaDlaMaster";
		col._type = DBTypes.NVARCHAR_1000_;
        table.AddColumn(col);
		col = new DBColumn();
		col._name = "TAN_KlauzulaDlaSlave";
		col._type = DBTypes.NVARCHAR_1000_;
        table.AddColumn(col);
		DBIndex index=new DBIndex();
		index = new DBIndex();
		index._name = "IX_TAN_TabelaNazwa";
		// The index does not set _is_unique, so whether one table name may appear in several rows
		// depends on the DBIndex default.
		index.AddField(1, "TAN_TabelaNazwa", false, false);
		table.AddIndex(index);
        DBCheckConstraint chk=new DBCheckConstraint();
        DBForeignKey fk=new DBForeignKey();


        return table;
    }
}

}
