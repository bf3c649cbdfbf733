/*
 * Builds the DBTable definition for SMT_SystemyMonitoringuTypy, a three-column table with every
 * column non-nullable. It is keyed on a TINYINT SMT_ID and holds an NCHAR_10_ SMT_Skrot and an
 * NVARCHAR_50_ SMT_Nazwa. Each column also carries a _friendly_name and a _description, and the
 * key gets _column_prefix DBColumnPrefixes.HIDE.
 */
using TortaDor;

namespace GarleVia
{
    public class T_SMT
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();

            //
            //  Nazwa
            //
            table._Name = "SMT_SystemyMonitoringuTypy";

            //    
            // COLUMNS
            //
            {
                #region column SMT_ID
                DBColumn column = new DBColumn();

                column = new DBColumn();
                column._name = "SMT_ID";
                column._type = DBTypes.TINYINT;
                column._is_nullable = false;
                // Only SMT_ID gets the HIDE prefix. SMT_Skrot and SMT_Nazwa keep whatever
                // _column_prefix DBColumn starts with.
                column._column_prefix = DBColumnPrefixes.HIDE; 
                column._friendly_name = "ID"; 
                column._description = "Identyfikator typu systemu monitoringu"; 

                table.AddColumn( column );
                #endregion

                #region  column SMT_Skrot
                column = new DBColumn();
                column._name = "SMT_Skrot";
                // The symbol uses NCHAR_10_, a fixed width of ten characters, unlike the
                // NVARCHAR_50_ used for the name column.
                column._type = DBTypes.NCHAR_10_;
                column._is_nullable = false;
                column._friendly_name = "Symbol"; 
                column._description = "Symbol typu systemu monitoringu"; 

                table.AddColumn( column );
                #endregion

                #region  column SMT_Nazwa
                column = new DBColumn();
                column._name = "SMT_Nazwa";
                column._type = DBTypes.NVARCHAR_50_;
                column._is_nullable = false;
                column._friendly_name = "Nazwa"; 
                column._description = "Nazwa typu systemu monitoringu"; 

                table.AddColumn( column );
                #endregion
            }

            //
            // INDEXES
            //
            {
                #region index pK_SMT_SystemyMonitoringuTypy
                DBIndex index = new DBIndex();

                index = new DBIndex();
                index._name = "PK_SMT_SystemyMonitoringuTypy"; 
 
                index._is_unique = true; 
                index._is_primary_key = true;  
                index._is_clustered = true; 
                index._is_constraint = true;  

                // SMT_ID is the sole key field. No other index is declared, so SMT_Skrot and
                // SMT_Nazwa have no index of their own and no uniqueness rule.
                index.AddField( 1, "SMT_ID", false, false );

                table.AddIndex( index );
                #endregion
            }

            //
            //  CHECK CONSTRAINS
            //
            {
                DBCheckConstraint checkConstraint = new DBCheckConstraint();
            }

            //
            //  FOREIGN KEYS
            //
            {
                DBForeignKey foreignKey = new DBForeignKey();
            }

            return table;
        }
    }
}
