
/*
 * Describes AXK_ArtXKat, a table that pairs an ARTID with a KATID, as a DBTable with columns,
 * three indexes, a check constraint and two foreign keys. Besides type and nullability, the
 * columns carry display metadata: friendly names, descriptions and a HIDE prefix on the
 * identifier. Both orderings of the pair are indexed, and the KATID-first index is the clustered
 * one, so the primary key on AXK_ID leaves _is_clustered unset.
 */
namespace GarleVia
{
    public class T_AXK
    {
        public static DBTable CreateTable()
        {
            DBTable d_table = new DBTable();

            d_table._Name = "AXK_ArtXKat";

            DBColumn di_column;
            di_column = new DBColumn();
            di_column._name = "AXK_ID";
            di_column._type = DBTypes.INT;
            di_column._is_nullable = false;
            // Of the four columns, only the identifier gets the HIDE prefix.
            di_column._column_prefix = DBColumnPrefixes.HIDE;
            di_column._friendly_name = "Indeks";
            di_column._description = " Identyfikator powiązania towarów z kategoriami.";
            d_table.AddColumn(di_column);

            di_column = new DBColumn();
            di_column._name = "AXK_ARTID";
            di_column._type = DBTypes.INT;
            di_column._is_nullable = false;
            di_column._friendly_name = "Towar";
            di_column._description = "Identyfikator towaru przypisanego do danej kategorii.";
            d_table.AddColumn(di_column);

            di_column = new DBColumn();
            di_column._name = "AXK_KATID";
            di_column._type = DBTypes.INT;
            di_column._is_nullable = false;
            di_column._friendly_name = "Kategoria";
            di_column._description = "Identyfikator kategorii, do której przypisany jest dany towar.";
            d_table.AddColumn(di_column);

            di_column = new DBColumn();
            di_column._name = "AXK_Timestamp";
            di_column._type = DBTypes.TIMESTAMP;
            di_column._is_nullable = false;
            d_table.AddColumn(di_column);

            DBIndex di_index;
            di_index = new DBIndex();
            // Two composite indexes cover the same pair in opposite orders, so a lookup can start
            // from either side: ARTID first here, KATID first in the next one.
            di_index._name = "IX_AXK_ArtKat";
            di_index.AddField(1, "AXK_ARTID", false, false);
            di_index.AddField(2, "AXK_KATID", false, false);
            d_table.AddIndex(di_index);

            di_index = new DBIndex();
            di_index._name = "IX_AXK_KatArt";
            // The table is clustered on this index rather than on the primary key below.
            di_index._is_clustered = true;
            di_index.AddField(1, "AXK_KATID", false, false);
            di_index.AddField(2, "AXK_ARTID", false, false);
            d_table.AddIndex(di_index);

            di_index = new DBIndex();
            di_index._name = "PK_AXK_ArtXKat";
            di_index._is_unique = true;
            di_index._is_primary_key = true;
            di_index._is_constraint = true;
            di_index.AddField(1, "AXK_ID", false, false);
            d_table.AddIndex(di_index);

            DBCheckConstraint di_check;
            // The text goes through as a raw SQL expression and rejects any row whose AXK_ID is 0
            // or negative; an ID of 0 fails and 1 passes.
            di_check = new DBCheckConstraint();
            di_check._name = "CK_AXK_IDWiekszeOdZera";
            di_check._text = "([AXK_ID]>(0))";
            d_table.AddCheckConstraint(di_check);

            DBForeignKey di_fk;
            di_fk = new DBForeignKey();

            // Both link columns are non-nullable and referenced here, so every pairing must name
            // an existing ART_ID and an existing KAT_ID.
            di_fk = new DBForeignKey();
            di_fk._name = "FK_CD_AXK_ArtXKat_ART_Artykuly";
            di_fk._parent_column = "AXK_ARTID";
            di_fk._referenced_object = "ART_Artykuly";
            di_fk._referenced_column = "ART_ID";
            d_table.AddForeignKey(di_fk);

            di_fk = new DBForeignKey();
            di_fk._name = "FK_CD_AXK_ArtXKat_KAT_Kategorie";
            di_fk._parent_column = "AXK_KATID";
            di_fk._referenced_object = "KAT_Kategorie";
            di_fk._referenced_column = "KAT_ID";
            d_table.AddForeignKey(di_fk);
            return d_table;
        }


    }
}
