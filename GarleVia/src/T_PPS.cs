/*
 * Builds a new DBTable object describing PPS_ProcesyProdukcyjneStatusy on each call: the table
 * name, three non-nullable columns, then a clustered primary key on PPS_ID. Nothing is kept
 * between calls.
 */
namespace GarleVia
{
    public class T_PPS
    {
        public static DBTable CreateTable()
        {
            #region Generated from TablesSchema.xml

            DBTable tTable = new DBTable();

			        tTable._Name = "PPS_ProcesyProdukcyjneStatusy";
		// tColumn only holds the column being built. Each block assigns a new DBColumn before
		// setting fields, so a _column_prefix or _friendly_name set for one column does not carry
		// into the next.
		DBColumn tColumn = new DBColumn();

		tColumn = new DBColumn();
		tColumn._name = "PPS_ID";
		tColumn._type = DBTypes.INT;
		tColumn._is_nullable = false;
		tColumn._column_prefix = DBColumnPrefixes.HIDE;
		tColumn._friendly_name = " ID";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		tColumn._name = "PPS_Nazwa";
		tColumn._type = DBTypes.NVARCHAR_50_;
		tColumn._is_nullable = false;
		tColumn._friendly_name = "Nazwa statusu";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		tColumn._name = "PPS_Timestamp";
		tColumn._type = DBTypes.TIMESTAMP;
		tColumn._is_nullable = false;
		tColumn._column_prefix = DBColumnPrefixes.HIDE;
		tColumn._friendly_name = "<H>";
		tTable.AddColumn(tColumn);

	DBIndex tIndex = new DBIndex();

		tIndex = new DBIndex();
		tIndex._name = "PK_PPS_ProcesyProdukcyjneStatusy";
		tIndex._is_unique = true;
		tIndex._is_primary_key = true;
		tIndex._is_clustered = true;
		tIndex._is_constraint = true;
		// The key has one field, PPS_ID, which the column list already marks non-nullable.
		tIndex.AddField(1, "PPS_ID", false, false);
		tTable.AddIndex(tIndex);

	DBCheckConstraint tCheckConstraint = new DBCheckConstraint();

	// No foreign key is added, so this definition ties PPS rows to no other table.
	DBForeignKey tForeignKey = new DBForeignKey();

            #endregion

            return tTable;
        }

    }
}
