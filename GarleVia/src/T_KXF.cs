/*
 * Builds and returns an in-memory DBTable description of KXF_KogXFrb. The description has five
 * columns, a clustered primary key on KXF_ID, and two foreign keys: one to KOG_KontrahenciGrupy
 * and one to FRB_FormyRabatowania. CreateTable is static and keeps no state, so each call returns
 * a new DBTable for the caller. Nothing in the method opens a connection or runs SQL.
 */
using System.Data.SqlClient;
using TortaDor;

namespace GarleVia
{
    public class T_KXF
    {
        // = = = = = = = = = = = = = = = = = = = = = = = = = = = = = = = = = = =
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            table._Name = "KXF_KogXFrb";
            
            // ===============================================================
            // kolumny
            
            DBColumn column = new DBColumn();
            // Each column starts from a new DBColumn, so no setting from the previous column, such
            // as _default_value or _column_prefix, carries over into the next one.
            column = new DBColumn();
            column._name = "KXF_ID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            // KXF_ID is the only column here marked with DBColumnPrefixes.HIDE and the friendly
            // name "<H>", the same pair T_PXA sets on PXA_ID.
            column._column_prefix = DBColumnPrefixes.HIDE;
            column._friendly_name = "<H>";
            table.AddColumn(column);
            
            column = new DBColumn();
            column._name = "KXF_KOGID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            column._friendly_name = "grupa kontrahentów";
            table.AddColumn(column);
            
            column = new DBColumn();
            column._name = "KXF_FRBID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            column._friendly_name = "Forma rabatowania";
            table.AddColumn(column);
            
            column = new DBColumn();
            column._name = "KXF_Kwota";
            column._type = DBTypes.DECIMAL_9_2_;
            column._is_nullable = false;
            // The default is written as SQL Server default-expression text, so a row inserted
            // without KXF_Kwota stores 0 and still meets the NOT NULL rule.
            column._default_value = "((0))";
            column._friendly_name = "Kwota progowa";
            table.AddColumn(column);
            
            column = new DBColumn();
            column._name = "KXF_Timestamp";
            // A SQL Server timestamp (rowversion) value is set by the server on every insert and
            // update, so callers read it but never write it.
            column._type = DBTypes.TIMESTAMP;
            column._is_nullable = false;
            table.AddColumn(column);
            
            
            // ===============================================================
            // indeksy
            DBIndex index = new DBIndex();
            index = new DBIndex();
            index._name = "PK_KXF_KogXFrb";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            // The leading 1 is the field's position in the key; the three-field index in T_PXA
            // numbers its fields 1, 2 and 3.
            index.AddField(1, "KXF_ID", false, false);
            table.AddIndex(index);
            
            
            // ===============================================================
            // ograniczenia sprawdzajace (Check Constraints)
            DBCheckConstraint checkconstraint = new DBCheckConstraint();
            
            // ===============================================================
            // klucze obce
            DBForeignKey foreignkey = new DBForeignKey();
            foreignkey = new DBForeignKey();
            foreignkey._name = "FK_KXF_KogXFrb_FRB_FormyRabatowania";
            // KXF_FRBID and KXF_KOGID are both INT and NOT NULL, so every row must point at an
            // existing FRB_ID and KOG_ID. SQL Server also requires each referenced column to have
            // the same type.
            foreignkey._parent_column = "KXF_FRBID";
            foreignkey._referenced_object = "FRB_FormyRabatowania";
            foreignkey._referenced_column = "FRB_ID";
            table.AddForeignKey(foreignkey);
            
            foreignkey = new DBForeignKey();
            foreignkey._name = "FK_KXF_KogXFrb_KOG_KontrahenciGrupy";
            foreignkey._parent_column = "KXF_KOGID";
            foreignkey._referenced_object = "KOG_KontrahenciGrupy";
            foreignkey._referenced_column = "KOG_ID";
            table.AddForeignKey(foreignkey);
            
            
            return table;
        }
    }
}
