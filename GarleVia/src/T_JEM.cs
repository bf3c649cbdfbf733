/*
 * Builds the in-memory schema definition of the JEM_JednostkiMiary table and returns it as a
 * DBTable. CreateTable creates the table object, adds seven columns through AddColumn, then adds
 * the clustered primary key on JEM_ID through AddIndex. It adds no check constraint or foreign
 * key. Each call builds and returns a new object, and no state is shared between calls.
 */
namespace GarleVia
{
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
            DBColumn column = new DBColumn();
            // A new DBColumn is made for every column, so flags set on the previous one, such as
            // _is_nullable or _default_value, never carry over into the next definition.
            column = new DBColumn();
            column._name = "JEM_ID";
            column._type = DBTypes.TINYINT;
            column._is_nullable = false;
            column._column_prefix = DBColumnPrefixes.HIDE;
            column._friendly_name = "Indeks";
            column._description = " Identyfikator jednostki miary";
            t.AddColumn(column);

            column = new DBColumn();
            column._name = "JEM_Nazwa";
            column._type = DBTypes.CHAR_3_;
            column._is_nullable = false;
            column._friendly_name = "Nazwa";
            column._description = " Nazwa jednostki miary";
            t.AddColumn(column);

            column = new DBColumn();
            // JEM_Opis does not set _is_nullable, unlike JEM_ID and JEM_Nazwa, so it keeps
            // DBColumn's own default nullability.
            column._name = "JEM_Opis";
            column._type = DBTypes.NVARCHAR_50_;
            column._friendly_name = "Opis";
            column._description = " Opis jednostki miary";
            t.AddColumn(column);

            column = new DBColumn();
            column._name = "JEM_Przelicznik100G";
            column._type = DBTypes.DECIMAL_9_4_;
            column._is_nullable = false;
            // The default is given as a parenthesised SQL expression string, so a row inserted
            // without this column receives 0.1.
            column._default_value = "((0.1))";
            column._friendly_name = "Przelicznik do 100 g";
            t.AddColumn(column);

            column = new DBColumn();
            // This column and JEM_OpisDlaEDI below set only a friendly name and no description or
            // nullability, so both keep DBColumn's defaults for everything else.
            column._name = "JEM_JednostkaPodzielonaPrzez1000";
            column._type = DBTypes.CHAR_3_;
            column._friendly_name = "Jednostka podzielona przez 1000";
            t.AddColumn(column);

            column = new DBColumn();
            column._name = "JEM_OpisDlaEDI";
            column._type = DBTypes.CHAR_3_;
            column._friendly_name = "Opis dla EDI";
            t.AddColumn(column);

            column = new DBColumn();
            column._name = "JEM_Timestamp";
            column._type = DBTypes.TIMESTAMP;
            column._is_nullable = false;
            t.AddColumn(column);

            // Indeksy
            DBIndex index = new DBIndex();
            index = new DBIndex();
            // The primary key is flagged as unique, clustered and a constraint. It holds only
            // JEM_ID, added at position 1.
            index._name = "PK_JEM_JednostkiMiary";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "JEM_ID", false, false);
            t.AddIndex(index);

            // Ograniczenia
            DBCheckConstraint ch = new DBCheckConstraint();

            // Klucze obce
            DBForeignKey fk = new DBForeignKey();


            // The caller gets the fully populated definition; nothing is cached between calls.
            return t;
        }
    }
}
