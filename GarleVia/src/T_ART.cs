/*
 * Builds, on each call to the static CreateTable, a new DBTable describing ART_Artykuly and
 * returns it. Each column is set up on a fresh DBColumn and appended in order. Indexes, check
 * constraints and foreign keys are attached afterwards. The object holds only schema metadata:
 * names, types, nullability, defaults, display names and descriptions. Foreign keys name their
 * referenced tables only by string. Rows that rely on the default values here therefore also need
 * matching rows in those tables before the described schema accepts them.
 */
#pragma warning disable 0472
#pragma warning disable 0809
#pragma warning disable 0675

namespace GarleVia {
	public class T_ART {
		public static DBTable CreateTable() {
			DBTable t = new DBTable();
			t._Name="ART_Artykuly";
			DBColumn c;
			// Fields left unassigned keep whatever DBColumn initialises them to, such as
			// _is_nullable or _default_value on several columns below. A missing _is_nullable =
			// false therefore says nothing here about nullability.
			c = new DBColumn();
			c._name = "ART_ID";
			c._type = DBTypes.INT;
			c._is_nullable = false;
			c._column_prefix = DBColumnPrefixes.HIDE;
			c._friendly_name = " Indeks";
			c._description = " Klucz główny w tabeli artykułów.";
			t.AddColumn(c);
			c = new DBColumn();
			// ART_Nr is separate from the key ART_ID. The unique IX_ART_Artykuly and
			// CK_ART_IDWiekszeOdZera below make it a distinct positive number per row.
			c._name = "ART_Nr";
			c._type = DBTypes.INT;
			c._is_nullable = false;
			c._friendly_name = "Numer";
			c._description = " Numer porządkowy artykułu.";
			t.AddColumn(c);
			c = new DBColumn();
			c._name = "ART_Skrot";
			c._type = DBTypes.NVARCHAR_25_;
			c._is_nullable = false;
			c._friendly_name = "Symbol";
			c._description = " Symbol artykułu (kod, PLU)";
			t.AddColumn(c);
			c = new DBColumn();
			c._name = "ART_Nazwa";
			c._type = DBTypes.NVARCHAR_50_;
			c._is_nullable = false;
			// Unlike ART_Skrot, the name has an empty-string default, so an insert may leave it
			// out and the column still stays non-null.
			c._default_value = "('')";
			c._friendly_name = "Nazwa";
			c._description = " Domyślna nazwa artykułu.";
			t.AddColumn(c);
			c = new DBColumn();
			// ART_ARRID, ART_ATCID and ART_KRMID each default to 1 and are foreign keys. A row
			// inserted without them therefore points at ID 1 of the referenced table, and that row
			// must exist or the insert is rejected.
			c._name = "ART_ARRID";
			c._type = DBTypes.TINYINT;
			c._is_nullable = false;
			c._default_value = "((1))";
			c._column_prefix = DBColumnPrefixes.HIDE;
			c._friendly_name = "Typ artykułu";
			c._description = " Wskazanie na typ artykułu.";
			t.AddColumn(c);
			c = new DBColumn();
			c._name = "ART_KRMID";
			c._type = DBTypes.INT;
			c._is_nullable = false;
			c._default_value = "((1))";
			c._column_prefix = DBColumnPrefixes.HIDE;
			c._friendly_name = "Kier. rozchodu";
			c._description = " Wskazanie z jakiego typu magazynu (kierunku rozchodu) ma być rozchodowywany artykuł.";
			t.AddColumn(c);
			c = new DBColumn();
			// Both unit columns are non-null with no default, so every insert has to supply them.
			// Each is tied to JEM_JednostkiMiary by its own foreign key, and the content unit also
			// has an index of its own.
			c._name = "ART_JEMIDZawartosci";
			c._type = DBTypes.TINYINT;
			c._is_nullable = false;
			c._friendly_name = "J.m. zawartości";
			c._description = "Jednostka miary zawartości (pojemności, wagi) danego artykułu.";
			t.AddColumn(c);
			c = new DBColumn();
			c._name = "ART_JEMIDSprzedazy";
			c._type = DBTypes.TINYINT;
			c._is_nullable = false;
			c._friendly_name = "J.m. sprzedaży";
			c._description = "Jednostka miary sprzedaży danego artykułu.";
			t.AddColumn(c);
			c = new DBColumn();
			// The two picture columns are independent references into the same OBR_Obrazki table,
			// through two separate foreign keys.
			c._name = "ART_OBRIDDuzy";
			c._type = DBTypes.INT;
			c._column_prefix = DBColumnPrefixes.HIDE;
			c._friendly_name = "Duży obrazek";
			c._description = " Identyfikator obrazka dużej rozdzielczości prezentujący dany artykuł.";
			t.AddColumn(c);
			c = new DBColumn();
			c._name = "ART_OBRIDMaly";
			c._type = DBTypes.INT;
			c._column_prefix = DBColumnPrefixes.HIDE;
			c._friendly_name = "Mały obrazek";
			c._description = "Identyfikator obrazka małej rozdzielczości symbolizującego dany artykuł.";
			t.AddColumn(c);
			c = new DBColumn();
			c._name = "ART_ATCID";
			c._type = DBTypes.TINYINT;
			c._is_nullable = false;
			c._default_value = "((1))";
			c._column_prefix = DBColumnPrefixes.HIDE;
			c._friendly_name = "Typ ceny";
			c._description = " Informacja o sposobie naliczania ceny dla danego artykułu.";
			t.AddColumn(c);
			c = new DBColumn();
			c._name = "ART_Kolor";
			c._type = DBTypes.INT;
			c._column_prefix = DBColumnPrefixes.HIDE;
			c._friendly_name = "Kolor przycisku";
			c._description = " Kolor przycisku na ekranie bonowania.";
			t.AddColumn(c);
			c = new DBColumn();
			// VAT is kept as a rate number, not a percentage. Sale, purchase (ART_VATNrZakupu,
			// default 0) and take-away (ART_VATNrWynos) each hold their own number, and the sale
			// and purchase numbers are indexed.
			c._name = "ART_VATNr";
			c._type = DBTypes.TINYINT;
			c._is_nullable = false;
			c._default_value = "((1))";
			c._friendly_name = "Stawka VAT";
			c._description = " Numer stawki VAT przypisany do danego artykułu.";
			t.AddColumn(c);
			c = new DBColumn();
			c._name = "ART_PKWiU";
			c._type = DBTypes.NVARCHAR_50_;
			c._friendly_name = "PKWiU";
			c._description = "Symbol PKWiU artykułu.";
			t.AddColumn(c);
			c = new DBColumn();
			// CK_ART_ogolne keeps the catalogue price at zero or above, and the zero default
			// satisfies it.
			c._name = "ART_CenaKatalogowa";
			c._type = DBTypes.DECIMAL_9_2_;
			c._is_nullable = false;
			c._default_value = "((0))";
			c._friendly_name = "Cena";
			c._description = " Cena katalogowa (np do wyliczenia marży).";
			t.AddColumn(c);
			c = new DBColumn();
			// Both markups use the wider decimal type, default to zero and must be non-negative
			// under CK_ART_ogolne.
			c._name = "ART_MarzaProcent";
			c._type = DBTypes.DECIMAL_19_6_;
			c._is_nullable = false;
			c._default_value = "((0))";
			c._column_prefix = DBColumnPrefixes.HIDE;
			c._friendly_name = "Narzut procent";
			c._description = "Narzut dla kalkulacji - ujmowany jako procent doliczany do ceny zakupu lub kalkulacji.";
			t.AddColumn(c);
			c = new DBColumn();
			c._name = "ART_MarzaKwota";
			c._type = DBTypes.DECIMAL_19_6_;
			c._is_nullable = false;
			c._default_value = "((0))";
			c._column_prefix = DBColumnPrefixes.HIDE;
			c._friendly_name = "Narzut kwota";
			c._description = "Narzut dla kalkulacji - ujmowany jako kwota doliczana do ceny zakupu lub kalkulacji.";
			t.AddColumn(c);
			c = new DBColumn();
			// CK_ART_ogolne requires loyalty points to be zero or above. A NULL here makes that
			// check evaluate to unknown, which SQL Server does not count as a violation.
			c._name = "ART_PunktyPlus";
			c._type = DBTypes.SMALLINT;
			c._column_prefix = DBColumnPrefixes.HIDE;
			c._friendly_name = "Punkty doliczane";
			c._description = " Ilość punktów lojalnościowych jaką klient otrzymuje w momencie zakupu danego artykułu.";
			t.AddColumn(c);
			c = new DBColumn();
			c._name = "ART_PunktyMinus";
			c._type = DBTypes.SMALLINT;
			c._column_prefix = DBColumnPrefixes.HIDE;
			c._friendly_name = "Punkty zdejmowane";
			c._description = " Ilość punktów lojalnościowych jaką klient wykorzystuje w momencie zakupu danego artykułu.";
			t.AddColumn(c);
			c = new DBColumn();
			// CK_ART_ogolne limits this rounding value to 0 through 99 inclusive.
			c._name = "ART_ZaokraglenieDlaAsygnat";
			c._type = DBTypes.TINYINT;
			c._column_prefix = DBColumnPrefixes.HIDE;
			c._friendly_name = "Zaokrąglenie";
			c._description = " Zaokrąglenie dla jednostek zawartości w przypadku produkowania asygnaty magazynowej.";
			t.AddColumn(c);
			c = new DBColumn();
			c._name = "ART_PrecyzjaSprzedazy";
			c._type = DBTypes.TINYINT;
			c._column_prefix = DBColumnPrefixes.HIDE;
			c._friendly_name = "Precyzja sprzedaży";
			c._description = " Informacja określająca do jakiego poziomu możliwy jest podział artykułu podczas sprzedaży.";
			t.AddColumn(c);
			c = new DBColumn();
			// The fiscal printer number defaults to 1, and CK_ART_Artykuly limits it to 0, 1 or 2,
			// so a value of 3 is rejected.
			c._name = "ART_NrDF";
			c._type = DBTypes.TINYINT;
			c._default_value = "((1))";
			c._column_prefix = DBColumnPrefixes.HIDE;
			c._friendly_name = "Nr drukarki fiskalnej";
			c._description = " Numer drukarki fiskalnej, na której ma zostać zarejestrowana sprzedaż artykułu.";
			t.AddColumn(c);
			c = new DBColumn();
			c._name = "ART_CiezarWlasciwy";
			c._type = DBTypes.DECIMAL_9_6_;
			c._column_prefix = DBColumnPrefixes.HIDE;
			c._friendly_name = "Ciężar właściwy";
			c._description = " Ciężar właściwy jednej jednostki pojemności artykułu (przelicznik pojemności do masy)";
			t.AddColumn(c);
			c = new DBColumn();
			// CK_ART_ArtykulNiemagazynowanyNiePodlegaRozbiorowi ties breakdown to stocking. The
			// pair CzyMagazynowany 0 with CzyPodlegaRozbiorowi 1 fails; every other pair passes,
			// including both zero defaults.
			c._name = "ART_CzyPodlegaRozbiorowi";
			c._type = DBTypes.BIT;
			c._is_nullable = false;
			c._default_value = "((0))";
			c._column_prefix = DBColumnPrefixes.HIDE;
			c._friendly_name = "Podl. rozbiorowi";
			c._description = " Artykuł możliwy do wykorzystania w dokumencie rozbioru.";
			t.AddColumn(c);
			c = new DBColumn();
			c._name = "ART_CzyProduktDotowany";
			c._type = DBTypes.BIT;
			c._is_nullable = false;
			c._default_value = "((0))";
			c._column_prefix = DBColumnPrefixes.HIDE;
			c._friendly_name = "Dotowany";
			c._description = " Artykuł jest uznawany za dotowany zgodnie z ustawą o barach mlecznych.";
			t.AddColumn(c);
			c = new DBColumn();
			// By the description, quantities for such an article are read as units and minutes. So
			// 2.30 means 2 whole units plus 30 of 60 minutes, that is 2.5 units, not 2.3.
			c._name = "ART_CzySprzedazNaMinuty";
			c._type = DBTypes.BIT;
			c._is_nullable = false;
			c._default_value = "((0))";
			c._column_prefix = DBColumnPrefixes.HIDE;
			c._friendly_name = "Sprzed. na minuty";
			c._description = " Cały artykuł dzielony jest na 60 jednostek czasu (minut), podanie wartości 2.30 oznacza 2 i pół jednostki.";
			t.AddColumn(c);
			c = new DBColumn();
			// CzySprzedawany defaults to 1 while CzyMagazynowany defaults to 0. By their
			// descriptions, a new article therefore shows on the sales list but not on the
			// delivery list until changed.
			c._name = "ART_CzySprzedawany";
			c._type = DBTypes.BIT;
			c._is_nullable = false;
			c._default_value = "((1))";
			c._friendly_name = "Sprzedawany";
			c._description = "Flaga określająca czy dany towar jest sprzedawany. Dokladniej czy ma byc ujawniony na liscie sprzedawanych.";
			t.AddColumn(c);
			c = new DBColumn();
			c._name = "ART_CzyMagazynowany";
			c._type = DBTypes.BIT;
			c._is_nullable = false;
			c._default_value = "((0))";
			c._friendly_name = "Magazynowany";
			c._description = "Flaga określająca czy dany towar jest magazynowany. Dokladniej czy ma byc ujawniony na liscie dostawy.";
			t.AddColumn(c);
			c = new DBColumn();
			c._name = "ART_CzyZastrzezonyWSprzedazy";
			c._type = DBTypes.BIT;
			c._is_nullable = false;
			c._default_value = "((0))";
			c._friendly_name = "Sprzedaż zastrz.";
			c._description = " Artykuł jest zastrzeżony w sprzedaży dla operatora posiadającego właściwe uprawnienia.";
			t.AddColumn(c);
			c = new DBColumn();
			// The sales block flag leads the two-column index
			// IX_ART_CZYZablokowanySprzedazowoLubUsuniety, with ART_CzyUsuniety as its second
			// column.
			c._name = "ART_CzyZablokowanySprzedazowo";
			c._type = DBTypes.BIT;
			c._is_nullable = false;
			c._default_value = "((0))";
			c._friendly_name = "Zabl. sprzedaż";
			c._description = "Flaga określająca czy dany towar jest zablokowany w sprzedazy (nie mozna go sprzedać)";
			t.AddColumn(c);
			c = new DBColumn();
			c._name = "ART_CzyZablokowanyMagazynowo";
			c._type = DBTypes.BIT;
			c._is_nullable = false;
			c._default_value = "((0))";
			c._column_prefix = DBColumnPrefixes.HIDE;
			c._friendly_name = "Zabl. przyjęcia";
			c._description = "Flaga określająca czy dany towar jest zablokowany w obrocie magazynowym (nie mozna go dostarczyć)";
			t.AddColumn(c);
			c = new DBColumn();
			c._name = "ART_CzyUsuniety";
			c._type = DBTypes.BIT;
			c._is_nullable = false;
			c._default_value = "((0))";
			c._column_prefix = DBColumnPrefixes.HIDE;
			c._friendly_name = "Usunięty";
			c._description = "Flaga określająca czy dany towar został usunięty";
			t.AddColumn(c);
			c = new DBColumn();
			// Defaults to 1, so by its description an article is issued only from its own stock
			// and not from its recipe unless this is cleared.
			c._name = "ART_CzyRozchodTylkoZWlasnegoStanu";
			c._type = DBTypes.BIT;
			c._is_nullable = false;
			c._default_value = "((1))";
			c._column_prefix = DBColumnPrefixes.HIDE;
			c._friendly_name = "Rozchód tylko z wł. stanu";
			c._description = " Zaznaczenie tego checkBoxa powoduje ,że przy rozchodzie produktów system nie będzie próbował rozchodu z receptury";
			t.AddColumn(c);
			c = new DBColumn();
			c._name = "ART_Opis";
			c._type = DBTypes.NVARCHAR_4000_;
			c._friendly_name = "Opis";
			c._description = " Opis towaru";
			t.AddColumn(c);
			c = new DBColumn();
			c._name = "ART_CzyWazony";
			c._type = DBTypes.BIT;
			c._is_nullable = false;
			c._default_value = "((0))";
			c._column_prefix = DBColumnPrefixes.HIDE;
			c._friendly_name = "Ważony";
			c._description = "Czy artykuł jest ważony w trakcie sprzedaży";
			t.AddColumn(c);
			c = new DBColumn();
			c._name = "ART_WAGID";
			c._type = DBTypes.INT;
			c._column_prefix = DBColumnPrefixes.HIDE;
			c._friendly_name = "Waga";
			c._description = "Identyfikator wagi przypisanej do artykułu";
			t.AddColumn(c);
			c = new DBColumn();
			// Losses, weight, workload and the production quantities are non-null with zero
			// defaults. Articles never used in production therefore hold 0 rather than NULL.
			c._name = "ART_ProcentUbytkow";
			c._type = DBTypes.DECIMAL_9_4_;
			c._is_nullable = false;
			c._default_value = "((0))";
			c._column_prefix = DBColumnPrefixes.HIDE;
			c._friendly_name = "Procent ubytków naturalnych dla danego surowca";
			t.AddColumn(c);
			c = new DBColumn();
			c._name = "ART_CzyMaRecepture";
			c._type = DBTypes.BIT;
			c._is_nullable = false;
			c._default_value = "((0))";
			c._column_prefix = DBColumnPrefixes.HIDE;
			c._friendly_name = "Czy ma recepture";
			c._description = "Czy artykuł posiada zdefiniowaną recepturę";
			t.AddColumn(c);
			c = new DBColumn();
			c._name = "ART_VATNrZakupu";
			c._type = DBTypes.TINYINT;
			c._is_nullable = false;
			c._default_value = "((0))";
			c._column_prefix = DBColumnPrefixes.HIDE;
			c._friendly_name = "VAT Zakupu";
			c._description = "Nr stawki VAT w zakupie artykułu";
			t.AddColumn(c);
			c = new DBColumn();
			// This time is in minutes by its description, while ART_CzasProdukcjiGodzin and
			// ART_DopuszczalnyCzasSkladowania below hold whole hours.
			c._name = "ART_CzasWykonania";
			c._type = DBTypes.SMALLINT;
			c._column_prefix = DBColumnPrefixes.HIDE;
			c._friendly_name = "Czas wykonania";
			c._description = "Czas potrzebny do wykonania artykułu w minutach";
			t.AddColumn(c);
			c = new DBColumn();
			// The producer is a contractor reference, checked by FK_ART_Artykuly_KON_Kontrahenci
			// against KON_Kontrahenci.
			c._name = "ART_KONIDProducenta";
			c._type = DBTypes.INT;
			c._column_prefix = DBColumnPrefixes.HIDE;
			c._friendly_name = "Producent";
			c._description = "Producent";
			t.AddColumn(c);
			c = new DBColumn();
			c._name = "ART_Waga";
			c._type = DBTypes.DECIMAL_9_4_;
			c._is_nullable = false;
			c._default_value = "((0))";
			c._column_prefix = DBColumnPrefixes.HIDE;
			c._friendly_name = "Waga";
			c._description = "Ciężar artykułu";
			t.AddColumn(c);
			c = new DBColumn();
			c._name = "ART_JEMIDAkcycowa";
			c._type = DBTypes.TINYINT;
			c._column_prefix = DBColumnPrefixes.HIDE;
			c._friendly_name = "JM Akcyzowa";
			c._description = "Jednostka miary dla potrzeb rozliczenia akcyzy";
			t.AddColumn(c);
			c = new DBColumn();
			// The excise quantity defaults to 1, unlike the zero defaults of the production values
			// around it.
			c._name = "ART_IloscJMAkcyzowych";
			c._type = DBTypes.DECIMAL_9_3_;
			c._is_nullable = false;
			c._default_value = "((1))";
			c._column_prefix = DBColumnPrefixes.HIDE;
			c._friendly_name = "Ilość akcyzowa";
			c._description = "Ilość jednostek miary (objętość) dla potrzeb rozliczenia akcyzy";
			t.AddColumn(c);
			c = new DBColumn();
			c._name = "ART_CzasProdukcjiGodzin";
			c._type = DBTypes.SMALLINT;
			c._is_nullable = false;
			c._default_value = "((0))";
			c._column_prefix = DBColumnPrefixes.HIDE;
			c._friendly_name = "Czas produkcji";
			c._description = "Czas w godzinach potrzebny na wyprodukowanie artykułu";
			t.AddColumn(c);
			c = new DBColumn();
			c._name = "ART_DopuszczalnyCzasSkladowania";
			c._type = DBTypes.SMALLINT;
			c._is_nullable = false;
			c._default_value = "((0))";
			c._column_prefix = DBColumnPrefixes.HIDE;
			c._friendly_name = "Trwałość godzin";
			c._description = "Dopuszczalny czas składowania (w godzinach) towaru w magazynie";
			t.AddColumn(c);
			c = new DBColumn();
			c._name = "ART_NazwaProcesuProdukcyjnego";
			c._type = DBTypes.NVARCHAR_500_;
			c._column_prefix = DBColumnPrefixes.HIDE;
			c._friendly_name = "Nazwa procesu produkcyjnego";
			c._description = "Nazwa procesu prezentowana w ekranie procesów produkcyjnych";
			t.AddColumn(c);
			c = new DBColumn();
			c._name = "ART_IloscProdukowanaJednorazowo";
			c._type = DBTypes.DECIMAL_9_3_;
			c._is_nullable = false;
			c._default_value = "((0))";
			c._column_prefix = DBColumnPrefixes.HIDE;
			c._friendly_name = "Ilość produkowana 1-raz";
			c._description = "Ilość artykułu produkowana jednorazowo w procesie produkcyjnym (wkład)";
			t.AddColumn(c);
			c = new DBColumn();
			c._name = "ART_IloscMinimalnaProdukcji";
			c._type = DBTypes.DECIMAL_9_3_;
			c._is_nullable = false;
			c._default_value = "((0))";
			c._column_prefix = DBColumnPrefixes.HIDE;
			c._friendly_name = "Ilość produkowana min";
			c._description = "Ilość artykułu produkowana minimalnie (ekonomiczna)";
			t.AddColumn(c);
			c = new DBColumn();
			c._name = "ART_Pracochlonnosc";
			c._type = DBTypes.DECIMAL_9_4_;
			c._is_nullable = false;
			c._default_value = "((0))";
			c._column_prefix = DBColumnPrefixes.HIDE;
			c._friendly_name = "Pracochłonność";
			c._description = "Ilość czasu (w godzinach) poświęcona na wyprodukowanie produktu";
			t.AddColumn(c);
			c = new DBColumn();
			// When set, the workload in ART_Pracochlonnosc counts as fixed whatever the quantity,
			// by its description.
			c._name = "ART_CzyPracochlonnoscStala";
			c._type = DBTypes.BIT;
			c._is_nullable = false;
			c._default_value = "((0))";
			c._column_prefix = DBColumnPrefixes.HIDE;
			c._friendly_name = "Czy pracochłonność stała";
			c._description = "Pracochłonność jest niezależna od ilości";
			t.AddColumn(c);
			c = new DBColumn();
			c._name = "ART_CenaMinimalna";
			c._type = DBTypes.DECIMAL_9_2_;
			c._column_prefix = DBColumnPrefixes.HIDE;
			c._friendly_name = "Cena minimalna";
			c._description = "Minimalna cena sprzedaży";
			t.AddColumn(c);
			c = new DBColumn();
			c._name = "ART_VATNrWynos";
			c._type = DBTypes.TINYINT;
			c._column_prefix = DBColumnPrefixes.HIDE;
			c._friendly_name = "VAT na wynos";
			c._description = "Nr stawki VAT sprzedaży na wynos";
			t.AddColumn(c);
			c = new DBColumn();
			c._name = "ART_KosztSzacunkowy";
			c._type = DBTypes.DECIMAL_9_2_;
			c._column_prefix = DBColumnPrefixes.HIDE;
			c._friendly_name = "Koszt szacunkowy";
			c._description = " ";
			t.AddColumn(c);
			c = new DBColumn();
			// The sales restriction is a non-null TINYINT defaulting to 1 rather than a bit, so it
			// can hold more than two values.
			c._name = "ART_OgraniczenieSprzedazy";
			c._type = DBTypes.TINYINT;
			c._is_nullable = false;
			c._default_value = "((1))";
			c._column_prefix = DBColumnPrefixes.HIDE;
			c._friendly_name = "Ograniczenie";
			c._description = " Sprzedaż  tylko dla dorosłych";
			t.AddColumn(c);
			c = new DBColumn();
			// Unlike the columns around it, this one sets no display name, description or HIDE
			// prefix.
			c._name = "ART_MarzaMaksymalnaProcent";
			c._type = DBTypes.DECIMAL_9_4_;
			c._is_nullable = false;
			c._default_value = "((0))";
			t.AddColumn(c);
			c = new DBColumn();
			c._name = "ART_Timestamp";
			c._type = DBTypes.TIMESTAMP;
			c._is_nullable = false;
			t.AddColumn(c);
			DBIndex i;
			// Only IX_ART_Artykuly and the primary key are unique and marked as constraints; the
			// rest are plain indexes. All are on a single column apart from one two-column index,
			// and AddField's first argument gives each field's position from 1.
			i = new DBIndex();
			i._name = "IX_ART_Artykuly";
			i._is_unique = true;
			i._is_constraint = true;
			i.AddField(1, "ART_Nr", false, false);
			t.AddIndex(i);
			i = new DBIndex();
			i._name = "IX_ART_Artykuly_ART_JEMIDZawartosci";
			i.AddField(1, "ART_JEMIDZawartosci", false, false);
			t.AddIndex(i);
			i = new DBIndex();
			i._name = "IX_ART_Artykuly_ART_KRMID";
			i.AddField(1, "ART_KRMID", false, false);
			t.AddIndex(i);
			i = new DBIndex();
			i._name = "IX_ART_Artykuly_ART_Nazwa";
			i.AddField(1, "ART_Nazwa", false, false);
			t.AddIndex(i);
			i = new DBIndex();
			i._name = "IX_ART_CzyMaRecepture";
			i.AddField(1, "ART_CzyMaRecepture", false, false);
			t.AddIndex(i);
			i = new DBIndex();
			i._name = "IX_ART_CZYZablokowanySprzedazowoLubUsuniety";
			i.AddField(1, "ART_CzyZablokowanySprzedazowo", false, false);
			i.AddField(2, "ART_CzyUsuniety", false, false);
			t.AddIndex(i);
			i = new DBIndex();
			i._name = "IX_ART_VATNR";
			i.AddField(1, "ART_VATNr", false, false);
			t.AddIndex(i);
			i = new DBIndex();
			i._name = "IX_ART_VATNRZakupu";
			i.AddField(1, "ART_VATNrZakupu", false, false);
			t.AddIndex(i);
			i = new DBIndex();
			// The primary key on ART_ID is added after the other indexes and is the only one
			// marked clustered.
			i._name = "PK_ART_Artykuly";
			i._is_unique = true;
			i._is_primary_key = true;
			i._is_clustered = true;
			i._is_constraint = true;
			i.AddField(1, "ART_ID", false, false);
			t.AddIndex(i);
			DBCheckConstraint cc;
			// Constraint texts are kept as plain SQL strings and are not checked against the
			// column list in this method.
			cc = new DBCheckConstraint();
			cc._name = "CK_ART_ArtykulNiemagazynowanyNiePodlegaRozbiorowi";
			cc._text = "([ART_CZymagazynowany]=(1) OR [ART_CZyPodlegaRozbiorowi]=(0))";
			t.AddCheckConstraint(cc);
			cc = new DBCheckConstraint();
			cc._name = "CK_ART_Artykuly";
			cc._text = "([ART_Nrdf]<(3) AND [Art_NRDF]>=(0))";
			t.AddCheckConstraint(cc);
			cc = new DBCheckConstraint();
			cc._name = "CK_ART_IDWiekszeOdZera";
			// Both bounds sit in one constraint, so a row with ID 5 and Nr 0 fails as a whole.
			cc._text = "([ART_ID]>(0) AND [ART_Nr]>(0))";
			t.AddCheckConstraint(cc);
			cc = new DBCheckConstraint();
			cc._name = "CK_ART_ogolne";
			// All bounds are inclusive: a price of 0 passes and -0.01 fails, a rounding of 99
			// passes and 100 fails.
			cc._text = "([ART_CenaKatalogowa]>=(0) AND [ART_MarzaProcent]>=(0) AND [ART_MarzaKwota]>=(0) AND [ART_punktyPLus]>=(0) AND [ART_PunktyMinus]>=(0) AND ([art_zaokraglenieDlaAsygnat]>=(0) AND [art_zaokraglenieDlaAsygnat]<=(99)))";
			t.AddCheckConstraint(cc);
			DBForeignKey fk;
			// Each foreign key links one column here to one column of a table named only by
			// string. The two JEM keys, and likewise the two OBR keys, differ only by name, the
			// second carrying the suffix 1.
			fk = new DBForeignKey();
			fk._name = "FK_ART_Artykuly_ARR_ArtykulyRodzaje";
			fk._parent_column = "ART_ARRID";
			fk._referenced_object = "ARR_ArtykulyRodzaje";
			fk._referenced_column = "ARR_ID";
			t.AddForeignKey(fk);
			fk = new DBForeignKey();
			fk._name = "FK_ART_Artykuly_ATC_ArtykulyTypCeny";
			fk._parent_column = "ART_ATCID";
			fk._referenced_object = "ATC_ArtykulyTypCeny";
			fk._referenced_column = "ATC_ID";
			t.AddForeignKey(fk);
			fk = new DBForeignKey();
			fk._name = "FK_ART_Artykuly_JEM_JednostkiMiary";
			fk._parent_column = "ART_JEMIDZawartosci";
			fk._referenced_object = "JEM_JednostkiMiary";
			fk._referenced_column = "JEM_ID";
			t.AddForeignKey(fk);
			fk = new DBForeignKey();
			fk._name = "FK_ART_Artykuly_JEM_JednostkiMiary1";
			fk._parent_column = "ART_JEMIDSprzedazy";
			fk._referenced_object = "JEM_JednostkiMiary";
			fk._referenced_column = "JEM_ID";
			t.AddForeignKey(fk);
			fk = new DBForeignKey();
			// Producer, image and scale references sit on columns with no default value, so a link
			// is made only when an insert supplies one.
			fk._name = "FK_ART_Artykuly_KON_Kontrahenci";
			fk._parent_column = "ART_KONIDProducenta";
			fk._referenced_object = "KON_Kontrahenci";
			fk._referenced_column = "KON_ID";
			t.AddForeignKey(fk);
			fk = new DBForeignKey();
			fk._name = "FK_ART_Artykuly_KRM_KierunkiRozchodowMagazynowych";
			fk._parent_column = "ART_KRMID";
			fk._referenced_object = "KRM_KierunkiRozchodowMagazynowych";
			fk._referenced_column = "KRM_ID";
			t.AddForeignKey(fk);
			fk = new DBForeignKey();
			fk._name = "FK_ART_Artykuly_OBR_Obrazki";
			fk._parent_column = "ART_OBRIDDuzy";
			fk._referenced_object = "OBR_Obrazki";
			fk._referenced_column = "OBR_ID";
			t.AddForeignKey(fk);
			fk = new DBForeignKey();
			fk._name = "FK_ART_Artykuly_OBR_Obrazki1";
			fk._parent_column = "ART_OBRIDMaly";
			fk._referenced_object = "OBR_Obrazki";
			fk._referenced_column = "OBR_ID";
			t.AddForeignKey(fk);
			fk = new DBForeignKey();
			fk._name = "FK_ART_Artykuly_WAG_Wagi";
			fk._parent_column = "ART_WAGID";
			fk._referenced_object = "WAG_Wagi";
			fk._referenced_column = "WAG_ID";
			t.AddForeignKey(fk);
			// Returns the finished description. Each call builds a separate one for its caller.
			return t;
		}
	}
}
