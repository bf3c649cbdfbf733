/*
 * Builds the definition of table AZA_ArtykulyZamianaArtykulow. It has an id, two article id
 * columns and a timestamp. It adds a separate nonclustered index on each article id column and a
 * clustered primary key on AZA_ID, with no foreign keys.
 */
using System.Data.SqlClient;


namespace GarleVia
{
    public class T_AZA
    {
        public static DBTable CreateTable()
        {
            DBTable dbTable = new DBTable();
            
            dbTable._Name = "AZA_ArtykulyZamianaArtykulow";

            //KOLUMNY
            DBColumn dbColumn = new DBColumn();
			
			dbColumn = new DBColumn();
			dbColumn._name = "AZA_ID";
			dbColumn._type = DBTypes.INT;
			dbColumn._is_nullable = false;
			dbTable.AddColumn(dbColumn); 
			
			dbColumn = new DBColumn();
			dbColumn._name = "AZA_ARTIDUsuwany";
			dbColumn._type = DBTypes.INT;
			dbColumn._is_nullable = false;
			dbTable.AddColumn(dbColumn); 
			
			dbColumn = new DBColumn();
			dbColumn._name = "AZA_ARTIDZastepujacy";
			dbColumn._type = DBTypes.INT;
			dbColumn._is_nullable = false;
			dbTable.AddColumn(dbColumn); 
			
			dbColumn = new DBColumn();
			dbColumn._name = "AZA_Timestamp";
			dbColumn._type = DBTypes.TIMESTAMP;
						// The timestamp leaves _is_nullable unset, so it keeps the DBColumn
						// default.
						dbTable.AddColumn(dbColumn); 			
    
			DBIndex dbIndex = new DBIndex();
			
			dbIndex = new DBIndex();
			dbIndex._name = "IX_AZA_ARTIDUSUWANY";
			
			// The index name is upper case, but the column string must be the exact column name as
			// defined above.
			dbIndex.AddField(1, "AZA_ARTIDUsuwany", false, false);		
			dbTable.AddIndex(dbIndex);  		
			
			dbIndex = new DBIndex();
			dbIndex._name = "IX_AZA_ARTIDZASTEPUJACY";
			
			dbIndex.AddField(1, "AZA_ARTIDZastepujacy", false, false);		
			dbTable.AddIndex(dbIndex);  		
			
			dbIndex = new DBIndex();
			// Only the primary key is unique and clustered; the two indexes before it keep the
			// DBIndex defaults for those flags.
			dbIndex._name = "PK_AZA_ArtykulyZamianaArtykulow";
			dbIndex._is_unique = true;					
			dbIndex._is_primary_key = true;
			dbIndex._is_clustered = true;
			dbIndex._is_constraint = true;
			dbIndex.AddField(1, "AZA_ID", false, false);		
			dbTable.AddIndex(dbIndex);  		
			
					
			DBCheckConstraint dbCheck = new DBCheckConstraint();
			
			
			DBForeignKey dbFK = new DBForeignKey();
			
			
					
					
			return(dbTable);
        }        //CreateTable(...)
        
    }    //public class T_AZA
}    //namespace GarleVia
