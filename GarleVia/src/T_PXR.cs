/*
 * Describes PXR_PodXRop as a DBTable of four NOT NULL columns: the clustered primary key PXR_ID,
 * two INT columns linked through foreign keys to ROP_RodzajePobytu and POD_PomieszczeniaDodatkowe,
 * and a timestamp. CreateTable is static and returns a new DBTable on each call.
 */
using System.Data.SqlClient;
using TortaDor;

namespace GarleVia
{
    public class T_PXR
    {
        // = = = = = = = = = = = = = = = = = = = = = = = = = = = = = = = = = = =
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            table._Name = "PXR_PodXRop";
            
            // ===============================================================
            // kolumny
            
            DBColumn column = new DBColumn();
            column = new DBColumn();
            column._name = "PXR_ID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            table.AddColumn(column);
            
            column = new DBColumn();
            // Both link columns are INT and NOT NULL, so each row needs an existing ROP_ID and
            // POD_ID of the same type.
            column._name = "PXR_ROPID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            table.AddColumn(column);
            
            column = new DBColumn();
            column._name = "PXR_PODID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            table.AddColumn(column);
            
            column = new DBColumn();
            column._name = "PXR_Timestamp";
            // Rowversion filled by the server on each insert and update.
            column._type = DBTypes.TIMESTAMP;
            column._is_nullable = false;
            table.AddColumn(column);
            
            
            // ===============================================================
            // indeksy
            DBIndex index = new DBIndex();
            // PK_PXR_PodXRop is the only index. Unlike PXA_DodatkowyUnikalny in T_PXA, no unique
            // index covers the PXR_ROPID and PXR_PODID pair, so the same pair can be stored in
            // more than one row.
            index = new DBIndex();
            index._name = "PK_PXR_PodXRop";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "PXR_ID", false, false);
            table.AddIndex(index);
            
            
            // ===============================================================
            // ograniczenia sprawdzajace (Check Constraints)
            DBCheckConstraint checkconstraint = new DBCheckConstraint();
            
            // ===============================================================
            // klucze obce
            DBForeignKey foreignkey = new DBForeignKey();
            // Foreign keys are added in name order, POD before ROP, which is the reverse of the
            // column order above.
            foreignkey = new DBForeignKey();
            foreignkey._name = "FK_PXR_PodXRop_POD_PomieszczeniaDodatkowe";
            foreignkey._parent_column = "PXR_PODID";
            foreignkey._referenced_object = "POD_PomieszczeniaDodatkowe";
            foreignkey._referenced_column = "POD_ID";
            table.AddForeignKey(foreignkey);
            
            foreignkey = new DBForeignKey();
            foreignkey._name = "FK_PXR_PodXRop_ROP_RodzajePobytu";
            foreignkey._parent_column = "PXR_ROPID";
            foreignkey._referenced_object = "ROP_RodzajePobytu";
            foreignkey._referenced_column = "ROP_ID";
            table.AddForeignKey(foreignkey);
            
            
            return table;
        }
    }
}
