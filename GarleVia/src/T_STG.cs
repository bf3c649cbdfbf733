/*
 * Builds a DBTable description for STG_SrodkiTrwaleGrupy in the same shape as the SPT builder. It
 * has a required TINYINT identifier, a required NVARCHAR(50) name, and a clustered, unique
 * primary-key constraint over the identifier alone.
 */
namespace GarleVia
{
    public class T_STG
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            table._Name = "STG_SrodkiTrwaleGrupy";

            DBColumn col = new DBColumn();

            col = new DBColumn();
            col._name = "STG_ID";
            col._type = DBTypes.TINYINT;
            col._is_nullable = false;
            table.AddColumn(col);

            col = new DBColumn();
            col._name = "STG_Nazwa";
            col._type = DBTypes.NVARCHAR_50_;
            col._is_nullable = false;
            table.AddColumn(col);

            DBIndex inx = new DBIndex();
            inx = new DBIndex();
            inx._name = "PK_STG_SrodkiTrwaleGrupy";
            inx._is_unique = true;
            inx._is_primary_key = true;
            inx._is_clustered = true;
            inx._is_constraint = true;
            // Only STG_ID goes into the key, so the index itself does not stop two rows from
            // sharing the same STG_Nazwa.
            inx.AddField(1, "STG_ID", false, false);
            table.AddIndex(inx);

            DBCheckConstraint chck = new DBCheckConstraint();

            DBForeignKey fk = new DBForeignKey();

            return table;
        }
    }
}
