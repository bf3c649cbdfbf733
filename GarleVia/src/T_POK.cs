/*
 * Builds a new DBTable definition for POK_PodpisyKlientow on each call. It names the table,
 * appends six columns in order, then adds a non-unique index on POK_DSRID and a clustered primary
 * key on POK_ID. No check constraints or foreign keys are added.
 */
using TortaDor;

namespace GarleVia
{
    public class T_POK
    {
        public static DBTable CreateTable()
        {
            DBTable _table = new DBTable();

            _table._Name = "POK_PodpisyKlientow";

            DBColumn _column = new DBColumn();
			
			_column = new DBColumn();
			_column._name = "POK_ID";
			_column._type = DBTypes.BIGINT;
			_column._is_nullable = false;
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			// VARBINARY stores the value as raw bytes. The column is required, so a row cannot
			// exist without it.
			_column._name = "POK_PodpisKlienta";
			_column._type = DBTypes.VARBINARY;
			_column._is_nullable = false;
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			// POK_DSRID and POK_DSNID leave _is_nullable at DBColumn's default and get no foreign
			// key here, so this schema does not tie them to other tables.
			_column._name = "POK_DSRID";
			_column._type = DBTypes.BIGINT;
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			_column._name = "POK_DSNID";
			_column._type = DBTypes.BIGINT;
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			// Required and given no _default_value, so every insert must supply this flag
			// explicitly.
			_column._name = "POK_CzyWyslane";
			_column._type = DBTypes.BIT;
			_column._is_nullable = false;
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			_column._name = "POK_Timestamp";
			_column._type = DBTypes.TIMESTAMP;
			_column._is_nullable = false;
			_table.AddColumn(_column);

            DBIndex _index = new DBIndex();

            // Only POK_DSRID gets a secondary index; POK_DSNID has none.
            _index = new DBIndex();
			_index._name = "IX_DSRID";
			_index.AddField(1, "POK_DSRID");
			_table.AddIndex(_index);
			
			_index = new DBIndex();
			_index._name = "PK_POK_PodpisyKlientow";
			_index._is_unique = true;
			_index._is_primary_key = true;
			_index._is_clustered = true;
			_index._is_constraint = true;
			_index.AddField(1, "POK_ID");
			_table.AddIndex(_index);

            DBCheckConstraint _check_constraint = new DBCheckConstraint();

            DBForeignKey _foreign_key = new DBForeignKey();
            
            return _table;
        }
    }
}
