/*******************************************************************
*	Plik zawiera definicje konstruktorów podstawowych tabel oraz
*	konstruktorów poszczególnych widoków wykorzystywanych przez
*	S4Hdb.
********************************************************************
*/
using LorroVia;
using TortaDor;
namespace GarleVia
{
public class T_ZOS
{
public static DBTable CreateTable()
{
DBTable dbtable=new DBTable();
dbtable._Name="ZOS_ZapytaniaOfertoweSzczegoly";
DBColumn dbcolumn=new DBColumn();
dbcolumn=new DBColumn();
dbcolumn._name="ZOS_ID";
dbcolumn._type=DBTypes.BIGINT;
dbcolumn._is_nullable=false;
dbtable.AddColumn(dbcolumn);
dbcolumn=new DBColumn();
// ZOS_ZOLID is a required BIGINT and the parent of the only foreign key in this table. Its type
// must match ZOL_ID in ZOL_ZapytaniaOfertoweLinijki, and every row needs an existing ZOL_ID.
dbcolumn._name="ZOS_ZOLID";
dbcolumn._type=DBTypes.BIGINT;
dbcolumn._is_nullable=false;
dbtable.AddColumn(dbcolumn);
dbcolumn=new DBColumn();
dbcolumn._name="ZOS_MAGID";
dbcolumn._type=DBTypes.INT;
dbcolumn._is_nullable=false;
dbtable.AddColumn(dbcolumn);
dbcolumn=new DBColumn();
// ZOS_Data is the only column here with a default, which is stored as the expression text given.
// An insert may omit it.
dbcolumn._name="ZOS_Data";
dbcolumn._type=DBTypes.SMALLDATETIME;
dbcolumn._is_nullable=false;
dbcolumn._default_value="(((2000)-(1))-(1))";
dbtable.AddColumn(dbcolumn);
dbcolumn=new DBColumn();
// ZOS_Ilosc and ZOS_CzyWyslane are required and have no defaults, so each insert must supply both.
dbcolumn._name="ZOS_Ilosc";
dbcolumn._type=DBTypes.DECIMAL_9_3_;
dbcolumn._is_nullable=false;
dbtable.AddColumn(dbcolumn);
dbcolumn=new DBColumn();
dbcolumn._name="ZOS_CzyWyslane";
dbcolumn._type=DBTypes.BIT;
dbcolumn._is_nullable=false;
dbtable.AddColumn(dbcolumn);
dbcolumn=new DBColumn();
dbcolumn._name="ZOS_Timestamp";
dbcolumn._type=DBTypes.TIMESTAMP;
dbcolumn._is_nullable=false;
dbtable.AddColumn(dbcolumn);
DBIndex dbindex=new DBIndex();
dbindex=new DBIndex();
// Only the primary key on ZOS_ID is built. ZOS_ZOLID gets no index here.
dbindex._name="PK_ZOS_ZapytaniaOfertoweSzczegoly";
dbindex._is_unique=true;
dbindex._is_primary_key=true;
dbindex._is_clustered=true;
dbindex._is_constraint=true;
dbindex.AddField(1,"ZOS_ID",false,false);
dbtable.AddIndex(dbindex);
DBCheckConstraint dbcc=new DBCheckConstraint();
DBForeignKey dbfk=new DBForeignKey();
dbfk=new DBForeignKey();
dbfk._name="FK_ZOS_ZapytaniaOfertoweSzczegoly_ZOL_ZapytaniaOfertoweLinijki";
dbfk._parent_column="ZOS_ZOLID";
dbfk._referenced_object="ZOL_ZapytaniaOfertoweLinijki";
dbfk._referenced_column="ZOL_ID";
dbtable.AddForeignKey(dbfk);
return dbtable;
}
}
}
