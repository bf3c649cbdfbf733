/*
 * Describes the lookup table INT_InwentaryzatoryTypy as a DBTable. It has a required INT_ID key, a
 * required NVARCHAR INT_Nazwa column and a clustered primary key on INT_ID, and it declares no
 * foreign keys.
 */
using System.Data.SqlClient;
using System.Windows.Forms;

using TortaDor;

namespace GarleVia
{
    public class T_INT
    {
        static public DBTable CreateTable()
        {
            DBTable t = new DBTable();
            t._Name = "INT_InwentaryzatoryTypy";
            DBColumn col = new DBColumn();
            col = new DBColumn();
            col._name = "INT_ID";
            col._type = DBTypes.INT;
            col._is_nullable = false;
            t.AddColumn(col);
            col = new DBColumn();
            col._name = "INT_Nazwa";
            col._type = DBTypes.NVARCHAR_50_;
            col._is_nullable = false;
            t.AddColumn(col);
            DBIndex ind = new DBIndex();
            ind = new DBIndex();
            ind._name = "PK_INT_InwentaryzatoryTypy";
            ind._is_unique = true;
            ind._is_primary_key = true;
            ind._is_clustered = true;
            ind._is_constraint = true;
            // Position 1 makes INT_ID the only key column. Another AddField call at position 2
            // would make the primary key composite.
            ind.AddField(1, "INT_ID", false, false);
            t.AddIndex(ind);
            DBCheckConstraint chk = new DBCheckConstraint();
            DBForeignKey fk = new DBForeignKey();
            return t;
        }
    }
}
