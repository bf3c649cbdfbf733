/*
 * Describes the JEZ_Jezyki language table for the schema builder: a TINYINT key, a two-character
 * symbol, a name, an optional flag image, an ISO code, an update date, an online-availability bit
 * and a TIMESTAMP column. CreateTable builds a new DBTable on each call and links the image column
 * to the OBR_Obrazki table through a foreign key.
 */
using System.Data.SqlClient;
using GarleVia;

namespace GarleVia
{
    public class T_JEZ
    {
        public static DBTable CreateTable()
        {
            DBTable tbl = new GarleVia.DBTable();
            tbl._Name = "JEZ_Jezyki";
            //dodanie kolumn
            DBColumn column = new DBColumn();
            column = new DBColumn();
			column._name = "JEZ_ID"; 
			// TINYINT keeps the key within 0 to 255, so the table can hold at most 256 languages.
			column._type = DBTypes.TINYINT; 
			column._is_nullable = false; 
			column._column_prefix = DBColumnPrefixes.HIDE;
			column._friendly_name = "Indeks"; 
			column._description = " Identyfikator języka.";
			tbl.AddColumn(column);
			column = new DBColumn();
			column._name = "JEZ_Skrot"; 
			// NCHAR(2) is fixed length, so a one-letter symbol is stored padded to two characters.
			column._type = DBTypes.NCHAR_2_; 
			column._is_nullable = false; 
			column._default_value = "('')"; 
			column._friendly_name = "Symbol"; 
			column._description = " Symbol (skrót) języka.";
			tbl.AddColumn(column);
			column = new DBColumn();
			column._name = "JEZ_Nazwa"; 
			column._type = DBTypes.NVARCHAR_50_; 
			column._is_nullable = false; 
			column._default_value = "('')"; 
			column._friendly_name = "Nazwa"; 
			column._description = " Nazwa języka.";
			tbl.AddColumn(column);
			// Unlike its neighbours, this column does not set _is_nullable and takes the DBColumn
			// default. The foreign key below ties it to an image row.
			column = new DBColumn();
			column._name = "JEZ_OBRID"; 
			column._type = DBTypes.INT; 
			column._friendly_name = "Obrazek - Flaga"; 
			column._description = " Obrazek pokazywany w celu wybrania danego języka";
			tbl.AddColumn(column);
			column = new DBColumn();
			column._name = "JEZ_KODISO"; 
			column._type = DBTypes.NVARCHAR_50_; 
			column._is_nullable = false; 
			// Rows inserted without an ISO code get the literal four dashes.
			column._default_value = "(N'----')"; 
			column._friendly_name = "Kod ISO języka";
			tbl.AddColumn(column);
			column = new DBColumn();
			column._name = "JEZ_DataAktualizacji"; 
			column._type = DBTypes.SMALLDATETIME; 
			// Carries the same HIDE prefix as the JEZ_ID key column.
			column._column_prefix = DBColumnPrefixes.HIDE;
			column._friendly_name = "Data aktualizacji"; 
			column._description = "Data aktualizacji napisów ";
			tbl.AddColumn(column);
			column = new DBColumn();
			column._name = "JEZ_CzyDlaOnline"; 
			column._type = DBTypes.BIT; 
			column._is_nullable = false; 
			column._default_value = "((0))"; 
			column._friendly_name = "Czy dostępny online ?";
			tbl.AddColumn(column);
			column = new DBColumn();
			column._name = "JEZ_Timestamp"; 
			column._type = DBTypes.TIMESTAMP; 
			column._is_nullable = false; 
			tbl.AddColumn(column);
			//dodanie indeksów
			DBIndex idx = new DBIndex();
			idx = new DBIndex();
			idx._name = "PK_JEZ_Jezyki"; 
			idx._is_unique = true; 
			idx._is_primary_key = true; 
			idx._is_clustered = true; 
			idx._is_constraint = true;
			idx.AddField(1, "JEZ_ID", false, false);
			tbl.AddIndex(idx);
			//dodanie ograniczen
			DBCheckConstraint cc = new DBCheckConstraint();
            //dodanie kluczy obcych 
			DBForeignKey key = new DBForeignKey();
			key = new DBForeignKey();
			// JEZ_OBRID is INT, which matches OBR_ID as T_OBR declares it; the foreign key between
			// the two columns needs matching types.
			key._name = "FK_JEZ_Jezyki_OBR_Obrazki"; 
			key._parent_column = "JEZ_OBRID"; 
			key._referenced_object = "OBR_Obrazki"; 
			key._referenced_column = "OBR_ID";
			tbl.AddForeignKey(key);
            return tbl;
        }
	}
}
