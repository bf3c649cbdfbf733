/*
 * Builds a DBTable that describes FVZ_FakturyVATZaplaty. Each row is a payment entry of a VAT
 * invoice, linking an invoice header (FVNID) to a payment form (FPLID) with an amount, a due date
 * and paid and sent flags. The index on FVNID is non-unique, so one invoice can have several
 * payment rows. CreateTable adds columns, then indexes, then two foreign keys, and returns the
 * table.
 */
using TortaDor;

namespace GarleVia
{
    public class T_FVZ
    {
        static public DBTable CreateTable()
        {
            DBTable table = new DBTable();
            table._Name = "FVZ_FakturyVATZaplaty";


            DBColumn column = new DBColumn();
            column = new DBColumn();
            column._name = "FVZ_ID";
            column._type = DBTypes.BIGINT;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "FVZ_FVNID";
            column._type = DBTypes.BIGINT;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            // FVZ_FPLID is a TINYINT to match its foreign key target FPL_FormyPlatnosci.FPL_ID.
            column._name = "FVZ_FPLID";
            column._type = DBTypes.TINYINT;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            // FVZ_Kwota is required, but no check constraint restricts its sign, so a negative
            // amount passes.
            column._name = "FVZ_Kwota";
            column._type = DBTypes.DECIMAL_19_2_;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "FVZ_Termin";
            column._type = DBTypes.SMALLDATETIME;
            column._is_nullable = false;
            table.AddColumn(column);
            // Both BIT flags here are required and, unlike the CzyWyslane columns in the other
            // tables, have no default value, so every insert must supply FVZ_CzyZaplacone and
            // FVZ_CzyWyslane.
            column = new DBColumn();
            column._name = "FVZ_CzyZaplacone";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "FVZ_CzyWyslane";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "FVZ_Timestamp";
            column._type = DBTypes.TIMESTAMP;
            column._is_nullable = false;
            table.AddColumn(column);


            DBIndex index = new DBIndex();
            index = new DBIndex();
            // IX_FVZ_FVNID is non-unique and serves lookups of all payments for one invoice
            // header.
            index._name = "IX_FVZ_FVNID";
            index.AddField(1, "FVZ_FVNID", false, false);
            table.AddIndex(index);
            index = new DBIndex();
            index._name = "PK_FVZ_FakturyVATZaplaty";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "FVZ_ID", false, false);
            table.AddIndex(index);


            DBCheckConstraint checkConstraint = new DBCheckConstraint();


            DBForeignKey foreignKey = new DBForeignKey();
            // The payment form and the invoice header are the only two parents checked by foreign
            // key.
            foreignKey = new DBForeignKey();
            foreignKey._name = "FK_FVZ_FakturyVATZaplaty_FPL_FormyPlatnosci";
            foreignKey._parent_column = "FVZ_FPLID";
            foreignKey._referenced_object = "FPL_FormyPlatnosci";
            foreignKey._referenced_column = "FPL_ID";
            table.AddForeignKey(foreignKey);
            foreignKey = new DBForeignKey();
            foreignKey._name = "FK_FVZ_FakturyVATZaplaty_FVN_FakturyVATNaglowki";
            foreignKey._parent_column = "FVZ_FVNID";
            foreignKey._referenced_object = "FVN_FakturyVATNaglowki";
            foreignKey._referenced_column = "FVN_ID";
            table.AddForeignKey(foreignKey);



            return table;


        }


    }
}
