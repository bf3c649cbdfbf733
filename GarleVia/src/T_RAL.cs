/*
 * Builds a new DBTable definition for RAL_RodzajeZasobowAlotmentS4B. Each row carries a required
 * ROZ reference, a day, a quantity and a sent flag. The method adds a clustered primary key on
 * RAL_ID and a foreign key from RAL_ROZID to ROZ_RodzajeZasobow, the table T_ROZ builds.
 */
using TortaDor;

namespace GarleVia
{
    public class T_RAL
    {
        public static DBTable CreateTable()
        {
            DBTable _table = new DBTable();

            _table._Name = "RAL_RodzajeZasobowAlotmentS4B";

            DBColumn _column = new DBColumn();
			
			_column = new DBColumn();
			_column._name = "RAL_ID";
			_column._type = DBTypes.INT;
			_column._is_nullable = false;
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			// Required and bound by the foreign key below, so every row must point at an existing
			// ROZ_ID.
			_column._name = "RAL_ROZID";
			_column._type = DBTypes.INT;
			_column._is_nullable = false;
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			// SMALLDATETIME keeps minutes, so two values on the same calendar day with different
			// times are distinct. The primary key is the only index, so nothing here enforces one
			// row per RAL_ROZID and day.
			_column._name = "RAL_Dzien";
			_column._type = DBTypes.SMALLDATETIME;
			_column._is_nullable = false;
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			_column._name = "RAL_Ilosc";
			_column._type = DBTypes.INT;
			_column._is_nullable = false;
			_column._default_value = "((0))";
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			// Defaults to ((0)), so rows inserted without this flag start at 0. POK_CzyWyslane and
			// ROI_CzyWyslane have no default and must be supplied.
			_column._name = "RAL_CzyWyslane";
			_column._type = DBTypes.BIT;
			_column._is_nullable = false;
			_column._default_value = "((0))";
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			_column._name = "RAL_Timestamp";
			_column._type = DBTypes.TIMESTAMP;
			_column._is_nullable = false;
			_table.AddColumn(_column);

            DBIndex _index = new DBIndex();

            _index = new DBIndex();
			_index._name = "PK_RAL_RodzajeZasobowAlotmentS4B";
			_index._is_unique = true;
			_index._is_primary_key = true;
			_index._is_clustered = true;
			_index._is_constraint = true;
			_index.AddField(1, "RAL_ID");
			_table.AddIndex(_index);
			

            DBCheckConstraint _check_constraint = new DBCheckConstraint();

            DBForeignKey _foreign_key = new DBForeignKey();
            
			_foreign_key = new DBForeignKey();
			_foreign_key._name = "FK_RAL_RodzajeZasobowAlotmentS4B_ROZ_RodzajeZasobow";
			_foreign_key._parent_column = "RAL_ROZID";
			_foreign_key._referenced_object = "ROZ_RodzajeZasobow";
			_foreign_key._referenced_column = "ROZ_ID";
			_table.AddForeignKey(_foreign_key);
			
            return _table;
        }
    }
}
