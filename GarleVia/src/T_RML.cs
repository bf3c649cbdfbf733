/*
 * Returns a new DBTable describing RML_RaportyMakraLinijki. According to the column descriptions,
 * each row links a report macro header in RMN_RaportyMakraNaglowki to a report in
 * RAD_RaportyDevEx. The parts are built in a fixed order: columns, then the clustered primary key
 * on RML_ID, then one foreign key per link column, each naming its column by string.
 */
using System.Windows.Forms;

using TortaDor;

namespace GarleVia
{
    public class T_RML
    {
        public static DBTable CreateTable()
        {
            DBTable _DBTable = new DBTable();
            _DBTable._Name = "RML_RaportyMakraLinijki";

            DBColumn _DBColumn;
            
            _DBColumn = new DBColumn();
            _DBColumn = new DBColumn();
            _DBColumn._name = "RML_ID";
            _DBColumn._type = DBTypes.INT;
            _DBColumn._is_nullable = false;
            _DBColumn._column_prefix = DBColumnPrefixes.HIDE;
            _DBColumn._friendly_name = "Identyfikator tabeli";
            _DBColumn._description = "Identyfikator tabeli";
            _DBTable.AddColumn(_DBColumn);

            // Kolumny - Identyfikator nagłówka makra raportu
            _DBColumn = new DBColumn();
            // RML_RMNID and RML_RADID are both non-nullable, so every line needs both a header and
            // a report. RML_RMNID also carries the HIDE prefix used by the key column, while
            // RML_RADID does not.
            _DBColumn._name = "RML_RMNID";
            _DBColumn._type = DBTypes.INT;
            _DBColumn._is_nullable = false;
            _DBColumn._column_prefix = DBColumnPrefixes.HIDE;
            _DBColumn._friendly_name = "Nagłówek makra raportu";
            _DBColumn._description = "Powiązanie z tabelą nagłówków makr raportów";
            _DBTable.AddColumn(_DBColumn);

            _DBColumn = new DBColumn();
            _DBColumn._name = "RML_RADID";
            _DBColumn._type = DBTypes.INT;
            _DBColumn._is_nullable = false;
            _DBColumn._friendly_name = "Raport";
            _DBColumn._description = "Powiązanie z tabelą raportów";
            _DBTable.AddColumn(_DBColumn);

            _DBColumn = new DBColumn();
            _DBColumn._name = "RML_Timestamp";
            _DBColumn._type = DBTypes.TIMESTAMP;
            _DBTable.AddColumn(_DBColumn);

            // Indeksy
            DBIndex _DBIndex;

            // Only the primary key is indexed here. Unlike the link columns of OXZ_OprXZas, the
            // two link columns get no index of their own.
            _DBIndex = new DBIndex();
            _DBIndex._name = "PK_RML_RaportyMakraLinijki";
            _DBIndex._is_unique = true;
            _DBIndex._is_primary_key = true;
            _DBIndex._is_clustered = true;
            _DBIndex._is_constraint = true;
            _DBIndex.AddField(1, "RML_ID", false, false);
            _DBTable.AddIndex(_DBIndex);

            // ForeignKeys
            DBForeignKey _DBForeignKey;

            // The foreign keys are added in a different order from their columns. Each one is tied
            // to its column by _parent_column, not by position.
            _DBForeignKey = new DBForeignKey();
            _DBForeignKey._name = "FK_RML_RaportyMakraLinijki_RAD_RaportyDevEx";
            _DBForeignKey._parent_column = "RML_RADID";
            _DBForeignKey._referenced_object = "RAD_RaportyDevEx";
            _DBForeignKey._referenced_column = "RAD_ID";
            _DBTable.AddForeignKey(_DBForeignKey);

            _DBForeignKey = new DBForeignKey();
            _DBForeignKey._name = "FK_RML_RaportyMakraLinijki_RMN_RaportyMakraNaglowki";
            _DBForeignKey._parent_column = "RML_RMNID";
            _DBForeignKey._referenced_object = "RMN_RaportyMakraNaglowki";
            _DBForeignKey._referenced_column = "RMN_ID";
            _DBTable.AddForeignKey(_DBForeignKey);

            return _DBTable;
        }
    }
}
