/*
 * Builds a new DBTable definition for PSO_PlatnosciStatusyOnLine: a required TINYINT key, a
 * required name, and a clustered primary key on PSO_ID, with no foreign keys.
 */
using TortaDor;

namespace GarleVia
{
    public class T_PSO
    {
        public static DBTable CreateTable()
        {
            DBTable _table = new DBTable();

            _table._Name = "PSO_PlatnosciStatusyOnLine";

            DBColumn _column = new DBColumn();
			
			_column = new DBColumn();
			_column._name = "PSO_ID";
			// TINYINT limits PSO_ID to 0 through 255. Together with the unique primary key, this
			// caps the table at 256 rows.
			_column._type = DBTypes.TINYINT;
			_column._is_nullable = false;
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			_column._name = "PSO_Nazwa";
			_column._type = DBTypes.NVARCHAR_50_;
			_column._is_nullable = false;
			_table.AddColumn(_column);

            DBIndex _index = new DBIndex();

            // The primary key is clustered, so status rows are stored in PSO_ID order.
            _index = new DBIndex();
			_index._name = "PK_PSO_PlatnosciStatusyOnLine";
			_index._is_unique = true;
			_index._is_primary_key = true;
			_index._is_clustered = true;
			_index._is_constraint = true;
			_index.AddField(1, "PSO_ID");
			_table.AddIndex(_index);

            DBCheckConstraint _check_constraint = new DBCheckConstraint();

            DBForeignKey _foreign_key = new DBForeignKey();
            
            return _table;
        }
    }
}
