/*
 * Describes PRD_ProfileDokumentow as a DBTable. It adds seven columns, all set non-nullable and
 * none given a _default_value, then a clustered primary key on PRD_ID, then two foreign keys, and
 * returns a fresh object each call. The foreign keys name their columns by string, so they depend
 * on the column names spelled above.
 */
namespace GarleVia
{
    public class T_PRD
    {
        public static DBTable CreateTable()
        {
            #region Generated from TablesSchema.xml

            DBTable tTable = new DBTable();

			        tTable._Name = "PRD_ProfileDokumentow";
		DBColumn tColumn = new DBColumn();

		tColumn = new DBColumn();
		tColumn._name = "PRD_ID";
		tColumn._type = DBTypes.INT;
		tColumn._is_nullable = false;
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		tColumn._name = "PRD_Nazwa";
		tColumn._type = DBTypes.NVARCHAR_50_;
		tColumn._is_nullable = false;
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		// PRD_OPRID is INT while PRD_DORID below is TINYINT. Each must stay compatible with the
		// key it references at the end, OPR_Operatorzy.OPR_ID and DOR_DokumentyRodzaje.DOR_ID.
		tColumn._name = "PRD_OPRID";
		tColumn._type = DBTypes.INT;
		tColumn._is_nullable = false;
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		tColumn._name = "PRD_DORID";
		tColumn._type = DBTypes.TINYINT;
		tColumn._is_nullable = false;
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		tColumn._name = "PRD_Kolejny";
		tColumn._type = DBTypes.TINYINT;
		tColumn._is_nullable = false;
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		tColumn._name = "PRD_Profil";
		// PRD_Profil is the only VARCHAR_MAX_ column here and the only non-NVARCHAR text column,
		// unlike PRD_Nazwa.
		tColumn._type = DBTypes.VARCHAR_MAX_;
		tColumn._is_nullable = false;
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		tColumn._name = "PRD_Timestamp";
		tColumn._type = DBTypes.TIMESTAMP;
		tColumn._is_nullable = false;
		tTable.AddColumn(tColumn);

	DBIndex tIndex = new DBIndex();

		tIndex = new DBIndex();
		tIndex._name = "PK_PRD_ProfileDokumentow";
		tIndex._is_unique = true;
		tIndex._is_primary_key = true;
		tIndex._is_clustered = true;
		tIndex._is_constraint = true;
		tIndex.AddField(1, "PRD_ID", false, false);
		tTable.AddIndex(tIndex);

	DBCheckConstraint tCheckConstraint = new DBCheckConstraint();

	DBForeignKey tForeignKey = new DBForeignKey();

		// _parent_column must match a name added above exactly. Renaming PRD_OPRID or PRD_DORID
		// means changing the matching foreign key here as well.
		tForeignKey = new DBForeignKey();
		tForeignKey._name = "FK_CD_PRD_ProfileDokumentow_OPR_Operatorzy";
		tForeignKey._parent_column = "PRD_OPRID";
		tForeignKey._referenced_object = "OPR_Operatorzy";
		tForeignKey._referenced_column = "OPR_ID";
		tTable.AddForeignKey(tForeignKey);

		tForeignKey = new DBForeignKey();
		tForeignKey._name = "FK_PRD_ProfileDokumentow_DOR_DokumentyRodzaje";
		tForeignKey._parent_column = "PRD_DORID";
		tForeignKey._referenced_object = "DOR_DokumentyRodzaje";
		tForeignKey._referenced_column = "DOR_ID";
		tTable.AddForeignKey(tForeignKey);

            #endregion

            return tTable;
        }

    }
}
