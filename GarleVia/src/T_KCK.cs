/*
 * Builds and returns a new DBTable for KCK_KategorieCechaK with five non-nullable columns. It adds
 * a unique index on the category and text pair, a clustered primary key on KCK_ID, and a foreign
 * key to KAT_Kategorie.
 */
namespace GarleVia
{
    public class T_KCK
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            table._Name = "KCK_KategorieCechaK";


            DBColumn column = new DBColumn();
            column = new DBColumn();
            column._name = "KCK_ID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            column._column_prefix = DBColumnPrefixes.HIDE;
            column._friendly_name = " ID";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "KCK_KATID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            column._friendly_name = "Kategoria";
            table.AddColumn(column);
            // KCK_Kolejnosc defaults to 1, not 0, so rows inserted without it start at position 1.
            // Nothing here makes the value unique within a category, so several rows may share it.
            column = new DBColumn();
            column._name = "KCK_Kolejnosc";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            column._default_value = "((1))";
            column._friendly_name = "Kolejność";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "KCK_CechaK";
            column._type = DBTypes.NVARCHAR_25_;
            column._is_nullable = false;
            column._friendly_name = "Określenie";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "KCK_Timestamp";
            column._type = DBTypes.TIMESTAMP;
            column._is_nullable = false;
            table.AddColumn(column);
            DBIndex index = new DBIndex();
            // IX_KCK_Unikalny is unique on the pair (KCK_KATID, KCK_CechaK). The same KCK_CechaK
            // text may repeat across categories, but within one KCK_KATID each value appears once.
            // For example, (5, 'X') twice is refused, while (5, 'X') and (6, 'X') both fit. Unlike
            // the primary key, this index is not flagged as a constraint.
            index = new DBIndex();
            index._name = "IX_KCK_Unikalny";
            index._is_unique = true;
            index.AddField(1, "KCK_KATID", false, false);
            index.AddField(2, "KCK_CechaK", false, false);
            table.AddIndex(index);
            index = new DBIndex();
            index._name = "PK_KCK_KategorieCechaK";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "KCK_ID", false, false);
            table.AddIndex(index);
            DBCheckConstraint constraint = new DBCheckConstraint();
            DBForeignKey foreignKey = new DBForeignKey();
            foreignKey = new DBForeignKey();
            foreignKey._name = "FK_KCK_KategorieCechaK_KAT_Kategorie";
            foreignKey._parent_column = "KCK_KATID";
            foreignKey._referenced_object = "KAT_Kategorie";
            foreignKey._referenced_column = "KAT_ID";
            table.AddForeignKey(foreignKey);
            return table;
        }
    }
}
