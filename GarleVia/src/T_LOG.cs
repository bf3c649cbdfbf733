/*
 * Describes LOG_Log, the event log. Each row stores when an event happened and its text, along
 * with the operator, event type, workstation, the key and table code of the record it concerns,
 * and a sent flag. CreateTable builds these columns and a clustered primary key ordered by time
 * and then by id, and returns the DBTable with no foreign keys.
 */
using TortaDor;

namespace GarleVia {
    //Tabela:
    //LOG_Log 	 	

    public class T_LOG {
        public static DBTable CreateTable()
        {
            //TABELA
            DBTable dbTable = new DBTable();
            dbTable._Name = "LOG_Log";

            //KOLUMNY
            DBColumn column = new DBColumn();
            column = new DBColumn();
            column._name = "LOG_ID";
            // BIGINT allows ids up to 9,223,372,036,854,775,807, far beyond the INT limit of
            // 2,147,483,647 used by most ids here.
            column._type = DBTypes.BIGINT;
            column._is_nullable = false;
            column._friendly_name = "Identyfikator wpisu do logu";
            dbTable.AddColumn(column);

            column = new DBColumn();
            column._name = "LOG_OPRID";
            column._type = DBTypes.INT;
            column._friendly_name = "Operator";
            column._description = "Identyfikator Operatora, którego dotyczy wpis do logu, relacja do tabeli OPR_Operatorzy";
            dbTable.AddColumn(column);

            column = new DBColumn();
            column._name = "LOG_Czas";
            column._type = DBTypes.DATETIME;
            column._is_nullable = false;
            column._friendly_name = "Data";
            column._description = "Data i czas zalogowanego zdarzenia";
            dbTable.AddColumn(column);

            column = new DBColumn();
            column._name = "LOG_LOTID";
            // TINYINT caps the event type at 255.
            column._type = DBTypes.TINYINT;
            column._friendly_name = "Typ";
            column._description = "Typ zdarzenia";
            dbTable.AddColumn(column);

            column = new DBColumn();
            column._name = "LOG_STAID";
            column._type = DBTypes.INT;
            dbTable.AddColumn(column);

            column = new DBColumn();
            column._name = "LOG_Klucz";
            // BIGINT can hold both the INT and the BIGINT ids of the tables defined here.
            column._type = DBTypes.BIGINT;
            column._friendly_name = "Identyfikator (np dokumentu), którego dotyczy wpis";
            dbTable.AddColumn(column);

            column = new DBColumn();
            column._name = "LOG_Tabela";
            // CHAR(3) is fixed at three characters, so shorter values are padded with spaces.
            column._type = DBTypes.CHAR_3_;
            dbTable.AddColumn(column);

            column = new DBColumn();
            column._name = "LOG_Zapis";
            column._type = DBTypes.NVARCHAR_1000_;
            column._is_nullable = false;
            column._friendly_name = "Treść";
            column._description = "Treść zalogowanego zdarzenia";
            dbTable.AddColumn(column);

            column = new DBColumn();
            column._name = "LOG_CzyWyslane";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            // The default ((1)) marks a new entry as sent unless the insert sets 0.
            column._default_value = "((1))";
            dbTable.AddColumn(column);
            
            column = new DBColumn();
            column._name = "LOG_Timestamp";
            column._type = DBTypes.TIMESTAMP;
            column._is_nullable = false;
            dbTable.AddColumn(column);

            //INDEKSY
            DBIndex index = new DBIndex();
            index = new DBIndex();
            index._name = "PK_LOG_Log";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            // A fill factor of 90 leaves about 10 percent of each leaf page free when the index is
            // built or rebuilt. That space takes rows that land between existing keys.
            index._index_fill_factor = 90;
            // The clustered key (LOG_Czas, LOG_ID) stores rows in time order, so a read over a
            // date range touches neighbouring pages. Uniqueness applies to the pair, so two
            // entries at the same time must differ in LOG_ID, for example (10:00, 7) and (10:00,
            // 8).
            index.AddField(1, "LOG_Czas", false, false);
            index.AddField(2, "LOG_ID", false, false);
            dbTable.AddIndex(index);

            //WAŻNE OGRANICZENIA
            DBCheckConstraint checkConstraint = new DBCheckConstraint();
			
            //KLUCZE OBCE
            DBForeignKey foreignKey = new DBForeignKey();            

            return dbTable;
        }
    }
}
