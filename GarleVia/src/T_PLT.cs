/*
 * Returns a DBTable describing PLT_PlikiTransferow, where each row records a named transfer file
 * between a sending warehouse and an addressed warehouse. It also holds the send date, the receive
 * date, the content and a sent flag. Only the clustered primary key on PLT_ID is indexed, and no
 * foreign keys are added, so the two warehouse ID columns are not tied to MAG_Magazyny here as
 * they are in T_MXA.
 */
namespace GarleVia
{
    public class T_PLT
    {
        public static DBTable CreateTable()
        {
            var table = new DBTable();
            table._Name = "PLT_PlikiTransferow";
            DBColumn column = new DBColumn();
            column = new DBColumn();
            column._name = "PLT_ID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "PLT_Nazwa";
            column._type = DBTypes.NVARCHAR_200_;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            // Both warehouse columns are required INTs, so a file always names its sender and its
            // addressee.
            column._name = "PLT_MAGIDWysylajacy";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "PLT_MAGIDAdresat";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "PLT_DataWyslania";
            column._type = DBTypes.SMALLDATETIME;
            column._is_nullable = false;
            table.AddColumn(column);
            // The send date is required, while the receive date does not set _is_nullable to
            // false, so a row describing a file that is sent but not yet received is not ruled out
            // here.
            column = new DBColumn();
            column._name = "PLT_DataOdebrania";
            column._type = DBTypes.SMALLDATETIME;
            table.AddColumn(column);
            column = new DBColumn();
            // NVARCHAR_MAX_ is the only unbounded text type in these files and holds the file's
            // content.
            column._name = "PLT_Tresc";
            column._type = DBTypes.NVARCHAR_MAX_;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "PLT_Timestamp";
            column._type = DBTypes.TIMESTAMP;
            column._is_nullable = false;
            table.AddColumn(column);
            // Unlike NAK_CzyWyslane, OPH_CzyWyslane and PFN_CzyWyslane, this sent flag does not
            // set _is_nullable to false.
            column = new DBColumn();
            column._name = "PLT_CzyWyslane";
            column._type = DBTypes.BIT;
            table.AddColumn(column);
            DBIndex index = new DBIndex();
            index = new DBIndex();
            index._name = "PK_PLT_PlikiTransferow";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "PLT_ID", false, false);
            table.AddIndex(index);
            DBCheckConstraint constraint = new DBCheckConstraint();
            DBForeignKey key = new DBForeignKey();
            return table;
        }
    }
}
