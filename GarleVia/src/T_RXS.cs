/*
 * Builds a DBTable description of RXS_RadXSsp with six non-nullable columns and a single clustered
 * primary key on RXS_ID. That key is the only index added. Each call returns a new DBTable.
 */
namespace GarleVia
{
    public class T_RXS
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            table._Name = "RXS_RadXSsp";
            DBColumn column = new DBColumn();
            column = new DBColumn();
            column._name = "RXS_ID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            // RXS_SSPID and RXS_RADID are required INT columns; no index is declared on them, so
            // lookups by either column and uniqueness of their pair are not set up by this
            // definition.
            column._name = "RXS_SSPID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "RXS_RADID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            // Both bit flags are non-nullable with default ((0)), so a row inserted without them
            // starts with both cleared.
            column._name = "RXS_CzyDomyslny";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            column._default_value = @"((0))";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "RXS_CzyUkryty";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            column._default_value = @"((0))";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "RXS_Timestamp";
            column._type = DBTypes.TIMESTAMP;
            column._is_nullable = false;
            table.AddColumn(column);
            DBIndex index = new DBIndex();
            index = new DBIndex();
            index._name = "PK_RXS_RadXSsp";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "RXS_ID", false, false);
            table.AddIndex(index);
            DBCheckConstraint check_constraint = new DBCheckConstraint();
            DBForeignKey foreign_key = new DBForeignKey();
            return table;
        }
    }
}
