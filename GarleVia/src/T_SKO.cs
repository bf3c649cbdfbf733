/*
 * Builds and returns a DBTable description for SKO_Skorki with two required columns and a
 * clustered primary-key index. The columns are a TINYINT identifier and an NVARCHAR(50) name. Each
 * call constructs a new DBTable.
 */
namespace GarleVia
{
    public class T_SKO
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            table._Name = "SKO_Skorki";

            DBColumn col = new DBColumn();

            col = new DBColumn();
            col._name = "SKO_ID";
            col._type = DBTypes.TINYINT;
            col._is_nullable = false;
            col._column_prefix = DBColumnPrefixes.HIDE;
            col._friendly_name = "Identyfikator tabeli ze skórkami";
            table.AddColumn(col);

            col = new DBColumn();
            col._name = "SKO_Nazwa";
            col._type = DBTypes.NVARCHAR_50_;
            col._is_nullable = false;
            col._friendly_name = "Nazwa skórki programu"; 
            col._description = "Nazwa skórki programu";   
            table.AddColumn(col);

            DBIndex inx = new DBIndex();
            inx = new DBIndex();
            inx._name = "PK_SKO_Skorki";
            inx._is_unique = true;
            inx._is_primary_key = true;
            inx._is_clustered = true;
            inx._is_constraint = true;
            // The key names its column by the string SKO_ID, so renaming that column above needs
            // the same change here.
            inx.AddField(1, "SKO_ID", false, false);
            table.AddIndex(inx);

            DBCheckConstraint chck = new DBCheckConstraint();

            DBForeignKey fk = new DBForeignKey();

            return table;
        }
    }
}
