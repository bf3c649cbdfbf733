/*
 * Describes POZ_PoleceniaZamkow as a DBTable with five columns, a clustered primary key on POZ_ID,
 * and no foreign keys or check constraints. Unlike the other tables here, it gets no timestamp
 * column.
 */
using System.Data.SqlClient;
using TortaDor;

namespace GarleVia
{
    public class T_POZ
    {
        // = = = = = = = = = = = = = = = = = = = = = = = = = = = = = = = = = = =
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            table._Name = "POZ_PoleceniaZamkow";
            
            // ===============================================================
            // kolumny
            
            DBColumn column = new DBColumn();
            column = new DBColumn();
            column._name = "POZ_ID";
            column._type = DBTypes.BIGINT;
            column._is_nullable = false;
            table.AddColumn(column);
            
            column = new DBColumn();
            column._name = "POZ_Typ";
            column._type = DBTypes.TINYINT;
            column._is_nullable = false;
            // A row inserted without POZ_Typ gets 0 from this default text.
            column._default_value = "((0))";
            table.AddColumn(column);
            
            column = new DBColumn();
            // POZ_Dane, POZ_Wykonane and POZ_Odpowiedz set neither _is_nullable nor
            // _default_value, so their nullability comes from what DBColumn holds when created.
            column._name = "POZ_Dane";
            column._type = DBTypes.NVARCHAR_1000_;
            table.AddColumn(column);
            
            column = new DBColumn();
            column._name = "POZ_Wykonane";
            // SQL Server SMALLDATETIME keeps minute precision, so the seconds of a written value
            // are rounded; for example, 10:15:40 is stored as 10:16.
            column._type = DBTypes.SMALLDATETIME;
            table.AddColumn(column);
            
            column = new DBColumn();
            column._name = "POZ_Odpowiedz";
            column._type = DBTypes.NVARCHAR_1000_;
            table.AddColumn(column);
            
            
            // ===============================================================
            // indeksy
            DBIndex index = new DBIndex();
            index = new DBIndex();
            index._name = "PK_POZ_PoleceniaZamkow";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            // POZ_ID alone forms the key, at position 1.
            index.AddField(1, "POZ_ID", false, false);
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
