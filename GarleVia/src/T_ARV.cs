
/*
 * Builds an in-memory DBTable description of ARV_ArtykulyVAT by creating column, index and
 * foreign-key objects one at a time and adding each to the table. One local per kind is reused,
 * and each block assigns a fresh instance before setting fields, so objects already added are not
 * touched by later blocks. The table gets four explicitly non-nullable columns, a two-column
 * index, a clustered primary key on ARV_ID and one foreign key to ART_Artykuly.
 */
namespace GarleVia
{
    public class T_ARV
    {
        public static DBTable CreateTable()
        {
            DBTable d_table = new DBTable();

            d_table._Name = "ARV_ArtykulyVAT";

            DBColumn di_column;
            di_column = new DBColumn();
            di_column._name = "ARV_ID";
            di_column._type = DBTypes.INT;
            di_column._is_nullable = false;
            d_table.AddColumn(di_column);

            di_column = new DBColumn();
            di_column._name = "ARV_ARTID";
            di_column._type = DBTypes.INT;
            di_column._is_nullable = false;
            d_table.AddColumn(di_column);

            di_column = new DBColumn();
            di_column._name = "ARV_VATNr";
            di_column._type = DBTypes.TINYINT;
            di_column._is_nullable = false;
            d_table.AddColumn(di_column);

            di_column = new DBColumn();
            di_column._name = "ARV_Timestamp";
            di_column._type = DBTypes.TIMESTAMP;
            di_column._is_nullable = false;
            d_table.AddColumn(di_column);

            DBIndex di_index;
            di_index = new DBIndex();
            di_index._name = "IX_ARV_DODATKOWY";
            // The first AddField argument is the key position, so this index orders by ARV_ARTID
            // and then ARV_VATNr. The two trailing false flags are passed the same way for every
            // field in these table builders.
            di_index.AddField(1, "ARV_ARTID", false, false);
            di_index.AddField(2, "ARV_VATNr", false, false);
            d_table.AddIndex(di_index);

            // Only this index sets the unique, primary-key, clustered and constraint flags; the
            // one above keeps whatever DBIndex starts with.
            di_index = new DBIndex();
            di_index._name = "PK_ARV_ArtykulyVAT";
            di_index._is_unique = true;
            di_index._is_primary_key = true;
            di_index._is_clustered = true;
            di_index._is_constraint = true;
            di_index.AddField(1, "ARV_ID", false, false);
            d_table.AddIndex(di_index);

            DBCheckConstraint di_check;
            DBForeignKey di_fk;
            di_fk = new DBForeignKey();

            // No referential action is set here, so the key carries DBForeignKey's own setting,
            // and ARV_ARTID must match an existing ART_ID.
            di_fk = new DBForeignKey();
            di_fk._name = "FK_CD_ARV_ArtykulyVAT_ART_Artykuly";
            di_fk._parent_column = "ARV_ARTID";
            di_fk._referenced_object = "ART_Artykuly";
            di_fk._referenced_column = "ART_ID";
            d_table.AddForeignKey(di_fk);

            return d_table;
        }


    }
}
