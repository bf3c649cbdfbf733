/*
 * Builds and returns a new DBTable for FER_FunkcjeEkranuRachunku with five non-nullable columns.
 * It adds an index and a clustered primary key, both keyed on FER_ID, and no check constraints or
 * foreign keys.
 */
namespace GarleVia
{
    public class T_FER
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            table._Name = "FER_FunkcjeEkranuRachunku";


            DBColumn column = new DBColumn();
            column = new DBColumn();
            column._name = "FER_ID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            table.AddColumn(column);
            // FER_Nr and FER_Skrot have no unique index in this definition, so duplicate numbers
            // or symbols are not refused by it.
            column = new DBColumn();
            column._name = "FER_Nr";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "FER_Skrot";
            column._type = DBTypes.NCHAR_10_;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "FER_Nazwa";
            column._type = DBTypes.NVARCHAR_50_;
            column._is_nullable = false;
            table.AddColumn(column);
            // The SQL default of 0 means a row inserted without this flag starts with it cleared.
            column = new DBColumn();
            column._name = "FER_CzyZablokowana";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            column._default_value = "((0))";
            table.AddColumn(column);
            DBIndex index = new DBIndex();
            // This index is non-unique and keyed on FER_ID, the same single column the primary key
            // below uses. Uniqueness of FER_ID comes from the primary key.
            index = new DBIndex();
            index._name = "IX_FER_FunkcjeEkranuRachunku";
            index.AddField(1, "FER_ID", false, false);
            table.AddIndex(index);
            index = new DBIndex();
            index._name = "PK_FER_FunkcjeEkranuRachunku";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "FER_ID", false, false);
            table.AddIndex(index);
            DBCheckConstraint constraint = new DBCheckConstraint();
            DBForeignKey foreignKey = new DBForeignKey();

            return table;
        }
    }
}
