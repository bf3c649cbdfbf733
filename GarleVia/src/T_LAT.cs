/*
 * Describes LAT_LicznikiAlkoholiTypy, a small lookup of alcohol counter types with a TINYINT key
 * and a name. CreateTable returns a new DBTable holding those two columns and their clustered
 * primary key, and adds no foreign keys.
 */
using System.Data.SqlClient;
using GarleVia;

namespace GarleVia
{
    public class T_LAT
    {
        public static DBTable CreateTable()
        {
            DBTable tbl = new GarleVia.DBTable();
            tbl._Name = "LAT_LicznikiAlkoholiTypy";
            //dodanie kolumn
            DBColumn column = new DBColumn();
            column = new DBColumn();
			column._name = "LAT_ID"; 
			// TINYINT keeps the key within 0 to 255. Unlike most tables here, this one has no
			// TIMESTAMP column.
			column._type = DBTypes.TINYINT; 
			column._is_nullable = false; 
			column._column_prefix = DBColumnPrefixes.HIDE;
			column._friendly_name = "Identyfikator typu licznika alkoholi"; 
			column._description = "Identyfikator typu licznika alkoholi";
			tbl.AddColumn(column);
			column = new DBColumn();
			column._name = "LAT_Nazwa"; 
			column._type = DBTypes.NVARCHAR_50_; 
			column._is_nullable = false; 
			column._friendly_name = "Nazwa typu licznika alkoholi"; 
			column._description = "Nazwa typu licznika alkoholi";
			tbl.AddColumn(column);
			//dodanie indeksów
			DBIndex idx = new DBIndex();
			idx = new DBIndex();
			idx._name = "PK_LAT_LicznikiAlkoholiTypy"; 
			idx._is_unique = true; 
			idx._is_primary_key = true; 
			idx._is_clustered = true; 
			idx._is_constraint = true;
			idx.AddField(1, "LAT_ID", false, false);
			tbl.AddIndex(idx);
			//dodanie ograniczen
			DBCheckConstraint cc = new DBCheckConstraint();
            //dodanie kluczy obcych 
			DBForeignKey key = new DBForeignKey();
            return tbl;
        }
	}
}
