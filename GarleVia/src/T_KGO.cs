/*
 * Builds and returns a new DBTable for KGO_KontrahenciGrupyXOperatorzyGrupy. It pairs rows of
 * KOG_KontrahenciGrupy with rows of OPG_OperatorzyGrupy through two non-nullable INT columns,
 * alongside an ID and a timestamp. It adds a clustered primary key on KGO_ID and one foreign key
 * per reference column.
 */
namespace GarleVia
{
    public class T_KGO
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            table._Name = "KGO_KontrahenciGrupyXOperatorzyGrupy";


            DBColumn column = new DBColumn();
            column = new DBColumn();
            column._name = "KGO_ID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            column._column_prefix = DBColumnPrefixes.HIDE;
            column._friendly_name = " ID";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "KGO_KOGID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            column._friendly_name = "Grupa kontrahentów";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "KGO_OPGID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            column._friendly_name = "Grupa operatorów";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "KGO_Timestamp";
            column._type = DBTypes.TIMESTAMP;
            column._is_nullable = false;
            table.AddColumn(column);
            // The primary key is the only index. No unique index covers (KGO_KOGID, KGO_OPGID), so
            // the same pair can be stored in more than one row, and lookups by either reference
            // column have no index of their own.
            DBIndex index = new DBIndex();
            index = new DBIndex();
            index._name = "PK_KGO_KontrahenciGrupyXOperatorzyGrupy";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "KGO_ID", false, false);
            table.AddIndex(index);
            DBCheckConstraint constraint = new DBCheckConstraint();
            DBForeignKey foreignKey = new DBForeignKey();
            // Each foreign key requires its column value to exist as the referenced ID. Both
            // columns are non-nullable, so every row must point at one existing group on each
            // side.
            foreignKey = new DBForeignKey();
            foreignKey._name = "FK_CD_KGO_KontrahenciGrupyXOperatorzyGrupy_KOG_KontrahenciGrupy";
            foreignKey._parent_column = "KGO_KOGID";
            foreignKey._referenced_object = "KOG_KontrahenciGrupy";
            foreignKey._referenced_column = "KOG_ID";
            table.AddForeignKey(foreignKey);
            foreignKey = new DBForeignKey();
            foreignKey._name = "FK_KGO_KontrahenciGrupyXOperatorzyGrupy_OPG_OperatorzyGrupy";
            foreignKey._parent_column = "KGO_OPGID";
            foreignKey._referenced_object = "OPG_OperatorzyGrupy";
            foreignKey._referenced_column = "OPG_ID";
            table.AddForeignKey(foreignKey);
            return table;
        }
    }
}
