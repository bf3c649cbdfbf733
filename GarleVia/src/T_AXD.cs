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
public class T_AXD
{
public static DBTable CreateTable()
{
DBTable dbtable=new DBTable();
dbtable._Name="AXD_ArtXKod";
DBColumn dbcolumn=new DBColumn();
dbcolumn=new DBColumn();
dbcolumn._name="AXD_ID";
dbcolumn._type=DBTypes.INT;
dbcolumn._is_nullable=false;
dbcolumn._column_prefix=DBColumnPrefixes.HIDE;
dbcolumn._friendly_name="<H>";
dbtable.AddColumn(dbcolumn);
dbcolumn=new DBColumn();
// AXD_ARTID and AXD_KODID are non-nullable, default to 0 and are both foreign key columns. SQL
// Server skips the foreign key check only for NULL, so a row that omits either needs a referenced
// row with ID 0.
dbcolumn._name="AXD_ARTID";
dbcolumn._type=DBTypes.INT;
dbcolumn._is_nullable=false;
dbcolumn._default_value="((0))";
dbcolumn._friendly_name="Towar";
dbtable.AddColumn(dbcolumn);
dbcolumn=new DBColumn();
dbcolumn._name="AXD_KODID";
dbcolumn._type=DBTypes.INT;
dbcolumn._is_nullable=false;
dbcolumn._default_value="((0))";
dbcolumn._friendly_name="Koszt";
dbtable.AddColumn(dbcolumn);
// Both percentage columns are required but default to 0, so a row inserted without them holds 0 in
// each. No check constraint here bounds their range.
dbcolumn=new DBColumn();
dbcolumn._name="AXD_ProcentOdNetto";
dbcolumn._type=DBTypes.DECIMAL_9_3_;
dbcolumn._is_nullable=false;
dbcolumn._default_value="((0))";
dbcolumn._friendly_name="%  netto";
dbtable.AddColumn(dbcolumn);
dbcolumn=new DBColumn();
dbcolumn._name="AXD_ProcentOdBrutto";
dbcolumn._type=DBTypes.DECIMAL_9_3_;
dbcolumn._is_nullable=false;
dbcolumn._default_value="((0))";
dbcolumn._friendly_name="% brutto";
dbtable.AddColumn(dbcolumn);
dbcolumn=new DBColumn();
dbcolumn._name="AXD_Timestamp";
dbcolumn._type=DBTypes.TIMESTAMP;
dbcolumn._is_nullable=false;
dbtable.AddColumn(dbcolumn);
DBIndex dbindex=new DBIndex();
dbindex=new DBIndex();
// Only the primary key index is built for this table. Unlike the composite unique index in
// ARO_ArtykulyOpakowania, nothing here stops the same AXD_ARTID and AXD_KODID pair from appearing
// in several rows.
dbindex._name="PK_AXD_ArtXKOD";
dbindex._is_unique=true;
dbindex._is_primary_key=true;
dbindex._is_clustered=true;
dbindex._is_constraint=true;
dbindex.AddField(1,"AXD_ID",false,false);
dbtable.AddIndex(dbindex);
DBCheckConstraint dbcc=new DBCheckConstraint();
DBForeignKey dbfk=new DBForeignKey();
dbfk=new DBForeignKey();
dbfk._name="FK_AXD_ArtXKOD_KOD_KosztyDodatkowe";
dbfk._parent_column="AXD_KODID";
dbfk._referenced_object="KOD_KosztyDodatkowe";
dbfk._referenced_column="KOD_ID";
dbtable.AddForeignKey(dbfk);
dbfk=new DBForeignKey();
dbfk._name="FK_CD_AXD_ArtXKOD_ART_Artykuly";
dbfk._parent_column="AXD_ARTID";
dbfk._referenced_object="ART_Artykuly";
dbfk._referenced_column="ART_ID";
dbtable.AddForeignKey(dbfk);
return dbtable;
}
}
}
