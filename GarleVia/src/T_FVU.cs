/*
 * Builds the DBTable descriptor for FVU_FakturyVATGrupowanieArtykulow, a two-column table made of
 * a TINYINT key and a required NVARCHAR 50 name, with a clustered primary key and nothing else.
 */
using System.Data.SqlClient;
using System.Windows.Forms;
using TortaDor;


namespace GarleVia
{
    public class T_FVU
    {
        public static DBTable CreateTable()
        {
            DBTable Table = new DBTable();
            Table._Name = "FVU_FakturyVATGrupowanieArtykulow";
            DBColumn col = new DBColumn();
            // A TINYINT key ranges from 0 to 255, so the table can hold at most 256 rows.
            col = new DBColumn();
            col._name = @"FVU_ID";
            col._type = DBTypes.TINYINT;
            col._is_nullable = false;
            col._column_prefix = DBColumnPrefixes.HIDE;
            col._friendly_name = @"Identyfikator tabeli";
            Table.AddColumn(col);
            // FVU_Nazwa is required and limited to 50 characters, and no index is declared on it.
            col = new DBColumn();
            col._name = @"FVU_Nazwa";
            col._type = DBTypes.NVARCHAR_50_;
            col._is_nullable = false;
            col._friendly_name = @"Nazwa";
            col._description = @"Nazwa opisująca sposób grupowania artykułów na fakturach";
            Table.AddColumn(col);
            DBIndex idx = new DBIndex();
            idx = new DBIndex();
            idx._name = @"PK_FVU_FakturyVATGrupowanieArtykulow";
            idx._is_unique = true;
            idx._is_primary_key = true;
            idx._is_clustered = true;
            idx._is_constraint = true;
            idx.AddField(1, @"FVU_ID", false, false);
            Table.AddIndex(idx);
            DBCheckConstraint constr = new DBCheckConstraint();
            DBForeignKey fKey = new DBForeignKey();
            return Table;
        }
    }
}
