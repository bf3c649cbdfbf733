/*
 * Builds the definition of table AKT_ArtykulyKodyKreskoweTypy: three non-nullable columns, each
 * with a friendly name and a description, and a clustered primary key on AKT_ID.
 */
using System.Data.SqlClient;


namespace GarleVia
{
    public class T_AKT
    {
        public static DBTable CreateTable()
        {
            DBTable dbTable = new DBTable();
            
            dbTable._Name = "AKT_ArtykulyKodyKreskoweTypy";

            //KOLUMNY
            DBColumn dbColumn = new DBColumn();
			
			dbColumn = new DBColumn();
			dbColumn._name = "AKT_ID";
			// As a TINYINT the key holds values from 0 to 255, which bounds how many distinct rows
			// the table can have.
			dbColumn._type = DBTypes.TINYINT;
			dbColumn._is_nullable = false;
			// Only this column gets the HIDE prefix; the other two keep the DBColumn default.
			dbColumn._column_prefix = DBColumnPrefixes.HIDE;
// The friendly name and description strings are stored exactly as written, including their leading
// spaces.
dbColumn._friendly_name = " Indeks typu kodu";
dbColumn._description = " Klucz główny w tabeli kodów kreskowych";
			dbTable.AddColumn(dbColumn); 
			
			dbColumn = new DBColumn();
			dbColumn._name = "AKT_Skrot";
			dbColumn._type = DBTypes.NCHAR_10_;
			dbColumn._is_nullable = false;
dbColumn._friendly_name = "Symbol";
dbColumn._description = " Symbol typu kodu kreskowego (skrót nazwy).";
			dbTable.AddColumn(dbColumn); 
			
			dbColumn = new DBColumn();
			dbColumn._name = "AKT_Nazwa";
			dbColumn._type = DBTypes.NVARCHAR_50_;
			dbColumn._is_nullable = false;
dbColumn._friendly_name = "Nazwa";
dbColumn._description = " Nazwa kodu kreskowego, schemat wg którego kod jest interpretowany";
			dbTable.AddColumn(dbColumn); 			
    
			DBIndex dbIndex = new DBIndex();
			
			dbIndex = new DBIndex();
			dbIndex._name = "PK_AKT_ArtykulyKodyKreskoweTypy";
			dbIndex._is_unique = true;					
			dbIndex._is_primary_key = true;
			dbIndex._is_clustered = true;
			dbIndex._is_constraint = true;
			dbIndex.AddField(1, "AKT_ID", false, false);		
			dbTable.AddIndex(dbIndex);  		
			
					
			DBCheckConstraint dbCheck = new DBCheckConstraint();
			
			
			DBForeignKey dbFK = new DBForeignKey();
			
			
					
					
			return(dbTable);
        }        //CreateTable(...)
        
    }    //public class T_AKT
}    //namespace GarleVia
