/*
 * Builds a new DBTable describing RKA_RezerwacjeKanaly: an INT key, a name and a row-version
 * column, all non-nullable. The clustered primary key on RKA_ID is its only index, and it has no
 * foreign keys.
 */
namespace GarleVia
{
    public class T_RKA
    {
        public static DBTable CreateTable()
    {
        DBTable ret = new DBTable();
        ret._Name="RKA_RezerwacjeKanaly";

        
DBColumn dbColumn=new DBColumn();
dbColumn=new DBColumn();
dbColumn._name="RKA_ID";
dbColumn._type=DBTypes.INT;
dbColumn._is_nullable=false;
dbColumn._column_prefix=DBColumnPrefixes.HIDE;
dbColumn._friendly_name="ID";
ret.AddColumn(dbColumn);

dbColumn=new DBColumn();
dbColumn._name="RKA_Nazwa";
dbColumn._type=DBTypes.NVARCHAR_50_;
dbColumn._is_nullable=false;
dbColumn._friendly_name="Nazwa";
ret.AddColumn(dbColumn);

dbColumn=new DBColumn();
dbColumn._name="RKA_Timestamp";
dbColumn._type=DBTypes.TIMESTAMP;
dbColumn._is_nullable=false;
dbColumn._column_prefix=DBColumnPrefixes.HIDE;
dbColumn._friendly_name="ID";
ret.AddColumn(dbColumn);






DBIndex dbIndex=new DBIndex();
dbIndex=new DBIndex();
// Because the key is clustered on RKA_ID, rows are stored in key order.
dbIndex._name="PK_RKA_RezerwacjeKanaly";
dbIndex._is_unique=true;
dbIndex._is_primary_key=true;
dbIndex._is_clustered=true;
dbIndex._is_constraint=true;
dbIndex.AddField(1, "RKA_ID", false, false);

ret.AddIndex(dbIndex);




DBCheckConstraint dbCheckConstraint=new DBCheckConstraint();


DBForeignKey dbForeignKey=new DBForeignKey();


        return ret;
    }
    }
}
