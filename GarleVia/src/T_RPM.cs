
/*
 * Builds the DBTable description for RPM_RodzajePobytowMiedzynarodoweOpisy, which pairs an entry
 * of ROP_RodzajePobytu with a language from JEZ_Jezyki and stores a name and a longer text for
 * that pair. Both links are NOT NULL foreign keys, and the only index is the clustered primary key
 * on RPM_ID.
 */
namespace GarleVia
{
	public class T_RPM
{
public static DBTable CreateTable()
{
DBTable t = new DBTable();
t._Name = "RPM_RodzajePobytowMiedzynarodoweOpisy";
#region Columns
DBColumn rPM_ID = new DBColumn();
rPM_ID = new DBColumn();
rPM_ID._name = "RPM_ID";
rPM_ID._type = DBTypes.INT;
rPM_ID._is_nullable = false;
// Three of the six columns (RPM_ID, RPM_ROPID and RPM_Timestamp) carry DBColumnPrefixes.HIDE. The
// other three set a friendly name but no prefix.
rPM_ID._column_prefix = DBColumnPrefixes.HIDE;
rPM_ID._friendly_name = "RPM_ID";

t.AddColumn(rPM_ID);

DBColumn rPM_ROPID = new DBColumn();
rPM_ROPID = new DBColumn();
rPM_ROPID._name = "RPM_ROPID";
rPM_ROPID._type = DBTypes.INT;
rPM_ROPID._is_nullable = false;
rPM_ROPID._column_prefix = DBColumnPrefixes.HIDE;
rPM_ROPID._friendly_name = "ROP";

t.AddColumn(rPM_ROPID);

// RPM_JEZID is TINYINT while RPM_ROPID is INT. Each must match the type of the ID column it
// references for the foreign keys below to be created.
DBColumn rPM_JEZID = new DBColumn();
rPM_JEZID = new DBColumn();
rPM_JEZID._name = "RPM_JEZID";
rPM_JEZID._type = DBTypes.TINYINT;
rPM_JEZID._is_nullable = false;
rPM_JEZID._friendly_name = "Język";

t.AddColumn(rPM_JEZID);

DBColumn rPM_Nazwa = new DBColumn();
rPM_Nazwa = new DBColumn();
rPM_Nazwa._name = "RPM_Nazwa";
rPM_Nazwa._type = DBTypes.NVARCHAR_50_;
rPM_Nazwa._is_nullable = false;
rPM_Nazwa._friendly_name = "Nazwa";

t.AddColumn(rPM_Nazwa);

// RPM_Opis is NOT NULL with no default, so every insert must supply a value. It holds up to 1000
// characters.
DBColumn rPM_Opis = new DBColumn();
rPM_Opis = new DBColumn();
rPM_Opis._name = "RPM_Opis";
rPM_Opis._type = DBTypes.NVARCHAR_1000_;
rPM_Opis._is_nullable = false;
rPM_Opis._friendly_name = "Opis";

t.AddColumn(rPM_Opis);

DBColumn rPM_Timestamp = new DBColumn();
rPM_Timestamp = new DBColumn();
rPM_Timestamp._name = "RPM_Timestamp";
rPM_Timestamp._type = DBTypes.TIMESTAMP;
rPM_Timestamp._is_nullable = false;
rPM_Timestamp._column_prefix = DBColumnPrefixes.HIDE;
rPM_Timestamp._friendly_name = " Timestamp";

t.AddColumn(rPM_Timestamp);
#endregion
#region Indices
// Only RPM_ID is unique, so the schema accepts several rows for the same RPM_ROPID and RPM_JEZID
// pair.
DBIndex rPM_RodzajePobytowMiedzynarodoweOpisy = new DBIndex();
rPM_RodzajePobytowMiedzynarodoweOpisy = new DBIndex();
rPM_RodzajePobytowMiedzynarodoweOpisy._name = "PK_RPM_RodzajePobytowMiedzynarodoweOpisy";
rPM_RodzajePobytowMiedzynarodoweOpisy._is_unique = true;
rPM_RodzajePobytowMiedzynarodoweOpisy._is_primary_key = true;
rPM_RodzajePobytowMiedzynarodoweOpisy._is_clustered = true;
rPM_RodzajePobytowMiedzynarodoweOpisy._is_constraint = true;
rPM_RodzajePobytowMiedzynarodoweOpisy.AddField(1, "RPM_ID", false, false);

t.AddIndex(rPM_RodzajePobytowMiedzynarodoweOpisy);

#endregion
#region CheckConstraint
new DBCheckConstraint();
#endregion
#region ForeignKey
// Both keys reference tables that this method does not build, so JEZ_Jezyki and ROP_RodzajePobytu
// must exist before the keys are created.
DBForeignKey fK_RPM_RodzajePobytowMiedzynarodoweOpisy_JEZ_Jezyki = new DBForeignKey();
fK_RPM_RodzajePobytowMiedzynarodoweOpisy_JEZ_Jezyki = new DBForeignKey();
fK_RPM_RodzajePobytowMiedzynarodoweOpisy_JEZ_Jezyki._name = "FK_RPM_RodzajePobytowMiedzynarodoweOpisy_JEZ_Jezyki";
fK_RPM_RodzajePobytowMiedzynarodoweOpisy_JEZ_Jezyki._parent_column = "RPM_JEZID";
fK_RPM_RodzajePobytowMiedzynarodoweOpisy_JEZ_Jezyki._referenced_object = "JEZ_Jezyki";
fK_RPM_RodzajePobytowMiedzynarodoweOpisy_JEZ_Jezyki._referenced_column = "JEZ_ID";

t.AddForeignKey(fK_RPM_RodzajePobytowMiedzynarodoweOpisy_JEZ_Jezyki);

DBForeignKey fK_RPM_RodzajePobytowMiedzynarodoweOpisy_ROP_RodzajePobytu = new DBForeignKey();
fK_RPM_RodzajePobytowMiedzynarodoweOpisy_ROP_RodzajePobytu = new DBForeignKey();
fK_RPM_RodzajePobytowMiedzynarodoweOpisy_ROP_RodzajePobytu._name = "FK_RPM_RodzajePobytowMiedzynarodoweOpisy_ROP_RodzajePobytu";
fK_RPM_RodzajePobytowMiedzynarodoweOpisy_ROP_RodzajePobytu._parent_column = "RPM_ROPID";
fK_RPM_RodzajePobytowMiedzynarodoweOpisy_ROP_RodzajePobytu._referenced_object = "ROP_RodzajePobytu";
fK_RPM_RodzajePobytowMiedzynarodoweOpisy_ROP_RodzajePobytu._referenced_column = "ROP_ID";

t.AddForeignKey(fK_RPM_RodzajePobytowMiedzynarodoweOpisy_ROP_RodzajePobytu);

#endregion
return t; }
}
}
