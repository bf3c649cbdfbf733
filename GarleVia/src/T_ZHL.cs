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
public class T_ZHL
{
public static DBTable CreateTable()
{
DBTable dbtable=new DBTable();
dbtable._Name="ZHL_ZasobyHandloweLinijki";
DBColumn dbcolumn=new DBColumn();
dbcolumn=new DBColumn();
dbcolumn._name="ZHL_ID";
dbcolumn._type=DBTypes.INT;
dbcolumn._is_nullable=false;
dbcolumn._column_prefix=DBColumnPrefixes.HIDE;
dbcolumn._friendly_name=" ID";
dbtable.AddColumn(dbcolumn);
dbcolumn=new DBColumn();
// ZHL_ZHNID is hidden and non-nullable. It is indexed by IX_ZHL_ZHNID and is the parent of the
// foreign key to ZHN_ZasobyHandloweNaglowki, so every row needs an existing ZHN_ID.
dbcolumn._name="ZHL_ZHNID";
dbcolumn._type=DBTypes.INT;
dbcolumn._is_nullable=false;
dbcolumn._column_prefix=DBColumnPrefixes.HIDE;
dbcolumn._friendly_name=" Wskaźnik na nagłówek";
dbtable.AddColumn(dbcolumn);
dbcolumn=new DBColumn();
// ZHL_ROZID is required and bound by its foreign key to ROZ_RodzajeZasobow, so it must hold an
// existing ROZ_ID.
dbcolumn._name="ZHL_ROZID";
dbcolumn._type=DBTypes.INT;
dbcolumn._is_nullable=false;
dbcolumn._friendly_name="Rodzaj zasobów";
dbtable.AddColumn(dbcolumn);
dbcolumn=new DBColumn();
// ZHL_DataOd and ZHL_DataDo are both required SMALLDATETIME values with no default, so each insert
// must give both.
dbcolumn._name="ZHL_DataOd";
dbcolumn._type=DBTypes.SMALLDATETIME;
dbcolumn._is_nullable=false;
dbcolumn._friendly_name="Od dnia";
dbtable.AddColumn(dbcolumn);
dbcolumn=new DBColumn();
dbcolumn._name="ZHL_DataDo";
dbcolumn._type=DBTypes.SMALLDATETIME;
dbcolumn._is_nullable=false;
dbcolumn._friendly_name="Do dnia";
dbtable.AddColumn(dbcolumn);
dbcolumn=new DBColumn();
// ZHL_Kolejnosc is required with no default. No unique index covers it, so two rows with the same
// ZHL_ZHNID may carry the same value.
dbcolumn._name="ZHL_Kolejnosc";
dbcolumn._type=DBTypes.INT;
dbcolumn._is_nullable=false;
dbcolumn._friendly_name="Kolejność";
dbtable.AddColumn(dbcolumn);
dbcolumn=new DBColumn();
dbcolumn._name="ZHL_Timestamp";
dbcolumn._type=DBTypes.TIMESTAMP;
dbcolumn._is_nullable=false;
// The timestamp column is marked HIDE like ZHL_ID and ZHL_ZHNID. Only ZHL_ROZID, the two dates and
// ZHL_Kolejnosc are left without that prefix.
dbcolumn._column_prefix=DBColumnPrefixes.HIDE;
dbcolumn._friendly_name="Timestamp";
dbtable.AddColumn(dbcolumn);
DBIndex dbindex=new DBIndex();
dbindex=new DBIndex();
// IX_ZHL_ZHNID is non-unique, so one header can own any number of rows.
dbindex._name="IX_ZHL_ZHNID";
dbindex.AddField(1,"ZHL_ZHNID",false,false);
dbtable.AddIndex(dbindex);
dbindex=new DBIndex();
dbindex._name="PK_ZHL_ZasobyHandloweLinijki";
dbindex._is_unique=true;
dbindex._is_primary_key=true;
dbindex._is_clustered=true;
dbindex._is_constraint=true;
dbindex.AddField(1,"ZHL_ID",false,false);
dbtable.AddIndex(dbindex);
DBCheckConstraint dbcc=new DBCheckConstraint();
DBForeignKey dbfk=new DBForeignKey();
dbfk=new DBForeignKey();
dbfk._name="FK_ZHL_ZasobyHandloweLinijki_ROZ_RodzajeZasobow";
dbfk._parent_column="ZHL_ROZID";
dbfk._referenced_object="ROZ_RodzajeZasobow";
dbfk._referenced_column="ROZ_ID";
dbtable.AddForeignKey(dbfk);
dbfk=new DBForeignKey();
dbfk._name="FK_ZHL_ZasobyHandloweLinijki_ZHN_ZasobyHandloweNaglowki";
dbfk._parent_column="ZHL_ZHNID";
dbfk._referenced_object="ZHN_ZasobyHandloweNaglowki";
dbfk._referenced_column="ZHN_ID";
dbtable.AddForeignKey(dbfk);
return dbtable;
}
}
}
