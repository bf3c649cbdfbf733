/*
 * Builds a new DBTable describing SCZ_SchematyDekretacjiZaleznosci, with a TINYINT key and a name,
 * both non-nullable, and only a clustered primary key on SCZ_ID.
 */
namespace GarleVia
{
    public class T_SCZ
    {
        public static DBTable CreateTable()
    {
        DBTable ret = new DBTable();
        ret._Name="SCZ_SchematyDekretacjiZaleznosci";

        
DBColumn dbColumn=new DBColumn();
dbColumn=new DBColumn();
dbColumn._name="SCZ_ID";
// TINYINT allows 256 key values, from 0 to 255. Unlike MPK and PSK, no friendly name or hide
// prefix is set here.
dbColumn._type=DBTypes.TINYINT;
dbColumn._is_nullable=false;
ret.AddColumn(dbColumn);

dbColumn=new DBColumn();
dbColumn._name="SCZ_Nazwa";
dbColumn._type=DBTypes.NVARCHAR_50_;
dbColumn._is_nullable=false;
ret.AddColumn(dbColumn);







DBIndex dbIndex=new DBIndex();
dbIndex=new DBIndex();
dbIndex._name="PK_SCZ_SchematyDekretacjiZaleznosci";
dbIndex._is_unique=true;
dbIndex._is_primary_key=true;
dbIndex._is_clustered=true;
dbIndex._is_constraint=true;
dbIndex.AddField(1, "SCZ_ID", false, false);

ret.AddIndex(dbIndex);




DBCheckConstraint dbCheckConstraint=new DBCheckConstraint();


DBForeignKey dbForeignKey=new DBForeignKey();


        return ret;
    }
    }
}
