/*
 * Builds a DBTable object that describes the UND_UsunieteNaglowkiDokumentow table and returns it
 * without running SQL. CreateTable adds seventeen columns and a single index, the clustered
 * primary key on UND_ID with a fill factor of 70, and adds no foreign keys. Since no constraint
 * ties UND_TabelaNazwa, UND_TabelaID or the other ID columns to other tables, the database accepts
 * any values there. Rows stay even after the rows they name are gone.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace GarleVia
{
    public class T_UND
    {
        public static DBTable CreateTable()
        {
            DBTable loc_table = new DBTable();

            // Table header
            loc_table._Name = "UND_UsunieteNaglowkiDokumentow";
            DBColumn loc_column = new DBColumn();

            // Columns
            loc_column = new DBColumn();
            // BIGINT key column. It is NOT NULL because the clustered primary key below uses it.
            loc_column._name = "UND_ID";
            loc_column._type = DBTypes.BIGINT;
            loc_column._is_nullable = false;
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            // The table name and row ID are both required. Together they name a row in any table
            // by name, something no foreign key can check, so the database does not confirm that
            // the row exists.
            loc_column._name = "UND_TabelaNazwa";
            loc_column._type = DBTypes.NVARCHAR_250_;
            loc_column._is_nullable = false;
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            loc_column._name = "UND_TabelaID";
            loc_column._type = DBTypes.BIGINT;
            loc_column._is_nullable = false;
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            loc_column._name = "UND_DORID";
            loc_column._type = DBTypes.TINYINT;
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            loc_column._name = "UND_FVRID";
            loc_column._type = DBTypes.BIGINT;
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            // The INT number and the NVARCHAR(50) full number are both required, so both forms
            // must be known when the row is written.
            loc_column._name = "UND_NrDokumentu";
            loc_column._type = DBTypes.INT;
            loc_column._is_nullable = false;
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            loc_column._name = "UND_PelnyNrDokumentu";
            loc_column._type = DBTypes.NVARCHAR_50_;
            loc_column._is_nullable = false;
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            loc_column._name = "UND_DataDokumentu";
            loc_column._type = DBTypes.SMALLDATETIME;
            loc_column._is_nullable = false;
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            loc_column._name = "UND_OpisDokumentu";
            loc_column._type = DBTypes.NVARCHAR_1000_;
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            loc_column._name = "UND_SSPID";
            loc_column._type = DBTypes.INT;
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            loc_column._name = "UND_MAGID";
            loc_column._type = DBTypes.INT;
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            loc_column._name = "UND_KONID";
            loc_column._type = DBTypes.INT;
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            // DATETIME rather than SMALLDATETIME, so this column keeps seconds and fractions, in
            // steps of about 3 ms. The document date above keeps only minutes.
            loc_column._name = "UND_DataUsuniecia";
            loc_column._type = DBTypes.DATETIME;
            loc_column._is_nullable = false;
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            // Required INT with no foreign key. The same holds for UND_STAIDUsuwajace below.
            loc_column._name = "UND_OPRIDUsuwajacy";
            loc_column._type = DBTypes.INT;
            loc_column._is_nullable = false;
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            loc_column._name = "UND_STAIDUsuwajace";
            loc_column._type = DBTypes.INT;
            loc_column._is_nullable = false;
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            // Required BIT without a default, so every insert must set it.
            loc_column._name = "UND_CzyWyslane";
            loc_column._type = DBTypes.BIT;
            loc_column._is_nullable = false;
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            // Rowversion column, written by the server on each insert and update.
            loc_column._name = "UND_TimeStamp";
            loc_column._type = DBTypes.TIMESTAMP;
            loc_column._is_nullable = false;
            loc_table.AddColumn(loc_column);
            
            DBIndex loc_index = new DBIndex();

            // Indexes
            loc_index = new DBIndex();
            loc_index._name = "PK_UND_UsunieteNaglowkiDokumentow";
            loc_index._is_unique = true;
            loc_index._is_primary_key = true;
            loc_index._is_clustered = true;
            loc_index._is_constraint = true;
            // A fill factor of 70 leaves about 30 percent of each leaf page free when the index is
            // built or rebuilt. This gives room for later rows at the cost of more pages to read.
            loc_index._index_fill_factor = 70;
            loc_index.AddField(1, "UND_ID", false, false);
            loc_table.AddIndex(loc_index);

            // Check constraint
            DBCheckConstraint loc_constraint = new DBCheckConstraint();

            // Foreign keys
            DBForeignKey loc_foreign_key = new DBForeignKey();
            
            return loc_table;
        }
    }
}
