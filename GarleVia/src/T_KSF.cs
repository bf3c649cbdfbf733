/*
 * Describes KSF_KlawiszeSkrotuFunkcji as a DBTable with a required INT key KSF_ID, a required
 * VARCHAR column KSF_Nazwa, a clustered primary key on KSF_ID and no foreign keys.
 */
using System.Data.SqlClient;
using System.Windows.Forms;

using TortaDor;

namespace GarleVia
{
    public class T_KSF
    {
        static public DBTable CreateTable()
        {
            DBTable t = new DBTable();
            t._Name = "KSF_KlawiszeSkrotuFunkcji";
            DBColumn col = new DBColumn();
            col = new DBColumn();
            col._name = "KSF_ID";
            col._type = DBTypes.INT;
            col._is_nullable = false;
            t.AddColumn(col);
            col = new DBColumn();
            col._name = "KSF_Nazwa";
            // KSF_Nazwa uses DBTypes.VARCHAR_10_ rather than an NVARCHAR type. The primary key
            // does not include it, so changing its type touches only this column.
            col._type = DBTypes.VARCHAR_10_;
            col._is_nullable = false;
            t.AddColumn(col);
            DBIndex ind = new DBIndex();
            ind = new DBIndex();
            ind._name = "PK_KSF_KlawiszeSkrotuFunkcji";
            ind._is_unique = true;
            ind._is_primary_key = true;
            ind._is_clustered = true;
            ind._is_constraint = true;
            ind.AddField(1, "KSF_ID", false, false);
            t.AddIndex(ind);
            DBCheckConstraint chk = new DBCheckConstraint();
            DBForeignKey fk = new DBForeignKey();
            return t;
        }
    }
}
