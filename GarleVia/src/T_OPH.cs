/*
 * Describes OPH_OperatorzyHasla as a DBTable. Each row, keyed by a BIGINT OPH_ID, belongs to the
 * operator in OPH_OPRID, and a foreign key ties that column to OPR_Operatorzy.OPR_ID. Besides a
 * required date, a BIT sent flag and a timestamp, the table declares three credential columns:
 * OPH_Haslo, OPH_Pin and OPH_Karta. Only the clustered primary key is indexed.
 */
namespace GarleVia
{
    public class T_OPH
    {
        public static DBTable CreateTable()
        {
            var table = new DBTable();
            table._Name = "OPH_OperatorzyHasla";
            DBColumn column = new DBColumn();
            column = new DBColumn();
            column._name = "OPH_ID";
            column._type = DBTypes.BIGINT;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "OPH_OPRID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "OPH_Data";
            column._type = DBTypes.SMALLDATETIME;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            // These three credential columns are the only ones here that leave _is_nullable at
            // DBColumn's default. OPH_Haslo and OPH_Karta are NVARCHAR_50_, while OPH_Pin below is
            // an INT.
            column._name = "OPH_Haslo";
            column._type = DBTypes.NVARCHAR_50_;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "OPH_Pin";
            column._type = DBTypes.INT;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "OPH_Karta";
            column._type = DBTypes.NVARCHAR_50_;
            table.AddColumn(column);
            column = new DBColumn();
            // Required BIT flag with no default value set here, just like NAK_CzyWyslane.
            column._name = "OPH_CzyWyslane";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "OPH_Timestamp";
            column._type = DBTypes.TIMESTAMP;
            column._is_nullable = false;
            table.AddColumn(column);
            DBIndex index = new DBIndex();
            index = new DBIndex();
            index._name = "PK_OPH_OperatorzyHasla";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "OPH_ID", false, false);
            table.AddIndex(index);
            DBCheckConstraint constraint = new DBCheckConstraint();
            DBForeignKey key = new DBForeignKey();
            key = new DBForeignKey();
            // Every OPH_OPRID value must match an existing OPR_ID. For example, a row for operator
            // 12 needs OPR_Operatorzy to hold ID 12.
            key._name = "FK_CD_OPH_OperatorzyHasla_OPR_Operatorzy";
            key._parent_column = "OPH_OPRID";
            key._referenced_object = "OPR_Operatorzy";
            key._referenced_column = "OPR_ID";
            table.AddForeignKey(key);
            return table;
        }
    }
}
