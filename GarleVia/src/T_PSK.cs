/*
 * Builds a new DBTable describing PSK_PrintSpoolerKodowanieZnakow, whose descriptions say it lists
 * character encodings for the print spooler. It has a hidden TINYINT key, a short symbol and a
 * name, all non-nullable, with a clustered primary key and no foreign keys.
 */
namespace GarleVia
{
    public class T_PSK
    {
        public static DBTable CreateTable()
    {
        DBTable ret = new DBTable();
        ret._Name="PSK_PrintSpoolerKodowanieZnakow";

        
DBColumn dbColumn=new DBColumn();
dbColumn=new DBColumn();
dbColumn._name="PSK_ID";
// TINYINT caps the key at 255, so at most 256 encodings can be stored.
dbColumn._type=DBTypes.TINYINT;
dbColumn._is_nullable=false;
dbColumn._column_prefix=DBColumnPrefixes.HIDE;
dbColumn._friendly_name="Indeks";
dbColumn._description=" Klucz główny tabeli kodowania znaków print spoolera";
ret.AddColumn(dbColumn);

dbColumn=new DBColumn();
dbColumn._name="PSK_Skrot";
// NCHAR(10) is fixed-length, so symbols shorter than ten characters are stored padded with spaces.
dbColumn._type=DBTypes.NCHAR_10_;
dbColumn._is_nullable=false;
dbColumn._friendly_name="Symbol";
dbColumn._description=" Symbol kodowania znaków";
ret.AddColumn(dbColumn);

dbColumn=new DBColumn();
dbColumn._name="PSK_Nazwa";
dbColumn._type=DBTypes.NVARCHAR_50_;
dbColumn._is_nullable=false;
dbColumn._friendly_name="Nazwa";
dbColumn._description=" Nazwa metody kodowania znaków ";
ret.AddColumn(dbColumn);






DBIndex dbIndex=new DBIndex();
dbIndex=new DBIndex();
dbIndex._name="PK_PSK_PrintSpoolerKodowanieZnakow";
dbIndex._is_unique=true;
dbIndex._is_primary_key=true;
dbIndex._is_clustered=true;
dbIndex._is_constraint=true;
dbIndex.AddField(1, "PSK_ID", false, false);

ret.AddIndex(dbIndex);




DBCheckConstraint dbCheckConstraint=new DBCheckConstraint();


DBForeignKey dbForeignKey=new DBForeignKey();


        return ret;
    }
    }
}
