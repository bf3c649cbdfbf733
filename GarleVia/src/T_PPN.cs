/*
 * Builds and returns a DBTable describing PPN_ProcesyProdukcyjneNaglowki: 34 columns, four
 * secondary indexes, a clustered primary key on PPN_ID and nine foreign keys. The steps run in a
 * fixed order: columns first, then indexes, then foreign keys. No check constraint is added. Each
 * call creates new objects and keeps no state, so the caller owns the returned table.
 */
namespace GarleVia {
	public class T_PPN {

		public static DBTable CreateTable()
		{
			DBTable tabela = new DBTable();
			tabela._Name = @"PPN_ProcesyProdukcyjneNaglowki";

			// kolumny
			DBColumn kolumna = new DBColumn();

			// PPN_ID
			kolumna = new DBColumn();
			kolumna._name = @"PPN_ID";
			// PPN_ID is a BIGINT, while most other key columns here are INT. Any foreign key
			// elsewhere that points at PPN_ID needs a BIGINT column to match it.
			kolumna._type = DBTypes.BIGINT;
			kolumna._is_nullable = false;
			tabela.AddColumn(kolumna);

			// PPN_ARTID
			kolumna = new DBColumn();
			kolumna._name = @"PPN_ARTID";
			kolumna._type = DBTypes.INT;
			kolumna._is_nullable = false;
			tabela.AddColumn(kolumna);

			// PPN_Ilosc
			kolumna = new DBColumn();
			// All four quantity columns use the 19,9 decimal type. Only PPN_Ilosc has no default,
			// so a new row must supply it. PPN_IloscPotrzebna, PPN_IloscMaksymalna and
			// PPN_IloscWyprodukowana fall back to 0.
			kolumna._name = @"PPN_Ilosc";
			kolumna._type = DBTypes.DECIMAL_19_9_;
			kolumna._is_nullable = false;
			tabela.AddColumn(kolumna);

			// PPN_IloscPotrzebna
			kolumna = new DBColumn();
			kolumna._name = @"PPN_IloscPotrzebna";
			kolumna._type = DBTypes.DECIMAL_19_9_;
			kolumna._is_nullable = false;
			// '((0))' is a default expression in doubled parentheses. A row inserted without this
			// column gets 0, which also satisfies the non-null rule.
			kolumna._default_value= @"((0))";
			tabela.AddColumn(kolumna);

			// PPN_IloscMaksymalna
			kolumna = new DBColumn();
			kolumna._name = @"PPN_IloscMaksymalna";
			kolumna._type = DBTypes.DECIMAL_19_9_;
			kolumna._is_nullable = false;
			kolumna._default_value= @"((0))";
			tabela.AddColumn(kolumna);

			// PPN_OPRID
			kolumna = new DBColumn();
			kolumna._name = @"PPN_OPRID";
			kolumna._type = DBTypes.INT;
			kolumna._is_nullable = false;
			tabela.AddColumn(kolumna);

			// PPN_STPID
			kolumna = new DBColumn();
			kolumna._name = @"PPN_STPID";
			kolumna._type = DBTypes.INT;
			kolumna._is_nullable = false;
			tabela.AddColumn(kolumna);

			// PPN_Nazwa
			kolumna = new DBColumn();
			kolumna._name = @"PPN_Nazwa";
			// PPN_Nazwa and PPN_Komentarz are both non-nullable and have no default, so every
			// insert has to give a value for each of them.
			kolumna._type = DBTypes.NVARCHAR_500_;
			kolumna._is_nullable = false;
			tabela.AddColumn(kolumna);

			// PPN_Komentarz
			kolumna = new DBColumn();
			kolumna._name = @"PPN_Komentarz";
			kolumna._type = DBTypes.NVARCHAR_500_;
			kolumna._is_nullable = false;
			tabela.AddColumn(kolumna);

			// PPN_DataRozpoczecia
			kolumna = new DBColumn();
			// Only PPN_DataProdukcji and PPN_WymaganyPoczatek among the SMALLDATETIME columns are
			// marked non-nullable. The other date columns leave nullability unset.
			kolumna._name = @"PPN_DataRozpoczecia";
			kolumna._type = DBTypes.SMALLDATETIME;
			tabela.AddColumn(kolumna);

			// PPN_DataWydaniaSurowcow
			kolumna = new DBColumn();
			kolumna._name = @"PPN_DataWydaniaSurowcow";
			kolumna._type = DBTypes.SMALLDATETIME;
			tabela.AddColumn(kolumna);

			// PPN_DataZakonczenia
			kolumna = new DBColumn();
			kolumna._name = @"PPN_DataZakonczenia";
			kolumna._type = DBTypes.SMALLDATETIME;
			tabela.AddColumn(kolumna);

			// PPN_ZalozonyCzasTrwania
			kolumna = new DBColumn();
			kolumna._name = @"PPN_ZalozonyCzasTrwania";
			// PPN_ZalozonyCzasTrwania is a required SMALLINT with no default. It must be given on
			// every insert and must fit in the SMALLINT range.
			kolumna._type = DBTypes.SMALLINT;
			kolumna._is_nullable = false;
			tabela.AddColumn(kolumna);

			// PPN_DMLID
			kolumna = new DBColumn();
			// PPN_DMLID, PPN_DMNIDPP and PPN_DMNIDRW are BIGINT columns with no foreign key
			// declared in this method, so nothing here ties them to another table.
			kolumna._name = @"PPN_DMLID";
			kolumna._type = DBTypes.BIGINT;
			tabela.AddColumn(kolumna);

			// PPN_OPRIDAsygnaty
			kolumna = new DBColumn();
			// PPN_OPRIDAsygnaty gets no foreign key. PPN_OPRID and PPN_OPRIDDodal, by contrast,
			// both reference OPR_Operatorzy.OPR_ID further down.
			kolumna._name = @"PPN_OPRIDAsygnaty";
			kolumna._type = DBTypes.INT;
			tabela.AddColumn(kolumna);

			// PPN_LOKID
			kolumna = new DBColumn();
			kolumna._name = @"PPN_LOKID";
			kolumna._type = DBTypes.INT;
			kolumna._is_nullable = false;
			tabela.AddColumn(kolumna);

			// PPN_DataProdukcji
			kolumna = new DBColumn();
			kolumna._name = @"PPN_DataProdukcji";
			kolumna._type = DBTypes.SMALLDATETIME;
			kolumna._is_nullable = false;
			tabela.AddColumn(kolumna);

			// PPN_MAGIDSurowcow
			kolumna = new DBColumn();
			// PPN_MAGIDSurowcow, PPN_MAGIDWyrobow and PPN_MAGIDPolproduktow each get their own
			// foreign key to MAG_Magazyny.MAG_ID below.
			kolumna._name = @"PPN_MAGIDSurowcow";
			kolumna._type = DBTypes.INT;
			tabela.AddColumn(kolumna);

			// PPN_MAGIDWyrobow
			kolumna = new DBColumn();
			kolumna._name = @"PPN_MAGIDWyrobow";
			kolumna._type = DBTypes.INT;
			tabela.AddColumn(kolumna);

			// PPN_MAGIDPolproduktow
			kolumna = new DBColumn();
			kolumna._name = @"PPN_MAGIDPolproduktow";
			kolumna._type = DBTypes.INT;
			tabela.AddColumn(kolumna);

			// PPN_CzyProduktFinalny
			kolumna = new DBColumn();
			kolumna._name = @"PPN_CzyProduktFinalny";
			// PPN_CzyProduktFinalny and PPN_CzyPracochlonnoscStala default to 0. PPN_CzyWyslane is
			// also a non-nullable BIT but has no default, so it must be set explicitly on insert.
			kolumna._type = DBTypes.BIT;
			kolumna._is_nullable = false;
			kolumna._default_value= @"((0))";
			tabela.AddColumn(kolumna);

			// PPN_Pracochlonnosc
			kolumna = new DBColumn();
			kolumna._name = @"PPN_Pracochlonnosc";
			// PPN_Pracochlonnosc uses the 9,4 decimal type, which is narrower than the 19,9
			// quantity columns. It defaults to 0.
			kolumna._type = DBTypes.DECIMAL_9_4_;
			kolumna._is_nullable = false;
			kolumna._default_value= @"((0))";
			tabela.AddColumn(kolumna);

			// PPN_CzyPracochlonnoscStala
			kolumna = new DBColumn();
			kolumna._name = @"PPN_CzyPracochlonnoscStala";
			kolumna._type = DBTypes.BIT;
			kolumna._is_nullable = false;
			kolumna._default_value= @"((0))";
			tabela.AddColumn(kolumna);

			// PPN_WymaganyPoczatek
			kolumna = new DBColumn();
			kolumna._name = @"PPN_WymaganyPoczatek";
			kolumna._type = DBTypes.SMALLDATETIME;
			kolumna._is_nullable = false;
			tabela.AddColumn(kolumna);

			// PPN_DataOdbioru
			kolumna = new DBColumn();
			kolumna._name = @"PPN_DataOdbioru";
			kolumna._type = DBTypes.SMALLDATETIME;
			tabela.AddColumn(kolumna);

			// PPN_IloscWyprodukowana
			kolumna = new DBColumn();
			kolumna._name = @"PPN_IloscWyprodukowana";
			kolumna._type = DBTypes.DECIMAL_19_9_;
			kolumna._is_nullable = false;
			kolumna._default_value= @"((0))";
			tabela.AddColumn(kolumna);

			// PPN_DataWaznosci
			kolumna = new DBColumn();
			kolumna._name = @"PPN_DataWaznosci";
			kolumna._type = DBTypes.SMALLDATETIME;
			tabela.AddColumn(kolumna);

			// PPN_CzyWyslane
			kolumna = new DBColumn();
			kolumna._name = @"PPN_CzyWyslane";
			kolumna._type = DBTypes.BIT;
			kolumna._is_nullable = false;
			tabela.AddColumn(kolumna);

			// PPN_OPRIDDodal
			kolumna = new DBColumn();
			kolumna._name = @"PPN_OPRIDDodal";
			kolumna._type = DBTypes.INT;
			tabela.AddColumn(kolumna);

			// PPN_PPSID
			kolumna = new DBColumn();
			kolumna._name = @"PPN_PPSID";
			kolumna._type = DBTypes.INT;
			tabela.AddColumn(kolumna);

			// PPN_DataPobraniaSurowcowZbiorczo
			kolumna = new DBColumn();
			kolumna._name = @"PPN_DataPobraniaSurowcowZbiorczo";
			kolumna._type = DBTypes.SMALLDATETIME;
			tabela.AddColumn(kolumna);

			// PPN_DMNIDPP
			kolumna = new DBColumn();
			kolumna._name = @"PPN_DMNIDPP";
			kolumna._type = DBTypes.BIGINT;
			tabela.AddColumn(kolumna);

			// PPN_DMNIDRW
			kolumna = new DBColumn();
			kolumna._name = @"PPN_DMNIDRW";
			kolumna._type = DBTypes.BIGINT;
			tabela.AddColumn(kolumna);

			// PPN_Timestamp
			kolumna = new DBColumn();
			kolumna._name = @"PPN_Timestamp";
			kolumna._type = DBTypes.TIMESTAMP;
			kolumna._is_nullable = false;
			tabela.AddColumn(kolumna);

			// Dodawanie indeksów

			DBIndex index = new DBIndex();

			// IX_PPN_DATAPRODUKCJI
			index = new DBIndex();
			// The secondary indexes set only a name and one key field. Uniqueness and clustering
			// stay at DBIndex's own defaults.
			index._name = @"IX_PPN_DATAPRODUKCJI";
			index.AddField(1, "PPN_DataProdukcji", false, false);	// ASC
			tabela.AddIndex(index);

			// IX_PPN_DATAROZPOCZECIA
			index = new DBIndex();
			// Despite its name, this index is keyed on PPN_WymaganyPoczatek, not
			// PPN_DataRozpoczecia. Queries that filter on PPN_DataRozpoczecia get no help from it.
			index._name = @"IX_PPN_DATAROZPOCZECIA";
			// A fill factor of 75 leaves about a quarter of each leaf page free when the index is
			// built. Later inserts of dates out of order then cause fewer page splits.
			index._index_fill_factor = 75;
			index.AddField(1, "PPN_WymaganyPoczatek", false, false);	// ASC
			tabela.AddIndex(index);

			// IX_PPN_LOKID
			index = new DBIndex();
			index._name = @"IX_PPN_LOKID";
			index.AddField(1, "PPN_LOKID", false, false);	// ASC
			tabela.AddIndex(index);

			// IX_PPNARTID
			index = new DBIndex();
			index._name = @"IX_PPNARTID";
			index.AddField(1, "PPN_ARTID", false, false);	// ASC
			tabela.AddIndex(index);

			// PK_ProcesyProdukcyjneNaglowki
			index = new DBIndex();
			// The primary key is the only index flagged unique, clustered and a constraint, so
			// rows are physically ordered by PPN_ID.
			index._name = @"PK_ProcesyProdukcyjneNaglowki";
			index._is_unique = true;
			index._is_primary_key = true;
			index._is_clustered = true;
			index._is_constraint = true;
			index.AddField(1, "PPN_ID", false, false);	// ASC
			tabela.AddIndex(index);

			// Dodawanie ograniczeń

			DBCheckConstraint check = new DBCheckConstraint();


			// Dodawanie kluczy obcych

			DBForeignKey fk = new DBForeignKey();

			// FK_PPN_ProcesyProdukcyjneNaglowki_ART_Artykuly
			fk = new DBForeignKey();
			// Foreign keys are added in alphabetical order of their names. The numeric suffixes
			// only keep the names distinct where several columns reference the same table.
			fk._name = @"FK_PPN_ProcesyProdukcyjneNaglowki_ART_Artykuly";
			fk._parent_column = @"PPN_ARTID";
			fk._referenced_object = @"ART_Artykuly";
			fk._referenced_column = @"ART_ID";
			tabela.AddForeignKey(fk);

			// FK_PPN_ProcesyProdukcyjneNaglowki_LOK_Lokale
			fk = new DBForeignKey();
			fk._name = @"FK_PPN_ProcesyProdukcyjneNaglowki_LOK_Lokale";
			fk._parent_column = @"PPN_LOKID";
			fk._referenced_object = @"LOK_Lokale";
			fk._referenced_column = @"LOK_ID";
			tabela.AddForeignKey(fk);

			// FK_PPN_ProcesyProdukcyjneNaglowki_MAG_Magazyny
			fk = new DBForeignKey();
			fk._name = @"FK_PPN_ProcesyProdukcyjneNaglowki_MAG_Magazyny";
			fk._parent_column = @"PPN_MAGIDSurowcow";
			fk._referenced_object = @"MAG_Magazyny";
			fk._referenced_column = @"MAG_ID";
			tabela.AddForeignKey(fk);

			// FK_PPN_ProcesyProdukcyjneNaglowki_MAG_Magazyny1
			fk = new DBForeignKey();
			// The suffix has no meaning of its own: MAG_Magazyny1 is the key for PPN_MAGIDWyrobow
			// and MAG_Magazyny2 the key for PPN_MAGIDPolproduktow. OPR_Operatorzy1 likewise
			// belongs to PPN_OPRIDDodal.
			fk._name = @"FK_PPN_ProcesyProdukcyjneNaglowki_MAG_Magazyny1";
			fk._parent_column = @"PPN_MAGIDWyrobow";
			fk._referenced_object = @"MAG_Magazyny";
			fk._referenced_column = @"MAG_ID";
			tabela.AddForeignKey(fk);

			// FK_PPN_ProcesyProdukcyjneNaglowki_MAG_Magazyny2
			fk = new DBForeignKey();
			fk._name = @"FK_PPN_ProcesyProdukcyjneNaglowki_MAG_Magazyny2";
			fk._parent_column = @"PPN_MAGIDPolproduktow";
			fk._referenced_object = @"MAG_Magazyny";
			fk._referenced_column = @"MAG_ID";
			tabela.AddForeignKey(fk);

			// FK_PPN_ProcesyProdukcyjneNaglowki_OPR_Operatorzy
			fk = new DBForeignKey();
			fk._name = @"FK_PPN_ProcesyProdukcyjneNaglowki_OPR_Operatorzy";
			fk._parent_column = @"PPN_OPRID";
			fk._referenced_object = @"OPR_Operatorzy";
			fk._referenced_column = @"OPR_ID";
			tabela.AddForeignKey(fk);

			// FK_PPN_ProcesyProdukcyjneNaglowki_OPR_Operatorzy1
			fk = new DBForeignKey();
			fk._name = @"FK_PPN_ProcesyProdukcyjneNaglowki_OPR_Operatorzy1";
			fk._parent_column = @"PPN_OPRIDDodal";
			fk._referenced_object = @"OPR_Operatorzy";
			fk._referenced_column = @"OPR_ID";
			tabela.AddForeignKey(fk);

			// FK_PPN_ProcesyProdukcyjneNaglowki_PPS_ProcesyProdukcyjneStatusy
			fk = new DBForeignKey();
			fk._name = @"FK_PPN_ProcesyProdukcyjneNaglowki_PPS_ProcesyProdukcyjneStatusy";
			fk._parent_column = @"PPN_PPSID";
			fk._referenced_object = @"PPS_ProcesyProdukcyjneStatusy";
			fk._referenced_column = @"PPS_ID";
			tabela.AddForeignKey(fk);

			// FK_PPN_ProcesyProdukcyjneNaglowki_STP_StanowiskaProdukcji
			fk = new DBForeignKey();
			fk._name = @"FK_PPN_ProcesyProdukcyjneNaglowki_STP_StanowiskaProdukcji";
			fk._parent_column = @"PPN_STPID";
			fk._referenced_object = @"STP_StanowiskaProdukcji";
			fk._referenced_column = @"STP_ID";
			tabela.AddForeignKey(fk);

			return tabela;
		}
	}
}
