/*
 * Builds the DBTable for NOT_Notatki and returns it. CreateTable adds seventeen columns, of which
 * only NOT_ID is flagged non-null. It then adds one non-unique index per foreign key column, a
 * clustered primary key on NOT_ID and four foreign keys. Through NOT_DSNID, NOT_FVNID, NOT_KONID
 * and NOT_OPRID, a row can point at DSN_DokumentySprzedazyNaglowki, FVN_FakturyVATNaglowki,
 * KON_Kontrahenci and OPR_Operatorzy.
 */
using System.Windows.Forms;


namespace GarleVia
{
    public class T_NOT
    {
        public static DBTable CreateTable()
        {
            DBTable t = new DBTable();
            t._Name = "NOT_Notatki";

            // Columns

            DBColumn column = new DBColumn();

            // NOT_ID is not an identity, so inserts must supply a unique ID themselves.
            t.AddColumn(new DBColumn()
            {
                _name = "NOT_ID",
                _type = DBTypes.INT, 
                _is_nullable = false
            });

            // NOT_DSNID and NOT_FVNID are BIGINT, while NOT_KONID and NOT_OPRID are INT. Each must
            // keep the type of the ID it references in the foreign keys below.
            t.AddColumn(new DBColumn()
            {
                _name = "NOT_DSNID",
                _type = DBTypes.BIGINT
            });

            t.AddColumn(new DBColumn()
            {
                _name = "NOT_KONID",
                _type = DBTypes.INT
            });

            t.AddColumn(new DBColumn()
            {
                _name = "NOT_FVNID",
                _type = DBTypes.BIGINT
            });

            t.AddColumn(new DBColumn()
            {
                _name = "NOT_OPRID",
                _type = DBTypes.INT
            });

            t.AddColumn(new DBColumn()
            {
                _name = "NOT_Type",
                _type = DBTypes.INT
            });

            // NOT_StartDate and NOT_EndDate are SMALLDATETIME. In SQL Server that type stores
            // whole minutes, so seconds are rounded away, and its year range is narrow.
            t.AddColumn(new DBColumn()
            {
                _name = "NOT_StartDate",
                _type = DBTypes.SMALLDATETIME
            });

            t.AddColumn(new DBColumn()
            {
                _name = "NOT_EndDate",
                _type = DBTypes.SMALLDATETIME
            });

            t.AddColumn(new DBColumn()
            {
                _name = "NOT_AllDay",
                _type = DBTypes.BIT
            });

            t.AddColumn(new DBColumn()
            {
                _name = "NOT_Subject",
                _type = DBTypes.NVARCHAR_50_
            });

            t.AddColumn(new DBColumn()
            {
                _name = "NOT_Location",
                _type = DBTypes.NVARCHAR_50_
            });

            // NOT_Description, NOT_RemainderInfo and NOT_RecurrenceInfo use NVARCHAR_MAX_ and are
            // the only unbounded text columns here. NOT_Subject and NOT_Location are limited to
            // the NVARCHAR_50_ length.
            t.AddColumn(new DBColumn()
            {
                _name = "NOT_Description",
                _type = DBTypes.NVARCHAR_MAX_
            });

            t.AddColumn(new DBColumn()
            {
                _name = "NOT_Status",
                _type = DBTypes.INT
            });

            t.AddColumn(new DBColumn()
            {
                _name = "NOT_Label",
                _type = DBTypes.INT
            });

            t.AddColumn(new DBColumn()
            {
                _name = "NOT_RemainderInfo",
                _type = DBTypes.NVARCHAR_MAX_
            });

            t.AddColumn(new DBColumn()
            {
                _name = "NOT_RecurrenceInfo",
                _type = DBTypes.NVARCHAR_MAX_
            });

            t.AddColumn(new DBColumn()
            {
                _name = "NOT_Timestamp",
                _type = DBTypes.TIMESTAMP
            });

            // Indexes
            DBIndex index = new DBIndex();


        // Each of the four IX_NOT_ indexes covers one foreign key column, and none is unique. Many
        // notes may therefore point at the same DSN, FVN, KON or OPR row.
        index = new DBIndex();
        index._name = "IX_NOT_DSNID" ;
            index.AddField(1, "NOT_DSNID", false, false );
            t.AddIndex(index);


        index = new DBIndex();
        index._name = "IX_NOT_FVNID" ;
            index.AddField(1, "NOT_FVNID", false, false );
            t.AddIndex(index);


        index = new DBIndex();
        index._name = "IX_NOT_KONID" ;
            index.AddField(1, "NOT_KONID", false, false );
            t.AddIndex(index);


        index = new DBIndex();
        index._name = "IX_NOT_OPRID" ;
            index.AddField(1, "NOT_OPRID", false, false );
            t.AddIndex(index);


        index = new DBIndex();
        index._name = "PK_NOT_Notatki" ;
        index._is_unique = true;
        index._is_primary_key = true;
        index._is_clustered = true;
        index._is_constraint = true;
            index.AddField(1, "NOT_ID", false, false ) ;
            t.AddIndex(index);
            
            // Check Constraints
            DBCheckConstraint check = new DBCheckConstraint();
            
            

            // Dependent Foreign Keys
        DBForeignKey foreignKey = new DBForeignKey();
// The referenced tables must exist before these keys are created. Each _parent_column must name a
// column added above.
t.AddForeignKey(new DBForeignKey() { 
_name = "FK_NOT_Notatki_DSN_DokumentySprzedazyNaglowki", 
_parent_column = "NOT_DSNID", 
_referenced_object = "DSN_DokumentySprzedazyNaglowki", 
_referenced_column = "DSN_ID"
 });

t.AddForeignKey(new DBForeignKey() { 
_name = "FK_NOT_Notatki_FVN_FakturyVATNaglowki", 
_parent_column = "NOT_FVNID", 
_referenced_object = "FVN_FakturyVATNaglowki", 
_referenced_column = "FVN_ID"
 });

t.AddForeignKey(new DBForeignKey() { 
_name = "FK_NOT_Notatki_KON_Kontrahenci", 
_parent_column = "NOT_KONID", 
_referenced_object = "KON_Kontrahenci", 
_referenced_column = "KON_ID"
 });

t.AddForeignKey(new DBForeignKey() { 
_name = "FK_NOT_Notatki_OPR_Operatorzy", 
_parent_column = "NOT_OPRID", 
_referenced_object = "OPR_Operatorzy", 
_referenced_column = "OPR_ID"
 });



            return t;
        }
    }
}
