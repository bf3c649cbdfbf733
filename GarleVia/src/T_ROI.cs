/*
 * Builds a new DBTable definition for ROI_RozchodIdealny. Each row ties a required ART_Artykuly
 * article and quantity to line references in ROI_DSLID and ROI_DMLID, which leave nullability at
 * DBColumn's default. Both link columns get their own index with fill factor 75, while the
 * clustered primary key on ROI_ID uses 90. Foreign keys cover ROI_ARTID and ROI_DSLID.
 */
using TortaDor;

namespace GarleVia
{
    public class T_ROI
    {
        public static DBTable CreateTable()
        {
            DBTable _table = new DBTable();

            _table._Name = "ROI_RozchodIdealny";

            DBColumn _column = new DBColumn();
			
			_column = new DBColumn();
			_column._name = "ROI_ID";
			_column._type = DBTypes.BIGINT;
			_column._is_nullable = false;
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			_column._name = "ROI_DSLID";
			_column._type = DBTypes.BIGINT;
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			_column._name = "ROI_DMLID";
			_column._type = DBTypes.BIGINT;
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			_column._name = "ROI_ARTID";
			_column._type = DBTypes.INT;
			_column._is_nullable = false;
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			_column._name = "ROI_Ilosc";
			// DECIMAL_19_9_ keeps nine decimal places and ten digits before the point, so the
			// largest value is 9999999999.999999999.
			_column._type = DBTypes.DECIMAL_19_9_;
			_column._is_nullable = false;
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			_column._name = "ROI_CzyRozchodowane";
			_column._type = DBTypes.BIT;
			_column._is_nullable = false;
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			_column._name = "ROI_CzyWyslane";
			_column._type = DBTypes.BIT;
			_column._is_nullable = false;
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			// ROI_Timestamp leaves _is_nullable unset, as do ROI_DSLID and ROI_DMLID, so all three
			// take DBColumn's default. Every other ROI column sets it to false.
			_column._name = "ROI_Timestamp";
			_column._type = DBTypes.TIMESTAMP;
			_table.AddColumn(_column);

            DBIndex _index = new DBIndex();

            _index = new DBIndex();
			_index._name = "IX_ROI_DMLID";
			// Fill factor 75 leaves about a quarter of each leaf page free when the index is
			// built, which gives room for new entries before pages split. The primary key below
			// uses 90.
			_index._index_fill_factor = 75;
			_index.AddField(1, "ROI_DMLID");
			_table.AddIndex(_index);
			
			_index = new DBIndex();
			_index._name = "IX_ROI_DSLID";
			_index._index_fill_factor = 75;
			_index.AddField(1, "ROI_DSLID");
			_table.AddIndex(_index);
			
			_index = new DBIndex();
			_index._name = "PK_ROI_RozchodIdealny";
			_index._is_unique = true;
			_index._is_primary_key = true;
			_index._is_clustered = true;
			_index._is_constraint = true;
			_index._index_fill_factor = 90;
			_index.AddField(1, "ROI_ID");
			_table.AddIndex(_index);
			

            DBCheckConstraint _check_constraint = new DBCheckConstraint();

            DBForeignKey _foreign_key = new DBForeignKey();
            
			_foreign_key = new DBForeignKey();
			_foreign_key._name = "FK_ROI_RozchodIdealny_ART_Artykuly";
			_foreign_key._parent_column = "ROI_ARTID";
			_foreign_key._referenced_object = "ART_Artykuly";
			_foreign_key._referenced_column = "ART_ID";
			_table.AddForeignKey(_foreign_key);
			
			_foreign_key = new DBForeignKey();
			_foreign_key._name = "FK_ROI_RozchodIdealny_DSL_DokumentySprzedazyLinijki";
			// ROI_DSLID has both an index and a foreign key. ROI_DMLID has only an index, so its
			// values are not checked against any table.
			_foreign_key._parent_column = "ROI_DSLID";
			_foreign_key._referenced_object = "DSL_DokumentySprzedazyLinijki";
			_foreign_key._referenced_column = "DSL_ID";
			_table.AddForeignKey(_foreign_key);
			
            return _table;
        }
    }
}
