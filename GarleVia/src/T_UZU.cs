/*
 * Builds the definition of UZU_UliceZamianaUlic, which pairs a UZU_ULIIDUsuwany value with a
 * UZU_ULIIDZastepujacy value under an int UZU_ID and a TIMESTAMP column. Each of the two ULI
 * columns gets its own single-column index so rows can be found from either side, and UZU_ID gets
 * the clustered primary key.
 */
using TortaDor;

namespace GarleVia
{
public class T_UZU
{
    public static DBTable CreateTable()
    {
        DBTable table = new DBTable();
        table._Name ="UZU_UliceZamianaUlic";
        DBColumn col=new DBColumn();
		col = new DBColumn();
		col._name = "UZU_ID";
		col._type = DBTypes.INT;
		col._is_nullable = false;
        table.AddColumn(col);
		col = new DBColumn();
		col._name = "UZU_ULIIDUsuwany";
		col._type = DBTypes.INT;
		col._is_nullable = false;
        table.AddColumn(col);
		col = new DBColumn();
		col._name = "UZU_ULIIDZastepujacy";
		col._type = DBTypes.INT;
		col._is_nullable = false;
        table.AddColumn(col);
		col = new DBColumn();
		// Unlike the other three columns, UZU_Timestamp does not set _is_nullable, so its
		// nullability comes from the DBColumn default.
		col._name = "UZU_Timestamp";
		col._type = DBTypes.TIMESTAMP;
        table.AddColumn(col);
		DBIndex index=new DBIndex();
		index = new DBIndex();
		index._name = "IX_UZU_ULIDODANY";
		index.AddField(1, "UZU_ULIIDZastepujacy", false, false);
		table.AddIndex(index);
		index = new DBIndex();
		index._name = "IX_UZU_ULIUSUWANY";
		index.AddField(1, "UZU_ULIIDUsuwany", false, false);
		table.AddIndex(index);
		index = new DBIndex();
		index._name = "PK_UZU_UliceZamianaUlic";
		index._is_unique = true;
		index._is_primary_key = true;
		index._is_clustered = true;
		index._is_constraint = true;
		index.AddField(1, "UZU_ID", false, false);
		table.AddIndex(index);
        DBCheckConstraint chk=new DBCheckConstraint();
        DBForeignKey fk=new DBForeignKey();


        return table;
    }
}

}
