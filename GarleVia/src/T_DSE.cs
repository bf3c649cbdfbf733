/*
 * Builds a fresh DBTable describing DSE_DokumentySprzedazyZwroty: eight required columns, one
 * secondary index and a clustered primary key. No foreign keys or check constraints are added, so
 * the ids stored here are not tied to other tables by this description. Nothing is shared between
 * calls.
 */
namespace GarleVia
{
	using TortaDor;
	using System.Data.SqlClient;
	using System.Data.SqlTypes;
	using System.Windows.Forms;

	/// <summary>
	/// Klasa <c>T_DSE</c> opisuje strukturę tabeli DSE_DokumentySprzedazyZwroty w bazie danych.
	/// Instancja klasy T_DSE zawiera informacje o vlasnej strukturze tabeli w bazie danych takie jak: nazwa, nazwy kolumn, indeksy.
	/// </summary>
	public class T_DSE
	{	    
	    public static DBTable CreateTable()	
	    {
	    	DBTable new_table = new DBTable();
	    	new_table._Name = "DSE_DokumentySprzedazyZwroty";
	    	DBColumn col;
	    	
	    	col = new DBColumn();
	    	col._name = "DSE_ID";
	    	col._type = DBTypes.BIGINT;
	    	col._is_nullable = false;
	    	new_table.AddColumn(col);
	    	
	    	// Two pairs of required BIGINT ids follow, DSR and DSL, each with a ...Sprzedazy and a
	    	// ...Zwrotu column.
	    	col = new DBColumn();
	    	col._name = "DSE_DSRIDSprzedazy";
	    	col._type = DBTypes.BIGINT;
	    	col._is_nullable = false;
	    	new_table.AddColumn(col);
	    	
	    	col = new DBColumn();
	    	col._name = "DSE_DSRIDZwrotu";
	    	col._type = DBTypes.BIGINT;
	    	col._is_nullable = false;
	    	new_table.AddColumn(col);
	    	
	    	col = new DBColumn();
	    	col._name = "DSE_DSLIDSprzedazy";
	    	col._type = DBTypes.BIGINT;
	    	col._is_nullable = false;
	    	new_table.AddColumn(col);
	    	
	    	col = new DBColumn();
	    	col._name = "DSE_DSLIDZwrotu";
	    	col._type = DBTypes.BIGINT;
	    	col._is_nullable = false;
	    	new_table.AddColumn(col);
	    	
	    	// The returned quantity is required and has no default, so every insert must supply
	    	// it.
	    	col = new DBColumn();
	    	col._name = "DSE_IloscZwrocona";
	    	col._type = DBTypes.DECIMAL_9_3_;
	    	col._is_nullable = false;
	    	new_table.AddColumn(col);
	    	
	    	// Like every column in this table, DSE_CzyWyslane is required and has no default.
	    	col = new DBColumn();
	    	col._name = "DSE_CzyWyslane";
	    	col._type = DBTypes.BIT;
	    	col._is_nullable = false;
	    	new_table.AddColumn(col);
	    	
	    	col = new DBColumn();
	    	col._name = "DSE_Timestamp";
	    	col._type = DBTypes.TIMESTAMP;
	    	col._is_nullable = false;
	    	new_table.AddColumn(col);
	    	
			DBIndex index;
			
			// Only DSE_DSRIDSprzedazy gets a secondary index; the other three id columns have
			// none.
			index = new DBIndex();
			index._name = "IX_DSE_DokumentySprzedazyZwroty";
			index.AddField(1, "DSE_DSRIDSprzedazy", false, false);
			new_table.AddIndex(index);
			
			index = new DBIndex();
			// Clustered primary key on DSE_ID, flagged unique and as a constraint.
			index._name = "PK_DSE_DokumentySprzedazyZwroty";
			index._is_unique = true;
			index._is_primary_key = true;
			index._is_clustered = true;
			index._is_constraint = true;
			index.AddField(1, "DSE_ID", false, false);
			new_table.AddIndex(index);
	    	return new_table;
	    }
	}
}
