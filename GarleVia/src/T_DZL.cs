/*
 * Builds a fresh DBTable describing DZL_DokumentyZamowienLinijki. It has twenty-nine columns, an
 * index, a primary key, three check constraints and two foreign keys. Many required columns carry
 * SQL default expressions so inserts may omit them. The check constraints are raw SQL text that
 * name columns by string, as do the indexes and foreign keys. Renaming a column therefore means
 * updating every such string. Nothing is shared between calls.
 */
namespace GarleVia
{
	using TortaDor;
	using System.Data.SqlClient;
	using System.Data.SqlTypes;
	using System.Windows.Forms;

	/// <summary>
	/// Klasa <c>T_DZL</c> opisuje strukturę tabeli DZL_DokumentyZamowienLinijki w bazie danych.
	/// Instancja klasy T_DZL zawiera informacje o vlasnej strukturze tabeli w bazie danych takie jak: nazwa, nazwy kolumn, indeksy.
	/// </summary>
	public class T_DZL
	{	    
	    public static DBTable CreateTable()	
	    {
	    	DBTable new_table = new DBTable();
	    	new_table._Name = "DZL_DokumentyZamowienLinijki";
	    	DBColumn col;
	    	
	    	col = new DBColumn();
	    	col._name = "DZL_ID";
	    	col._type = DBTypes.BIGINT;
	    	col._is_nullable = false;
	    	new_table.AddColumn(col);
	    	
	    	// DZL_DZNID is required, indexed below, and tied by foreign key to
	    	// DZN_DokumentyZamowienNaglowki.
	    	col = new DBColumn();
	    	col._name = "DZL_DZNID";
	    	col._type = DBTypes.BIGINT;
	    	col._is_nullable = false;
	    	new_table.AddColumn(col);
	    	
	    	// When an insert omits DZL_ARTID it gets 1. Because of the foreign key below, an
	    	// ART_ID of 1 must then exist in ART_Artykuly.
	    	col = new DBColumn();
	    	col._name = "DZL_ARTID";
	    	col._type = DBTypes.INT;
	    	col._is_nullable = false;
	    	col._default_value = "((1))";
	    	new_table.AddColumn(col);
	    	
	    	col = new DBColumn();
	    	col._name = "DZL_KodZewnetrzny";
	    	col._type = DBTypes.VARCHAR_50_;
	    	col._is_nullable = false;
	    	col._default_value = "('')";
	    	new_table.AddColumn(col);
	    	
	    	col = new DBColumn();
	    	col._name = "DZL_IloscJednostekMiaryMagazynowej";
	    	col._type = DBTypes.DECIMAL_19_3_;
	    	col._is_nullable = false;
	    	col._default_value = "((0))";
	    	new_table.AddColumn(col);
	    	
	    	// Required. CK_DZL_ZawartoscWiekszaOdZera further down accepts only values above zero,
	    	// so callers must supply a positive amount.
	    	col = new DBColumn();
	    	col._name = "DZL_Zawartosc";
	    	col._type = DBTypes.DECIMAL_9_3_;
	    	col._is_nullable = false;
	    	col._default_value = "((0))";
	    	new_table.AddColumn(col);
	    	
	    	// DZL_CenaUstalona leaves _is_nullable unset. The check CK_DZL_cenawiekszaodzera below
	    	// limits it to zero or more.
	    	col = new DBColumn();
	    	col._name = "DZL_CenaUstalona";
	    	col._type = DBTypes.DECIMAL_19_6_;
	    	new_table.AddColumn(col);
	    	
	    	col = new DBColumn();
	    	col._name = "DZL_JednostkaMiaryMagazynowej";
	    	col._type = DBTypes.CHAR_3_;
	    	col._is_nullable = false;
	    	col._default_value = "((0))";
	    	new_table.AddColumn(col);
	    	
	    	col = new DBColumn();
	    	col._name = "DZL_JednostkaMiaryZawartosci";
	    	col._type = DBTypes.CHAR_3_;
	    	col._default_value = "((0))";
	    	new_table.AddColumn(col);
	    	
	    	col = new DBColumn();
	    	col._name = "DZL_PotwierdzonaDataDostawy";
	    	col._type = DBTypes.SMALLDATETIME;
	    	new_table.AddColumn(col);
	    	
	    	col = new DBColumn();
	    	col._name = "DZL_KomentarzKontrahenta";
	    	col._type = DBTypes.VARCHAR_100_;
	    	new_table.AddColumn(col);
	    	
	    	// DZL_IloscDostarczona and DZL_Stan leave _is_nullable unset and have no default.
	    	col = new DBColumn();
	    	col._name = "DZL_IloscDostarczona";
	    	col._type = DBTypes.DECIMAL_19_3_;
	    	new_table.AddColumn(col);
	    	
	    	col = new DBColumn();
	    	col._name = "DZL_DataModyfikacji";
	    	col._type = DBTypes.SMALLDATETIME;
	    	col._is_nullable = false;
	    	col._default_value = "(((2004)-(1))-(1))";
	    	new_table.AddColumn(col);
	    	
	    	col = new DBColumn();
	    	col._name = "DZL_DataPotwierdzenia";
	    	col._type = DBTypes.SMALLDATETIME;
	    	col._default_value = "((0))";
	    	new_table.AddColumn(col);
	    	
	    	col = new DBColumn();
	    	col._name = "DZL_Stan";
	    	col._type = DBTypes.DECIMAL_19_3_;
	    	new_table.AddColumn(col);
	    	
	    	col = new DBColumn();
	    	col._name = "DZL_CenaDostawy";
	    	col._type = DBTypes.DECIMAL_19_6_;
	    	col._is_nullable = false;
	    	col._default_value = "((0))";
	    	new_table.AddColumn(col);
	    	
	    	// The discount percent and the VAT percent below share DECIMAL_9_4_, both required
	    	// with default 0.
	    	col = new DBColumn();
	    	col._name = "DZL_ProcentRabatu";
	    	col._type = DBTypes.DECIMAL_9_4_;
	    	col._is_nullable = false;
	    	col._default_value = "((0))";
	    	new_table.AddColumn(col);
	    	
	    	col = new DBColumn();
	    	col._name = "DZL_KodPaskowy";
	    	col._type = DBTypes.VARCHAR_50_;
	    	col._is_nullable = false;
	    	col._default_value = "(' ')";
	    	new_table.AddColumn(col);
	    	
	    	col = new DBColumn();
	    	col._name = "DZL_IloscDostarczonaBezplatnie";
	    	col._type = DBTypes.DECIMAL_9_3_;
	    	col._is_nullable = false;
	    	col._default_value = "((0))";
	    	new_table.AddColumn(col);
	    	
	    	col = new DBColumn();
	    	col._name = "DZL_VATProcent";
	    	col._type = DBTypes.DECIMAL_9_4_;
	    	col._is_nullable = false;
	    	col._default_value = "((0))";
	    	new_table.AddColumn(col);
	    	
	    	col = new DBColumn();
	    	col._name = "DZL_VATSymbol";
	    	col._type = DBTypes.CHAR_3_;
	    	col._is_nullable = false;
	    	col._default_value = "('')";
	    	new_table.AddColumn(col);
	    	
	    	col = new DBColumn();
	    	col._name = "DZL_DataWaznosci";
	    	col._type = DBTypes.SMALLDATETIME;
	    	col._is_nullable = false;
	    	col._default_value = "(((2049)-(12))-(31))";
	    	new_table.AddColumn(col);
	    	
	    	col = new DBColumn();
	    	col._name = "DZL_OstatniaCenaZakupu";
	    	col._type = DBTypes.DECIMAL_19_6_;
	    	col._is_nullable = false;
	    	col._default_value = "((0))";
	    	new_table.AddColumn(col);
	    	
	    	// DZL_CzyWyslane is required with no default, unlike the other BIT column,
	    	// DZL_CzyBezOkreslaniaOpakowania.
	    	col = new DBColumn();
	    	col._name = "DZL_CzyWyslane";
	    	col._type = DBTypes.BIT;
	    	col._is_nullable = false;
	    	new_table.AddColumn(col);
	    	
	    	col = new DBColumn();
	    	col._name = "DZL_CechaR";
	    	col._type = DBTypes.NVARCHAR_25_;
	    	new_table.AddColumn(col);
	    	
	    	col = new DBColumn();
	    	col._name = "DZL_CechaK";
	    	col._type = DBTypes.NVARCHAR_25_;
	    	new_table.AddColumn(col);
	    	
	    	col = new DBColumn();
	    	col._name = "DZL_Opis";
	    	col._type = DBTypes.NVARCHAR_200_;
	    	new_table.AddColumn(col);
	    	
	    	col = new DBColumn();
	    	col._name = "DZL_WielkoscOpakowania";
	    	col._type = DBTypes.DECIMAL_9_3_;
	    	col._is_nullable = false;
	    	col._default_value = "((0))";
	    	new_table.AddColumn(col);
	    	
	    	col = new DBColumn();
	    	col._name = "DZL_CzyBezOkreslaniaOpakowania";
	    	col._type = DBTypes.BIT;
	    	col._is_nullable = false;
	    	col._default_value = "((0))";
	    	new_table.AddColumn(col);
	    	
	    	// The _friendly_name here holds the meaning of codes 0 to 4 rather than a short label;
	    	// default 0 is the first of those codes.
	    	col = new DBColumn();
	    	col._name = "DZL_PochodzenieLinijki";
	    	col._type = DBTypes.TINYINT;
	    	col._is_nullable = false;
	    	col._default_value = "((0))";
	    	col._friendly_name = "Opisuje skąd pochodzi linijka zamówienia 0 Brak danych 1 pochodzi z zapytania ofertowego 2 - zamówienie stała umowa 3 zamówienie z reki 4 zamówienie z ręki po uzgodnieniu ceny z dostawcą";
	    	new_table.AddColumn(col);
	    	
	    	col = new DBColumn();
	    	col._name = "DZL_OpisKontrahenta";
	    	col._type = DBTypes.NVARCHAR_200_;
	    	new_table.AddColumn(col);
	    	
	    	// Required timestamp column, with no label or default set here.
	    	col = new DBColumn();
	    	col._name = "DZL_Timestamp";
	    	col._type = DBTypes.TIMESTAMP;
	    	col._is_nullable = false;
	    	new_table.AddColumn(col);
	    	
			DBIndex index;
			
			// The only secondary index, on the column that links a line to its header.
			index = new DBIndex();
			index._name = "IX_DZL_DZNID";
			index.AddField(1, "DZL_DZNID", false, false);
			new_table.AddIndex(index);
			
			index = new DBIndex();
			index._name = "PK_DZL_DokumentyZamowienLinijki";
			index._is_unique = true;
			index._is_primary_key = true;
			index._is_clustered = true;
			index._is_constraint = true;
			index.AddField(1, "DZL_ID", false, false);
			new_table.AddIndex(index);
			
			DBCheckConstraint check_constraint;
			
			// Check texts are passed as SQL exactly as written. Example: 0 and 12.5 pass, -0.01 is
			// rejected. A NULL price makes the check unknown, which SQL Server accepts.
			check_constraint = new DBCheckConstraint();
			check_constraint._name = "CK_DZL_cenawiekszaodzera";
			check_constraint._text = "([DZL_cenaUstalona]>=(0))";
			new_table.AddCheckConstraint(check_constraint);
			
			// Example: DZL_ID 1 passes, while 0 or -3 is rejected.
			check_constraint = new DBCheckConstraint();
			check_constraint._name = "CK_DZL_IDWiekszeOdZera";
			check_constraint._text = "([DZL_ID]>(0))";
			new_table.AddCheckConstraint(check_constraint);
			
			// Example: 0.001 passes, while 0 is rejected.
			check_constraint = new DBCheckConstraint();
			check_constraint._name = "CK_DZL_ZawartoscWiekszaOdZera";
			check_constraint._text = "([DZL_Zawartosc]>(0))";
			new_table.AddCheckConstraint(check_constraint);
			
			DBForeignKey foreign_key;
			
			// Ties DZL_ARTID to ART_Artykuly.ART_ID, the same target as the AXM table's article
			// column.
			foreign_key = new DBForeignKey();
			foreign_key._name = "FK_DZL_DokumentyZamowienLinijki_ART_Artykuly";
			foreign_key._parent_column = "DZL_ARTID";
			foreign_key._referenced_object = "ART_Artykuly";
			foreign_key._referenced_column = "ART_ID";
			new_table.AddForeignKey(foreign_key);
			
			// Links each line to its order header through DZL_DZNID, the indexed column.
			foreign_key = new DBForeignKey();
			foreign_key._name = "FK_DZL_DokumentyZamowienLinijki_DZN_DokumentyZamowienNaglowki";
			foreign_key._parent_column = "DZL_DZNID";
			foreign_key._referenced_object = "DZN_DokumentyZamowienNaglowki";
			foreign_key._referenced_column = "DZN_ID";
			new_table.AddForeignKey(foreign_key);
	    	return new_table;
	    }
	}
}
