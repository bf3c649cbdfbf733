/*
 * Builds the DBTable description of ISH_internetoweSystemyRezerwacjiHistoria, whose rows pair an
 * ISH_ISPID with an ISH_ROZID and record a date, a price and a flag. CreateTable fills the
 * description in one pass and returns it to the caller: columns first, then the clustered primary
 * key on ISH_ID, then the two foreign keys. Every column here is declared non-nullable, so each
 * row must name both parent rows.
 */
using System.Data.SqlClient;
using System.Windows.Forms;

using TortaDor;

namespace GarleVia
{
    public class T_ISH
    {
        static public DBTable CreateTable()
        {
            DBTable t = new DBTable();
            t._Name = "ISH_internetoweSystemyRezerwacjiHistoria";
            DBColumn col = new DBColumn();
            col = new DBColumn();
            col._name = "ISH_ID";
            col._type = DBTypes.INT;
            col._is_nullable = false;
            t.AddColumn(col);
            col = new DBColumn();
            col._name = "ISH_ISPID";
            col._type = DBTypes.INT;
            col._is_nullable = false;
            t.AddColumn(col);
            col = new DBColumn();
            col._name = "ISH_ROZID";
            col._type = DBTypes.INT;
            col._is_nullable = false;
            t.AddColumn(col);
            col = new DBColumn();
            col._name = "ISH_Data";
            col._type = DBTypes.SMALLDATETIME;
            col._is_nullable = false;
            t.AddColumn(col);
            col = new DBColumn();
            col._name = "ISH_Cena";
            col._type = DBTypes.DECIMAL_19_2_;
            col._is_nullable = false;
            t.AddColumn(col);
            col = new DBColumn();
            col._name = "ISH_CzyWyslane";
            col._type = DBTypes.BIT;
            col._is_nullable = false;
            t.AddColumn(col);
            col = new DBColumn();
            col._name = "ISH_Timestamp";
            col._type = DBTypes.TIMESTAMP;
            col._is_nullable = false;
            t.AddColumn(col);
            DBIndex ind = new DBIndex();
            ind = new DBIndex();
            ind._name = "PK_ISH_internetoweSystemyRezerwacjiHistoria";
            ind._is_unique = true;
            ind._is_primary_key = true;
            ind._is_clustered = true;
            ind._is_constraint = true;
            // ISH_ID alone forms the clustered key. Rows with the same ISH_ISPID, ISH_ROZID and
            // date are told apart only by ISH_ID.
            ind.AddField(1, "ISH_ID", false, false);
            t.AddIndex(ind);
            DBCheckConstraint chk = new DBCheckConstraint();
            DBForeignKey fk = new DBForeignKey();
            fk = new DBForeignKey();
            // Under this key ISH_ISPID must hold an ISP_ID that exists in
            // ISP_InternetoweSystemyRezerwacjiPolaczenia. Because the column is non-nullable, no
            // history row can exist without such a parent.
            fk._name = "FK_ISH_internetoweSystemyRezerwacjiHistoria_ISP_InternetoweSystemyRezerwacjiPolaczenia";
            fk._parent_column = "ISH_ISPID";
            fk._referenced_object = "ISP_InternetoweSystemyRezerwacjiPolaczenia";
            fk._referenced_column = "ISP_ID";
            t.AddForeignKey(fk);
            fk = new DBForeignKey();
            // The same rule applies to ISH_ROZID against ROZ_RodzajeZasobow.ROZ_ID.
            fk._name = "FK_ISH_internetoweSystemyRezerwacjiHistoria_ROZ_RodzajeZasobow";
            fk._parent_column = "ISH_ROZID";
            fk._referenced_object = "ROZ_RodzajeZasobow";
            fk._referenced_column = "ROZ_ID";
            t.AddForeignKey(fk);
            return t;
        }
    }
}
