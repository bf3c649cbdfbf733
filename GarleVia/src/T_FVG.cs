/*
 * Builds a DBTable that describes FVG_FakturyVATGrupowaniaZaliczek: an ID, two BIT flags that
 * default to 0, a timestamp column, a clustered primary key on FVG_ID and one check constraint.
 * CreateTable adds no foreign keys, so this description links the table to nothing else.
 */
using System.Windows.Forms;
using System.Data.SqlClient;

using TortaDor;
using LorroVia;

namespace GarleVia
{
    public class T_FVG
    {
        public static DBTable CreateTable()
        {

            DBTable TableFVG = new DBTable();
            TableFVG._Name = "FVG_FakturyVATGrupowaniaZaliczek";

            DBColumn ColumnFVG = new DBColumn();

            ColumnFVG = new DBColumn();
            ColumnFVG._name = "FVG_ID";
            ColumnFVG._type = DBTypes.BIGINT;
            ColumnFVG._is_nullable = false;
            TableFVG.AddColumn(ColumnFVG);
            ColumnFVG = new DBColumn();
            ColumnFVG._name = "FVG_CzyWyslane";
            ColumnFVG._type = DBTypes.BIT;
            ColumnFVG._is_nullable = false;
            // Both flags default to ((0)), so a row inserted without setting them starts with each
            // flag at 0.
            ColumnFVG._default_value = "((0))";
            TableFVG.AddColumn(ColumnFVG);
            ColumnFVG = new DBColumn();
            ColumnFVG._name = "FVG_CzyRozliczone";
            ColumnFVG._type = DBTypes.BIT;
            ColumnFVG._is_nullable = false;
            ColumnFVG._default_value = "((0))";
            TableFVG.AddColumn(ColumnFVG);
            ColumnFVG = new DBColumn();
            ColumnFVG._name = "FVG_Timestamp";
            ColumnFVG._type = DBTypes.TIMESTAMP;
            ColumnFVG._is_nullable = false;
            TableFVG.AddColumn(ColumnFVG);

            DBIndex IndexFVG = new DBIndex();

            IndexFVG = new DBIndex();
            IndexFVG._name = "PK_FVG_FakturyVATGrupowaniaZaliczek";
            IndexFVG._is_unique = true;
            IndexFVG._is_primary_key = true;
            IndexFVG._is_clustered = true;
            IndexFVG._is_constraint = true;
            IndexFVG.AddField(1, "FVG_ID", false, false);
            TableFVG.AddIndex(IndexFVG);

            DBCheckConstraint CheckFVG = new DBCheckConstraint();

            CheckFVG = new DBCheckConstraint();
            // The check requires FVG_ID to be above zero. For example, an insert with FVG_ID 0 or
            // -5 fails, while one with 1 succeeds. The text uses bracketed column names and
            // parenthesised literals, the form SQL Server reports for check definitions.
            CheckFVG._name = "CK_FVG_IDWiekszeODzera";
            CheckFVG._text = "([FVG_ID]>(0))";
            TableFVG.AddCheckConstraint(CheckFVG);

            DBForeignKey ForeignKeyFVG = new DBForeignKey();


            return TableFVG;
        }
    }
}
