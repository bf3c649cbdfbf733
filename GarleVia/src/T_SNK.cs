/*
 * Describes the SNK_SpisyZNaturyKategorie table as a DBTable with five non-nullable columns, two
 * indexes besides the primary key, and two foreign keys. The foreign keys tie each row to one
 * SNN_SpisyZNaturyNaglowki row and one KAT_Kategorie row. One static method builds and returns a
 * new definition on each call.
 */
namespace GarleVia
{
    public class T_SNK
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            table._Name = "SNK_SpisyZNaturyKategorie";

            #region Columns definition
            DBColumn col;

            col = new DBColumn();
            col._name = "SNK_ID";
            col._type = DBTypes.BIGINT;
            col._is_nullable = false;
            table.AddColumn(col);

            col = new DBColumn();
            col._name = "SNK_SNNID";
            col._type = DBTypes.BIGINT;
            col._is_nullable = false;
            table.AddColumn(col);

            col = new DBColumn();
            col._name = "SNK_KATID";
            col._type = DBTypes.INT;
            col._is_nullable = false;
            table.AddColumn(col);

            col = new DBColumn();
            col._name = "SNK_Timestamp";
            col._type = DBTypes.TIMESTAMP;
            col._is_nullable = false;
            table.AddColumn(col);

            col = new DBColumn();
            col._name = "SNK_CzyWyslane";
            col._type = DBTypes.BIT;
            col._is_nullable = false;
            table.AddColumn(col);
            #endregion

            #region Indexes definitions
            DBIndex idx;

            // Plain, non-unique index on SNK_SNNID alone, declared separately from the unique pair
            // index that follows.
            idx = new DBIndex();
            idx._name = "IX_SNK_SNNID";
            idx.AddField(1, "SNK_SNNID", false, false);
            table.AddIndex(idx);

            idx = new DBIndex();
            // Unique over SNK_SNNID and then SNK_KATID. With SNNID 10, category 3 may appear once,
            // and a second row holding 10 and 3 breaks the index. The pairs 10 with 4, or 11 with
            // 3, are still allowed.
            idx._name = "IX_SNK_Unikalny";
            idx._is_unique = true;
            idx.AddField(1, "SNK_SNNID", false, false);
            idx.AddField(2, "SNK_KATID", false, false);
            table.AddIndex(idx);

            // The primary key is added after the other two indexes. It is the only clustered index
            // and is keyed on SNK_ID alone.
            idx = new DBIndex();
            idx._name = "PK_SNK_SpisyZNaturyKategorie";
            idx._is_unique = true;
            idx._is_primary_key = true;
            idx._is_clustered = true;
            idx._is_constraint = true;
            idx.AddField(1, "SNK_ID", false, false);
            table.AddIndex(idx);
            #endregion

            #region Check constraint definitions
            DBCheckConstraint ck;
            #endregion

            #region Foreign key constraint definitions
            DBForeignKey fk;

            fk = new DBForeignKey();
            fk._name = "FK_SNK_SpisyZNaturyKategorie_KAT_Kategorie";
            fk._parent_column = "SNK_KATID";
            fk._referenced_object = "KAT_Kategorie";
            fk._referenced_column = "KAT_ID";
            table.AddForeignKey(fk);

            // Both columns in this foreign key and the one above are non-nullable. Every row must
            // therefore point at an existing SNN_ID and an existing KAT_ID.
            fk = new DBForeignKey();
            fk._name = "FK_SNK_SpisyZNaturyKategorie_SNN_SpisyZNaturyNaglowki";
            fk._parent_column = "SNK_SNNID";
            fk._referenced_object = "SNN_SpisyZNaturyNaglowki";
            fk._referenced_column = "SNN_ID";
            table.AddForeignKey(fk);
            #endregion

            return table;
        }
    }
}
