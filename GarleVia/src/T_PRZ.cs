/*
 * Builds, in code, the schema description of the PRZ_Przyciski table: its columns, a clustered
 * primary key and five foreign keys. The static CreateTable fills a fresh DBTable step by step. It
 * sets the name, type, nullability and display text on one DBColumn at a time and hands each to
 * AddColumn before creating the next. It then builds the index and the foreign keys the same way
 * and returns the finished object. Nothing is kept between calls, so each call yields an
 * independent DBTable.
 */
namespace GarleVia
{
    public class T_PRZ
    {
        /// <summary>
        /// Every name below is a plain string. Each foreign key's _parent_column and the primary
        /// key's field must therefore spell, exactly, a column name added earlier in this method.
        /// </summary>
        public static DBTable CreateTable()
        {
            DBTable dbTable = new DBTable();
            dbTable._Name = "PRZ_Przyciski";

            DBColumn dbColumn = new DBColumn();
            dbColumn = new DBColumn();
            dbColumn._name = "PRZ_ID";
            dbColumn._type = DBTypes.INT;
            dbColumn._is_nullable = false;
            // Only the ID carries the HIDE prefix in this table, and it is the single field of the
            // primary key built further down.
            dbColumn._column_prefix = DBColumnPrefixes.HIDE;
            dbColumn._friendly_name = "Indeks";
            dbColumn._description = "Identyfikator przycisku";
            dbTable.AddColumn(dbColumn);

            // Non-nullable, so each button row must name the screen it sits on; the first foreign
            // key below ties this value to EKR_ID.
            dbColumn = new DBColumn();
            dbColumn._name = "PRZ_EKRIDParent";
            dbColumn._type = DBTypes.INT;
            dbColumn._is_nullable = false;
            dbColumn._friendly_name = "Ekran z przyciskiem";
            dbColumn._description = "Identyfikator ekranu na którym znajduje się dany przycisk.";
            dbTable.AddColumn(dbColumn);

            // This second screen reference, for the screen opened by the button, leaves
            // _is_nullable at DBColumn's default. A separate foreign key points it at the same
            // EKR_ID column.
            dbColumn = new DBColumn();
            dbColumn._name = "PRZ_EKRID";
            dbColumn._type = DBTypes.INT;
            dbColumn._friendly_name = "Ekran wyświetlany";
            dbColumn._description = "Identyfikator ekranu, który wyświetli się po naciśnięciu danego przycisku.";
            dbTable.AddColumn(dbColumn);

            // The article and category references also keep DBColumn's default nullability, and
            // each gets its own foreign key below.
            dbColumn = new DBColumn();
            dbColumn._name = "PRZ_ARTID";
            dbColumn._type = DBTypes.INT;
            dbColumn._friendly_name = "Towar";
            dbColumn._description = "Identyfikator towaru, który zostanie zabonowany po użyciu danego przycisku.";
            dbTable.AddColumn(dbColumn);

            dbColumn = new DBColumn();
            dbColumn._name = "PRZ_KATID";
            dbColumn._type = DBTypes.INT;
            dbColumn._friendly_name = "Kategoria towaru";
            dbColumn._description = "Identyfikator kategorii towaru, której zawartość zostanie wyświetlona po użyciu danego przycisku.";
            dbTable.AddColumn(dbColumn);

            // Per the descriptions, position and size are SMALLINT counts of division units. A SQL
            // Server SMALLINT caps each at 32767. For example, Szerokosc=4 and Wysokosc=1 describe
            // a button four units wide and one unit high.
            dbColumn = new DBColumn();
            dbColumn._name = "PRZ_PozycjaX";
            dbColumn._type = DBTypes.SMALLINT;
            dbColumn._is_nullable = false;
            dbColumn._friendly_name = "Pozycja x";
            dbColumn._description = "Składowa pozioma pozycji danego przycisku na ekranie wyrażona w jednostkach podziału.";
            dbTable.AddColumn(dbColumn);

            dbColumn = new DBColumn();
            dbColumn._name = "PRZ_PozycjaY";
            dbColumn._type = DBTypes.SMALLINT;
            dbColumn._is_nullable = false;
            dbColumn._friendly_name = "Pozycja y";
            dbColumn._description = "Składowa pionowa pozycji danego przycisku na ekranie wyrażona w jednostkach podziału";
            dbTable.AddColumn(dbColumn);

            dbColumn = new DBColumn();
            dbColumn._name = "PRZ_Wysokosc";
            dbColumn._type = DBTypes.SMALLINT;
            dbColumn._is_nullable = false;
            dbColumn._friendly_name = "Wysokość";
            dbColumn._description = "Wysokość danego przycisku w jednostkach podziału";
            dbTable.AddColumn(dbColumn);

            dbColumn = new DBColumn();
            dbColumn._name = "PRZ_Szerokosc";
            dbColumn._type = DBTypes.SMALLINT;
            dbColumn._is_nullable = false;
            dbColumn._friendly_name = "Szerokość";
            dbColumn._description = "Szerokość danego przycisku w jednostkach podziału";
            dbTable.AddColumn(dbColumn);

            // The description text and, further down, the font name both use NVARCHAR_50_.
            dbColumn = new DBColumn();
            dbColumn._name = "PRZ_Opis";
            dbColumn._type = DBTypes.NVARCHAR_50_;
            dbColumn._friendly_name = "Opis";
            dbColumn._description = " Opis przycisku.";
            dbTable.AddColumn(dbColumn);

            // Button colour is a plain INT with no foreign key, unlike the image reference that
            // follows.
            dbColumn = new DBColumn();
            dbColumn._name = "PRZ_Kolor";
            dbColumn._type = DBTypes.INT;
            dbColumn._friendly_name = "Kolor";
            dbColumn._description = " Kolor przycisku.";
            dbTable.AddColumn(dbColumn);

            dbColumn = new DBColumn();
            // PRZ_OBRID is bound to OBR_Obrazki.OBR_ID by the last foreign key below.
            dbColumn._name = "PRZ_OBRID";
            dbColumn._type = DBTypes.INT;
            dbColumn._friendly_name = "Obrazek";
            dbColumn._description = " Wskazanie na obrazek który ma zostać wyświetlony na przycisku.";
            dbTable.AddColumn(dbColumn);

            dbColumn = new DBColumn();
            dbColumn._name = "PRZ_FontName";
            dbColumn._type = DBTypes.NVARCHAR_50_;
            dbColumn._friendly_name = "Czcionka";
            dbColumn._description = " Nazwa czcionki którą zostanie zapisany opis na przycisku.";
            dbTable.AddColumn(dbColumn);

            // Font size uses a DECIMAL type, so fractional sizes such as 10.5 can be stored, not
            // only whole numbers.
            dbColumn = new DBColumn();
            dbColumn._name = "PRZ_FontSize";
            dbColumn._type = DBTypes.DECIMAL_9_3_;
            dbColumn._friendly_name = "Rozmiar czcionki";
            dbColumn._description = " Rozmiar czcionki którą zostanie zapisany opis na przycisku.";
            dbTable.AddColumn(dbColumn);

            // The three style flags are non-nullable BIT columns with the SQL Server default
            // expression "((0))". A row inserted without them gets 0 for bold, italic and
            // underline.
            dbColumn = new DBColumn();
            dbColumn._name = "PRZ_CzyFontBold";
            dbColumn._type = DBTypes.BIT;
            dbColumn._is_nullable = false;
            dbColumn._default_value = "((0))";
            dbColumn._friendly_name = "Bold";
            dbColumn._description = " Flaga określa czy czcionka którą zostanie zapisany opis na przycisku jest pogrubiona.";
            dbTable.AddColumn(dbColumn);

            dbColumn = new DBColumn();
            dbColumn._name = "PRZ_CzyFontItalic";
            dbColumn._type = DBTypes.BIT;
            dbColumn._is_nullable = false;
            dbColumn._default_value = "((0))";
            dbColumn._friendly_name = "Kursywa";
            dbColumn._description = " Flaga określa czy czcionka którą zostanie zapisany opis na przycisku jest kursywą.";
            dbTable.AddColumn(dbColumn);

            dbColumn = new DBColumn();
            dbColumn._name = "PRZ_CzyFontUnderline";
            dbColumn._type = DBTypes.BIT;
            dbColumn._is_nullable = false;
            dbColumn._default_value = "((0))";
            dbColumn._friendly_name = "Podkreślenie";
            dbColumn._description = " Flaga określa czy czcionka którą zostanie zapisany opis na przycisku jest podkreślona.";
            dbTable.AddColumn(dbColumn);

            dbColumn = new DBColumn();
            // Font colour, like the button colour, is a plain INT without a foreign key.
            dbColumn._name = "PRZ_FontColor";
            dbColumn._type = DBTypes.INT;
            dbColumn._friendly_name = "Kolor czcionki";
            dbColumn._description = " Kolor którym zostanie zapisany opis na przycisku.";
            dbTable.AddColumn(dbColumn);

            dbColumn = new DBColumn();
            // These two flags also default to 0. Their descriptions say they make the button show
            // the article or category name from the dictionary and the article price.
            dbColumn._name = "PRZ_CzyAutomatycznaNazwa";
            dbColumn._type = DBTypes.BIT;
            dbColumn._is_nullable = false;
            dbColumn._default_value = "((0))";
            dbColumn._friendly_name = "Automatyczna nazwa artykułu lub kategorii";
            dbColumn._description = "Czy na przycisku automatyczna nazwa artykułu lub kategorii ze słownika.";
            dbTable.AddColumn(dbColumn);

            dbColumn = new DBColumn();
            dbColumn._name = "PRZ_CzyAutomatycznaCena";
            dbColumn._type = DBTypes.BIT;
            dbColumn._is_nullable = false;
            dbColumn._default_value = "((0))";
            dbColumn._friendly_name = "Automatyczna cena artykułu";
            dbColumn._description = "Czy na przycisku automatyczna cena artykułu.";
            dbTable.AddColumn(dbColumn);

            dbColumn = new DBColumn();
            // PRZ_Timestamp is the only column in this table without a friendly name or
            // description.
            dbColumn._name = "PRZ_Timestamp";
            dbColumn._type = DBTypes.TIMESTAMP;
            dbColumn._is_nullable = false;
            dbTable.AddColumn(dbColumn);


            // Single-column primary key on PRZ_ID, flagged unique, clustered and as a constraint.
            // The leading 1 in AddField numbers the field, just as RXM_Dodatkowy numbers its three
            // fields 1 to 3.
            DBIndex dbIndex = new DBIndex();
            dbIndex = new DBIndex();
            dbIndex._name = "PK_PRZ_Przyciski";
            dbIndex._is_unique = true;
            dbIndex._is_primary_key = true;
            dbIndex._is_clustered = true;
            dbIndex._is_constraint = true;
            dbIndex.AddField(1, "PRZ_ID", false, false);
            dbTable.AddIndex(dbIndex);

            DBCheckConstraint dbCheck = new DBCheckConstraint();
            DBForeignKey dbFKey = new DBForeignKey();
            dbFKey = new DBForeignKey();
            // Each foreign key names its child column and the referenced table and column as
            // strings; this one binds the hosting screen.
            dbFKey._name = "FK_CD_PRZ_Przyciski_EKR_Ekrany";
            dbFKey._parent_column = "PRZ_EKRIDParent";
            dbFKey._referenced_object = "EKR_Ekrany";
            dbFKey._referenced_column = "EKR_ID";
            dbTable.AddForeignKey(dbFKey);

            dbFKey = new DBForeignKey();
            dbFKey._name = "FK_CD_PRZ_Przyciski_KAT_Kategorie";
            dbFKey._parent_column = "PRZ_KATID";
            dbFKey._referenced_object = "KAT_Kategorie";
            dbFKey._referenced_column = "KAT_ID";
            dbTable.AddForeignKey(dbFKey);

            dbFKey = new DBForeignKey();
            // This is a second key to the same EKR_Ekrany.EKR_ID column, for the target screen.
            // SQL Server constraint names must be unique, so it needs its own name.
            dbFKey._name = "FK_NV_PRZ_Przyciski_EKR_Ekrany1";
            dbFKey._parent_column = "PRZ_EKRID";
            dbFKey._referenced_object = "EKR_Ekrany";
            dbFKey._referenced_column = "EKR_ID";
            dbTable.AddForeignKey(dbFKey);

            dbFKey = new DBForeignKey();
            // The article and image keys complete the set: five foreign keys, one for each
            // reference column declared above.
            dbFKey._name = "FK_PRZ_Przyciski_ART_Artykuly";
            dbFKey._parent_column = "PRZ_ARTID";
            dbFKey._referenced_object = "ART_Artykuly";
            dbFKey._referenced_column = "ART_ID";
            dbTable.AddForeignKey(dbFKey);

            dbFKey = new DBForeignKey();
            dbFKey._name = "FK_PRZ_Przyciski_OBR_Obrazki";
            dbFKey._parent_column = "PRZ_OBRID";
            dbFKey._referenced_object = "OBR_Obrazki";
            dbFKey._referenced_column = "OBR_ID";
            dbTable.AddForeignKey(dbFKey);

            // The caller gets the fully populated table. Nothing is cached, so changes made to it
            // do not affect later calls.
            return dbTable;
        }

    }
}
