/*
 * Returns a DBTable description of PRP_PromocjePunktowe. It has eleven columns ending with a
 * timestamp, a clustered primary key on PRP_ID, and two foreign keys: PRP_ARTID to ART_Artykuly
 * and PRP_KATID to KAT_Kategorie. No check constraint is added. Each call builds new objects and
 * shares no state.
 */
namespace GarleVia {
	public class T_PRP {

		public static DBTable CreateTable()
		{
			DBTable tabela = new DBTable();
			tabela._Name = @"PRP_PromocjePunktowe";

			// kolumny
			DBColumn kolumna = new DBColumn();

			// PRP_ID
			kolumna = new DBColumn();
			kolumna._name = @"PRP_ID";
			kolumna._type = DBTypes.INT;
			kolumna._is_nullable = false;
			// PRP_ID is the only column here marked with the HIDE prefix. It also serves as the
			// primary key field below.
			kolumna._column_prefix = DBColumnPrefixes.HIDE;
			kolumna._friendly_name = @"ID";
			tabela.AddColumn(kolumna);

			// PRP_Skrot
			kolumna = new DBColumn();
			kolumna._name = @"PRP_Skrot";
			kolumna._type = DBTypes.NVARCHAR_20_;
			kolumna._is_nullable = false;
			kolumna._friendly_name = @"Skrót";
			tabela.AddColumn(kolumna);

			// PRP_Nazwa
			kolumna = new DBColumn();
			kolumna._name = @"PRP_Nazwa";
			kolumna._type = DBTypes.NVARCHAR_50_;
			kolumna._is_nullable = false;
			kolumna._friendly_name = @"Nazwa";
			tabela.AddColumn(kolumna);

			// PRP_DataOd
			kolumna = new DBColumn();
			// PRP_DataOd and PRP_DataDo are both required, but no check constraint orders them. A
			// row whose PRP_DataDo falls before its PRP_DataOd is therefore not rejected by
			// anything declared in this table.
			kolumna._name = @"PRP_DataOd";
			kolumna._type = DBTypes.SMALLDATETIME;
			kolumna._is_nullable = false;
			kolumna._friendly_name = @"Obowiązuje od dnia";
			tabela.AddColumn(kolumna);

			// PRP_DataDo
			kolumna = new DBColumn();
			kolumna._name = @"PRP_DataDo";
			kolumna._type = DBTypes.SMALLDATETIME;
			kolumna._is_nullable = false;
			kolumna._friendly_name = @"Obowiązuje do dnia";
			tabela.AddColumn(kolumna);

			// PRP_ARTID
			kolumna = new DBColumn();
			// PRP_ARTID and PRP_KATID leave nullability unset, and no check constraint relates
			// them. Which of the two a row fills, if either, is not governed by this table.
			kolumna._name = @"PRP_ARTID";
			kolumna._type = DBTypes.INT;
			kolumna._friendly_name = @"Sprzedaż artykułu";
			tabela.AddColumn(kolumna);

			// PRP_KATID
			kolumna = new DBColumn();
			kolumna._name = @"PRP_KATID";
			kolumna._type = DBTypes.INT;
			kolumna._friendly_name = @"Sprzedaż artykułu z kategorii";
			tabela.AddColumn(kolumna);

			// PRP_Kwota
			kolumna = new DBColumn();
			// PRP_Kwota, PRP_PrzelicznikWartosci and PRP_StalaIloscPunktow use three different
			// decimal types (9,2, 9,4 and 9,3). None of them sets nullability or a default here.
			kolumna._name = @"PRP_Kwota";
			kolumna._type = DBTypes.DECIMAL_9_2_;
			kolumna._friendly_name = @"Przekroczenie kwoty";
			tabela.AddColumn(kolumna);

			// PRP_PrzelicznikWartosci
			kolumna = new DBColumn();
			kolumna._name = @"PRP_PrzelicznikWartosci";
			kolumna._type = DBTypes.DECIMAL_9_4_;
			kolumna._friendly_name = @"Przelicznik wartości operacji na punkty";
			tabela.AddColumn(kolumna);

			// PRP_StalaIloscPunktow
			kolumna = new DBColumn();
			kolumna._name = @"PRP_StalaIloscPunktow";
			kolumna._type = DBTypes.DECIMAL_9_3_;
			kolumna._friendly_name = @"Stała ilość punktów";
			tabela.AddColumn(kolumna);

			// PRP_Timestamp
			kolumna = new DBColumn();
			kolumna._name = @"PRP_Timestamp";
			kolumna._type = DBTypes.TIMESTAMP;
			kolumna._is_nullable = false;
			tabela.AddColumn(kolumna);

			// Dodawanie indeksów

			DBIndex index = new DBIndex();

			// PK_PRP_PromocjePunktowe
			index = new DBIndex();
			index._name = @"PK_PRP_PromocjePunktowe";
			index._is_unique = true;
			index._is_primary_key = true;
			index._is_clustered = true;
			index._is_constraint = true;
			index.AddField(1, "PRP_ID", false, false);	// ASC
			tabela.AddIndex(index);

			// Dodawanie ograniczeń

			DBCheckConstraint check = new DBCheckConstraint();


			// Dodawanie kluczy obcych

			DBForeignKey fk = new DBForeignKey();

			// FK_PRP_PromocjePunktowe_ART_Artykuly
			fk = new DBForeignKey();
			fk._name = @"FK_PRP_PromocjePunktowe_ART_Artykuly";
			fk._parent_column = @"PRP_ARTID";
			fk._referenced_object = @"ART_Artykuly";
			fk._referenced_column = @"ART_ID";
			tabela.AddForeignKey(fk);

			// FK_PRP_PromocjePunktowe_KAT_Kategorie
			fk = new DBForeignKey();
			fk._name = @"FK_PRP_PromocjePunktowe_KAT_Kategorie";
			fk._parent_column = @"PRP_KATID";
			fk._referenced_object = @"KAT_Kategorie";
			fk._referenced_column = @"KAT_ID";
			tabela.AddForeignKey(fk);

			return tabela;
		}
	}
}
