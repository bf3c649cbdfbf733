
/*
 * Builds the DBTable description for PON_PosilkiNazwy, where each row gives one name in one
 * language for one entry of POS_Posilki. PON_POSID and PON_JEZID are foreign keys to
 * POS_Posilki.POS_ID and JEZ_Jezyki.JEZ_ID. A unique index over that pair allows only one name per
 * language and entry, alongside a clustered primary key on PON_ID.
 */
namespace GarleVia
{
	public class T_PON
{
public static DBTable CreateTable()
{
DBTable t = new DBTable();
t._Name = "PON_PosilkiNazwy";
#region Columns
DBColumn pON_ID = new DBColumn();
pON_ID = new DBColumn();
pON_ID._name = "PON_ID";
// PON_ID is SMALLINT, so the table can hold at most 32767 positive key values.
pON_ID._type = DBTypes.SMALLINT;
pON_ID._is_nullable = false;
pON_ID._column_prefix = DBColumnPrefixes.HIDE;
pON_ID._friendly_name = "Indeks";
pON_ID._description = " Identyfikator nazwy posiłku.";

t.AddColumn(pON_ID);

DBColumn pON_POSID = new DBColumn();
pON_POSID = new DBColumn();
pON_POSID._name = "PON_POSID";
pON_POSID._type = DBTypes.TINYINT;
pON_POSID._is_nullable = false;
pON_POSID._friendly_name = "Posiłek";
pON_POSID._description = " Wskazanie na posiłek dla którego ustalana jest nazwa";

t.AddColumn(pON_POSID);

DBColumn pON_JEZID = new DBColumn();
pON_JEZID = new DBColumn();
pON_JEZID._name = "PON_JEZID";
pON_JEZID._type = DBTypes.TINYINT;
pON_JEZID._is_nullable = false;
pON_JEZID._friendly_name = "Język";
pON_JEZID._description = " Wskazanie na język, dla którego ustalana jest nazwa posiłku.";

t.AddColumn(pON_JEZID);

// NVARCHAR(50) holds up to 50 characters, so a longer name has to be shortened before insert.
DBColumn pON_Nazwa = new DBColumn();
pON_Nazwa = new DBColumn();
pON_Nazwa._name = "PON_Nazwa";
pON_Nazwa._type = DBTypes.NVARCHAR_50_;
pON_Nazwa._is_nullable = false;
pON_Nazwa._friendly_name = "Nazwa";
pON_Nazwa._description = " Nazwa posiłku w wybranym języku.";

t.AddColumn(pON_Nazwa);

DBColumn pON_Timestamp = new DBColumn();
pON_Timestamp = new DBColumn();
pON_Timestamp._name = "PON_Timestamp";
pON_Timestamp._type = DBTypes.TIMESTAMP;
pON_Timestamp._is_nullable = false;

t.AddColumn(pON_Timestamp);
#endregion
#region Indices
// Fields are ordered by AddField's first argument: PON_JEZID at 1, PON_POSID at 2. With the unique
// flag, a second row with JEZID 2 and POSID 5 is rejected, while a row with JEZID 3 and POSID 5 is
// accepted.
DBIndex iX_PON_PosilkiNazwy = new DBIndex();
iX_PON_PosilkiNazwy = new DBIndex();
iX_PON_PosilkiNazwy._name = "IX_PON_PosilkiNazwy";
iX_PON_PosilkiNazwy._is_unique = true;
iX_PON_PosilkiNazwy._is_constraint = true;
iX_PON_PosilkiNazwy.AddField(1, "PON_JEZID", false, false);
iX_PON_PosilkiNazwy.AddField(2, "PON_POSID", false, false);

t.AddIndex(iX_PON_PosilkiNazwy);

DBIndex pON_PosilkiNazwy = new DBIndex();
pON_PosilkiNazwy = new DBIndex();
pON_PosilkiNazwy._name = "PK_PON_PosilkiNazwy";
pON_PosilkiNazwy._is_unique = true;
pON_PosilkiNazwy._is_primary_key = true;
pON_PosilkiNazwy._is_clustered = true;
pON_PosilkiNazwy._is_constraint = true;
pON_PosilkiNazwy.AddField(1, "PON_ID", false, false);

t.AddIndex(pON_PosilkiNazwy);

#endregion
#region CheckConstraint
new DBCheckConstraint();
#endregion
#region ForeignKey
// Both parent columns are TINYINT, so POS_ID and JEZ_ID in the referenced tables need the same
// type for these keys to be created.
DBForeignKey fK_CD_PON_PosilkiNazwy_POS_POSilki = new DBForeignKey();
fK_CD_PON_PosilkiNazwy_POS_POSilki = new DBForeignKey();
fK_CD_PON_PosilkiNazwy_POS_POSilki._name = "FK_CD_PON_PosilkiNazwy_POS_POSilki";
fK_CD_PON_PosilkiNazwy_POS_POSilki._parent_column = "PON_POSID";
fK_CD_PON_PosilkiNazwy_POS_POSilki._referenced_object = "POS_Posilki";
fK_CD_PON_PosilkiNazwy_POS_POSilki._referenced_column = "POS_ID";

t.AddForeignKey(fK_CD_PON_PosilkiNazwy_POS_POSilki);

DBForeignKey fK_PON_PosilkiNazwy_JEZ_Jezyki = new DBForeignKey();
fK_PON_PosilkiNazwy_JEZ_Jezyki = new DBForeignKey();
fK_PON_PosilkiNazwy_JEZ_Jezyki._name = "FK_PON_PosilkiNazwy_JEZ_Jezyki";
fK_PON_PosilkiNazwy_JEZ_Jezyki._parent_column = "PON_JEZID";
fK_PON_PosilkiNazwy_JEZ_Jezyki._referenced_object = "JEZ_Jezyki";
fK_PON_PosilkiNazwy_JEZ_Jezyki._referenced_column = "JEZ_ID";

t.AddForeignKey(fK_PON_PosilkiNazwy_JEZ_Jezyki);

#endregion
return t; }
}
}
