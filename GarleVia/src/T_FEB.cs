/*
 * Builds the schema description of FEB_FunkcjeEkranuBonowania, made of five non-nullable columns
 * and a clustered primary key on FEB_ID, and returns it as a new DBTable on each call.
 */
namespace GarleVia
{
    public class T_FEB
    {
        public static DBTable CreateTable()
        {
            DBTable _table = new DBTable();
            _table._Name = "FEB_FunkcjeEkranuBonowania";

            DBColumn _column;

            _column = new DBColumn();
            _column._name = "FEB_ID";
            _column._type = DBTypes.INT;
            _column._is_nullable = false;
            _table.AddColumn(_column);

            // FEB_Nr is required, but no index in this description makes it unique.
            _column = new DBColumn();
            _column._name = "FEB_Nr";
            _column._type = DBTypes.INT;
            _column._is_nullable = false;
            _table.AddColumn(_column);

            _column = new DBColumn();
            _column._name = "FEB_Skrot";
            _column._type = DBTypes.NCHAR_10_;
            _column._is_nullable = false;
            _table.AddColumn(_column);

            _column = new DBColumn();
            _column._name = "FEB_Nazwa";
            _column._type = DBTypes.NVARCHAR_50_;
            _column._is_nullable = false;
            _table.AddColumn(_column);

            // The only column with a default, so an insert that omits FEB_CzyZablokowana stores 0.
            _column = new DBColumn();
            _column._name = "FEB_CzyZablokowana";
            _column._type = DBTypes.BIT;
            _column._is_nullable = false;
            _column._default_value = "((0))";
            _table.AddColumn(_column);

            DBIndex _key;

            // No fill factor is set, so the primary key uses DBIndex's default.
            _key = new DBIndex();
            _key._name = "PK_FEB_FunkcjeEkranuBonowania";
            _key._is_unique = true;
            _key._is_primary_key = true;
            _key._is_clustered = true;
            _key._is_constraint = true;
            _key.AddField(1,"FEB_ID", false);
            _table.AddIndex(_key);

            return _table;
        }

    }
}
