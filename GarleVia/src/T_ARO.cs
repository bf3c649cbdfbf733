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
public class T_ARO
{
public static DBTable CreateTable()
{
DBTable dbtable=new DBTable();
dbtable._Name="ARO_ArtykulyOpakowania";
DBColumn dbcolumn=new DBColumn();
dbcolumn=new DBColumn();
dbcolumn._name="ARO_ID";
dbcolumn._type=DBTypes.INT;
dbcolumn._is_nullable=false;
dbtable.AddColumn(dbcolumn);
dbcolumn=new DBColumn();
dbcolumn._name="ARO_ARTID";
dbcolumn._type=DBTypes.INT;
dbcolumn._is_nullable=false;
dbtable.AddColumn(dbcolumn);
dbcolumn=new DBColumn();
dbcolumn._name="ARO_JEMID";
dbcolumn._type=DBTypes.TINYINT;
dbcolumn._is_nullable=false;
dbtable.AddColumn(dbcolumn);
dbcolumn=new DBColumn();
dbcolumn._name="ARO_Zawartosc";
dbcolumn._type=DBTypes.DECIMAL_9_3_;
dbcolumn._is_nullable=false;
dbtable.AddColumn(dbcolumn);
dbcolumn=new DBColumn();
// ARO_WielkoscOpakowania is the only column here with a default. An insert may omit it and get 0,
// while ARO_ID, ARO_ARTID, ARO_JEMID and ARO_Zawartosc have no default and must be given.
dbcolumn._name="ARO_WielkoscOpakowania";
dbcolumn._type=DBTypes.DECIMAL_9_3_;
dbcolumn._is_nullable=false;
dbcolumn._default_value="((0))";
dbcolumn._friendly_name="Wielkość opakowania (pojemność puszki, słoika)";
dbtable.AddColumn(dbcolumn);
dbcolumn=new DBColumn();
dbcolumn._name="ARO_Timestamp";
dbcolumn._type=DBTypes.TIMESTAMP;
dbcolumn._is_nullable=false;
dbtable.AddColumn(dbcolumn);
DBIndex dbindex=new DBIndex();
dbindex=new DBIndex();
// The unique index over (ARO_ARTID, ARO_JEMID) allows each pair once. For example, ARTID 5 with
// JEMID 2 can appear in one row only, while ARTID 5 with JEMID 3 is a separate allowed row.
dbindex._name="ARO_IndexUnikalny";
dbindex._is_unique=true;
dbindex.AddField(1,"ARO_ARTID",false,false);
dbindex.AddField(2,"ARO_JEMID",false,false);
dbtable.AddIndex(dbindex);
dbindex=new DBIndex();
dbindex._name="PK_ARO_ArtykulyOpakowania";
dbindex._is_unique=true;
dbindex._is_primary_key=true;
dbindex._is_clustered=true;
dbindex._is_constraint=true;
dbindex.AddField(1,"ARO_ID",false,false);
dbtable.AddIndex(dbindex);
DBCheckConstraint dbcc=new DBCheckConstraint();
dbcc=new DBCheckConstraint();
// The check constraint rejects any ARO_Zawartosc that is not above zero. A value of 0.5 passes,
// while 0 or -1.5 makes the insert or update fail.
dbcc._name="CK_ZawartoscOpakowaniaWiekszaOdZera";
dbcc._text="([ARO_Zawartosc]>(0))";
dbtable.AddCheckConstraint(dbcc);
DBForeignKey dbfk=new DBForeignKey();
dbfk=new DBForeignKey();
// ARO_JEMID is a TINYINT. A SQL Server foreign key requires JEM_ID in JEM_JednostkiMiary to have
// the same type.
dbfk._name="FK_ARO_ArtykulyOpakowania_JEM_JednostkiMiary";
dbfk._parent_column="ARO_JEMID";
dbfk._referenced_object="JEM_JednostkiMiary";
dbfk._referenced_column="JEM_ID";
dbtable.AddForeignKey(dbfk);
dbfk=new DBForeignKey();
dbfk._name="FK_CD_ARO_ArtykulyOpakowania_ART_Artykuly";
dbfk._parent_column="ARO_ARTID";
dbfk._referenced_object="ART_Artykuly";
dbfk._referenced_column="ART_ID";
dbtable.AddForeignKey(dbfk);
return dbtable;
}
}
}
