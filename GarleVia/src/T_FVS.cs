/*
 * Builds the schema description of FVS_FakturyVATSprzedazyRodzaje, a three-column table in which
 * every column is non-nullable, with a clustered primary key on FVS_ID, and returns it as a new
 * DBTable.
 */
namespace GarleVia
{
    public class T_FVS
    {
        public static DBTable CreateTable()
        {
            DBTable _table = new DBTable();
            _table._Name = "FVS_FakturyVATSprzedazyRodzaje";

            DBColumn _column;

            // FVS_ID is TINYINT, so it holds at most 256 distinct values (0 to 255), and any
            // column referencing it through a foreign key must also be TINYINT.
            _column = new DBColumn();
            _column._name = "FVS_ID";
            _column._type = DBTypes.TINYINT;
            _column._is_nullable = false;
            _table.AddColumn(_column);

            _column = new DBColumn();
            _column._name = "FVS_Skrot";
            _column._type = DBTypes.NCHAR_10_;
            _column._is_nullable = false;
            _table.AddColumn(_column);

            _column = new DBColumn();
            _column._name = "FVS_Nazwa";
            _column._type = DBTypes.NVARCHAR_50_;
            _column._is_nullable = false;
            _table.AddColumn(_column);

            DBIndex _key;

            _key = new DBIndex();
            _key._name = "PK_FVS_FakturyVATSprzedazyRodzaje";
            _key._is_unique = true;
            _key._is_primary_key = true;
            _key._is_clustered = true;
            _key._is_constraint = true;
            _key.AddField(1,"FVS_ID", false);
            _table.AddIndex(_key);

            return _table;
        }

    }
}
