/*
 * Describes TAS_TabeleSynchronizacja as a DBTable with four required columns added in order. A
 * clustered primary key on TAS_ID follows, and no foreign keys are added.
 */
namespace GarleVia {
    public class T_TAS
    {
        public static DBTable CreateTable() {
            DBTable tab = new DBTable();
            tab._Name = "TAS_TabeleSynchronizacja";
            DBColumn field = new DBColumn();

            field = new DBColumn();
            field._name = "TAS_ID";
            field._type = DBTypes.INT;
            field._is_nullable = false;
            tab.AddColumn(field);

            field = new DBColumn();
            field._name = "TAS_Tabela";
            // CHAR_3_ fits exactly three characters, the length of prefixes such as SAT or TKL
            // that begin the table names described here.
            field._type = DBTypes.CHAR_3_;
            field._is_nullable = false;
            tab.AddColumn(field);

            field = new DBColumn();
            field._name = "TAS_OstatniTimestamp";
            // Typed BIGINT, unlike TAS_Timestamp below, which uses TIMESTAMP. A BIGINT has eight
            // bytes, the same size as a SQL Server rowversion value.
            field._type = DBTypes.BIGINT;
            field._is_nullable = false;
            tab.AddColumn(field);

            field = new DBColumn();
            field._name = "TAS_Timestamp";
            field._type = DBTypes.TIMESTAMP;
            field._is_nullable = false;
            tab.AddColumn(field);

            DBIndex index = new DBIndex();

            index = new DBIndex();
            index._name = "PK_TAS_TabeleSynchronizacja";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "TAS_ID");
            tab.AddIndex(index);

            DBCheckConstraint cons = new DBCheckConstraint();



            DBForeignKey fk = new DBForeignKey();


            return tab;
        }
    }
}
