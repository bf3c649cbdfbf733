/*
 * Describes NOK_NotyKorygujace as a DBTable with ten NOT NULL columns and a clustered primary key
 * on the BIGINT NOK_ID. It adds foreign keys from NOK_FVNID to FVN_FakturyVATNaglowki and from
 * NOK_OPRID to OPR_Operatorzy. The static CreateTable keeps no state and returns a new object on
 * each call. It only fills in the description and leaves creating or comparing the real table to
 * the caller.
 */
using System.Data.SqlClient;
using TortaDor;

namespace GarleVia
{
    public class T_NOK
    {
        // = = = = = = = = = = = = = = = = = = = = = = = = = = = = = = = = = = =
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            table._Name = "NOK_NotyKorygujace";
            
            // ===============================================================
            // kolumny
            
            DBColumn column = new DBColumn();
            // Every column in this table sets _is_nullable to false and none gets a
            // _default_value, so no default declared here fills in a column that an insert leaves
            // out.
            column = new DBColumn();
            column._name = "NOK_ID";
            column._type = DBTypes.BIGINT;
            column._is_nullable = false;
            table.AddColumn(column);
            
            column = new DBColumn();
            // BIGINT to match FVN_ID. SQL Server rejects a foreign key whose column type differs
            // from the referenced column, so changing one side means changing the other.
            column._name = "NOK_FVNID";
            column._type = DBTypes.BIGINT;
            column._is_nullable = false;
            table.AddColumn(column);
            
            column = new DBColumn();
            column._name = "NOK_DataWystawienia";
            column._type = DBTypes.SMALLDATETIME;
            column._is_nullable = false;
            table.AddColumn(column);
            
            column = new DBColumn();
            column._name = "NOK_Nr";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            table.AddColumn(column);
            
            column = new DBColumn();
            column._name = "NOK_PelnyNrDokumentu";
            column._type = DBTypes.NVARCHAR_50_;
            column._is_nullable = false;
            table.AddColumn(column);
            
            column = new DBColumn();
            column._name = "NOK_TrescKorygowana";
            column._type = DBTypes.NVARCHAR_1000_;
            column._is_nullable = false;
            table.AddColumn(column);
            
            column = new DBColumn();
            column._name = "NOK_TrescPrawidlowa";
            column._type = DBTypes.NVARCHAR_1000_;
            column._is_nullable = false;
            table.AddColumn(column);
            
            column = new DBColumn();
            column._name = "NOK_OPRID";
            // NOK_OPRID is INT, the same type OXS_OPRID uses for its link to OPR_ID in
            // OPR_Operatorzy.
            column._type = DBTypes.INT;
            column._is_nullable = false;
            table.AddColumn(column);
            
            column = new DBColumn();
            column._name = "NOK_CzyWyslane";
            // BIT with no default, so each insert must state 0 or 1 for NOK_CzyWyslane explicitly.
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            table.AddColumn(column);
            
            column = new DBColumn();
            column._name = "NOK_Timestamp";
            // Filled by the server as a SQL Server rowversion on each insert and update, so it is
            // left out of the values that inserts and updates write.
            column._type = DBTypes.TIMESTAMP;
            column._is_nullable = false;
            table.AddColumn(column);
            
            
            // ===============================================================
            // indeksy
            DBIndex index = new DBIndex();
            index = new DBIndex();
            index._name = "PK_NOK_NotyKorygujace";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            // The primary key has the single field NOK_ID at position 1. Because it is clustered,
            // rows are stored in NOK_ID order.
            index.AddField(1, "NOK_ID", false, false);
            table.AddIndex(index);
            
            
            // ===============================================================
            // ograniczenia sprawdzajace (Check Constraints)
            DBCheckConstraint checkconstraint = new DBCheckConstraint();
            
            // ===============================================================
            // klucze obce
            DBForeignKey foreignkey = new DBForeignKey();
            foreignkey = new DBForeignKey();
            foreignkey._name = "FK_NOK_NotyKorygujace_FVN_FakturyVATNaglowki";
            foreignkey._parent_column = "NOK_FVNID";
            foreignkey._referenced_object = "FVN_FakturyVATNaglowki";
            foreignkey._referenced_column = "FVN_ID";
            table.AddForeignKey(foreignkey);
            
            foreignkey = new DBForeignKey();
            foreignkey._name = "FK_NOK_NotyKorygujace_OPR_Operatorzy";
            foreignkey._parent_column = "NOK_OPRID";
            foreignkey._referenced_object = "OPR_Operatorzy";
            foreignkey._referenced_column = "OPR_ID";
            table.AddForeignKey(foreignkey);
            
            
            return table;
        }
    }
}
