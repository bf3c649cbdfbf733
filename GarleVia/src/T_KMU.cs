/*
 * Builds the schema description of the KMU_KomunikacjaUdana table as a DBTable and returns it to
 * the caller. CreateTable fills a new DBTable in a fixed sequence: the name, six columns, then a
 * clustered primary key on KMU_ID; it adds no check constraints or foreign keys.
 */
using System.Windows.Forms;


namespace GarleVia
{
    public class T_KMU
    {
        public static DBTable CreateTable()
        {
            DBTable t = new DBTable();
            t._Name = "KMU_KomunikacjaUdana";

            // Columns

            DBColumn column = new DBColumn();

            // KMU_ID is flagged identity, so its values are generated on insert rather than
            // supplied, and it is also the only primary key column below.
            t.AddColumn(new DBColumn()
            {
                _name = "KMU_ID",
                _type = DBTypes.INT, 
                _is_nullable = false, 
                _is_identity = true
            });

            t.AddColumn(new DBColumn()
            {
                _name = "KMU_LOKNr",
                _type = DBTypes.INT
            });

            t.AddColumn(new DBColumn()
            {
                _name = "KMU_STANr",
                _type = DBTypes.INT
            });

            // KMU_Data is flagged non-null and has no default, so every row must carry a date; the
            // other data columns leave nullability to DBColumn's default.
            t.AddColumn(new DBColumn()
            {
                _name = "KMU_Data",
                _type = DBTypes.SMALLDATETIME, 
                _is_nullable = false
            });

            t.AddColumn(new DBColumn()
            {
                _name = "KMU_Opis",
                _type = DBTypes.NVARCHAR_1000_
            });

            t.AddColumn(new DBColumn()
            {
                _name = "KMU_DataAktywnosci",
                _type = DBTypes.SMALLDATETIME
            });

            // Indexes
            DBIndex index = new DBIndex();


            
            index = new DBIndex();
            index._name = "PK_KMU_KomunikacjaUdana" ;
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            // Ordinal 1 puts KMU_ID first in the key, and it is the only key column; both flags
            // are passed false. Being clustered, the key keeps rows stored in KMU_ID order.
            index.AddField(1, "KMU_ID", false, false ) ;
            t.AddIndex(index);
            
            // Check Constraints
            DBCheckConstraint check = new DBCheckConstraint();
            
            

            // Dependent Foreign Keys
        DBForeignKey foreignKey = new DBForeignKey();


            return t;
        }
    }
}
