/*
 * Describes KMP_KomunikacjaPodstawieniaKolumn, a three-column table that stores one value for each
 * table-name and column-name pair. CreateTable returns a new DBTable and adds no foreign keys.
 */
using System.Data.SqlClient;
using GarleVia;

namespace GarleVia
{
    public class T_KMP
    {
        public static DBTable CreateTable()
        {
            DBTable tbl = new GarleVia.DBTable();
            tbl._Name = "KMP_KomunikacjaPodstawieniaKolumn";
            //dodanie kolumn
            DBColumn column = new DBColumn();
            column = new DBColumn();
			column._name = "KMP_TabelaNazwa"; 
			column._type = DBTypes.NVARCHAR_250_; 
			column._is_nullable = false;
			tbl.AddColumn(column);
			column = new DBColumn();
			column._name = "KMP_KolumnaNazwa"; 
			column._type = DBTypes.NVARCHAR_200_; 
			column._is_nullable = false;
			tbl.AddColumn(column);
			column = new DBColumn();
			column._name = "KMP_Wartosc"; 
			column._type = DBTypes.NVARCHAR_250_; 
			tbl.AddColumn(column);
			//dodanie indeksów
			DBIndex idx = new DBIndex();
			idx = new DBIndex();
			// The clustered primary key spans both name columns in that order. A second row for
			// the same table and column pair is rejected, while one table name may still appear
			// with many column names.
			idx._name = "PK_KMP_KomunikacjaPodstawienia"; 
			idx._is_unique = true; 
			idx._is_primary_key = true; 
			idx._is_clustered = true; 
			idx._is_constraint = true;
			idx.AddField(1, "KMP_TabelaNazwa", false, false);
			idx.AddField(2, "KMP_KolumnaNazwa", false, false);
			tbl.AddIndex(idx);
			//dodanie ograniczen
			DBCheckConstraint cc = new DBCheckConstraint();
            //dodanie kluczy obcych 
			DBForeignKey key = new DBForeignKey();
            return tbl;
        }
	}
}
