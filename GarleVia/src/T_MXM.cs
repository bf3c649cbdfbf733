/*
 * Describes MXM_MenXMlf, a link table that pairs a MEN_Menu row with an MLF_MenuListaFunkcji row,
 * and returns it as a DBTable. CreateTable adds four columns, a clustered primary key on MXM_ID
 * and one foreign key for each side of the pair.
 */
using System.Windows.Forms;


namespace GarleVia
{
    public class T_MXM
    {
        public static DBTable CreateTable()
        {
            DBTable t = new DBTable();
            t._Name = "MXM_MenXMlf";

            // Columns

            DBColumn column = new DBColumn();

            // MXM_ID is the primary key. It has no identity flag, so the description leaves ID
            // values to the writer.
            t.AddColumn(new DBColumn()
            {
                _name = "MXM_ID",
                _type = DBTypes.INT, 
                _is_nullable = false, 
                _column_prefix = DBColumnPrefixes.HIDE, 
                _friendly_name = "Indeks", 
                _description = "Identyfikator pozycji menu"
            });

            // MXM_MENID and MXM_MLFID are both non-null. With the foreign keys below in place,
            // every row must point at an existing menu row and an existing function row.
            t.AddColumn(new DBColumn()
            {
                _name = "MXM_MENID",
                _type = DBTypes.INT, 
                _is_nullable = false, 
                _friendly_name = "Identyfikator menu"
            });

            t.AddColumn(new DBColumn()
            {
                _name = "MXM_MLFID",
                _type = DBTypes.INT, 
                _is_nullable = false, 
                _friendly_name = "Identyfikator funkcji menu"
            });

            t.AddColumn(new DBColumn()
            {
                _name = "MXM_Timestamp",
                _type = DBTypes.TIMESTAMP, 
                _is_nullable = false, 
                _friendly_name = "Identyfikator pozycji menu"
            });

            // Indexes
            DBIndex index = new DBIndex();


            
            index = new DBIndex();
            index._name = "PK_MXM_MenXMlf" ;
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "MXM_ID", false, false ) ;
            t.AddIndex(index);
            
            // Check Constraints
            DBCheckConstraint check = new DBCheckConstraint();
            
            

            // Dependent Foreign Keys
        DBForeignKey foreignKey = new DBForeignKey();
t.AddForeignKey(new DBForeignKey() { 
_name = "FK_MXM_MenXMlf_MEN_Menu", 
_parent_column = "MXM_MENID", 
_referenced_object = "MEN_Menu", 
_referenced_column = "MEN_ID"
 });

// Both keys reference plain ID columns. The INT type of each MXM column must therefore equal the
// type of MEN_ID and of MLF_ID.
t.AddForeignKey(new DBForeignKey() { 
_name = "FK_MXM_MenXMlf_MLF_MenuListaFunkcji", 
_parent_column = "MXM_MLFID", 
_referenced_object = "MLF_MenuListaFunkcji", 
_referenced_column = "MLF_ID"
 });



            return t;
        }
    }
}
