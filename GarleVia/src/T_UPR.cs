/*
 * Builds the DBTable for UPR_Upusty and returns it. CreateTable adds ten columns with an identity
 * UPR_ID and a clustered primary key on it. It then adds foreign keys from UPR_ARTID to
 * ART_Artykuly and from UPR_UPSID to UPS_UpadkiPrzekazaniaProd, so each row names one article
 * under one UPS row.
 */
using System.Windows.Forms;


namespace GarleVia
{
    public partial class T_UPR
    {
        public static DBTable CreateTable()
        {
            DBTable t = new DBTable();
            t._Name = "UPR_Upusty";

            // Columns

            DBColumn column = new DBColumn();

            // UPR_ID is flagged identity, so its value is generated on insert and is not supplied
            // by callers.
            t.AddColumn(new DBColumn()
            {
                _name = "UPR_ID",
                _type = DBTypes.INT, 
                _is_nullable = false, 
                _is_identity = true
            });

            t.AddColumn(new DBColumn()
            {
                _name = "UPR_UPSID",
                _type = DBTypes.INT, 
                _is_nullable = false
            });

            t.AddColumn(new DBColumn()
            {
                _name = "UPR_ARTID",
                _type = DBTypes.INT, 
                _is_nullable = false
            });

            // UPR_Ilosc is required and has no default, so every row must state a quantity.
            t.AddColumn(new DBColumn()
            {
                _name = "UPR_Ilosc",
                _type = DBTypes.DECIMAL_9_3_, 
                _is_nullable = false
            });

            t.AddColumn(new DBColumn()
            {
                _name = "UPR_Notatka1",
                _type = DBTypes.NVARCHAR_1000_
            });

            t.AddColumn(new DBColumn()
            {
                _name = "UPR_Notatka2",
                _type = DBTypes.NVARCHAR_1000_
            });

            // UPR_CzyMaMarze and UPR_CzyWyslany both default to 0, so new rows start with both
            // flags cleared.
            t.AddColumn(new DBColumn()
            {
                _name = "UPR_CzyMaMarze",
                _type = DBTypes.BIT, 
                _is_nullable = false, 
                _default_value = "((0))"
            });

            // UPR_Landed is the only numeric column left without a non-null flag.
            t.AddColumn(new DBColumn()
            {
                _name = "UPR_Landed",
                _type = DBTypes.DECIMAL_9_2_
            });

            t.AddColumn(new DBColumn()
            {
                _name = "UPR_CzyWyslany",
                _type = DBTypes.BIT, 
                _is_nullable = false, 
                _default_value = "((0))"
            });

            t.AddColumn(new DBColumn()
            {
                _name = "UPR_Timestamp",
                _type = DBTypes.TIMESTAMP, 
                _is_nullable = false
            });

            // Indexes
            DBIndex index = new DBIndex();


            
            // The primary key on the identity column is clustered, so rows are stored in UPR_ID
            // order.
            index = new DBIndex();
            index._name = "PK_UPR_Upusty" ;
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "UPR_ID", false, false ) ;
            t.AddIndex(index);
            
            // Check Constraints
            DBCheckConstraint check = new DBCheckConstraint();
            
            

            // Dependent Foreign Keys
        DBForeignKey foreignKey = new DBForeignKey();
// The ART_Artykuly key is named with FK_CC_ and the UPS key is not. _name is only the constraint's
// identifier and does not change what the key checks.
t.AddForeignKey(new DBForeignKey() { 
_name = "FK_CC_UPR_Upusty_ART_Artykuly", 
_parent_column = "UPR_ARTID", 
_referenced_object = "ART_Artykuly", 
_referenced_column = "ART_ID"
 });

t.AddForeignKey(new DBForeignKey() { 
_name = "FK_UPR_Upusty_UPS_UpadkiPrzekazaniaProd", 
_parent_column = "UPR_UPSID", 
_referenced_object = "UPS_UpadkiPrzekazaniaProd", 
_referenced_column = "UPS_ID"
 });



            return t;
        }
    }
}
