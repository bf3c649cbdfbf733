
/*
 * Builds the DBTable description for RZW_RezerwacjeWiadomosci. Each row holds one NVARCHAR(MAX)
 * text tied to an RZN_RezerwacjeNaglowki row, and through two columns with no nullability set, to
 * RZL_RezerwacjeLinijki and RZM_RezerwacjeMeldunki rows. Three SMALLDATETIME columns sit beside
 * the text, and RZW_OPRID has no foreign key in this table. Besides the clustered primary key, it
 * adds a non-unique index on RZW_RZNID.
 */
namespace GarleVia
{
	public class T_RZW
{
public static DBTable CreateTable()
{
DBTable t = new DBTable();
t._Name = "RZW_RezerwacjeWiadomosci";
#region Columns
DBColumn rZW_ID = new DBColumn();
rZW_ID = new DBColumn();
rZW_ID._name = "RZW_ID";
rZW_ID._type = DBTypes.BIGINT;
rZW_ID._is_nullable = false;

t.AddColumn(rZW_ID);

// RZW_RZNID is NOT NULL, so every row must name a header row. Both the index and the last key
// below use it.
DBColumn rZW_RZNID = new DBColumn();
rZW_RZNID = new DBColumn();
rZW_RZNID._name = "RZW_RZNID";
rZW_RZNID._type = DBTypes.BIGINT;
rZW_RZNID._is_nullable = false;

t.AddColumn(rZW_RZNID);

// RZW_RZLID and RZW_RZMID set no nullability and keep the DBColumn default. If null is allowed, a
// row can be linked to neither, and a null value is not checked against the referenced table.
DBColumn rZW_RZLID = new DBColumn();
rZW_RZLID = new DBColumn();
rZW_RZLID._name = "RZW_RZLID";
rZW_RZLID._type = DBTypes.BIGINT;

t.AddColumn(rZW_RZLID);

DBColumn rZW_RZMID = new DBColumn();
rZW_RZMID = new DBColumn();
rZW_RZMID._name = "RZW_RZMID";
rZW_RZMID._type = DBTypes.BIGINT;

t.AddColumn(rZW_RZMID);

DBColumn rZW_TrescWiadomosci = new DBColumn();
rZW_TrescWiadomosci = new DBColumn();
rZW_TrescWiadomosci._name = "RZW_TrescWiadomosci";
// NVARCHAR_MAX_ sets no fixed length in the column definition. The column is NOT NULL with no
// default, so every insert needs a text value.
rZW_TrescWiadomosci._type = DBTypes.NVARCHAR_MAX_;
rZW_TrescWiadomosci._is_nullable = false;

t.AddColumn(rZW_TrescWiadomosci);

// The three date columns set no nullability, so they keep the DBColumn default, and they store
// values to the minute.
DBColumn rZW_Wpisano = new DBColumn();
rZW_Wpisano = new DBColumn();
rZW_Wpisano._name = "RZW_Wpisano";
rZW_Wpisano._type = DBTypes.SMALLDATETIME;

t.AddColumn(rZW_Wpisano);

DBColumn rZW_Dostarczono = new DBColumn();
rZW_Dostarczono = new DBColumn();
rZW_Dostarczono._name = "RZW_Dostarczono";
rZW_Dostarczono._type = DBTypes.SMALLDATETIME;

t.AddColumn(rZW_Dostarczono);

DBColumn rZW_Wyswietlono = new DBColumn();
rZW_Wyswietlono = new DBColumn();
rZW_Wyswietlono._name = "RZW_Wyswietlono";
rZW_Wyswietlono._type = DBTypes.SMALLDATETIME;

t.AddColumn(rZW_Wyswietlono);

// RZW_OPRID is NOT NULL, but no foreign key below uses it, so this schema does not check its
// values against any other table.
DBColumn rZW_OPRID = new DBColumn();
rZW_OPRID = new DBColumn();
rZW_OPRID._name = "RZW_OPRID";
rZW_OPRID._type = DBTypes.INT;
rZW_OPRID._is_nullable = false;

t.AddColumn(rZW_OPRID);

DBColumn rZW_Timestamp = new DBColumn();
rZW_Timestamp = new DBColumn();
rZW_Timestamp._name = "RZW_Timestamp";
rZW_Timestamp._type = DBTypes.TIMESTAMP;
rZW_Timestamp._is_nullable = false;

t.AddColumn(rZW_Timestamp);
#endregion
#region Indices
// Non-unique, so a header row can have many rows here. The field indexed is RZW_RZNID.
DBIndex iX_RZM_RZNID = new DBIndex();
iX_RZM_RZNID = new DBIndex();
iX_RZM_RZNID._name = "IX_RZM_RZNID";
iX_RZM_RZNID.AddField(1, "RZW_RZNID", false, false);

t.AddIndex(iX_RZM_RZNID);

DBIndex rZW_RezerwacjeWiadomosci = new DBIndex();
rZW_RezerwacjeWiadomosci = new DBIndex();
rZW_RezerwacjeWiadomosci._name = "PK_RZW_RezerwacjeWiadomosci";
rZW_RezerwacjeWiadomosci._is_unique = true;
rZW_RezerwacjeWiadomosci._is_primary_key = true;
rZW_RezerwacjeWiadomosci._is_clustered = true;
rZW_RezerwacjeWiadomosci._is_constraint = true;
rZW_RezerwacjeWiadomosci.AddField(1, "RZW_ID", false, false);

t.AddIndex(rZW_RezerwacjeWiadomosci);

#endregion
#region CheckConstraint
new DBCheckConstraint();
#endregion
#region ForeignKey
// Keys are added in the order RZL, RZM, RZN. All three parent columns are BIGINT, so the
// referenced ID columns must be BIGINT too.
DBForeignKey fK_RZW_RezerwacjeWiadomosci_RZL_RezerwacjeLinijki = new DBForeignKey();
fK_RZW_RezerwacjeWiadomosci_RZL_RezerwacjeLinijki = new DBForeignKey();
fK_RZW_RezerwacjeWiadomosci_RZL_RezerwacjeLinijki._name = "FK_RZW_RezerwacjeWiadomosci_RZL_RezerwacjeLinijki";
fK_RZW_RezerwacjeWiadomosci_RZL_RezerwacjeLinijki._parent_column = "RZW_RZLID";
fK_RZW_RezerwacjeWiadomosci_RZL_RezerwacjeLinijki._referenced_object = "RZL_RezerwacjeLinijki";
fK_RZW_RezerwacjeWiadomosci_RZL_RezerwacjeLinijki._referenced_column = "RZL_ID";

t.AddForeignKey(fK_RZW_RezerwacjeWiadomosci_RZL_RezerwacjeLinijki);

DBForeignKey fK_RZW_RezerwacjeWiadomosci_RZM_RezerwacjeMeldunki = new DBForeignKey();
fK_RZW_RezerwacjeWiadomosci_RZM_RezerwacjeMeldunki = new DBForeignKey();
fK_RZW_RezerwacjeWiadomosci_RZM_RezerwacjeMeldunki._name = "FK_RZW_RezerwacjeWiadomosci_RZM_RezerwacjeMeldunki";
fK_RZW_RezerwacjeWiadomosci_RZM_RezerwacjeMeldunki._parent_column = "RZW_RZMID";
fK_RZW_RezerwacjeWiadomosci_RZM_RezerwacjeMeldunki._referenced_object = "RZM_RezerwacjeMeldunki";
fK_RZW_RezerwacjeWiadomosci_RZM_RezerwacjeMeldunki._referenced_column = "RZM_ID";

t.AddForeignKey(fK_RZW_RezerwacjeWiadomosci_RZM_RezerwacjeMeldunki);

DBForeignKey fK_RZW_RezerwacjeWiadomosci_RZN_RezerwacjeNaglowki = new DBForeignKey();
fK_RZW_RezerwacjeWiadomosci_RZN_RezerwacjeNaglowki = new DBForeignKey();
fK_RZW_RezerwacjeWiadomosci_RZN_RezerwacjeNaglowki._name = "FK_RZW_RezerwacjeWiadomosci_RZN_RezerwacjeNaglowki";
fK_RZW_RezerwacjeWiadomosci_RZN_RezerwacjeNaglowki._parent_column = "RZW_RZNID";
fK_RZW_RezerwacjeWiadomosci_RZN_RezerwacjeNaglowki._referenced_object = "RZN_RezerwacjeNaglowki";
fK_RZW_RezerwacjeWiadomosci_RZN_RezerwacjeNaglowki._referenced_column = "RZN_ID";

t.AddForeignKey(fK_RZW_RezerwacjeWiadomosci_RZN_RezerwacjeNaglowki);

#endregion
return t; }
}
}
