/*
 * Builds the DBTable description of ISA_InternetoweSystemyAlotment: seven non-nullable columns, a
 * unique index over connection, date and resource type, and the clustered primary key on ISA_ID.
 * It also adds foreign keys to the connection and resource type tables. CreateTable adds each part
 * as soon as it is set up and returns the whole table.
 */
using System.Windows.Forms;
using System.Data.SqlClient;

using TortaDor;
using LorroVia;

namespace GarleVia
{
    /// <summary>
    /// Stores per-day allotment quantities sent to an online booking connection for each resource
    /// type.
    /// </summary>
    public class T_ISA
    {
        public static DBTable CreateTable()
        {

            DBTable TableISA = new DBTable();
            TableISA._Name = "ISA_InternetoweSystemyAlotment";

            DBColumn ColumnISA = new DBColumn();

            ColumnISA = new DBColumn();
            // INT surrogate key, separate from the natural key enforced by IX_ISA_Main.
            ColumnISA._name = "ISA_ID";
            ColumnISA._type = DBTypes.INT;
            ColumnISA._is_nullable = false;
            TableISA.AddColumn(ColumnISA);
            ColumnISA = new DBColumn();
            ColumnISA._name = "ISA_ISPID";
            ColumnISA._type = DBTypes.INT;
            ColumnISA._is_nullable = false;
            TableISA.AddColumn(ColumnISA);
            ColumnISA = new DBColumn();
            // SMALLDATETIME keeps only minutes and rounds seconds to the nearest minute. So
            // 10:00:20 and 10:00:25 both store as 10:00 and count as the same date in the unique
            // index.
            ColumnISA._name = "ISA_Data";
            ColumnISA._type = DBTypes.SMALLDATETIME;
            ColumnISA._is_nullable = false;
            TableISA.AddColumn(ColumnISA);
            ColumnISA = new DBColumn();
            ColumnISA._name = "ISA_ROZID";
            ColumnISA._type = DBTypes.INT;
            ColumnISA._is_nullable = false;
            TableISA.AddColumn(ColumnISA);
            ColumnISA = new DBColumn();
            // INT with no check, so zero and negative quantities are accepted.
            ColumnISA._name = "ISA_Ilosc";
            ColumnISA._type = DBTypes.INT;
            ColumnISA._is_nullable = false;
            TableISA.AddColumn(ColumnISA);
            ColumnISA = new DBColumn();
            ColumnISA._name = "ISA_CzyWyslane";
            ColumnISA._type = DBTypes.BIT;
            ColumnISA._is_nullable = false;
            // The sent flag has no default here, so every insert must supply it.
            TableISA.AddColumn(ColumnISA);
            ColumnISA = new DBColumn();
            ColumnISA._name = "ISA_Timestamp";
            // Rowversion set by the server on each insert and update.
            ColumnISA._type = DBTypes.TIMESTAMP;
            ColumnISA._is_nullable = false;
            TableISA.AddColumn(ColumnISA);

            DBIndex IndexISA = new DBIndex();

            // Enforces at most one allotment row per connection, date and resource type; a second
            // row for the same triple fails the insert.
            IndexISA = new DBIndex();
            IndexISA._name = "IX_ISA_Main";
            IndexISA._is_unique = true;
            // A fill factor of 75 leaves room in pages for new dates inserted between existing
            // keys.
            IndexISA._index_fill_factor = 75;
            IndexISA.AddField(1, "ISA_ISPID", false, false);
            IndexISA.AddField(2, "ISA_Data", false, false);
            IndexISA.AddField(3, "ISA_ROZID", false, false);
            TableISA.AddIndex(IndexISA);
            IndexISA = new DBIndex();
            // This primary key takes the single clustered index, so IX_ISA_Main is nonclustered.
            IndexISA._name = "PK_ISA_InternetoweSystemyAlotment";
            IndexISA._is_unique = true;
            IndexISA._is_primary_key = true;
            IndexISA._is_clustered = true;
            IndexISA._is_constraint = true;
            IndexISA.AddField(1, "ISA_ID", false, false);
            TableISA.AddIndex(IndexISA);

            DBCheckConstraint CheckISA = new DBCheckConstraint();


            DBForeignKey ForeignKeyISA = new DBForeignKey();

            ForeignKeyISA = new DBForeignKey();
            // Each allotment row needs an existing ISP_ID connection and ROZ_ID resource type,
            // since both referencing columns are non-nullable.
            ForeignKeyISA._name = "FK_ISA_InternetoweSystemyAlotment_ISP_InternetoweSystemyRezerwacjiPolaczenia";
            ForeignKeyISA._parent_column = "ISA_ISPID";
            ForeignKeyISA._referenced_object = "ISP_InternetoweSystemyRezerwacjiPolaczenia";
            ForeignKeyISA._referenced_column = "ISP_ID";
            TableISA.AddForeignKey(ForeignKeyISA);
            ForeignKeyISA = new DBForeignKey();
            ForeignKeyISA._name = "FK_ISA_InternetoweSystemyAlotment_ROZ_RodzajeZasobow";
            ForeignKeyISA._parent_column = "ISA_ROZID";
            ForeignKeyISA._referenced_object = "ROZ_RodzajeZasobow";
            ForeignKeyISA._referenced_column = "ROZ_ID";
            TableISA.AddForeignKey(ForeignKeyISA);

            return TableISA;
        }
    }
}
