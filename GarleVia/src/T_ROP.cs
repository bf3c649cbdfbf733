/*
 * Describes ROP_RodzajePobytu as a DBTable, column by column, then adds a clustered primary key on
 * ROP_ID and six foreign keys, returning a fresh object on every call. Most columns are
 * non-nullable BIT or TINYINT settings with a default. They are grouped in runs: the
 * ROP_CzyOrganizatorPlaciZa* and ROP_CzyOdraczac* flags, seven
 * ROP_NazwaScalona/ScalonaStawkaVAT/WyliczenieCenScalone triples, and seven
 * ROP_CzyScalanie*WedlugGosci flags. Every foreign key column is nullable, and the keys at the end
 * name those columns by string.
 */
namespace GarleVia
{
    public class T_ROP
    {
        public static DBTable CreateTable()
        {
            #region Generated from TablesSchema.xml

            DBTable tTable = new DBTable();

			        tTable._Name = "ROP_RodzajePobytu";
		// tColumn only holds the current column. Every block assigns a new DBColumn first, so
		// settings such as _default_value or _column_prefix from the previous column never carry
		// over.
		DBColumn tColumn = new DBColumn();

		tColumn = new DBColumn();
		tColumn._name = "ROP_ID";
		tColumn._type = DBTypes.INT;
		tColumn._is_nullable = false;
		// ROP_ID and ROP_CzyDostepneOnline are the only columns in this table given the HIDE
		// prefix.
		tColumn._column_prefix = DBColumnPrefixes.HIDE;
		tColumn._friendly_name = "ID wewnętrzne";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		tColumn._name = "ROP_Nazwa";
		tColumn._type = DBTypes.NVARCHAR_50_;
		tColumn._is_nullable = false;
		tColumn._friendly_name = "Nazwa";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		// ROP_ZDIID leaves _is_nullable at the DBColumn default. The foreign key at the end ties
		// this SMALLINT to ZDI_ZywienieDiety.ZDI_ID, so the two types must stay compatible.
		tColumn._name = "ROP_ZDIID";
		tColumn._type = DBTypes.SMALLINT;
		tColumn._friendly_name = "Dieta żywienia";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		tColumn._name = "ROP_CzyZywienieOdDrugiegoDnia";
		tColumn._type = DBTypes.BIT;
		tColumn._is_nullable = false;
		// Every BIT column in this table pairs _is_nullable = false with a ((0)) default, so an
		// insert that omits a flag stores 0 instead of failing on NULL.
		tColumn._default_value = "((0))";
		tColumn._friendly_name = "Czy żywienie od drugiego dnia?";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		// ROP_POSIDPoczatek and ROP_POSIDKoniec are both TINYINT and each references
		// POS_Posilki.POS_ID through its own foreign key. A row may therefore point at two
		// different POS rows, at the same one twice, or at none.
		tColumn._name = "ROP_POSIDPoczatek";
		tColumn._type = DBTypes.TINYINT;
		tColumn._friendly_name = "Posiłek rozpoczynający pobyt";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		tColumn._name = "ROP_POSIDKoniec";
		tColumn._type = DBTypes.TINYINT;
		tColumn._friendly_name = "Posiłek kończący pobyt";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		// Nine ROP_CzyOrganizatorPlaciZa* flags follow, running through
		// ROP_CzyOrganizatorPlaciZaRachunkiSPA. Each one is independent, and nothing in this
		// definition links a flag here to its ROP_CzyOdraczac* counterpart further down.
		tColumn._name = "ROP_CzyOrganizatorPlaciZaNocleg";
		tColumn._type = DBTypes.BIT;
		tColumn._is_nullable = false;
		tColumn._default_value = "((0))";
		tColumn._friendly_name = "Czy kierownik płaci rachunki za pobyt?";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		tColumn._name = "ROP_CzyOrganizatorPlaciZaZywienie";
		tColumn._type = DBTypes.BIT;
		tColumn._is_nullable = false;
		tColumn._default_value = "((0))";
		tColumn._friendly_name = "Czy kierownik płaci rachunki za żywienie?";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		tColumn._name = "ROP_CzyOrganizatorPlaciZaUslugiDodatkoweWPakiecie";
		tColumn._type = DBTypes.BIT;
		tColumn._is_nullable = false;
		tColumn._default_value = "((0))";
		tColumn._friendly_name = "Czy kierownik płaci rachunki za usł.z pakietu?";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		tColumn._name = "ROP_CzyOrganizatorPlaciZaTelefony";
		tColumn._type = DBTypes.BIT;
		tColumn._is_nullable = false;
		tColumn._default_value = "((0))";
		tColumn._friendly_name = "Czy kierownik płaci rachunki za telefon?";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		tColumn._name = "ROP_CzyOrganizatorPlaciZaGastronomie";
		tColumn._type = DBTypes.BIT;
		tColumn._is_nullable = false;
		tColumn._default_value = "((0))";
		tColumn._friendly_name = "Czy kierownik płaci rachunki za gastronomię?";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		tColumn._name = "ROP_CzyOrganizatorPlaciZaUslugiDodatkowePonadPakiet";
		tColumn._type = DBTypes.BIT;
		tColumn._is_nullable = false;
		tColumn._default_value = "((0))";
		tColumn._friendly_name = "Czy kierownik płaci rachunki za usługi dodatkowe extra?";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		tColumn._name = "ROP_CzyOrganizatorPlaciZaOplKlimatyczna";
		tColumn._type = DBTypes.BIT;
		tColumn._is_nullable = false;
		tColumn._default_value = "((0))";
		tColumn._friendly_name = "Czy kierownik płaci za opłatę klimatyczną?";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		tColumn._name = "ROP_CzyOrganizatorPlaciZaInneZakupy";
		tColumn._type = DBTypes.BIT;
		tColumn._is_nullable = false;
		tColumn._default_value = "((0))";
		tColumn._friendly_name = "Czy kierownik płaci rachunki inne";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		tColumn._name = "ROP_CzyOrganizatorPlaciZaRachunkiSPA";
		tColumn._type = DBTypes.BIT;
		tColumn._is_nullable = false;
		tColumn._default_value = "((0))";
		tColumn._friendly_name = "Czy kierownik płaci rachunki za SPA";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		// Ten ROP_CzyOdraczac* flags follow. They cover the same nine suffixes as the
		// ROP_CzyOrganizatorPlaciZa* run, in a different order, and add
		// ROP_CzyOdraczacRachunkiZaliczki, which has no counterpart there.
		tColumn._name = "ROP_CzyOdraczacRachunkiZaNocleg";
		tColumn._type = DBTypes.BIT;
		tColumn._is_nullable = false;
		tColumn._default_value = "((0))";
		tColumn._friendly_name = "Czy automatycznie przenosić rachunki za nocleg na rachunki odrocznone";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		tColumn._name = "ROP_CzyOdraczacRachunkiZaZywienie";
		tColumn._type = DBTypes.BIT;
		tColumn._is_nullable = false;
		tColumn._default_value = "((0))";
		tColumn._friendly_name = "Czy automatycznie przenosić rachunki za wyżywienie na rachunki odrocznone";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		tColumn._name = "ROP_CzyOdraczacRachunkiZaUslugiDodatkoweWPakiecie";
		tColumn._type = DBTypes.BIT;
		tColumn._is_nullable = false;
		tColumn._default_value = "((0))";
		tColumn._friendly_name = "Czy automatycznie przenosić rachunki za usługi dodatkowe na rachunki odrocznone";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		tColumn._name = "ROP_CzyOdraczacRachunkiZaUslugiDodatkowePonadPakiet";
		tColumn._type = DBTypes.BIT;
		tColumn._is_nullable = false;
		tColumn._default_value = "((0))";
		tColumn._friendly_name = "Czy automatycznie przenosić rachunki za usługi dodatkowe poza pakietem na rachunki odrocznone";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		tColumn._name = "ROP_CzyOdraczacRachunkiZaGastronomie";
		tColumn._type = DBTypes.BIT;
		tColumn._is_nullable = false;
		tColumn._default_value = "((0))";
		tColumn._friendly_name = "Czy automatycznie przenosić rachunki za gastronomię na rachunki odrocznone";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		tColumn._name = "ROP_CzyOdraczacRachunkiZaTelefony";
		tColumn._type = DBTypes.BIT;
		tColumn._is_nullable = false;
		tColumn._default_value = "((0))";
		tColumn._friendly_name = "Czy automatycznie przenosić rachunki za rozmowy telefoniczne na rachunki odrocznone";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		tColumn._name = "ROP_CzyOdraczacRachunkiZaOplKlimatyczna";
		tColumn._type = DBTypes.BIT;
		tColumn._is_nullable = false;
		tColumn._default_value = "((0))";
		tColumn._friendly_name = "Czy automatycznie przenosić rachunki za opłatę klimatyczną na rachunki odrocznone";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		tColumn._name = "ROP_CzyOdraczacRachunkiInneZakupy";
		tColumn._type = DBTypes.BIT;
		tColumn._is_nullable = false;
		tColumn._default_value = "((0))";
		tColumn._friendly_name = "Czy automatycznie przenosić rachunki inne na rachunki odrocznone";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		tColumn._name = "ROP_CzyOdraczacRachunkiSPA";
		tColumn._type = DBTypes.BIT;
		tColumn._is_nullable = false;
		tColumn._default_value = "((0))";
		tColumn._friendly_name = "Czy automatycznie przenosić rachunki za zasoby na rachunki odrocznone";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		tColumn._name = "ROP_CzyOdraczacRachunkiZaliczki";
		tColumn._type = DBTypes.BIT;
		tColumn._is_nullable = false;
		tColumn._default_value = "((0))";
		tColumn._friendly_name = "Czy automatycznie przenosić zaliczki na rachunki odrocznone";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		// ROP_CzyDomyslny is a plain BIT defaulting to 0. The only index is the primary key, so
		// the table itself does not stop several rows from holding 1.
		tColumn._name = "ROP_CzyDomyslny";
		tColumn._type = DBTypes.BIT;
		tColumn._is_nullable = false;
		tColumn._default_value = "((0))";
		tColumn._friendly_name = "Czy domyślny rodzaj pobytu";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		// ROP_CENID is nullable and references CEN_Cenniki.CEN_ID, so a row may have no linked CEN
		// row.
		tColumn._name = "ROP_CENID";
		tColumn._type = DBTypes.INT;
		tColumn._friendly_name = "Cennik przypisany do rodzaju pobytu";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		// Both SMALLDATETIME bounds are nullable, and no constraint relates them. Either bound may
		// be missing, and nothing here rejects an ObowiazujeOdDnia later than ObowiazujeDoDnia.
		tColumn._name = "ROP_ObowiazujeOdDnia";
		tColumn._type = DBTypes.SMALLDATETIME;
		tColumn._friendly_name = "Obowiązuje od dnia";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		tColumn._name = "ROP_ObowiazujeDoDnia";
		tColumn._type = DBTypes.SMALLDATETIME;
		tColumn._friendly_name = "Obowiązuje do dnia";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		tColumn._name = "ROP_IloscDniPobytu";
		tColumn._type = DBTypes.SMALLINT;
		// ROP_IloscDniPobytu has a ((0)) default but, unlike the flags, does not set _is_nullable
		// = false. Whether an explicit NULL can be stored depends on the DBColumn default, and the
		// ((0)) covers only inserts that omit the column.
		tColumn._default_value = "((0))";
		tColumn._friendly_name = "Ilość dni pobytu";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		tColumn._name = "ROP_SWHID";
		// ROP_SWHID is a nullable TINYINT referencing SWH_SposobyWycenyHotel.SWH_ID. ROP_Cena
		// after it is non-nullable with a ((0)) default, so a row has a Cena value even when no
		// SWH row is linked.
		tColumn._type = DBTypes.TINYINT;
		tColumn._friendly_name = "Sposób wyceny";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		tColumn._name = "ROP_Cena";
		tColumn._type = DBTypes.DECIMAL_9_2_;
		tColumn._is_nullable = false;
		tColumn._default_value = "((0))";
		tColumn._friendly_name = "Cena ustalona";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		// ROP_ZGZID sets neither a friendly name nor nullability. Its foreign key to
		// ZGZ_ZywienieGrupyZywieniowe.ZGZ_ID is added at the end.
		tColumn._name = "ROP_ZGZID";
		tColumn._type = DBTypes.INT;
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		// Seven triples start here, one for each of the suffixes Nocleg, Wyzywienie,
		// RozmowyTelefoniczne, UslugiDodatkowe, InneZakupy, SPA and OplKlim. Each has a nullable
		// NVARCHAR_50_ ROP_NazwaScalona*, then ROP_ScalonaStawkaVAT* and
		// ROP_WyliczenieCenScalone*, both TINYINT NOT NULL defaulting to 0.
		tColumn._name = "ROP_NazwaScalonaNocleg";
		tColumn._type = DBTypes.NVARCHAR_50_;
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		tColumn._name = "ROP_ScalonaStawkaVATNocleg";
		tColumn._type = DBTypes.TINYINT;
		tColumn._is_nullable = false;
		tColumn._default_value = "((0))";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		tColumn._name = "ROP_WyliczenieCenScaloneNocleg";
		tColumn._type = DBTypes.TINYINT;
		tColumn._is_nullable = false;
		tColumn._default_value = "((0))";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		tColumn._name = "ROP_NazwaScalonaWyzywienie";
		tColumn._type = DBTypes.NVARCHAR_50_;
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		tColumn._name = "ROP_ScalonaStawkaVATWyzywienie";
		tColumn._type = DBTypes.TINYINT;
		tColumn._is_nullable = false;
		tColumn._default_value = "((0))";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		tColumn._name = "ROP_WyliczenieCenScaloneWyzywienie";
		tColumn._type = DBTypes.TINYINT;
		tColumn._is_nullable = false;
		tColumn._default_value = "((0))";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		tColumn._name = "ROP_NazwaScalonaRozmowyTelefoniczne";
		tColumn._type = DBTypes.NVARCHAR_50_;
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		tColumn._name = "ROP_ScalonaStawkaVATRozmowyTelefoniczne";
		tColumn._type = DBTypes.TINYINT;
		tColumn._is_nullable = false;
		tColumn._default_value = "((0))";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		tColumn._name = "ROP_WyliczenieCenScaloneRozmowyTelefoniczne";
		tColumn._type = DBTypes.TINYINT;
		tColumn._is_nullable = false;
		tColumn._default_value = "((0))";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		tColumn._name = "ROP_NazwaScalonaUslugiDodatkowe";
		tColumn._type = DBTypes.NVARCHAR_50_;
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		tColumn._name = "ROP_ScalonaStawkaVATUslugiDodatkowe";
		tColumn._type = DBTypes.TINYINT;
		tColumn._is_nullable = false;
		tColumn._default_value = "((0))";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		tColumn._name = "ROP_WyliczenieCenScaloneUslugiDodatkowe";
		tColumn._type = DBTypes.TINYINT;
		tColumn._is_nullable = false;
		tColumn._default_value = "((0))";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		tColumn._name = "ROP_NazwaScalonaInneZakupy";
		tColumn._type = DBTypes.NVARCHAR_50_;
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		tColumn._name = "ROP_ScalonaStawkaVATInneZakupy";
		tColumn._type = DBTypes.TINYINT;
		tColumn._is_nullable = false;
		tColumn._default_value = "((0))";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		tColumn._name = "ROP_WyliczenieCenScaloneInneZakupy";
		tColumn._type = DBTypes.TINYINT;
		tColumn._is_nullable = false;
		tColumn._default_value = "((0))";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		tColumn._name = "ROP_NazwaScalonaSPA";
		tColumn._type = DBTypes.NVARCHAR_50_;
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		tColumn._name = "ROP_ScalonaStawkaVATSPA";
		tColumn._type = DBTypes.TINYINT;
		tColumn._is_nullable = false;
		tColumn._default_value = "((0))";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		tColumn._name = "ROP_WyliczenieCenScaloneSPA";
		tColumn._type = DBTypes.TINYINT;
		tColumn._is_nullable = false;
		tColumn._default_value = "((0))";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		// Only the OplKlim triple carries friendly names; the other six triples are added without
		// any.
		tColumn._name = "ROP_NazwaScalonaOplKlim";
		tColumn._type = DBTypes.NVARCHAR_50_;
		tColumn._friendly_name = "Nazwa scalona opłaty klimatycznej";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		tColumn._name = "ROP_ScalonaStawkaVATOplKlim";
		tColumn._type = DBTypes.TINYINT;
		tColumn._is_nullable = false;
		tColumn._default_value = "((0))";
		tColumn._friendly_name = "Scalona stawka VAT dla opłaty klimatycznej";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		tColumn._name = "ROP_WyliczenieCenScaloneOplKlim";
		tColumn._type = DBTypes.TINYINT;
		tColumn._is_nullable = false;
		tColumn._default_value = "((0))";
		tColumn._friendly_name = "Sposób obliczania cen dla scalonych pozycji opłaty klimatycznej";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		// Seven ROP_CzyScalanie*WedlugGosci flags cover the same seven suffixes as the triples.
		// Some names are shortened, such as Rozmow, Zakupow and UslugDodatkowych, so these names
		// cannot be built by joining a prefix to a triple's suffix.
		tColumn._name = "ROP_CzyScalanieNoclegWedlugGosci";
		tColumn._type = DBTypes.BIT;
		tColumn._is_nullable = false;
		tColumn._default_value = "((0))";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		tColumn._name = "ROP_CzyScalanieRozmowWedlugGosci";
		tColumn._type = DBTypes.BIT;
		tColumn._is_nullable = false;
		tColumn._default_value = "((0))";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		tColumn._name = "ROP_CzyScalanieWyzywienieWedlugGosci";
		tColumn._type = DBTypes.BIT;
		tColumn._is_nullable = false;
		tColumn._default_value = "((0))";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		tColumn._name = "ROP_CzyScalanieUslugDodatkowychWedlugGosci";
		tColumn._type = DBTypes.BIT;
		tColumn._is_nullable = false;
		tColumn._default_value = "((0))";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		tColumn._name = "ROP_CzyScalanieZakupowWedlugGosci";
		tColumn._type = DBTypes.BIT;
		tColumn._is_nullable = false;
		tColumn._default_value = "((0))";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		tColumn._name = "ROP_CzyScalanieSPAWedlugGosci";
		tColumn._type = DBTypes.BIT;
		tColumn._is_nullable = false;
		tColumn._default_value = "((0))";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		tColumn._name = "ROP_CzyScalanieOplKlimWedlugGosci";
		tColumn._type = DBTypes.BIT;
		tColumn._is_nullable = false;
		tColumn._default_value = "((0))";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		tColumn._name = "ROP_CoIleDniSprzatanie";
		tColumn._type = DBTypes.TINYINT;
		tColumn._is_nullable = false;
		tColumn._default_value = "((0))";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		tColumn._name = "ROP_CzyDostepneOnline";
		tColumn._type = DBTypes.BIT;
		tColumn._is_nullable = false;
		tColumn._default_value = "((0))";
		tColumn._column_prefix = DBColumnPrefixes.HIDE;
		tColumn._friendly_name = "Czy dostępny w ZALTARENBooking";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		// ROP_Kolor is an INT, not a flag, but follows the same non-nullable rule with a ((0))
		// default.
		tColumn._name = "ROP_Kolor";
		tColumn._type = DBTypes.INT;
		tColumn._is_nullable = false;
		tColumn._default_value = "((0))";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		tColumn._name = "ROP_CzyPobytNaMiejsca";
		tColumn._type = DBTypes.BIT;
		tColumn._is_nullable = false;
		tColumn._default_value = "((0))";
		tColumn._friendly_name = "Czy pobyt na miejsca";
		// ROP_CzyPobytNaMiejsca and ROP_CzyZablokowany are the only columns in this table that set
		// _description.
		tColumn._description = "Rezerwacja zajmuje miejsca w pokoju czy cały pokój";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		tColumn._name = "ROP_CzyZablokowany";
		tColumn._type = DBTypes.BIT;
		tColumn._is_nullable = false;
		tColumn._default_value = "((0))";
		tColumn._friendly_name = "Czy zablokowany";
		tColumn._description = "Czy dany rodzaj pobytu jest dostępny do użycia";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		tColumn._name = "ROP_RestrykcjeLimitow";
		// ROP_RestrykcjeLimitow and ROP_WysylanieObciazenNaPokoj are the only columns here whose
		// default is ((1)); every other default in this table is ((0)).
		tColumn._type = DBTypes.TINYINT;
		tColumn._is_nullable = false;
		tColumn._default_value = "((1))";
		tColumn._friendly_name = "Restrykcje przekroczenia wartości limitów";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		// ROP_NazwaScalonaWgVAT and ROP_CzyScalanieWgVATWedlugGosci follow the merge pattern but
		// form a pair only. No ScalonaStawkaVAT or WyliczenieCenScalone column exists for WgVAT.
		tColumn._name = "ROP_NazwaScalonaWgVAT";
		tColumn._type = DBTypes.NVARCHAR_50_;
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		tColumn._name = "ROP_CzyScalanieWgVATWedlugGosci";
		tColumn._type = DBTypes.BIT;
		tColumn._is_nullable = false;
		tColumn._default_value = "((0))";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		// ROP_KwotaZaliczki uses DECIMAL_9_2_ like ROP_Cena, while ROP_ProcentZaliczki uses
		// DECIMAL_9_4_. Both are non-nullable with a ((0)) default, so every row holds both
		// values, and nothing here makes them exclusive.
		tColumn._name = "ROP_KwotaZaliczki";
		tColumn._type = DBTypes.DECIMAL_9_2_;
		tColumn._is_nullable = false;
		tColumn._default_value = "((0))";
		tColumn._friendly_name = "Kwota zaliczki";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		tColumn._name = "ROP_ProcentZaliczki";
		tColumn._type = DBTypes.DECIMAL_9_4_;
		tColumn._is_nullable = false;
		tColumn._default_value = "((0))";
		tColumn._friendly_name = "Procent zaliczki";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		tColumn._name = "ROP_CzyBlokowacNaliczanieOplatyKlimatycznej";
		tColumn._type = DBTypes.BIT;
		tColumn._is_nullable = false;
		tColumn._default_value = "((0))";
		tColumn._friendly_name = "Czy blokować naliczanie opłaty klimatycznej?";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		tColumn._name = "ROP_WysylanieObciazenNaPokoj";
		tColumn._type = DBTypes.TINYINT;
		tColumn._is_nullable = false;
		tColumn._default_value = "((1))";
		tColumn._friendly_name = "Ustawienie wysyłania obciążeń na pokój";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		// ROP_LimitObciazen uses the same DECIMAL_9_2_ type as the other amount columns and
		// defaults to 0.
		tColumn._name = "ROP_LimitObciazen";
		tColumn._type = DBTypes.DECIMAL_9_2_;
		tColumn._is_nullable = false;
		tColumn._default_value = "((0))";
		tColumn._friendly_name = "Wysokość limiu obciążeń";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		tColumn._name = "ROP_OdliczajWarotscWyzywieniaOdCenyPobytu";
		tColumn._type = DBTypes.BIT;
		tColumn._is_nullable = false;
		tColumn._default_value = "((0))";
		tColumn._friendly_name = "Odliczaj wartość wyżywienia od ceny pobytu ";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		// ROP_Timestamp sets only name and type, so every other property keeps its DBColumn
		// default.
		tColumn._name = "ROP_Timestamp";
		tColumn._type = DBTypes.TIMESTAMP;
		tTable.AddColumn(tColumn);

	DBIndex tIndex = new DBIndex();

		// ROP_ID is the single field of the clustered primary key, which is the table's only
		// index.
		tIndex = new DBIndex();
		tIndex._name = "PK_ROP_RodzajePobytu";
		tIndex._is_unique = true;
		tIndex._is_primary_key = true;
		tIndex._is_clustered = true;
		tIndex._is_constraint = true;
		tIndex.AddField(1, "ROP_ID", false, false);
		tTable.AddIndex(tIndex);

	DBCheckConstraint tCheckConstraint = new DBCheckConstraint();

	DBForeignKey tForeignKey = new DBForeignKey();

		// Foreign keys name columns as strings, so a column renamed above must be renamed in
		// _parent_column too. The six keys cover every nullable ID column: ROP_CENID, both
		// ROP_POSID columns, ROP_ZDIID, ROP_SWHID and ROP_ZGZID.
		tForeignKey = new DBForeignKey();
		tForeignKey._name = "FK_ROP_RodzajePobytu_CEN_Cenniki";
		tForeignKey._parent_column = "ROP_CENID";
		tForeignKey._referenced_object = "CEN_Cenniki";
		tForeignKey._referenced_column = "CEN_ID";
		tTable.AddForeignKey(tForeignKey);

		tForeignKey = new DBForeignKey();
		// The two POS_Posilki keys differ only in _name and _parent_column. Their names must stay
		// distinct, because constraint names within one database must be unique.
		tForeignKey._name = "FK_ROP_RodzajePobytu_POS_Posilki5";
		tForeignKey._parent_column = "ROP_POSIDKoniec";
		tForeignKey._referenced_object = "POS_Posilki";
		tForeignKey._referenced_column = "POS_ID";
		tTable.AddForeignKey(tForeignKey);

		tForeignKey = new DBForeignKey();
		tForeignKey._name = "FK_ROP_RodzajePobytu_POS_Posilki6";
		tForeignKey._parent_column = "ROP_POSIDPoczatek";
		tForeignKey._referenced_object = "POS_Posilki";
		tForeignKey._referenced_column = "POS_ID";
		tTable.AddForeignKey(tForeignKey);

		tForeignKey = new DBForeignKey();
		tForeignKey._name = "FK_ROP_RodzajePobytu_ROP_RodzajePobytu";
		tForeignKey._parent_column = "ROP_ZDIID";
		tForeignKey._referenced_object = "ZDI_ZywienieDiety";
		tForeignKey._referenced_column = "ZDI_ID";
		tTable.AddForeignKey(tForeignKey);

		tForeignKey = new DBForeignKey();
		tForeignKey._name = "FK_ROP_RodzajePobytu_SWH_SposobyWycenyHotel";
		tForeignKey._parent_column = "ROP_SWHID";
		tForeignKey._referenced_object = "SWH_SposobyWycenyHotel";
		tForeignKey._referenced_column = "SWH_ID";
		tTable.AddForeignKey(tForeignKey);

		tForeignKey = new DBForeignKey();
		// This is the last key added. tTable is returned with its columns, one index, six foreign
		// keys and no check constraints.
		tForeignKey._name = "FK_ROP_RodzajePobytu_ZGZ_ZywienieGrupyZywieniowe";
		tForeignKey._parent_column = "ROP_ZGZID";
		tForeignKey._referenced_object = "ZGZ_ZywienieGrupyZywieniowe";
		tForeignKey._referenced_column = "ZGZ_ID";
		tTable.AddForeignKey(tForeignKey);

            #endregion

            return tTable;
        }

    }
}
