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
public class T_ZXK
{
public static DBTable CreateTable()
{
DBTable dbtable=new DBTable();
dbtable._Name="ZXK_ZonXKon";
DBColumn dbcolumn=new DBColumn();
dbcolumn=new DBColumn();
dbcolumn._name="ZXK_ID";
dbcolumn._type=DBTypes.BIGINT;
dbcolumn._is_nullable=false;
dbtable.AddColumn(dbcolumn);
dbcolumn=new DBColumn();
// ZXK_ZONID is a BIGINT and ZXK_KONID an INT. Each must match the type of the key it references,
// ZON_ID and KON_ID respectively.
dbcolumn._name="ZXK_ZONID";
dbcolumn._type=DBTypes.BIGINT;
dbcolumn._is_nullable=false;
dbtable.AddColumn(dbcolumn);
dbcolumn=new DBColumn();
dbcolumn._name="ZXK_KONID";
dbcolumn._type=DBTypes.INT;
dbcolumn._is_nullable=false;
dbtable.AddColumn(dbcolumn);
dbcolumn=new DBColumn();
// ZXK_DataWyslania, ZXK_OPRIDWysylajacy and ZXK_TerminOdpowiedzi are required with no defaults.
// ZXK_DataOtrzymaniaOdpowiedzi and ZXK_Komentarz accept NULL.
dbcolumn._name="ZXK_DataWyslania";
dbcolumn._type=DBTypes.SMALLDATETIME;
dbcolumn._is_nullable=false;
dbtable.AddColumn(dbcolumn);
dbcolumn=new DBColumn();
// ZXK_OPRIDWysylajacy is a required INT, but none of the foreign keys in this method uses it.
dbcolumn._name="ZXK_OPRIDWysylajacy";
dbcolumn._type=DBTypes.INT;
dbcolumn._is_nullable=false;
dbtable.AddColumn(dbcolumn);
dbcolumn=new DBColumn();
dbcolumn._name="ZXK_Komentarz";
dbcolumn._type=DBTypes.NVARCHAR_50_;
dbtable.AddColumn(dbcolumn);
dbcolumn=new DBColumn();
dbcolumn._name="ZXK_TerminOdpowiedzi";
dbcolumn._type=DBTypes.SMALLDATETIME;
dbcolumn._is_nullable=false;
dbtable.AddColumn(dbcolumn);
dbcolumn=new DBColumn();
dbcolumn._name="ZXK_DataOtrzymaniaOdpowiedzi";
dbcolumn._type=DBTypes.SMALLDATETIME;
dbtable.AddColumn(dbcolumn);
dbcolumn=new DBColumn();
dbcolumn._name="ZXK_CzyWyslane";
dbcolumn._type=DBTypes.BIT;
dbcolumn._is_nullable=false;
dbtable.AddColumn(dbcolumn);
dbcolumn=new DBColumn();
dbcolumn._name="ZXK_Timestamp";
dbcolumn._type=DBTypes.TIMESTAMP;
dbcolumn._is_nullable=false;
dbtable.AddColumn(dbcolumn);
DBIndex dbindex=new DBIndex();
dbindex=new DBIndex();
// IX_ZXK_KONZON is unique over (ZXK_ZONID, ZXK_KONID), so each pair occurs once. For example, a
// second row with ZONID 7 and KONID 3 fails, while ZONID 7 with KONID 4 is accepted. With
// ZXK_ZONID as the leading column, lookups by ZXK_ZONID alone can use the index.
dbindex._name="IX_ZXK_KONZON";
dbindex._is_unique=true;
dbindex.AddField(1,"ZXK_ZONID",false,false);
dbindex.AddField(2,"ZXK_KONID",false,false);
dbtable.AddIndex(dbindex);
dbindex=new DBIndex();
dbindex._name="PK_ZXK_ZonXKon";
dbindex._is_unique=true;
dbindex._is_primary_key=true;
dbindex._is_clustered=true;
dbindex._is_constraint=true;
dbindex.AddField(1,"ZXK_ID",false,false);
dbtable.AddIndex(dbindex);
DBCheckConstraint dbcc=new DBCheckConstraint();
DBForeignKey dbfk=new DBForeignKey();
dbfk=new DBForeignKey();
dbfk._name="FK_ZXK_ZonXKon_KON_Kontrahenci";
dbfk._parent_column="ZXK_KONID";
dbfk._referenced_object="KON_Kontrahenci";
dbfk._referenced_column="KON_ID";
dbtable.AddForeignKey(dbfk);
dbfk=new DBForeignKey();
dbfk._name="FK_ZXK_ZonXKon_ZON_ZapytaniaOfertoweNaglowki";
dbfk._parent_column="ZXK_ZONID";
dbfk._referenced_object="ZON_ZapytaniaOfertoweNaglowki";
dbfk._referenced_column="ZON_ID";
dbtable.AddForeignKey(dbfk);
return dbtable;
}
}
}
