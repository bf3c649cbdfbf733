/*
 * Builds a DBTable that describes DSW_DokumentySprzedazyWysylkiTransakcji. It has fourteen
 * columns, an index on DSW_DSLID with a fill factor, a clustered primary key on DSW_ID and one
 * foreign key to OPR_Operatorzy. CreateTable builds each part on a new object, hands it to the
 * table and returns the table without contacting a database.
 */
using System.Windows.Forms;
using System.Data.SqlClient;

using TortaDor;
using LorroVia;

namespace GarleVia
{
    public class T_DSW
    {
        public static DBTable CreateTable()
        {

            DBTable TableDSW = new DBTable();
            TableDSW._Name = "DSW_DokumentySprzedazyWysylkiTransakcji";

            DBColumn ColumnDSW = new DBColumn();

            ColumnDSW = new DBColumn();
            ColumnDSW._name = "DSW_ID";
            ColumnDSW._type = DBTypes.BIGINT;
            ColumnDSW._is_nullable = false;
            TableDSW.AddColumn(ColumnDSW);
            ColumnDSW = new DBColumn();
            ColumnDSW._name = "DSW_DSLID";
            ColumnDSW._type = DBTypes.BIGINT;
            ColumnDSW._is_nullable = false;
            TableDSW.AddColumn(ColumnDSW);
            ColumnDSW = new DBColumn();
            ColumnDSW._name = "DSW_PunktyBazowe";
            ColumnDSW._type = DBTypes.INT;
            ColumnDSW._is_nullable = false;
            TableDSW.AddColumn(ColumnDSW);
            ColumnDSW = new DBColumn();
            ColumnDSW._name = "DSW_PunktyDodatkowe";
            ColumnDSW._type = DBTypes.INT;
            ColumnDSW._is_nullable = false;
            TableDSW.AddColumn(ColumnDSW);
            ColumnDSW = new DBColumn();
            // DSW_KodPromocyjny and DSW_KodPromocyjnyNaglowek are both non-nullable NVARCHAR_50_
            // columns with no default. An insert must therefore supply a value for each, or SQL
            // Server rejects the row.
            ColumnDSW._name = "DSW_KodPromocyjny";
            ColumnDSW._type = DBTypes.NVARCHAR_50_;
            ColumnDSW._is_nullable = false;
            TableDSW.AddColumn(ColumnDSW);
            ColumnDSW = new DBColumn();
            ColumnDSW._name = "DSW_PunktyDodatkoweNaglowek";
            ColumnDSW._type = DBTypes.INT;
            ColumnDSW._is_nullable = false;
            TableDSW.AddColumn(ColumnDSW);
            ColumnDSW = new DBColumn();
            ColumnDSW._name = "DSW_KodPromocyjnyNaglowek";
            ColumnDSW._type = DBTypes.NVARCHAR_50_;
            ColumnDSW._is_nullable = false;
            TableDSW.AddColumn(ColumnDSW);
            ColumnDSW = new DBColumn();
            // DSW_DataWysylki is the only column here that leaves _is_nullable unset, so its
            // nullability follows whatever DBColumn uses by default.
            ColumnDSW._name = "DSW_DataWysylki";
            ColumnDSW._type = DBTypes.SMALLDATETIME;
            TableDSW.AddColumn(ColumnDSW);
            ColumnDSW = new DBColumn();
            ColumnDSW._name = "DSW_OPRID";
            ColumnDSW._type = DBTypes.INT;
            ColumnDSW._is_nullable = false;
            TableDSW.AddColumn(ColumnDSW);
            ColumnDSW = new DBColumn();
            ColumnDSW._name = "DSW_NrPliku";
            ColumnDSW._type = DBTypes.INT;
            ColumnDSW._is_nullable = false;
            TableDSW.AddColumn(ColumnDSW);
            ColumnDSW = new DBColumn();
            ColumnDSW._name = "DSW_TrybPunktowBasic";
            ColumnDSW._type = DBTypes.TINYINT;
            ColumnDSW._is_nullable = false;
            // The default text is written in the doubled-parenthesis form SQL Server uses when it
            // reports default definitions. A row inserted without DSW_TrybPunktowBasic gets 1.
            ColumnDSW._default_value = "((1))";
            TableDSW.AddColumn(ColumnDSW);
            ColumnDSW = new DBColumn();
            ColumnDSW._name = "DSW_NumerTransakcji";
            ColumnDSW._type = DBTypes.INT;
            ColumnDSW._is_nullable = false;
            // A row inserted without DSW_NumerTransakcji gets 0 here.
            ColumnDSW._default_value = "((0))";
            TableDSW.AddColumn(ColumnDSW);
            ColumnDSW = new DBColumn();
            // DSW_CzyWyslane is a non-nullable BIT with no default, so every insert must set it
            // explicitly. By contrast, FVG_CzyWyslane defaults to 0.
            ColumnDSW._name = "DSW_CzyWyslane";
            ColumnDSW._type = DBTypes.BIT;
            ColumnDSW._is_nullable = false;
            TableDSW.AddColumn(ColumnDSW);
            ColumnDSW = new DBColumn();
            ColumnDSW._name = "DSW_Timestamp";
            ColumnDSW._type = DBTypes.TIMESTAMP;
            ColumnDSW._is_nullable = false;
            TableDSW.AddColumn(ColumnDSW);

            DBIndex IndexDSW = new DBIndex();

            IndexDSW = new DBIndex();
            // A fill factor of 75 leaves about a quarter of each leaf page free when the index is
            // built or rebuilt. That gives room for new DSW_DSLID entries before pages split. This
            // is the only index in these tables with a fill factor set.
            IndexDSW._name = "IX_DSWDSLID";
            IndexDSW._index_fill_factor = 75;
            IndexDSW.AddField(1, "DSW_DSLID", false, false);
            TableDSW.AddIndex(IndexDSW);
            IndexDSW = new DBIndex();
            IndexDSW._name = "PK_DSW_DokumentySprzedazyWysylkiTransakcji";
            IndexDSW._is_unique = true;
            IndexDSW._is_primary_key = true;
            IndexDSW._is_clustered = true;
            IndexDSW._is_constraint = true;
            IndexDSW.AddField(1, "DSW_ID", false, false);
            TableDSW.AddIndex(IndexDSW);

            DBCheckConstraint CheckDSW = new DBCheckConstraint();


            DBForeignKey ForeignKeyDSW = new DBForeignKey();

            // This is the only foreign key declared for the table. DSW_DSLID is indexed above, but
            // no key links it to another table in this description.
            ForeignKeyDSW = new DBForeignKey();
            ForeignKeyDSW._name = "FK_DSW_DokumentySprzedazyWysylkiTransakcji_OPR_Operatorzy";
            ForeignKeyDSW._parent_column = "DSW_OPRID";
            ForeignKeyDSW._referenced_object = "OPR_Operatorzy";
            ForeignKeyDSW._referenced_column = "OPR_ID";
            TableDSW.AddForeignKey(ForeignKeyDSW);

            return TableDSW;
        }
    }
}
