/*
 * Builds the DBTable definition of KPW_KontrahenciPrzedzialyWiekowe, a list of age ranges for
 * contractors. CreateTable adds eleven columns, then a clustered primary key on KPW_ID. Seven of
 * the columns are non-nullable and carry a ((0)) or ((1)) default. No check constraint or foreign
 * key is defined, so no column here is tied to another table.
 */
namespace GarleVia
{
    public class T_KPW
    {
        /// <summary>
        /// Tworzy obiekt tabeli i wypełnia go definicjami
        /// </summary>
        /// <returns>Zwraca obiekt klasy DBTable</returns>
        public static DBTable CreateTable()
        {
            DBTable t = new DBTable();
            t._Name = "KPW_KontrahenciPrzedzialyWiekowe";

            // Kolumny
            DBColumn column = new DBColumn();
            column = new DBColumn();
            column._name = "KPW_ID";
            column._type = DBTypes.TINYINT;
            column._is_nullable = false;
            // Only KPW_ID and KPW_Timestamp get the HIDE prefix in this table. Every other column
            // has a friendly name and no prefix.
            column._column_prefix = DBColumnPrefixes.HIDE;
            column._friendly_name = " ID";
            t.AddColumn(column);

            column = new DBColumn();
            column._name = "KPW_Nr";
            column._type = DBTypes.TINYINT;
            column._is_nullable = false;
            // KPW_Nr defaults to 1, while every other defaulted column in this table starts at 0.
            // Its friendly name marks it as the order of the range.
            column._default_value = "((1))";
            column._friendly_name = "Numer przedziału (kolejność)";
            t.AddColumn(column);

            column = new DBColumn();
            column._name = "KPW_Nazwa";
            column._type = DBTypes.NVARCHAR_50_;
            column._is_nullable = false;
            column._friendly_name = "Nazwa przedziału wiekowego";
            t.AddColumn(column);

            column = new DBColumn();
            // CzyDomyslny defaults to 0, and nothing in this definition limits how many rows may
            // hold 1.
            column._name = "KPW_CzyDomyslny";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            column._default_value = "((0))";
            column._friendly_name = "Czy domyślny?";
            t.AddColumn(column);

            column = new DBColumn();
            // OdLat and DoLat both default to 0, so a row inserted with neither set describes the
            // range 0 to 0. This definition has no constraint comparing the two.
            column._name = "KPW_OdLat";
            column._type = DBTypes.TINYINT;
            column._is_nullable = false;
            column._default_value = "((0))";
            column._friendly_name = "Od lat";
            t.AddColumn(column);

            column = new DBColumn();
            column._name = "KPW_DoLat";
            column._type = DBTypes.TINYINT;
            column._is_nullable = false;
            column._default_value = "((0))";
            column._friendly_name = "Do lat";
            t.AddColumn(column);

            column = new DBColumn();
            // Each of the three BIT flags from here on is non-nullable and defaults to 0. A row
            // therefore starts with all of them cleared unless the insert sets them.
            column._name = "KPW_CzyDorosly";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            column._default_value = "((0))";
            column._friendly_name = "Czy przedział wiekowy dorosłych?";
            t.AddColumn(column);

            column = new DBColumn();
            column._name = "KPW_CzyEmeryt";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            column._default_value = "((0))";
            column._friendly_name = "Czy przedział wiekowy emerytów?";
            t.AddColumn(column);

            column = new DBColumn();
            column._name = "KPW_CzyZablokowany";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            column._default_value = "((0))";
            column._friendly_name = "Czy zablokowany?";
            t.AddColumn(column);

            column = new DBColumn();
            // This column keeps the default contractor by its Skrót text rather than by an id. It
            // has no foreign key and leaves nullability at DBColumn's default.
            column._name = "KPW_KONSkrot";
            column._type = DBTypes.NVARCHAR_20_;
            column._friendly_name = "Domyślny kontrahent (Skrót)";
            t.AddColumn(column);

            column = new DBColumn();
            column._name = "KPW_Timestamp";
            column._type = DBTypes.TIMESTAMP;
            column._is_nullable = false;
            column._column_prefix = DBColumnPrefixes.HIDE;
            column._friendly_name = " Timestamp";
            t.AddColumn(column);

            // Indeksy
            DBIndex index = new DBIndex();
            index = new DBIndex();
            // The primary key uses only KPW_ID at position 1 and is unique, clustered and a
            // constraint.
            index._name = "PK_KPW_KontrahenciPrzedzialyWiekowe";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "KPW_ID", false, false);
            t.AddIndex(index);

            // Ograniczenia
            DBCheckConstraint ch = new DBCheckConstraint();

            // Klucze obce
            DBForeignKey fk = new DBForeignKey();


            // Returns the completed definition; each call builds a new DBTable.
            return t;
        }
    }
}
