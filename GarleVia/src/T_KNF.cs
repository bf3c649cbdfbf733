/*
 * Builds the schema description of KNF_Konfiguracja. Each row holds a required name, a description
 * column marked with the LOCALIZED prefix, a required text value, a blocked flag defaulting to 0
 * and a timestamp column. CreateTable adds these columns with their friendly names and
 * descriptions, a non-unique index on KNF_Nazwa and the clustered primary key on KNF_ID, then
 * returns the new DBTable.
 */
namespace GarleVia
{
    public class T_KNF
    {
        public static DBTable CreateTable()
        {
            DBTable _table = new DBTable();
            _table._Name = "KNF_Konfiguracja";

            DBColumn _column;

            _column = new DBColumn();
            _column._name = "KNF_ID";
            _column._type = DBTypes.INT;
            _column._is_nullable = false;
            _column._column_prefix = DBColumnPrefixes.HIDE;
            _column._friendly_name = "Indeks";
            _column._description = " Identyfikator tabeli konfiguracji.";
            _table.AddColumn(_column);

            _column = new DBColumn();
            _column._name = "KNF_Nazwa";
            _column._type = DBTypes.NVARCHAR_50_;
            _column._is_nullable = false;
            _column._friendly_name = "Nazwa";
            _column._description = " Nazwa parametru konfiguracji.";
            _table.AddColumn(_column);

            _column = new DBColumn();
            _column._name = "KNF_Opis";
            _column._type = DBTypes.NVARCHAR_1000_;
            _column._column_prefix = DBColumnPrefixes.LOCALIZED;
            _column._friendly_name = "Opis";
            _column._description = " Opis parametru konfiguracji.";
            _table.AddColumn(_column);

            _column = new DBColumn();
            // KNF_Wartosc holds every value as NVARCHAR text, so code that reads a number or flag
            // from it has to convert the string itself.
            _column._name = "KNF_Wartosc";
            _column._type = DBTypes.NVARCHAR_1000_;
            _column._is_nullable = false;
            _column._friendly_name = "Wartość";
            _column._description = " Wartość (typu tekstowego) parametru konfiguracji.";
            _table.AddColumn(_column);

            _column = new DBColumn();
            _column._name = "KNF_CzyZablokowany";
            _column._type = DBTypes.BIT;
            _column._is_nullable = false;
            _column._default_value = "((0))";
            _column._friendly_name = "Czy zablokowany";
            _column._description = "Pozwala uznać parametr za nieaktywny, mimo wpisanej wartości";
            _table.AddColumn(_column);

            _column = new DBColumn();
            _column._name = "KNF_Timestamp";
            _column._type = DBTypes.TIMESTAMP;
            _column._is_nullable = false;
            _table.AddColumn(_column);

            DBIndex _key;

            // IX_KNF_Nazwa is not unique, so the schema allows two rows with the same KNF_Nazwa,
            // and a lookup by name may return more than one.
            _key = new DBIndex();
            _key._name = "IX_KNF_Nazwa";
            _key.AddField(1, "KNF_Nazwa", false);
            _table.AddIndex(_key);

            // No fill factor is given, so the primary key uses DBIndex's default.
            _key = new DBIndex();
            _key._name = "PK_KNF_Konfiguracja";
            _key._is_unique = true;
            _key._is_primary_key = true;
            _key._is_clustered = true;
            _key._is_constraint = true;
            _key.AddField(1,"KNF_ID", false);
            _table.AddIndex(_key);

            return _table;
        }

    }
}
