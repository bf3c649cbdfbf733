/*
 * Builds the definition of ZHN_ZasobyHandloweNaglowki. Each header row has a name, a number
 * defaulting to 0, a required description, an availability flag defaulting to 0, and three image
 * reference columns whose nullability is left to the DBColumn default. Each image column,
 * ZHN_OBRID1 to ZHN_OBRID3, has its own foreign key to OBR_Obrazki.OBR_ID, and ZHN_ID is the
 * clustered primary key.
 */
using TortaDor;

namespace GarleVia
{
public class T_ZHN
{
    public static DBTable CreateTable()
    {
        DBTable table = new DBTable();
        table._Name ="ZHN_ZasobyHandloweNaglowki";
        DBColumn col=new DBColumn();
		col = new DBColumn();
		col._name = "ZHN_ID";
		col._type = DBTypes.INT;
		col._is_nullable = false;
		// ZHN_ID and ZHN_Timestamp are the two columns given the HIDE prefix, and their friendly
		// names keep a leading space as written.
		col._column_prefix =DBColumnPrefixes.HIDE;
		col._friendly_name =" ID";
        table.AddColumn(col);
		col = new DBColumn();
		col._name = "ZHN_Nazwa";
		col._type = DBTypes.NVARCHAR_50_;
		col._is_nullable = false;
		col._friendly_name ="Nazwa";
        table.AddColumn(col);
		col = new DBColumn();
		col._name = "ZHN_Nr";
		col._type = DBTypes.INT;
		col._is_nullable = false;
		col._default_value = "((0))";
		col._friendly_name ="Numer";
        table.AddColumn(col);
		col = new DBColumn();
		col._name = "ZHN_Opis";
		col._type = DBTypes.NVARCHAR_1000_;
		// ZHN_Opis is non-nullable and has no default, so each insert must supply a value for it.
		col._is_nullable = false;
		col._friendly_name ="Opis";
        table.AddColumn(col);
		col = new DBColumn();
		col._name = "ZHN_CzyDostepnyOnline";
		col._type = DBTypes.BIT;
		col._is_nullable = false;
		col._default_value = "((0))";
		col._friendly_name ="Udostępniony dla systemu ZALTAREN Hotel Online";
        table.AddColumn(col);
		col = new DBColumn();
		col._name = "ZHN_OBRID1";
		col._type = DBTypes.INT;
		col._friendly_name ="Pierwszy obrazek";
        table.AddColumn(col);
		col = new DBColumn();
		col._name = "ZHN_OBRID2";
		col._type = DBTypes.INT;
		col._friendly_name ="Drugi obrazek";
        table.AddColumn(col);
		col = new DBColumn();
		col._name = "ZHN_OBRID3";
		col._type = DBTypes.INT;
		col._friendly_name ="Trzeci obrazek";
        table.AddColumn(col);
		col = new DBColumn();
		col._name = "ZHN_Timestamp";
		col._type = DBTypes.TIMESTAMP;
		col._is_nullable = false;
		col._column_prefix =DBColumnPrefixes.HIDE;
		col._friendly_name =" Timestamp";
        table.AddColumn(col);
		DBIndex index=new DBIndex();
		index = new DBIndex();
		index._name = "PK_ZHN_ZasobyHandloweNaglowki";
		index._is_unique = true;
		index._is_primary_key = true;
		index._is_clustered = true;
		index._is_constraint = true;
		index.AddField(1, "ZHN_ID", false, false);
		table.AddIndex(index);
        DBCheckConstraint chk=new DBCheckConstraint();
        DBForeignKey fk=new DBForeignKey();
		// A separate foreign key is needed for each column, because each key constrains one
		// column. All three keys reference the same OBR_ID, so one image may fill several slots.
		// The constraint names end in nothing, 1 and 2, while the columns end in 1, 2 and 3; keep
		// this mapping when adding or renaming keys.
		fk = new DBForeignKey();
		fk._name = "FK_ZHN_ZasobyHandloweNaglowki_OBR_Obrazki";
		fk._parent_column ="ZHN_OBRID1";
		fk._referenced_object = "OBR_Obrazki";
		fk._referenced_column ="OBR_ID";
		table.AddForeignKey(fk);
		fk = new DBForeignKey();
		fk._name = "FK_ZHN_ZasobyHandloweNaglowki_OBR_Obrazki1";
		fk._parent_column ="ZHN_OBRID2";
		fk._referenced_object = "OBR_Obrazki";
		fk._referenced_column ="OBR_ID";
		table.AddForeignKey(fk);
		fk = new DBForeignKey();
		fk._name = "FK_ZHN_ZasobyHandloweNaglowki_OBR_Obrazki2";
		fk._parent_column ="ZHN_OBRID3";
		fk._referenced_object = "OBR_Obrazki";
		fk._referenced_column ="OBR_ID";
		table.AddForeignKey(fk);


        return table;
    }
}

}
