/*
 * Builds a fresh DBTable describing AXM_ArtXMag: five columns, three indexes and two foreign keys.
 * Indexes and foreign keys name their columns as plain strings, so renaming a column means
 * changing those strings by hand. Each call creates new objects, so callers share nothing.
 */
namespace GarleVia
{
	using TortaDor;
	using System.Data.SqlClient;
	using System.Data.SqlTypes;
	using System.Windows.Forms;

	/// <summary>
	/// Klasa <c>T_AXM</c> opisuje strukturę tabeli AXM_ArtXMag w bazie danych.
	/// Instancja klasy T_AXM zawiera informacje o vlasnej strukturze tabeli w bazie danych takie jak: nazwa, nazwy kolumn, indeksy.
	/// </summary>
	public class T_AXM
	{	    
	    /// <summary>
	    /// Static, so no instance is needed. The result is built from scratch on every call, so a
	    /// caller may change it without touching any other copy.
	    /// </summary>
	    public static DBTable CreateTable()	
	    {
	    	DBTable new_table = new DBTable();
	    	new_table._Name = "AXM_ArtXMag";
	    	DBColumn col;
	    	
	    	// A new DBColumn is created before each block. Reusing the previous object would add
	    	// the same instance twice and overwrite the settings of the column already added.
	    	col = new DBColumn();
	    	col._name = "AXM_ID";
	    	col._type = DBTypes.INT;
	    	col._is_nullable = false;
			// AXM_ID is the only column here with the HIDE prefix and the "<H>" friendly name.
			col._column_prefix = DBColumnPrefixes.HIDE;
			col._friendly_name = "<H>";
	    	new_table.AddColumn(col);
	    	
	    	col = new DBColumn();
	    	col._name = "AXM_ARTID";
	    	col._type = DBTypes.INT;
	    	col._is_nullable = false;
			col._friendly_name = "Towar";
	    	new_table.AddColumn(col);
	    	
	    	col = new DBColumn();
	    	col._name = "AXM_MAGID";
	    	col._type = DBTypes.INT;
	    	col._is_nullable = false;
			col._friendly_name = "Magazyn";
	    	new_table.AddColumn(col);
	    	
	    	col = new DBColumn();
	    	col._name = "AXM_CzyDoBiezacejKontroliStanow";
	    	col._type = DBTypes.BIT;
	    	col._is_nullable = false;
			col._friendly_name = "Czy używany ?";
	    	new_table.AddColumn(col);
	    	
	    	col = new DBColumn();
	    	col._name = "AXM_Timestamp";
	    	col._type = DBTypes.TIMESTAMP;
	    	col._is_nullable = false;
	    	new_table.AddColumn(col);
	    	
			DBIndex index;
			
			// Both foreign key columns get their own single-field index; the primary key below
			// sits on AXM_ID.
			index = new DBIndex();
			index._name = "IX_AXM_ARTID";
			index.AddField(1, "AXM_ARTID", false, false);
			new_table.AddIndex(index);
			
			index = new DBIndex();
			index._name = "IX_AXM_MAGID";
			index.AddField(1, "AXM_MAGID", false, false);
			new_table.AddIndex(index);
			
			index = new DBIndex();
			index._name = "PK_AXM_ArtXMag";
			index._is_unique = true;
			index._is_primary_key = true;
			index._is_clustered = true;
			index._is_constraint = true;
			index.AddField(1, "AXM_ID", false, false);
			new_table.AddIndex(index);
			
			DBForeignKey foreign_key;
			
			foreign_key = new DBForeignKey();
			foreign_key._name = "FK_AXM_ArtXMag_MAG_Magazyny";
			foreign_key._parent_column = "AXM_MAGID";
			foreign_key._referenced_object = "MAG_Magazyny";
			foreign_key._referenced_column = "MAG_ID";
			new_table.AddForeignKey(foreign_key);
			
			foreign_key = new DBForeignKey();
			foreign_key._name = "FK_CD_AXM_ArtXMag_ART_Artykuly";
			foreign_key._parent_column = "AXM_ARTID";
			foreign_key._referenced_object = "ART_Artykuly";
			foreign_key._referenced_column = "ART_ID";
			new_table.AddForeignKey(foreign_key);
	    	return new_table;
	    }
	}
}
