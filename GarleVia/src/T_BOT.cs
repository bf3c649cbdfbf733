/*
 * Builds a fresh DBTable describing BOT_BramkiOtwarcia: seven columns, five indexes and four
 * foreign keys, all linked by column-name strings. Each of the four columns pointing at another
 * table gets its own index and a foreign key. BOT_ID carries the clustered primary key. Nothing is
 * shared between calls.
 */
namespace GarleVia
{
	using TortaDor;
	using System.Data.SqlClient;
	using System.Data.SqlTypes;
	using System.Windows.Forms;

	/// <summary>
	/// Klasa <c>T_BOT</c> opisuje strukturę tabeli BOT_BramkiOtwarcia w bazie danych.
	/// Instancja klasy T_BOT zawiera informacje o vlasnej strukturze tabeli w bazie danych takie jak: nazwa, nazwy kolumn, indeksy.
	/// </summary>
	public class T_BOT
	{	    
	    public static DBTable CreateTable()	
	    {
	    	DBTable new_table = new DBTable();
	    	new_table._Name = "BOT_BramkiOtwarcia";
	    	DBColumn col;
	    	
	    	// BOT_ID is BIGINT, while every other id column in this table is INT.
	    	col = new DBColumn();
	    	col._name = "BOT_ID";
	    	col._type = DBTypes.BIGINT;
	    	col._is_nullable = false;
	    	new_table.AddColumn(col);
	    	
	    	col = new DBColumn();
	    	col._name = "BOT_BRAID";
	    	col._type = DBTypes.INT;
	    	col._is_nullable = false;
	    	new_table.AddColumn(col);
	    	
	    	// BOT_BRSID, BOT_BILID and BOT_KONID leave _is_nullable unset, unlike BOT_BRAID, so
	    	// they take whatever default DBColumn has. All three still get an index and a foreign
	    	// key below.
	    	col = new DBColumn();
	    	col._name = "BOT_BRSID";
	    	col._type = DBTypes.INT;
	    	new_table.AddColumn(col);
	    	
	    	col = new DBColumn();
	    	col._name = "BOT_BILID";
	    	col._type = DBTypes.INT;
	    	new_table.AddColumn(col);
	    	
	    	col = new DBColumn();
	    	col._name = "BOT_KONID";
	    	col._type = DBTypes.INT;
	    	new_table.AddColumn(col);
	    	
	    	col = new DBColumn();
	    	col._name = "BOT_Czas";
	    	col._type = DBTypes.SMALLDATETIME;
	    	col._is_nullable = false;
	    	new_table.AddColumn(col);
	    	
	    	col = new DBColumn();
	    	col._name = "BOT_Timestamp";
	    	col._type = DBTypes.TIMESTAMP;
	    	col._is_nullable = false;
	    	new_table.AddColumn(col);
	    	
			DBIndex index;
			
			// The four single-field indexes pair one-to-one with the four foreign keys further
			// down, one per referencing column.
			index = new DBIndex();
			index._name = "IX_BOT_BILID";
			index.AddField(1, "BOT_BILID", false, false);
			new_table.AddIndex(index);
			
			index = new DBIndex();
			index._name = "IX_BOT_BRAID";
			index.AddField(1, "BOT_BRAID", false, false);
			new_table.AddIndex(index);
			
			index = new DBIndex();
			index._name = "IX_BOT_BRSID";
			index.AddField(1, "BOT_BRSID", false, false);
			new_table.AddIndex(index);
			
			index = new DBIndex();
			index._name = "IX_BOT_KONID";
			index.AddField(1, "BOT_KONID", false, false);
			new_table.AddIndex(index);
			
			// This is the only index with the unique, primary key, clustered and constraint flags
			// set; the indexes above leave them unset.
			index = new DBIndex();
			index._name = "PK_BOT_BramkiOtwarcia";
			index._is_unique = true;
			index._is_primary_key = true;
			index._is_clustered = true;
			index._is_constraint = true;
			index.AddField(1, "BOT_ID", false, false);
			new_table.AddIndex(index);
			
			DBForeignKey foreign_key;
			
			// Each foreign key names a column of this table and a table and column elsewhere by
			// string. A rename on either side needs the matching string here changed too.
			foreign_key = new DBForeignKey();
			foreign_key._name = "FK_BOT_BramkiOtwarcia_BIL_Bilety";
			foreign_key._parent_column = "BOT_BILID";
			foreign_key._referenced_object = "BIL_Bilety";
			foreign_key._referenced_column = "BIL_ID";
			new_table.AddForeignKey(foreign_key);
			
			foreign_key = new DBForeignKey();
			foreign_key._name = "FK_BOT_BramkiOtwarcia_BRA_Bramki";
			foreign_key._parent_column = "BOT_BRAID";
			foreign_key._referenced_object = "BRA_Bramki";
			foreign_key._referenced_column = "BRA_ID";
			new_table.AddForeignKey(foreign_key);
			
			foreign_key = new DBForeignKey();
			foreign_key._name = "FK_BOT_BramkiOtwarcia_BRS_BramkiStrefy";
			foreign_key._parent_column = "BOT_BRSID";
			foreign_key._referenced_object = "BRS_BramkiStrefy";
			foreign_key._referenced_column = "BRS_ID";
			new_table.AddForeignKey(foreign_key);
			
			foreign_key = new DBForeignKey();
			foreign_key._name = "FK_BOT_BramkiOtwarcia_KON_Kontrahenci";
			foreign_key._parent_column = "BOT_KONID";
			foreign_key._referenced_object = "KON_Kontrahenci";
			foreign_key._referenced_column = "KON_ID";
			new_table.AddForeignKey(foreign_key);
	    	return new_table;
	    }
	}
}
