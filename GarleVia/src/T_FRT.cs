/*
 * Builds the DBTable description of FRT_FormyRabatowaniaTypy: a hidden TINYINT key, a fixed-width
 * symbol and a name. It adds a clustered primary key and one check on the key, and CreateTable
 * returns it without any foreign key.
 */
using System.Windows.Forms;
using System.Data.SqlClient;

using TortaDor;
using LorroVia;

namespace GarleVia
{
    /// <summary>
    /// Lookup table of discount form types keyed by a TINYINT, limiting identifiers to 0 through
    /// 255.
    /// </summary>
    public class T_FRT
    {
        public static DBTable CreateTable()
        {

            DBTable TableFRT = new DBTable();
            TableFRT._Name = "FRT_FormyRabatowaniaTypy";

            DBColumn ColumnFRT = new DBColumn();

            ColumnFRT = new DBColumn();
            ColumnFRT._name = "FRT_ID";
            ColumnFRT._type = DBTypes.TINYINT;
            ColumnFRT._is_nullable = false;
            // The identifier is hidden from display, while the symbol and name columns carry
            // user-facing labels.
            ColumnFRT._column_prefix = DBColumnPrefixes.HIDE;
            ColumnFRT._friendly_name = "Indeks";
            ColumnFRT._description = "Identyfikator typu formy rabatowania.";
            TableFRT.AddColumn(ColumnFRT);
            ColumnFRT = new DBColumn();
            ColumnFRT._name = "FRT_Skrot";
            // NCHAR(10) is fixed width, so a shorter symbol is padded with spaces; for example
            // 'RAB' is stored as 'RAB' followed by seven spaces, and longer values do not fit.
            ColumnFRT._type = DBTypes.NCHAR_10_;
            ColumnFRT._is_nullable = false;
            ColumnFRT._friendly_name = "Symbol";
            ColumnFRT._description = " Symbol(skrót nazwy) formy rabatowania.";
            TableFRT.AddColumn(ColumnFRT);
            ColumnFRT = new DBColumn();
            // Required name of up to 50 characters; neither symbol nor name is unique, so
            // duplicates are accepted.
            ColumnFRT._name = "FRT_Nazwa";
            ColumnFRT._type = DBTypes.NVARCHAR_50_;
            ColumnFRT._is_nullable = false;
            ColumnFRT._friendly_name = "Nazwa";
            ColumnFRT._description = "Nazwa typu formy rabatowania.";
            TableFRT.AddColumn(ColumnFRT);

            DBIndex IndexFRT = new DBIndex();

            IndexFRT = new DBIndex();
            // The clustered primary key on FRT_ID orders the rows by identifier.
            IndexFRT._name = "PK_FRT_FormyRabatowaniaTypy";
            IndexFRT._is_unique = true;
            IndexFRT._is_primary_key = true;
            IndexFRT._is_clustered = true;
            IndexFRT._is_constraint = true;
            IndexFRT.AddField(1, "FRT_ID", false, false);
            TableFRT.AddIndex(IndexFRT);

            DBCheckConstraint CheckFRT = new DBCheckConstraint();

            CheckFRT = new DBCheckConstraint();
            CheckFRT._name = "CK_FRT_FormyRabatowaniaTypy";
            // Only positive identifiers are allowed, so the usable range is 1 through 255.
            CheckFRT._text = "([FRT_ID]>(0))";
            TableFRT.AddCheckConstraint(CheckFRT);

            DBForeignKey ForeignKeyFRT = new DBForeignKey();


            return TableFRT;
        }
    }
}
