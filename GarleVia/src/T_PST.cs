/*
 * Returns a new DBTable describing PST_PrintSpoolerTypy, which its descriptions call the table of
 * print spooler types. It holds a key, a required symbol and a required name, with the key as its
 * clustered primary key. It has no timestamp column, no secondary index and no foreign key.
 */
using System.Windows.Forms;

using TortaDor;

namespace GarleVia
{
    public class T_PST
    {
        public static DBTable CreateTable()
        {
            DBTable _DBTable = new DBTable();
            _DBTable._Name = "PST_PrintSpoolerTypy";

            DBColumn _DBColumn;
            
            _DBColumn = new DBColumn();
            _DBColumn = new DBColumn();
            _DBColumn._name = "PST_ID";
            // TINYINT keeps the key small. On SQL Server that type holds only 0 to 255, so at most
            // 256 distinct type rows can be keyed.
            _DBColumn._type = DBTypes.TINYINT;
            _DBColumn._is_nullable = false;
            _DBColumn._column_prefix = DBColumnPrefixes.HIDE;
            _DBColumn._friendly_name = "Indeks";
            _DBColumn._description = " Klucz główny tabeli typów print spoolera";
            _DBTable.AddColumn(_DBColumn);

            _DBColumn = new DBColumn();
            _DBColumn._name = "PST_Skrot";
            // NCHAR_10_ is a fixed-width type, unlike the NVARCHAR name column below. Stored as
            // SQL Server nchar(10), a three-character symbol is padded with spaces to ten.
            _DBColumn._type = DBTypes.NCHAR_10_;
            _DBColumn._is_nullable = false;
            _DBColumn._friendly_name = "Symbol";
            _DBColumn._description = " Symbol typu print spoolera";
            _DBTable.AddColumn(_DBColumn);

            _DBColumn = new DBColumn();
            _DBColumn._name = "PST_Nazwa";
            _DBColumn._type = DBTypes.NVARCHAR_50_;
            _DBColumn._is_nullable = false;
            _DBColumn._friendly_name = "Nazwa";
            _DBColumn._description = " Nazwa typuprint spoolera";
            _DBTable.AddColumn(_DBColumn);

            // Indeksy
            DBIndex _DBIndex;

            _DBIndex = new DBIndex();
            _DBIndex._name = "PK_PST_PrintSpoolerTypy";
            _DBIndex._is_unique = true;
            _DBIndex._is_primary_key = true;
            _DBIndex._is_clustered = true;
            _DBIndex._is_constraint = true;
            _DBIndex.AddField(1, "PST_ID", false, false);
            _DBTable.AddIndex(_DBIndex);

            return _DBTable;
        }
    }
}
