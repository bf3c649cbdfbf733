
/*
 * Builds the DBTable description for ROL_RezerwacjeOczekujaceLinijki, with sixteen columns and six
 * foreign keys. Each row hangs from one RON_RezerwacjeOczekujaceNaglowki row through ROL_RONID,
 * which also gets a non-unique index, and points at ROZ_RodzajeZasobow and
 * SWR_SposobyWycenyRezerwacji through NOT NULL columns. The links to KON_Kontrahenci,
 * OPR_Operatorzy and ZAB_Zabiegi use columns with no nullability set. Prices, counts, a date range
 * and a bit flag complete the row, and the primary key is a clustered index on ROL_ID.
 */
namespace GarleVia
{
	public class T_ROL
{
public static DBTable CreateTable()
{
DBTable t = new DBTable();
t._Name = "ROL_RezerwacjeOczekujaceLinijki";
#region Columns
DBColumn rOL_ID = new DBColumn();
rOL_ID = new DBColumn();
rOL_ID._name = "ROL_ID";
rOL_ID._type = DBTypes.BIGINT;
rOL_ID._is_nullable = false;

t.AddColumn(rOL_ID);

// ROL_RONID is BIGINT, and the foreign key below can only be created if RON_ID in the referenced
// table has the same type.
DBColumn rOL_RONID = new DBColumn();
rOL_RONID = new DBColumn();
rOL_RONID._name = "ROL_RONID";
rOL_RONID._type = DBTypes.BIGINT;
rOL_RONID._is_nullable = false;

t.AddColumn(rOL_RONID);

// ROL_KONID, ROL_ZABID and ROL_OPRID set no nullability and keep the DBColumn default. If that
// default allows null, a row can leave a link empty, and a null value is not checked by its
// foreign key.
DBColumn rOL_KONID = new DBColumn();
rOL_KONID = new DBColumn();
rOL_KONID._name = "ROL_KONID";
rOL_KONID._type = DBTypes.INT;

t.AddColumn(rOL_KONID);

DBColumn rOL_ROZID = new DBColumn();
rOL_ROZID = new DBColumn();
rOL_ROZID._name = "ROL_ROZID";
rOL_ROZID._type = DBTypes.INT;
rOL_ROZID._is_nullable = false;

t.AddColumn(rOL_ROZID);

DBColumn rOL_ZABID = new DBColumn();
rOL_ZABID = new DBColumn();
rOL_ZABID._name = "ROL_ZABID";
rOL_ZABID._type = DBTypes.INT;

t.AddColumn(rOL_ZABID);

DBColumn rOL_OPRID = new DBColumn();
rOL_OPRID = new DBColumn();
rOL_OPRID._name = "ROL_OPRID";
rOL_OPRID._type = DBTypes.INT;

t.AddColumn(rOL_OPRID);

// ROL_DataOd and ROL_DataDo are NOT NULL SMALLDATETIME values with minute precision. A time of
// 14:30:40 is stored rounded to 14:31.
DBColumn rOL_DataOd = new DBColumn();
rOL_DataOd = new DBColumn();
rOL_DataOd._name = "ROL_DataOd";
rOL_DataOd._type = DBTypes.SMALLDATETIME;
rOL_DataOd._is_nullable = false;

t.AddColumn(rOL_DataOd);

DBColumn rOL_DataDo = new DBColumn();
rOL_DataDo = new DBColumn();
rOL_DataDo._name = "ROL_DataDo";
rOL_DataDo._type = DBTypes.SMALLDATETIME;
rOL_DataDo._is_nullable = false;

t.AddColumn(rOL_DataDo);

DBColumn rOL_Zyczenia = new DBColumn();
rOL_Zyczenia = new DBColumn();
rOL_Zyczenia._name = "ROL_Zyczenia";
rOL_Zyczenia._type = DBTypes.NVARCHAR_1000_;

t.AddColumn(rOL_Zyczenia);

// ROL_SWRID is TINYINT, so rows here can only point at SWR_SposobyWycenyRezerwacji IDs from 0 to
// 255.
DBColumn rOL_SWRID = new DBColumn();
rOL_SWRID = new DBColumn();
rOL_SWRID._name = "ROL_SWRID";
rOL_SWRID._type = DBTypes.TINYINT;
rOL_SWRID._is_nullable = false;

t.AddColumn(rOL_SWRID);

// Both price columns are DECIMAL with precision 9 and scale 2, so the largest storable value is
// 9999999.99.
DBColumn rOL_Cena = new DBColumn();
rOL_Cena = new DBColumn();
rOL_Cena._name = "ROL_Cena";
rOL_Cena._type = DBTypes.DECIMAL_9_2_;
rOL_Cena._is_nullable = false;

t.AddColumn(rOL_Cena);

DBColumn rOL_UstalonaCenaZaJednostke = new DBColumn();
rOL_UstalonaCenaZaJednostke = new DBColumn();
rOL_UstalonaCenaZaJednostke._name = "ROL_UstalonaCenaZaJednostke";
rOL_UstalonaCenaZaJednostke._type = DBTypes.DECIMAL_9_2_;
rOL_UstalonaCenaZaJednostke._is_nullable = false;

t.AddColumn(rOL_UstalonaCenaZaJednostke);

// As TINYINT, ROL_IloscMiejsc and ROL_IloscPokoi hold 0 to 255. ROL_IloscPokoi stores 1 when an
// insert leaves it out, while ROL_IloscMiejsc has no default and must be given.
DBColumn rOL_IloscMiejsc = new DBColumn();
rOL_IloscMiejsc = new DBColumn();
rOL_IloscMiejsc._name = "ROL_IloscMiejsc";
rOL_IloscMiejsc._type = DBTypes.TINYINT;
rOL_IloscMiejsc._is_nullable = false;

t.AddColumn(rOL_IloscMiejsc);

DBColumn rOL_IloscPokoi = new DBColumn();
rOL_IloscPokoi = new DBColumn();
rOL_IloscPokoi._name = "ROL_IloscPokoi";
rOL_IloscPokoi._type = DBTypes.TINYINT;
rOL_IloscPokoi._is_nullable = false;
rOL_IloscPokoi._default_value = "((1))";

t.AddColumn(rOL_IloscPokoi);

// ROL_CzyWyslane is NOT NULL without a default, so every insert must set it.
DBColumn rOL_CzyWyslane = new DBColumn();
rOL_CzyWyslane = new DBColumn();
rOL_CzyWyslane._name = "ROL_CzyWyslane";
rOL_CzyWyslane._type = DBTypes.BIT;
rOL_CzyWyslane._is_nullable = false;

t.AddColumn(rOL_CzyWyslane);

DBColumn rOL_Timestamp = new DBColumn();
rOL_Timestamp = new DBColumn();
rOL_Timestamp._name = "ROL_Timestamp";
rOL_Timestamp._type = DBTypes.TIMESTAMP;
rOL_Timestamp._is_nullable = false;

t.AddColumn(rOL_Timestamp);
#endregion
#region Indices
// Non-unique index on the header link, so many rows can share one ROL_RONID, and fetching all rows
// of one header can use the index.
DBIndex iX_ROL_RONID = new DBIndex();
iX_ROL_RONID = new DBIndex();
iX_ROL_RONID._name = "IX_ROL_RONID";
iX_ROL_RONID.AddField(1, "ROL_RONID", false, false);

t.AddIndex(iX_ROL_RONID);

DBIndex rOL_RezerwacjeOczekujaceLinijki = new DBIndex();
rOL_RezerwacjeOczekujaceLinijki = new DBIndex();
rOL_RezerwacjeOczekujaceLinijki._name = "PK_ROL_RezerwacjeOczekujaceLinijki";
rOL_RezerwacjeOczekujaceLinijki._is_unique = true;
rOL_RezerwacjeOczekujaceLinijki._is_primary_key = true;
rOL_RezerwacjeOczekujaceLinijki._is_clustered = true;
rOL_RezerwacjeOczekujaceLinijki._is_constraint = true;
rOL_RezerwacjeOczekujaceLinijki.AddField(1, "ROL_ID", false, false);

t.AddIndex(rOL_RezerwacjeOczekujaceLinijki);

#endregion
#region CheckConstraint
new DBCheckConstraint();
#endregion
#region ForeignKey
// Keys are added in the order KON, OPR, RON, ROZ, SWR, ZAB. Each names its parent column by a
// string that must match a column added above.
DBForeignKey fK_ROL_RezerwacjeOczekujaceLinijki_KON_Kontrahenci = new DBForeignKey();
fK_ROL_RezerwacjeOczekujaceLinijki_KON_Kontrahenci = new DBForeignKey();
fK_ROL_RezerwacjeOczekujaceLinijki_KON_Kontrahenci._name = "FK_ROL_RezerwacjeOczekujaceLinijki_KON_Kontrahenci";
fK_ROL_RezerwacjeOczekujaceLinijki_KON_Kontrahenci._parent_column = "ROL_KONID";
fK_ROL_RezerwacjeOczekujaceLinijki_KON_Kontrahenci._referenced_object = "KON_Kontrahenci";
fK_ROL_RezerwacjeOczekujaceLinijki_KON_Kontrahenci._referenced_column = "KON_ID";

t.AddForeignKey(fK_ROL_RezerwacjeOczekujaceLinijki_KON_Kontrahenci);

DBForeignKey fK_ROL_RezerwacjeOczekujaceLinijki_OPR_Operatorzy = new DBForeignKey();
fK_ROL_RezerwacjeOczekujaceLinijki_OPR_Operatorzy = new DBForeignKey();
fK_ROL_RezerwacjeOczekujaceLinijki_OPR_Operatorzy._name = "FK_ROL_RezerwacjeOczekujaceLinijki_OPR_Operatorzy";
fK_ROL_RezerwacjeOczekujaceLinijki_OPR_Operatorzy._parent_column = "ROL_OPRID";
fK_ROL_RezerwacjeOczekujaceLinijki_OPR_Operatorzy._referenced_object = "OPR_Operatorzy";
fK_ROL_RezerwacjeOczekujaceLinijki_OPR_Operatorzy._referenced_column = "OPR_ID";

t.AddForeignKey(fK_ROL_RezerwacjeOczekujaceLinijki_OPR_Operatorzy);

DBForeignKey fK_ROL_RezerwacjeOczekujaceLinijki_RON_RezerwacjeOczekujaceNaglowki = new DBForeignKey();
fK_ROL_RezerwacjeOczekujaceLinijki_RON_RezerwacjeOczekujaceNaglowki = new DBForeignKey();
fK_ROL_RezerwacjeOczekujaceLinijki_RON_RezerwacjeOczekujaceNaglowki._name = "FK_ROL_RezerwacjeOczekujaceLinijki_RON_RezerwacjeOczekujaceNaglowki";
fK_ROL_RezerwacjeOczekujaceLinijki_RON_RezerwacjeOczekujaceNaglowki._parent_column = "ROL_RONID";
fK_ROL_RezerwacjeOczekujaceLinijki_RON_RezerwacjeOczekujaceNaglowki._referenced_object = "RON_RezerwacjeOczekujaceNaglowki";
fK_ROL_RezerwacjeOczekujaceLinijki_RON_RezerwacjeOczekujaceNaglowki._referenced_column = "RON_ID";

t.AddForeignKey(fK_ROL_RezerwacjeOczekujaceLinijki_RON_RezerwacjeOczekujaceNaglowki);

DBForeignKey fK_ROL_RezerwacjeOczekujaceLinijki_ROZ_RodzajeZasobow = new DBForeignKey();
fK_ROL_RezerwacjeOczekujaceLinijki_ROZ_RodzajeZasobow = new DBForeignKey();
fK_ROL_RezerwacjeOczekujaceLinijki_ROZ_RodzajeZasobow._name = "FK_ROL_RezerwacjeOczekujaceLinijki_ROZ_RodzajeZasobow";
fK_ROL_RezerwacjeOczekujaceLinijki_ROZ_RodzajeZasobow._parent_column = "ROL_ROZID";
fK_ROL_RezerwacjeOczekujaceLinijki_ROZ_RodzajeZasobow._referenced_object = "ROZ_RodzajeZasobow";
fK_ROL_RezerwacjeOczekujaceLinijki_ROZ_RodzajeZasobow._referenced_column = "ROZ_ID";

t.AddForeignKey(fK_ROL_RezerwacjeOczekujaceLinijki_ROZ_RodzajeZasobow);

// This key's parent column, ROL_SWRID, is TINYINT, and the next key uses the INT column ROL_ZABID.
// Each referenced ID column must match its type.
DBForeignKey fK_ROL_RezerwacjeOczekujaceLinijki_SWR_SposobyWycenyRezerwacji = new DBForeignKey();
fK_ROL_RezerwacjeOczekujaceLinijki_SWR_SposobyWycenyRezerwacji = new DBForeignKey();
fK_ROL_RezerwacjeOczekujaceLinijki_SWR_SposobyWycenyRezerwacji._name = "FK_ROL_RezerwacjeOczekujaceLinijki_SWR_SposobyWycenyRezerwacji";
fK_ROL_RezerwacjeOczekujaceLinijki_SWR_SposobyWycenyRezerwacji._parent_column = "ROL_SWRID";
fK_ROL_RezerwacjeOczekujaceLinijki_SWR_SposobyWycenyRezerwacji._referenced_object = "SWR_SposobyWycenyRezerwacji";
fK_ROL_RezerwacjeOczekujaceLinijki_SWR_SposobyWycenyRezerwacji._referenced_column = "SWR_ID";

t.AddForeignKey(fK_ROL_RezerwacjeOczekujaceLinijki_SWR_SposobyWycenyRezerwacji);

DBForeignKey fK_ROL_RezerwacjeOczekujaceLinijki_ZAB_Zabiegi = new DBForeignKey();
fK_ROL_RezerwacjeOczekujaceLinijki_ZAB_Zabiegi = new DBForeignKey();
fK_ROL_RezerwacjeOczekujaceLinijki_ZAB_Zabiegi._name = "FK_ROL_RezerwacjeOczekujaceLinijki_ZAB_Zabiegi";
fK_ROL_RezerwacjeOczekujaceLinijki_ZAB_Zabiegi._parent_column = "ROL_ZABID";
fK_ROL_RezerwacjeOczekujaceLinijki_ZAB_Zabiegi._referenced_object = "ZAB_Zabiegi";
fK_ROL_RezerwacjeOczekujaceLinijki_ZAB_Zabiegi._referenced_column = "ZAB_ID";

t.AddForeignKey(fK_ROL_RezerwacjeOczekujaceLinijki_ZAB_Zabiegi);

#endregion
return t; }
}
}
