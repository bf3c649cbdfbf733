/*
 * Builds a DBTable description of RZD_RezerwacjeDodatkowiOperatorzy, whose rows link a BIGINT
 * RZD_RZLID value to an INT RZD_OPRID value for the span from RZD_Od to RZD_Do. Every column sets
 * _is_nullable to false, and none has a default expression. Two plain indexes back the two foreign
 * key columns, next to the clustered primary key on RZD_ID. Each call returns a new DBTable.
 */
namespace GarleVia
{
    public class T_RZD
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            table._Name = "RZD_RezerwacjeDodatkowiOperatorzy";
            DBColumn column = new DBColumn();
            column = new DBColumn();
            column._name = "RZD_ID";
            // RZD_ID and RZD_RZLID are BIGINT while RZD_OPRID is INT; RZD_RZLID references RZL_ID,
            // so its type has to stay in step with that key.
            column._type = DBTypes.BIGINT;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "RZD_RZLID";
            column._type = DBTypes.BIGINT;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "RZD_OPRID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "RZD_Od";
            column._type = DBTypes.SMALLDATETIME;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "RZD_Do";
            column._type = DBTypes.SMALLDATETIME;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            // RZD_Uwagi, like RZD_CzyWyslane below, is non-nullable with no default, so a row
            // needs an explicit non-null value for it even when there is nothing to store.
            column._name = "RZD_Uwagi";
            column._type = DBTypes.NVARCHAR_200_;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "RZD_CzyWyslane";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "RZD_Timestamp";
            column._type = DBTypes.TIMESTAMP;
            column._is_nullable = false;
            table.AddColumn(column);
            // IX_RZD_OPRID and IX_RZD_RZLID set only a name and one field, leaving uniqueness and
            // clustering at DBIndex's defaults; they index the two columns that the foreign keys
            // below use.
            DBIndex index = new DBIndex();
            index = new DBIndex();
            index._name = "IX_RZD_OPRID";
            index.AddField(1, "RZD_OPRID", false, false);
            table.AddIndex(index);
            index = new DBIndex();
            index._name = "IX_RZD_RZLID";
            index.AddField(1, "RZD_RZLID", false, false);
            table.AddIndex(index);
            index = new DBIndex();
            index._name = "PK_RZD_RezerwacjeDodatkowiOperatorzy";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "RZD_ID", false, false);
            table.AddIndex(index);
            DBCheckConstraint check_constraint = new DBCheckConstraint();
            // RZD_OPRID points at OPR_ID, the same key RSN_OPRID references, and RZD_RZLID points
            // at RZL_ID.
            DBForeignKey foreign_key = new DBForeignKey();
            foreign_key = new DBForeignKey();
            foreign_key._name = "FK_RZD_RezerwacjeDodatkowiOperatorzy_OPR_Operatorzy";
            foreign_key._parent_column = "RZD_OPRID";
            foreign_key._referenced_object = "OPR_Operatorzy";
            foreign_key._referenced_column = "OPR_ID";
            table.AddForeignKey(foreign_key);
            foreign_key = new DBForeignKey();
            foreign_key._name = "FK_RZD_RezerwacjeDodatkowiOperatorzy_RZL_RezerwacjeLinijki";
            foreign_key._parent_column = "RZD_RZLID";
            foreign_key._referenced_object = "RZL_RezerwacjeLinijki";
            foreign_key._referenced_column = "RZL_ID";
            table.AddForeignKey(foreign_key);
            return table;
        }
    }
}
