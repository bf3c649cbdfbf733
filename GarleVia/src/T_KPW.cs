namespace GarleVia
{
    /// <summary>
    /// Defines KPW_KontrahenciPrzedzialyWiekowe, the customer age brackets. KPW_Nr sets their
    /// display order.
    /// </summary>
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
            DBColumn pr = new DBColumn();
            pr = new DBColumn();
            pr._name = "KPW_ID";
            pr._type = DBTypes.TINYINT;
            pr._is_nullable = false;
            pr._column_prefix = DBColumnPrefixes.HIDE;
            pr._friendly_name = " ID";
            t.AddColumn(pr);

            // The default of 1 means brackets inserted without a number all share position 1. No
            // unique index keeps the numbers distinct.
            pr = new DBColumn();
            pr._name = "KPW_Nr";
            pr._type = DBTypes.TINYINT;
            pr._is_nullable = false;
            pr._default_value = "((1))";
            pr._friendly_name = "Numer przedziału (kolejność)";
            t.AddColumn(pr);

            pr = new DBColumn();
            pr._name = "KPW_Nazwa";
            pr._type = DBTypes.NVARCHAR_50_;
            pr._is_nullable = false;
            pr._friendly_name = "Nazwa przedziału wiekowego";
            t.AddColumn(pr);

            // No constraint limits the table to a single default bracket, so more than one row can
            // have this flag set.
            pr = new DBColumn();
            pr._name = "KPW_CzyDomyslny";
            pr._type = DBTypes.BIT;
            pr._is_nullable = false;
            pr._default_value = "((0))";
            pr._friendly_name = "Czy domyślny?";
            t.AddColumn(pr);

            // Both age bounds default to 0 and are TINYINT (0 to 255). No check ensures OdLat is
            // at most DoLat or that brackets do not overlap.
            pr = new DBColumn();
            pr._name = "KPW_OdLat";
            pr._type = DBTypes.TINYINT;
            pr._is_nullable = false;
            pr._default_value = "((0))";
            pr._friendly_name = "Od lat";
            t.AddColumn(pr);

            pr = new DBColumn();
            pr._name = "KPW_DoLat";
            pr._type = DBTypes.TINYINT;
            pr._is_nullable = false;
            pr._default_value = "((0))";
            pr._friendly_name = "Do lat";
            t.AddColumn(pr);

            // The adult and senior flags are independent bits, so the schema allows a bracket to
            // have both set.
            pr = new DBColumn();
            pr._name = "KPW_CzyDorosly";
            pr._type = DBTypes.BIT;
            pr._is_nullable = false;
            pr._default_value = "((0))";
            pr._friendly_name = "Czy przedział wiekowy dorosłych?";
            t.AddColumn(pr);

            pr = new DBColumn();
            pr._name = "KPW_CzyEmeryt";
            pr._type = DBTypes.BIT;
            pr._is_nullable = false;
            pr._default_value = "((0))";
            pr._friendly_name = "Czy przedział wiekowy emerytów?";
            t.AddColumn(pr);

            pr = new DBColumn();
            pr._name = "KPW_CzyZablokowany";
            pr._type = DBTypes.BIT;
            pr._is_nullable = false;
            pr._default_value = "((0))";
            pr._friendly_name = "Czy zablokowany?";
            t.AddColumn(pr);

            // This stores a customer short code as text rather than an ID. With no foreign key,
            // renaming or deleting that customer leaves this value unchanged.
            pr = new DBColumn();
            pr._name = "KPW_KONSkrot";
            pr._type = DBTypes.NVARCHAR_20_;
            pr._friendly_name = "Domyślny kontrahent (Skrót)";
            t.AddColumn(pr);

            // This is the only timestamp column given a HIDE prefix and a friendly name, so it is
            // hidden the same way as the ID.
            pr = new DBColumn();
            pr._name = "KPW_Timestamp";
            pr._type = DBTypes.TIMESTAMP;
            pr._is_nullable = false;
            pr._column_prefix = DBColumnPrefixes.HIDE;
            pr._friendly_name = " Timestamp";
            t.AddColumn(pr);

            // Indeksy
            DBIndex id = new DBIndex();
            id = new DBIndex();
            id._name = "PK_KPW_KontrahenciPrzedzialyWiekowe";
            id._is_unique = true;
            id._is_primary_key = true;
            id._is_clustered = true;
            id._is_constraint = true;
            id.AddField(1, "KPW_ID", false, false);
            t.AddIndex(id);

            // Ograniczenia
            DBCheckConstraint ch = new DBCheckConstraint();

            // Klucze obce
            DBForeignKey fk = new DBForeignKey();


            return t;
        }
    }
}
