/*
 * Builds the DBTable description of MAT_MarzeTransferowe. Each row ties two LOK_Lokale rows
 * (MAT_LOKIDWydajacy and MAT_LOKIDPrzyjmujacy) to a date range, a document group, a category and a
 * MAT_ProcentNarzutu value. CreateTable adds the columns, the clustered primary key on MAT_ID and
 * four foreign keys, two of them into LOK_Lokale, and returns the description.
 */
using System.Data.SqlClient;
using System.Windows.Forms;

using TortaDor;

namespace GarleVia
{
    public class T_MAT
    {
        static public DBTable CreateTable()
        {
            DBTable t = new DBTable();
            t._Name = "MAT_MarzeTransferowe";
            DBColumn col = new DBColumn();
            col = new DBColumn();
            col._name = "MAT_ID";
            col._type = DBTypes.INT;
            col._is_nullable = false;
            t.AddColumn(col);
            col = new DBColumn();
            col._name = "MAT_Nazwa";
            col._type = DBTypes.VARCHAR_50_;
            col._is_nullable = false;
            t.AddColumn(col);
            col = new DBColumn();
            col._name = "MAT_LOKIDWydajacy";
            col._type = DBTypes.INT;
            col._is_nullable = false;
            t.AddColumn(col);
            col = new DBColumn();
            col._name = "MAT_LOKIDPrzyjmujacy";
            col._type = DBTypes.INT;
            col._is_nullable = false;
            t.AddColumn(col);
            col = new DBColumn();
            col._name = "MAT_DataOd";
            col._type = DBTypes.SMALLDATETIME;
            col._is_nullable = false;
            t.AddColumn(col);
            col = new DBColumn();
            // MAT_DataOd and MAT_DataDo are both required, so every row carries both ends of its
            // range.
            col._name = "MAT_DataDo";
            col._type = DBTypes.SMALLDATETIME;
            col._is_nullable = false;
            t.AddColumn(col);
            col = new DBColumn();
            col._name = "MAT_DOGID";
            // MAT_DOGID is SMALLINT, so DOG_DokumentyGrupy.DOG_ID must also be SMALLINT for the
            // foreign key below to match.
            col._type = DBTypes.SMALLINT;
            t.AddColumn(col);
            col = new DBColumn();
            col._name = "MAT_KATID";
            col._type = DBTypes.INT;
            // MAT_DOGID and MAT_KATID leave _is_nullable unset, unlike every other column in this
            // table.
            t.AddColumn(col);
            col = new DBColumn();
            col._name = "MAT_ProcentNarzutu";
            col._type = DBTypes.DECIMAL_9_4_;
            col._is_nullable = false;
            t.AddColumn(col);
            col = new DBColumn();
            col._name = "MAT_Timestamp";
            col._type = DBTypes.TIMESTAMP;
            col._is_nullable = false;
            t.AddColumn(col);
            DBIndex ind = new DBIndex();
            ind = new DBIndex();
            ind._name = "PK_MAT_MarzeTransferowe";
            ind._is_unique = true;
            ind._is_primary_key = true;
            ind._is_clustered = true;
            ind._is_constraint = true;
            // The primary key on MAT_ID is the table's only index, so several rows may share the
            // same location pair and dates.
            ind.AddField(1, "MAT_ID", false, false);
            t.AddIndex(ind);
            DBCheckConstraint chk = new DBCheckConstraint();
            DBForeignKey fk = new DBForeignKey();
            fk = new DBForeignKey();
            fk._name = "FK_MAT_MarzeTransferowe_DOG_DokumentyGrupy";
            fk._parent_column = "MAT_DOGID";
            fk._referenced_object = "DOG_DokumentyGrupy";
            fk._referenced_column = "DOG_ID";
            t.AddForeignKey(fk);
            fk = new DBForeignKey();
            fk._name = "FK_MAT_MarzeTransferowe_KAT_Kategorie";
            fk._parent_column = "MAT_KATID";
            fk._referenced_object = "KAT_Kategorie";
            fk._referenced_column = "KAT_ID";
            t.AddForeignKey(fk);
            fk = new DBForeignKey();
            // The plain name ending in LOK_Lokale goes with MAT_LOKIDPrzyjmujacy, and the name
            // ending in 1 goes with MAT_LOKIDWydajacy, the reverse of the column order above. Both
            // keys target LOK_Lokale, so their names must differ.
            fk._name = "FK_MAT_MarzeTransferowe_LOK_Lokale";
            fk._parent_column = "MAT_LOKIDPrzyjmujacy";
            fk._referenced_object = "LOK_Lokale";
            fk._referenced_column = "LOK_ID";
            t.AddForeignKey(fk);
            fk = new DBForeignKey();
            fk._name = "FK_MAT_MarzeTransferowe_LOK_Lokale1";
            fk._parent_column = "MAT_LOKIDWydajacy";
            fk._referenced_object = "LOK_Lokale";
            fk._referenced_column = "LOK_ID";
            t.AddForeignKey(fk);
            return t;
        }
    }
}
