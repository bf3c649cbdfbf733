/*
 * Describes the layout of several database tables as plain objects. Each class has a static
 * CreateTable that builds a new DBTable, names it, adds DBColumn entries with type, nullability,
 * default and display text, then adds indexes, check constraints and foreign keys, and returns the
 * finished description. No class keeps state or calls another, so the methods can run in any order
 * and each call yields a fresh object. Tables are tied to each other and to tables defined
 * elsewhere only through foreign keys that name a table and column as strings, so renaming a table
 * or key column means editing those strings as well.
 */
namespace GarleVia
{
	/// <summary>
	/// Lookup table with an INT key, one required text of up to 50 characters and a timestamp; it
	/// has no foreign keys.
	/// </summary>
	public class T_OST
	{
		/// <summary>
		/// Returns a new description on each call. The single key column is the whole primary key,
		/// and that key is also the clustered index, so SQL Server stores rows in key order.
		/// </summary>
		public static DBTable CreateTable()
		{
			DBTable T = new DBTable();
			T._Name = "OST_OpisyStorn";
			
			DBColumn column = new DBColumn();
			
			column = new DBColumn();
			column._name = "OST_ID"; column._type = DBTypes.INT; column._is_nullable = false; column._column_prefix = DBColumnPrefixes.HIDE; column._friendly_name = " ID";
			T.AddColumn(column);
			
			column = new DBColumn();
			column._name = "OST_Nazwa"; column._type = DBTypes.NVARCHAR_50_; column._is_nullable = false; column._friendly_name = "Opis storna";
			T.AddColumn(column);
			
			column = new DBColumn();
			// In SQL Server a timestamp column is a rowversion that the server sets and changes on
			// every insert and update, so callers never write it; comparing it with a value read
			// earlier shows whether the row changed meanwhile.
			column._name = "OST_Timestamp"; column._type = DBTypes.TIMESTAMP; column._is_nullable = false; 
			T.AddColumn(column);
			
			DBIndex I = new DBIndex();
			
			I = new DBIndex();
			I._name = "PK_OST_OpisyStorn"; I._is_unique = true; I._is_primary_key = true; I._is_clustered = true; I._is_constraint = true;
			// The first argument is the column's position in the index key, counted from 1; a
			// one-column key always passes 1, while multi-column keys elsewhere here use 1, 2, 3
			// and so on in key order.
			I.AddField(1, "OST_ID", false, false);
			T.AddIndex(I);
			
			DBCheckConstraint CC = new DBCheckConstraint();
			
			DBForeignKey FK = new DBForeignKey(); 


			return T;
		} // function CreateTable

		/// <summary>
		/// Has nothing to set up; CreateTable is static and needs no instance.
		/// </summary>
		public T_OST()
		{
		}
		
	} // class T_OST
	
	/// <summary>
	/// Table of delays, each tied to one group row in SSG_StanowiskaSprzedazyGrupy and one order
	/// value.
	/// </summary>
	public class T_OKL
	{
		public static DBTable CreateTable()
		{
			DBTable T = new DBTable();
			T._Name = "OKL_OpoznienieKolejnosci";
			
			DBColumn column = new DBColumn();
			
			column = new DBColumn();
			column._name = "OKL_ID"; column._type = DBTypes.INT; column._is_nullable = false; column._column_prefix = DBColumnPrefixes.HIDE; column._friendly_name = "Indeks"; column._description = "Indeks w tabeli opóźnień dla kolejności";
			T.AddColumn(column);
			
			column = new DBColumn();
			// SMALLINT group reference; the foreign key below means a matching SSG_ID must already
			// exist before a row can be inserted here.
			column._name = "OKL_SSGID"; column._type = DBTypes.SMALLINT; column._is_nullable = false; column._friendly_name = "Grupa stanowisk"; column._description = "Grupa stanowisk dla której opóźnienia kolejności są zdefiniowane";
			T.AddColumn(column);
			
			column = new DBColumn();
			// TINYINT limits the order value to 0 through 255.
			column._name = "OKL_Kolejnosc"; column._type = DBTypes.TINYINT; column._is_nullable = false; column._friendly_name = "Kolejność"; column._description = "Kolejność dla której definiowane jest opóźnienie";
			T.AddColumn(column);
			
			column = new DBColumn();
			// SMALLINT tops out at 32767; with the unit given in the description as minutes, the
			// longest delay is 32767 / 60, about 546 hours.
			column._name = "OKL_Opoznienie"; column._type = DBTypes.SMALLINT; column._is_nullable = false; column._friendly_name = "Opóźnienie"; column._description = "Opóźnienie wydruku zamówienia w minutach";
			T.AddColumn(column);
			
			column = new DBColumn();
			column._name = "OKL_Timestamp"; column._type = DBTypes.TIMESTAMP; column._is_nullable = false; 
			T.AddColumn(column);
			
			DBIndex I = new DBIndex();
			
			I = new DBIndex();
			I._name = "PK_OKL_OpoznienieKolejnosci"; I._is_unique = true; I._is_primary_key = true; I._is_clustered = true; I._is_constraint = true;
			I.AddField(1, "OKL_ID", false, false);
			T.AddIndex(I);
			
			DBCheckConstraint CC = new DBCheckConstraint();
			
			DBForeignKey FK = new DBForeignKey(); 
			FK = new DBForeignKey();
			// The only foreign key of this table; it is the reason group rows cannot be removed
			// while delays still point at them.
			FK._name = "FK_CD_OKL_OpoznienieKolejnosci_SSG_StanowiskaSprzedazyGrupy"; FK._parent_column = "OKL_SSGID"; FK._referenced_object = "SSG_StanowiskaSprzedazyGrupy"; FK._referenced_column = "SSG_ID";
			T.AddForeignKey(FK);


			return T;
		} // function CreateTable

		public T_OKL()
		{
		}
		
	} // class T_OKL


	/// <summary>
	/// Link table that attaches items from ZAB_Zabiegi to rows of OHN_OfertyHoteloweNaglowki, with
	/// quantity, gross price, VAT number and two pricing flags per link.
	/// </summary>
	public class T_OHZ
	{
		/// <summary>
		/// Builds the table with two foreign keys, one per side of the link; the same pair of
		/// references may appear in more than one row, since only the ID is unique.
		/// </summary>
		public static DBTable CreateTable()
		{
			DBTable T = new DBTable();
			T._Name = "OHZ_OfertyHoteloweZabiegi";
			
			DBColumn column = new DBColumn();
			
			column = new DBColumn();
			column._name = "OHZ_ID"; column._type = DBTypes.INT; column._is_nullable = false; column._column_prefix = DBColumnPrefixes.HIDE; column._friendly_name = "ID";
			T.AddColumn(column);
			
			column = new DBColumn();
			column._name = "OHZ_OHNID"; column._type = DBTypes.INT; column._is_nullable = false; column._friendly_name = "Oferta hotelowa";
			T.AddColumn(column);
			
			column = new DBColumn();
			column._name = "OHZ_ZABID"; column._type = DBTypes.INT; column._is_nullable = false; column._friendly_name = "Zabieg";
			T.AddColumn(column);
			
			column = new DBColumn();
			// DECIMAL(9,3) keeps three decimals and six integer digits, so the largest quantity is
			// 999999.999; the default of 0 applies when an insert leaves the column out.
			column._name = "OHZ_Ilosc"; column._type = DBTypes.DECIMAL_9_3_; column._is_nullable = false; column._default_value = "((0))"; column._friendly_name = "Ilość";
			T.AddColumn(column);
			
			column = new DBColumn();
			// DECIMAL(9,2) keeps two decimals and seven integer digits, so the largest price is
			// 9999999.99; it also defaults to 0.
			column._name = "OHZ_CenaBrutto"; column._type = DBTypes.DECIMAL_9_2_; column._is_nullable = false; column._default_value = "((0))"; column._friendly_name = "Cena brutto";
			T.AddColumn(column);
			
			column = new DBColumn();
			// The only nullable data column in this table, so a link may carry no VAT number at
			// all.
			column._name = "OHZ_VATNr"; column._type = DBTypes.TINYINT; column._friendly_name = "VAT";
			T.AddColumn(column);
			
			column = new DBColumn();
			// NOT NULL and, unlike the amount columns above, without a default, so every insert
			// must give this flag and the next one explicitly or the server rejects the row.
			column._name = "OHZ_CzyLiczycZaKazdyDzienPobytu"; column._type = DBTypes.BIT; column._is_nullable = false; column._friendly_name = "Liczyć za każdy dzień";
			T.AddColumn(column);
			
			column = new DBColumn();
			column._name = "OHZ_CzyLiczycZaKazdaOsobe"; column._type = DBTypes.BIT; column._is_nullable = false; column._friendly_name = "Liczyć za każdą osobę";
			T.AddColumn(column);
			
			column = new DBColumn();
			column._name = "OHZ_Timestamp"; column._type = DBTypes.TIMESTAMP; column._is_nullable = false; 
			T.AddColumn(column);
			
			DBIndex I = new DBIndex();
			
			I = new DBIndex();
			I._name = "PK_OHZ_OfertyHoteloweZabiegi"; I._is_unique = true; I._is_primary_key = true; I._is_clustered = true; I._is_constraint = true;
			I.AddField(1, "OHZ_ID", false, false);
			T.AddIndex(I);
			
			DBCheckConstraint CC = new DBCheckConstraint();
			
			DBForeignKey FK = new DBForeignKey(); 
			FK = new DBForeignKey();
			// Both foreign keys are required columns, so each row must point at an existing header
			// and an existing item.
			FK._name = "FK_OHZ_OfertyHoteloweZabiegi_OHN_OfertyHoteloweNaglowki"; FK._parent_column = "OHZ_OHNID"; FK._referenced_object = "OHN_OfertyHoteloweNaglowki"; FK._referenced_column = "OHN_ID";
			T.AddForeignKey(FK);
			FK = new DBForeignKey();
			FK._name = "FK_OHZ_OfertyHoteloweZabiegi_ZAB_Zabiegi"; FK._parent_column = "OHZ_ZABID"; FK._referenced_object = "ZAB_Zabiegi"; FK._referenced_column = "ZAB_ID";
			T.AddForeignKey(FK);


			return T;
		} // function CreateTable

		public T_OHZ()
		{
		}
		
	} // class T_OHZ
	
	/// <summary>
	/// Table of binary images, each optionally tied to a sales document line and a production order
	/// line through BIGINT references.
	/// </summary>
	public class T_OBT
	{
		/// <summary>
		/// Adds the two lookup indexes before the primary key; order of AddIndex calls does not
		/// change which index is clustered, since that comes from the flags.
		/// </summary>
		public static DBTable CreateTable()
		{
			DBTable T = new DBTable();
			T._Name = "OBT_ObrazkiTransakcyjne";
			
			DBColumn column = new DBColumn();
			
			column = new DBColumn();
			// BIGINT key with no column prefix or friendly name, unlike the INT keys of the other
			// tables in this file.
			column._name = "OBT_ID"; column._type = DBTypes.BIGINT; column._is_nullable = false; 
			T.AddColumn(column);
			
			column = new DBColumn();
			// Required binary payload; VARBINARY here carries no size in the type name.
			column._name = "OBT_Image"; column._type = DBTypes.VARBINARY; column._is_nullable = false; 
			T.AddColumn(column);
			
			column = new DBColumn();
			// This line reference and the next are both nullable, so a row may point at a sales
			// line, a production line, both or neither; nothing in this table forces exactly one.
			column._name = "OBT_DSLID"; column._type = DBTypes.BIGINT; 
			T.AddColumn(column);
			
			column = new DBColumn();
			column._name = "OBT_ZPLID"; column._type = DBTypes.BIGINT; 
			T.AddColumn(column);
			
			column = new DBColumn();
			// Required flag with no default, so each insert must state it.
			column._name = "OBT_CzyWyslane"; column._type = DBTypes.BIT; column._is_nullable = false; 
			T.AddColumn(column);
			
			column = new DBColumn();
			column._name = "OBT_Timestamp"; column._type = DBTypes.TIMESTAMP; column._is_nullable = false; 
			T.AddColumn(column);
			
			DBIndex I = new DBIndex();
			
			I = new DBIndex();
			// Each line reference gets its own one-column index so that finding images for a line,
			// and the foreign key check when a referenced line is deleted, can seek rather than
			// scan.
			I._name = "IX_OBT_DSLID";
			I.AddField(1, "OBT_DSLID", false, false);
			T.AddIndex(I);
			
			I = new DBIndex();
			I._name = "IX_OBT_ZPLID";
			I.AddField(1, "OBT_ZPLID", false, false);
			T.AddIndex(I);
			
			I = new DBIndex();
			// The primary key is clustered, so rows are stored by OBT_ID, and the two indexes
			// above are secondary.
			I._name = "PK_OBT_ObrazkiTransakcyjne"; I._is_unique = true; I._is_primary_key = true; I._is_clustered = true; I._is_constraint = true;
			I.AddField(1, "OBT_ID", false, false);
			T.AddIndex(I);
			
			DBCheckConstraint CC = new DBCheckConstraint();
			
			DBForeignKey FK = new DBForeignKey(); 
			FK = new DBForeignKey();
			FK._name = "FK_OBT_ObrazkiTransakcyjne_DSL_DokumentySprzedazyLinijki"; FK._parent_column = "OBT_DSLID"; FK._referenced_object = "DSL_DokumentySprzedazyLinijki"; FK._referenced_column = "DSL_ID";
			T.AddForeignKey(FK);
			FK = new DBForeignKey();
			// Second foreign key; like the first it only checks non-null values, so a NULL
			// reference is always accepted.
			FK._name = "FK_OBT_ObrazkiTransakcyjne_ZPL_ZamowieniaProdukcjiLinijki"; FK._parent_column = "OBT_ZPLID"; FK._referenced_object = "ZPL_ZamowieniaProdukcjiLinijki"; FK._referenced_column = "ZPL_ID";
			T.AddForeignKey(FK);


			return T;
		} // function CreateTable

		public T_OBT()
		{
		}
		
	} // class T_OBT
	
	/// <summary>
	/// Table of translated texts: an original string, a language code and the translated string.
	/// </summary>
	public class T_NAT
	{
		public static DBTable CreateTable()
		{
			DBTable T = new DBTable();
			T._Name = "NAT_NapisyTlumaczenia";
			
			DBColumn column = new DBColumn();
			
			column = new DBColumn();
			column._name = "NAT_ID"; column._type = DBTypes.INT; column._is_nullable = false; column._column_prefix = DBColumnPrefixes.HIDE; column._friendly_name = "Indeks"; column._description = "Klucz główny tabeli napisów";
			T.AddColumn(column);
			
			column = new DBColumn();
			// Up to 1000 characters and required, while the language and the translation are
			// nullable, so a row can hold an original that has no translation yet.
			column._name = "NAT_Oryginalny"; column._type = DBTypes.NVARCHAR_1000_; column._is_nullable = false; column._friendly_name = "Napis oryginalny"; column._description = "Orginalna treść przetłumaczonego napisu";
			T.AddColumn(column);
			
			column = new DBColumn();
			// NCHAR(2) is fixed length: a one-character value is padded with a space to two.
			column._name = "NAT_Jezyk"; column._type = DBTypes.NCHAR_2_; column._friendly_name = "Jezyk"; column._description = "Język, w którym dany napis jest przetłumaczony";
			T.AddColumn(column);
			
			column = new DBColumn();
			column._name = "NAT_Tlumaczony"; column._type = DBTypes.NVARCHAR_1000_; column._friendly_name = "Tekst przetłumaczony"; column._description = "Treść tłumaczenia danego napisu dla danego języka ";
			T.AddColumn(column);
			
			column = new DBColumn();
			column._name = "NAT_Timestamp"; column._type = DBTypes.TIMESTAMP; column._is_nullable = false; 
			T.AddColumn(column);
			
			DBIndex I = new DBIndex();
			
			I = new DBIndex();
			I._name = "PK_NAT_NapisyTlumaczenia"; I._is_unique = true; I._is_primary_key = true; I._is_clustered = true; I._is_constraint = true;
			I.AddField(1, "NAT_ID", false, false);
			T.AddIndex(I);
			
			DBCheckConstraint CC = new DBCheckConstraint();
			
			DBForeignKey FK = new DBForeignKey(); 


			return T;
		} // function CreateTable

		public T_NAT()
		{
		}
		
	} // class T_NAT
	
	/// <summary>
	/// Table linking locations to customer groups, with per-link fee amounts and fee rules.
	/// </summary>
	public class T_LXK
	{
		/// <summary>
		/// Builds the table with two foreign keys, one to LOK_Lokale and one to
		/// KOG_KontrahenciGrupy; all data columns after the two references have defaults, so an
		/// insert can give just the references.
		/// </summary>
		public static DBTable CreateTable()
		{
			DBTable T = new DBTable();
			T._Name = "LXK_LokXKog";
			
			DBColumn column = new DBColumn();
			
			column = new DBColumn();
			column._name = "LXK_ID"; column._type = DBTypes.INT; column._is_nullable = false; column._column_prefix = DBColumnPrefixes.HIDE; column._friendly_name = "Indeks tabeli klientów dostępnych w lokalach";
			T.AddColumn(column);
			
			column = new DBColumn();
			column._name = "LXK_LOKID"; column._type = DBTypes.INT; column._is_nullable = false; column._friendly_name = "Lokal"; column._description = "Lokal w którym grupa klientów jest dostępna";
			T.AddColumn(column);
			
			column = new DBColumn();
			column._name = "LXK_KOGID"; column._type = DBTypes.INT; column._is_nullable = false; column._friendly_name = "Grupa kontrahentów"; column._description = "Grupa kontrahentów, która jest dostępna w lokalu.";
			T.AddColumn(column);
			
			column = new DBColumn();
			// DECIMAL(9,2) amounts, at most 9999999.99, defaulting to 0 for both this and the next
			// column.
			column._name = "LXK_OplataKlimatycznaDorosli"; column._type = DBTypes.DECIMAL_9_2_; column._is_nullable = false; column._default_value = "((0))"; column._friendly_name = "Opłata klimatyczna dorośli";
			T.AddColumn(column);
			
			column = new DBColumn();
			column._name = "LXK_OplataKlimatycznaDzieci"; column._type = DBTypes.DECIMAL_9_2_; column._is_nullable = false; column._default_value = "((0))"; column._friendly_name = "Opłata klimatyczna dzieci";
			T.AddColumn(column);
			
			column = new DBColumn();
			// INT day number defaulting to 0, so a link created without it starts from day 0.
			column._name = "LXK_DzienOdJakiegoNaliczamyOplate"; column._type = DBTypes.INT; column._is_nullable = false; column._default_value = "((0))"; column._friendly_name = "Dzień od jakiego naliczamy opłatę";
			T.AddColumn(column);
			
			column = new DBColumn();
			// This flag and the next are BIT columns defaulting to 0, i.e. false unless set.
			column._name = "LXK_CzyOplataWedlugDobHotelowych"; column._type = DBTypes.BIT; column._is_nullable = false; column._default_value = "((0))"; column._friendly_name = "Czy według dób hotelowych";
			T.AddColumn(column);
			
			column = new DBColumn();
			column._name = "LXK_CzyPoPrzekroczeniuLimituLiczycCalyPObyt"; column._type = DBTypes.BIT; column._is_nullable = false; column._default_value = "((0))"; column._friendly_name = "Czy po przekroczeniu liczyć za cały okres ?";
			T.AddColumn(column);
			
			column = new DBColumn();
			column._name = "LXK_Timestamp"; column._type = DBTypes.TIMESTAMP; column._is_nullable = false; 
			T.AddColumn(column);
			
			DBIndex I = new DBIndex();
			
			I = new DBIndex();
			I._name = "PK_LXK_LokXKog"; I._is_unique = true; I._is_primary_key = true; I._is_clustered = true; I._is_constraint = true;
			I.AddField(1, "LXK_ID", false, false);
			T.AddIndex(I);
			
			DBCheckConstraint CC = new DBCheckConstraint();
			
			DBForeignKey FK = new DBForeignKey(); 
			FK = new DBForeignKey();
			// Both references are required and checked, so each link needs an existing group and
			// an existing location.
			FK._name = "FK_CD_LXK_LokXKog_KOG_KontrahenciGrupy"; FK._parent_column = "LXK_KOGID"; FK._referenced_object = "KOG_KontrahenciGrupy"; FK._referenced_column = "KOG_ID";
			T.AddForeignKey(FK);
			FK = new DBForeignKey();
			FK._name = "FK_CD_LXK_LokXKog_LOK_Lokale"; FK._parent_column = "LXK_LOKID"; FK._referenced_object = "LOK_Lokale"; FK._referenced_column = "LOK_ID";
			T.AddForeignKey(FK);


			return T;
		} // function CreateTable

		public T_LXK()
		{
		}
		
	} // class T_LXK
	
	/// <summary>
	/// Link table between rows of KAT_Kategorie and LOK_Lokale.
	/// </summary>
	public class T_KXL
	{
		/// <summary>
		/// Builds three data columns plus timestamp and two foreign keys; only the ID is unique, so
		/// the same category and location pair can be stored more than once.
		/// </summary>
		public static DBTable CreateTable()
		{
			DBTable T = new DBTable();
			T._Name = "KXL_KatXLok";
			
			DBColumn column = new DBColumn();
			
			column = new DBColumn();
			column._name = "KXL_ID"; column._type = DBTypes.INT; column._is_nullable = false; column._column_prefix = DBColumnPrefixes.HIDE; column._friendly_name = "<H>";
			T.AddColumn(column);
			
			column = new DBColumn();
			column._name = "KXL_KATID"; column._type = DBTypes.INT; column._is_nullable = false; column._friendly_name = "Kategoria";
			T.AddColumn(column);
			
			column = new DBColumn();
			column._name = "KXL_LOKID"; column._type = DBTypes.INT; column._is_nullable = false; column._friendly_name = "Lokal przypisany";
			T.AddColumn(column);
			
			column = new DBColumn();
			column._name = "KXL_Timestamp"; column._type = DBTypes.TIMESTAMP; column._is_nullable = false; 
			T.AddColumn(column);
			
			DBIndex I = new DBIndex();
			
			I = new DBIndex();
			I._name = "PK_KXL_KatXLok"; I._is_unique = true; I._is_primary_key = true; I._is_clustered = true; I._is_constraint = true;
			I.AddField(1, "KXL_ID", false, false);
			T.AddIndex(I);
			
			DBCheckConstraint CC = new DBCheckConstraint();
			
			DBForeignKey FK = new DBForeignKey(); 
			FK = new DBForeignKey();
			// Both sides are NOT NULL and enforced, so every link must point at an existing
			// category and an existing location.
			FK._name = "FK_KXL_KatXLok_KAT_Kategorie"; FK._parent_column = "KXL_KATID"; FK._referenced_object = "KAT_Kategorie"; FK._referenced_column = "KAT_ID";
			T.AddForeignKey(FK);
			FK = new DBForeignKey();
			FK._name = "FK_KXL_KatXLok_LOK_Lokale"; FK._parent_column = "KXL_LOKID"; FK._referenced_object = "LOK_Lokale"; FK._referenced_column = "LOK_ID";
			T.AddForeignKey(FK);


			return T;
		} // function CreateTable

		public T_KXL()
		{
		}
		
	} // class T_KXL
	
	/// <summary>
	/// Lookup table with an INT key and a required name of up to 50 characters; no foreign keys or
	/// extra indexes.
	/// </summary>
	public class T_KPD
	{
		public static DBTable CreateTable()
		{
			DBTable T = new DBTable();
			T._Name = "KPD_KontrahenciPowiazaniaDefinicje";
			
			DBColumn column = new DBColumn();
			
			column = new DBColumn();
			column._name = "KPD_ID"; column._type = DBTypes.INT; column._is_nullable = false; column._column_prefix = DBColumnPrefixes.HIDE; column._friendly_name = " ID";
			T.AddColumn(column);
			
			column = new DBColumn();
			column._name = "KPD_Nazwa"; column._type = DBTypes.NVARCHAR_50_; column._is_nullable = false; column._friendly_name = "Nazwa";
			T.AddColumn(column);
			
			column = new DBColumn();
			column._name = "KPD_Timestamp"; column._type = DBTypes.TIMESTAMP; column._is_nullable = false; 
			T.AddColumn(column);
			
			DBIndex I = new DBIndex();
			
			I = new DBIndex();
			I._name = "PK_KPD_KontrahenciPowiazaniaDefinicje"; I._is_unique = true; I._is_primary_key = true; I._is_clustered = true; I._is_constraint = true;
			I.AddField(1, "KPD_ID", false, false);
			T.AddIndex(I);
			
			DBCheckConstraint CC = new DBCheckConstraint();
			
			DBForeignKey FK = new DBForeignKey(); 


			return T;
		} // function CreateTable

		public T_KPD()
		{
		}
		
	} // class T_KPD
	
	/// <summary>
	/// Lookup table of types keyed by TINYINT, so at most 256 distinct IDs, 0 through 255.
	/// </summary>
	public class T_KOT
	{
		/// <summary>
		/// Unlike most tables in this file it adds no timestamp column, so it has no rowversion for
		/// change detection.
		/// </summary>
		public static DBTable CreateTable()
		{
			DBTable T = new DBTable();
			T._Name = "KOT_KontrahenciTypy";
			
			DBColumn column = new DBColumn();
			
			column = new DBColumn();
			column._name = "KOT_ID"; column._type = DBTypes.TINYINT; column._is_nullable = false; column._column_prefix = DBColumnPrefixes.HIDE; column._friendly_name = " Indeks"; column._description = "Identyfikator typu kontrahenta";
			T.AddColumn(column);
			
			column = new DBColumn();
			// NCHAR(10) is fixed length: a shorter symbol is padded with spaces to ten characters,
			// which matters when comparing or displaying it.
			column._name = "KOT_Skrot"; column._type = DBTypes.NCHAR_10_; column._is_nullable = false; column._friendly_name = "Symbol"; column._description = " Symbol typu kontrahenta.";
			T.AddColumn(column);
			
			column = new DBColumn();
			column._name = "KOT_Nazwa"; column._type = DBTypes.NVARCHAR_50_; column._is_nullable = false; column._friendly_name = "Nazwa"; column._description = "Nazwa typu kontrahenta.";
			T.AddColumn(column);
			
			DBIndex I = new DBIndex();
			
			I = new DBIndex();
			I._name = "PK_KOT_KontrahenciTypy"; I._is_unique = true; I._is_primary_key = true; I._is_clustered = true; I._is_constraint = true;
			I.AddField(1, "KOT_ID", false, false);
			T.AddIndex(I);
			
			DBCheckConstraint CC = new DBCheckConstraint();
			
			DBForeignKey FK = new DBForeignKey(); 


			return T;
		} // function CreateTable

		public T_KOT()
		{
		}
		
	} // class T_KOT
	
	/// <summary>
	/// Table of features, each declaring one value kind through three BIT flags.
	/// </summary>
	public class T_KOC
	{
		/// <summary>
		/// Adds a check constraint that ties the three flags together; the flags default to 0
		/// individually, but the constraint decides which combinations a row may hold.
		/// </summary>
		public static DBTable CreateTable()
		{
			DBTable T = new DBTable();
			T._Name = "KOC_KontrahenciCechy";
			
			DBColumn column = new DBColumn();
			
			column = new DBColumn();
			column._name = "KOC_ID"; column._type = DBTypes.INT; column._is_nullable = false; column._column_prefix = DBColumnPrefixes.HIDE; column._friendly_name = "<H>";
			T.AddColumn(column);
			
			column = new DBColumn();
			column._name = "KOC_Nazwa"; column._type = DBTypes.NVARCHAR_50_; column._is_nullable = false; column._friendly_name = "Nazwa cechy"; column._description = "Używana w opisach nazwa cechy";
			T.AddColumn(column);
			
			column = new DBColumn();
			// Defaults to 0 like the two flags after it; an insert that sets none of them
			// therefore gives 0, 0, 0 and is rejected by the check below.
			column._name = "KOC_CzyData"; column._type = DBTypes.BIT; column._is_nullable = false; column._default_value = "((0))"; column._friendly_name = "Czy wartość typu data ?"; column._description = "Czy wartość typu data ?";
			T.AddColumn(column);
			
			column = new DBColumn();
			column._name = "KOC_CzyString"; column._type = DBTypes.BIT; column._is_nullable = false; column._default_value = "((0))"; column._friendly_name = "Czy wartość typu tekstowego ?"; column._description = "Czy wartość typu tekstowego ?";
			T.AddColumn(column);
			
			column = new DBColumn();
			column._name = "KOC_CzyLiczbowa"; column._type = DBTypes.BIT; column._is_nullable = false; column._default_value = "((0))"; column._friendly_name = "Czy wartość liczbowa ?"; column._description = "Czy wartość liczbowa ?";
			T.AddColumn(column);
			
			column = new DBColumn();
			column._name = "KOC_Timestamp"; column._type = DBTypes.TIMESTAMP; column._is_nullable = false; 
			T.AddColumn(column);
			
			DBIndex I = new DBIndex();
			
			I = new DBIndex();
			I._name = "PK_KOC_KontrahenciCechy"; I._is_unique = true; I._is_primary_key = true; I._is_clustered = true; I._is_constraint = true;
			I.AddField(1, "KOC_ID", false, false);
			T.AddIndex(I);
			
			DBCheckConstraint CC = new DBCheckConstraint();
			CC = new DBCheckConstraint();
			// AND binds tighter than OR, so the text is three alternatives, each with exactly one
			// flag at 1. Example: date 1, text 0, number 0 matches the first alternative and
			// passes; date 1, text 1, number 0 matches none and fails; all three at 0 also fails.
			CC._name = "CK_KOC_TylkoJedenRodzajCechy"; CC._text = "([KOC_CZYDATA]=(1) AND [KOC_CZYSTRING]=(0) AND [KOC_CZYLICZBOWA]=(0) OR [KOC_CZYDATA]=(0) AND [KOC_CZYSTRING]=(1) AND [KOC_CZYLICZBOWA]=(0) OR [KOC_CZYDATA]=(0) AND [KOC_CZYSTRING]=(0) AND [KOC_CZYLICZBOWA]=(1))";
			T.AddCheckConstraint(CC);
			
			DBForeignKey FK = new DBForeignKey(); 


			return T;
		} // function CreateTable

		public T_KOC()
		{
		}
		
	} // class T_KOC
	
	
	/// <summary>
	/// Table of records keyed by a three-character name, two SMALLINT numbers and a BIGINT ID, with
	/// no primary key and no timestamp.
	/// </summary>
	public class T_KMR
	{
		/// <summary>
		/// Builds two indexes whose column order serves different lookups: the clustered one starts
		/// with name, the second skips the two SMALLINT numbers.
		/// </summary>
		public static DBTable CreateTable()
		{
			DBTable T = new DBTable();
			T._Name = "KMR_KomunikacjaRekordy";
			
			DBColumn column = new DBColumn();
			
			column = new DBColumn();
			// This and the other numeric columns default to 0, so an insert may omit them; the
			// name column is the only nullable one.
			column._name = "KMR_LOKNr"; column._type = DBTypes.SMALLINT; column._is_nullable = false; column._default_value = "((0))";
			T.AddColumn(column);
			
			column = new DBColumn();
			column._name = "KMR_STANr"; column._type = DBTypes.SMALLINT; column._is_nullable = false; column._default_value = "((0))";
			T.AddColumn(column);
			
			column = new DBColumn();
			// Fixed-length CHAR(3), padded with spaces if shorter; nullable, so a record may have
			// no name.
			column._name = "KMR_TabelaNazwa"; column._type = DBTypes.CHAR_3_;
			T.AddColumn(column);
			
			column = new DBColumn();
			column._name = "KMR_TabelaID"; column._type = DBTypes.BIGINT; column._is_nullable = false; column._default_value = "((0))";
			T.AddColumn(column);
			
			DBIndex I = new DBIndex();
			
			I = new DBIndex();
			// Clustered but not unique, so rows are stored ordered by name, then the two numbers,
			// then ID, and duplicates are allowed. A search by name and ID alone cannot seek past
			// the two middle columns here.
			I._name = "IX_KMR_Main"; I._is_clustered = true;
			I.AddField(1, "KMR_TabelaNazwa", false, false);
			I.AddField(2, "KMR_LOKNr", false, false);
			I.AddField(3, "KMR_STANr", false, false);
			I.AddField(4, "KMR_TabelaID", false, false);
			T.AddIndex(I);
			
			I = new DBIndex();
			// Covers that case: with name and ID as the leading key columns, a lookup that knows
			// only those two values can seek directly.
			I._name = "IX_KMR_TabelaNazwaTabelaID";
			I.AddField(1, "KMR_TabelaNazwa", false, false);
			I.AddField(2, "KMR_TabelaID", false, false);
			T.AddIndex(I);
			
			DBCheckConstraint CC = new DBCheckConstraint();
			
			DBForeignKey FK = new DBForeignKey(); 


			return T;
		} // function CreateTable

		public T_KMR()
		{
		}
		
	} // class T_KMR
	
	/// <summary>
	/// Table of ancestor and descendant pairs stored flat, plus extra values for the upper side.
	/// </summary>
	public class T_KAW
	{
		/// <summary>
		/// Unlike the other tables here the key is an identity column and the primary key is not
		/// clustered; the clustered index is on the pair instead.
		/// </summary>
		public static DBTable CreateTable()
		{
			DBTable T = new DBTable();
			T._Name = "KAW_KategorieWyplaszczone";
			
			DBColumn column = new DBColumn();
			
			column = new DBColumn();
			// Identity column, so the server assigns the value on insert.
			column._name = "KAW_ID"; column._type = DBTypes.INT; column._is_nullable = false; column._is_identity = true; 
			T.AddColumn(column);
			
			column = new DBColumn();
			// All pair columns are nullable and have no foreign keys, so nothing here checks that
			// the values exist elsewhere.
			column._name = "KAW_KATIDPod"; column._type = DBTypes.INT; 
			T.AddColumn(column);
			
			column = new DBColumn();
			column._name = "KAW_KATIDNad"; column._type = DBTypes.INT; 
			T.AddColumn(column);
			
			column = new DBColumn();
			column._name = "KAW_KATNrNad"; column._type = DBTypes.INT; 
			T.AddColumn(column);
			
			column = new DBColumn();
			column._name = "KAW_KGRIDNad"; column._type = DBTypes.INT; 
			T.AddColumn(column);
			
			DBIndex I = new DBIndex();
			
			I = new DBIndex();
			// Clustered on upper then lower, so rows for one upper value are stored together and
			// all its lower values can be read in one range.
			I._name = "IX_KAW_NadPod"; I._is_clustered = true;
			I.AddField(1, "KAW_KATIDNad", false, false);
			I.AddField(2, "KAW_KATIDPod", false, false);
			T.AddIndex(I);
			
			I = new DBIndex();
			// Same columns in reverse order, so all upper values for one lower value can also be
			// found by a seek.
			I._name = "IX_KAW_PodNad";
			I.AddField(1, "KAW_KATIDPod", false, false);
			I.AddField(2, "KAW_KATIDNad", false, false);
			T.AddIndex(I);
			
			I = new DBIndex();
			// No clustered flag here, since a table can have only one clustered index and that is
			// used above.
			I._name = "PK_KAW_KategorieWyplaszczone"; I._is_unique = true; I._is_primary_key = true; I._is_constraint = true;
			I.AddField(1, "KAW_ID", false, false);
			T.AddIndex(I);
			
			DBCheckConstraint CC = new DBCheckConstraint();
			
			DBForeignKey FK = new DBForeignKey(); 


			return T;
		} // function CreateTable

		public T_KAW()
		{
		}
		
	} // class T_KAW
	
	/// <summary>
	/// Table of units with a TINYINT key, a required CHAR(3) name and a timestamp.
	/// </summary>
	public class T_JEK
	{
		/// <summary>
		/// Builds the table with only a primary key; its name string differs from the table name,
		/// so searching constraints by the full table name will not find it.
		/// </summary>
		public static DBTable CreateTable()
		{
			DBTable T = new DBTable();
			T._Name = "JEK_JednostkiMiaryKopiaTabelaGenerowana";
			
			DBColumn column = new DBColumn();
			
			column = new DBColumn();
			// TINYINT key, so values run from 0 through 255.
			column._name = "JEK_ID"; column._type = DBTypes.TINYINT; column._is_nullable = false; 
			T.AddColumn(column);
			
			column = new DBColumn();
			column._name = "JEK_Nazwa"; column._type = DBTypes.CHAR_3_; column._is_nullable = false; 
			T.AddColumn(column);
			
			column = new DBColumn();
			column._name = "JEK_Timestamp"; column._type = DBTypes.TIMESTAMP; column._is_nullable = false; 
			T.AddColumn(column);
			
			DBIndex I = new DBIndex();
			
			I = new DBIndex();
			I._name = "PK_JEK_JednostkiMiaryKopia"; I._is_unique = true; I._is_primary_key = true; I._is_clustered = true; I._is_constraint = true;
			I.AddField(1, "JEK_ID", false, false);
			T.AddIndex(I);
			
			DBCheckConstraint CC = new DBCheckConstraint();
			
			DBForeignKey FK = new DBForeignKey(); 


			return T;
		} // function CreateTable

		public T_JEK()
		{
		}
		
	} // class T_JEK
	
	/// <summary>
	/// Link table between rows of OHN_OfertyHoteloweNaglowki and OBR_Obrazki, with an optional
	/// order value.
	/// </summary>
	public class T_HXO
	{
		/// <summary>
		/// Builds the table with two foreign keys, one per side of the link; only the ID is unique,
		/// so the same pair can appear more than once.
		/// </summary>
		public static DBTable CreateTable()
		{
			DBTable T = new DBTable();
			T._Name = "HXO_OhnXObr";
			
			DBColumn column = new DBColumn();
			
			column = new DBColumn();
			column._name = "HXO_ID"; column._type = DBTypes.INT; column._is_nullable = false; column._column_prefix = DBColumnPrefixes.HIDE; column._friendly_name = "ID";
			T.AddColumn(column);
			
			column = new DBColumn();
			column._name = "HXO_OHNID"; column._type = DBTypes.INT; column._is_nullable = false; column._friendly_name = "Oferta hotelowa";
			T.AddColumn(column);
			
			column = new DBColumn();
			column._name = "HXO_OBRID"; column._type = DBTypes.INT; column._is_nullable = false; column._friendly_name = "Zdjęcie";
			T.AddColumn(column);
			
			column = new DBColumn();
			// Nullable INT order, so a link may have no position; ordering by it puts NULLs first
			// in SQL Server ascending sorts.
			column._name = "HXO_Kolejnosc"; column._type = DBTypes.INT; column._friendly_name = "Kolejność";
			T.AddColumn(column);
			
			column = new DBColumn();
			column._name = "HXO_Timestamp"; column._type = DBTypes.TIMESTAMP; column._is_nullable = false; 
			T.AddColumn(column);
			
			DBIndex I = new DBIndex();
			
			I = new DBIndex();
			I._name = "PK_HXO_OhnXObr"; I._is_unique = true; I._is_primary_key = true; I._is_clustered = true; I._is_constraint = true;
			I.AddField(1, "HXO_ID", false, false);
			T.AddIndex(I);
			
			DBCheckConstraint CC = new DBCheckConstraint();
			
			DBForeignKey FK = new DBForeignKey(); 
			FK = new DBForeignKey();
			// Both references are required and checked, so each link must point at an existing
			// image and an existing header.
			FK._name = "FK_HXO_OhnXObr_OBR_Obrazki"; FK._parent_column = "HXO_OBRID"; FK._referenced_object = "OBR_Obrazki"; FK._referenced_column = "OBR_ID";
			T.AddForeignKey(FK);
			FK = new DBForeignKey();
			FK._name = "FK_HXO_OhnXObr_OHN_OfertyHoteloweNaglowki"; FK._parent_column = "HXO_OHNID"; FK._referenced_object = "OHN_OfertyHoteloweNaglowki"; FK._referenced_column = "OHN_ID";
			T.AddForeignKey(FK);


			return T;
		} // function CreateTable

		/// <summary>
		/// Has nothing to set up; CreateTable is static and can be called without creating an
		/// instance.
		/// </summary>
		public T_HXO()
		{
		}
		
	} // class T_HXO

} // namespace GarleVia
