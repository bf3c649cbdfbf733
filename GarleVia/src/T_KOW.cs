/*
 * Describes the KOW_KontrahenciOperacjeWykonane table. CreateTable builds a DBTable with six
 * columns, two single-column lookup indexes and a clustered primary key, then returns it. It
 * attaches no foreign keys and no check constraints.
 */
using System.Windows.Forms;


namespace GarleVia
{
    public class T_KOW
    {
        public static DBTable CreateTable()
        {
            DBTable t = new DBTable();
            t._Name = "KOW_KontrahenciOperacjeWykonane";

            // Columns

            DBColumn column = new DBColumn();

            // KOW_ID is BIGINT and, unlike KMU_ID, carries no identity flag, so the description
            // leaves the key value to whoever inserts the row.
            t.AddColumn(new DBColumn()
            {
                _name = "KOW_ID",
                _type = DBTypes.BIGINT, 
                _is_nullable = false
            });

            t.AddColumn(new DBColumn()
            {
                _name = "KOW_KONID",
                _type = DBTypes.INT, 
                _is_nullable = false
            });

            t.AddColumn(new DBColumn()
            {
                _name = "KOW_KOAID",
                _type = DBTypes.INT, 
                _is_nullable = false
            });

            // The default is kept as SQL text. getdate() fills in the current server time whenever
            // an insert omits KOW_Wykonanie.
            t.AddColumn(new DBColumn()
            {
                _name = "KOW_Wykonanie",
                _type = DBTypes.SMALLDATETIME, 
                _is_nullable = false, 
                _default_value = "(getdate())"
            });

            // New rows start with KOW_CzyWyslane at 0 unless the insert sets it.
            t.AddColumn(new DBColumn()
            {
                _name = "KOW_CzyWyslane",
                _type = DBTypes.BIT, 
                _is_nullable = false, 
                _default_value = "((0))"
            });

            t.AddColumn(new DBColumn()
            {
                _name = "KOW_Timestamp",
                _type = DBTypes.TIMESTAMP, 
                _is_nullable = false
            });

            // Indexes
            DBIndex index = new DBIndex();


        // Neither IX_KOW_KOAID nor IX_KOW_KONID is marked unique, so many rows may share one KOAID
        // or one KONID value. Each index covers only its one column.
        index = new DBIndex();
        index._name = "IX_KOW_KOAID" ;
            index.AddField(1, "KOW_KOAID", false, false );
            t.AddIndex(index);


        index = new DBIndex();
        index._name = "IX_KOW_KONID" ;
            index.AddField(1, "KOW_KONID", false, false );
            t.AddIndex(index);


        index = new DBIndex();
        index._name = "PK_KOW_KontrahenciOperacjeWykonane" ;
        index._is_unique = true;
        index._is_primary_key = true;
        index._is_clustered = true;
        index._is_constraint = true;
            index.AddField(1, "KOW_ID", false, false ) ;
            t.AddIndex(index);
            
            // Check Constraints
            DBCheckConstraint check = new DBCheckConstraint();
            
            

            // Dependent Foreign Keys
        DBForeignKey foreignKey = new DBForeignKey();


            return t;
        }
    }
}
