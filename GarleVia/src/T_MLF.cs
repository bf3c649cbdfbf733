/*
 * Builds and returns a fresh DBTable on each call that describes the MLF_MenuListaFunkcji table,
 * without touching any database. It has seven columns, a clustered primary key on MLF_ID, and a
 * foreign key from MLF_MLFIDRodzica back to MLF_ID of the same table, so rows can point at other
 * rows and form a parent-child tree. Each DBColumn, DBIndex or DBForeignKey is filled field by
 * field and only then handed to the table, so a field set after its Add call would be on an object
 * the table already holds.
 */
namespace GarleVia
{
    public class T_MLF
    {
        public static DBTable CreateTable()
        {
            var table = new DBTable();
            table._Name = "MLF_MenuListaFunkcji";
            DBColumn column = new DBColumn();
            column = new DBColumn();
            column._name = "MLF_ID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            // MLF_ID is the only column in this table given the HIDE prefix.
            column._column_prefix = DBColumnPrefixes.HIDE;
            column._friendly_name = "ID funkcji menu";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "MLF_Nazwa";
            column._type = DBTypes.NVARCHAR_50_;
            column._is_nullable = false;
            column._friendly_name = "Nazwa funkcji menu";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "MLF_NazwaOperacji";
            column._type = DBTypes.NVARCHAR_100_;
            column._is_nullable = false;
            column._friendly_name = "Nazwa operacji";
            table.AddColumn(column);
            column = new DBColumn();
            // Two required BIT flags follow, one for each place the menu function may be shown, as
            // their friendly names say.
            column._name = "MLF_CzyChef";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            column._friendly_name = "Czy widoczne w CHEF";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "MLF_CzyHotel";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            column._friendly_name = "Czy widoczne w Hotelu";
            table.AddColumn(column);
            column = new DBColumn();
            // MLF_MLFIDRodzica is the only column here that leaves _is_nullable at DBColumn's
            // default. It holds another row's MLF_ID, which the self-referencing foreign key at
            // the end enforces.
            column._name = "MLF_MLFIDRodzica";
            column._type = DBTypes.INT;
            column._friendly_name = "Identyfikator rodzica menu";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "MLF_Kolejnosc";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            // "((0))" is a default expression that evaluates to 0, so a row inserted without
            // MLF_Kolejnosc gets 0. This column has no friendly name.
            column._default_value = "((0))";
            table.AddColumn(column);
            DBIndex index = new DBIndex();
            index = new DBIndex();
            index._name = "PK_MLF_MenuListaFunkcji";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "MLF_ID", false, false);
            table.AddIndex(index);
            DBCheckConstraint constraint = new DBCheckConstraint();
            DBForeignKey key = new DBForeignKey();
            key = new DBForeignKey();
            // The parent column and the referenced column sit in the same table. For example, a
            // row with MLF_ID 7 and parent 3 can only be stored once a row with MLF_ID 3 exists.
            key._name = "FK_MLF_MenuListaFunkcji_MLF_MenuListaFunkcji";
            key._parent_column = "MLF_MLFIDRodzica";
            key._referenced_object = "MLF_MenuListaFunkcji";
            key._referenced_column = "MLF_ID";
            table.AddForeignKey(key);
            return table;
        }
    }
}
