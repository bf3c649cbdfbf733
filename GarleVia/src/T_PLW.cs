/*
 * Describes PLW_PlikiWyslane as a DBTable with seven NOT NULL columns and a clustered primary key
 * on the BIGINT PLW_ID. It declares no foreign keys and no check constraints, so the table stands
 * alone. CreateTable is static and returns a new description on each call.
 */
using System.Data.SqlClient;
using TortaDor;

namespace GarleVia
{
    public class T_PLW
    {
        // = = = = = = = = = = = = = = = = = = = = = = = = = = = = = = = = = = =
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            table._Name = "PLW_PlikiWyslane";
            
            // ===============================================================
            // kolumny
            
            DBColumn column = new DBColumn();
            column = new DBColumn();
            column._name = "PLW_ID";
            column._type = DBTypes.BIGINT;
            column._is_nullable = false;
            table.AddColumn(column);
            
            column = new DBColumn();
            column._name = "PLW_Opis";
            column._type = DBTypes.NVARCHAR_1000_;
            column._is_nullable = false;
            table.AddColumn(column);
            
            column = new DBColumn();
            column._name = "PLW_Tresc";
            // NVARCHAR_MAX_ is the only unbounded text type among these tables; PLW_Opis beside it
            // is limited to NVARCHAR_1000_.
            column._type = DBTypes.NVARCHAR_MAX_;
            column._is_nullable = false;
            table.AddColumn(column);
            
            column = new DBColumn();
            column._name = "PLW_DataWysylki";
            column._type = DBTypes.SMALLDATETIME;
            column._is_nullable = false;
            table.AddColumn(column);
            
            column = new DBColumn();
            column._name = "PLW_NrPliku";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            // The default text "((1))" means an insert can leave PLW_NrPliku out and get 1. No
            // other column here has a default, and each must be supplied apart from the
            // server-filled timestamp.
            column._default_value = "((1))";
            table.AddColumn(column);
            
            column = new DBColumn();
            column._name = "PLW_CzyWyslane";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            // BIT with no default, so an insert states 0 or 1 for PLW_CzyWyslane itself.
            table.AddColumn(column);
            
            column = new DBColumn();
            column._name = "PLW_Timestamp";
            // A rowversion value changes on each update of the row, which lets code detect that
            // the row changed after it was read.
            column._type = DBTypes.TIMESTAMP;
            column._is_nullable = false;
            table.AddColumn(column);
            
            
            // ===============================================================
            // indeksy
            DBIndex index = new DBIndex();
            index = new DBIndex();
            index._name = "PK_PLW_PlikiWyslane";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            // Single-field key at position 1. Because it is clustered, rows are stored in PLW_ID
            // order.
            index.AddField(1, "PLW_ID", false, false);
            table.AddIndex(index);
            
            
            // ===============================================================
            // ograniczenia sprawdzajace (Check Constraints)
            DBCheckConstraint checkconstraint = new DBCheckConstraint();
            
            // ===============================================================
            // klucze obce
            DBForeignKey foreignkey = new DBForeignKey();
            
            return table;
        }
    }
}
