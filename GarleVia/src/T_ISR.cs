/*
 * Builds the DBTable description of ISR_InternetoweSystemyRezerwacji, a two-column dictionary with
 * a clustered primary key on ISR_ID, and returns it from CreateTable.
 */
using System.Windows.Forms;
using System.Data.SqlClient;

using TortaDor;
using LorroVia;

namespace GarleVia
{
    /// <summary>
    /// Lookup table of online booking systems keyed by a TINYINT, which limits identifiers to 0
    /// through 255.
    /// </summary>
    public class T_ISR
    {
        public static DBTable CreateTable()
        {

            DBTable TableISR = new DBTable();
            TableISR._Name = "ISR_InternetoweSystemyRezerwacji";

            DBColumn ColumnISR = new DBColumn();

            ColumnISR = new DBColumn();
            // Unlike the keys of T_FRT and T_DKR, this key has no HIDE prefix, and with no check 0
            // is a valid identifier.
            ColumnISR._name = "ISR_ID";
            ColumnISR._type = DBTypes.TINYINT;
            ColumnISR._is_nullable = false;
            ColumnISR._friendly_name = "ID";
            TableISR.AddColumn(ColumnISR);
            ColumnISR = new DBColumn();
            // Required name of up to 50 characters, not unique.
            ColumnISR._name = "ISR_Nazwa";
            ColumnISR._type = DBTypes.NVARCHAR_50_;
            ColumnISR._is_nullable = false;
            ColumnISR._friendly_name = "Nazwa";
            TableISR.AddColumn(ColumnISR);

            DBIndex IndexISR = new DBIndex();

            IndexISR = new DBIndex();
            IndexISR._name = "PK_ISR_InternetoweSystemyRezerwacji";
            IndexISR._is_unique = true;
            IndexISR._is_primary_key = true;
            IndexISR._is_clustered = true;
            IndexISR._is_constraint = true;
            IndexISR.AddField(1, "ISR_ID", false, false);
            TableISR.AddIndex(IndexISR);

            // No check constraints or foreign keys are declared for this table.
            DBCheckConstraint CheckISR = new DBCheckConstraint();


            DBForeignKey ForeignKeyISR = new DBForeignKey();


            return TableISR;
        }
    }
}
