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
public class T_CRM
{
/// <summary>
/// The CRM_CRMNaglowki definition links each row to nine foreign key targets, three of them on
/// OPR_Operatorzy. Every call returns a new DBTable.
/// </summary>
public static DBTable CreateTable()
{
DBTable dbtable=new DBTable();
dbtable._Name="CRM_CRMNaglowki";
DBColumn dbcolumn=new DBColumn();
dbcolumn=new DBColumn();
dbcolumn._name="CRM_ID";
dbcolumn._type=DBTypes.BIGINT;
dbcolumn._is_nullable=false;
dbtable.AddColumn(dbcolumn);
dbcolumn=new DBColumn();
// CRM_CRMIDNadrzednego is a nullable BIGINT like CRM_ID, and the self-referencing foreign key
// below points it at CRM_ID of this same table. A NULL leaves a row without a parent, so the first
// row of a chain can be inserted.
dbcolumn._name="CRM_CRMIDNadrzednego";
dbcolumn._type=DBTypes.BIGINT;
dbtable.AddColumn(dbcolumn);
dbcolumn=new DBColumn();
dbcolumn._name="CRM_Opis";
dbcolumn._type=DBTypes.NVARCHAR_4000_;
dbcolumn._is_nullable=false;
dbtable.AddColumn(dbcolumn);
dbcolumn=new DBColumn();
// CRM_KONID is nullable while keeping its foreign key to KON_Kontrahenci. SQL Server does not
// check a foreign key whose column is NULL, and the same holds for CRM_LOKID, CRM_CRCID and
// CRM_OPRIDZmienil.
dbcolumn._name="CRM_KONID";
dbcolumn._type=DBTypes.INT;
dbtable.AddColumn(dbcolumn);
dbcolumn=new DBColumn();
dbcolumn._name="CRM_CRGID";
dbcolumn._type=DBTypes.INT;
dbcolumn._is_nullable=false;
dbtable.AddColumn(dbcolumn);
dbcolumn=new DBColumn();
// CRM_CzyWyslane is non-nullable with no default, so every insert must supply it.
dbcolumn._name="CRM_CzyWyslane";
dbcolumn._type=DBTypes.BIT;
dbcolumn._is_nullable=false;
dbtable.AddColumn(dbcolumn);
dbcolumn=new DBColumn();
// There are three operator columns. CRM_OPRIDWykonal and CRM_OPRIDOdpowiedzialny are required,
// while CRM_OPRIDZmienil is nullable.
dbcolumn._name="CRM_OPRIDWykonal";
dbcolumn._type=DBTypes.INT;
dbcolumn._is_nullable=false;
dbtable.AddColumn(dbcolumn);
dbcolumn=new DBColumn();
// CRM_CzasOd, CRM_CzasDo and CRM_Zalozone are required SMALLDATETIME values with no defaults.
// CRM_OstatniaZmiana, CRM_DataPobrania and CRM_Przypomnienie accept NULL.
dbcolumn._name="CRM_CzasOd";
dbcolumn._type=DBTypes.SMALLDATETIME;
dbcolumn._is_nullable=false;
dbtable.AddColumn(dbcolumn);
dbcolumn=new DBColumn();
dbcolumn._name="CRM_CzasDo";
dbcolumn._type=DBTypes.SMALLDATETIME;
dbcolumn._is_nullable=false;
dbtable.AddColumn(dbcolumn);
dbcolumn=new DBColumn();
dbcolumn._name="CRM_OPRIDOdpowiedzialny";
dbcolumn._type=DBTypes.INT;
dbcolumn._is_nullable=false;
dbtable.AddColumn(dbcolumn);
dbcolumn=new DBColumn();
dbcolumn._name="CRM_Zalozone";
dbcolumn._type=DBTypes.SMALLDATETIME;
dbcolumn._is_nullable=false;
dbtable.AddColumn(dbcolumn);
dbcolumn=new DBColumn();
dbcolumn._name="CRM_OstatniaZmiana";
dbcolumn._type=DBTypes.SMALLDATETIME;
dbtable.AddColumn(dbcolumn);
dbcolumn=new DBColumn();
dbcolumn._name="CRM_OPRIDZmienil";
dbcolumn._type=DBTypes.INT;
dbtable.AddColumn(dbcolumn);
dbcolumn=new DBColumn();
dbcolumn._name="CRM_LOKID";
dbcolumn._type=DBTypes.INT;
dbtable.AddColumn(dbcolumn);
dbcolumn=new DBColumn();
// CRM_CRSID is a TINYINT. Its foreign key to CRS_CRMStatusy means CRS_ID must be a TINYINT as
// well.
dbcolumn._name="CRM_CRSID";
dbcolumn._type=DBTypes.TINYINT;
dbcolumn._is_nullable=false;
dbtable.AddColumn(dbcolumn);
dbcolumn=new DBColumn();
// CRM_Nr and CRM_Typ are non-nullable with defaults of 0 and 1. An insert that omits them stores
// those values.
dbcolumn._name="CRM_Nr";
dbcolumn._type=DBTypes.INT;
dbcolumn._is_nullable=false;
dbcolumn._default_value="((0))";
dbtable.AddColumn(dbcolumn);
dbcolumn=new DBColumn();
dbcolumn._name="CRM_TelefonZglaszajacy";
dbcolumn._type=DBTypes.NVARCHAR_50_;
dbtable.AddColumn(dbcolumn);
dbcolumn=new DBColumn();
dbcolumn._name="CRM_DataPobrania";
dbcolumn._type=DBTypes.SMALLDATETIME;
dbtable.AddColumn(dbcolumn);
dbcolumn=new DBColumn();
dbcolumn._name="CRM_PelnyNrDokumentu";
dbcolumn._type=DBTypes.NVARCHAR_50_;
dbtable.AddColumn(dbcolumn);
dbcolumn=new DBColumn();
dbcolumn._name="CRM_Przypomnienie";
dbcolumn._type=DBTypes.SMALLDATETIME;
dbtable.AddColumn(dbcolumn);
dbcolumn=new DBColumn();
dbcolumn._name="CRM_CRCID";
dbcolumn._type=DBTypes.BIGINT;
dbtable.AddColumn(dbcolumn);
dbcolumn=new DBColumn();
dbcolumn._name="CRM_Typ";
dbcolumn._type=DBTypes.TINYINT;
dbcolumn._is_nullable=false;
dbcolumn._default_value="((1))";
dbtable.AddColumn(dbcolumn);
dbcolumn=new DBColumn();
// CRM_ADRID is nullable and has a friendly name. No foreign key in this method names it.
dbcolumn._name="CRM_ADRID";
dbcolumn._type=DBTypes.INT;
dbcolumn._friendly_name="Adres klienta";
dbtable.AddColumn(dbcolumn);
dbcolumn=new DBColumn();
dbcolumn._name="CRM_IloscGodzinPracy";
dbcolumn._type=DBTypes.DECIMAL_19_3_;
dbtable.AddColumn(dbcolumn);
dbcolumn=new DBColumn();
dbcolumn._name="CRM_Timestamp";
dbcolumn._type=DBTypes.TIMESTAMP;
dbcolumn._is_nullable=false;
dbtable.AddColumn(dbcolumn);
DBIndex dbindex=new DBIndex();
dbindex=new DBIndex();
// The primary key is on the BIGINT CRM_ID. The other columns get no index in this definition.
dbindex._name="PK_CRM_CRMNaglowki";
dbindex._is_unique=true;
dbindex._is_primary_key=true;
dbindex._is_clustered=true;
dbindex._is_constraint=true;
dbindex.AddField(1,"CRM_ID",false,false);
dbtable.AddIndex(dbindex);
DBCheckConstraint dbcc=new DBCheckConstraint();
DBForeignKey dbfk=new DBForeignKey();
dbfk=new DBForeignKey();
dbfk._name="FK_CRM_CRMNaglowki_CRC_CRMCykliczneZadania";
dbfk._parent_column="CRM_CRCID";
dbfk._referenced_object="CRC_CRMCykliczneZadania";
dbfk._referenced_column="CRC_ID";
dbtable.AddForeignKey(dbfk);
dbfk=new DBForeignKey();
dbfk._name="FK_CRM_CRMNaglowki_CRG_CRMGrupyZadan";
dbfk._parent_column="CRM_CRGID";
dbfk._referenced_object="CRG_CRMGrupyZadan";
dbfk._referenced_column="CRG_ID";
dbtable.AddForeignKey(dbfk);
dbfk=new DBForeignKey();
dbfk._name="FK_CRM_CRMNaglowki_CRM_CRMNaglowki";
dbfk._parent_column="CRM_CRMIDNadrzednego";
dbfk._referenced_object="CRM_CRMNaglowki";
dbfk._referenced_column="CRM_ID";
dbtable.AddForeignKey(dbfk);
dbfk=new DBForeignKey();
dbfk._name="FK_CRM_CRMNaglowki_CRS_CRMStatusy";
dbfk._parent_column="CRM_CRSID";
dbfk._referenced_object="CRS_CRMStatusy";
dbfk._referenced_column="CRS_ID";
dbtable.AddForeignKey(dbfk);
dbfk=new DBForeignKey();
dbfk._name="FK_CRM_CRMNaglowki_KON_Kontrahenci";
dbfk._parent_column="CRM_KONID";
dbfk._referenced_object="KON_Kontrahenci";
dbfk._referenced_column="KON_ID";
dbtable.AddForeignKey(dbfk);
dbfk=new DBForeignKey();
dbfk._name="FK_CRM_CRMNaglowki_LOK_Lokale";
dbfk._parent_column="CRM_LOKID";
dbfk._referenced_object="LOK_Lokale";
dbfk._referenced_column="LOK_ID";
dbtable.AddForeignKey(dbfk);
dbfk=new DBForeignKey();
dbfk._name="FK_CRM_CRMNaglowki_OPR_Operatorzy";
dbfk._parent_column="CRM_OPRIDOdpowiedzialny";
dbfk._referenced_object="OPR_Operatorzy";
dbfk._referenced_column="OPR_ID";
dbtable.AddForeignKey(dbfk);
dbfk=new DBForeignKey();
// All three links to OPR_Operatorzy target OPR_ID. Their names differ only by the suffixes 1 and
// 2, because foreign key names must be unique.
dbfk._name="FK_CRM_CRMNaglowki_OPR_Operatorzy1";
dbfk._parent_column="CRM_OPRIDWykonal";
dbfk._referenced_object="OPR_Operatorzy";
dbfk._referenced_column="OPR_ID";
dbtable.AddForeignKey(dbfk);
dbfk=new DBForeignKey();
dbfk._name="FK_CRM_CRMNaglowki_OPR_Operatorzy2";
dbfk._parent_column="CRM_OPRIDZmienil";
dbfk._referenced_object="OPR_Operatorzy";
dbfk._referenced_column="OPR_ID";
dbtable.AddForeignKey(dbfk);
return dbtable;
}
}
}
