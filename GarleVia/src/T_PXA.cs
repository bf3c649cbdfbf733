/*
 * Describes PXA_PosXArt as a DBTable whose rows assign one ART_Artykuly row to a combination of
 * POS_Posilki, ZDI_ZywienieDiety and ZGZ_ZywienieGrupyZywieniowe rows. Besides the clustered
 * primary key on PXA_ID, a second unique index over the three link columns allows at most one row
 * per combination. Four foreign keys tie each link column to its parent. CreateTable is static and
 * returns a new DBTable on each call.
 */
using System.Data.SqlClient;
using TortaDor;

namespace GarleVia
{
    public class T_PXA
    {
        // = = = = = = = = = = = = = = = = = = = = = = = = = = = = = = = = = = =
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            table._Name = "PXA_PosXArt";
            
            // ===============================================================
            // kolumny
            
            DBColumn column = new DBColumn();
            column = new DBColumn();
            column._name = "PXA_ID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            // HIDE prefix and "<H>" friendly name, the same pair T_KXF sets on KXF_ID.
            column._column_prefix = DBColumnPrefixes.HIDE;
            column._friendly_name = "<H>";
            table.AddColumn(column);
            
            column = new DBColumn();
            column._name = "PXA_POSID";
            // PXA_POSID is TINYINT and PXA_ZDIID is SMALLINT. SQL Server needs a foreign key
            // column and its referenced column to share a type, so POS_ID and ZDI_ID have these
            // types too, and changing either side alone makes the foreign key fail to create.
            column._type = DBTypes.TINYINT;
            column._is_nullable = false;
            column._friendly_name = "Posiłek";
            table.AddColumn(column);
            
            column = new DBColumn();
            column._name = "PXA_ZDIID";
            column._type = DBTypes.SMALLINT;
            column._is_nullable = false;
            column._friendly_name = "Dieta";
            table.AddColumn(column);
            
            column = new DBColumn();
            column._name = "PXA_ZGZID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            column._friendly_name = "Grupa żywionych";
            table.AddColumn(column);
            
            column = new DBColumn();
            column._name = "PXA_ARTID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            column._friendly_name = "Artykuł";
            table.AddColumn(column);
            
            column = new DBColumn();
            column._name = "PXA_Timestamp";
            // PXA_Timestamp is the only column here that does not set _is_nullable.
            column._type = DBTypes.TIMESTAMP;
            table.AddColumn(column);
            
            
            // ===============================================================
            // indeksy
            DBIndex index = new DBIndex();
            index = new DBIndex();
            index._name = "PK_PXA_PosXArt";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "PXA_ID", false, false);
            table.AddIndex(index);
            
            index = new DBIndex();
            // PXA_DodatkowyUnikalny is unique over (PXA_POSID, PXA_ZDIID, PXA_ZGZID) but does not
            // include PXA_ARTID. With a row (1, 2, 3, 10) present, inserting (1, 2, 3, 11) fails,
            // while (1, 2, 4, 11) is accepted.
            index._name = "PXA_DodatkowyUnikalny";
            index._is_unique = true;
            // Field positions 1, 2 and 3 set the key order, so the index serves searches that
            // filter by PXA_POSID first.
            index.AddField(1, "PXA_POSID", false, false);
            index.AddField(2, "PXA_ZDIID", false, false);
            index.AddField(3, "PXA_ZGZID", false, false);
            table.AddIndex(index);
            
            
            // ===============================================================
            // ograniczenia sprawdzajace (Check Constraints)
            DBCheckConstraint checkconstraint = new DBCheckConstraint();
            
            // ===============================================================
            // klucze obce
            DBForeignKey foreignkey = new DBForeignKey();
            foreignkey = new DBForeignKey();
            foreignkey._name = "FK_PXA_PosXArt_ART_Artykuly";
            // All four link columns are NOT NULL, so every row must match an existing ART_ID,
            // POS_ID, ZDI_ID and ZGZ_ID.
            foreignkey._parent_column = "PXA_ARTID";
            foreignkey._referenced_object = "ART_Artykuly";
            foreignkey._referenced_column = "ART_ID";
            table.AddForeignKey(foreignkey);
            
            foreignkey = new DBForeignKey();
            foreignkey._name = "FK_PXA_PosXArt_POS_Posilki";
            foreignkey._parent_column = "PXA_POSID";
            foreignkey._referenced_object = "POS_Posilki";
            foreignkey._referenced_column = "POS_ID";
            table.AddForeignKey(foreignkey);
            
            foreignkey = new DBForeignKey();
            foreignkey._name = "FK_PXA_PosXArt_ZDI_ZywienieDiety";
            foreignkey._parent_column = "PXA_ZDIID";
            foreignkey._referenced_object = "ZDI_ZywienieDiety";
            foreignkey._referenced_column = "ZDI_ID";
            table.AddForeignKey(foreignkey);
            
            foreignkey = new DBForeignKey();
            foreignkey._name = "FK_PXA_PosXArt_ZGZ_ZywienieGrupyZywieniowe";
            foreignkey._parent_column = "PXA_ZGZID";
            foreignkey._referenced_object = "ZGZ_ZywienieGrupyZywieniowe";
            foreignkey._referenced_column = "ZGZ_ID";
            table.AddForeignKey(foreignkey);
            
            
            return table;
        }
    }
}
