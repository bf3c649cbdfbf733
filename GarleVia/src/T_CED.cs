/*
 * Builds a fresh DBTable describing CED_CennikiLinijkiDlaDaty on every call and returns it to the
 * caller. The definition has seven non-nullable columns, two lookup indexes, a clustered primary
 * key on CED_ID and two foreign keys. Nothing is kept in static state, so repeated calls give
 * independent objects.
 */
namespace GarleVia
{
    public class T_CED
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            table._Name = "CED_CennikiLinijkiDlaDaty";


            // Each column is a new DBColumn filled in before AddColumn, so no two added entries
            // share one instance. The columns are added in the sequence listed.
            DBColumn column = new DBColumn();
            column = new DBColumn();
            column._name = "CED_ID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "CED_CENID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "CED_ARTID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "CED_Data";
            column._type = DBTypes.SMALLDATETIME;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "CED_Zawartosc";
            column._type = DBTypes.DECIMAL_9_3_;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "CED_Cena";
            column._type = DBTypes.DECIMAL_9_2_;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "CED_Timestamp";
            column._type = DBTypes.TIMESTAMP;
            column._is_nullable = false;
            table.AddColumn(column);
            DBIndex index = new DBIndex();
            index = new DBIndex();
            index._name = "IX_CED_CENID";
            index.AddField(1, "CED_CENID", false, false);
            table.AddIndex(index);
            // Positions 1 to 4 set the key order. A lookup can use this index when it filters on
            // CED_CENID first, then CED_ARTID, CED_Data and CED_Zawartosc.
            index = new DBIndex();
            index._name = "IX_CED_Szukanie";
            index.AddField(1, "CED_CENID", false, false);
            index.AddField(2, "CED_ARTID", false, false);
            index.AddField(3, "CED_Data", false, false);
            index.AddField(4, "CED_Zawartosc", false, false);
            table.AddIndex(index);
            // This is the only index flagged unique, primary and clustered, so CED_ID alone
            // identifies a row and rows are physically ordered by it.
            index = new DBIndex();
            index._name = "PK_CED_CennikiLinijkiDlaDaty";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "CED_ID", false, false);
            table.AddIndex(index);
            DBCheckConstraint constraint = new DBCheckConstraint();
            DBForeignKey foreignKey = new DBForeignKey();
            // Both foreign keys tie an ID column here to another table's ID column by name only.
            // The referenced object and column strings must match those tables' own definitions,
            // and renaming either means editing them here.
            foreignKey = new DBForeignKey();
            foreignKey._name = "FK_CD_CED_CennikiLinijkiDlaDaty_ART_Artykuly";
            foreignKey._parent_column = "CED_ARTID";
            foreignKey._referenced_object = "ART_Artykuly";
            foreignKey._referenced_column = "ART_ID";
            table.AddForeignKey(foreignKey);
            foreignKey = new DBForeignKey();
            foreignKey._name = "FK_CD_CED_CennikiLinijkiDlaDaty_CEN_Cenniki";
            foreignKey._parent_column = "CED_CENID";
            foreignKey._referenced_object = "CEN_Cenniki";
            foreignKey._referenced_column = "CEN_ID";
            table.AddForeignKey(foreignKey);
            return table;
        }
    }
}
