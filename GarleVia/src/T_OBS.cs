
/*
 * Describes one table, OBS_Obszary, as a DBTable value instead of running any SQL. CreateTable
 * fills in six columns, a non-unique index on OBS_MIAID, a clustered primary key on OBS_ID and one
 * foreign key to MIA_Miasta.MIA_ID, then returns the object. Nothing is shared between calls, so
 * each call yields a separate DBTable.
 */
namespace GarleVia
{
	public class T_OBS
{
/// <summary>
/// Column, index and key names are plain strings. The names given to AddField and _parent_column
/// must match the _name of a column added above, or the index or key will name a column the table
/// lacks.
/// </summary>
public static DBTable CreateTable()
{
DBTable t = new DBTable();
t._Name = "OBS_Obszary";
#region Columns
DBColumn oBS_ID = new DBColumn();
oBS_ID = new DBColumn();
oBS_ID._name = "OBS_ID";
oBS_ID._type = DBTypes.INT;
oBS_ID._is_nullable = false;
oBS_ID._column_prefix = DBColumnPrefixes.HIDE;
oBS_ID._friendly_name = "Indeks";
oBS_ID._description = "Identyfikator obszaru.";

t.AddColumn(oBS_ID);

DBColumn oBS_Skrot = new DBColumn();
oBS_Skrot = new DBColumn();
oBS_Skrot._name = "OBS_Skrot";
oBS_Skrot._type = DBTypes.NCHAR_10_;
oBS_Skrot._is_nullable = false;
oBS_Skrot._friendly_name = "Skrót";
oBS_Skrot._description = "Skrót nazwy obszaru.";

t.AddColumn(oBS_Skrot);

DBColumn oBS_Nazwa = new DBColumn();
oBS_Nazwa = new DBColumn();
oBS_Nazwa._name = "OBS_Nazwa";
oBS_Nazwa._type = DBTypes.NVARCHAR_50_;
oBS_Nazwa._is_nullable = false;
oBS_Nazwa._friendly_name = "Nazwa";
oBS_Nazwa._description = "Nazwa obszaru.";

t.AddColumn(oBS_Nazwa);

DBColumn oBS_MIAID = new DBColumn();
oBS_MIAID = new DBColumn();
oBS_MIAID._name = "OBS_MIAID";
oBS_MIAID._type = DBTypes.INT;
oBS_MIAID._is_nullable = false;
oBS_MIAID._friendly_name = "Miasto";
oBS_MIAID._description = "Identyfikator miasta przypisanego do obszaru.";

t.AddColumn(oBS_MIAID);

// No _is_nullable is set, so OBS_Opis keeps whatever DBColumn defaults to, unlike the four columns
// above it.
DBColumn oBS_Opis = new DBColumn();
oBS_Opis = new DBColumn();
oBS_Opis._name = "OBS_Opis";
oBS_Opis._type = DBTypes.NVARCHAR_1000_;
oBS_Opis._friendly_name = "Opis";

t.AddColumn(oBS_Opis);

DBColumn oBS_Timestamp = new DBColumn();
oBS_Timestamp = new DBColumn();
oBS_Timestamp._name = "OBS_Timestamp";
oBS_Timestamp._type = DBTypes.TIMESTAMP;
oBS_Timestamp._is_nullable = false;

t.AddColumn(oBS_Timestamp);
#endregion
#region Indices
// Gives lookups by OBS_MIAID, the foreign key column below, an index. It is not unique, so many
// rows can share one MIAID value.
DBIndex iX_OBS_MIAID = new DBIndex();
iX_OBS_MIAID = new DBIndex();
iX_OBS_MIAID._name = "IX_OBS_MIAID";
iX_OBS_MIAID.AddField(1, "OBS_MIAID", false, false);

t.AddIndex(iX_OBS_MIAID);

DBIndex oBS_Obszary = new DBIndex();
oBS_Obszary = new DBIndex();
oBS_Obszary._name = "PK_OBS_Obszary";
oBS_Obszary._is_unique = true;
oBS_Obszary._is_primary_key = true;
oBS_Obszary._is_clustered = true;
oBS_Obszary._is_constraint = true;
oBS_Obszary.AddField(1, "OBS_ID", false, false);

t.AddIndex(oBS_Obszary);

#endregion
#region CheckConstraint
new DBCheckConstraint();
#endregion
#region ForeignKey
DBForeignKey fK_OBS_Obszary_MIA_Miasta = new DBForeignKey();
fK_OBS_Obszary_MIA_Miasta = new DBForeignKey();
fK_OBS_Obszary_MIA_Miasta._name = "FK_OBS_Obszary_MIA_Miasta";
fK_OBS_Obszary_MIA_Miasta._parent_column = "OBS_MIAID";
fK_OBS_Obszary_MIA_Miasta._referenced_object = "MIA_Miasta";
fK_OBS_Obszary_MIA_Miasta._referenced_column = "MIA_ID";

t.AddForeignKey(fK_OBS_Obszary_MIA_Miasta);

#endregion
return t; }
}
}
