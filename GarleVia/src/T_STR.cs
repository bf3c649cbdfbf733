
/*
 * Returns a DBTable with two NOT NULL columns and a clustered primary key on STR_ID. Columns are
 * added first, then the key index.
 */
namespace GarleVia
{
    /// <summary>
    /// Builds the lookup table of fixed asset operation types, holding an id and a name.
    /// </summary>
    public class T_STR
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();

            table._Name = "STR_SrodkiTrwaleRodzajeOperacji";

            { //STR_ID
                DBColumn column = new DBColumn();
                column._name = "STR_ID";
                column._type = DBTypes.INT;
                // No default or identity is set, so each insert must give an id, and the primary
                // key rejects repeats.
                column._is_nullable = false;
                table.AddColumn(column);
            }

            { //STR_Nazwa
                DBColumn column = new DBColumn();
                // The name is neither indexed nor unique, so two operation types may share one.
                column._name = "STR_Nazwa";
                column._type = DBTypes.NVARCHAR_50_;
                column._is_nullable = false;
                table.AddColumn(column);
            }

            { //PK_STR_SrodkiTrwaleRodzajeOperacji
                DBIndex index = new DBIndex();
                index._name = "PK_STR_SrodkiTrwaleRodzajeOperacji";
                index._is_unique = true;
                index._is_primary_key = true;
                index._is_clustered = true;
                index._is_constraint = true;
                index.AddField(1, "STR_ID");
                table.AddIndex(index);
            }

            return table;
        }
    }
}
