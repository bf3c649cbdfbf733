
/*
 * Describes ZXR_ZabXRoz, a table pairing a ZABID with a ROZID, as a DBTable with four non-nullable
 * columns. It gets a one-column index on each link column, a clustered primary key on ZXR_ID and a
 * foreign key from each link column. Unlike AXK_ArtXKat, no index covers the pair together or
 * marks it unique, so the same pairing can be stored more than once.
 */
namespace GarleVia
{
    public class T_ZXR
    {
        public static DBTable CreateTable()
        {
            DBTable d_table = new DBTable();

            d_table._Name = "ZXR_ZabXRoz";

            DBColumn di_column;
            di_column = new DBColumn();
            di_column._name = "ZXR_ID";
            di_column._type = DBTypes.INT;
            di_column._is_nullable = false;
            di_column._column_prefix = DBColumnPrefixes.HIDE;
            di_column._friendly_name = "<H>";
            d_table.AddColumn(di_column);

            di_column = new DBColumn();
            di_column._name = "ZXR_ZABID";
            di_column._type = DBTypes.INT;
            di_column._is_nullable = false;
            d_table.AddColumn(di_column);

            di_column = new DBColumn();
            di_column._name = "ZXR_ROZID";
            di_column._type = DBTypes.INT;
            di_column._is_nullable = false;
            di_column._friendly_name = "Rodzaj zasobu";
            d_table.AddColumn(di_column);

            di_column = new DBColumn();
            di_column._name = "ZXR_Timestamp";
            di_column._type = DBTypes.TIMESTAMP;
            di_column._is_nullable = false;
            d_table.AddColumn(di_column);

            DBIndex di_index;
            di_index = new DBIndex();
            // Each link column gets its own index, so a search from either side can use one; no
            // composite index exists.
            di_index._name = "IX_ZXR_ROZID";
            di_index.AddField(1, "ZXR_ROZID", false, false);
            d_table.AddIndex(di_index);

            di_index = new DBIndex();
            di_index._name = "IX_ZXR_ZABID";
            di_index.AddField(1, "ZXR_ZABID", false, false);
            d_table.AddIndex(di_index);

            di_index = new DBIndex();
            di_index._name = "PK_ZXZ_ZabXZas";
            di_index._is_unique = true;
            di_index._is_primary_key = true;
            di_index._is_clustered = true;
            di_index._is_constraint = true;
            di_index.AddField(1, "ZXR_ID", false, false);
            d_table.AddIndex(di_index);

            DBCheckConstraint di_check;
            DBForeignKey di_fk;
            di_fk = new DBForeignKey();

            // Both link columns are non-nullable, so every row must reference an existing ROZ_ID
            // and an existing ZAB_ID. Neither key sets a referential action.
            di_fk = new DBForeignKey();
            di_fk._name = "FK_ZXR_ZabXRoz_ROZ_RodzajeZasobow";
            di_fk._parent_column = "ZXR_ROZID";
            di_fk._referenced_object = "ROZ_RodzajeZasobow";
            di_fk._referenced_column = "ROZ_ID";
            d_table.AddForeignKey(di_fk);

            di_fk = new DBForeignKey();
            di_fk._name = "FK_ZXZ_ZabXZas_ZAB_Zabiegi";
            di_fk._parent_column = "ZXR_ZABID";
            di_fk._referenced_object = "ZAB_Zabiegi";
            di_fk._referenced_column = "ZAB_ID";
            d_table.AddForeignKey(di_fk);

            return d_table;
        }

    }
}
