/*
 * Describes OBR_Obrazki, the image table: an INT key, a name, the image file bytes and a TIMESTAMP
 * column, with a clustered primary key on OBR_ID. CreateTable returns a new DBTable on each call.
 * JEZ_Jezyki refers to this table through its JEZ_OBRID column.
 */
using System.Data.SqlClient;
using GarleVia;

namespace GarleVia
{
    public class T_OBR
    {
        public static DBTable CreateTable()
        {
            DBTable tbl = new GarleVia.DBTable();
            tbl._Name = "OBR_Obrazki";
            //dodanie kolumn
            DBColumn column = new DBColumn();
            column = new DBColumn();
			column._name = "OBR_ID"; 
			column._type = DBTypes.INT; 
			column._is_nullable = false; 
			column._column_prefix = DBColumnPrefixes.HIDE;
			column._friendly_name = "Indeks"; 
			column._description = " Identyfikator obrazka.";
			tbl.AddColumn(column);
			column = new DBColumn();
			column._name = "OBR_Nazwa"; 
			column._type = DBTypes.NVARCHAR_50_; 
			column._is_nullable = false; 
			column._friendly_name = "Nazwa"; 
			column._description = "Nazwa obrazka.";
			tbl.AddColumn(column);
			column = new DBColumn();
			column._name = "OBR_Image"; 
			// The VARBINARY type name carries no length. The column is set non-nullable, so every
			// image row must hold file content.
			column._type = DBTypes.VARBINARY; 
			column._is_nullable = false; 
			column._friendly_name = "Obrazek"; 
			column._description = "Zawartość pliku z obrazkiem.";
			tbl.AddColumn(column);
			column = new DBColumn();
			column._name = "OBR_Timestamp"; 
			column._type = DBTypes.TIMESTAMP; 
			column._is_nullable = false; 
			tbl.AddColumn(column);
			//dodanie indeksów
			DBIndex idx = new DBIndex();
			idx = new DBIndex();
			// JEZ_Jezyki names this table and OBR_ID as the referenced object and column of its
			// foreign key, so renaming either of them here breaks that key.
			idx._name = "PK_OBR_Obrazki"; 
			idx._is_unique = true; 
			idx._is_primary_key = true; 
			idx._is_clustered = true; 
			idx._is_constraint = true;
			idx.AddField(1, "OBR_ID", false, false);
			tbl.AddIndex(idx);
			//dodanie ograniczen
			DBCheckConstraint cc = new DBCheckConstraint();
            //dodanie kluczy obcych 
			DBForeignKey key = new DBForeignKey();
            return tbl;
        }
	}
}
