/*
 * Builds the schema description of SKP_SkanyDokumentowPowiazania. It declares a BIGINT ID, a
 * required SKDID, three more BIGINT reference columns, a sent flag and a timestamp. The only index
 * is the clustered primary key on SKP_ID, and there are no foreign keys; the result is returned as
 * a new DBTable.
 */
namespace GarleVia
{
   public class T_SKP
   {
        public static DBTable CreateTable()
        {
            DBTable dbTable = new DBTable();
            dbTable._Name = "SKP_SkanyDokumentowPowiazania";

            DBColumn dbColumn = new DBColumn();
            dbColumn = new DBColumn();
            dbColumn._name = "SKP_ID";
            dbColumn._type = DBTypes.BIGINT;
            dbColumn._is_nullable = false;
            dbTable.AddColumn(dbColumn);

            // SKP_SKDID is required, while the three columns after it keep DBColumn's default
            // nullability. None of these four is backed by a foreign key or an index in this
            // definition.
            dbColumn = new DBColumn();
            dbColumn._name = "SKP_SKDID";
            dbColumn._type = DBTypes.BIGINT;
            dbColumn._is_nullable = false;
            dbTable.AddColumn(dbColumn);

            dbColumn = new DBColumn();
            dbColumn._name = "SKP_DMNID";
            dbColumn._type = DBTypes.BIGINT;
            dbTable.AddColumn(dbColumn);

            dbColumn = new DBColumn();
            dbColumn._name = "SKP_DSNID";
            dbColumn._type = DBTypes.BIGINT;
            dbTable.AddColumn(dbColumn);

            dbColumn = new DBColumn();
            dbColumn._name = "SKP_FVNID";
            dbColumn._type = DBTypes.BIGINT;
            dbTable.AddColumn(dbColumn);

            dbColumn = new DBColumn();
            // Unlike the BIT flags in the other tables, SKP_CzyWyslane is non-nullable with no
            // _default_value set. Unless DBColumn supplies a default, every insert must give it a
            // value.
            dbColumn._name = "SKP_CzyWyslane";
            dbColumn._type = DBTypes.BIT;
            dbColumn._is_nullable = false;
            dbTable.AddColumn(dbColumn);

            dbColumn = new DBColumn();
            dbColumn._name = "SKP_Timestamp";
            dbColumn._type = DBTypes.TIMESTAMP;
            dbColumn._is_nullable = false;
            dbTable.AddColumn(dbColumn);


            DBIndex dbIndex = new DBIndex();
            dbIndex = new DBIndex();
            dbIndex._name = "PK_SKP_SkanyDokumentowPowiazania";
            dbIndex._is_unique = true;
            dbIndex._is_primary_key = true;
            dbIndex._is_clustered = true;
            dbIndex._is_constraint = true;
            dbIndex.AddField(1, "SKP_ID", false, false);
            dbTable.AddIndex(dbIndex);

            DBCheckConstraint dbCheck = new DBCheckConstraint();
            DBForeignKey dbFKey = new DBForeignKey();

            return dbTable;
        }

   }
}
