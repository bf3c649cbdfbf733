/*
 * Links rows of OBR_Obrazki to rows of WYR_WyswietlaczeReklam. CreateTable fills a new DBTable
 * named OXW_ObrXWyr in a fixed order: six columns, then a clustered primary key on OXW_ID, then
 * one foreign key for each of the two link columns. It returns the finished description. Nothing
 * is cached or shared, so every call builds a separate set of objects from scratch.
 */
namespace GarleVia {
	public class T_OXW {

		public static DBTable CreateTable()
		{
			DBTable tabela = new DBTable();
			tabela._Name = @"OXW_ObrXWyr";

			// kolumny
			DBColumn kolumna = new DBColumn();

			// OXW_ID
			kolumna = new DBColumn();
			kolumna._name = @"OXW_ID";
			kolumna._type = DBTypes.INT;
			kolumna._is_nullable = false;
			kolumna._column_prefix = DBColumnPrefixes.HIDE;
			kolumna._friendly_name = @"Indeks powiązania wyświetlacz-obrazek";
			tabela.AddColumn(kolumna);

			// OXW_OBRID
			kolumna = new DBColumn();
			kolumna._name = @"OXW_OBRID";
			kolumna._type = DBTypes.INT;
			kolumna._is_nullable = false;
			kolumna._friendly_name = @"Obrazek";
			tabela.AddColumn(kolumna);

			// OXW_WYRID
			kolumna = new DBColumn();
			kolumna._name = @"OXW_WYRID";
			kolumna._type = DBTypes.INT;
			kolumna._is_nullable = false;
			kolumna._friendly_name = @"Wyświetlacz";
			tabela.AddColumn(kolumna);

			// OXW_CzasWyswietlania
			kolumna = new DBColumn();
			kolumna._name = @"OXW_CzasWyswietlania";
			kolumna._type = DBTypes.INT;
			kolumna._is_nullable = false;
			kolumna._friendly_name = @"Czas wyświetlania";
			kolumna._description = @"Czas wyświetlania obrazka w sekundach";
			tabela.AddColumn(kolumna);

			// OXW_KolejnoscWyswietlania
			kolumna = new DBColumn();
			// OXW_KolejnoscWyswietlania is the only column in this table whose nullability is
			// never set, so it keeps whatever DBColumn starts with.
			kolumna._name = @"OXW_KolejnoscWyswietlania";
			kolumna._type = DBTypes.INT;
			kolumna._friendly_name = @"Kolejność";
			kolumna._description = @"Kolejność wyświetlania obrazka";
			tabela.AddColumn(kolumna);

			// OXW_Timestamp
			kolumna = new DBColumn();
			kolumna._name = @"OXW_Timestamp";
			kolumna._type = DBTypes.TIMESTAMP;
			kolumna._is_nullable = false;
			tabela.AddColumn(kolumna);

			// Dodawanie indeksów

			DBIndex index = new DBIndex();

			// PK_OXW_ObrXWyr
			index = new DBIndex();
			index._name = @"PK_OXW_ObrXWyr";
			index._is_unique = true;
			index._is_primary_key = true;
			index._is_clustered = true;
			index._is_constraint = true;
			// The primary key holds the single field OXW_ID. OXW_OBRID and OXW_WYRID get no index
			// of their own in this description.
			index.AddField(1, "OXW_ID", false, false);	// ASC
			tabela.AddIndex(index);

			// Dodawanie ograniczeń

			DBCheckConstraint check = new DBCheckConstraint();


			// Dodawanie kluczy obcych

			DBForeignKey fk = new DBForeignKey();

			// FK_OXW_ObrXWyr_OBR_Obrazki
			fk = new DBForeignKey();
			// Each foreign key names a column of this table and the table and column it must
			// match. OXW_OBRID must therefore hold an existing OBR_Obrazki.OBR_ID wherever the key
			// is enforced.
			fk._name = @"FK_OXW_ObrXWyr_OBR_Obrazki";
			fk._parent_column = @"OXW_OBRID";
			fk._referenced_object = @"OBR_Obrazki";
			fk._referenced_column = @"OBR_ID";
			tabela.AddForeignKey(fk);

			// FK_OXW_ObrXWyr_WYR_WyswietlaczeReklam
			fk = new DBForeignKey();
			fk._name = @"FK_OXW_ObrXWyr_WYR_WyswietlaczeReklam";
			fk._parent_column = @"OXW_WYRID";
			fk._referenced_object = @"WYR_WyswietlaczeReklam";
			fk._referenced_column = @"WYR_ID";
			tabela.AddForeignKey(fk);

			return tabela;
		}
	}
}
