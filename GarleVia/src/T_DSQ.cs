/*
 * Builds and returns a new DBTable for DSQ_DokumentySprzedazyLaczenieRachunkow, with seven
 * non-nullable columns, three indexes and a clustered primary key on DSQ_ID. The returned table
 * holds no check constraints and no foreign keys, so the BIGINT reference columns are not tied to
 * other tables by this definition.
 */
namespace GarleVia
{
    public class T_DSQ
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            table._Name = "DSQ_DokumentySprzedazyLaczenieRachunkow";


            DBColumn column = new DBColumn();
            column = new DBColumn();
            column._name = "DSQ_ID";
            column._type = DBTypes.BIGINT;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "DSQ_DSRIDGlowny";
            column._type = DBTypes.BIGINT;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "DSQ_DSRIDDolaczany";
            column._type = DBTypes.BIGINT;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "DSQ_NrRachunku";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "DSQ_DSLID";
            column._type = DBTypes.BIGINT;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "DSQ_CzyWyslane";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "DSQ_Timestamp";
            column._type = DBTypes.TIMESTAMP;
            column._is_nullable = false;
            table.AddColumn(column);
            DBIndex index = new DBIndex();
            // IX_DSQ_DSLID is unique, so a given DSQ_DSLID value can appear in at most one row.
            // Its fill factor of 80 is the percentage of each index page filled when the index is
            // built, which leaves about a fifth of each page free for later inserts.
            index = new DBIndex();
            index._name = "IX_DSQ_DSLID";
            index._is_unique = true;
            index._index_fill_factor = 80;
            index.AddField(1, "DSQ_DSLID", false, false);
            table.AddIndex(index);
            // This index is not unique, so many rows may share one DSQ_DSRIDGlowny value, and
            // lookups by that column can use it.
            index = new DBIndex();
            index._name = "IX_DSQ_DSRIDGlowny";
            index.AddField(1, "DSQ_DSRIDGlowny", false, false);
            table.AddIndex(index);
            index = new DBIndex();
            index._name = "PK_DSQ_DokumentySprzedazyLaczenieRachunkow";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "DSQ_ID", false, false);
            table.AddIndex(index);
            DBCheckConstraint constraint = new DBCheckConstraint();
            DBForeignKey foreignKey = new DBForeignKey();

            return table;
        }
    }
}
