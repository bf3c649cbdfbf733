/*
 * Builds a description of the OXR_OhnXRoz table. Each row links a row of
 * OHN_OfertyHoteloweNaglowki to a row of ROZ_RodzajeZasobow and gives that link a gross price and
 * an order value. CreateTable adds six columns, a clustered primary key on OXR_ID and two foreign
 * keys to a new DBTable, then returns it. It holds no state between calls.
 */
using System.Windows.Forms;
using TortaDor;

namespace GarleVia
{
    public class T_OXR //OfertyHoteloweNaglowkiRodzajeZasobów
    {
        #region Prototypy
        public static DBTable CreateTable()
        {
            DBTable table1 = new DBTable();
            table1._Name = "OXR_OhnXRoz";

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                column1._name = "OXR_ID";
                column1._type = DBTypes.INT;
                column1._is_nullable = false;
                column1._column_prefix = DBColumnPrefixes.HIDE; ;
                column1._friendly_name = "ID";
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                // OXR_OHNID and OXR_ROZID are both required. No unique index is added over them,
                // so the same OHNID and ROZID pair may appear in more than one row.
                column1._name = "OXR_OHNID";
                column1._type = DBTypes.INT;
                column1._is_nullable = false;
                column1._friendly_name = "Oferta hotelowa";
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                column1._name = "OXR_ROZID";
                column1._type = DBTypes.INT;
                column1._is_nullable = false;
                column1._friendly_name = "Rodzaj zasobu";                
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                column1._name = "OXR_CenaBrutto";
                column1._type = DBTypes.DECIMAL_9_2_;
                column1._is_nullable = false;
                // OXR_CenaBrutto defaults to 0 through SQL text, so a row inserted without a price
                // carries 0 rather than failing the non-null rule.
                column1._default_value = "((0))";
                column1._friendly_name = "Cena brutto";
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                column1._name = "OXR_Kolejnosc";
                // OXR_Kolejnosc is required and has no default, so, unlike the price, every insert
                // must supply it.
                column1._type = DBTypes.TINYINT;
                column1._is_nullable = false;
                column1._friendly_name = "Kolejność";
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                column1._name = "OXR_Timestamp";
                column1._type = DBTypes.TIMESTAMP;
                column1._is_nullable = false;
                table1.AddColumn(column1);
            }

            {
                DBIndex index1 = new DBIndex();
                index1 = new DBIndex();
                index1._name = "PK_OXR_OhnXRoz";
                index1._is_unique = true;
                index1._is_primary_key = true;
                index1._is_clustered = true;
                index1._is_constraint = true;
                // OXR_ID alone is the clustered primary key, so it must differ on every row.
                index1.AddField(1, "OXR_ID", false, false);
                table1.AddIndex(index1);
            }

            {
                DBCheckConstraint check1 = new DBCheckConstraint();
            }

            {
                DBForeignKey fk1 = new DBForeignKey();
                fk1 = new DBForeignKey();
                fk1._name = "FK_OXR_OhnXRoz_OHN_OfertyHandloweNaglowki";
                // OXR_OHNID must match an existing OHN_OfertyHoteloweNaglowki.OHN_ID.
                fk1._parent_column = "OXR_OHNID";
                fk1._referenced_object = "OHN_OfertyHoteloweNaglowki";
                fk1._referenced_column = "OHN_ID";
                table1.AddForeignKey(fk1);
            }

            {
                DBForeignKey fk1 = new DBForeignKey();
                fk1 = new DBForeignKey();
                fk1._name = "FK_OXR_OhnXRoz_ROZ_RodzajeZasobow";
                // OXR_ROZID must match an existing ROZ_RodzajeZasobow.ROZ_ID. With both keys in
                // place, a row cannot point at an OHN or ROZ row that does not exist.
                fk1._parent_column = "OXR_ROZID";
                fk1._referenced_object = "ROZ_RodzajeZasobow";
                fk1._referenced_column = "ROZ_ID";
                table1.AddForeignKey(fk1);
            }

            return table1;
        }
        #endregion
    }
}
