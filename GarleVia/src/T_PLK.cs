
/*
 * Builds the DBTable description for PLK_Pliki, which holds file content in an IMAGE column
 * together with its name and a PLK_PLRID foreign key to PLR_PlikiRodzaje.PLR_ID. Besides the
 * clustered primary key on PLK_ID, it adds a non-unique index on PLK_Nazwa.
 */
namespace GarleVia
{
	public class T_PLK
{
public static DBTable CreateTable()
{
DBTable t = new DBTable();
t._Name = "PLK_Pliki";
#region Columns
DBColumn pLK_ID = new DBColumn();
pLK_ID = new DBColumn();
pLK_ID._name = "PLK_ID";
pLK_ID._type = DBTypes.INT;
pLK_ID._is_nullable = false;
pLK_ID._column_prefix = DBColumnPrefixes.HIDE;
pLK_ID._friendly_name = "Indeks";
pLK_ID._description = "Identyfikator pliku";

t.AddColumn(pLK_ID);

DBColumn pLK_Nazwa = new DBColumn();
pLK_Nazwa = new DBColumn();
pLK_Nazwa._name = "PLK_Nazwa";
pLK_Nazwa._type = DBTypes.NVARCHAR_255_;
pLK_Nazwa._is_nullable = false;
pLK_Nazwa._friendly_name = "Nazwa";
pLK_Nazwa._description = " Nazwa pliku.";

t.AddColumn(pLK_Nazwa);

DBColumn pLK_PLRID = new DBColumn();
pLK_PLRID = new DBColumn();
pLK_PLRID._name = "PLK_PLRID";
pLK_PLRID._type = DBTypes.INT;
pLK_PLRID._is_nullable = false;
pLK_PLRID._friendly_name = "Rodzaj pliku";
pLK_PLRID._description = "Identyfikator rodzaju pliku.";

t.AddColumn(pLK_PLRID);

// IMAGE is a variable-length binary type, so the whole file content sits in each row. The column
// is NOT NULL, so an empty file needs a zero-length value, not null.
DBColumn pLK_Tresc = new DBColumn();
pLK_Tresc = new DBColumn();
pLK_Tresc._name = "PLK_Tresc";
pLK_Tresc._type = DBTypes.IMAGE;
pLK_Tresc._is_nullable = false;
pLK_Tresc._friendly_name = "Zawartość";
pLK_Tresc._description = "Zawartość pliku.";

t.AddColumn(pLK_Tresc);

// PLK_Hash and PLK_Wersja set no nullability and no friendly name, so both keep the DBColumn
// defaults. Each is an NVARCHAR of up to 256 characters.
DBColumn pLK_Hash = new DBColumn();
pLK_Hash = new DBColumn();
pLK_Hash._name = "PLK_Hash";
pLK_Hash._type = DBTypes.NVARCHAR_256_;

t.AddColumn(pLK_Hash);

DBColumn pLK_Wersja = new DBColumn();
pLK_Wersja = new DBColumn();
pLK_Wersja._name = "PLK_Wersja";
pLK_Wersja._type = DBTypes.NVARCHAR_256_;

t.AddColumn(pLK_Wersja);

DBColumn pLK_Timestamp = new DBColumn();
pLK_Timestamp = new DBColumn();
pLK_Timestamp._name = "PLK_Timestamp";
pLK_Timestamp._type = DBTypes.TIMESTAMP;
pLK_Timestamp._is_nullable = false;

t.AddColumn(pLK_Timestamp);
#endregion
#region Indices
// Not unique, so two rows may share a file name. The index only speeds lookups by PLK_Nazwa.
DBIndex iX_PLK_Nazwa = new DBIndex();
iX_PLK_Nazwa = new DBIndex();
iX_PLK_Nazwa._name = "IX_PLK_Nazwa";
iX_PLK_Nazwa.AddField(1, "PLK_Nazwa", false, false);

t.AddIndex(iX_PLK_Nazwa);

DBIndex pLK_Pliki = new DBIndex();
pLK_Pliki = new DBIndex();
pLK_Pliki._name = "PK_PLK_Pliki";
pLK_Pliki._is_unique = true;
pLK_Pliki._is_primary_key = true;
pLK_Pliki._is_clustered = true;
pLK_Pliki._is_constraint = true;
pLK_Pliki.AddField(1, "PLK_ID", false, false);

t.AddIndex(pLK_Pliki);

#endregion
#region CheckConstraint
new DBCheckConstraint();
#endregion
#region ForeignKey
// The key names its parent column PLK_PLRID by string, which must stay equal to the _name of the
// INT column added above.
DBForeignKey fK_PLK_Pliki_PLR_PlikiRodzaje = new DBForeignKey();
fK_PLK_Pliki_PLR_PlikiRodzaje = new DBForeignKey();
fK_PLK_Pliki_PLR_PlikiRodzaje._name = "FK_PLK_Pliki_PLR_PlikiRodzaje";
fK_PLK_Pliki_PLR_PlikiRodzaje._parent_column = "PLK_PLRID";
fK_PLK_Pliki_PLR_PlikiRodzaje._referenced_object = "PLR_PlikiRodzaje";
fK_PLK_Pliki_PLR_PlikiRodzaje._referenced_column = "PLR_ID";

t.AddForeignKey(fK_PLK_Pliki_PLR_PlikiRodzaje);

#endregion
return t; }
}
}
