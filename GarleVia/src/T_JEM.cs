namespace GarleVia
{
    /// <summary>
    /// Defines JEM_JednostkiMiary, the units of measure. The TINYINT key allows at most 256 units.
    /// </summary>
    public class T_JEM
    {
        /// <summary>
        /// Tworzy obiekt tabeli i wypełnia go definicjami
        /// </summary>
        /// <returns>Zwraca obiekt klasy DBTable</returns>
        public static DBTable CreateTable()
        {
            DBTable t = new DBTable();
            t._Name = "JEM_JednostkiMiary";

            // Kolumny
            DBColumn pr = new DBColumn();
            pr = new DBColumn();
            pr._name = "JEM_ID";
            pr._type = DBTypes.TINYINT;
            pr._is_nullable = false;
            pr._column_prefix = DBColumnPrefixes.HIDE;
            pr._friendly_name = "Indeks";
            pr._description = " Identyfikator jednostki miary";
            t.AddColumn(pr);

            // CHAR(3) is fixed width and non-Unicode, so shorter names are padded with spaces and
            // characters outside the database code page cannot be stored.
            pr = new DBColumn();
            pr._name = "JEM_Nazwa";
            pr._type = DBTypes.CHAR_3_;
            pr._is_nullable = false;
            pr._friendly_name = "Nazwa";
            pr._description = " Nazwa jednostki miary";
            t.AddColumn(pr);

            pr = new DBColumn();
            pr._name = "JEM_Opis";
            pr._type = DBTypes.NVARCHAR_50_;
            pr._friendly_name = "Opis";
            pr._description = " Opis jednostki miary";
            t.AddColumn(pr);

            // This is the factor that converts one unit to 100 g. The default of 0.1 means 1 unit
            // equals 10 g of 100 g, so it fits a kilogram-like base only if a value is set
            // explicitly. DECIMAL(9,4) keeps four decimal places, so 0.0001 is the smallest
            // non-zero factor.
            pr = new DBColumn();
            pr._name = "JEM_Przelicznik100G";
            pr._type = DBTypes.DECIMAL_9_4_;
            pr._is_nullable = false;
            pr._default_value = "((0.1))";
            pr._friendly_name = "Przelicznik do 100 g";
            t.AddColumn(pr);

            // This is the code of the unit one thousand times smaller, stored as text, so nothing
            // links it to another JEM row.
            pr = new DBColumn();
            pr._name = "JEM_JednostkaPodzielonaPrzez1000";
            pr._type = DBTypes.CHAR_3_;
            pr._friendly_name = "Jednostka podzielona przez 1000";
            t.AddColumn(pr);

            // This is a three-character code used when exchanging data through EDI. It is
            // nullable, so a unit without a code is allowed.
            pr = new DBColumn();
            pr._name = "JEM_OpisDlaEDI";
            pr._type = DBTypes.CHAR_3_;
            pr._friendly_name = "Opis dla EDI";
            t.AddColumn(pr);

            pr = new DBColumn();
            pr._name = "JEM_Timestamp";
            pr._type = DBTypes.TIMESTAMP;
            pr._is_nullable = false;
            t.AddColumn(pr);

            // Indeksy
            DBIndex id = new DBIndex();
            id = new DBIndex();
            id._name = "PK_JEM_JednostkiMiary";
            id._is_unique = true;
            id._is_primary_key = true;
            id._is_clustered = true;
            id._is_constraint = true;
            id.AddField(1, "JEM_ID", false, false);
            t.AddIndex(id);

            // Ograniczenia
            DBCheckConstraint ch = new DBCheckConstraint();

            // Klucze obce
            DBForeignKey fk = new DBForeignKey();


            return t;
        }
    }
}
