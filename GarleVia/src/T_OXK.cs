/*
 * Builds the DBTable for OXK_OpgXKat and returns it. CreateTable adds five columns, then a unique
 * constraint index on the OXK_KATID and OXK_OPGID pair and a clustered primary key on OXK_ID. It
 * also adds a check that OXK_ProcentProwizji is above zero, and foreign keys to KAT_Kategorie and
 * OPG_OperatorzyGrupy. Together these allow one percentage per category and operator group.
 */
using System.Windows.Forms;


namespace GarleVia
{
    public class T_OXK
    {
        public static DBTable CreateTable()
        {
            DBTable t = new DBTable();
            t._Name = "OXK_OpgXKat";

            // Columns

            DBColumn column = new DBColumn();

            t.AddColumn(new DBColumn()
            {
                _name = "OXK_ID",
                _type = DBTypes.INT, 
                _is_nullable = false, 
                _column_prefix = DBColumnPrefixes.HIDE, 
                _friendly_name = "Indeks", 
                _description = "Identyfikator tabeli prowizji operatorów"
            });

            t.AddColumn(new DBColumn()
            {
                _name = "OXK_OPGID",
                _type = DBTypes.INT, 
                _is_nullable = false, 
                _friendly_name = "Grupa operatorów", 
                _description = "Grupa operatorów, dla których zdefiniowano prowizję"
            });

            t.AddColumn(new DBColumn()
            {
                _name = "OXK_KATID",
                _type = DBTypes.INT, 
                _is_nullable = false, 
                _friendly_name = "Kategoria", 
                _description = "Kategoria, której zdefiniowano prowizję dla grup operatorów"
            });

            // OXK_ProcentProwizji is non-null, so the check below always has a value to test. A
            // NULL would otherwise pass an SQL check.
            t.AddColumn(new DBColumn()
            {
                _name = "OXK_ProcentProwizji",
                _type = DBTypes.DECIMAL_9_3_, 
                _is_nullable = false
            });

            t.AddColumn(new DBColumn()
            {
                _name = "OXK_Timestamp",
                _type = DBTypes.TIMESTAMP, 
                _is_nullable = false
            });

            // Indexes
            DBIndex index = new DBIndex();


        // The index is marked unique and as a constraint, so a second row with the same OXK_KATID
        // and OXK_OPGID is refused. For example, KATID 5 with OPGID 2 can exist once, while KATID
        // 5 with OPGID 3 is a separate row.
        index = new DBIndex();
        index._name = "IX_OXK_OpgXKat" ;
        index._is_unique = true;
        index._is_constraint = true;
                index.AddField(1, "OXK_KATID", false, false );
            index.AddField(2, "OXK_OPGID", false, false );
            t.AddIndex(index);


        index = new DBIndex();
        index._name = "PK_OXK_OpgXKat" ;
        index._is_unique = true;
        index._is_primary_key = true;
        index._is_clustered = true;
        index._is_constraint = true;
            index.AddField(1, "OXK_ID", false, false ) ;
            t.AddIndex(index);
            
            // Check Constraints
            DBCheckConstraint check = new DBCheckConstraint();
            

        check = new DBCheckConstraint();
        check._name = "CK_OXK_ProcentProwizjiWiekszyOd0";
        // The check text is stored as SQL. An OXK_ProcentProwizji of 0 or below is rejected, so 0
        // fails and 0.5 passes.
        check._text = "([OXK_ProcentProwizji]>(0))";
        t.AddCheckConstraint(check);
            

            // Dependent Foreign Keys
        DBForeignKey foreignKey = new DBForeignKey();
// The referenced KAT_ID and OPG_ID columns must already exist in KAT_Kategorie and
// OPG_OperatorzyGrupy before these keys can be created.
t.AddForeignKey(new DBForeignKey() { 
_name = "FK_CD_OXK_OpgXKat_KAT_Kategorie", 
_parent_column = "OXK_KATID", 
_referenced_object = "KAT_Kategorie", 
_referenced_column = "KAT_ID"
 });

t.AddForeignKey(new DBForeignKey() { 
_name = "FK_CD_OXK_OpgXKat_OPG_OperatorzyGrupy", 
_parent_column = "OXK_OPGID", 
_referenced_object = "OPG_OperatorzyGrupy", 
_referenced_column = "OPG_ID"
 });



            return t;
        }
    }
}
