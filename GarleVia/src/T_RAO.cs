
/*
 * Builds the DBTable description for RAO_RachunkiOdroczone, a table of eleven columns keyed by a
 * BIGINT RAO_ID. Each row points through foreign keys to one DSR_DokumentySprzedazyRachunki row,
 * one KON_Kontrahenci row and one OPR_Operatorzy row, and it carries dates, an amount and a bit
 * flag. Besides the clustered primary key, it adds four indexes: a unique one on RAO_DSRID and
 * plain ones on RAO_ZaplaconoDnia, RAO_KONID and RAO_OPRID.
 */
namespace GarleVia
{
	public class T_RAO
{
public static DBTable CreateTable()
{
DBTable t = new DBTable();
t._Name = "RAO_RachunkiOdroczone";
#region Columns
DBColumn rAO_ID = new DBColumn();
rAO_ID = new DBColumn();
rAO_ID._name = "RAO_ID";
rAO_ID._type = DBTypes.BIGINT;
rAO_ID._is_nullable = false;

t.AddColumn(rAO_ID);

DBColumn rAO_DSRID = new DBColumn();
rAO_DSRID = new DBColumn();
rAO_DSRID._name = "RAO_DSRID";
rAO_DSRID._type = DBTypes.BIGINT;
rAO_DSRID._is_nullable = false;

t.AddColumn(rAO_DSRID);

// SMALLDATETIME stores values only to the minute, so seconds given for this column and the two
// other date columns are rounded away.
DBColumn rAO_DataPrzeniesienia = new DBColumn();
rAO_DataPrzeniesienia = new DBColumn();
rAO_DataPrzeniesienia._name = "RAO_DataPrzeniesienia";
rAO_DataPrzeniesienia._type = DBTypes.SMALLDATETIME;
rAO_DataPrzeniesienia._is_nullable = false;

t.AddColumn(rAO_DataPrzeniesienia);

DBColumn rAO_OPRID = new DBColumn();
rAO_OPRID = new DBColumn();
rAO_OPRID._name = "RAO_OPRID";
rAO_OPRID._type = DBTypes.INT;
rAO_OPRID._is_nullable = false;

t.AddColumn(rAO_OPRID);

// RAO_Uwagi is NOT NULL and has no default, so every insert has to supply some text here; null is
// rejected.
DBColumn rAO_Uwagi = new DBColumn();
rAO_Uwagi = new DBColumn();
rAO_Uwagi._name = "RAO_Uwagi";
rAO_Uwagi._type = DBTypes.NVARCHAR_1000_;
rAO_Uwagi._is_nullable = false;

t.AddColumn(rAO_Uwagi);

DBColumn rAO_TerminZaplaty = new DBColumn();
rAO_TerminZaplaty = new DBColumn();
rAO_TerminZaplaty._name = "RAO_TerminZaplaty";
rAO_TerminZaplaty._type = DBTypes.SMALLDATETIME;
rAO_TerminZaplaty._is_nullable = false;

t.AddColumn(rAO_TerminZaplaty);

DBColumn rAO_KONID = new DBColumn();
rAO_KONID = new DBColumn();
rAO_KONID._name = "RAO_KONID";
rAO_KONID._type = DBTypes.INT;
rAO_KONID._is_nullable = false;

t.AddColumn(rAO_KONID);

// RAO_ZaplaconoDnia and RAO_Kwota set no nullability, so they keep the DBColumn default. Every
// other column in this table is NOT NULL.
DBColumn rAO_ZaplaconoDnia = new DBColumn();
rAO_ZaplaconoDnia = new DBColumn();
rAO_ZaplaconoDnia._name = "RAO_ZaplaconoDnia";
rAO_ZaplaconoDnia._type = DBTypes.SMALLDATETIME;

t.AddColumn(rAO_ZaplaconoDnia);

// Precision 19 with scale 2 leaves 17 digits before the point; 123456789.99, for example, fits
// with room to spare.
DBColumn rAO_Kwota = new DBColumn();
rAO_Kwota = new DBColumn();
rAO_Kwota._name = "RAO_Kwota";
rAO_Kwota._type = DBTypes.DECIMAL_19_2_;

t.AddColumn(rAO_Kwota);

// Unlike OPP_CzyWyslane, this flag has no _default_value, so each insert has to give it a value.
DBColumn rAO_CzyWyslane = new DBColumn();
rAO_CzyWyslane = new DBColumn();
rAO_CzyWyslane._name = "RAO_CzyWyslane";
rAO_CzyWyslane._type = DBTypes.BIT;
rAO_CzyWyslane._is_nullable = false;

t.AddColumn(rAO_CzyWyslane);

DBColumn rAO_Timestamp = new DBColumn();
rAO_Timestamp = new DBColumn();
rAO_Timestamp._name = "RAO_Timestamp";
rAO_Timestamp._type = DBTypes.TIMESTAMP;
rAO_Timestamp._is_nullable = false;

t.AddColumn(rAO_Timestamp);
#endregion
#region Indices
// Indexes RAO_ZaplaconoDnia so that queries filtering by that column can use it. It is not unique.
DBIndex iX_RAO_DataZaplaty = new DBIndex();
iX_RAO_DataZaplaty = new DBIndex();
iX_RAO_DataZaplaty._name = "IX_RAO_DataZaplaty";
iX_RAO_DataZaplaty.AddField(1, "RAO_ZaplaconoDnia", false, false);

t.AddIndex(iX_RAO_DataZaplaty);

// Unique, so at most one row may hold a given RAO_DSRID value. Together with the foreign key
// below, each referenced DSR_DokumentySprzedazyRachunki row has zero or one row here.
DBIndex iX_RAO_DSRID = new DBIndex();
iX_RAO_DSRID = new DBIndex();
iX_RAO_DSRID._name = "IX_RAO_DSRID";
iX_RAO_DSRID._is_unique = true;
iX_RAO_DSRID.AddField(1, "RAO_DSRID", false, false);

t.AddIndex(iX_RAO_DSRID);

DBIndex iX_RAO_KONID = new DBIndex();
iX_RAO_KONID = new DBIndex();
iX_RAO_KONID._name = "IX_RAO_KONID";
iX_RAO_KONID.AddField(1, "RAO_KONID", false, false);

t.AddIndex(iX_RAO_KONID);

DBIndex iX_RAO_OPRID = new DBIndex();
iX_RAO_OPRID = new DBIndex();
iX_RAO_OPRID._name = "IX_RAO_OPRID";
iX_RAO_OPRID.AddField(1, "RAO_OPRID", false, false);

t.AddIndex(iX_RAO_OPRID);

DBIndex rAO_RachunkiOdroczone = new DBIndex();
rAO_RachunkiOdroczone = new DBIndex();
rAO_RachunkiOdroczone._name = "PK_RAO_RachunkiOdroczone";
rAO_RachunkiOdroczone._is_unique = true;
rAO_RachunkiOdroczone._is_primary_key = true;
rAO_RachunkiOdroczone._is_clustered = true;
rAO_RachunkiOdroczone._is_constraint = true;
rAO_RachunkiOdroczone.AddField(1, "RAO_ID", false, false);

t.AddIndex(rAO_RachunkiOdroczone);

#endregion
#region CheckConstraint
new DBCheckConstraint();
#endregion
#region ForeignKey
// Each key's _parent_column must match a column name above. Its type (BIGINT for RAO_DSRID, INT
// for RAO_KONID and RAO_OPRID) must match the referenced ID column for the key to be created.
DBForeignKey fK_RAO_RachunkiOdroczone_DSR_DokumentySprzedazyRachunki = new DBForeignKey();
fK_RAO_RachunkiOdroczone_DSR_DokumentySprzedazyRachunki = new DBForeignKey();
fK_RAO_RachunkiOdroczone_DSR_DokumentySprzedazyRachunki._name = "FK_RAO_RachunkiOdroczone_DSR_DokumentySprzedazyRachunki";
fK_RAO_RachunkiOdroczone_DSR_DokumentySprzedazyRachunki._parent_column = "RAO_DSRID";
fK_RAO_RachunkiOdroczone_DSR_DokumentySprzedazyRachunki._referenced_object = "DSR_DokumentySprzedazyRachunki";
fK_RAO_RachunkiOdroczone_DSR_DokumentySprzedazyRachunki._referenced_column = "DSR_ID";

t.AddForeignKey(fK_RAO_RachunkiOdroczone_DSR_DokumentySprzedazyRachunki);

DBForeignKey fK_RAO_RachunkiOdroczone_KON_Kontrahenci = new DBForeignKey();
fK_RAO_RachunkiOdroczone_KON_Kontrahenci = new DBForeignKey();
fK_RAO_RachunkiOdroczone_KON_Kontrahenci._name = "FK_RAO_RachunkiOdroczone_KON_Kontrahenci";
fK_RAO_RachunkiOdroczone_KON_Kontrahenci._parent_column = "RAO_KONID";
fK_RAO_RachunkiOdroczone_KON_Kontrahenci._referenced_object = "KON_Kontrahenci";
fK_RAO_RachunkiOdroczone_KON_Kontrahenci._referenced_column = "KON_ID";

t.AddForeignKey(fK_RAO_RachunkiOdroczone_KON_Kontrahenci);

DBForeignKey fK_RAO_RachunkiOdroczone_OPR_Operatorzy = new DBForeignKey();
fK_RAO_RachunkiOdroczone_OPR_Operatorzy = new DBForeignKey();
fK_RAO_RachunkiOdroczone_OPR_Operatorzy._name = "FK_RAO_RachunkiOdroczone_OPR_Operatorzy";
fK_RAO_RachunkiOdroczone_OPR_Operatorzy._parent_column = "RAO_OPRID";
fK_RAO_RachunkiOdroczone_OPR_Operatorzy._referenced_object = "OPR_Operatorzy";
fK_RAO_RachunkiOdroczone_OPR_Operatorzy._referenced_column = "OPR_ID";

t.AddForeignKey(fK_RAO_RachunkiOdroczone_OPR_Operatorzy);

#endregion
return t; }
}
}
