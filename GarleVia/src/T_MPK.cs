/*
 * Builds a new DBTable describing MPK_MetodaPowiadamianaKDS on each call: three non-nullable
 * columns, a clustered primary key on MPK_ID, and no check constraints or foreign keys. The caller
 * gets a fresh object every time, so changing it does not affect later calls.
 */
namespace GarleVia
{
    public class T_MPK
    {
        public static DBTable CreateTable()
    {
        DBTable ret = new DBTable();
        ret._Name="MPK_MetodaPowiadamianaKDS";

        
DBColumn dbColumn=new DBColumn();
dbColumn=new DBColumn();
dbColumn._name="MPK_ID";
// TINYINT holds 0 to 255, so the table can have at most 256 distinct methods.
dbColumn._type=DBTypes.TINYINT;
dbColumn._is_nullable=false;
dbColumn._column_prefix=DBColumnPrefixes.HIDE;
dbColumn._friendly_name="ID";
dbColumn._description=" Identyfikator metody powiadamiania z KDS";
ret.AddColumn(dbColumn);

dbColumn=new DBColumn();
dbColumn._name="MPK_Skrot";
dbColumn._type=DBTypes.NCHAR_10_;
dbColumn._is_nullable=false;
dbColumn._friendly_name="Symbol";
dbColumn._description="Symbol metody powiadamiania kelnera z KDS";
ret.AddColumn(dbColumn);

dbColumn=new DBColumn();
dbColumn._name="MPK_Nazwa";
dbColumn._type=DBTypes.NVARCHAR_50_;
dbColumn._is_nullable=false;
dbColumn._friendly_name="Nazwa";
dbColumn._description="Nazwa metody powiadamiania kelnera z KDS";
ret.AddColumn(dbColumn);






DBIndex dbIndex=new DBIndex();
dbIndex=new DBIndex();
dbIndex._name="PK_MPK_MetodaPowiadamianaKDS";
dbIndex._is_unique=true;
dbIndex._is_primary_key=true;
dbIndex._is_clustered=true;
dbIndex._is_constraint=true;
// Ordinal 1 makes MPK_ID the first and only key column of the primary key.
dbIndex.AddField(1, "MPK_ID", false, false);

ret.AddIndex(dbIndex);




DBCheckConstraint dbCheckConstraint=new DBCheckConstraint();


DBForeignKey dbForeignKey=new DBForeignKey();


        return ret;
    }
    }
}
