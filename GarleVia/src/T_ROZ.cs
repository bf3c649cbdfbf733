/*
 * Builds a new DBTable definition for ROZ_RodzajeZasobow, the table that
 * RAL_RodzajeZasobowAlotmentS4B references. Columns carry display metadata, and several are marked
 * with the HIDE prefix. Many flags, and the ROZ_DIRID link, have default expressions so inserts
 * can omit them. The method then adds an index on ROZ_LOKID, a clustered primary key on ROZ_ID,
 * and five foreign keys: two to ART_Artykuly and one each to DIR_DlugoscInterwaluRezerwacji,
 * LOK_Lokale and SSP_StanowiskaSprzedazy.
 */
using TortaDor;

namespace GarleVia
{
    public class T_ROZ
    {
        public static DBTable CreateTable()
        {
            DBTable _table = new DBTable();

            _table._Name = "ROZ_RodzajeZasobow";

            DBColumn _column = new DBColumn();
			
			_column = new DBColumn();
			// ROZ_ID is the primary key column and the target of RAL_ROZID's foreign key in
			// RAL_RodzajeZasobowAlotmentS4B.
			_column._name = "ROZ_ID";
			_column._type = DBTypes.INT;
			_column._is_nullable = false;
            _column._column_prefix = DBColumnPrefixes.HIDE;
            _column._friendly_name = "ID";
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			// Leaves _is_nullable at DBColumn's default. It is both indexed and the referencing
			// side of the LOK_Lokale foreign key.
			_column._name = "ROZ_LOKID";
			_column._type = DBTypes.INT;
            _column._friendly_name = "Lokal w jakim znajduje się rodzaj zasobów";
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			_column._name = "ROZ_Nr";
			_column._type = DBTypes.INT;
			_column._is_nullable = false;
            _column._friendly_name = "Numer";
			_column._description = "Numer rodzaju zasobów";
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			_column._name = "ROZ_Nazwa";
			_column._type = DBTypes.NVARCHAR_50_;
			_column._is_nullable = false;
            _column._friendly_name = "Nazwa";
            _column._description = "Nazwa rodzaju zasobów";
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			// Defaults to ((1)) and carries the HIDE prefix. The other HIDE columns are ROZ_ID,
			// ROZ_KolejnoscNaGrafikuHotel, ROZ_DIRID, ROZ_CzyRozliczacProporcjonalnie,
			// ROZ_CzyCenaZaleznaOdDniaWykupienia, ROZ_ARTIDMiejsce, ROZ_CzyDostepneOnline and
			// ROZ_CzyRezerwacjaOnLineNaKonkretnyZasob.
			_column._name = "ROZ_CzyDozwolonaSprzedazDlaEndUsera";
			_column._type = DBTypes.BIT;
			_column._is_nullable = false;
			_column._default_value = "((1))";
            _column._column_prefix = DBColumnPrefixes.HIDE;
            _column._friendly_name = "Czy dozwolona sprzedaż dla klienta końcowego ?";
            _column._description = "Czy dozwolona sprzedaż dla klienta końcowego ?";
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			// ROZ_CzyNalezyWpisywacDaneOsob and ROZ_CzyMoznaRezerwowacNaMiejsca are required flags
			// defaulting to ((0)), so a new row starts with both at 0.
			_column._name = "ROZ_CzyNalezyWpisywacDaneOsob";
			_column._type = DBTypes.BIT;
			_column._is_nullable = false;
			_column._default_value = "((0))";
            _column._friendly_name = "Czy wymagana osoba rezerwująca ?";
            _column._description = " Czy wymagana osoba rezerwująca ?";
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			_column._name = "ROZ_CzyMoznaRezerwowacNaMiejsca";
			_column._type = DBTypes.BIT;
			_column._is_nullable = false;
			_column._default_value = "((0))";
			_column._friendly_name = "Czy rozliczać według miejsc w pokoju ?";
            _column._description = " Czy rozliczać według miejsc w pokoju ?";
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			// ROZ_StandardowaIloscMiejsc and ROZ_MaksymalnaIloscMiejsc are required SMALLINTs with
			// no default, so inserts must supply both. No check constraint keeps the standard
			// count at or below the maximum.
			_column._name = "ROZ_StandardowaIloscMiejsc";
			_column._type = DBTypes.SMALLINT;
			_column._is_nullable = false;
			_column._friendly_name = "Standardowa ilość miejsc ";
			_column._description = "Standardowa ilość miejsc ";
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			_column._name = "ROZ_MaksymalnaIloscMiejsc";
			_column._type = DBTypes.SMALLINT;
			_column._is_nullable = false;
            _column._friendly_name = "Maksymalna ilość miejsc (z dostawkami)";
            _column._description = "Maksymalna ilość miejsc (z dostawkami)";
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			// TINYINT caps the order at 255. This column has no default, while
			// ROZ_KolejnoscNaGrafikuHotel defaults to 1.
			_column._name = "ROZ_KolejnoscNaGrafiku";
			_column._type = DBTypes.TINYINT;
			_column._is_nullable = false;
			_column._friendly_name = "Kolejność na grafiku";
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			_column._name = "ROZ_KolejnoscNaGrafikuHotel";
			_column._type = DBTypes.TINYINT;
			_column._is_nullable = false;
			_column._default_value = "((1))";
            _column._column_prefix = DBColumnPrefixes.HIDE;
            _column._friendly_name = "Kolejność na grafiku hotelu";
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			// Required, with default ((3)). ROZ_DIRID is also a foreign key to
			// DIR_DlugoscInterwaluRezerwacji, so an insert that omits it succeeds only if a DIR
			// row with DIR_ID 3 exists.
			_column._name = "ROZ_DIRID";
			_column._type = DBTypes.INT;
			_column._is_nullable = false;
			_column._default_value = "((3))";
            _column._column_prefix = DBColumnPrefixes.HIDE;
            _column._friendly_name = "Długość interwału rezerwacji";
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			_column._name = "ROZ_CzyRozliczacProporcjonalnie";
			_column._type = DBTypes.BIT;
			_column._is_nullable = false;
			_column._default_value = "((0))";
            _column._column_prefix = DBColumnPrefixes.HIDE;
            _column._friendly_name = "Czy opłata proporcjonalna do czasu ? ";
			_column._description = " Czy koszt korzystania z zasobu jest propocjonalny do czasu czy zawsze cały interwał";
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			// Both minute counts are required SMALLINTs with no default, so each holds at most
			// 32767 minutes, about 546 hours.
			_column._name = "ROZ_CzasPrzygotowaniaMinut";
			_column._type = DBTypes.SMALLINT;
			_column._is_nullable = false;
			_column._friendly_name = "Czas potrzebny na przygotowanie zasobu ";
			_column._description = "Czas potrzebny na przygotowanie zasobu ";
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			_column._name = "ROZ_CzasSprzataniaMinut";
			_column._type = DBTypes.SMALLINT;
			_column._is_nullable = false;
			_column._friendly_name = "Czas sprzątania po korzystaniu z zasobu";
			_column._description = "Czas sprzątania po korzystaniu z zasobu";
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			_column._name = "ROZ_CzyCenaZaleznaOdDniaWykupienia";
			_column._type = DBTypes.BIT;
			_column._is_nullable = false;
			_column._default_value = "((0))";
            _column._column_prefix = DBColumnPrefixes.HIDE;
            _column._friendly_name = "Czy cena zależna od dnia wykupienia ?";
            _column._description = "Czy cena zależna od dnia wykupienia ";
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			// ROZ_CzyPokojWHotelu, ROZ_CzyPokojWirtualny and ROZ_CzyWymagaObslugi all default to
			// ((0)). The schema does not stop a row from having several of them set at once.
			_column._name = "ROZ_CzyPokojWHotelu";
			_column._type = DBTypes.BIT;
			_column._is_nullable = false;
			_column._default_value = "((0))";
            _column._friendly_name = "Czy pokój hotelowy ? ";
			_column._description = " Czy pokój  w hotelu ";
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			_column._name = "ROZ_CzyAktywny";
			_column._type = DBTypes.BIT;
			_column._is_nullable = false;
			_column._default_value = "((1))";
            _column._friendly_name = "Czy aktywny ?";
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			// ROZ_ARTIDCalosc has no _is_nullable set and is a foreign key to ART_ID below, so any
			// non-null value must name an existing ART_Artykuly row.
			_column._name = "ROZ_ARTIDCalosc";
			_column._type = DBTypes.INT;
            _column._friendly_name = "Artykuł powiązany ze sprzedażą ";
			_column._description = " Artykuł powiązany ze sprzedażą ";
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			_column._name = "ROZ_ARTIDMiejsce";
			_column._type = DBTypes.INT;
            _column._column_prefix = DBColumnPrefixes.HIDE;
            _column._friendly_name = "<H>";
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			_column._name = "ROZ_CzyWymagaObslugi";
			_column._type = DBTypes.BIT;
			_column._is_nullable = false;
			_column._default_value = "((0))";
			_column._friendly_name = "Czy wymaga obsługi";
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			// Neither _is_nullable nor a default is set here, and no check constraint bounds the
			// value.
			_column._name = "ROZ_IloscOverBookingu";
			_column._type = DBTypes.INT;
			_column._friendly_name = "Dopuszczalne przekroczenie ilości zasobów (overbooking)";
			_column._description = "Ilość zasobów overbookowanych w danych rodzaju zasobów";
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			// Defaults to ((1)). It is one of only three flags here that start at 1 on insert,
			// with ROZ_CzyDozwolonaSprzedazDlaEndUsera and ROZ_CzyAktywny.
			_column._name = "ROZ_CzyKontrolowacGodzinyOtwarcia";
			_column._type = DBTypes.BIT;
			_column._is_nullable = false;
			_column._default_value = "((1))";
			_column._friendly_name = "Czy kontrolować godziny otwarcia";
			_column._description = " Czy kontrolować godziny otwarcia";
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			// Required INT defaulting to ((0)); its friendly name gives the unit as minutes. The
			// schema does not link it to the ROZ_DIRID interval reference.
			_column._name = "ROZ_CzasInterwalu";
			_column._type = DBTypes.INT;
			_column._is_nullable = false;
			_column._default_value = "((0))";
			_column._friendly_name = "Czas interwału (minuty)";
			_column._description = " Czas interwału (minut)";
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			_column._name = "ROZ_CzyWymagaWskazaniaZabiegu";
			_column._type = DBTypes.BIT;
			_column._is_nullable = false;
			_column._default_value = "((0))";
			_column._friendly_name = "Czy wymaga wskazania zabiegu ?";
            _column._description = "Jeżeli chcemy by system pozwalał zarezerwować zasób bez wybierania towaru musimy zaznaczyć tą opcję";
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			_column._name = "ROZ_Kolor";
			_column._type = DBTypes.INT;
			_column._friendly_name = "Kolor na grafiku";
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			_column._name = "ROZ_CzyDostepneOnline";
			_column._type = DBTypes.BIT;
			_column._is_nullable = false;
			_column._default_value = "((0))";
            _column._column_prefix = DBColumnPrefixes.HIDE;
            _column._friendly_name = "Czy dostepne online";
			_column._description = "Czy zasób będzie dostępny w systemach online";
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			_column._name = "ROZ_Opis";
			// NVARCHAR_1000_ holds up to 1000 characters, the same size as PRN_Opis.
			_column._type = DBTypes.NVARCHAR_1000_;
			_column._friendly_name = "Opis";
			_column._description = "Opis rodzaju zasobu";
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			_column._name = "ROZ_CzyPokojWirtualny";
			_column._type = DBTypes.BIT;
			_column._is_nullable = false;
			_column._default_value = "((0))";
			_column._friendly_name = "Czy zasób wirtualny?";
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			_column._name = "ROZ_CzyBlokowacDostawkiDlaOnLine";
			_column._type = DBTypes.BIT;
			_column._is_nullable = false;
			_column._default_value = "((0))";
			_column._friendly_name = "Czy blokować dostawki dla ZALTAREN Booking";
			// When set, only ROZ_StandardowaIloscMiejsc is sent to ZALTAREN Booking rather than the
			// maximum with extra beds.
			_column._description = "Do ZALTAREN Booking wysyłana jest tylko standardowa ilość miejsc";
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			_column._name = "ROZ_CzyRezerwacjaOnLineNaKonkretnyZasob";
			_column._type = DBTypes.BIT;
			_column._is_nullable = false;
			_column._default_value = "((0))";
            _column._column_prefix = DBColumnPrefixes.HIDE;
            _column._friendly_name = "Rezerwacja OnLine na konkretny zasób";
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			// Leaves nullability at DBColumn's default and is the referencing side of the
			// SSP_StanowiskaSprzedazy foreign key.
			_column._name = "ROZ_SSPID";
			_column._type = DBTypes.INT;
			_column._friendly_name = "Stanowisko kasowe";
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			// Required TIMESTAMP with no default, matching the Timestamp columns of the other
			// tables except ROI_Timestamp.
			_column._name = "ROZ_Timestamp";
			_column._type = DBTypes.TIMESTAMP;
			_column._is_nullable = false;
			_table.AddColumn(_column);

            DBIndex _index = new DBIndex();

            _index = new DBIndex();
			// A non-unique index on ROZ_LOKID, the only secondary index. The other foreign-key
			// columns are not indexed by this definition.
			_index._name = "IX_ROZ_LOKID";
			_index.AddField(1, "ROZ_LOKID");
			_table.AddIndex(_index);
			
			_index = new DBIndex();
			// A unique clustered primary key, so rows are stored in ROZ_ID order.
			_index._name = "PK_ROZ_RodzajeZasobow";
			_index._is_unique = true;
			_index._is_primary_key = true;
			_index._is_clustered = true;
			_index._is_constraint = true;
			_index.AddField(1, "ROZ_ID");
			_table.AddIndex(_index);
			

            DBCheckConstraint _check_constraint = new DBCheckConstraint();

            DBForeignKey _foreign_key = new DBForeignKey();
            
			// Foreign keys name tables and columns as strings. Each referenced table, such as
			// ART_Artykuly, must already exist with its key column when the constraint is created.
			// Renaming any of these columns means updating the strings here.
			_foreign_key = new DBForeignKey();
			_foreign_key._name = "FK_ROZ_RodzajeZasobow_ART_Artykuly";
			_foreign_key._parent_column = "ROZ_ARTIDCalosc";
			_foreign_key._referenced_object = "ART_Artykuly";
			_foreign_key._referenced_column = "ART_ID";
			_table.AddForeignKey(_foreign_key);
			
			_foreign_key = new DBForeignKey();
			// A second link to ART_Artykuly, for ROZ_ARTIDMiejsce. The trailing 1 keeps this
			// constraint name distinct from the ROZ_ARTIDCalosc key above.
			_foreign_key._name = "FK_ROZ_RodzajeZasobow_ART_Artykuly1";
			_foreign_key._parent_column = "ROZ_ARTIDMiejsce";
			_foreign_key._referenced_object = "ART_Artykuly";
			_foreign_key._referenced_column = "ART_ID";
			_table.AddForeignKey(_foreign_key);
			
			_foreign_key = new DBForeignKey();
			_foreign_key._name = "FK_ROZ_RodzajeZasobow_DIR_DlugoscInterwaluRezerwacji";
			_foreign_key._parent_column = "ROZ_DIRID";
			_foreign_key._referenced_object = "DIR_DlugoscInterwaluRezerwacji";
			_foreign_key._referenced_column = "DIR_ID";
			_table.AddForeignKey(_foreign_key);
			
			_foreign_key = new DBForeignKey();
			_foreign_key._name = "FK_ROZ_RodzajeZasobow_LOK_Lokale";
			_foreign_key._parent_column = "ROZ_LOKID";
			_foreign_key._referenced_object = "LOK_Lokale";
			_foreign_key._referenced_column = "LOK_ID";
			_table.AddForeignKey(_foreign_key);
			
			_foreign_key = new DBForeignKey();
			_foreign_key._name = "FK_ROZ_RodzajeZasobow_SSP_StanowiskaSprzedazy";
			_foreign_key._parent_column = "ROZ_SSPID";
			_foreign_key._referenced_object = "SSP_StanowiskaSprzedazy";
			_foreign_key._referenced_column = "SSP_ID";
			_table.AddForeignKey(_foreign_key);
			
            return _table;
        }
    }
}
