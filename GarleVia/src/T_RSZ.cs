/*
 * Builds a new DBTable describing RSZ_RozkazySystemyZewnetrzne, command rows whose code meanings
 * are listed in the friendly names of RSZ_RodzajRozkazu and RSZ_Status. It has no primary key. A
 * unique clustered index on command kind and RSZ_DSRID is its only index.
 */
namespace GarleVia
{
    public class T_RSZ
    {
        public static DBTable CreateTable()
    {
        DBTable ret = new DBTable();
        ret._Name="RSZ_RozkazySystemyZewnetrzne";

        
DBColumn dbColumn=new DBColumn();
dbColumn=new DBColumn();
dbColumn._name="RSZ_IDSystemu";
dbColumn._type=DBTypes.TINYINT;
dbColumn._is_nullable=false;
// The default 1 is the only system code that its friendly name lists.
dbColumn._default_value="((1))";
dbColumn._friendly_name="1-do wykorzystania - kiedyś smart-rest";
ret.AddColumn(dbColumn);

dbColumn=new DBColumn();
dbColumn._name="RSZ_RodzajRozkazu";
dbColumn._type=DBTypes.TINYINT;
dbColumn._is_nullable=false;
// The listed codes are 1, 3, 5 and 100, but no check constraint limits the column to those values.
dbColumn._friendly_name="1-zablokuj kwote, 3-kontakt telefoniczny, 5-opoznienie dostawy, 100-aktualizuj słowniki";
ret.AddColumn(dbColumn);

dbColumn=new DBColumn();
dbColumn._name="RSZ_DSRID";
dbColumn._type=DBTypes.BIGINT;
dbColumn._friendly_name="ID rachunku z którego wynika blokada środków ";
ret.AddColumn(dbColumn);

dbColumn=new DBColumn();
dbColumn._name="RSZ_Kwota";
dbColumn._type=DBTypes.DECIMAL_9_2_;
dbColumn._friendly_name="Kwota blokady środków";
ret.AddColumn(dbColumn);

dbColumn=new DBColumn();
dbColumn._name="RSZ_DodatkowyParametr";
dbColumn._type=DBTypes.NVARCHAR_50_;
ret.AddColumn(dbColumn);

dbColumn=new DBColumn();
dbColumn._name="RSZ_Status";
dbColumn._type=DBTypes.TINYINT;
dbColumn._is_nullable=false;
// The default 0 puts a new row in the first listed state. Codes 1 and 2 are the two outcomes.
dbColumn._default_value="((0))";
dbColumn._friendly_name="0-do pobrania, 1-wynik pozytywny, 2-wynik negatywny ";
ret.AddColumn(dbColumn);






DBIndex dbIndex=new DBIndex();
dbIndex=new DBIndex();
// Uniqueness spans kind and RSZ_DSRID together: kind 1 with bill 42 can exist once, and kind 3
// with bill 42 is a separate row. RSZ_DSRID is nullable, and SQL Server's unique index treats
// nulls as equal, so each kind allows only one row without a bill.
dbIndex._name="ix_rsz_indexmain";
dbIndex._is_unique=true;
dbIndex._is_clustered=true;
dbIndex.AddField(1, "RSZ_RodzajRozkazu", false, false);
dbIndex.AddField(2, "RSZ_DSRID", false, false);

ret.AddIndex(dbIndex);




DBCheckConstraint dbCheckConstraint=new DBCheckConstraint();


DBForeignKey dbForeignKey=new DBForeignKey();


        return ret;
    }
    }
}
