/*
 * Builds a fresh DBTable describing DOR_DokumentyRodzaje, the list of document kinds. Nineteen
 * columns are each given a Polish label and description, and most get a display prefix. The table
 * also gets an index, a primary key and two foreign keys. One foreign key points back into this
 * same table, linking one kind to another. Most columns are BIT flags, each given a SQL default
 * expression so that inserts may omit them. Nothing is shared between calls.
 */
namespace GarleVia
{
	using TortaDor;
	using System.Data.SqlClient;
	using System.Data.SqlTypes;
	using System.Windows.Forms;

	/// <summary>
	/// Klasa <c>T_DOR</c> opisuje strukturę tabeli DOR_DokumentyRodzaje w bazie danych.
	/// Instancja klasy T_DOR zawiera informacje o vlasnej strukturze tabeli w bazie danych takie jak: nazwa, nazwy kolumn, indeksy.
	/// </summary>
	public class T_DOR
	{	    
	    public static DBTable CreateTable()	
	    {
	    	DBTable new_table = new DBTable();
	    	new_table._Name = "DOR_DokumentyRodzaje";
	    	DBColumn col;
	    	
	    	// DOR_ID uses the same TINYINT type as DOR_DORIDZwiazany, which lets the
	    	// self-referencing foreign key below match column to column.
	    	col = new DBColumn();
	    	col._name = "DOR_ID";
	    	col._type = DBTypes.TINYINT;
	    	col._is_nullable = false;
			col._friendly_name = "Indeks";
			col._description = @"Identyfikator rodzaju dokumentu";
			col._column_prefix = DBColumnPrefixes.HIDE;
	    	new_table.AddColumn(col);
	    	
	    	col = new DBColumn();
	    	col._name = "DOR_Skrot";
	    	// The symbol is NCHAR_10_ and the full name NVARCHAR_50_; both are required.
	    	col._type = DBTypes.NCHAR_10_;
	    	col._is_nullable = false;
			col._friendly_name = "Symbol";
			col._description = @" Symbol - skrót nazwy dokumentu.";
	    	new_table.AddColumn(col);
	    	
	    	col = new DBColumn();
	    	col._name = "DOR_Nazwa";
	    	col._type = DBTypes.NVARCHAR_50_;
	    	col._is_nullable = false;
			col._friendly_name = "Nazwa";
			col._description = @" Pełna nazwa dokumentu";
	    	new_table.AddColumn(col);
	    	
	    	col = new DBColumn();
	    	col._name = "DOR_DOTID";
	    	col._type = DBTypes.TINYINT;
	    	col._is_nullable = false;
			col._friendly_name = "Typ dokumentu";
			col._description = @"Identyfikator typu dokumentu (sprzedaży, magazynowy)";
			// DOR_DOTID is the only column marked READ_ONLY. It is also the only indexed column
			// besides the key, and it has a foreign key to DOT_DokumentyTypy.
			col._column_prefix = DBColumnPrefixes.READ_ONLY;
	    	new_table.AddColumn(col);

	    	// DOR_DORIDZwiazany leaves _is_nullable unset, so it takes DBColumn's default. It is
	    	// the column that refers back into this table.
	    	col = new DBColumn();
	    	col._name = "DOR_DORIDZwiazany";
	    	col._type = DBTypes.TINYINT;
			col._friendly_name = "Dokument powiązany";
			col._description = @"Identyfikator rodzaju dokumentu, powiązanego z danym dokumentem (Przyjęcie wewnętrzne - Wydanie wewnętrzne).";
			col._column_prefix = DBColumnPrefixes.HIDE;
	    	new_table.AddColumn(col);
	    	
	    	col = new DBColumn();
	    	col._name = "DOR_MaskaNumeracji";
	    	col._type = DBTypes.NVARCHAR_50_;
	    	col._is_nullable = false;
			col._friendly_name = "Maska numeracji";
            col._description = @" Ustalona metoda numerowania dokumentów danego typu.";
			col._column_prefix = DBColumnPrefixes.HIDE;
	    	new_table.AddColumn(col);
	    	
	    	// Every BIT column in this table is required and has a default stored as SQL text.
	    	// That default is "((0))" for all of them except
	    	// DOR_CzyNumeracjaWedlugMiejscaWystawienia, which gets "((1))".
	    	col = new DBColumn();
	    	col._name = "DOR_CzyZerowanieMiesieczne";
	    	col._type = DBTypes.BIT;
	    	col._is_nullable = false;
	    	col._default_value = "((0))";
			col._friendly_name = "Zerowanie miesięczne numeracji";
			col._description = @" Flaga okresla, że numeracja dokumentu rozpocznie się od 1 wraz z nastąpieniem nowego miesiąca. ";
			col._column_prefix = DBColumnPrefixes.HIDE;
	    	new_table.AddColumn(col);
	    	
	    	// Example: a row inserted without this value gets 1, while the flags around it get 0.
	    	col = new DBColumn();
	    	col._name = "DOR_CzyNumeracjaWedlugMiejscaWystawienia";
	    	col._type = DBTypes.BIT;
	    	col._is_nullable = false;
	    	col._default_value = "((1))";
			col._friendly_name = "Numeracja wg miejsca";
            col._description = @" Określa, że numeracja prowadzona jest dla każdego obiektu (magazynu, stanowiska sprzedaży) osobno.";
			col._column_prefix = DBColumnPrefixes.HIDE;
	    	new_table.AddColumn(col);
	    	
	    	col = new DBColumn();
	    	col._name = "DOR_CzyWymagaKontrahenta";
	    	col._type = DBTypes.BIT;
	    	col._is_nullable = false;
	    	col._default_value = "((0))";
			col._friendly_name = "Kontrahent";
			col._description = @" Flaga określająca, czy do dokumentu danego rodzaju trzeba przypisać kontrahenta.";
			col._column_prefix = DBColumnPrefixes.HIDE;
	    	new_table.AddColumn(col);
	    	
	    	col = new DBColumn();
	    	col._name = "DOR_CzyZakladaPartie";
	    	col._type = DBTypes.BIT;
	    	col._is_nullable = false;
	    	col._default_value = "((0))";
			col._friendly_name = "Zakłada partie";
			col._description = @" Określa, że dany typ dokumentu ma możliwość zakładania nowych partii towaru.";
			col._column_prefix = DBColumnPrefixes.HIDE;
	    	new_table.AddColumn(col);
	    	
	    	// No check constraint is defined for this table, so nothing in the schema stops
	    	// incoming, outgoing, production and breakdown flags from being 1 together.
	    	col = new DBColumn();
	    	col._name = "DOR_CzyPrzychodowy";
	    	col._type = DBTypes.BIT;
	    	col._is_nullable = false;
	    	col._default_value = "((0))";
			col._friendly_name = "Przychodowy";
			col._description = @" Flaga określająca, czy dokument danego typu skutkuje przyjęciem artykułów na stan magazynowy";
			col._column_prefix = DBColumnPrefixes.HIDE;
	    	new_table.AddColumn(col);
	    	
	    	col = new DBColumn();
	    	col._name = "DOR_CzyRozchodowy";
	    	col._type = DBTypes.BIT;
	    	col._is_nullable = false;
	    	col._default_value = "((0))";
			col._friendly_name = "Rozchodowy";
			col._description = @" Flaga określająca, czy dokument danego typu skutkuje zdjęciem artyykułów ze stanu magazynowego";
			col._column_prefix = DBColumnPrefixes.HIDE;
	    	new_table.AddColumn(col);
	    	
	    	col = new DBColumn();
	    	col._name = "DOR_CzyProdukcji";
	    	col._type = DBTypes.BIT;
	    	col._is_nullable = false;
	    	col._default_value = "((0))";
			col._friendly_name = "Produkcyjny";
			col._description = "Flaga określająca, czy dokument danego typu skutkuje wykonaniem operacji produkcji, czyli przyjęciem artykułów na stan magazynowy wraz z jednoczesnym zdjęciem surowców służących do jego wyprodukowania (przez dokument związany).";
			col._column_prefix = DBColumnPrefixes.HIDE;
	    	new_table.AddColumn(col);
	    	
	    	col = new DBColumn();
	    	col._name = "DOR_CzyRozbioru";
	    	col._type = DBTypes.BIT;
	    	col._is_nullable = false;
	    	col._default_value = "((0))";
			col._friendly_name = "Rozbiorowy";
			col._description = " Flaga określająca, czy dokument danego typu skutkuje wykonaniem operacji rozbioru, czyli zdjęciem ze stanu surowców wraz z jednoczesnym przyjęciem na stan artykułów z niego wyprodukowanych (przez dokument związany).";
			col._column_prefix = DBColumnPrefixes.HIDE;
	    	new_table.AddColumn(col);
	    	
	    	col = new DBColumn();
	    	col._name = "DOR_CzyZwiazanyZSN";
	    	col._type = DBTypes.BIT;
	    	col._is_nullable = false;
	    	col._default_value = "((0))";
			col._friendly_name = "Związany ze spisem";
			col._description = @" Flaga określająca, czy dokument danego typu jest związany ze spisem z natury.";
			col._column_prefix = DBColumnPrefixes.HIDE;
	    	new_table.AddColumn(col);
	    	
	    	col = new DBColumn();
	    	col._name = "DOR_CzyMozeGenerowacNierozchodowane";
	    	col._type = DBTypes.BIT;
	    	col._is_nullable = false;
	    	col._default_value = "((0))";
			col._friendly_name = "Nierozchodowane";
			col._description = @" Flaga określa, że dokument danego typu może generować pozycje nierozchodowane.";
			col._column_prefix = DBColumnPrefixes.HIDE;
	    	new_table.AddColumn(col);
	    	
	    	col = new DBColumn();
	    	col._name = "DOR_CzyPrezentowacZeZmianaZnaku";
	    	col._type = DBTypes.BIT;
	    	col._is_nullable = false;
	    	col._default_value = "((0))";
			col._friendly_name = "Zmiana znaku";
			col._description = @" Określa czy typ dokumentu jest prezentowany ze zmianą znaku.";
			col._column_prefix = DBColumnPrefixes.HIDE;
	    	new_table.AddColumn(col);
	    	
	    	// DOR_CzyUkryty is the only BIT column here without the HIDE prefix, so it keeps
	    	// whatever display treatment unprefixed columns get.
	    	col = new DBColumn();
	    	col._name = "DOR_CzyUkryty";
	    	col._type = DBTypes.BIT;
	    	col._is_nullable = false;
	    	col._default_value = "((0))";
			col._friendly_name = "Ukryty";
			col._description = @" Flaga określająca, czy dany typ dokumentu ma być ukryty - jeśli tak, w systemie nie będą dostępne dokumenty tego typu.";
	    	new_table.AddColumn(col);
	    	
	    	// DOR_Opis is NVARCHAR_1000_ with _is_nullable left unset and no prefix.
	    	col = new DBColumn();
	    	col._name = "DOR_Opis";
	    	col._type = DBTypes.NVARCHAR_1000_;
			col._friendly_name = "Opis";
			col._description = "Opis dokumentu.";
	    	new_table.AddColumn(col);
	    	
	    	// Added after DOR_Opis rather than with the other flags; its settings otherwise match
	    	// them (required, default 0, HIDE).
	    	col = new DBColumn();
	    	col._name = "DOR_CzyRozchodowywac";
	    	col._type = DBTypes.BIT;
	    	col._is_nullable = false;
	    	col._default_value = "((0))";
			col._friendly_name = "Rozchodowywać";
			col._description = "Czy na podstawie dokumentu wykonywać rozchód.";
			col._column_prefix = DBColumnPrefixes.HIDE;
	    	new_table.AddColumn(col);
	    	
			DBIndex index;
			
			// A single-field index on the column that links each kind to its type.
			index = new DBIndex();
			index._name = "IX_DOR_DOTID";
			index.AddField(1, "DOR_DOTID", false, false);
			new_table.AddIndex(index);
			
			index = new DBIndex();
			// Clustered primary key on DOR_ID, the column the self-reference below points to.
			index._name = "PK_DOR_DokumentyRodzaje";
			index._is_unique = true;
			index._is_primary_key = true;
			index._is_clustered = true;
			index._is_constraint = true;
			index.AddField(1, "DOR_ID", false, false);
			new_table.AddIndex(index);
			
			DBForeignKey foreign_key;
			
			// References this same table. Example: a row with DOR_DORIDZwiazany 5 needs an
			// existing row whose DOR_ID is 5.
			foreign_key = new DBForeignKey();
			foreign_key._name = "FK_CD_DOR_DokumentyRodzaje_DOR_DokumentyRodzaje";
			foreign_key._parent_column = "DOR_DORIDZwiazany";
			foreign_key._referenced_object = "DOR_DokumentyRodzaje";
			foreign_key._referenced_column = "DOR_ID";
			new_table.AddForeignKey(foreign_key);
			
			// Links each kind to DOT_DokumentyTypy through DOR_DOTID, the column indexed above.
			foreign_key = new DBForeignKey();
			foreign_key._name = "FK_DOR_DokumentyRodzaje_DOT_DokumentyTypy";
			foreign_key._parent_column = "DOR_DOTID";
			foreign_key._referenced_object = "DOT_DokumentyTypy";
			foreign_key._referenced_column = "DOT_ID";
			new_table.AddForeignKey(foreign_key);
	    	return new_table;
	    }
	}
}
