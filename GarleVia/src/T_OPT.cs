/*
 * Builds the two-column DBTable for OPT_OperatorzyTypy and returns it. The table has a TINYINT
 * OPT_ID under a clustered primary key and a required OPT_Nazwa; CreateTable adds no foreign keys
 * or check constraints.
 */
using System.Windows.Forms;


namespace GarleVia
{
    public class T_OPT
    {
        public static DBTable CreateTable()
        {
            DBTable t = new DBTable();
            t._Name = "OPT_OperatorzyTypy";

            // Columns

            DBColumn column = new DBColumn();

            // OPT_ID is TINYINT and not an identity, so callers supply the IDs. SQL Server tinyint
            // allows at most 256 distinct values, from 0 to 255.
            t.AddColumn(new DBColumn()
            {
                _name = "OPT_ID",
                _type = DBTypes.TINYINT, 
                _is_nullable = false
            });

            t.AddColumn(new DBColumn()
            {
                _name = "OPT_Nazwa",
                _type = DBTypes.NVARCHAR_50_, 
                _is_nullable = false
            });

            // Indexes
            DBIndex index = new DBIndex();


            
            index = new DBIndex();
            index._name = "PK_OPT_OperatorzyTypy" ;
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "OPT_ID", false, false ) ;
            t.AddIndex(index);
            
            // Check Constraints
            DBCheckConstraint check = new DBCheckConstraint();
            
            

            // Dependent Foreign Keys
        DBForeignKey foreignKey = new DBForeignKey();


            return t;
        }
    }
}
