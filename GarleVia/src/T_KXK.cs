/*
 * Builds the DBTable description of KXK_KonXKoc, which links a contractor (KXK_KONID) to a feature
 * (KXK_KOCID) and holds the value in a date, string or numeric column. CreateTable declares the
 * columns, a unique index on the contractor–feature pair, the clustered primary key and foreign
 * keys to both parents, then returns the description.
 */
using System.Data.SqlClient;
using System.Windows.Forms;

using TortaDor;

namespace GarleVia
{
    public class T_KXK
    {
        static public DBTable CreateTable()
        {
            DBTable t = new DBTable();
            t._Name = "KXK_KonXKoc";
            DBColumn col = new DBColumn();
            col = new DBColumn();
            col._name = "KXK_ID";
            col._type = DBTypes.INT;
            col._is_nullable = false;
            t.AddColumn(col);
            col = new DBColumn();
            col._name = "KXK_KONID";
            col._type = DBTypes.INT;
            col._is_nullable = false;
            t.AddColumn(col);
            col = new DBColumn();
            col._name = "KXK_KOCID";
            col._type = DBTypes.INT;
            col._is_nullable = false;
            t.AddColumn(col);
            col = new DBColumn();
            // The three value columns leave _is_nullable unset, unlike the link columns above.
            // Which of them a row fills is decided by whoever writes the row, not by this
            // definition.
            col._name = "KXK_WartoscData";
            col._type = DBTypes.SMALLDATETIME;
            t.AddColumn(col);
            col = new DBColumn();
            col._name = "KXK_WartoscString";
            col._type = DBTypes.NVARCHAR_1000_;
            t.AddColumn(col);
            col = new DBColumn();
            col._name = "KXK_WartoscLiczbowa";
            col._type = DBTypes.DECIMAL_19_6_;
            t.AddColumn(col);
            col = new DBColumn();
            col._name = "KXK_CzyWysylac";
            col._type = DBTypes.BIT;
            col._is_nullable = false;
            // Rows inserted without this flag get 1. It is the only column in this table given
            // DBColumnPrefixes.HIDE.
            col._default_value = "((1))";
            col._column_prefix = DBColumnPrefixes.HIDE;
            col._friendly_name = "Czy wysyłać w synchronizacji w sieci lokali";
            t.AddColumn(col);
            col = new DBColumn();
            col._name = "KXK_Timestamp";
            // Unlike the timestamp columns of the other tables here, KXK_Timestamp does not set
            // _is_nullable to false.
            col._type = DBTypes.TIMESTAMP;
            t.AddColumn(col);
            DBIndex ind = new DBIndex();
            ind = new DBIndex();
            ind._name = "KXK_UnikalnoscCechy";
            // Pair uniqueness means contractor 5 can hold feature 3 in at most one row, so a new
            // value for (5, 3) must update that row. This index, unlike KOS's composite one, does
            // not set _is_constraint.
            ind._is_unique = true;
            ind.AddField(1, "KXK_KONID", false, false);
            ind.AddField(2, "KXK_KOCID", false, false);
            t.AddIndex(ind);
            ind = new DBIndex();
            ind._name = "PK_KXK_KonXKoc";
            ind._is_unique = true;
            ind._is_primary_key = true;
            ind._is_clustered = true;
            ind._is_constraint = true;
            ind.AddField(1, "KXK_ID", false, false);
            t.AddIndex(ind);
            DBCheckConstraint chk = new DBCheckConstraint();
            DBForeignKey fk = new DBForeignKey();
            fk = new DBForeignKey();
            fk._name = "FK_KXK_KonXKoc_KOC_KontrahenciCechy";
            fk._parent_column = "KXK_KOCID";
            fk._referenced_object = "KOC_KontrahenciCechy";
            fk._referenced_column = "KOC_ID";
            t.AddForeignKey(fk);
            fk = new DBForeignKey();
            fk._name = "FK_KXK_KonXKoc_KON_Kontrahenci";
            fk._parent_column = "KXK_KONID";
            fk._referenced_object = "KON_Kontrahenci";
            fk._referenced_column = "KON_ID";
            t.AddForeignKey(fk);
            return t;
        }
    }
}
