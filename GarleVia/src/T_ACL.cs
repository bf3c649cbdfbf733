/*
 * Builds the in-memory definition of table ACL_AnalizaCenLinijki. It adds eleven columns to a new
 * DBTable, then a clustered primary key on ACL_ID, and returns the table with no check constraints
 * or foreign keys. Each call returns a fresh DBTable.
 */
using System.Data.SqlClient;


namespace GarleVia
{
    public class T_ACL
    {
        public static DBTable CreateTable()
        {
            DBTable dbTable = new DBTable();
            
            dbTable._Name = "ACL_AnalizaCenLinijki";

            //KOLUMNY
            DBColumn dbColumn = new DBColumn();
			
			// Each column is a new DBColumn that is filled in and then passed to AddColumn, in the
			// order listed.
			dbColumn = new DBColumn();
			dbColumn._name = "ACL_ID";
			dbColumn._type = DBTypes.BIGINT;
			dbColumn._is_nullable = false;
			dbTable.AddColumn(dbColumn); 
			
			dbColumn = new DBColumn();
			dbColumn._name = "ACL_ACNID";
			dbColumn._type = DBTypes.BIGINT;
			dbColumn._is_nullable = false;
			dbTable.AddColumn(dbColumn); 
			
			dbColumn = new DBColumn();
			dbColumn._name = "ACL_ARTID";
			dbColumn._type = DBTypes.INT;
			dbColumn._is_nullable = false;
			dbTable.AddColumn(dbColumn); 
			
			dbColumn = new DBColumn();
			dbColumn._name = "ACL_Atrybuty";
			dbColumn._type = DBTypes.NVARCHAR_50_;
			dbColumn._is_nullable = false;
			dbTable.AddColumn(dbColumn); 
			
			dbColumn = new DBColumn();
			dbColumn._name = "ACL_CenaNowa";
			dbColumn._type = DBTypes.DECIMAL_9_2_;
			dbColumn._is_nullable = false;
			dbTable.AddColumn(dbColumn); 
			
			dbColumn = new DBColumn();
			dbColumn._name = "ACL_CenaPromocyjna";
			dbColumn._type = DBTypes.DECIMAL_9_2_;
						// This column and the next two leave _is_nullable unset, so they keep
						// whatever DBColumn holds by default.
						dbTable.AddColumn(dbColumn); 
			
			dbColumn = new DBColumn();
			dbColumn._name = "ACL_PRNID";
			dbColumn._type = DBTypes.INT;
						dbTable.AddColumn(dbColumn); 
			
			dbColumn = new DBColumn();
			dbColumn._name = "ACL_PRNNazwa";
			dbColumn._type = DBTypes.NVARCHAR_50_;
						dbTable.AddColumn(dbColumn); 
			
			dbColumn = new DBColumn();
			dbColumn._name = "ACL_Ukryty";
			dbColumn._type = DBTypes.BIT;
			dbColumn._is_nullable = false;
			dbTable.AddColumn(dbColumn); 
			
			dbColumn = new DBColumn();
			dbColumn._name = "ACL_CzyWyslane";
			dbColumn._type = DBTypes.BIT;
			dbColumn._is_nullable = false;
			// Written in the parenthesised form that SQL Server reports for a default of zero.
			dbColumn._default_value = "((0))";
			dbTable.AddColumn(dbColumn); 
			
			dbColumn = new DBColumn();
			dbColumn._name = "ACL_Timestamp";
			// SQL Server fills a timestamp column itself on each insert and update, so no default
			// is needed.
			dbColumn._type = DBTypes.TIMESTAMP;
			dbColumn._is_nullable = false;
			dbTable.AddColumn(dbColumn); 			
    
			DBIndex dbIndex = new DBIndex();
			
			dbIndex = new DBIndex();
			dbIndex._name = "PK_ACL_AnalizaCenLinijki";
			dbIndex._is_unique = true;					
			dbIndex._is_primary_key = true;
			dbIndex._is_clustered = true;
			dbIndex._is_constraint = true;
			// Key number 1 makes ACL_ID the first and only key column of the primary key.
			dbIndex.AddField(1, "ACL_ID", false, false);		
			dbTable.AddIndex(dbIndex);  		
			
					
			DBCheckConstraint dbCheck = new DBCheckConstraint();
			
			
			DBForeignKey dbFK = new DBForeignKey();
			
			
					
					
			return(dbTable);
        }        //CreateTable(...)
        
    }    //public class T_ACL
}    //namespace GarleVia
