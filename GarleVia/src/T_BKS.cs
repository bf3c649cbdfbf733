/*
 * Builds the definition of table BKS_BiezacaKontrolaStanu: twenty-one non-nullable columns, three
 * single-column nonclustered indexes, a clustered primary key on BKS_ID and three foreign keys.
 * The foreign keys tie BKS_ARTID, BKS_MAGID and BKS_OPRID to the id columns of ART_Artykuly,
 * MAG_Magazyny and OPR_Operatorzy. Those tables must exist before the constraints can be created.
 */
using System.Data.SqlClient;


namespace GarleVia
{
    public class T_BKS
    {
        public static DBTable CreateTable()
        {
            DBTable dbTable = new DBTable();
            
            dbTable._Name = "BKS_BiezacaKontrolaStanu";

            //KOLUMNY
            DBColumn dbColumn = new DBColumn();
			
			dbColumn = new DBColumn();
			dbColumn._name = "BKS_ID";
			// The BIGINT key is wider than the INT id columns this table refers to.
			dbColumn._type = DBTypes.BIGINT;
			dbColumn._is_nullable = false;
			dbTable.AddColumn(dbColumn); 
			
			dbColumn = new DBColumn();
			dbColumn._name = "BKS_MAGID";
			dbColumn._type = DBTypes.INT;
			dbColumn._is_nullable = false;
			dbTable.AddColumn(dbColumn); 
			
			dbColumn = new DBColumn();
			dbColumn._name = "BKS_ARTID";
			dbColumn._type = DBTypes.INT;
			dbColumn._is_nullable = false;
			dbTable.AddColumn(dbColumn); 
			
			dbColumn = new DBColumn();
			dbColumn._name = "BKS_OPRID";
			dbColumn._type = DBTypes.INT;
			dbColumn._is_nullable = false;
			dbTable.AddColumn(dbColumn); 
			
			dbColumn = new DBColumn();
			dbColumn._name = "BKS_DataOperacji";
			// SMALLDATETIME stores time only to the minute, so the seconds of an operation time
			// are not kept; the same applies to BKS_Data and BKS_DataStanuPoczatkowego.
			dbColumn._type = DBTypes.SMALLDATETIME;
			dbColumn._is_nullable = false;
			dbTable.AddColumn(dbColumn); 
			
			dbColumn = new DBColumn();
			dbColumn._name = "BKS_Data";
			dbColumn._type = DBTypes.SMALLDATETIME;
			dbColumn._is_nullable = false;
			dbTable.AddColumn(dbColumn); 
			
			dbColumn = new DBColumn();
			dbColumn._name = "BKS_Komentarz";
			dbColumn._type = DBTypes.NVARCHAR_1000_;
			dbColumn._is_nullable = false;
			dbTable.AddColumn(dbColumn); 
			
			dbColumn = new DBColumn();
			dbColumn._name = "BKS_CzyWprowadzonoStanPoczatkowy";
			dbColumn._type = DBTypes.BIT;
			dbColumn._is_nullable = false;
			dbTable.AddColumn(dbColumn); 
			
			dbColumn = new DBColumn();
			dbColumn._name = "BKS_StanPoczatkowy";
			dbColumn._type = DBTypes.DECIMAL_9_3_;
			dbColumn._is_nullable = false;
			dbTable.AddColumn(dbColumn); 
			
			dbColumn = new DBColumn();
			dbColumn._name = "BKS_Zawartosc";
			dbColumn._type = DBTypes.DECIMAL_9_3_;
			dbColumn._is_nullable = false;
			dbTable.AddColumn(dbColumn); 
			
			dbColumn = new DBColumn();
			dbColumn._name = "BKS_StanPelneOpakowania";
			dbColumn._type = DBTypes.DECIMAL_9_3_;
			dbColumn._is_nullable = false;
			dbTable.AddColumn(dbColumn); 
			
			dbColumn = new DBColumn();
			dbColumn._name = "BKS_StanKoncowka";
			dbColumn._type = DBTypes.DECIMAL_9_3_;
			dbColumn._is_nullable = false;
			dbTable.AddColumn(dbColumn); 
			
			dbColumn = new DBColumn();
			dbColumn._name = "BKS_Dostawy";
			dbColumn._type = DBTypes.DECIMAL_9_3_;
			dbColumn._is_nullable = false;
			dbTable.AddColumn(dbColumn); 
			
			dbColumn = new DBColumn();
			dbColumn._name = "BKS_Straty";
			dbColumn._type = DBTypes.DECIMAL_9_3_;
			dbColumn._is_nullable = false;
			dbTable.AddColumn(dbColumn); 
			
			dbColumn = new DBColumn();
			dbColumn._name = "BKS_Rozchod";
			dbColumn._type = DBTypes.DECIMAL_9_3_;
			dbColumn._is_nullable = false;
			dbTable.AddColumn(dbColumn); 
			
			dbColumn = new DBColumn();
			dbColumn._name = "BKS_Roznice";
			dbColumn._type = DBTypes.DECIMAL_9_3_;
			dbColumn._is_nullable = false;
			dbTable.AddColumn(dbColumn); 
			
			dbColumn = new DBColumn();
			dbColumn._name = "BKS_WartoscRoznic";
			// The value of differences uses a different decimal type from the quantity columns
			// above it.
			dbColumn._type = DBTypes.DECIMAL_19_2_;
			dbColumn._is_nullable = false;
			dbTable.AddColumn(dbColumn); 
			
			dbColumn = new DBColumn();
			dbColumn._name = "BKS_DataStanuPoczatkowego";
			dbColumn._type = DBTypes.SMALLDATETIME;
			dbColumn._is_nullable = false;
			dbTable.AddColumn(dbColumn); 
			
			dbColumn = new DBColumn();
			dbColumn._name = "BKS_CzyBlokada";
			dbColumn._type = DBTypes.BIT;
			dbColumn._is_nullable = false;
			// Of the two flag columns only BKS_CzyBlokada gets a default of zero. BKS_CzyWyslane
			// below has none, so as a non-nullable column it needs a value in every insert.
			dbColumn._default_value = "((0))";
			dbTable.AddColumn(dbColumn); 
			
			dbColumn = new DBColumn();
			dbColumn._name = "BKS_CzyWyslane";
			dbColumn._type = DBTypes.BIT;
			dbColumn._is_nullable = false;
			dbTable.AddColumn(dbColumn); 
			
			dbColumn = new DBColumn();
			dbColumn._name = "BKS_Timestamp";
			// A server-maintained timestamp that changes on each update of the row.
			dbColumn._type = DBTypes.TIMESTAMP;
			dbColumn._is_nullable = false;
			dbTable.AddColumn(dbColumn); 			
    
			DBIndex dbIndex = new DBIndex();
			
			dbIndex = new DBIndex();
			dbIndex._name = "IX_BKS_ARTID";
			
			// Each of the three indexes covers one column alone; there is no combined index over
			// ARTID, Data and MAGID.
			dbIndex.AddField(1, "BKS_ARTID", false, false);		
			dbTable.AddIndex(dbIndex);  		
			
			dbIndex = new DBIndex();
			dbIndex._name = "IX_BKS_Data";
			
			dbIndex.AddField(1, "BKS_Data", false, false);		
			dbTable.AddIndex(dbIndex);  		
			
			dbIndex = new DBIndex();
			dbIndex._name = "IX_BKS_MAGID";
			
			dbIndex.AddField(1, "BKS_MAGID", false, false);		
			dbTable.AddIndex(dbIndex);  		
			
			dbIndex = new DBIndex();
			// The primary key is the only index marked unique and clustered; the three above keep
			// the DBIndex defaults for those flags.
			dbIndex._name = "PK_BKS_BiezacaKontrolaStanu";
			dbIndex._is_unique = true;					
			dbIndex._is_primary_key = true;
			dbIndex._is_clustered = true;
			dbIndex._is_constraint = true;
			dbIndex.AddField(1, "BKS_ID", false, false);		
			dbTable.AddIndex(dbIndex);  		
			
					
			DBCheckConstraint dbCheck = new DBCheckConstraint();
			
			
			DBForeignKey dbFK = new DBForeignKey();
			
			// Each foreign key links one id column of this table to the id column of the named
			// table; its name follows FK_<this table>_<referenced table>.
			dbFK = new DBForeignKey();
			dbFK._name = "FK_BKS_BiezacaKontrolaStanu_ART_Artykuly";
			dbFK._parent_column = "BKS_ARTID";
			dbFK._referenced_object = "ART_Artykuly";
			dbFK._referenced_column = "ART_ID";
			dbTable.AddForeignKey(dbFK);
			
			dbFK = new DBForeignKey();
			dbFK._name = "FK_BKS_BiezacaKontrolaStanu_MAG_Magazyny";
			dbFK._parent_column = "BKS_MAGID";
			dbFK._referenced_object = "MAG_Magazyny";
			dbFK._referenced_column = "MAG_ID";
			dbTable.AddForeignKey(dbFK);
			
			dbFK = new DBForeignKey();
			dbFK._name = "FK_BKS_BiezacaKontrolaStanu_OPR_Operatorzy";
			dbFK._parent_column = "BKS_OPRID";
			dbFK._referenced_object = "OPR_Operatorzy";
			dbFK._referenced_column = "OPR_ID";
			dbTable.AddForeignKey(dbFK);
						    
					
			return(dbTable);
        }        //CreateTable(...)
        
    }    //public class T_BKS
}    //namespace GarleVia
