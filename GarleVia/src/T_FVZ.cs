using TortaDor;

namespace GarleVia
{
    public class T_FVZ
    {
        /// <summary>
        /// Builds the payment schedule for VAT invoices: one row per amount, due date and payment
        /// form of an invoice header.
        /// </summary>
        static public DBTable CreateTable()
        {
            DBTable q1 = new DBTable();
            q1._Name = "FVZ_FakturyVATZaplaty";


            DBColumn q3 = new DBColumn();
            q3 = new DBColumn();
            // Not an identity column, so the key must come from the caller.
            q3._name = "FVZ_ID";
            q3._type = DBTypes.BIGINT;
            q3._is_nullable = false;
            q1.AddColumn(q3);
            q3 = new DBColumn();
            q3._name = "FVZ_FVNID";
            q3._type = DBTypes.BIGINT;
            q3._is_nullable = false;
            q1.AddColumn(q3);
            q3 = new DBColumn();
            // TINYINT must match the type of FPL_ID for the foreign key below to be created.
            q3._name = "FVZ_FPLID";
            q3._type = DBTypes.TINYINT;
            q3._is_nullable = false;
            q1.AddColumn(q3);
            q3 = new DBColumn();
            // DECIMAL(19,2) stores money to the cent, with up to 17 digits before the decimal
            // point.
            q3._name = "FVZ_Kwota";
            q3._type = DBTypes.DECIMAL_19_2_;
            q3._is_nullable = false;
            q1.AddColumn(q3);
            q3 = new DBColumn();
            q3._name = "FVZ_Termin";
            q3._type = DBTypes.SMALLDATETIME;
            q3._is_nullable = false;
            q1.AddColumn(q3);
            q3 = new DBColumn();
            // These two flags have no default here, so every insert must set them explicitly.
            q3._name = "FVZ_CzyZaplacone";
            q3._type = DBTypes.BIT;
            q3._is_nullable = false;
            q1.AddColumn(q3);
            q3 = new DBColumn();
            q3._name = "FVZ_CzyWyslane";
            q3._type = DBTypes.BIT;
            q3._is_nullable = false;
            q1.AddColumn(q3);
            q3 = new DBColumn();
            // A rowversion the server changes on every update, usable to detect concurrent edits.
            q3._name = "FVZ_Timestamp";
            q3._type = DBTypes.TIMESTAMP;
            q3._is_nullable = false;
            q1.AddColumn(q3);


            DBIndex q4 = new DBIndex();
            q4 = new DBIndex();
            // Not unique, because one invoice can have several payment rows. The index supports
            // looking up and joining by invoice header.
            q4._name = "IX_FVZ_FVNID";
            q4.AddField(1, "FVZ_FVNID", false, false);
            q1.AddIndex(q4);
            q4 = new DBIndex();
            q4._name = "PK_FVZ_FakturyVATZaplaty";
            q4._is_unique = true;
            q4._is_primary_key = true;
            q4._is_clustered = true;
            q4._is_constraint = true;
            q4.AddField(1, "FVZ_ID", false, false);
            q1.AddIndex(q4);


            DBCheckConstraint q6 = new DBCheckConstraint();


            DBForeignKey q7 = new DBForeignKey();
            q7 = new DBForeignKey();
            q7._name = "FK_FVZ_FakturyVATZaplaty_FPL_FormyPlatnosci";
            q7._parent_column = "FVZ_FPLID";
            q7._referenced_object = "FPL_FormyPlatnosci";
            q7._referenced_column = "FPL_ID";
            q1.AddForeignKey(q7);
            // A payment row cannot exist without its invoice header. Deleting a header that still
            // has payments is refused, because no cascade is declared.
            q7 = new DBForeignKey();
            q7._name = "FK_FVZ_FakturyVATZaplaty_FVN_FakturyVATNaglowki";
            q7._parent_column = "FVZ_FVNID";
            q7._referenced_object = "FVN_FakturyVATNaglowki";
            q7._referenced_column = "FVN_ID";
            q1.AddForeignKey(q7);



            return q1;


        }


    }
}
