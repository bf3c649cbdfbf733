
/*
 * Describes ZXA_ZdiXArc as a DBTable that stores one numeric and one text value for each pairing
 * of a ZDI row with an ARC row. A unique index on the (ZXA_ZDIID, ZXA_ARCID) pair allows only one
 * row per pairing, while ZXA_ID carries the clustered primary key. Two foreign keys tie the pair
 * columns to ZDI_ZywienieDiety and ARC_ArtykulyCechy.
 */
namespace GarleVia
{
    public class T_ZXA
    {
        public static DBTable CreateTable()
        {
            DBTable d_table = new DBTable();

            d_table._Name = "ZXA_ZdiXArc";

            DBColumn di_column;
            di_column = new DBColumn();
            di_column._name = "ZXA_ID";
            di_column._type = DBTypes.INT;
            di_column._is_nullable = false;
            di_column._column_prefix = DBColumnPrefixes.HIDE;
            di_column._friendly_name = " ID";
            d_table.AddColumn(di_column);

            di_column = new DBColumn();
            // Both reference columns are SMALLINT, so the IDs they hold must fit in -32768 to
            // 32767. This one is also hidden, like the identifier and the timestamp.
            di_column._name = "ZXA_ZDIID";
            di_column._type = DBTypes.SMALLINT;
            di_column._is_nullable = false;
            di_column._column_prefix = DBColumnPrefixes.HIDE;
            di_column._friendly_name = " Dieta";
            d_table.AddColumn(di_column);

            di_column = new DBColumn();
            di_column._name = "ZXA_ARCID";
            di_column._type = DBTypes.SMALLINT;
            di_column._is_nullable = false;
            di_column._friendly_name = "Cecha artykułu";
            d_table.AddColumn(di_column);

            di_column = new DBColumn();
            // Neither value column is nullable or has a default, so each insert must give both a
            // DECIMAL_19_6_ number and an NVARCHAR_100_ text.
            di_column._name = "ZXA_Wartosc";
            di_column._type = DBTypes.DECIMAL_19_6_;
            di_column._is_nullable = false;
            di_column._friendly_name = "Wartość liczbowa";
            d_table.AddColumn(di_column);

            di_column = new DBColumn();
            di_column._name = "ZXA_WartoscText";
            di_column._type = DBTypes.NVARCHAR_100_;
            di_column._is_nullable = false;
            di_column._friendly_name = "Wartość tekstowa";
            d_table.AddColumn(di_column);

            di_column = new DBColumn();
            di_column._name = "ZXA_Timestamp";
            di_column._type = DBTypes.TIMESTAMP;
            di_column._is_nullable = false;
            di_column._column_prefix = DBColumnPrefixes.HIDE;
            di_column._friendly_name = " Timestamp";
            d_table.AddColumn(di_column);

            DBIndex di_index;
            di_index = new DBIndex();
            // Because this composite index is unique, a second row with ZDIID 3 and ARCID 5 fails
            // once one exists, while ZDIID 3 with ARCID 6 is accepted.
            di_index._name = "IX_ZXA_ZDIARC";
            di_index._is_unique = true;
            di_index.AddField(1, "ZXA_ZDIID", false, false);
            di_index.AddField(2, "ZXA_ARCID", false, false);
            d_table.AddIndex(di_index);

            di_index = new DBIndex();
            di_index._name = "PK_ZXA_ZdiXArc";
            di_index._is_unique = true;
            di_index._is_primary_key = true;
            di_index._is_clustered = true;
            di_index._is_constraint = true;
            di_index.AddField(1, "ZXA_ID", false, false);
            d_table.AddIndex(di_index);

            DBCheckConstraint di_check;
            DBForeignKey di_fk;
            di_fk = new DBForeignKey();

            // Both pair columns are non-nullable, so each row must reference an existing ARC_ID
            // and an existing ZDI_ID.
            di_fk = new DBForeignKey();
            di_fk._name = "FK_ZXA_ZdiXArc_ARC_ArtykulyCechy";
            di_fk._parent_column = "ZXA_ARCID";
            di_fk._referenced_object = "ARC_ArtykulyCechy";
            di_fk._referenced_column = "ARC_ID";
            d_table.AddForeignKey(di_fk);

            di_fk = new DBForeignKey();
            di_fk._name = "FK_ZXA_ZdiXArc_ZDI_ZywienieDiety";
            di_fk._parent_column = "ZXA_ZDIID";
            di_fk._referenced_object = "ZDI_ZywienieDiety";
            di_fk._referenced_column = "ZDI_ID";
            d_table.AddForeignKey(di_fk);

            return d_table;
        }

    }
}
