/*
 * Builds the DBTable description of KSP_KontrahenciSaldaPobrane in CreateTable. It adds ten
 * columns, one nonclustered index per referencing column, the clustered primary key on KSP_ID, and
 * five foreign keys to the balance, sales bill, sales line, article and category tables. Each
 * column, index and key is added as soon as its properties are set, and the same variable is then
 * reused for the next one.
 */
using System.Windows.Forms;
using System.Data.SqlClient;

using TortaDor;
using LorroVia;

namespace GarleVia
{
    /// <summary>
    /// Records amounts taken from customer balances, each tied to a balance, a sales bill and a
    /// sales document line.
    /// </summary>
    public class T_KSP
    {
        public static DBTable CreateTable()
        {

            DBTable TableKSP = new DBTable();
            TableKSP._Name = "KSP_KontrahenciSaldaPobrane";

            DBColumn ColumnKSP = new DBColumn();

            ColumnKSP = new DBColumn();
            ColumnKSP._name = "KSP_ID";
            // BIGINT key, matching the BIGINT identifiers of the sales bill and line tables it
            // references.
            ColumnKSP._type = DBTypes.BIGINT;
            ColumnKSP._is_nullable = false;
            TableKSP.AddColumn(ColumnKSP);
            ColumnKSP = new DBColumn();
            // Required reference to KOS_ID in KOS_KontrahenciSalda.
            ColumnKSP._name = "KSP_KOSID";
            ColumnKSP._type = DBTypes.INT;
            ColumnKSP._is_nullable = false;
            TableKSP.AddColumn(ColumnKSP);
            ColumnKSP = new DBColumn();
            // Bill and line are both required, but nothing in this definition ties the line to the
            // bill in KSP_DSRID; each is checked only against its own table.
            ColumnKSP._name = "KSP_DSRID";
            ColumnKSP._type = DBTypes.BIGINT;
            ColumnKSP._is_nullable = false;
            TableKSP.AddColumn(ColumnKSP);
            ColumnKSP = new DBColumn();
            ColumnKSP._name = "KSP_DSLID";
            ColumnKSP._type = DBTypes.BIGINT;
            ColumnKSP._is_nullable = false;
            TableKSP.AddColumn(ColumnKSP);
            ColumnKSP = new DBColumn();
            // Article and category are nullable, so a row may be linked to either, both or
            // neither.
            ColumnKSP._name = "KSP_ARTID";
            ColumnKSP._type = DBTypes.INT;
            TableKSP.AddColumn(ColumnKSP);
            ColumnKSP = new DBColumn();
            ColumnKSP._name = "KSP_KATID";
            ColumnKSP._type = DBTypes.INT;
            TableKSP.AddColumn(ColumnKSP);
            ColumnKSP = new DBColumn();
            ColumnKSP._name = "KSP_Kwota";
            // DECIMAL(9,2) caps a single amount below ten million with two decimal places, e.g.
            // 1234567.89.
            ColumnKSP._type = DBTypes.DECIMAL_9_2_;
            // No check limits the sign, so negative amounts are accepted as well.
            ColumnKSP._is_nullable = false;
            TableKSP.AddColumn(ColumnKSP);
            ColumnKSP = new DBColumn();
            // Required and without a default, so every insert must supply the operation time.
            ColumnKSP._name = "KSP_DataOperacji";
            ColumnKSP._type = DBTypes.DATETIME;
            ColumnKSP._is_nullable = false;
            TableKSP.AddColumn(ColumnKSP);
            ColumnKSP = new DBColumn();
            ColumnKSP._name = "KSP_Zarejestrowane";
            ColumnKSP._type = DBTypes.BIT;
            ColumnKSP._is_nullable = false;
            // New rows default to registered, unlike the sent flag which defaults to not sent.
            ColumnKSP._default_value = "((1))";
            TableKSP.AddColumn(ColumnKSP);
            ColumnKSP = new DBColumn();
            ColumnKSP._name = "KSP_CzyWyslane";
            ColumnKSP._type = DBTypes.BIT;
            ColumnKSP._is_nullable = false;
            // A row inserted without this flag starts as not sent.
            ColumnKSP._default_value = "((0))";
            TableKSP.AddColumn(ColumnKSP);
            ColumnKSP = new DBColumn();
            ColumnKSP._name = "KSP_Timestamp";
            // Rowversion set by the server on each insert and update, never by the insert itself.
            ColumnKSP._type = DBTypes.TIMESTAMP;
            ColumnKSP._is_nullable = false;
            TableKSP.AddColumn(ColumnKSP);

            DBIndex IndexKSP = new DBIndex();

            IndexKSP = new DBIndex();
            // Every referencing column gets its own single-column index, so lookups from any
            // parent row reach its KSP rows directly. The indexes on the nullable ARTID and KATID
            // also hold the rows where those columns are null.
            IndexKSP._name = "IX_KSP_ARTID";
            IndexKSP.AddField(1, "KSP_ARTID", false, false);
            TableKSP.AddIndex(IndexKSP);
            IndexKSP = new DBIndex();
            IndexKSP._name = "IX_KSP_DSLID";
            // A fill factor of 75 leaves a quarter of each leaf page free for rows added later to
            // this index.
            IndexKSP._index_fill_factor = 75;
            IndexKSP.AddField(1, "KSP_DSLID", false, false);
            TableKSP.AddIndex(IndexKSP);
            IndexKSP = new DBIndex();
            IndexKSP._name = "IX_KSP_DSRID";
            IndexKSP.AddField(1, "KSP_DSRID", false, false);
            TableKSP.AddIndex(IndexKSP);
            IndexKSP = new DBIndex();
            IndexKSP._name = "IX_KSP_KATID";
            IndexKSP.AddField(1, "KSP_KATID", false, false);
            TableKSP.AddIndex(IndexKSP);
            IndexKSP = new DBIndex();
            IndexKSP._name = "IX_KSP_KOSID";
            IndexKSP.AddField(1, "KSP_KOSID", false, false);
            TableKSP.AddIndex(IndexKSP);
            IndexKSP = new DBIndex();
            IndexKSP._name = "PK_KSP_KontrahenciSaldaPobrane";
            IndexKSP._is_unique = true;
            IndexKSP._is_primary_key = true;
            IndexKSP._is_clustered = true;
            IndexKSP._is_constraint = true;
            // This clustered key on KSP_ID orders the table's rows, so the five indexes above are
            // nonclustered.
            IndexKSP.AddField(1, "KSP_ID", false, false);
            TableKSP.AddIndex(IndexKSP);

            // This table declares no check constraints.
            DBCheckConstraint CheckKSP = new DBCheckConstraint();


            DBForeignKey ForeignKeyKSP = new DBForeignKey();

            ForeignKeyKSP = new DBForeignKey();
            // A null KSP_ARTID or KSP_KATID is not checked against its parent table, so rows
            // without an article or category pass these keys.
            ForeignKeyKSP._name = "FK_KSP_KontrahenciSaldaPobrane_ART_Artykuly";
            ForeignKeyKSP._parent_column = "KSP_ARTID";
            ForeignKeyKSP._referenced_object = "ART_Artykuly";
            ForeignKeyKSP._referenced_column = "ART_ID";
            TableKSP.AddForeignKey(ForeignKeyKSP);
            ForeignKeyKSP = new DBForeignKey();
            ForeignKeyKSP._name = "FK_KSP_KontrahenciSaldaPobrane_DSL_DokumentySprzedazyLinijki";
            ForeignKeyKSP._parent_column = "KSP_DSLID";
            ForeignKeyKSP._referenced_object = "DSL_DokumentySprzedazyLinijki";
            ForeignKeyKSP._referenced_column = "DSL_ID";
            TableKSP.AddForeignKey(ForeignKeyKSP);
            ForeignKeyKSP = new DBForeignKey();
            ForeignKeyKSP._name = "FK_KSP_KontrahenciSaldaPobrane_DSR_DokumentySprzedazyRachunki";
            ForeignKeyKSP._parent_column = "KSP_DSRID";
            ForeignKeyKSP._referenced_object = "DSR_DokumentySprzedazyRachunki";
            ForeignKeyKSP._referenced_column = "DSR_ID";
            TableKSP.AddForeignKey(ForeignKeyKSP);
            ForeignKeyKSP = new DBForeignKey();
            ForeignKeyKSP._name = "FK_KSP_KontrahenciSaldaPobrane_KAT_Kategorie";
            ForeignKeyKSP._parent_column = "KSP_KATID";
            ForeignKeyKSP._referenced_object = "KAT_Kategorie";
            ForeignKeyKSP._referenced_column = "KAT_ID";
            TableKSP.AddForeignKey(ForeignKeyKSP);
            ForeignKeyKSP = new DBForeignKey();
            ForeignKeyKSP._name = "FK_KSP_KontrahenciSaldaPobrane_KOS_KontrahenciSalda";
            ForeignKeyKSP._parent_column = "KSP_KOSID";
            ForeignKeyKSP._referenced_object = "KOS_KontrahenciSalda";
            ForeignKeyKSP._referenced_column = "KOS_ID";
            TableKSP.AddForeignKey(ForeignKeyKSP);

            return TableKSP;
        }
    }
}
