
/*
 * Builds the DBTable description for RXU_RopXUdh, a link table. Each row joins one
 * ROP_RodzajePobytu entry to one UDH_UslugiDodatkoweHotel entry, with a quantity and a bit flag
 * for that pair. Both link columns are NOT NULL foreign keys, and the clustered primary key on
 * RXU_ID is the only index.
 */
namespace GarleVia
{
	public class T_RXU
{
public static DBTable CreateTable()
{
DBTable t = new DBTable();
t._Name = "RXU_RopXUdh";
#region Columns
DBColumn rXU_ID = new DBColumn();
rXU_ID = new DBColumn();
rXU_ID._name = "RXU_ID";
rXU_ID._type = DBTypes.INT;
rXU_ID._is_nullable = false;
rXU_ID._column_prefix = DBColumnPrefixes.HIDE;
rXU_ID._friendly_name = " ID";

t.AddColumn(rXU_ID);

// RXU_ROPID and RXU_UDHID carry friendly names and descriptions but no HIDE prefix, unlike RXU_ID.
DBColumn rXU_ROPID = new DBColumn();
rXU_ROPID = new DBColumn();
rXU_ROPID._name = "RXU_ROPID";
rXU_ROPID._type = DBTypes.INT;
rXU_ROPID._is_nullable = false;
rXU_ROPID._friendly_name = "Rodzaj pobytu";
rXU_ROPID._description = "Identyfikator rodzaju pobytu";

t.AddColumn(rXU_ROPID);

DBColumn rXU_UDHID = new DBColumn();
rXU_UDHID = new DBColumn();
rXU_UDHID._name = "RXU_UDHID";
rXU_UDHID._type = DBTypes.INT;
rXU_UDHID._is_nullable = false;
rXU_UDHID._friendly_name = "Usługa dodatkowa";
rXU_UDHID._description = "Identyfikator usługi dodatkowej";

t.AddColumn(rXU_UDHID);

// DECIMAL with precision 9 and scale 3, so a quantity of 2.5 is stored as 2.500 and the largest
// value is 999999.999.
DBColumn rXU_Ilosc = new DBColumn();
rXU_Ilosc = new DBColumn();
rXU_Ilosc._name = "RXU_Ilosc";
rXU_Ilosc._type = DBTypes.DECIMAL_9_3_;
rXU_Ilosc._is_nullable = false;
rXU_Ilosc._friendly_name = "Ilość usługi dodatkowej";
rXU_Ilosc._description = "Ilość usługi dodatkowej";

t.AddColumn(rXU_Ilosc);

DBColumn rXU_CzyDlaKazdejOsoby = new DBColumn();
rXU_CzyDlaKazdejOsoby = new DBColumn();
rXU_CzyDlaKazdejOsoby._name = "RXU_CzyDlaKazdejOsoby";
rXU_CzyDlaKazdejOsoby._type = DBTypes.BIT;
rXU_CzyDlaKazdejOsoby._is_nullable = false;
// The default ((0)) means an insert that omits RXU_CzyDlaKazdejOsoby stores 0. The friendly name
// and description below hold the same text.
rXU_CzyDlaKazdejOsoby._default_value = "((0))";
rXU_CzyDlaKazdejOsoby._friendly_name = "Czy usługa dla każdej osoby ?";
rXU_CzyDlaKazdejOsoby._description = "Czy usługa dla każdej osoby ?";

t.AddColumn(rXU_CzyDlaKazdejOsoby);

DBColumn rXU_Timestamp = new DBColumn();
rXU_Timestamp = new DBColumn();
rXU_Timestamp._name = "RXU_Timestamp";
rXU_Timestamp._type = DBTypes.TIMESTAMP;
rXU_Timestamp._is_nullable = false;

t.AddColumn(rXU_Timestamp);
#endregion
#region Indices
// Only RXU_ID is unique, so the same RXU_ROPID and RXU_UDHID pair may appear in several rows.
DBIndex rXU_RopXUdh = new DBIndex();
rXU_RopXUdh = new DBIndex();
rXU_RopXUdh._name = "PK_RXU_RopXUdh";
rXU_RopXUdh._is_unique = true;
rXU_RopXUdh._is_primary_key = true;
rXU_RopXUdh._is_clustered = true;
rXU_RopXUdh._is_constraint = true;
rXU_RopXUdh.AddField(1, "RXU_ID", false, false);

t.AddIndex(rXU_RopXUdh);

#endregion
#region CheckConstraint
new DBCheckConstraint();
#endregion
#region ForeignKey
// Both parent columns are INT, so ROP_ID and UDH_ID must be INT as well. Their tables are not
// built by this method and must exist before these keys are created.
DBForeignKey fK_RXU_RopXUdh_ROP_RodzajePobytu = new DBForeignKey();
fK_RXU_RopXUdh_ROP_RodzajePobytu = new DBForeignKey();
fK_RXU_RopXUdh_ROP_RodzajePobytu._name = "FK_RXU_RopXUdh_ROP_RodzajePobytu";
fK_RXU_RopXUdh_ROP_RodzajePobytu._parent_column = "RXU_ROPID";
fK_RXU_RopXUdh_ROP_RodzajePobytu._referenced_object = "ROP_RodzajePobytu";
fK_RXU_RopXUdh_ROP_RodzajePobytu._referenced_column = "ROP_ID";

t.AddForeignKey(fK_RXU_RopXUdh_ROP_RodzajePobytu);

DBForeignKey fK_RXU_RopXUdh_UDH_UslugiDodatkoweHotel = new DBForeignKey();
fK_RXU_RopXUdh_UDH_UslugiDodatkoweHotel = new DBForeignKey();
fK_RXU_RopXUdh_UDH_UslugiDodatkoweHotel._name = "FK_RXU_RopXUdh_UDH_UslugiDodatkoweHotel";
fK_RXU_RopXUdh_UDH_UslugiDodatkoweHotel._parent_column = "RXU_UDHID";
fK_RXU_RopXUdh_UDH_UslugiDodatkoweHotel._referenced_object = "UDH_UslugiDodatkoweHotel";
fK_RXU_RopXUdh_UDH_UslugiDodatkoweHotel._referenced_column = "UDH_ID";

t.AddForeignKey(fK_RXU_RopXUdh_UDH_UslugiDodatkoweHotel);

#endregion
return t; }
}
}
