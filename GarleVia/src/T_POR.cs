/*
 * Builds the DBTable for POR_PodzialyRachunkow and returns it. Each row links two
 * DSL_DokumentySprzedazyLinijki rows, through POR_DSLIDSkadWzieto and POR_DSLIDDokadWlozono, with
 * a POR_Ilosc quantity. CreateTable adds six columns, a clustered primary key on POR_ID and one
 * foreign key for each of the two line columns.
 */
using System.Windows.Forms;


namespace GarleVia
{
    public class T_POR
    {
        public static DBTable CreateTable()
        {
            DBTable t = new DBTable();
            t._Name = "POR_PodzialyRachunkow";

            // Columns

            DBColumn column = new DBColumn();

            // All six columns are flagged non-null and none has a default. That includes
            // POR_CzyWyslane, which, unlike KOW_CzyWyslane, gets no 0 default.
            t.AddColumn(new DBColumn()
            {
                _name = "POR_ID",
                _type = DBTypes.BIGINT, 
                _is_nullable = false
            });

            t.AddColumn(new DBColumn()
            {
                _name = "POR_DSLIDSkadWzieto",
                _type = DBTypes.BIGINT, 
                _is_nullable = false
            });

            t.AddColumn(new DBColumn()
            {
                _name = "POR_DSLIDDokadWlozono",
                _type = DBTypes.BIGINT, 
                _is_nullable = false
            });

            t.AddColumn(new DBColumn()
            {
                _name = "POR_Ilosc",
                _type = DBTypes.DECIMAL_9_3_, 
                _is_nullable = false
            });

            t.AddColumn(new DBColumn()
            {
                _name = "POR_CzyWyslane",
                _type = DBTypes.BIT, 
                _is_nullable = false
            });

            t.AddColumn(new DBColumn()
            {
                _name = "POR_Timestamp",
                _type = DBTypes.TIMESTAMP, 
                _is_nullable = false
            });

            // Indexes
            DBIndex index = new DBIndex();


            
            index = new DBIndex();
            index._name = "PK_POR_PodzialyRachunkow" ;
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "POR_ID", false, false ) ;
            t.AddIndex(index);
            
            // Check Constraints
            DBCheckConstraint check = new DBCheckConstraint();
            
            

            // Dependent Foreign Keys
        DBForeignKey foreignKey = new DBForeignKey();
t.AddForeignKey(new DBForeignKey() { 
_name = "FK_POR_PodzialyRachunkow_DSL_DokumentySprzedazyLinijki", 
_parent_column = "POR_DSLIDDokadWlozono", 
_referenced_object = "DSL_DokumentySprzedazyLinijki", 
_referenced_column = "DSL_ID"
 });

// Both keys reference DSL_ID in the same table, so the second name needs its trailing 1 to stay
// distinct. The key for POR_DSLIDSkadWzieto is the one with the suffix.
t.AddForeignKey(new DBForeignKey() { 
_name = "FK_POR_PodzialyRachunkow_DSL_DokumentySprzedazyLinijki1", 
_parent_column = "POR_DSLIDSkadWzieto", 
_referenced_object = "DSL_DokumentySprzedazyLinijki", 
_referenced_column = "DSL_ID"
 });



            return t;
        }
    }
}
