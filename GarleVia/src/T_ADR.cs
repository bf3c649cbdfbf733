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
public class T_ADR
{
public static DBTable CreateTable()
{
DBTable dbtable=new DBTable();
dbtable._Name="ADR_Adresy";
// Each column gets its own new DBColumn before its fields are set. Because of this, a setting such
// as _default_value or _column_prefix made on one column is not carried over to the next, even
// though the same variable is reused.
DBColumn dbcolumn=new DBColumn();
dbcolumn=new DBColumn();
dbcolumn._name="ADR_ID";
dbcolumn._type=DBTypes.INT;
dbcolumn._is_nullable=false;
// ADR_ID is hidden through the HIDE prefix. It is also the only field of the clustered primary key
// built below, which is why it is non-nullable.
dbcolumn._column_prefix=DBColumnPrefixes.HIDE;
dbcolumn._friendly_name=" Indeks";
dbcolumn._description=" Klucz główny w tabeli adresów kontrahentów.";
dbtable.AddColumn(dbcolumn);
dbcolumn=new DBColumn();
dbcolumn._name="ADR_Skrot";
dbcolumn._type=DBTypes.NCHAR_10_;
dbcolumn._is_nullable=false;
dbcolumn._default_value="(N'DOMYŚLNY')";
dbcolumn._friendly_name="Symbol";
dbcolumn._description=" Symbol adresu kontrahenta np. biuro, praca, dom.";
dbtable.AddColumn(dbcolumn);
dbcolumn=new DBColumn();
dbcolumn._name="ADR_KONID";
dbcolumn._type=DBTypes.INT;
dbcolumn._is_nullable=false;
dbcolumn._friendly_name="Kontrahent";
dbcolumn._description=" Wskazanie, do którego kontrahenta należy adres.";
dbtable.AddColumn(dbcolumn);
dbcolumn=new DBColumn();
// ADR_ULIID is non-nullable with the default ((1)), and it is the parent column of
// FK_ADR_Adresy_ULI_Ulice. An insert that omits it therefore only passes the foreign key check if
// ULI_Ulice holds a row whose ULI_ID is 1.
dbcolumn._name="ADR_ULIID";
dbcolumn._type=DBTypes.INT;
dbcolumn._is_nullable=false;
dbcolumn._default_value="((1))";
dbcolumn._friendly_name="Ulica";
dbcolumn._description=" Wskazanie na nazwę ulicy, na której adres się znajduje.";
dbtable.AddColumn(dbcolumn);
dbcolumn=new DBColumn();
dbcolumn._name="ADR_NumerDomuLokalu";
dbcolumn._type=DBTypes.NVARCHAR_50_;
dbcolumn._is_nullable=false;
dbcolumn._friendly_name="Numer";
dbcolumn._description=" Szczegółowe dane adresowe  - numer domu i mieszkania.";
dbtable.AddColumn(dbcolumn);
dbcolumn=new DBColumn();
dbcolumn._name="ADR_Opis";
dbcolumn._type=DBTypes.NVARCHAR_1000_;
dbcolumn._friendly_name="Opis";
dbcolumn._description=" Dodatkowy opis określający adres kontrahenta.";
dbtable.AddColumn(dbcolumn);
dbcolumn=new DBColumn();
// Both flag columns are non-nullable BITs with defaults: ADR_CzyZablokowany starts at 0 and
// ADR_CzyWysylac at 1. An insert that gives neither value gets 0 and 1.
dbcolumn._name="ADR_CzyZablokowany";
dbcolumn._type=DBTypes.BIT;
dbcolumn._is_nullable=false;
dbcolumn._default_value="((0))";
dbcolumn._friendly_name="Zablokowany";
dbcolumn._description="Adres jest zablokowany - nie pojawia się w dostawach";
dbtable.AddColumn(dbcolumn);
dbcolumn=new DBColumn();
dbcolumn._name="ADR_CzyWysylac";
dbcolumn._type=DBTypes.BIT;
dbcolumn._is_nullable=false;
dbcolumn._default_value="((1))";
dbcolumn._column_prefix=DBColumnPrefixes.HIDE;
dbcolumn._friendly_name="Czy wysyłać w synchronizacji w sieci lokali";
dbtable.AddColumn(dbcolumn);
dbcolumn=new DBColumn();
// ADR_Dlugosc and ADR_Szerokosc set only a name and a type. They leave nullability and labels at
// whatever a new DBColumn holds.
dbcolumn._name="ADR_Dlugosc";
dbcolumn._type=DBTypes.DECIMAL_9_6_;
dbtable.AddColumn(dbcolumn);
dbcolumn=new DBColumn();
dbcolumn._name="ADR_Szerokosc";
dbcolumn._type=DBTypes.DECIMAL_9_6_;
dbtable.AddColumn(dbcolumn);
dbcolumn=new DBColumn();
// If DBTypes.TIMESTAMP maps to SQL Server's timestamp (rowversion) type, the server fills this
// column on every insert and update. Callers then never supply it, even though it is non-nullable.
dbcolumn._name="ADR_Timestamp";
dbcolumn._type=DBTypes.TIMESTAMP;
dbcolumn._is_nullable=false;
dbtable.AddColumn(dbcolumn);
DBIndex dbindex=new DBIndex();
dbindex=new DBIndex();
dbindex._name="IX_ADR_KONID";
// The first AddField argument is the column's position inside the index. The two-column indexes
// elsewhere pass 1 and 2 for their fields.
dbindex.AddField(1,"ADR_KONID",false,false);
dbtable.AddIndex(dbindex);
dbindex=new DBIndex();
dbindex._name="IX_ADR_ULIID";
dbindex.AddField(1,"ADR_ULIID",false,false);
dbtable.AddIndex(dbindex);
dbindex=new DBIndex();
dbindex._name="PK_ADR_Adresy";
dbindex._is_unique=true;
dbindex._is_primary_key=true;
dbindex._is_clustered=true;
dbindex._is_constraint=true;
dbindex.AddField(1,"ADR_ID",false,false);
dbtable.AddIndex(dbindex);
DBCheckConstraint dbcc=new DBCheckConstraint();
DBForeignKey dbfk=new DBForeignKey();
dbfk=new DBForeignKey();
// A foreign key names its target table and column only as strings. Those strings must match the
// names used where ULI_Ulice and KON_Kontrahenci are defined.
dbfk._name="FK_ADR_Adresy_ULI_Ulice";
dbfk._parent_column="ADR_ULIID";
dbfk._referenced_object="ULI_Ulice";
dbfk._referenced_column="ULI_ID";
dbtable.AddForeignKey(dbfk);
dbfk=new DBForeignKey();
dbfk._name="FK_CD_ADR_Adresy_KON_Kontrahenci";
dbfk._parent_column="ADR_KONID";
dbfk._referenced_object="KON_Kontrahenci";
dbfk._referenced_column="KON_ID";
dbtable.AddForeignKey(dbfk);
return dbtable;
}
}
}
